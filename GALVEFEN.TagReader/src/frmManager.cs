using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace GALVEFEN.TagReader
{
    /// <summary>
    /// Settings > Security (and the logo): shows the security level and the saved offload option.
    /// Security level "48" is factory access; the check that grants it is not part of this program,
    /// so the level held here never grants it.
    /// </summary>
    public class frmManager : Form
    {
        public string sSecurityLevel;
        public string sOffloadOption;

        private Label lblSecurityLevel = new Label();
        private Label lblOffloadOption = new Label();
        private Button btnOk = new Button();

        public frmManager()
        {
            sSecurityLevel = "0";
            // The option frmOffloadOptions saves; null when none was saved.
            RegistryKey settingsKey = Registry.CurrentUser.OpenSubKey(@"Software\GarvaRio, Inc\GALVEFENReader\Settings");
            if (settingsKey != null)
            {
                sOffloadOption = (string)settingsKey.GetValue("Offload_Option");
                settingsKey.Close();
            }
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            lblSecurityLevel.Text = "Security level: " + sSecurityLevel;
            lblSecurityLevel.Location = new Point(16, 16);
            lblSecurityLevel.Size = new Size(280, 23);
            lblOffloadOption.Text = "Offload option: " + sOffloadOption;
            lblOffloadOption.Location = new Point(16, 48);
            lblOffloadOption.Size = new Size(280, 23);
            btnOk.Text = "OK";
            btnOk.Location = new Point(110, 88);
            btnOk.Size = new Size(90, 30);
            btnOk.Click += new EventHandler(btnOk_Click);
            Controls.AddRange(new Control[] { lblSecurityLevel, lblOffloadOption, btnOk });
            AcceptButton = btnOk;
            ClientSize = new Size(310, 132);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Manager";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
