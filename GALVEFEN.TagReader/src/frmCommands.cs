using System.Drawing;
using System.Windows.Forms;

namespace GALVEFEN.TagReader
{
    /// <summary>
    /// The command box: which of the five commands are offered. frmOffloadOptions sets their
    /// visibility for the chosen translation format, and frmMain's command panel follows it.
    /// </summary>
    public class frmCommands : GroupBox
    {
        public RadioButton radioBtnOffload = new RadioButton();
        public RadioButton radioBtnErase = new RadioButton();
        public RadioButton radioBtnUpdateClock = new RadioButton();
        public RadioButton radioBtnViewConfig = new RadioButton();
        public RadioButton radioBtnEditConfig = new RadioButton();

        public frmCommands()
        {
            Text = "Archive Tag Reader Commands";
            Size = new Size(220, 200);
            AddCommand(radioBtnOffload, "Offload Data");
            AddCommand(radioBtnErase, "Erase Data");
            AddCommand(radioBtnUpdateClock, "Update Clock");
            AddCommand(radioBtnViewConfig, "View Configuration");
            AddCommand(radioBtnEditConfig, "Edit Configuration");
        }

        private void AddCommand(RadioButton radioBtn, string sText)
        {
            radioBtn.Text = sText;
            radioBtn.Location = new Point(12, 24 + Controls.Count * 32);
            radioBtn.Size = new Size(196, 24);
            Controls.Add(radioBtn);
        }
    }
}
