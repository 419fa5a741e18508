/*
 * Tests the sample schedule form on a tag image, plus the transmit schedule form in one test.
 * TagBytes builds the image, and WithForm shows the form from bin/ so its load code fills the
 * boxes, the hour buttons and the week grid from those bytes. The tests check the loaded values,
 * the write-back on OK, the range checks, tab switching, dragging across the hour buttons and grid
 * cell colors. Protected members are reached through reflection, because calling them directly or
 * setting properties doesn't raise the events the form listens to.
 */
using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using GALVEFEN.TelneDex;
using Xunit;

namespace GALVEFEN.Tests
{
    /// <summary>FormSampleSchedule on a tag file's bytes, as the TelneDex example shows it.</summary>
    public class TelneDexTests
    {
        /// <summary>
        /// Builds a 128-byte tag image in which every byte that is not set stays zero.
        /// </summary>
        static byte[] TagBytes()
        {
            byte[] b = new byte[128];
            // Week 1 is left alone: Mono's DataGrid commits its first check box cell as unchecked
            // while the form binds the table (see README).
            b[50] = 0x60;                          // weeks 2 and 3 sampling
            b[57] = 0x20;                          // week 3 on schedule B
            // The assertions below show byte 64 as start A, 66 as duration A and 67 as duration B.
            b[64] = 20; b[65] = 6; b[66] = 8; b[67] = 4;
            // Eight big-endian 16-bit sampling intervals span bytes 68 to 83, each 180 with a zero
            // high byte.
            for (int i = 68; i < 84; i += 2) b[i + 1] = 180;
            b[70] = 0xFF; b[71] = 0xFF;            // A rate 2, measurement 2 disabled
            return b;
        }

        static void WithForm(Action<FormSampleSchedule> action)
        {
            // Showing the form lets its load code run on these bytes before action; the form is
            // disposed even when an assertion fails.
            Run.InBin(() =>
            {
                var form = new FormSampleSchedule { m_btTagFile = TagBytes() };
                form.Show();
                Application.DoEvents();
                try { action(form); }
                finally { form.Dispose(); }
            });
        }

        [Fact]
        public void Load_shows_the_tag_bytes_and_OK_writes_edits_back()
        {
            WithForm(form =>
            {
                Assert.Equal("20", Run.Get<TextBox>(form, "txtBxStartTime_A").Text);
                Assert.Equal("4", Run.Get<TextBox>(form, "txtBxDuration_B").Text);
                Assert.Equal("180", Run.Get<TextBox>(form, "txtBxSecMeas1R1_A").Text);
                // The 0xFFFF value in the slot at byte 70 loads as an unchecked measurement box.
                Assert.False(Run.Get<CheckBox>(form, "chckBxMeas2R2_A").Checked);

                Run.Get<TextBox>(form, "txtBxDuration_A").Text = "6";
                // The value 300 must land big-endian at bytes 80 and 81, as 1 and 44.
                Run.Get<TextBox>(form, "txtBxSecMeas1R1_B").Text = "300";
                Run.Get<Button>(form, "btnOK").PerformClick();

                byte[] b = form.m_btTagFile;
                // Setting duration A to 6 changes byte 66 from 8 to 6, while byte 65 keeps its 6.
                Assert.Equal(new byte[] { 20, 6, 6, 4 }, new[] { b[64], b[65], b[66], b[67] });
                Assert.Equal(300, b[80] * 256 + b[81]);
                // The disabled slot and both week bytes must come back unchanged, and OK must hide
                // the form.
                Assert.Equal(0xFFFF, b[70] * 256 + b[71]);
                Assert.Equal(0x60, b[50]);
                Assert.Equal(0x20, b[57]);
                Assert.False(form.Visible);
            });
        }

        /// <summary>
        /// "x" is not a number, 300 is over 24 and 70000 doesn't fit in 16 bits; each must produce
        /// exactly its one message.
        /// </summary>
        [Theory]
        [InlineData("txtBxStartTime_A", "x", "Error: Schedule 'A' start time should be >= 0 and < 24")]
        [InlineData("txtBxDuration_B", "300", "Error: Schedule 'B' duration should be >= 0 and < 25")]
        [InlineData("txtBxSecMeas1R1_B", "70000", "Error: Sampling intervals should be >= 0 and < 65536 seconds")]
        public void OK_reports_a_value_out_of_range_and_keeps_the_dialog_open(string box, string text, string message)
        {
            WithForm(form =>
            {
                Run.Get<TextBox>(form, box).Text = text;
                var shown = Ui.Run(Run.Get<Button>(form, "btnOK").PerformClick);
                Assert.Equal(new[] { message }, shown);
                Assert.True(form.Visible);
                // The interval at bytes 80 and 81 still reads 180, so nothing is written back when
                // OK fails.
                Assert.Equal(180, form.m_btTagFile[80] * 256 + form.m_btTagFile[81]);
            });
        }

