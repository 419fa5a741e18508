using System;
using System.IO;


namespace GALVEFEN.Configuarations
{
    namespace ArchiveTagConfig
    {
        /// <summary>
        /// A bit manipulating data structure that keeps track of state
        /// </summary>
        public class tBits
        {
            /// <summary>
            /// A buffer containing all the bits.
            /// </summary>
            public byte[] ucByte;

            /// <summary>
            /// Bit positions within one byte, as Get and Set count them (b0 is the low-order bit).
            /// </summary>
            public enum BitDef { b0, b1, b2, b3, b4, b5, b6, b7 }

            /// <summary>
            /// Read-only access to one bit, the same as Get.
            /// </summary>
            public bool this[int BitPosition]
            {
                get { return Get(BitPosition); }
            }

            /// <summary>
            /// Constructor builds a tBits intialized all bits to the default passed as the second parameter. The
            /// size of the buffer is the int passed as the frist parameter.
            /// </summary>
            /// <param name="iByteSize"></param>
            /// <param name="defaultByte"></param>
            public tBits(int iByteSize, byte defaultByte)
            {
                ucByte = new byte[iByteSize];
                for (int i = 0; i < iByteSize; i++)
                    ucByte[i] = defaultByte;
            }

            /// <summary>
            /// Constructor builds a tbits containing the bits in a byte array.
            /// </summary>
            /// <param name="bytes"></param>
            public tBits(byte[] bytes)
            {
                // The array is not copied, so changes made through Set show up in the caller's
                // array too.
                ucByte = bytes;
            }

            /// <summary>
            /// Bit manipulator
            /// </summary>
            /// <param name="BitPosition"></param>
            /// <param name="bitvalue"></param>
            public void Set(int BitPosition, bool bitvalue)
            {
                int iByte, BitInByte;
                byte ByteToWrite = 0;

                // The setting mask begins as 0x01 and the clearing mask as 0xFE, so position 0
                // needs no shift.
                if (bitvalue == true)
                    ByteToWrite = 1;
                else
                    ByteToWrite = 254;

                iByte = BitPosition / 8;
                // BitInByte counts from 1 to 8, so the loop below shifts by BitPosition % 8.
                // Example: BitPosition 10 gives byte 1, and shifting 1 left twice gives mask 0x04.
                BitInByte = BitPosition + 1 - iByte * 8;

                while (--BitInByte > 0)
                {
                    if (bitvalue == true)
                        ByteToWrite <<= 1;
                    else
                        ByteToWrite = (byte)((ByteToWrite << 1) | 1);
                }

                if (bitvalue == true)
                    ucByte[iByte] |= ByteToWrite;
                else
                    ucByte[iByte] &= ByteToWrite;
            }

