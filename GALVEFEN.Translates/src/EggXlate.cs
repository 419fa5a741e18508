/*
 * Converts a downloaded archive tag memory image into a CSV file, then opens that file in a
 * spreadsheet editor. The constructor opens the input, reads the tag configuration and creates the
 * output beside the input. Translate first writes a header, and the sensors it enables there also
 * fix how many two-byte words make up each log block. It then reads the measurement intervals and
 * the opening date block, and walks the memory in 256-byte pages. Each log block is decoded word
 * by word into the sensor holders and the time tracker, which reads further bytes through the same
 * static reader. A row is written for each block that holds a measurement, and a block starting
 * with 0xFF ends a power cycle, after which bytes are skipped until a page opens with a marker.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Globalization;
using System.Security.Permissions;
using System.Windows.Forms;

using GALVEFEN.Configuarations;
using ArchiveTagConfig = GALVEFEN.Configuarations.ArchiveTagConfig;

namespace GALVEFEN.Translates
{
    /// <summary>
    /// Translate closes both the reader and the writer, so an instance handles one call to it.
    /// </summary>
    public class EggXlate
    {
        /// <summary>
        /// Written into the CSV header as the translator version.
        /// </summary>
        protected const string sVersion = "1.01.06";

        /// <summary>
        /// Holds one raw temperature byte and the sensor type that decides how fTemp and
        /// strDescription read it; _WriteHeader sets the type and _GetSensorData sets the byte.
        /// </summary>
        protected class Temperature
        {
            public enum eTempSensorTypes
            {
                /// <summary>
                /// The values are stored in Temperature.SensorType as plain ints, and fTemp
                /// switches on them.
                /// </summary>
                None = 0,
                SHT11_Range8_48c = 1,
                Dallas1631_Range0_62c = 2,
                Dallas1631_Rangem15_48c = 3
            };

            public byte AtoD_Val;
            public int SensorType;
            public Temperature()
            {
                this.AtoD_Val = 0;
                this.SensorType = 0;
            }
            public Temperature(byte ucRaw, int iSensorType)
            {
                this.AtoD_Val = ucRaw;
                this.SensorType = iSensorType;
            }
            /// <summary>
            /// The 8-48 type maps raw 0 to (0+300)*0.16-39.58 = 8.42 C and raw 0xFA to
            /// (250+300)*0.16-39.58 = 48.42 C; the 0-62 type is 0.25 C per count, so 0xFA gives
            /// 62.5 C. A type of 0 or any unknown type reads as 0.
            /// </summary>
            public float fTemp
            {
                get
                {
                    float fTemp;

                    switch (SensorType)
                    {
                        case (int)eTempSensorTypes.SHT11_Range8_48c:
                            fTemp = (float)((AtoD_Val + 300) * .16 - 39.58);
                            break;
                        case (int)eTempSensorTypes.Dallas1631_Range0_62c:
                            fTemp = (float)(.25 * AtoD_Val);
                            break;
                        case (int)eTempSensorTypes.Dallas1631_Rangem15_48c:
                            // In the -15 to 48 range a byte above 192 is a negative count: adding
                            // 0xFF00 and narrowing to 16 bits gives raw-256, so 0xC1 (193) becomes
                            // -63 and -15.75 C, while 0xC0 (192) stays positive at 48.0 C.
                            if (AtoD_Val > 192)
                            {
                                Int16 iT = (Int16)(0xFF00 + AtoD_Val);
                                fTemp = (float)(.25 * iT);
                            }
                            else
                                fTemp = (float)(.25 * AtoD_Val);
                            break;
                        default:
                            fTemp = 0;
                            break;
                    }

                    return (fTemp);
                }
            }
            /// <summary>
            /// Text appended straight after the temperature in the same CSV cell, flagging the raw
            /// bytes at the two ends of each range: 0xC1 and 0xC0 for the signed range, 0x00 and
            /// 0xFA otherwise. Any other value gives a single space.
            /// </summary>
            public string strDescription
            {
                get
                {
                    string strDescription;

                    if (SensorType == (int)eTempSensorTypes.Dallas1631_Rangem15_48c)
                        switch (AtoD_Val)
                        {
                            case 0xC1:
                                strDescription = " minimum possible";
                                break;
                            case 0xC0:
                                strDescription = " maximum possible";
                                break;
                            default:
                                strDescription = " ";
                                break;
                        }
                    else switch (AtoD_Val)
                        {
                            case 0x00:
                                strDescription = " minimum possible";
                                break;
                            case 0xFA:
                                strDescription = " maximum possible";
                                break;
                            default:
                                strDescription = " ";
                                break;
                        }

                    return (strDescription);
                }
            }
        }
        protected class RHumidity
        {
            public byte AtoD_Val;

            public RHumidity()
            {
                this.AtoD_Val = 0;
            }
            /// <summary>
            /// Humidity is -0.00072x² + 0.648x - 4 for raw byte x; for example x = 100 gives -7.2 +
            /// 64.8 - 4 = 53.6. The result is not clamped.
            /// </summary>
            public float fHumidity
            {
                get
                {
                    float fHumidity;

                    fHumidity = (float)(AtoD_Val * AtoD_Val * -0.00072);
                    fHumidity = (float)(fHumidity + (AtoD_Val * 0.648) - 4);

                    return (fHumidity);
                }
            }
        }
        /// <summary>
        /// Tracks the tag's clock while blocks are decoded: ReadDate loads a date block, GetTime
        /// applies each block's time word, and StopwatchRun folds the gap since the previous stamp
        /// into an elapsed total that StopwatchReset clears. It reads bytes itself through
        /// EggXlate.rData, so each call must come at the right stream position.
        /// </summary>
        protected class tagTime
        {
            protected byte bWeek = 0;
            protected byte bYear = 0;
            protected int iSeconds;
            protected int iDaysE;
            public bool bNewDay;
            public bool bReset;
            /// <summary>
            /// Any year byte divisible by four counts as a leap year, 0 included; GetTime uses this
            /// to wrap the day after 365 or 366.
            /// </summary>
            public bool bLeapYear
            {
                get
                {
                    bool bLY = false;

                    if ((bYear % 4) == 0)
                        bLY = true;

                    return bLY;
                }
            }
            public int iHours;
            public int iMinutes;
            /// <summary>
            /// One interval per measurement index, loaded by Translate; StopwatchRun adds the
            /// current one to iSeconds.
            /// </summary>
            public int[] iMeasInt = new int[8];
            public int iJulianDay = 0;

            /// <summary>
            /// The previous stamp, which StopwatchRun measures each new stamp against and then
            /// replaces.
            /// </summary>
            public int iJulianDayLast;
            public int iYearLast;
            public int iHourLast;
            public int iMinLast;
            /// <summary>
            /// StopwatchRun adds all new time to iMinutesE, which can pass 59, while iHoursE and
            /// iDaysE stay at zero between resets.
            /// </summary>
            public int iHoursE;
            public int iMinutesE;

            /// <summary>
            /// Example: iMinutesE 90 and iSeconds 30 give (5400 + 30) / 3600 = 1.508 hours.
            /// </summary>
            public float fHours
            {
                get
                {
                    float fHrs;
                    double dTemp;

                    dTemp = iHoursE * 3600 + iMinutesE * 60 + iSeconds;
                    fHrs = iDaysE * 24;
                    fHrs += (float)(dTemp / 3600);
                    return fHrs;
                }
            }

            /// <summary>
            /// Index 0-7 taken from the top three bits of the hour byte; sMeasId holds its label.
            /// </summary>
            public int iMeasIdx;
            public string sMeasId;
            /// <summary>
            /// Starts in the reset state, so the first ReadDate takes its hour and minute as the
            /// elapsed-time reference.
            /// </summary>
            public tagTime()
            {
                this.bWeek = 0;
                this.bYear = 0;
                iJulianDay = 0;
                this.StopwatchReset();
            }
            /// <summary>
            /// Reads the seven bytes that follow a 0xD0 page marker and returns 0, or 11 when the
            /// closing byte is not 0xD1; the stream moves seven bytes either way.
            /// </summary>
            public int ReadDate()
            {
                int iError = 0;

                bYear = EggXlate.rData.ReadByte();     // reads B3
                iJulianDay = EggXlate.rData.ReadByte() * 256; // reads B4
                iJulianDay += EggXlate.rData.ReadByte(); // reads B5

                // Only after a stopwatch reset do the hour and minute bytes become the new
                // reference point. Otherwise those two bytes are read past, as the block always
                // holds them.
                if (bReset == true)
                {
                    iYearLast = bYear;
                    iJulianDayLast = iJulianDay;
                    iHourLast = EggXlate.rData.ReadByte();                     // reads B6
                    iMinLast = EggXlate.rData.ReadByte();                  // reads B7
                }
                else
                {
                    EggXlate.rData.ReadByte();                                 // skips B6
                    EggXlate.rData.ReadByte();                                 // skips B7
                    // Without a reset, a later day here has already advanced the day, so clearing
                    // iHours stops the next GetTime from seeing the hour fall and adding another
                    // day.
                    if (iJulianDayLast < iJulianDay)
                        iHours = 0;
                }
                bWeek = EggXlate.rData.ReadByte();            // reads B8

                if (EggXlate.rData.ReadByte() != 0xD1) iError = 11;   // reads B9 should be D1

                return iError;
            }
            /// <summary>
            /// Decodes a block's time word: its first byte is already in Input and its second is
            /// read here. In a day-marker block, where bNewDay is still true because every sensor
            /// byte was 0xD8, the word is the new big-endian day number and the hour restarts at 0.
            /// </summary>
            public void GetTime(byte Input)
            {
                if (bNewDay == true)
                {
                    iJulianDay = Input * 256;
                    iJulianDay += EggXlate.rData.ReadByte();
                    iHours = 0;
                    return;
                }


                int iHoursLast;

                iHoursLast = iHours;

                iHours = Input;

                // The top three bits give the measurement index and the low five bits the hour:
                // 0x65 (101) gives index 101/16/2 = 3, labelled A:4, and hour 101 % 32 = 5.
                iMeasIdx = iHours / 16;
                iMeasIdx /= 2;
                iHours %= 32;

                // An hour lower than the last one means midnight passed, so the day moves on,
                // wrapping to 1 with the year byte advanced after day 365, or after day 366 in a
                // leap year.
                if (iHoursLast > iHours)
                {
                    iJulianDay++;
                    if (bLeapYear == true)
                    {
                        if (iJulianDay > 366)
                        {
                            iJulianDay = 1;
                            bYear++;
                        }
                    }
                    else
                    {
                        if (iJulianDay > 365)
                        {
                            iJulianDay = 1;
                            bYear++;
                        }
                    }
                }
                iMinutes = EggXlate.rData.ReadByte();

                // Indexes 0-3 label schedule A measurements 1-4 and indexes 4-7 label schedule B;
                // a byte divided by 32 cannot give more than 7.
                switch (iMeasIdx)
                {
                    case 0:
                        sMeasId = "A:1";
                        break;
                    case 1:
                        sMeasId = "A:2";
                        break;
                    case 2:
                        sMeasId = "A:3";
                        break;
                    case 3:
                        sMeasId = "A:4";
                        break;
                    case 4:
                        sMeasId = "B:1";
                        break;
                    case 5:
                        sMeasId = "B:2";
                        break;
                    case 6:
                        sMeasId = "B:3";
                        break;
                    case 7:
                        sMeasId = "B:4";
                        break;
                }
            }

            /// <summary>
            /// Clears the elapsed time and the current clock, and sets bReset so the next ReadDate
            /// takes a fresh reference stamp; runs at construction and whenever a block opens with
            /// 0xFF.
            /// </summary>
            public void StopwatchReset()
            {
                bReset = true;
                iDaysE = 0;
                iHoursE = 0;
                iMinutesE = 0;
                iSeconds = 0;
                iMinutes = 0;
                iHours = 0;
            }
            /// <summary>
            /// Adds the current measurement's interval to iSeconds and the gap in minutes between
            /// this stamp and the previous one to iMinutesE, then makes this stamp the new
            /// reference. For example, going from day 100 10:15 to day 100 11:05 gives an hour gap
            /// of 1 and a minute gap of -10, so 60 - 10 = 50 minutes are added.
            /// </summary>
            public void StopwatchRun()
            {
                int iDays = 0;
                // This local shadows the field, which is why the field is read as this.iHours
                // below.
                int iHours = 0;
                int iMins = 0;

                iSeconds += iMeasInt[iMeasIdx];

                if (bReset == true)
                    bReset = false;

                // A day number below the last one means the year wrapped. For example, from day
                // 365 to day 2 in a non-leap year gives 2 + 365 - 365 = 2 days. bYear already
                // holds the new year, so the length is that of the year before it.
                if (iJulianDay < iJulianDayLast)
                {
                    if (((bYear - 1) % 4) == 0)
                        iDays = iJulianDay + 366 - iJulianDayLast;
                    else
                        iDays = iJulianDay + 365 - iJulianDayLast;
                }
                else
                    iDays = iJulianDay - iJulianDayLast;

                iHours = this.iHours - iHourLast;
                iMins += this.iMinutes - iMinLast;

                iJulianDayLast = iJulianDay;
                iHourLast = this.iHours;
                iMinLast = this.iMinutes;

                // Days become hours and hours become minutes, so a stamp one day later at the same
                // time adds 1440 minutes.
                iHours += (iDays * 24);
                iMins += (iHours * 60);

                iMinutesE += iMins;

                // Only the remainder is kept; the whole minutes in iSeconds are not carried into
                // iMinutesE.
                if (iSeconds > 59)
                {
                    iSeconds %= 60;
                }
            }
        }

        /// <summary>
        /// bLogging is true while blocks are decoded, and false from a 0xFF block until a page
        /// opens with a valid marker.
        /// </summary>
        protected bool bDataTrouble, bLogging;
        /// <summary>
        /// bInput and iInput hold the same byte, read unsigned and signed; 0xD8 reads as 216 and
        /// -40, the filler value the decoders test for.
        /// </summary>
        protected byte bInput, bLight, bMortality, bLightxtra;
        protected int  iX, iY, iQuadrant;
        /// <summary>
        /// Words per log block: one for the time word, plus one added by _WriteHeader for each
        /// enabled sensor that has its own word.
        /// </summary>
        private int iWords = 1;
        protected int iInput, iError, iActivity;
        protected int iPowerCycles, iNumTempSensors, iNumRHSensors;
        protected int iSensorNum;

        protected string sActivity;

        /// <summary>
        /// Input length taken once in _Initialize; it bounds the block loop.
        /// </summary>
        private long lFs1Len;

        /// <summary>
        /// Static so the nested tagTime can read through it; each construction replaces it, so
        /// tagTime uses the reader of the latest instance.
        /// </summary>
        protected static BinaryReader rData;

        private StreamWriter w1;
        private FileStream fsOutData;
        private string sInputFile;
        private string outputFile;

        /// <summary>
        /// Tag configuration read from the input; its flags bSensors_B50 (6 position, 5 and 4
        /// temperature with humidity, 3 and 2 temperature, 1 light, 0 activity) decide the header,
        /// the block layout and the row columns.
        /// </summary>
        public ArchiveTagConfig.tSTATIC_CONFIG Schedules;
        protected EggXlate.tagTime time;
        /// <summary>
        /// Slots 0 and 1 pair with RH[0] and RH[1] for flags 5 and 4; slots 2 and 3 come from flags
        /// 3 and 2, which share one word.
        /// </summary>
        protected EggXlate.Temperature[] Temps;
        protected EggXlate.RHumidity[] RH;

        /// <summary>
        /// True when the byte just read starts a 256-byte page. Pages begin at 0x118, and after
        /// reading the byte at 0x118 + k*256 the position is 0x119 + k*256, so callers test this
        /// right after _ReadFirstByteofWord.
        /// </summary>
        public bool bPageBoundary
        {
            get
            {
                bool bPB = false;

                if (((rData.BaseStream.Position - 0x0119) % 256) == 0)
                    bPB = true;

                return (bPB);
            }
        }
        /// <summary>
        /// Opens the file read-only and reads the tag configuration from that stream before
        /// _Initialize creates the output.
        /// </summary>
        public EggXlate(string inputFile)
        {
            sInputFile = inputFile;
            FileStream fsInData = new FileStream(inputFile, FileMode.Open, FileAccess.Read);
            rData = new BinaryReader(fsInData);
            try
            {
                Schedules = new ArchiveTagConfig.tSTATIC_CONFIG(fsInData);
                this._Initialize();
            }
            catch (Exception)
            {
                // The input file opened here is released when the output cannot be made.
                fsInData.Close();
                throw;
            }
        }
        /// <summary>
        /// Works on a stream the caller has opened, which Translate later closes through the
        /// reader; a failure here leaves that stream open.
        /// </summary>
        public EggXlate(string inputFile, Stream fInData)
        {
            sInputFile = inputFile;
            rData = new BinaryReader(fInData);
            Schedules = new ArchiveTagConfig.tSTATIC_CONFIG(fInData);
            this._Initialize();
        }
        /// <summary>
        /// _WriteHeader must run first, as it sets iWords and the temperature sensor types that
        /// block decoding relies on. Every read after it seeks explicitly, so where the
        /// configuration read left the stream does not matter.
        /// </summary>
        public void Translate()
        {
            try
            {
                bMortality = 0;

                this._WriteHeader();

                // Eight big-endian 16-bit measurement intervals sit at 0x103 to 0x112.
                rData.BaseStream.Position = 0x103;
                for (int i = 0; i < 8; i++)
                {
                    time.iMeasInt[i] = rData.ReadByte() * 256;
                    time.iMeasInt[i] += rData.ReadByte();
                }

                // The first page starts at 0x118 with a 0xD0 date marker; any other byte sets
                // error 10, but ReadDate still reads the seven bytes after it.
                rData.BaseStream.Position = 0x0118;
                if (rData.ReadByte() != 0xD0) iError = 10;

                time.ReadDate();

                int iMaxBlock = iWords * 2;

                // The loop runs while more than a full block remains past the position; with four
                // words, at least nine bytes must be left.
                while (lFs1Len > rData.BaseStream.Position + iMaxBlock)
                {
                    bDataTrouble = false;

                    // After a power cycle ends, bytes are read one at a time and only a page's
                    // first byte is checked; a 0xD0 start, or 0xB0 followed by 0xB1, resumes
                    // logging.
                    if (bLogging == false)
                    {
                        this._ReadFirstByteofWord();

                        if (this.bPageBoundary == true)
                        {
                            // Pages without a marker are expected here, so they are no error.
                            if (this._CheckPageBoundary() == 0)
                                bLogging = true;
                        }
                    }

                    if (bLogging == true)
                    {
                        this._ProcessLogDataBlock();
                    }
                }
                // Both files are closed before the editor starts, so the CSV is complete when it
                // opens.
                w1.Close();
                rData.Close();

                // Of the error codes set during decoding, only 2 is shown to the user.
                if (iError == 2)
                    MessageBox.Show(" Err2:Missing 0xb0 Tag at page boundary. Memory Corruption!");

                RegistryPermission RegPermission = new RegistryPermission(
                   RegistryPermissionAccess.AllAccess,
                   @"HKEY_CURRENT_USER\Software\0"
                   );
                string sEditName;
                string sEditArgs;

                //Read the editor settings from the registry, falling back to Excel
                Microsoft.Win32.RegistryKey softwareKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
                Microsoft.Win32.RegistryKey galvefenKey = softwareKey.CreateSubKey("Advanced Telemetry Systems, Inc");
                Microsoft.Win32.RegistryKey readerKey = galvefenKey.CreateSubKey("GALVEFENReader");
                Microsoft.Win32.RegistryKey settingsKey = readerKey.CreateSubKey("Settings");
                try
                {
                    // EditorArguments defaults to %f when absent; a missing EditorName gives null,
                    // which the check below turns into the default editor.
                    sEditName = (String)settingsKey.GetValue("EditorName");
                    sEditArgs = (String)settingsKey.GetValue("EditorArguments", "%f");
                    if (sEditName == "")
                    {
                        sEditName = "Excel";
                        sEditArgs = "%f";
                    }
                }
                catch (Exception)
                {
                    sEditName = "Excel";
                    sEditArgs = "%f";
                }
                settingsKey.Close();
                readerKey.Close();
                galvefenKey.Close();
                softwareKey.Close();
                try
                {
                    if (sEditName == "" || sEditName == null)
                    {
                        sEditName = "Excel";
                        sEditArgs = "%f";
                    }
                    // The path is quoted so it reaches the editor as one argument even with
                    // spaces, and every %f is replaced by it; arguments /r %f become /r followed
                    // by the quoted CSV path.
                    outputFile = "\"" + outputFile + "\"";
                    sEditArgs = sEditArgs.Replace("%f", outputFile);
                    Process myProcess = new Process();
                    myProcess.EnableRaisingEvents = false;
                    myProcess.StartInfo.FileName = sEditName;
                    myProcess.StartInfo.Arguments = sEditArgs;
                    // A failure to start the editor is caught here, so the finished CSV stays and
                    // only a message is shown.
                    myProcess.Start();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(" Err T3: Problems opening the selected spreadsheet editor (" + sEditName + " " + sEditArgs + ") after the translation. Check if the program's name and location were entered correctly. " + ex.Message);
                }

            }
            catch (Exception ex)
            {
                // A failed translation still releases both files.
                w1.Close();
                rData.Close();
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// Checks the page-start byte already in bInput: 0xD0 is followed by a date block read by
        /// ReadDate, and 0xB0 must be followed by 0xB1, read here into bInput and iInput. Returns 0
        /// when valid, 21 when 0xB0 lacks its 0xB1, and 20 for any other first byte.
        /// </summary>
        private int _CheckPageBoundary()
        {
            int iErr = 0;

            if ((bInput == 0xB0) || (bInput == 0xD0))
            {
                if (bInput == 0xD0)
                {
                    time.ReadDate();
                }
                else
                {
                    bInput = rData.ReadByte();
                    rData.BaseStream.Position -= 1;
                    iInput = rData.ReadSByte();
                    if (bInput != 0xB1)
                        iErr = 21;
                }
            }
            else iErr = 20;

            return (iErr);
        }
        /// <summary>
        /// Decodes one sensor word whose first byte is already in bInput and iInput, reading the
        /// second byte itself. From iSensor it steps down to the highest enabled flag, decodes that
        /// sensor and passes back the next index to try, so the calls in one block walk the flags
        /// from 6 down to 0 in the order _WriteHeader counted them.
        /// </summary>
        private void _GetSensorData(ref int iSensor)
        {
            int iSens = iSensor;

            for (; iSens >= 0; iSens--)
            {
                if (Schedules.bSensors_B50[iSens] == true)
                    break;
            }
            switch (iSens)
            {
                // Position word: both bytes are signed readings, handed to _ProcessADXL as x and
                // y.
                case 6:
                    iX = iInput;
                    iInput = rData.ReadSByte();
                    iY = iInput;

                    // -40 is 0xD8 read as signed, so this is the same filler test the other
                    // sensors make on 0xD8; any real value marks the block as a measurement, not a
                    // day marker.
                    if (iX != -40)
                        time.bNewDay = false;

                    if (iY != -40)
                        time.bNewDay = false;

                    this._ProcessADXL();
                    break;
                case 5:
                    Temps[0].AtoD_Val = bInput;
                    RH[0].AtoD_Val = rData.ReadByte();

                    if (Temps[0].AtoD_Val != 0xD8)
                        time.bNewDay = false;

                    if (RH[0].AtoD_Val != 0xD8)
                        time.bNewDay = false;
                    break;
                case 4:
                    Temps[1].AtoD_Val = bInput;
                    RH[1].AtoD_Val = rData.ReadByte();

                    if (Temps[1].AtoD_Val != 0xD8)
                        time.bNewDay = false;

                    if (RH[1].AtoD_Val != 0xD8)
                        time.bNewDay = false;
                    break;
                case 3:
                    Temps[2].AtoD_Val = bInput;
                    Temps[3].AtoD_Val = rData.ReadByte();

                    if (Temps[2].AtoD_Val != 0xD8)
                        time.bNewDay = false;

                    if (Temps[3].AtoD_Val != 0xD8)
                        time.bNewDay = false;
                    // This word carries the flag 3 and flag 2 temperatures together, so flag 2 is
                    // skipped as well.
                    iSens--;
                    break;
                case 1:
                    bLightxtra = bInput;
                    bLight = rData.ReadByte();

                    if (bLightxtra != 0xD8)
                        time.bNewDay = false;

                    if (bLight != 0xD8)
                        time.bNewDay = false;

                    break;
                case 0:
                    // The activity word is big-endian: 0xD8D8 (256*216+216) is filler and keeps
                    // sActivity and bMortality from the previous block. Otherwise bit 15 is the
                    // mortality flag and the low 15 bits are the count.
                    iActivity = bInput * 256;
                    iActivity += rData.ReadByte();

                    if (iActivity != (256 * 216 + 216))
                    {
                        time.bNewDay = false;

                        if (iActivity >= 0x8000)
                            bMortality = 1;
                        else
                            bMortality = 0;

                        // The extra decrement below is applied to the 15-bit count after the Max
                        // test, before the percentage calculation.
                        iActivity %= 0x8000;

                        if (iActivity == 32767)		//32767 = 0x7FFF is max for a sample interval.
                            sActivity = "Max";
                        else
                        {
                            // Percentage = (count - 1) * 1000 / interval, plus 5, divided by 10,
                            // capped at 100; a count of 301 over an interval of 600 gives 300000 /
                            // 600 = 500, then 505 / 10 = 50.
                            int iTemp;

                            if (iActivity > 0)
                                iActivity--;

                            iTemp = iActivity * 1000;
                            iTemp /= time.iMeasInt[time.iMeasIdx];
                            iTemp += 5;		//round up a little
                            iTemp /= 10;
                            if (iTemp > 100)      //just in case we're off by a little
                                iTemp = 100;
                            sActivity = string.Format("{0}", iTemp);
                        }
                    }
                    break;
            }
            iSens--;
            iSensor = iSens;
        }
        /// <summary>
        /// Creates the output CSV beside the input file, with the input's extension changed to
        /// ".csv".
        /// </summary>
        private void _Initialize()
        {
            outputFile = Path.ChangeExtension(sInputFile, ".csv");

            fsOutData = new FileStream(outputFile, FileMode.Create);
            w1 = new StreamWriter(fsOutData);

            lFs1Len = rData.BaseStream.Length;

            // Logging starts on, so the word after the opening date block is read as data.
            bLogging = true;

            iNumTempSensors = 0;
            iNumRHSensors = 0;
            iPowerCycles = 0;

            // Each block's sensor walk begins at the highest flag, position.
            iSensorNum = 6;

            time = new EggXlate.tagTime();
            Temps = new EggXlate.Temperature[4];
            RH = new EggXlate.RHumidity[2];

            for (int j = 0; j < 4; j++)
                Temps[j] = new EggXlate.Temperature();
            RH[0] = new EggXlate.RHumidity();
            RH[1] = new EggXlate.RHumidity();

        }
        /// <summary>
        /// Reads one byte twice by stepping back a position, unsigned into bInput and signed into
        /// iInput; the stream ends one byte further on. For example, 0xD8 gives 216 and -40.
        /// </summary>
        private void _ReadFirstByteofWord()
        {
            bInput = rData.ReadByte();
            rData.BaseStream.Position -= 1;
            iInput = rData.ReadSByte();

            return;
        }
        /// <summary>
        /// Turns the x and y readings into a whole-degree direction counter-clockwise from +x. It
        /// takes atan(y/x) in degrees, adds 360 when x &gt; 0 and y &lt; 0 or 180 when x &lt; 0,
        /// then rounds by adding 0.5 and truncating; x = 10, y = -10 gives -45 + 360 = 315. When x
        /// is 0, y/x is not used and the angle is set directly.
        /// </summary>
        private void _ProcessADXL()
        {
            double dTemp;
            double dTemp2;

            if (iX > 0 && iY >= 0)
            {
                dTemp = (double)iY / iX;
                dTemp = System.Math.Atan(dTemp);
                dTemp2 = dTemp * 180 / Math.PI;
                iQuadrant = (int)(((dTemp2 * 10) + 5) / 10);
            }
            else if (iX > 0 && iY < 0)
            {
                dTemp = (double)iY / iX;
                dTemp = System.Math.Atan(dTemp);
                dTemp2 = dTemp * 180 / Math.PI;
                dTemp2 += 360;
                iQuadrant = (int)(((dTemp2 * 10) + 5) / 10);
            }
            else if (iX < 0)
            {
                dTemp = (double)iY / iX;
                dTemp = System.Math.Atan(dTemp);
                dTemp2 = dTemp * 180 / System.Math.PI;
                dTemp2 += 180;
                iQuadrant = (int)(((dTemp2 * 10) + 5) / 10);
            }
            else if (iX == 0 && iY > 0)
            {
                iQuadrant = 90;
            }
            else if (iX == 0 && iY < 0)
            {
                iQuadrant = 270;
            }
            else if (iX == 0 && iY == 0)
            {
                iQuadrant = 0;
            }


        }
        /// <summary>
        /// Reads one block of iWords words: word 0 is the first sensor or a 0xFF end of cycle, the
        /// middle words are the other enabled sensors, and the last is the time. A page start met
        /// inside the block is checked and not counted as a word. StopwatchRun then updates elapsed
        /// time, and a row is written only when some sensor byte was not filler.
        /// </summary>
        private void _ProcessLogDataBlock()
        {
            int iWord = 0;

            while (iWord < iWords)
            {
                this._ReadFirstByteofWord();
                if (this.bPageBoundary == true)
                {
                    // A page without its marker while logging is memory corruption (Err2).
                    if (this._CheckPageBoundary() != 0)
                        iError = 2;
                }
                else
                {
                    switch (iWord)
                    {
                        case 0:
                            time.bNewDay = true;
                            // 0xFF as a block's first byte ends the power cycle: the count rises,
                            // elapsed time is reset, the block loop goes back to scanning for a
                            // page marker, and no row is written.
                            if (bInput == 0xFF)
                            {
                                iPowerCycles++;
                                bLogging = false;
                                time.StopwatchReset();
                                return;
                            }
                            else
                                iSensorNum = 6;

                            this._GetSensorData(ref iSensorNum);
                            break;
                        case 1:
                        case 2:
                        case 3:
                        case 4:
                        case 5:
                        case 6:
                            // The word at index iWords - 1 is the time word, so it comes earlier
                            // when fewer sensors are enabled.
                            if (iWord == (iWords - 1))
                                time.GetTime(bInput);
                            else
                                this._GetSensorData(ref iSensorNum);
                            break;
                        case 7:
                            time.GetTime(bInput);
                            break;
                    }

                    iWord++;
                    if (bLogging == false)
                        break;
                }
            }
            time.StopwatchRun();
            if (time.bNewDay == false)
                this._WriteDataLine();
        }
        /// <summary>
        /// Writes one CSV row whose columns follow the same flags, in the same order, as the header
        /// line built in _WriteHeader, so a column added to one must be added to the other. Minutes
        /// are padded to two digits, and the power-cycle count ends the row.
        /// </summary>
        private void _WriteDataLine()
        {
            // Numbers take a decimal point whatever the machine's culture, as commas separate
            // the columns.
            w1.Write(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3:#00},{4},", time.sMeasId, time.iJulianDay,
               time.iHours, time.iMinutes, time.fHours));
            if (Schedules.bSensors_B50[6] == true)
                w1.Write("{0},", iQuadrant);

            if (Schedules.bSensors_B50[5] == true)
                w1.Write(string.Format(CultureInfo.InvariantCulture, "{0}{1},{2}%,", Temps[0].fTemp, Temps[0].strDescription, RH[0].fHumidity));

            if (Schedules.bSensors_B50[4] == true)
                w1.Write(string.Format(CultureInfo.InvariantCulture, "{0}{1},{2}%,", Temps[1].fTemp, Temps[1].strDescription, RH[1].fHumidity));

            if (Schedules.bSensors_B50[3] == true)
                w1.Write(string.Format(CultureInfo.InvariantCulture, "{0}{1},", Temps[2].fTemp, Temps[2].strDescription));

            if (Schedules.bSensors_B50[2] == true)
                w1.Write(string.Format(CultureInfo.InvariantCulture, "{0}{1},", Temps[3].fTemp, Temps[3].strDescription));

            if (Schedules.bSensors_B50[1] == true)
                w1.Write("{0},", bLight);

            if (Schedules.bSensors_B50[0] == true)
            {
                w1.Write("{0}%,", sActivity);
                if (Schedules.bMortality == true)
                    w1.Write("{0},", bMortality);
            }
            w1.WriteLine("{0}", iPowerCycles);

        }
        /// <summary>
        /// Writes the description lines and the column header. As side effects it counts iWords per
        /// enabled sensor and sets each temperature slot's type. Flag 2 adds no word because it
        /// shares flag 3's word, and mortality adds only a column. Tag type 1 gives slots 2 and 3
        /// the 0-62.5 C range; any other type gives the -15 to 48 C range.
        /// </summary>
        private void _WriteHeader()
        {
            string s;
            string sLine2;

            // The column header is built alongside the descriptions and written last.
            s = "Meas,Day,Hour,Min,Elapsed,";

            w1.Write("Contoso Devices' Archive Tag data download.\r");
            sLine2 = "Tag Type: ,";
            sLine2 += Convert.ToString(Schedules.ucTagType_B51);
            sLine2 += ", Version: ";
            sLine2 += Convert.ToString(Schedules.ucTagVersion_B52);
            sLine2 += " ";
            w1.WriteLine(sLine2);

            sLine2 = "Translator Version: ";
            sLine2 += sVersion;
            w1.WriteLine(sLine2);

            sLine2 = "GALVEFEN IrDA Server Windows Software Version:";
            sLine2 += Schedules.ReaderVersion;
            w1.WriteLine(sLine2);

            sLine2 = "Tag Id: " + Schedules.TagId;
            w1.WriteLine(sLine2);

            w1.WriteLine("Data format -->");
            w1.WriteLine("Meas: ,Schedule A or B and the measurement number that triggered the store.");
            w1.WriteLine("Day: ,Julian Day 1-365 or 1-366 for leap year.");
            w1.WriteLine("Hour: ,Hour 0-23 .");
            w1.WriteLine("Min: ,Minute 0-59.");
            w1.WriteLine("Elapsed: ,Elapsed time displayed in decimal hours for a log cycle. ");
            if (Schedules.bSensors_B50[6] == true)
            {
                sLine2 = "Position:,";
                sLine2 += "Value giving the rotational position in degrees of the Egg.";
                w1.WriteLine(sLine2);
                s += "Position,";
                iWords++;
            }
            if (Schedules.bSensors_B50[5] == true)
            {
                iNumTempSensors++;
                Temps[0].SensorType = (int)Temperature.eTempSensorTypes.SHT11_Range8_48c;
                sLine2 = "Temp" + Convert.ToString(iNumTempSensors) + ": ,";
                sLine2 += "Sensor temperature from 8-48 in degrees Celsius.";
                sLine2 += "Resolution 0.16C.";
                s += "Temp" + Convert.ToString(iNumTempSensors) + ":,";
                w1.WriteLine(sLine2);

                iNumRHSensors++;
                sLine2 = "RH" + Convert.ToString(iNumRHSensors) + "%: ,";
                sLine2 += "Relative Humidity of sensor. ";
                w1.WriteLine(sLine2);
                s += "RH" + Convert.ToString(iNumRHSensors) + "%,";
                iWords++;
            }
            if (Schedules.bSensors_B50[4] == true)
            {
                iNumTempSensors++;
                Temps[1].SensorType = (int)Temperature.eTempSensorTypes.SHT11_Range8_48c;
                sLine2 = "Temp" + Convert.ToString(iNumTempSensors) + ": ,";
                sLine2 += "Sensor temperature from 8-48 in degrees Celsius.";
                sLine2 += " Resolution 0.16C.";
                s += "Temp" + Convert.ToString(iNumTempSensors) + ":,";
                w1.WriteLine(sLine2);

                iNumRHSensors++;
                sLine2 = "RH" + Convert.ToString(iNumRHSensors) + "%:,";
                sLine2 += "Relative Humidity of sensor. ";
                w1.WriteLine(sLine2);

                s += "RH" + Convert.ToString(iNumRHSensors) + "%,";
                iWords++;
            }
            if (Schedules.iTagType == 1)
            {
                if (Schedules.bSensors_B50[3] == true)
                {
                    iNumTempSensors++;
                    Temps[2].SensorType = (int)Temperature.eTempSensorTypes.Dallas1631_Range0_62c;
                    sLine2 = "Temp" + Convert.ToString(iNumTempSensors) + ": ,";
                    sLine2 += "Sensor temperature from 0-62.5 in degrees Celsius.";
                    sLine2 += " Resolution 0.25C.";
                    s += "Temp" + Convert.ToString(iNumTempSensors) + ":,";
                    w1.WriteLine(sLine2);
                    iWords++;
                }
                if (Schedules.bSensors_B50[2] == true)
                {
                    iNumTempSensors++;
                    Temps[3].SensorType = (int)Temperature.eTempSensorTypes.Dallas1631_Range0_62c;
                    sLine2 = "Temp" + Convert.ToString(iNumTempSensors) + ": ,";
                    sLine2 += "Sensor temperature from 0-62.5 in degrees Celsius.";
                    sLine2 += " Resolution 0.25C.";
                    s += "Temp" + Convert.ToString(iNumTempSensors) + ":,";
                    w1.WriteLine(sLine2);
                }
            }
            else
            {
                if (Schedules.bSensors_B50[3] == true)
                {
                    iNumTempSensors++;
                    Temps[2].SensorType = (int)Temperature.eTempSensorTypes.Dallas1631_Rangem15_48c;
                    sLine2 = "Temp" + Convert.ToString(iNumTempSensors) + ": ,";
                    sLine2 += "Sensor temperature from -15-48 in degrees Celsius.";
                    sLine2 += " Resolution 0.25C.";
                    s += "Temp" + Convert.ToString(iNumTempSensors) + ":,";
                    w1.WriteLine(sLine2);
                    iWords++;
                }
                if (Schedules.bSensors_B50[2] == true)
                {
                    iNumTempSensors++;
                    Temps[3].SensorType = (int)Temperature.eTempSensorTypes.Dallas1631_Rangem15_48c;
                    sLine2 = "Temp" + Convert.ToString(iNumTempSensors) + ": ,";
                    sLine2 += "Sensor temperature from -15-48 in degrees Celsius.";
                    sLine2 += " Resolution 0.25C.";
                    s += "Temp" + Convert.ToString(iNumTempSensors) + ":,";
                    w1.WriteLine(sLine2);
                }
            }
            if (Schedules.bSensors_B50[1] == true)
            {
                w1.WriteLine("Light: ,Relative value for light 0-254.");
                s += "Light,";
                iWords++;
            }
            if (Schedules.bSensors_B50[0] == true)
            {
                sLine2 = "Activity: ,Percentage of the sample time that was active.";
                w1.WriteLine(sLine2);
                s += "Activity,";
                iWords++;

                if (Schedules.bMortality == true)
                {
                    sLine2 = "Mortality: ,Indicates if Mortality was triggered.";
                    w1.WriteLine(sLine2);
                    s += "Mortality,";
                }
            }
            s += "Cycle";
            w1.WriteLine("Cycle:, Number of times the Magnet has been removed and the tag has started logging.\r ");
            w1.WriteLine(s);

        }
    }

}
