/*
 * Converts a binary event log into a CSV file next to the input, then starts an external program
 * on that CSV. A constructor wraps either a caller's stream or a file opened read-only in a
 * BinaryReader. Translate does the rest in one pass: it writes a fixed header, seeks to offset
 * 0x113 and reads 10-byte records whose first byte is a tag. Tag, time and measurement values stay
 * in fields from one record to the next, so a row is written only when the second tag of a pair
 * (0x11, 0x22 or 0x23) completes its record. A 0xff tag pauses reading until a byte other than
 * 0xff appears. Page-boundary marker bytes are consumed without taking a record slot.
 */
namespace GALVEFEN.Translates
{
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;
    using System.IO;

    public class EventXlate
    {
        protected const string sVersion = "0.01.00";
        /// <summary>
        /// Counts 0xff tags and is written as the last CSV column. Translate resets it to 0 at its
        /// start.
        /// </summary>
        protected int iPowerCycles;
        /// <summary>
        /// Incremented on each 0x10 tag and set back to 0 on a 0xff tag, so event numbering
        /// restarts after each power-down.
        /// </summary>
        protected int iEventNumber;
        /// <summary>
        /// Set to 3 when a tag byte matches no known case. Translate never clears it, so any number
        /// of bad tags leads to the single message after the loop.
        /// </summary>
        protected int iError;
        protected int iInJulianDay;
        protected int iStartJulianDay;
        protected int iStopJulianDay;
        protected int iTestJulianDay;
        /// <summary>
        /// Start fields are filled by type-1 opening tags and Test fields by type-2 and type-3
        /// opening tags. Stop fields are filled by any other tag. Each field keeps its value until
        /// the next record of that kind overwrites it.
        /// </summary>
        protected byte bStartSecond;
        protected byte bStopSecond;
        protected byte bTestSecond;
        protected byte bStartMinute;
        protected byte bStopMinute;
        protected byte bTestMinute;
        protected byte bStartHour;
        protected byte bStopHour;
        protected byte bTestHour;
        protected byte bStartMeas;
        protected byte bStopMeas;
        protected byte bTestMeas;
        protected byte bInput;
        /// <summary>
        /// Keeps the previous record's tag so that a repeated tag byte can be told apart. It starts
        /// at 0.
        /// </summary>
        protected byte bTag;
        protected byte bType;
        protected byte bInMinutes;
        protected byte bInHours;
        protected byte bYear;
        protected byte bWeek;
        protected bool bLeapYear;
        protected bool bErrMsg;
        protected bool bLogging;
        private BinaryReader rData;
        private string sInputFile;

        /// <summary>
        /// Translate closes this reader, and closing a BinaryReader also closes the stream it
        /// wraps.
        /// </summary>
        public EventXlate(string inputFile, Stream fInData)
        {
            this.sInputFile = inputFile;
            this.rData = new BinaryReader(fInData);
        }


		public EventXlate(string inputFile)
		{
			sInputFile = inputFile;
			// FileMode.Open throws if the file does not exist, and nothing here catches the
			// exception.
			FileStream fData = new FileStream(inputFile, FileMode.Open, FileAccess.Read);
			rData = new BinaryReader(fData);
		}