            /// <summary>
            /// Bit manipulator
            /// </summary>
            /// <param name="BitPosition"></param>
            /// <returns></returns>
            public bool Get(int BitPosition)
            {
                int iByteinArray, iBitinByte;
                byte bitmask = 1;

                iByteinArray = BitPosition / 8;
                iBitinByte = BitPosition + 1 - iByteinArray * 8;  // How far into byte the unwanted bits goes
                while (--iBitinByte > 0)
                    bitmask <<= 1;                      // bit offset from low order

                // A BitPosition of 8 or more on a one-byte buffer goes past the array and throws
                // IndexOutOfRangeException.
                byte bytebitmasked = (byte)(ucByte[iByteinArray] & bitmask);

                if (bytebitmasked > 0)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Bit positions of the transmit type byte (bTxType_B102).
        /// </summary>
        public enum tTX_BIT { eCoded, eCodedw32Var, eMortalityPPS32, eActivity }

        /// <summary>
        /// Duty cycle of an archive tag
        /// </summary>
        public enum eDutyCycle { On24Hrs, OnPartTime, Off }

        /// <summary>
        /// Calss to represent the code configuration of an archival tag
        /// </summary>
        public class tDELTA_CONFIG : ClassTagConfig
        {
            /// <summary>
            /// This is the size of the whole block in bytes, offsets 0 to 26, written by WriteFile.
            /// </summary>
            const UInt16 LENGTH = 29;

            public UInt16 cLength
            {
                get { return (LENGTH); }
            }

            byte ucConfigType;                  // offset 0
            byte ucCheckByte1;                  // byte 1
            byte ucByte_B2;                     // byte 2
            byte ucByte_B3;                     // byte 3
            UInt32 uiDataPointer;               // byte 5, 6 and 7
            byte ucCheckByte2;                  // byte 8
            byte ucByte_B9;
            byte ucByte_B10;                    // byte 10
            UInt16 usIrOnBattTot; // hours       // byte 11 and 12
            byte ucByte_B13;                    // byte 13
            UInt16 usSleepBattTot; // hours      // byte 14 and 15
            UInt16 usAwakeBattTot; // hours      // byte 16 and 17
            byte ucByte_B18;                    // byte 18

            // Clock
            byte ucYear;                        // byte 19
            byte ucWeek;                        // byte 20    
            UInt16 usJulianDay;                 // byte 21 and 22
            tBits bClockDayOfWeek;              // byte 23
            byte ucHour;                        // byte 24
            byte ucMinute;                      // byte 25
            byte ucSec;                         // byte 26

            // Accesors
            public string Clock // read only
            {
                get
                {
                    // The week and the day-of-week byte are left out; the day of the year is shown
                    // without padding.
                    return (string.Format("20{0:00} {1} {2}:{3:00}:{4:00}", ucYear, usJulianDay,
                        ucHour, ucMinute, ucSec));
                }
            }
            public int iConfigType
            {
                get { return (ucConfigType); }
            }
            public string hrsAsleep
            {
                get
                {
                    return (string.Format("{0}",
                        usSleepBattTot));
                }
            }
            public string hrsAwake
            {
                get
                {
                    return (string.Format("{0}",
                        usAwakeBattTot));
                }
            }
            public string hrsIrOn
            {
                get
                {
                    return (string.Format("{0}",
                        usIrOnBattTot));
                }
            }

           public string NumDataBlocks
            {
                get
                {
                    // Shows the raw 24-bit pointer value in hexadecimal.
                    return (string.Format("0x{0:X}",
                        uiDataPointer));
                }
            }

            // Address at the beginning of the data (after the configuration).
            public ushort DEFAULT_DATAPOINTER_LOCATION = 5;

            /// <summary>
            /// Constructor puts in defaults. It doesn't save to file.
            /// </summary>
            public tDELTA_CONFIG()
            {
                // The one that never changes
                ucConfigType = 2;

                ucCheckByte1 = 197;

                ucByte_B2 = 0000;

                ucByte_B3 = 0000;

                uiDataPointer = 0;

                ucCheckByte2 = 197;

                // hours - Factory sets this but overwritten by deplyment soft ware anyway
                usIrOnBattTot = 0;

                ucByte_B13 = 0;

                // Factory zeros
                usSleepBattTot = 0;

                // Factory zeros
                usAwakeBattTot = 0;

                ucByte_B18 = 0;

                // The current time, taken once so that the date and the time agree
                DateTime now = DateTime.Now;
                ucYear = (byte)(now.Year % 100);
                // Days 1 to 7 are week 1 and days 8 to 14 week 2. Example: DayOfYear 365 gives
                // week 53.
                ucWeek = (byte)(1 + (now.DayOfYear - 1) / 7);
                // Stored in two bytes because the day of the year can be as high as 366.
                usJulianDay = (ushort)(now.DayOfYear);

                byte ucDayOfWeek=0x00;
                // One bit per day, from Sunday 0x40 down to Saturday 0x01, so bit 7 is never set.
                switch(((byte)now.DayOfWeek))
                {
                    case 0: ucDayOfWeek = 0x40; break; // Sunday - 0x40
                    case 1: ucDayOfWeek = 0x20; break; // Monday - 0x20
                    case 2: ucDayOfWeek = 0x10; break; // Tuesday - 0x10
                    case 3: ucDayOfWeek = 0x08; break; // Wednesday - 0x08
                    case 4: ucDayOfWeek = 0x04; break; // Thursday - 0x04
                    case 5: ucDayOfWeek = 0x02; break; // Friday - 0x02
                    case 6: ucDayOfWeek = 0x01; break; // Saturday - 0x01
                } 
                bClockDayOfWeek = new tBits(1, ucDayOfWeek);

                ucHour = (byte)(now.Hour % 100); 
                ucMinute = (byte)(now.Minute % 100); 
                ucSec = (byte)(now.Second % 100);
            }

            /// <summary>
            /// Constructor reads a tag configuartion from a stream.
            /// </summary>
            /// <param name="sTagConfigStream"></param>
            public tDELTA_CONFIG(Stream sTagConfigStream)
            {
                BinaryReader reader = new BinaryReader(sTagConfigStream);

                try
                {
                    // Offsets below are absolute: reading always starts at byte 0 and advances one
                    // byte per ReadByte, so the block spans bytes 0 to 26 and the field comments
                    // name their true offsets.
                    reader.BaseStream.Position = 0;
                    ucConfigType = reader.ReadByte();
                    ucCheckByte1 = reader.ReadByte();
                    ucByte_B2 = reader.ReadByte();
                    ucByte_B3 = reader.ReadByte();
                    // Skip byte 4 (factory set, but unknown purpose)
                    reader.ReadByte(); 
                    // The data pointer occupies bytes 5, 6 and 7, most significant byte first.
                    // Example: bytes 0x01 0x02 0x03 give 0x010203 = 66051.
                    uiDataPointer = (uint)(reader.ReadByte() * 65536);
                    uiDataPointer += (uint)(reader.ReadByte() * 256);
                    uiDataPointer += reader.ReadByte();
                    ucCheckByte2 = reader.ReadByte();
                    ucByte_B9 = reader.ReadByte();
                    ucByte_B10 = reader.ReadByte();
                    // Every two-byte counter is stored big-endian, high byte first. Example: 0x01
                    // 0x2C gives 300 hours.
                    usIrOnBattTot = (ushort)(reader.ReadByte() * 256);
                    usIrOnBattTot += (ushort)(reader.ReadByte());
                    ucByte_B13 = reader.ReadByte();
                    usSleepBattTot = (ushort)(reader.ReadByte() * 256);
                    usSleepBattTot += (ushort)(reader.ReadByte());
                    usAwakeBattTot = (ushort)(reader.ReadByte() * 256);
                    usAwakeBattTot += (ushort)(reader.ReadByte());
                    ucByte_B18 = reader.ReadByte();

                    ucYear = reader.ReadByte();
                    ucWeek = reader.ReadByte();
                    usJulianDay = (ushort)(reader.ReadByte() * 256);
                    usJulianDay += (ushort)(reader.ReadByte());
                    bClockDayOfWeek = new tBits(1, reader.ReadByte());
                    ucHour = reader.ReadByte();
                    ucMinute = reader.ReadByte();
                    ucSec = reader.ReadByte();
                }
                catch(Exception)
                {
                    // A failed read, such as a stream shorter than 27 bytes, goes to the caller,
                    // who owns the stream; closing the reader would close it.
                    throw;
                }
            }

            /// <summary>
            /// Save the parameters of the archive tag in a file.
            /// </summary>
            /// <param name="sTagConfigStream"></param>
            /// <returns></returns>
            public int WriteFile(Stream sTagConfigStream)
            {
                BinaryWriter writer = new BinaryWriter(sTagConfigStream);

                // The block is always written at the start of the stream, so any earlier bytes 0
                // to 26 are overwritten in place. The writer is not flushed or closed here.
                writer.BaseStream.Position = 0;
                writer.Write(ucConfigType);
                writer.Write(ucCheckByte1);
                writer.Write(ucByte_B2);
                writer.Write(ucByte_B3);
                // Advancing Position leaves byte 4 as it already is in the stream, so its factory
                // value is kept; on a shorter stream the gap is filled with zero.
                writer.BaseStream.Position += 1; // Skip byte 4
                byte byteval;
                // Only the low 24 bits are stored. Example: 0x01020304 writes 0x02 0x03 0x04 and
                // the top byte is lost.
                byteval = (byte)((uiDataPointer %(256*256*256)) / (256*256));
                writer.Write(byteval);
                byteval = (byte)((uiDataPointer %(256*256)) / (256));
                writer.Write(byteval);
                byteval = (byte)(uiDataPointer % (256));
                writer.Write(byteval);
                writer.Write(ucCheckByte2);
                writer.Write(ucByte_B9);
                writer.Write(ucByte_B10);
                // Split as high byte then low byte, which matches how the constructor reads it
                // back.
                byteval = (byte)(usIrOnBattTot / 256);
                writer.Write(byteval);
                byteval = (byte)(usIrOnBattTot % 256);
                writer.Write(byteval);
                writer.Write(ucByte_B13);
                byteval = (byte)(usSleepBattTot / 256);
                writer.Write(byteval);
                byteval = (byte)(usSleepBattTot % 256);
                writer.Write(byteval);
                byteval = (byte)(usAwakeBattTot / 256);
                writer.Write(byteval);
                byteval = (byte)(usAwakeBattTot % 256);
                writer.Write(byteval);
                writer.Write(ucByte_B18);

                writer.Write(ucYear);
                writer.Write(ucWeek);
                byteval = (byte)(usJulianDay/256);
                writer.Write(byteval);
                byteval = (byte)(usJulianDay%256);
                writer.Write(byteval);
                // Rebuilds the day-of-week byte bit by bit from bit 0 to bit 7, so the stored byte
                // is written back unchanged.
                byteval = 0x00;
                byte multiplier=0x01;
                for(int i=0;i<8;i++)
                {
                    if(bClockDayOfWeek.Get(i))
                    {
                        byteval |= multiplier;
                    }
                    multiplier*=2;
                }
                writer.Write(byteval);
                writer.Write(ucHour);
                writer.Write(ucMinute);
                writer.Write(ucSec);

                // Always returns 0; a write failure shows up as an exception instead.
                return (0);
            }
        }

    }
}
