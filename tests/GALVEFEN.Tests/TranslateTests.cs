using System;
using System.IO;
using System.Linq;
using GALVEFEN.Configuarations.ArchiveTagConfig;
using GALVEFEN.Translates;
using Xunit;

namespace GALVEFEN.Tests
{
    /// <summary>The translate jobs, called as frmMain calls them.</summary>
    public class TranslateTests : IDisposable
    {
        readonly string dir = TagFile.TempDir();
        readonly string oldDir = Environment.CurrentDirectory;
        readonly Action restoreEditor = Settings.ClearEditor();

        public TranslateTests() { Environment.CurrentDirectory = dir; }

        public void Dispose()
        {
            restoreEditor();
            Environment.CurrentDirectory = oldDir;
            Directory.Delete(dir, true);
        }

        /// <summary>Reads RTC and Schedules from the stream first, then runs the translator on it.</summary>
        string[] Translate(byte[] data, Func<string, Stream, Action> make)
        {
            string path = TagFile.Write(dir, "tag.dat", data);
            Stream stream = File.OpenRead(path);
            new tDELTA_CONFIG(stream);
            new tSTATIC_CONFIG(stream);
            Ui.Run(make(path, stream));
            string csv = Path.Combine(dir, "tag.csv");
            Assert.Equal(csv, Ui.LastLine(Path.Combine(dir, "Excel.log")));
            return File.ReadAllLines(csv);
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

        /// <summary>A start record (0x10) and its stop record (0x11) give one type 1 row.</summary>
        [Fact]
        public void EventXlate_writes_a_row_for_each_start_stop_pair()
        {
            byte[] b = TagFile.Header(300, 1, 0, 40, 60);
            TagFile.Put(b, 0x113, 0x10, 5, 26, 43, 0x01, 0x2C, 9, 5, 7, 0);
            TagFile.Put(b, 0x11D, 0x11, 6, 26, 43, 0x01, 0x2D, 14, 30, 8, 0);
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
        [Fact]
        public void EventXlate_B_writes_a_row_for_each_start_stop_pair()
        {
            byte[] b = TagFile.Header(310, 2, 0, 40, 60);
            TagFile.Put(b, 280, 0xB0, 0xB1);
            TagFile.Put(b, 282, 0x10, 5, 0xD0, 26, 0x01, 0x2C, 9, 5, 43, 0xD1, 7, 0);
            TagFile.Put(b, 294, 0x11, 6, 0xD0, 26, 0x01, 0x2D, 14, 30, 43, 0xD1, 8, 0);
            string[] rows = Translate(b, (p, s) => new EventXlate_B(p, s).Translate);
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
