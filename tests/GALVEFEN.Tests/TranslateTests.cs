using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using GALVEFEN.Configuarations.ArchiveTagConfig;
using GALVEFEN.Translates;
using Xunit;

namespace GALVEFEN.Tests
{
    /// <summary>
    /// The translate jobs, called as frmMain calls them, on a machine whose culture writes a decimal
    /// comma: the CSV keeps its decimal points.
    /// </summary>
    public class TranslateTests : IDisposable
    {
        readonly string dir = TagFile.TempDir();
        readonly string oldDir = Environment.CurrentDirectory;
        readonly Action restoreEditor = Settings.ClearEditor();
        readonly CultureInfo oldCulture = Thread.CurrentThread.CurrentCulture;
        /// <summary>The message boxes the last translation showed.</summary>
        List<string> shown;

        public TranslateTests()
        {
            Environment.CurrentDirectory = dir;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = oldCulture;
            restoreEditor();
            Environment.CurrentDirectory = oldDir;
            Directory.Delete(dir, true);
        }

        /// <summary>Reads RTC and Schedules from the stream first, then runs the translator on it.</summary>
        string[] Translate(byte[] data, Func<string, Stream, Action> make, string name = "tag.dat")
        {
            string path = TagFile.Write(dir, name, data);
            Stream stream = File.OpenRead(path);
            new tDELTA_CONFIG(stream);
            new tSTATIC_CONFIG(stream);
            shown = Ui.Run(make(path, stream));
            string csv = Path.ChangeExtension(path, ".csv");
            Assert.Equal(csv, Ui.LastLine(Path.Combine(dir, "Excel.log")));
            return File.ReadAllLines(csv);
        }

        static Func<string, Stream, Action> Translator(string name)
        {
            switch (name)
            {
                case "EggXlate": return (p, s) => new EggXlate(p, s).Translate;
                case "EggXlate_A": return (p, s) => new EggXlate_A(p, s).Translate;
                case "EventXlate_B": return (p, s) => new EventXlate_B(p, s).Translate;
                default: return (p, s) => new S330Xlate_A(p, s).Translate;
            }
        }

        [Fact]
        public void GobbleXlate_writes_hours_gobble_number_and_power_cycle()
        {
            byte[] b = Enumerable.Repeat((byte)0xFF, 512).ToArray();
            TagFile.Put(b, 0x80, 0, 30, 2, 1);     // 1 day 2:30:00
            TagFile.Put(b, 0xA0, 0, 0, 3, 0);      // after an empty slot: 3:00:00
            TagFile.Put(b, 0x180, 0, 15, 0, 0);    // next page after filler: a new power cycle
            string[] rows = Translate(b, (p, s) => new GobbleXlate(p, s).Translate);
            Assert.Equal(new[] { "26.5,1,1", "3,2,1", "0.25,1,2" }, rows.Skip(rows.Length - 3));
        }

        /// <summary>
        /// A start record (0x10) and its stop record (0x11) give one type 1 row; a system check
        /// record (0x13) between them keeps its own time.
        /// </summary>
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void EventXlate_writes_a_row_for_each_start_stop_pair(bool checkBetween)
        {
            byte[] b = TagFile.Header(310, 1, 0, 40, 60);
            int at = 0x113;
            TagFile.Put(b, at, 0x10, 5, 26, 43, 0x01, 0x2C, 9, 5, 7, 0);
            if (checkBetween)
                TagFile.Put(b, at += 10, 0x13, 9, 26, 43, 0x01, 0x2C, 9, 6, 33, 0);
            TagFile.Put(b, at + 10, 0x11, 6, 26, 43, 0x01, 0x2D, 14, 30, 8, 0);
            string[] rows = Translate(b, (p, s) => new EventXlate(p, s).Translate);
            Assert.Equal("1,1,26,300,905,7,301,1430,8,5,6,0", rows.Last());
        }

        [Fact]
        public void EventXlate_reports_a_page_without_its_B0_marker()
        {
            byte[] b = TagFile.Header(600, 1, 0, 40, 60);
            b[0x213] = 0x00;                       // page boundary byte that is neither 0xB0 nor 0x13
            string path = TagFile.Write(dir, "bad.dat", b);
            var shown = Ui.Run(new EventXlate(path).Translate);
            Assert.Contains(" Err2:Missing 0xb0 Tag at page boundary. Memory Corruption!", shown);
        }