        public void Translate()
		{
            StreamWriter w1 = null;
			try
			{
				// The CSV goes beside the input, whatever the input's extension.
				string outputFile = Path.ChangeExtension(sInputFile, ".csv");
				// FileMode.Create overwrites any existing CSV of the same name.
				FileStream fOutData = new FileStream(outputFile, FileMode.Create);
                w1 = new StreamWriter(fOutData);

                // Only these three are reset per call. iEventNumber, iError and bTag keep whatever
                // they held.
                this.iPowerCycles = 0;
                this.bLogging = true;
                this.bErrMsg = false;
                // The first two header writes end in a bare carriage return rather than a full
                // line break.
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
                // Column row: each data row below writes twelve comma-separated values in this
                // order.
                w1.WriteLine("Type,Event,Year,Start: Day,Time,Second, Stop: Day,Time,Second,Start Event,Stop Event,Log Cycle");

                long lFs1Len = this.rData.BaseStream.Length;
                // Records begin at offset 0x113 (275). The bytes before it are never read.
                this.rData.BaseStream.Position = 0x113L;
                this.bLeapYear = false;
                // The loop stops when fewer than 10 bytes remain, so a trailing partial record is
                // never read.
                while (lFs1Len >= (this.rData.BaseStream.Position + 10L))
                {
                    if (this.bLogging)
                    {
                        for (int i = 0; i < 10; )
                        {
                            this.bInput = this.rData.ReadByte();
                            // The position has already moved past the byte, so this matches the
                            // bytes at 0x213, 0x313, 0x413 and so on. After reading 0x213 the
                            // position is 0x214, and (0x214 - 0x200) % 0x100 is 20. Below 0x200
                            // the C# remainder is negative, so no earlier byte matches. A 0x13 at
                            // such an offset is taken as an ordinary record byte.
                            if ((((this.rData.BaseStream.Position - 0x200L) % 0x100L) == 20L) && (this.bInput != 0x13))
                            {
                                // A byte other than 0xb0 is dropped. The message box appears only
                                // for the first such byte per Translate call, because bErrMsg is
                                // set after it.
                                if (this.bInput != 0xb0)
                                {
                                    if (!this.bErrMsg)
                                    {
                                        MessageBox.Show(" Err2:Missing 0xb0 Tag at page boundary. Memory Corruption!");
                                        this.bErrMsg = true;
                                    }
                                }
                                else
                                {
                                    // After 0xb0 comes either 0xb1 followed by four bytes, or one
                                    // byte kept in bInHours. For 0xb1, the next two bytes form a
                                    // big-endian value, so 0x01 then 0x2C gives 300. i is not
                                    // advanced in this branch, so marker bytes never fill record
                                    // fields.
                                    this.bInput = this.rData.ReadByte();
                                    if (this.bInput == 0xb1)
                                    {
                                        this.iInJulianDay = this.rData.ReadByte() * 0x100;
                                        this.iInJulianDay += this.rData.ReadByte();
                                        this.bInHours = this.rData.ReadByte();
                                        this.bInMinutes = this.rData.ReadByte();
                                    }
                                    else
                                    {
                                        this.bInHours = this.bInput;
                                    }
                                }
                            }
                            else
                            {
                                switch (i)
                                {
                                    // A byte equal to the previous tag is raised by 16. For
                                    // example, 0x13 twice gives 0x13 then 0x23, and a third 0x13
                                    // compares against 0x23 and gives 0x13 again. 0x10 twice gives
                                    // 0x20, which reaches the default case. 0xff is never raised.
                                    case 0:
                                        if (this.bInput == 0xff)
                                        {
                                            this.bTag = 0xff;
                                        }
                                        else if (this.bTag == this.bInput)
                                        {
                                            this.bTag = (byte)(this.bInput+16);
                                        }else
                                        {
                                            this.bTag = this.bInput;
                                        }
                                        // 0x10 and 0x11 give type 1, 0x13 and 0x23 give type 2,
                                        // and 0x12 and 0x22 give type 3. Only 0x10 advances the
                                        // event number, so a 0x10, 0x11 pair shares one number.
                                        // 0xff and unknown tags leave bType unchanged.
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

                                            // After this case, i++ runs and the loop breaks, so
                                            // the other nine bytes of the record are not read. The
                                            // outer loop then skips 0xff bytes one at a time.
                                            case 0xff:
                                                this.iPowerCycles++;
                                                this.bLogging = false;
                                                this.iEventNumber = 0;
                                                break;

                                            // The record is still read to its end, with its bytes
                                            // stored in the Stop fields because the tag is not an
                                            // opening tag.
                                            default:
                                                this.iError = 3;  // something is out of sync.
                                                break;
                                        }
                                        break;

                                    case 1:
                                        // Tags 0x13, 0x10 and 0x12 open a pair and fill Start
                                        // fields (type 1) or Test fields (types 2 and 3). Every
                                        // other tag, including unknown ones, fills Stop fields.
                                        // Cases 4 to 8 split the same way.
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

                                    case 2:
                                        this.bYear = this.bInput;
                                        break;

                                    case 3:
                                        this.bWeek = this.bInput;
                                        break;

                                    // Bytes 4 and 5 form a big-endian day: 0x01 then 0x6D gives
                                    // 256 + 109 = 365.
                                    case 4:
                                        if (((this.bTag == 0x13) || (this.bTag == 0x10)) || (this.bTag == 0x12))
                                        {
                                            if (this.bType == 1)
                                            {
                                                this.iStartJulianDay = (this.bInput * 0x100);
                                            }
                                            else
                                            {
                                                this.iTestJulianDay = (this.bInput * 0x100);
                                            }
                                        }
                                        else
                                        {
                                            this.iStopJulianDay = (this.bInput * 0x100);
                                        }
                                        break;

                                    case 5:
                                        if (((this.bTag == 0x13) || (this.bTag == 0x10)) || (this.bTag == 0x12))
                                        {
                                            if (this.bType == 1)
                                            {
                                                this.iStartJulianDay += this.bInput;
                                            }
                                            else
                                            {
                                                this.iTestJulianDay += this.bInput;
                                            }
                                        }
                                        else
                                        {
                                            this.iStopJulianDay += this.bInput;
                                        }
                                        break;

                                    case 6:
                                        if (((this.bTag == 0x13) || (this.bTag == 0x10)) || (this.bTag == 0x12))
                                        {
                                            if (this.bType == 1)
                                            {
                                                this.bStartHour = this.bInput;
                                            }
                                            else
                                            {
                                                this.bTestHour = this.bInput;
                                            }
                                        }
                                        else
                                        {
                                            this.bStopHour = this.bInput;
                                        }
                                        break;

                                    case 7:
                                        if (((this.bTag == 0x13) || (this.bTag == 0x10)) || (this.bTag == 0x12))
                                        {
                                            if (this.bType == 1)
                                            {
                                                this.bStartMinute = this.bInput;
                                            }
                                            else
                                            {
                                                this.bTestMinute = this.bInput;
                                            }
                                        }
                                        else
                                        {
                                            this.bStopMinute = this.bInput;
                                        }
                                        break;

                                    case 8:
                                        if (((this.bTag == 0x13) || (this.bTag == 0x10)) || (this.bTag == 0x12))
                                        {
                                            if (this.bType == 1)
                                            {
                                                this.bStartSecond = this.bInput;
                                            }
                                            else
                                            {
                                                this.bTestSecond = this.bInput;
                                            }
                                        }
                                        else
                                        {
                                            this.bStopSecond = this.bInput;
                                        }
                                        break;

                                    // The tenth byte's value is not stored. Reaching it completes
                                    // the record, and a row is written only for a closing tag.
                                    case 9:
                                        if (this.bLogging)
                                        {
                                            if ((this.bTag == 0x23) || (this.bTag == 0x11) || (this.bTag == 0x22))
                                            {
                                                // Type-1 rows print the Start and Stop fields
                                                // gathered from the two records of a pair. Types 2
                                                // and 3 print the Test fields in both places, so the
                                                // day, time and second columns repeat and both
                                                // measurement columns hold bTestMeas.
                                                w1.Write("{0},{1},{2},", this.bType, this.iEventNumber, this.bYear);
                                                if (this.bType == 1)
                                                {
                                                    // {1}{2:#00} joins the hour and the zero-padded
                                                    // minute: hour 9 with minute 5 prints 905, and hour
                                                    // 14 with minute 30 prints 1430.
                                                    w1.Write("{0},{1}{2:#00},{3},", this.iStartJulianDay, this.bStartHour, this.bStartMinute, this.bStartSecond);
                                                    w1.Write("{0},{1}{2:#00},{3},", this.iStopJulianDay, this.bStopHour, this.bStopMinute, this.bStopSecond);
                                                    w1.Write("{0},{1},", this.bStartMeas, this.bStopMeas);
                                                }
                                                else
                                                {
                                                    w1.Write("{0},{1}{2:#00},{3},", this.iTestJulianDay, this.bTestHour, this.bTestMinute, this.bTestSecond);
                                                    w1.Write("{0},{1}{2:#00},{3},", this.iTestJulianDay, this.bTestHour, this.bTestMinute, this.bTestSecond);
                                                    w1.Write("{0},{1},", this.bTestMeas, this.bTestMeas);
                                                }
                                                w1.WriteLine("{0}", this.iPowerCycles);
                                            }
                                        }
                                        break;
                                }
                                i++;
                                if (!this.bLogging)
                                {
                                    break;   // break from the for loop, processing power down tag.
                                }
                        }
                        }
                    }else
                    {
                        // While paused, each pass reads one byte. A byte other than 0xff is
                        // stepped back over so that the next record starts on it.
                        if (this.rData.ReadByte() != 0xff)
                        {
                            this.bLogging = true;
                            this.rData.BaseStream.Position -= 1L;
                        }
                    }
                }
                // Shown once after the whole file is read, however many bad tags occurred.
                if (this.iError == 3)
                {
                    MessageBox.Show("Err3:Data out of sync.!");
                }
                // Both files are closed before the external program starts, so the CSV is flushed
                // to disk first.
                w1.Close();
                this.rData.Close();
                string command = "Excel";
                string arguments = "%f";
                // The quotes keep a path that contains spaces as a single argument. "%f" is the
                // placeholder that the quoted path replaces.
                outputFile = "\"" + outputFile + "\"";
                arguments = arguments.Replace("%f", outputFile);
                Process myProcess = new Process();
                myProcess.EnableRaisingEvents = false;
                myProcess.StartInfo.FileName = command;
                myProcess.StartInfo.Arguments = arguments;
                // Start throws if the command cannot be run. That exception reaches the catch
                // below after both files are already closed.
                myProcess.Start();
            }
            catch (Exception exception)
            {
                // A failed translation still releases both files.
                if (w1 != null) w1.Close();
                this.rData.Close();
                // Shows the whole exception text. This includes EndOfStreamException when a marker
                // or record reads past the last byte.
                MessageBox.Show(exception.ToString());
            }
        }
    }
}
