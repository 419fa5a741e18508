/*
 * Converts a binary event log into a CSV file next to the input, reading 12-byte blocks of three
 * words from offset 280, then starts an external program on the CSV. The constructors set a static
 * BinaryReader, and _Initialize creates the output writer. Translate writes the header and loops
 * over the blocks. While logging, it hands each block to _ProcessLogDataBlock. That method reads a
 * tag word, a date word through the nested tagTime, and a seconds word, keeping values in fields
 * until _WriteDataLine emits a row on the closing tag of a pair. Page-boundary markers are checked
 * through _CheckPageBoundary wherever a word would start.
 */
namespace GALVEFEN.Translates
{
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.IO;

    public class EventXlate_B
    {
        protected const string sVersion = "0.02.00";
        /// <summary>
        /// Index (0 to 2) of the word being read within the current block.
        /// </summary>
        protected int Idx;
        protected byte bInput;
        /// <summary>
        /// Signed view of the same byte as bInput. Word 2 takes the seconds from it.
        /// </summary>
        protected int iInput;
        protected int iPowerCycles;
        protected int iEventNumber;
        /// <summary>
        /// 3 marks an unknown tag and is kept once set. 20, 21 and 30 come from marker checks, and
        /// a later page boundary can overwrite them. Only 3 is shown to the user.
        /// </summary>
        protected int iError;
        protected int iStartHour;
        protected int iStartMin;
        protected int iStartSecond;
        protected int iStopHour;
        protected int iStopMin;
        protected int iStopSecond;
        protected int iTestHour;
        protected int iTestMin;
        protected int iTestSecond;
        protected int iStartJulianDay;
        protected int iStopJulianDay;
        protected int iTestJulianDay;
        protected byte bStartMeas;
        protected byte bStopMeas;
        protected byte bTestMeas;
        protected byte bTag;
        protected byte bType;
        /// <summary>
        /// Words per block: Translate needs 2 * 6 = 12 bytes left to start a block.
        /// </summary>
        protected int iWords = 6;
        private long lFs1Len;
        protected tagTime time;
        protected bool bErrMsg;
        protected bool bDataTrouble;
        protected bool bLogging;
        private string sInputFile;
        private string outputFile;
        /// <summary>
        /// Static so that the nested tagTime can read dates from it. Every instance shares it, and
        /// constructing another instance replaces it for all of them.
        /// </summary>
        static protected BinaryReader rData;
        private FileStream fsOutData;
        private StreamWriter w1;

        /// <summary>
        /// Translate closes this reader, which also closes the caller's stream.
        /// </summary>
        public EventXlate_B(string inputFile, Stream fInData)
        {
            this.sInputFile = inputFile;
            EventXlate_B.rData = new BinaryReader(fInData);
            _Initialize();
        }

		public EventXlate_B(string inputFile)
		{
			sInputFile = inputFile;
			FileStream fData = new FileStream(inputFile, FileMode.Open, FileAccess.Read);
			EventXlate_B.rData = new BinaryReader(fData);
            try
            {
                _Initialize();
            }
            catch (Exception)
            {
                // The input file opened here is released when the output cannot be made.
                fData.Close();
                throw;
            }
		}

