/*
 * Lets the user pick a configuration file, reads its two blocks into RTC and Schedules, and
 * enables the screen buttons only after a read succeeds. Each screen is handed the same Schedules
 * object, along with the mode flags the caller set before showing the form. Saving writes the two
 * blocks in the same order the open handler reads them.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using GALVEFEN.Configuarations.ArchiveTagConfig;
using GALVEFEN.TelneDex;

namespace GALVEFEN.TagReader
{
    /// <summary>
    /// View Configuration and Edit Configuration: reads a tag configuration file from the Config
    /// folder and opens the configuration screens on it. In edit mode Save writes it back.
    /// </summary>
    public class frmLoadOptions : Form
    {
        /// <summary>
        /// Both the open and the save dialogs start in this folder.
        /// </summary>
        private const string CONFIG_FOLDER = "c:\\Northwind Instruments, Inc\\GALVEFENReader\\Config\\";
        private const string FILE_FILTER = "Hex Files (*.hex;*.dat)|*.hex;*.dat|All Files (*.*)|*.*";

        /// <summary>
        /// Passed only to the pulse settings screen.
        /// </summary>
        public bool bFactoryMode;
        /// <summary>
        /// Must be set before the form is shown, because the caption and the Save button's
        /// visibility are decided in Load.
        /// </summary>
        public bool bEditMode;
        public tDELTA_CONFIG RTC;
        public tSTATIC_CONFIG Schedules;
        /// <summary>
        /// Null until a file has been opened; handed to the transmit schedule screen.
        /// </summary>
        private string sFileName;

        private Button btnOpen = new Button();
        private Label lblFile = new Label();
        private Button btnHardware = new Button();
        /// <summary>
        /// A button's index in this array plus one is its sensor number.
        /// </summary>
        private Button[] btnSensors = new Button[4];
        private Button btnPulse = new Button();
        private Button btnTxSchedule = new Button();
        private Button btnSave = new Button();
        private Button btnClose = new Button();

        public frmLoadOptions()
        {
            InitializeComponent();
        }

        private void AddButton(Button btn, string sName, string sText, int x, int y, EventHandler click)
        {
            btn.Name = sName;
            btn.Text = sText;
            btn.Location = new Point(x, y);
            btn.Size = new Size(150, 30);
            btn.Click += click;
            Controls.Add(btn);
        }

        /// <summary>
        /// The sensor buttons form a two-by-two grid: for i = 3, x = 16 + 166 × 1 = 182 and y = 184
        /// + 40 × 1 = 224.
        /// </summary>
        private void InitializeComponent()
        {
            AddButton(btnOpen, "btnOpen", "Open File...", 16, 16, new EventHandler(btnOpen_Click));
            lblFile.Location = new Point(16, 56);
            lblFile.Size = new Size(330, 80);
            lblFile.Text = "No configuration file loaded.";
            Controls.Add(lblFile);
            AddButton(btnHardware, "btnHardware", "Hardware", 16, 144, new EventHandler(btnHardware_Click));
            for (int i = 0; i < 4; i++)
                AddButton(btnSensors[i] = new Button(), "btnSensor" + (i + 1), "Sensor " + (i + 1),
                    16 + 166 * (i % 2), 184 + 40 * (i / 2), new EventHandler(btnSensor_Click));
            AddButton(btnPulse, "btnPulse", "Pulse Settings", 182, 144, new EventHandler(btnPulse_Click));
            AddButton(btnTxSchedule, "btnTxSchedule", "Tx Schedule", 16, 264, new EventHandler(btnTxSchedule_Click));
            AddButton(btnSave, "btnSave", "Save...", 182, 264, new EventHandler(btnSave_Click));
            AddButton(btnClose, "btnClose", "Close", 99, 312, new EventHandler(btnClose_Click));
            EnableScreens(false);
            ClientSize = new Size(364, 358);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Load += new EventHandler(frmLoadOptions_Load);
        }

        private void frmLoadOptions_Load(object sender, EventArgs e)
        {
            // Save is disabled until a file loads, and stays hidden in view mode even then.
            Text = bEditMode ? "Edit Configuration" : "View Configuration";
            btnSave.Visible = bEditMode;
        }

        private void EnableScreens(bool bEnable)
        {
            btnHardware.Enabled = btnPulse.Enabled = btnTxSchedule.Enabled = btnSave.Enabled = bEnable;
            foreach (Button btn in btnSensors)
                btn.Enabled = bEnable;
        }

        /// <summary>
        /// Asks for a configuration file in the Config folder; true when one was chosen.
        /// </summary>
        private static bool AskConfigFile(FileDialog fileDialog, string sTitle)
        {
            fileDialog.Filter = FILE_FILTER;
            fileDialog.Title = sTitle;
            fileDialog.InitialDirectory = CONFIG_FOLDER;
            return fileDialog.ShowDialog() == DialogResult.OK;
        }

        /// <summary>
        /// Reads the configuration blocks from the chosen file, as the translate handler does.
        /// </summary>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            // The blocks are read in the order they sit in the file: the delta block first, then
            // the static block, from the same stream.
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            if (AskConfigFile(openFileDialog1, "Open Configuration File"))
            {
                try
                {
                    using (Stream myStream = openFileDialog1.OpenFile())
                    {
                        RTC = new tDELTA_CONFIG(myStream);
                        Schedules = new tSTATIC_CONFIG(myStream);
                    }
                    // The name and the label change only after both blocks were read; on an
                    // exception the buttons keep their earlier state and the error is shown
                    // instead.
                    sFileName = openFileDialog1.FileName;
                    lblFile.Text = "File: " + Path.GetFileName(sFileName) + "\nTag Id: " + Schedules.TagId +
                        "\nTag Version: " + Schedules.TagVersion + "\nClock: " + RTC.Clock;
                    EnableScreens(true);
                }
                catch (Exception err)
                {
                    MessageBox.Show("Err S10:" + err.Message, "GALVEFEN Archive Tag Reader Status Box");
                }
            }
            // Runs whether or not a file was chosen or the read failed.
            openFileDialog1.Dispose();
        }

        private void btnHardware_Click(object sender, EventArgs e)
        {
            frmHardwareConfig frmHardware = new frmHardwareConfig();
            // The screen gets the Schedules object itself, together with the edit flag.
            frmHardware.Schedules = Schedules;
            frmHardware.bEdit = bEditMode;
            frmHardware.ShowDialog();
        }

        /// <summary>
        /// Opens frmSensor on measurement N's hours and intervals; the intervals come back after an
        /// edit (the hour bits are the schedule's own).
        /// </summary>
        private void btnSensor_Click(object sender, EventArgs e)
        {
            // The clicked button's position gives the sensor: btnSensor3 is at index 2, so iSensor
            // is 3, and every array below is read at index 2.
            int iSensor = Array.IndexOf(btnSensors, sender) + 1;
            tBits[] bOnHourA = { Schedules.bMeas1OnHourA, Schedules.bMeas2OnHourA, Schedules.bMeas3OnHourA, Schedules.bMeas4OnHourA };
            tBits[] bOnHourB = { Schedules.bMeas1OnHourB, Schedules.bMeas2OnHourB, Schedules.bMeas3OnHourB, Schedules.bMeas4OnHourB };
            ushort[] usIntA = { Schedules.usMeas1IntA, Schedules.usMeas2IntA, Schedules.usMeas3IntA, Schedules.usMeas4IntA };
            ushort[] usIntB = { Schedules.usMeas1IntB, Schedules.usMeas2IntB, Schedules.usMeas3IntB, Schedules.usMeas4IntB };

            frmSensor frmSensorN = new frmSensor();
            frmSensorN.Schedules = Schedules;
            frmSensorN.bEdit = bEditMode;
            frmSensorN.iSensorNumber = iSensor;
            frmSensorN.Text = "Sensor: " + iSensor;
            frmSensorN.bMeasOnHourA = bOnHourA[iSensor - 1];
            frmSensorN.bMeasOnHourB = bOnHourB[iSensor - 1];
            frmSensorN.usMeasIntA = usIntA[iSensor - 1];
            frmSensorN.usMeasIntB = usIntB[iSensor - 1];
            frmSensorN.ShowDialog();
            // In view mode nothing comes back from the screen.
            if (!bEditMode)
                return;
            // Only the two intervals of the chosen sensor are copied back into Schedules.
            switch (iSensor)
            {
                case 1: Schedules.usMeas1IntA = frmSensorN.usMeasIntA; Schedules.usMeas1IntB = frmSensorN.usMeasIntB; break;
                case 2: Schedules.usMeas2IntA = frmSensorN.usMeasIntA; Schedules.usMeas2IntB = frmSensorN.usMeasIntB; break;
                case 3: Schedules.usMeas3IntA = frmSensorN.usMeasIntA; Schedules.usMeas3IntB = frmSensorN.usMeasIntB; break;
                case 4: Schedules.usMeas4IntA = frmSensorN.usMeasIntA; Schedules.usMeas4IntB = frmSensorN.usMeasIntB; break;
            }
        }

        private void btnPulse_Click(object sender, EventArgs e)
        {
            frmPulseSetting frmPulse = new frmPulseSetting();
            frmPulse.Schedules = Schedules;
            frmPulse.bEdit = bEditMode;
            frmPulse.bFactory = bFactoryMode;
            frmPulse.ShowDialog();
        }

        private void btnTxSchedule_Click(object sender, EventArgs e)
        {
            FormTxSchedule frmTx = new FormTxSchedule();
            frmTx.Schedules = Schedules;
            // The file name is null here only if no file was opened, which cannot happen while the
            // button is disabled.
            frmTx.m_sTagFileName = sFileName;
            // Read-only is the inverse of edit mode.
            frmTx.m_bReadOnly = !bEditMode;
            frmTx.ShowDialog();
        }

        /// <summary>
        /// Writes both configuration blocks into a file chosen in the Config folder.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            if (AskConfigFile(saveFileDialog1, "Save Configuration File"))
            {
                try
                {
                    // The blocks are written in the same order the open handler reads them, so a
                    // saved file can be opened again.
                    using (Stream myStream = new FileStream(saveFileDialog1.FileName, FileMode.OpenOrCreate))
                    {
                        RTC.WriteFile(myStream);
                        Schedules.WriteFile(myStream);
                    }
                }
                catch (Exception err)
                {
                    // A failed write shows its message under a code different from the open
                    // handler's.
                    MessageBox.Show("Err S11:" + err.Message, "GALVEFEN Archive Tag Reader Status Box");
                }
            }
            saveFileDialog1.Dispose();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
