/*
 * Fills the dialog's two text boxes from the current user's registry when it is built, and writes
 * both values back only when OK is pressed; Cancel, Esc or closing the window leaves the stored
 * values unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace GALVEFEN.TagReader
{
    /// <summary>
    /// Settings > Setup Spreadsheet Editor: the program the translators open the CSV with
    /// (EditorName) and its arguments (EditorArguments, %f standing for the CSV), kept under the
    /// Settings key the translators read them from.
    /// </summary>
    public class SpreadsheetEditorForm : Form
    {
        private const string SETTINGS_KEY = @"Software\Advanced Telemetry Systems, Inc\GALVEFENReader\Settings";

        private Label lblEditorName = new Label();
        private TextBox txtBxEditorName = new TextBox();
        private Label lblEditorArguments = new Label();
        private TextBox txtBxEditorArguments = new TextBox();
        private Button btnOk = new Button();
        private Button btnCancel = new Button();

        public SpreadsheetEditorForm()
        {
            InitializeComponent();
            // OpenSubKey returns null when the key has never been written, so a first run leaves
            // both boxes empty.
            RegistryKey settingsKey = Registry.CurrentUser.OpenSubKey(SETTINGS_KEY);
            if (settingsKey != null)
            {
                // The empty-string default covers a key that exists without this value.
                txtBxEditorName.Text = (string)settingsKey.GetValue("EditorName", "");
                txtBxEditorArguments.Text = (string)settingsKey.GetValue("EditorArguments", "");
                settingsKey.Close();
            }
        }

        private void InitializeComponent()
        {
            lblEditorName.Text = "Spreadsheet program:";
            lblEditorName.Location = new Point(16, 16);
            lblEditorName.Size = new Size(380, 20);
            txtBxEditorName.Name = "txtBxEditorName";
            txtBxEditorName.Location = new Point(16, 38);
            txtBxEditorName.Size = new Size(380, 22);
            lblEditorArguments.Text = "Arguments (%f stands for the translated file):";
            lblEditorArguments.Location = new Point(16, 72);
            lblEditorArguments.Size = new Size(380, 20);
            txtBxEditorArguments.Name = "txtBxEditorArguments";
            txtBxEditorArguments.Location = new Point(16, 94);
            txtBxEditorArguments.Size = new Size(380, 22);
            btnOk.Name = "btnOk";
            btnOk.Text = "OK";
            btnOk.Location = new Point(100, 136);
            btnOk.Size = new Size(90, 30);
            btnOk.Click += new EventHandler(btnOk_Click);
            btnCancel.Text = "Cancel";
            btnCancel.Location = new Point(220, 136);
            btnCancel.Size = new Size(90, 30);
            btnCancel.Click += new EventHandler(btnCancel_Click);
            Controls.AddRange(new Control[] { lblEditorName, txtBxEditorName, lblEditorArguments,
                txtBxEditorArguments, btnOk, btnCancel });
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            ClientSize = new Size(412, 180);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Setup Spreadsheet Editor";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // CreateSubKey opens the key or creates it, so OK works on a first run; both values
            // are saved as strings exactly as typed, empty ones included.
            RegistryKey settingsKey = Registry.CurrentUser.CreateSubKey(SETTINGS_KEY);
            settingsKey.SetValue("EditorName", txtBxEditorName.Text);
            settingsKey.SetValue("EditorArguments", txtBxEditorArguments.Text);
            settingsKey.Close();
            Close();
        }

        /// <summary>
        /// Closes without touching the registry.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
