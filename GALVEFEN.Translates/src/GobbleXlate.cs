/*
 * Converts a turkey gobble tag memory image into a CSV of event times, then opens it in a
 * spreadsheet editor. Translate writes a fixed header, then reads records from 0x80 onward. Each
 * day/hour/minute/second stamp becomes decimal hours from power up, and events are numbered within
 * each power cycle.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace GALVEFEN.Translates
{
    public class GobbleXlate
    {
        protected const string sVersion = "0.01.00";
        protected string sInputFile;
        protected BinaryReader rData;

        protected int iPowerCycles;
        protected int iGobbleNumber;
        protected byte bSeconds;
        protected byte bMinutes;
        protected byte bHours;
        protected byte bDays;

        protected float fHours;

        /// <summary>
        /// Set only by the path constructor; closing the reader at the end of Translate also closes
        /// it.
        /// </summary>
        private FileStream fsInData;

        public GobbleXlate(string inputFile, Stream fInData)
        {
            sInputFile = inputFile;
            rData = new BinaryReader(fInData);
        }

        public GobbleXlate(string inputFile)
        {
            sInputFile = inputFile;
            fsInData = new FileStream(inputFile, FileMode.Open, FileAccess.Read);
            rData = new BinaryReader(fsInData);
        }

        public void Translate()
        {
            try
            {
                FileStream fsOutData;
                StreamWriter w1;
                string outputFile;

                outputFile = Path.ChangeExtension(sInputFile, ".csv");

                fsOutData = new FileStream(outputFile, FileMode.Create);
                w1 = new StreamWriter(fsOutData);

                iPowerCycles = 0;

                w1.Write("Contoso Devices' Turkey Gobble Archive Tag data.\r");

                string  s = "Data Downloaded From version ";
                        s += sVersion;
                        s += " ";
                w1.Write(s);

                w1.Write("of GALVEFEN IrDA Server Windows Software.\r");

                w1.WriteLine(" ");
                w1.Write("Data format -->\r ");
                w1.Write("Hour         = Elapsed time in decimal hours from power up.\r ");
                w1.Write("Gobble Event = Gobble number since power up.\r ");
                w1.Write("Power Cycle  = Number of times the Magnet has been removed and the tag has started logging.\r\r ");
                w1.Write("Hour,Gobble Event,Power Cycle\r");

                long lFs1Len = rData.BaseStream.Length;
                bool bPowerUp = true;

                // Records are 16 bytes apart: four stamp bytes are read, then the position moves
                // on 12 more.
                rData.BaseStream.Position = 0x80;
                while (lFs1Len >= (rData.BaseStream.Position + 12))
                {
                    // Position % 256 == 128 is the first record of a page, every 16 records from
                    // 0x80. If the record before was blank (days 0xFF), or none has been read yet,
                    // a new power cycle starts and gobble numbering restarts at 1.
                    if ((rData.BaseStream.Position % 256) == 128)
                    {
                        if (bPowerUp == true)
                        {
                            iPowerCycles++;
                            iGobbleNumber = 0;
                        }
                    }

                    bSeconds = rData.ReadByte();
                    bMinutes = rData.ReadByte();
                    bHours = rData.ReadByte();
                    bDays = rData.ReadByte();
                    // A days byte of 0xFF marks a blank record. Otherwise hours = days*24 +
                    // (h*3600 + m*60 + s)/3600, so day 1 at 2:30:00 gives 24 + 9000/3600 = 26.5.
                    if (bDays != 0xFF)
                    {
                        fHours = (bDays * 24) + ((bHours * 3600) + (bMinutes * 60) + (bSeconds)) / 3600f;
                        iGobbleNumber++;
                        // A decimal point whatever the machine's culture, as commas separate the
                        // columns.
                        w1.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", fHours, iGobbleNumber, iPowerCycles));
                        bPowerUp = false;
                    }
                    else
                        bPowerUp = true;

                    rData.BaseStream.Position += 12;
                }

                w1.Close();
                rData.Close();

                String sEditName = "Excel";
                String sEditArgs = "%f";

                // Quoted so the editor receives the path as one argument even with spaces.
                outputFile = "\"" + outputFile + "\"";
                sEditArgs = sEditArgs.Replace("%f", outputFile);
                System.Diagnostics.Process myProcess = new System.Diagnostics.Process();
                myProcess.EnableRaisingEvents = false;
                myProcess.StartInfo.FileName = sEditName;
                myProcess.StartInfo.Arguments = sEditArgs;
                myProcess.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }

        }
    }
}