        public void Translate()
		{
			try
			{
                _WriteHeader();

                // Data starts at offset 280, where bPageBoundary expects the first word.
                rData.BaseStream.Position = 280L;
                int iBytesInDataBlock = iWords * 2;
                // Like the older loop, this stops once fewer than 12 bytes remain.
                while (lFs1Len >= (rData.BaseStream.Position + iBytesInDataBlock))
                {
                    bDataTrouble = false;
                    // While paused, the first byte is consumed. At a page boundary, a valid 0xb0
                    // or 0xd0 marker resumes logging at once. Codes 20 and 21 leave logging off
                    // and do not change iError.
                    if (!bLogging)
                    {
                        _ReadFirstByteofWord();
                        if (bPageBoundary)
                        {
                            // Pages without a marker are expected here, so they are no error.
                            if (_CheckPageBoundary() == 0)
                            {
                                bLogging = true;
                            }
                        }
                    }
                    if (bLogging)
                    {
                        _ProcessLogDataBlock();
                    }else
                    {
                        // Otherwise the next byte is tested, so each paused pass consumes two
                        // bytes until a byte other than 0xff appears. That byte is stepped back
                        // over so the block starts on it.
                        if (rData.ReadByte() != 0xff)
                        {
                            bLogging = true;
                            rData.BaseStream.Position -= 1L;
                        }
                    }
                }
                // Shown once after the whole file is read, however many bad tags occurred.
                if (iError == 3)
                {
                    MessageBox.Show("Err3:Data out of sync.!");
                }
                w1.Close();
                rData.Close();
                string command = "Excel";
                string arguments = "%f";
                // The quotes keep a path that contains spaces as a single argument to the started
                // program.
                outputFile = "\"" + outputFile + "\"";
                arguments = arguments.Replace("%f", outputFile);
                Process myProcess = new Process();
                myProcess.EnableRaisingEvents = false;
                myProcess.StartInfo.FileName = command;
                myProcess.StartInfo.Arguments = arguments;
                myProcess.Start();
            }
            catch (Exception exception)
            {
                // A failed translation still releases both files.
                w1.Close();
                rData.Close();
                // Shows the whole exception text. This includes EndOfStreamException when a marker
                // or date reads past the last byte.
                MessageBox.Show(exception.ToString());
            }
        }

        /// <summary>
        /// Returns 0 for a valid marker, 20 if the byte is neither 0xb0 nor 0xd0, and 21 if 0xb0 is
        /// not followed by 0xb1. After 0xd0, tagTime.ReadDate consumes seven bytes and updates the
        /// shared date. After 0xb0, one more byte is consumed.
        /// </summary>
        private int _CheckPageBoundary()
        {
            int iErr = 0;
            if (bInput == 0xb0 || bInput == 0xd0)
            {
                if (bInput == 0xd0)
                {
                    time.ReadDate();
                }
                else
                {
                    // Read, step back, then read signed: the net move is one byte forward, with
                    // bInput and iInput both set from the byte after 0xb0.
                    bInput = rData.ReadByte();
                    rData.BaseStream.Position -= 1L;
                    iInput = rData.ReadSByte();
                    if (bInput != 0xb1)
                    {
                        iErr = 21;
                    }
                }
            }else
            {
                iErr = 20;
            }
            return iErr;
        }

        private void _Initialize()
        {
            // The CSV goes next to the input, so tag.bin becomes tag.csv. FileMode.Create
            // overwrites an existing one.
            outputFile = Path.ChangeExtension(sInputFile, ".csv");
            fsOutData = new FileStream(outputFile, FileMode.Create);
            w1 = new StreamWriter(fsOutData);
            // The length is taken once, and Translate's loop compares positions against it.
            lFs1Len = rData.BaseStream.Length;
            bLogging = true;
            iPowerCycles = 0;
            time = new tagTime();
        }

        /// <summary>
        /// Leaves the stream one byte past the word's first byte, which is the position
        /// bPageBoundary measures. A 0xFF byte gives bInput 255 and iInput -1.
        /// </summary>
        private void _ReadFirstByteofWord()
        {
            bInput = rData.ReadByte();
            rData.BaseStream.Position -= 1L;
            iInput = rData.ReadSByte();
        }

        /// <summary>
        /// True when the byte just read sat at offset 280 + 256k. After reading the byte at 280 the
        /// position is 281, then 537, 793 and so on. The result depends on the current position, so
        /// it applies only right after _ReadFirstByteofWord.
        /// </summary>
        public bool bPageBoundary
        {
            get
            {
                bool bPageBoundary = false;
                if (((rData.BaseStream.Position - 281L) % 256L) == 0)
                {
                    bPageBoundary = true;
                }
                return bPageBoundary;
            }
        }