        /// <summary>Page marker B0 B1 at 280, then 12-byte records carrying a D0..D1 date block.</summary>
        static byte[] EventBFile(bool checkBetween)
        {
            byte[] b = TagFile.Header(322, 2, 0, 40, 60);
            int at = 282;
            TagFile.Put(b, 280, 0xB0, 0xB1);
            TagFile.Put(b, at, 0x10, 5, 0xD0, 26, 0x01, 0x2C, 9, 5, 43, 0xD1, 7, 0);
            if (checkBetween)
                TagFile.Put(b, at += 12, 0x13, 9, 0xD0, 26, 0x01, 0x2C, 9, 6, 43, 0xD1, 33, 0);
            TagFile.Put(b, at + 12, 0x11, 6, 0xD0, 26, 0x01, 0x2D, 14, 30, 43, 0xD1, 8, 0);
            return b;
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void EventXlate_B_writes_a_row_for_each_start_stop_pair(bool checkBetween)
        {
            string[] rows = Translate(EventBFile(checkBetween), Translator("EventXlate_B"));
            Assert.Equal("1,1,26,300,905,7,301,1430,8,5,6,0", rows.Last());
        }

        /// <summary>Date block D0..D1 at 280 (day 300, 9:00), then one record: a sensor word and the time word.</summary>
        static byte[] LoggerFile(byte sensors, byte tagType, int activityLow)
        {
            byte[] b = TagFile.Header(294, 1, sensors, tagType, 60);
            TagFile.Put(b, 280, 0xD0, 26, 0x01, 0x2C, 9, 0, 43, 0xD1);
            TagFile.Put(b, 288, 0x00, activityLow, 0x0A, 0x00);    // activity, then 10:00 of schedule A:1
            return b;
        }

        /// <summary>LoggerFile with the activity sensor and a tag type of EggXlate or S330Xlate_A.</summary>
        static byte[] LoggerFile(string translator)
        {
            return translator == "EggXlate" ? LoggerFile(0x01, 5, 46) : LoggerFile(0x02, 25, 46);
        }

        /// <summary>
        /// A logger file whose activity records (10:00) fill the first page up to its boundary at 536,
        /// where page holds its bytes, followed by one record at 11:00.
        /// </summary>
        static byte[] TwoPageFile(string translator, params int[] page)
        {
            byte[] b = LoggerFile(translator);
            Array.Resize(ref b, 536 + page.Length + 8);
            for (int at = 288; at < 536; at += 4)
                TagFile.Put(b, at, 0x00, 46, 0x0A, 0x00);
            TagFile.Put(b, 536, page);
            TagFile.Put(b, 536 + page.Length, 0x00, 46, 0x0B, 0x00, 0xFF, 0xFF, 0xFF, 0xFF);
            return b;
        }

        [Theory]
        [InlineData("EggXlate")]
        [InlineData("S330Xlate_A")]
        public void Date_block_at_a_page_boundary_sets_the_day_of_the_records_after_it(string translator)
        {
            string[] rows = Translate(TwoPageFile(translator, 0xD0, 26, 0x01, 0x2D, 11, 0, 43, 0xD1), Translator(translator));
            Assert.StartsWith("A:1,301,11,00,", rows.Last());
        }

        [Fact]
        public void EggXlate_reports_a_page_without_its_marker()
        {
            Translate(TwoPageFile("EggXlate", 0x00), Translator("EggXlate"));
            Assert.Contains(" Err2:Missing 0xb0 Tag at page boundary. Memory Corruption!", shown);
        }

        /// <summary>Day 365 of year 20yy at 23:00, then records at 23:00 and at 1:00 of the next day.</summary>
        [Theory]
        [InlineData("EggXlate", 23, "1")]          // into a leap year: 2 h elapsed, not 26
        [InlineData("S330Xlate_A", 23, "1")]
        [InlineData("S330Xlate_A", 24, "366")]     // a leap year has day 366
        public void Days_roll_over_at_the_end_of_the_year(string translator, int year, string day)
        {
            byte[] b = LoggerFile(translator);
            Array.Resize(ref b, 300);
            TagFile.Put(b, 280, 0xD0, year, 0x01, 0x6D, 23, 0, 43, 0xD1);
            TagFile.Put(b, 288, 0x00, 46, 23, 0x00, 0x00, 46, 1, 0x00, 0xFF, 0xFF, 0xFF, 0xFF);
            string[] rows = Translate(b, Translator(translator));
            Assert.StartsWith("A:1," + day + ",1,00,2,", rows.Last());
        }

        [Theory]
        [InlineData("EggXlate")]
        [InlineData("EggXlate_A")]
        [InlineData("EventXlate_B")]
        [InlineData("S330Xlate_A")]
        public void Translators_write_the_csv_beside_an_upper_case_DAT_file(string translator)
        {
            byte[] b = translator == "EventXlate_B" ? EventBFile(false) : LoggerFile(0x02, 25, 45);
            Translate(b, Translator(translator), "TAG.DAT");
            Assert.Equal(b, File.ReadAllBytes(Path.Combine(dir, "TAG.DAT")));
        }
        [Fact]
        public void EggXlate_writes_activity_as_percent_of_the_interval()
        {
            string[] rows = Translate(LoggerFile(0x01, 5, 46), (p, s) => new EggXlate(p, s).Translate);
            Assert.Equal("Meas,Day,Hour,Min,Elapsed,Activity,Cycle", rows[rows.Length - 2]);
            Assert.Equal("A:1,300,10,00,1,75%,0", rows.Last());
        }

        [Theory]
        [InlineData(S330Xlate_A.eTranslateOptions.Raw, "A:1,300,10,00,1,0x2D,0")]
        [InlineData(S330Xlate_A.eTranslateOptions.Cal_Enabled, "A:1,300,10,00,1,75%,0")]
        public void S330Xlate_A_writes_activity_raw_or_calibrated(S330Xlate_A.eTranslateOptions option, string row)
        {
            string[] rows = Translate(LoggerFile(0x02, 25, 45), (p, s) =>
            {
                var x = new S330Xlate_A(p, s);
                x.TranslateOption = option;
                return x.Translate;
            });
            Assert.Equal(row, rows.Last());
        }

        /// <summary>One record of the sensor words given, then the time word 10:00.</summary>
        [Theory]
        [InlineData(0x0E, new[] { 0x19, 0x00, 0x00, 0x77, 0x00, 0x2D }, "A:1,300,10,00,1,25 ,119,0x2D,0")]  // temperature, light, activity
        [InlineData(0x22, new[] { 100, 100, 0x00, 0x2D }, "A:1,300,10,00,1,24.42")]                         // temperature and humidity, activity
        public void S330Xlate_A_writes_each_fitted_sensor_in_its_column(int sensors, int[] words, string row)
        {
            byte[] b = LoggerFile((byte)sensors, 25, 45);
            Array.Resize(ref b, 288 + words.Length + 2);
            TagFile.Put(b, 288, words.Concat(new[] { 0x0A, 0x00 }).ToArray());
            Assert.StartsWith(row, Translate(b, Translator("S330Xlate_A")).Last());
        }

        [Fact]
        public void EggXlate_A_opens_the_file_itself()
        {
            byte[] b = TagFile.Header(290, 1, 0, 5, 60);
            TagFile.Put(b, 275, 26, 43, 0x01, 0x2C, 9, 5);
            TagFile.Put(b, 281, 10, 10, 100, 100, 0, 0, 100, 8);
            string path = TagFile.Write(dir, "tag.dat", b);
            Ui.Run(new EggXlate_A(path).Translate);
            Assert.Equal(Path.Combine(dir, "tag.csv"), Ui.LastLine(Path.Combine(dir, "Excel.log")));
            Assert.Equal("300,905,0,10,10,45,24.42 ,53.6%,8.42 minimum possible,-4%,25 ,2 ,0,",
                File.ReadAllLines(Path.Combine(dir, "tag.csv")).Last());
        }
    }
}