        /// <summary>
        /// Text that is no hour in the start box leaves the hour buttons as they are when the
        /// schedule's tab is shown again.
        /// </summary>
        [Theory]
        [InlineData(false, "txtBxStartTime_A", "tabPageA", "hrsArrayA", 21)]
        [InlineData(true, "txtBxStartTime_B", "tabPageB", "hrsArrayB", 3)]
        public void Switching_tabs_with_no_hour_in_the_start_box_keeps_the_hour_buttons(bool tx, string box, string tab, string hours, int hour)
        {
            Run.InBin(() =>
            {
                // Either schedule form can be tested; the transmit form needs no tag bytes.
                Form form = tx ? (Form)new FormTxSchedule() : new FormSampleSchedule { m_btTagFile = TagBytes() };
                form.Show();
                Application.DoEvents();
                try
                {
                    var tabs = Run.Get<TabControl>(form, "tabControlSchedule");
                    var page = (TabPage)Run.Field(form, tab);
                    Color before = ((HrsButtonArray)Run.Field(form, hours))[hour].BackColor;
                    // The other of the two pages is selected first. Setting SelectedTab doesn't
                    // run tabControlSchedule_Click, so the handler is called by hand after each
                    // switch.
                    tabs.SelectedTab = tabs.TabPages[1 - tabs.TabPages.IndexOf(page)];
                    Run.Call(form, "tabControlSchedule_Click", tabs, EventArgs.Empty);
                    Run.Get<TextBox>(form, box).Text = "x";
                    tabs.SelectedTab = page;
                    Run.Call(form, "tabControlSchedule_Click", tabs, EventArgs.Empty);
                    // Returning to the page with "x" in its start box must leave the sampled hour
                    // button's color as it was.
                    Assert.Equal(before, ((HrsButtonArray)Run.Field(form, hours))[hour].BackColor);
                }
                finally { form.Dispose(); }
            });
        }

        /// <summary>
        /// Raises the button's protected mouse handlers with the left button at x, and y 5, in the
        /// button's own coordinates.
        /// </summary>
        static void Mouse(Button button, string what, int x)
        {
            typeof(Control).GetMethod(what, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(button, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, 5, 0) });
        }

        /// <summary>
        /// The duration counts both end hours: 5 to 9 gives 5, and 22 to 1 wraps through 23 and 0
        /// to give 4.
        /// </summary>
        [Theory]
        [InlineData(5, 9, "5")]                    // hours 5 to 9
        [InlineData(22, 1, "4")]                   // 22 past midnight to 1
        public void Dragging_across_hour_buttons_sets_start_and_duration(int from, int to, string duration)
        {
            WithForm(form =>
            {
                var hours = (HrsButtonArray)Run.Field(form, "hrsArrayA");
                Button pressed = hours[from];
                // The pressed button keeps receiving the mouse, so the move is given in its
                // coordinates; the target's offset plus 5 lands inside the target button.
                int x = hours[to].Left - pressed.Left + 5;   // the pressed button keeps the mouse
                Mouse(pressed, "OnMouseDown", 5);
                Mouse(pressed, "OnMouseMove", x);
                // The duration already shows during the drag, before the mouse is released.
                Assert.Equal(duration, Run.Get<TextBox>(form, "txtBxDuration_A").Text);
                Mouse(pressed, "OnMouseUp", x);
                Assert.Equal(from.ToString(), Run.Get<TextBox>(form, "txtBxStartTime_A").Text);
                Assert.Equal(duration, Run.Get<TextBox>(form, "txtBxDuration_A").Text);
                Assert.Equal(Color.Fuchsia, hours[from].BackColor);
                Assert.Equal(Color.Fuchsia, hours[to].BackColor);
                // Both ends are marked fuchsia, and the hour after the range is blue; (to + 1) %
                // 24 picks 10 after 9 and 2 after 1.
                Assert.Equal(Color.Blue, hours[(to + 1) % 24].BackColor);
            });
        }

        /// <summary>Paints one cell through the column, which asks FormatGridCells how.</summary>
        static Color PaintCell(FormSampleSchedule form, int row, int column)
        {
            var grid = form.dataGridSampleWeek;
            var style = (DataGridFormattableTextBoxColumn)grid.TableStyles[0].GridColumnStyles[column];
            var source = (CurrencyManager)form.BindingContext[grid.DataSource, grid.DataMember];
            using (var bmp = new Bitmap(40, 30))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // Calls the column's protected Paint overload to draw one cell into a 40 by 30
                // bitmap.
                typeof(DataGridFormattableTextBoxColumn).GetMethod("Paint", BindingFlags.Instance | BindingFlags.NonPublic,
                    null, new[] { typeof(Graphics), typeof(Rectangle), typeof(CurrencyManager), typeof(int),
                        typeof(Brush), typeof(Brush), typeof(bool) }, null)
                    .Invoke(style, new object[] { g, new Rectangle(0, 0, 40, 30), source, row,
                        Brushes.Black, Brushes.Black, false });
                // The pixel in the bottom-right corner is read as the cell's background color.
                return bmp.GetPixel(38, 28);
            }
        }

        [Fact]
        public void Grid_cells_are_painted_by_week_schedule()
        {
            WithForm(form =>
            {
                // Rows count from 0, so row 1 is week 2 on schedule A, row 2 is week 3 on schedule
                // B and row 3 is week 4, which is not sampling; this matches bytes 50 and 57 in
                // TagBytes.
                Assert.Equal(Color.Red.ToArgb(), PaintCell(form, 1, 3).ToArgb());      // A week, Sunday
                Assert.Equal(Color.Yellow.ToArgb(), PaintCell(form, 2, 9).ToArgb());   // B week, Saturday
                Assert.Equal(Color.White.ToArgb(), PaintCell(form, 3, 3).ToArgb());    // not sampling
                Assert.Equal(Color.Silver.ToArgb(), PaintCell(form, 2, 2).ToArgb());   // week number
            });
        }
    }
}
