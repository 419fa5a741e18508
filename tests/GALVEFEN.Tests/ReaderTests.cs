/*
 * Drives the reader's main window and its dialogs as a user would. The fixture clears the
 * spreadsheet editor settings, switches the working directory to bin/, sets translate program 1
 * and shows frmMain. Each test then reaches private handlers and fields through Run. Ui.Run pumps
 * a timer that closes message boxes and hands every other new form to a callback. Results are read
 * back from registry values, from logs that the started programs write under bin/, and from files
 * in a per-test temp folder. Dispose undoes each of these steps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GALVEFEN.ComPort_IR_CS;
using GALVEFEN.Configuarations.ArchiveTagConfig;
using GALVEFEN.TagReader;
using GALVEFEN.TelneDex;
using Xunit;

namespace GALVEFEN.Tests
{
    /// <summary>The reader's jobs, through frmMain as the program joins them, with bin/ as working directory.</summary>
    public class ReaderTests : IDisposable
    {
        /// <summary>
        /// Offload choices are kept under this key and the port choice under PortKey. Each test
        /// that writes either key saves the old value first and puts it back in a finally block,
        /// where null deletes the value.
        /// </summary>
        const string OffloadKey = @"Software\GarvaRio, Inc\GALVEFENReader\Settings";
        const string PortKey = @"Software\Example Instruments Co\GALVEFENReader\Settings";

        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own folder. It holds
        /// the tag files and serves as an empty working directory, and Dispose deletes it
        /// recursively.
        /// </summary>
        readonly string dir = TagFile.TempDir();
        /// <summary>
        /// This is captured before the constructor body changes the working directory, so Dispose
        /// can put it back.
        /// </summary>
        readonly string oldDir = Environment.CurrentDirectory;
        readonly frmMain main;
        /// <summary>
        /// Field initializers run before the constructor body, so the editor values are removed
        /// before frmMain exists and the translators use the "%f" argument. The returned action
        /// restores the values in Dispose.
        /// </summary>
        readonly Action restoreEditor = Settings.ClearEditor();

        public ReaderTests()
        {
            // This must come before frmMain is built, because the relative log paths the tests
            // read back (help-viewer.log, IrDA_Server.log and the editor's log) resolve against
            // bin/.
            Environment.CurrentDirectory = Run.Bin;
            // This static setting outlives each test, and some tests switch it to 2, so every test
            // starts from program 1.
            Translates.Translates.uiTranslateProgram = 1;
            main = new frmMain();
            // Showing the window and pumping messages once lets its load handling run before any
            // test looks at menus, panels or radio buttons.
            main.Show();
            Application.DoEvents();
        }

        public void Dispose()
        {
            // The working directory is restored before the temp folder is deleted, so the folder
            // is no longer current when it is removed.
            main.Dispose();
            restoreEditor();
            Environment.CurrentDirectory = oldDir;
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Invokes a handler by name through reflection with a null sender and EventArgs.Empty.
        /// This also reaches items that are hidden outside factory mode.
        /// </summary>
        static void Click(object form, string handler)
        {
            Run.Call(form, handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// Reads a radio button field of the main window by name; the cast throws if the field
        /// holds anything else.
        /// </summary>
        RadioButton Radio(string name) { return (RadioButton)Run.Field(main, name); }

        [Fact]
        public void Main_window_opens_with_factory_menus_hidden_and_command_panel_shown()
        {
            // The factory-only menu items must be unavailable after a normal start, while
            // bFactoryMode is false.
            foreach (string item in new[] { "communicationOptionsToolStripMenuItem", "offloadOptionsToolStripMenuItem", "uploadFirmwareToolStripMenuItem" })
                Assert.False(((ToolStripMenuItem)Run.Field(main, item)).Available);
            Assert.True(((Panel)Run.Field(main, "panel1")).Visible);
            Assert.True(Radio("radioBtnOffload").Visible);
            Assert.True(Radio("radioBtnEditConfig").Visible);
            Assert.False(main.bFactoryMode);
            // Once the window is open, the program's fixed configuration folder on drive C must
            // exist.
            Assert.True(Directory.Exists("c:\\Northwind Instruments, Inc\\GALVEFENReader\\Config\\"));
        }

        [Fact]
        public void Exit_button_ends_the_program()
        {
            // If the exit button fails to close the window, the guard closes it after ten seconds
            // and records the timeout, so Application.Run still returns.
            bool timedOut = false;
            var guard = new Timer { Interval = 10000 };
            guard.Tick += (s, e) => { timedOut = true; main.Close(); };
            guard.Start();
            // BeginInvoke queues the click until Application.Run's message loop is running; a
            // direct click would run before that loop starts.
            main.BeginInvoke(new Action(((Button)Run.Field(main, "btnExit")).PerformClick));
            Application.Run(main);
            guard.Dispose();
            Assert.False(timedOut);
            Assert.False(main.Visible);
        }

        [Fact]
        public void Help_shows_the_contents_and_the_about_box()
        {
            // LastLine returns as soon as the log has any line, so a leftover log would answer
            // before the help viewer writes.
            File.Delete("help-viewer.log");
            Click(main, "contentsToolStripMenuItem_Click");
            // The viewer must receive the full path of the help file under bin/Help.
            Assert.Equal(Path.Combine(Run.Bin, "Help", "BribeVexHelp.chm"), Ui.LastLine("help-viewer.log"));

            string about = null;
            // The about box's first control carries its text. Clicking its accept button closes
            // it, and returning true stops later ticks from handing it over again.
            Ui.Run(() => Click(main, "aboutToolStripMenuItem_Click"), f =>
            {
                about = f.Controls[0].Text;
                ((Button)f.AcceptButton).PerformClick();
                return true;
            });
            Assert.Equal("GALVEFEN Archive Tag Reader\nVersion 1.0.0", about);
        }

        [Theory]
        [InlineData(1u, "radioBtnOffload", "GALVEFENReader:Offload:354:129:5:1")]
        [InlineData(1u, "radioBtnErase", "GALVEFENReader:Erase:354:129:5:1")]
        [InlineData(1u, "radioBtnUpdateClock", "GALVEFENReader:SetClock:354:129:5:1")]
        [InlineData(2u, "radioBtnOffload", "GALVEFENReader:Offload:128:10:113:2")]
        [InlineData(2u, "radioBtnErase", "GALVEFENReader:Erase:128:10:113:2")]
        public void Commands_hand_the_IR_server_their_command_string(uint program, string command, string expected)
        {
            // This chooses the command string format the OK button builds; the expected strings
            // differ between programs 1 and 2 only in their numeric fields.
            Translates.Translates.uiTranslateProgram = program;
            Radio(command).Checked = true;
            // With no answer callback, Ui.Run only collects message boxes, so an empty list means
            // the command reached the IR server without an error box.
            var shown = Ui.Run(() => Click(main, "btnOk_Click"));
            Assert.Empty(shown);
            Assert.Equal(expected, Ui.LastLine("IrDA_Server.log"));
        }

        [Fact]
        public void Launcher_reports_a_missing_IR_server()
        {
            // The empty temp folder holds no IrDA_Server.exe. The expected message ends with this
            // folder plus the file name, so the launcher looks for the server in the working
            // directory.
            Environment.CurrentDirectory = dir;
            int result = 0;
            // The launcher must return code 10 and show exactly one message box.
            var shown = Ui.Run(() => result = Class_IrServer_Access.OpenIrDAServerApp("GALVEFENReader:Erase:1:2:3:1", "GALVEFENReader"));
            Assert.Equal(10, result);
            Assert.StartsWith("Error:Ir2 ", Assert.Single(shown));
            Assert.EndsWith(dir + "\\IrDA_Server.exe. Check the path.", shown[0]);
        }

        /// <summary>
        /// File > Translate Raw Data File with its dialog answered; the editor gets the CSV's path after
        /// editorArguments. Returns the CSV's first line.
        /// </summary>
        string TranslateMenu(byte[] data, string editorArguments = "")
        {
            // The translator writes tag.csv beside the tag file, and that CSV path is what the
            // editor must receive.
            string path = TagFile.Write(dir, "tag.dat", data);
            // Deleting the editor's log makes LastLine wait for this run's line rather than a
            // leftover one.
            File.Delete("Excel.log");
            // The file dialog is answered by typing the tag path and pressing Open.
            Ui.Run(() => Click(main, "translateRawDataFileToolStripMenuItem_Click"), f => Ui.AnswerFile(f, path));
            string csv = Path.Combine(dir, "tag.csv");
            // With the editor settings cleared, the argument template is "%f", so the logged line
            // is just the CSV path. A template such as "--sheet %f" logs "--sheet " followed by
            // the path.
            Assert.Equal(editorArguments + csv, Ui.LastLine("Excel.log"));
            return File.ReadLines(csv).First();
        }

        [Theory]
        [InlineData(1u, 5, "Contoso Devices' Archive Tag data download.")]           // EggXlate
        [InlineData(1u, 25, "Contoso Instruments' Archive Tag data download.")]      // S330Xlate_A
        [InlineData(1u, 40, "Sample Tracking Labs' Event Archive Tag data.")]         // EventXlate_B
        [InlineData(2u, 5, "Contoso Devices' Turkey Gobble Archive Tag data.")]       // GobbleXlate
        public void Translate_menu_picks_the_translator_by_program_and_tag_type(uint program, byte tagType, string header)
        {
            Translates.Translates.uiTranslateProgram = program;
            // Header(300, 1, 0x01, tagType, 60) returns 300 bytes. They are zero up to byte 279,
            // with config type 1 at byte 0, sensor byte 0x01 at 79 and the tag type at 80. The
            // interval 60 is stored big-endian as 0x00, 0x3C in eight slots from 259, and bytes
            // from 280 on are 0xFF.
            byte[] b = TagFile.Header(300, 1, 0x01, tagType, 60);
            // Only the CSV's header line is checked; it identifies which translator the program
            // and tag type pair chose.
            Assert.StartsWith(header, TranslateMenu(b));
        }

        [Fact]
        public void Offload_Options_saves_its_choices_and_the_command_panel_follows()
        {
            string old = Settings.GetRegistry(OffloadKey, "Offload_Option");
            // Starting from a known choice makes the switch to raw data visible in the registry.
            Settings.SetRegistry(OffloadKey, "Offload_Option", "Calibrated");
            try
            {
                Ui.Run(() => Click(main, "offloadOptionsToolStripMenuItem_Click"), f =>
                {
                    Run.Get<RadioButton>(f, "radioBtnRawData").Checked = true;
                    var formats = Run.Get<CheckedListBox>(f, "checkedListBxTranslationFormats");
                    // Item 1, the second format, is both checked and selected; after OK the
                    // translate program reads 2.
                    formats.SetItemChecked(1, true);
                    formats.SetSelected(1, true);
                    Run.Get<Button>(f, "btnOk").PerformClick();
                    return true;
                });
                Assert.Equal("Raw", Settings.GetRegistry(OffloadKey, "Offload_Option"));
                Assert.Equal(2u, Translates.Translates.uiTranslateProgram);
                // In raw-data mode, offload and erase stay on the command panel, while update
                // clock, view config and edit config are hidden.
                Assert.True(Radio("radioBtnOffload").Visible);
                Assert.True(Radio("radioBtnErase").Visible);
                Assert.False(Radio("radioBtnUpdateClock").Visible);
                Assert.False(Radio("radioBtnViewConfig").Visible);
                Assert.False(Radio("radioBtnEditConfig").Visible);
            }
            finally { Settings.SetRegistry(OffloadKey, "Offload_Option", old); }
        }

        /// <summary>Opens the port dialog as its menu handler does; answer gets it once the scan is done.</summary>
        void PortDialog(Func<Form, bool> choose)
        {
            // The answer returns false while btn_OK is still hidden, so each 200 ms tick offers
            // the dialog again. Only after the port scan finishes does choose get to act.
            Ui.Run(() => Click(main, "communicationOptionsToolStripMenuItem_Click"),
                f => Run.Get<Button>(f, "btn_OK").Visible && choose(f));
        }

        [Fact]
        public void Port_dialog_lists_the_serial_ports_and_saves_the_choice()
        {
            // Empty files named like serial device nodes, plus one named "console", make up the
            // device folder that COMPORT_DEVICES points the dialog at.
            foreach (string node in new[] { "ttyUSB0", "ttyS1", "ttyACM0", "console" })
                File.WriteAllText(Path.Combine(dir, node), "");
            string old = Settings.GetRegistry(PortKey, "ComPort");
            Environment.SetEnvironmentVariable("COMPORT_DEVICES", dir);
            try
            {
                // A starting value of "1" makes the saved choice observable.
                Settings.SetRegistry(PortKey, "ComPort", "1");
                object[] listed = null;
                PortDialog(f =>
                {
                    var ports = Run.Get<ComboBox>(f, "comboBox_ComPorts");
                    listed = ports.Items.Cast<object>().ToArray();
                    // The list comes back sorted and without "console", so index 2 is ttyUSB0,
                    // which is saved here as "3".
                    ports.SelectedIndex = 2;
                    Run.Get<Button>(f, "btn_OK").PerformClick();
                    return true;
                });
                Assert.Equal(new object[] { "ttyACM0", "ttyS1", "ttyUSB0" }, listed);
                Assert.Equal("3", Settings.GetRegistry(PortKey, "ComPort"));

                PortDialog(f =>
                {
                    // Picking the IR radio instead of a serial port makes the dialog store "40" as
                    // the port.
                    Run.Get<RadioButton>(f, "radioButton_IR").Checked = true;
                    Run.Get<Button>(f, "btn_OK").PerformClick();
                    return true;
                });
                Assert.Equal("40", Settings.GetRegistry(PortKey, "ComPort"));
            }
            finally
            {
                // The environment variable is process-wide, so it is cleared for the tests that
                // follow.
                Environment.SetEnvironmentVariable("COMPORT_DEVICES", null);
                Settings.SetRegistry(PortKey, "ComPort", old);
            }
        }

        [Fact]
        public void Spreadsheet_editor_settings_are_the_editor_the_translator_starts()
        {
            // This is a stub editor beside bin/; its log line shows the arguments the translator
            // passed.
            string excel = Path.Combine(Run.Bin, "..", "stubs", "Excel");
            Ui.Run(() => Click(main, "setupSpreadsheetEditorToolStripMenuItem_Click"), f =>
            {
                Run.Get<TextBox>(f, "txtBxEditorName").Text = excel;
                // The translator replaces %f with the CSV path when it starts the editor.
                // restoreEditor undoes these registry values in Dispose.
                Run.Get<TextBox>(f, "txtBxEditorArguments").Text = "--sheet %f";
                Run.Get<Button>(f, "btnOk").PerformClick();
                return true;
            });
            TranslateMenu(TagFile.Header(300, 1, 0x01, 5, 60), "--sheet ");
        }

        [Fact]
        public void Manager_shows_the_saved_offload_option_and_grants_no_factory_mode()
        {
            string old = Settings.GetRegistry(OffloadKey, "Offload_Option");
            Settings.SetRegistry(OffloadKey, "Offload_Option", "NonCalibrated");
            try
            {
                string text = null;
                // Clicking the logo opens the manager form. The texts of its top-level controls
                // are joined so the option line is found whichever control holds it.
                Ui.Run(() => Click(main, "pictureBoxLogo_Click"), f =>
                {
                    text = string.Join("|", f.Controls.Cast<Control>().Select(c => c.Text));
                    f.Close();
                    return true;
                });
                Assert.Contains("Offload option: NonCalibrated", text);
                Assert.Equal("NonCalibrated", main.fManager.sOffloadOption);
                // The saved security level must not be "48", and the window must stay out of
                // factory mode with its factory menu still hidden.
                Assert.NotEqual("48", main.fManager.sSecurityLevel);
                Assert.False(main.bFactoryMode);
                Assert.False(((ToolStripMenuItem)Run.Field(main, "offloadOptionsToolStripMenuItem")).Available);
            }
            finally { Settings.SetRegistry(OffloadKey, "Offload_Option", old); }
        }

        [Fact]
        public void Hardware_screen_reports_a_missing_sensor_file()
        {
            // With the empty temp folder as the working directory, the XML that describes the tag
            // type can't be found.
            Environment.CurrentDirectory = dir;
            var shown = Ui.Run(() => new frmHardwareConfig { Schedules = new tSTATIC_CONFIG() }.ShowDialog(), f =>
            {
                // Returning false leaves the hardware form unhandled, so it is watched but not
                // touched, while any other form that is not a message box is closed. Exactly one
                // message, the missing-file error, must appear.
                if (f is frmHardwareConfig) return false;
                f.Close();
                return true;
            });
            Assert.Equal(new[] { "Err S43:Missing Xml file detailing this tag type." }, shown);
        }

        static tBits Hours(params int[] on)
        {
            // Three bytes give 24 hour bits, all off until the listed hours are set.
            var bits = new tBits(3, 0x00);
            foreach (int h in on) bits.Set(h, true);
            return bits;
        }

        [Fact]
        public void Sensor_screen_shows_a_schedule_past_midnight_by_its_late_start_and_keeps_it()
        {
            // Both schedules cross midnight: A runs from 20 to 5 and B from 22 to 1.
            tBits a = Hours(0, 1, 2, 3, 4, 5, 20, 21, 22, 23), b = Hours(0, 1, 22, 23);
            var sensor = new frmSensor { Schedules = new tSTATIC_CONFIG(), bEdit = true, iSensorNumber = 1,
                bMeasOnHourA = a, bMeasOnHourB = b, usMeasIntA = 300, usMeasIntB = 300 };
            string shown = null;
            Ui.Run(() => sensor.ShowDialog(), f =>
            {
                shown = sensor.numericUpDnStartA.Value + "-" + sensor.numericUpDnStopA.Value + " " +
                    sensor.numericUpDnStartB.Value + "-" + sensor.numericUpDnStopB.Value;
                Run.Get<Button>(f, "btnOk").PerformClick();
                return true;
            });
            // The start is the first on hour after the gap, and the stop is one past the last on
            // hour. So A's 20..23, 0..5 shows as 20-6, and B's 22, 23, 0, 1 shows as 22-2.
            Assert.Equal("20-6 22-2", shown);
            // Pressing OK with no edits must leave both bit sets byte for byte as they were.
            Assert.Equal(Hours(0, 1, 2, 3, 4, 5, 20, 21, 22, 23).ucByte, a.ucByte);
            Assert.Equal(Hours(0, 1, 22, 23).ucByte, b.ucByte);
        }

        /// <summary>Opens the pulse settings for editing; act gets the dialog.</summary>
        static void PulseDialog(tSTATIC_CONFIG schedules, Action<Form> act)
        {
            // The dialog opens in edit mode. act runs on the first new form that is not a message
            // box, and returning true marks that form handled.
            Ui.Run(() => new frmPulseSetting { Schedules = schedules, bEdit = true }.ShowDialog(), f =>
            {
                act(f);
                return true;
            });
        }

        [Fact]
        public void Pulse_settings_change_the_tag_only_on_OK()
        {
            // Pressing OK without touching anything must keep the coded flag and both pulse rates.
            var coded = new tSTATIC_CONFIG { bCoded = true, decActivityPR = 150, decMortalityPR = 160 };
            PulseDialog(coded, f => Run.Get<Button>(f, "btnOk").PerformClick());
            Assert.True(coded.bCoded);
            Assert.Equal(150, coded.decActivityPR);
            Assert.Equal(160, coded.decMortalityPR);

            var plain = new tSTATIC_CONFIG { bCoded = false };
            PulseDialog(plain, f =>
            {
                var box = Run.Get<CheckBox>(f, "chkBxCodedPulsesEnabled");
                box.Checked = true;
                // Setting Checked doesn't raise MouseClick, so the handler is invoked as a left
                // click would invoke it. Closing without OK must then leave bCoded false.
                Run.Call(f, "chkBxCodedPulsesEnabled_MouseClick", box, new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
                f.Close();
            });
            Assert.False(plain.bCoded);
        }

        [Fact]
        public void Edit_configuration_opens_each_screen_with_its_values_and_saves()
        {
            var config = new tSTATIC_CONFIG();
            // The tag gets type 25, ID 777, a second measurement interval of 300 and hours 7 to 18
            // switched on, which the sensor screen should show as 7-19.
            config.ucTagType_B51 = 25;
            config.usID_B1 = 777;
            config.bSensors_B50.ucByte[0] = 0x42;      // Position and Activity
            config.usMeas2IntA = 300;
            for (int h = 0; h < 24; h++) config.bMeas2OnHourA.Set(h, h >= 7 && h < 19);
            string path = Path.Combine(dir, "tag.dat");
            // The delta block is written before the static block, the same order in which the
            // saved file is read back.
            using (var s = File.Create(path))
            {
                new tDELTA_CONFIG().WriteFile(s);
                config.WriteFile(s);
            }
            string saved = Path.Combine(dir, "saved.dat");

            var seen = new Dictionary<string, object>();
            Radio("radioBtnEditConfig").Checked = true;
            // With the edit radio checked, OK opens frmLoadOptions, and every dialog opened from
            // there is answered in the callback below.
            Ui.Run(() => Click(main, "btnOk_Click"), f =>
            {
                if (f is frmLoadOptions)
                {
                    seen["factory"] = ((frmLoadOptions)f).bFactoryMode;
                    // BeginInvoke lets this tick finish before the buttons run, so each dialog
                    // they open is answered by a later tick. The buttons run in order: open file,
                    // hardware, sensor 2, pulse, transmit schedule, then save.
                    f.BeginInvoke(new Action(() =>
                    {
                        foreach (string btn in new[] { "btnOpen", "btnHardware", "btnSensor2", "btnPulse", "btnTxSchedule" })
                            Run.Get<Button>(f, btn).PerformClick();
                        // The file label is read after the open step, when it names the file and
                        // the tag ID.
                        seen["file"] = f.Controls.Cast<Control>().Select(c => c.Text).First(t => t.StartsWith("File:"));
                        Run.Get<Button>(f, "btnSave").PerformClick();
                        f.Close();
                    }));
                }
                else if (f is frmHardwareConfig)
                {
                    var sensors = Run.Get<CheckedListBox>(f, "checkedListBoxSensorOptions");
                    // The checked sensor names are joined with commas; 0x42 in sensor byte 0
                    // should give "Position,Activity".
                    seen["sensors"] = string.Join(",", sensors.CheckedItems.Cast<object>());
                    f.Close();
                }
                else if (f is frmSensor)
                {
                    var sensor = (frmSensor)f;
                    seen["sensor"] = sensor.Text + " " + sensor.numericUpDnIntA.Value + " " +
                        sensor.numericUpDnStartA.Value + "-" + sensor.numericUpDnStopA.Value;
                    // Changing the interval to 600 and pressing OK is the one edit that must reach
                    // the saved file.
                    sensor.numericUpDnIntA.Value = 600;
                    Run.Get<Button>(f, "btnOk").PerformClick();
                }
                else if (f is frmPulseSetting)
                {
                    seen["pulse"] = ((frmPulseSetting)f).bFactory;
                    f.Close();
                }
                else if (f is FormTxSchedule)
                {
                    seen["tx"] = ((FormTxSchedule)f).m_bReadOnly;
                    f.Close();
                }
                else if (!Ui.AnswerFile(f, seen.ContainsKey("tx") ? saved : path))
                    return false;
                return true;
            });

            Assert.False((bool)seen["factory"]);
            Assert.StartsWith("File: tag.dat\nTag Id: 777", (string)seen["file"]);
            Assert.Equal("Position,Activity", seen["sensors"]);
            Assert.Equal("Sensor: 2 300 7-19", seen["sensor"]);
            Assert.False((bool)seen["pulse"]);
            Assert.False((bool)seen["tx"]);
            using (var s = File.OpenRead(saved))
            {
                // The delta block is read only to move the stream to the static block.
                new tDELTA_CONFIG(s);
                var read = new tSTATIC_CONFIG(s);
                Assert.Equal(600, read.usMeas2IntA);
                Assert.Equal("777", read.TagId);
            }
        }
    }
}