        private void _ProcessLogDataBlock()
        {
            // Idx advances only for words and not for markers, so a marker inside a block is
            // skipped and the same word is read after it. A 0xff tag returns after word 0, and the
            // rest of that block is handled by Translate's skip loop.
            for (this.Idx = 0; this.Idx < 3; )
            {
                _ReadFirstByteofWord();
                if (bPageBoundary)
                {
                    int iErr = _CheckPageBoundary();
                    // An out-of-sync error (3) stays for the message at the end.
                    if (iError != 3)
                        iError = iErr;
                }else
                {
                    switch (this.Idx)
                    {
                        case 0:
                            // A byte equal to the previous tag is raised by 16: 0x12 twice gives
                            // 0x12 then 0x22. 0x10 twice gives 0x20, which reaches the default
                            // case and sets error 3.
                            if (this.bInput == 0xff)
                            {
                                this.bTag = 0xff;
                            }
                            else if (this.bTag == this.bInput)
                            {
                                this.bTag = (byte)(this.bInput + 16);
                            }
                            else
                            {
                                this.bTag = this.bInput;
                            }
                            switch (this.bTag)
                            {
                                case 0x13:
                                    this.bType = 2;
                                    break;

                                case 0x23:
                                    this.bType = 2;
                                    break;

                                case 0x10:
                                    this.bType = 1;
                                    this.iEventNumber++;
                                    break;

                                case 0x11:
                                    this.bType = 1;
                                    break;

                                case 0x12:
                                    this.bType = 3;
                                    break;

                                case 0x22:
                                    this.bType = 3;
                                    break;

                                case 0xff:
                                    this.iPowerCycles++;
                                    this.bLogging = false;
                                    this.iEventNumber = 0;
                                    break;

                                default:
                                    this.iError = 0x3;  // something is out of sync.
                                    break;
                            }
                            // Word 0's second byte is the measurement. It is read even after a
                            // 0xff tag, so that word always consumes two bytes.
                            bInput = rData.ReadByte();
                            if (((this.bTag == 0x13) || (this.bTag == 0x10)) || (this.bTag == 0x12))
                            {
                                if (this.bType == 1)
                                {
                                    this.bStartMeas = this.bInput;
                                }
                                else
                                {
                                    this.bTestMeas = this.bInput;
                                }
                            }
                            else
                            {
                                this.bStopMeas = this.bInput;
                            }
                            break;

                        case 1:
                            // If word 1 does not start with 0xD0, error 30 is noted but the next
                            // seven bytes are still read as a date. Word 1 therefore spans 8
                            // bytes, which makes a block 2 + 8 + 2 = 12.
                            if (this.bInput != 0xD0)
                            {
                                iError = 30;
                            }
                            time.ReadDate();

                            // Opening tags 0x13, 0x10 and 0x12 fill Start fields (type 1) or Test
                            // fields. Every other tag fills Stop fields, and word 2 splits the
                            // same way.
                            if (((this.bTag == 0x13) || (this.bTag == 0x10)) || (this.bTag == 0x12))
                            {
                                if (this.bType == 1)
                                {
                                    this.iStartJulianDay = time.iJulianDay;
                                    this.iStartHour = time.iHour;
                                    this.iStartMin = time.iMin;
                                }
                                else
                                {
                                    this.iTestJulianDay = time.iJulianDay;
                                    this.iTestHour = time.iHour;
                                    this.iTestMin = time.iMin;
                                }
                            }
                            else
                            {
                                this.iStopJulianDay = time.iJulianDay;
                                this.iStopHour = time.iHour;
                                this.iStopMin = time.iMin;
                            }
                            break;

                        case 2:
                            if (((this.bTag == 0x13) || (this.bTag == 0x10)) || (this.bTag == 0x12))
                            {
                                // Word 2 starts with the seconds as a signed byte. Its second byte
                                // is read and discarded below.
                                if (this.bType == 1)
                                {
                                    this.iStartSecond = this.iInput;
                                }
                                else
                                {
                                    this.iTestSecond = this.iInput;
                                }
                            }
                            else
                            {
                                this.iStopSecond = this.iInput;
                            }
                            bInput = rData.ReadByte();
                            // A row is written only at the end of the closing block of a pair.
                            if (this.bLogging)
                            {
                                if ((this.bTag == 0x23) || (this.bTag == 0x11) || (this.bTag == 0x22))
                                {
                                    _WriteDataLine();
                                }
                            }
                            break;
                    }

                    this.Idx++;
                    if (!this.bLogging)                                                 // power cycle tag, log cycle stop!
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// The year comes from the most recent date read, which belongs to the closing block.
        /// Type-1 rows print Start then Stop, and types 2 and 3 print the Test fields in both
        /// places. {1}{2:#00} prints hour 9 with minute 5 as 905.
        /// </summary>
        private void _WriteDataLine()
        {
            w1.Write("{0},{1},{2},", this.bType, this.iEventNumber, time.bYear);
            if (this.bType == 1)
            {
                w1.Write("{0},{1}{2:#00},{3},", this.iStartJulianDay, this.iStartHour, this.iStartMin, this.iStartSecond);
                w1.Write("{0},{1}{2:#00},{3},", this.iStopJulianDay, this.iStopHour, this.iStopMin, this.iStopSecond);
                w1.Write("{0},{1},", this.bStartMeas, this.bStopMeas);
            }
            else
            {
                w1.Write("{0},{1}{2:#00},{3},", this.iTestJulianDay, this.iTestHour, this.iTestMin, this.iTestSecond);
                w1.Write("{0},{1}{2:#00},{3},", this.iTestJulianDay, this.iTestHour, this.iTestMin, this.iTestSecond);
                w1.Write("{0},{1},", this.bTestMeas, this.bTestMeas);
            }
            w1.WriteLine("{0}", this.iPowerCycles);
        }

        private void _WriteHeader()
        {
            w1.Write("Sample Tracking Labs' Event Archive Tag data.\r");
            string S = "Data Downloaded From version " + sVersion + " ";
            w1.Write(S);
            w1.Write("of GALVEFEN IrDA Server Windows Software.\r");
            w1.WriteLine(" ");
            w1.WriteLine("Data format -->");
            w1.WriteLine("Type:, Indicates type of row data listed - 1: Actual data, 2: Logging started, 3: System check");
            w1.WriteLine("Event:, Event number.");
            w1.WriteLine("Year:, Year of start event.");
            w1.WriteLine("Start Day:, Julian Day of start event 1-365, or 1-366 for leap year.");
            w1.WriteLine("Time:, Time of start event hhmm hh:Hour 0-23, mm:Minute 0-59.");
            w1.WriteLine("Second:, Second 0-59 of start event.");
            w1.WriteLine("Stop Day:, Julian Day of start event 1-365, or 1-366 for leap year.");
            w1.WriteLine("Time:, Time of start event hhmm hh:Hour 0-23, mm:Minute 0-59.");
            w1.WriteLine("Second:, Second 0-59 of start event.");
            w1.WriteLine("Start Event:, Start event measurement. ");
            w1.WriteLine("Stop Event:, Stop event measurement. ");
            w1.WriteLine("Log Cycle:, Number of times the Magnet has been removed and the tag has started logging.\r ");
            w1.WriteLine("Type,Event,Year,Start: Day,Time,Second, Stop: Day,Time,Second,Start Event,Stop Event,Log Cycle");
        }

        /// <summary>
        /// Holds the date fields last read from the shared reader. The outer class copies them
        /// after each ReadDate.
        /// </summary>
        protected class tagTime
        {
            protected byte bWeek;
            public byte bYear;
            public int iJulianDay;
            public int iHour;
            public int iMin;

            /// <summary>
            /// A year value divisible by 4 counts as a leap year: 24 and 0 give true, and 25 gives
            /// false.
            /// </summary>
            public bool bLeapYear
            {
                get
                {
                    bool bLeapYear = false;
                    if (bYear % 4 == 0)
                    {
                        bLeapYear = true;
                    }
                    return (bLeapYear);
                }
            }

            public tagTime()
            {
                bWeek = 0;
                bYear = 0;
                iJulianDay = 0;
            }
            /// <summary>
            /// Consumes exactly seven bytes: year, a big-endian day (0x01, 0x2C gives 300), hour,
            /// minute, bWeek, then a byte expected to be 0xD1. Returns 11 if that last byte differs
            /// and 0 otherwise. The fields are updated in either case.
            /// </summary>
            public int ReadDate()
            {
                int iErr = 0;
                bYear = EventXlate_B.rData.ReadByte();
                iJulianDay = EventXlate_B.rData.ReadByte() * 0x100;  // reads Julian Day 8 bits at a time.
                iJulianDay += EventXlate_B.rData.ReadByte();
                iHour = EventXlate_B.rData.ReadByte();
                iMin = EventXlate_B.rData.ReadByte();
                bWeek = EventXlate_B.rData.ReadByte();
                if (EventXlate_B.rData.ReadByte() != 0xD1)
                {
                    iErr = 11;
                }
                return (iErr);
            }
        }
    }
}
