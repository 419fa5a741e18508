/*
 * Shows a dialog that lets the user choose IR or a com port and saves the choice per application
 * in the current user's registry. Load hides the buttons and starts a timer. The first tick runs
 * Scan_Ports, which reads the saved choice, fills the combo box from a native port list, selects
 * the saved entry, then shows the buttons and stops the timer. OK writes 40 for IR, or the
 * one-based list position, to the ComPort value. Both OK and Cancel close the form.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices; //for categories used by P/Invoke
using System.Drawing;
using System.Threading;
using System.Drawing.Imaging;
using Microsoft.Win32;//For using the registry
using System.Security.Permissions;//For using the registry



namespace GALVEFEN.ComPort_IR_CS
{
    /// <summary>
    /// Dialog for selecting the communication method (IR or com port).
    /// </summary>
    public sealed class IR_ComPortForm : System.Windows.Forms.Form
    {
        #region Private Variables
        private System.Windows.Forms.Label lbl_ScanningforPorts;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton radioButton_IR;
        private System.Windows.Forms.RadioButton radioButton_ComPort;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.ComboBox comboBox_ComPorts;
        private System.Windows.Forms.Timer timer1;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Name of the per-application registry key under Software. It must be set before the form
        /// loads, since Scan_Ports and btn_OK_Click both build the Settings path from it.
        /// </summary>
        public String m_sAppText;
        /// <summary>
        /// Counts timer ticks since Load. Only the first tick triggers the scan.
        /// </summary>
        private int m_intTicks;
        /// <summary>
        /// Value saved on OK: 40 for IR, otherwise the one-based combo box position.
        /// </summary>
        private int m_intPort;
        #endregion

        #region Private Calls to DLLs
        //*********************************************************************
        //build_ComPort_list()
        //*********************************************************************
        [DllImport("C:\\Program Files\\Example Instruments Co\\GALVEFENReader\\ComPort_Utilities.dll")]
        static extern int build_ComPort_list
        (
           int iNbrComPortsPresent,
           Byte[] bComPortList
        );
        #endregion

        #region Constructor
        public IR_ComPortForm()
        {
            InitializeComponent();
        }
        #endregion

        #region Dispose
        //*********************************************************************
        //Dispose
        //*********************************************************************
        protected override void Dispose(bool disposing)
        {

            if (disposing)
            {
                // timer1 was created inside components, so disposing the container also disposes
                // the timer.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        //*********************************************************************
        //InitializeComponent()
        //*********************************************************************
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IR_ComPortForm));
            this.lbl_ScanningforPorts = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButton_ComPort = new System.Windows.Forms.RadioButton();
            this.radioButton_IR = new System.Windows.Forms.RadioButton();
            this.comboBox_ComPorts = new System.Windows.Forms.ComboBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            //
            // lbl_ScanningforPorts
            //
            this.lbl_ScanningforPorts.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ScanningforPorts.Location = new System.Drawing.Point(32, 8);
            this.lbl_ScanningforPorts.Name = "lbl_ScanningforPorts";
            this.lbl_ScanningforPorts.Size = new System.Drawing.Size(296, 40);
            this.lbl_ScanningforPorts.TabIndex = 0;
            this.lbl_ScanningforPorts.Text = "Scanning for ports...";
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.radioButton_ComPort);
            this.groupBox1.Controls.Add(this.radioButton_IR);
            this.groupBox1.Location = new System.Drawing.Point(32, 48);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(128, 96);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            //
            // radioButton_ComPort
            //
            this.radioButton_ComPort.Checked = true;
            this.radioButton_ComPort.Location = new System.Drawing.Point(16, 56);
            this.radioButton_ComPort.Name = "radioButton_ComPort";
            this.radioButton_ComPort.Size = new System.Drawing.Size(88, 24);
            this.radioButton_ComPort.TabIndex = 1;
            this.radioButton_ComPort.TabStop = true;
            this.radioButton_ComPort.Text = "Com Port";
            this.radioButton_ComPort.CheckedChanged += new System.EventHandler(this.radioButton_ComPort_CheckedChanged);
            //
            // radioButton_IR
            //
            this.radioButton_IR.Location = new System.Drawing.Point(16, 24);
            this.radioButton_IR.Name = "radioButton_IR";
            this.radioButton_IR.Size = new System.Drawing.Size(104, 24);
            this.radioButton_IR.TabIndex = 0;
            this.radioButton_IR.Text = "IR";
            this.radioButton_IR.CheckedChanged += new System.EventHandler(this.radioButton_IR_CheckedChanged);
            //
            // comboBox_ComPorts
            //
            this.comboBox_ComPorts.BackColor = System.Drawing.Color.Black;
            this.comboBox_ComPorts.ForeColor = System.Drawing.Color.LimeGreen;
            this.comboBox_ComPorts.Location = new System.Drawing.Point(168, 104);
            this.comboBox_ComPorts.Name = "comboBox_ComPorts";
            this.comboBox_ComPorts.Size = new System.Drawing.Size(128, 27);
            this.comboBox_ComPorts.TabIndex = 2;
            //
            // btn_OK
            //
            this.btn_OK.BackColor = System.Drawing.Color.LimeGreen;
            this.btn_OK.ForeColor = System.Drawing.Color.Black;
            this.btn_OK.Location = new System.Drawing.Point(32, 160);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(125, 30);
            this.btn_OK.TabIndex = 3;
            this.btn_OK.Text = "&OK";
            this.btn_OK.UseVisualStyleBackColor = false;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            //
            // btn_Cancel
            //
            this.btn_Cancel.BackColor = System.Drawing.Color.Red;
            this.btn_Cancel.ForeColor = System.Drawing.Color.Black;
            this.btn_Cancel.Location = new System.Drawing.Point(200, 160);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(125, 30);
            this.btn_Cancel.TabIndex = 4;
            this.btn_Cancel.Text = "&Cancel";
            this.btn_Cancel.UseVisualStyleBackColor = false;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            //
            // timer1
            //
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            //
            // IR_ComPortForm
            //
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 19);
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(352, 211);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.comboBox_ComPorts);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.lbl_ScanningforPorts);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Yellow;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "IR_ComPortForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Select Communication Method";
            this.TopMost = true;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.IR_ComPortForm_Paint);
            this.Load += new System.EventHandler(this.IR_ComPortForm_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region Form Event Procedures
       
        //*********************************************************************
        // IR_ComPortForm_Load()
        //*********************************************************************
        private void IR_ComPortForm_Load(object sender, System.EventArgs e)
        {
            //Reset Visibility of Controls
            this.lbl_ScanningforPorts.Visible = true;
            this.groupBox1.Visible            = true;
            this.radioButton_IR.Visible       = true;
            this.radioButton_ComPort.Visible  = true;
            // OK and Cancel stay hidden until Scan_Ports has finished, so no choice can be saved
            // before the list is filled.
            this.btn_OK.Visible               = false;
            this.btn_Cancel.Visible           = false;
            this.comboBox_ComPorts.Visible    = false;
            m_intTicks                        = 0;
            this.timer1.Enabled               = true;
            // Replaces the designer's 1000 ms interval. The scan waits for this tick instead of
            // running in Load, so the form and its scanning label can be displayed before the
            // blocking native call.
            this.timer1.Interval              = 300;//0.300 second
            this.timer1.Start();
        }
        //*********************************************************************
        //btn_Cancel_Click()
        //*********************************************************************
        private void btn_Cancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        //*********************************************************************
        //timer1_Tick()
        //*********************************************************************
        private void timer1_Tick(object sender, System.EventArgs e)
        {
            m_intTicks++;

            //Use this tick for scanning the ports.
            if (m_intTicks == 1)
            {
                // Scan_Ports stops the timer, so any later tick only increments the counter.
                Scan_Ports();
            }//End if
         }//End timer

        //*********************************************************************
        //IR_ComPortForm_Paint()
        //*********************************************************************
        private void IR_ComPortForm_Paint(object sender, PaintEventArgs e)
        {

        }//IR_ComPortForm_Paint

        //*********************************************************************
        //Scan_Ports()
        //*********************************************************************
        private void Scan_Ports()
        {
            RegistryPermission rp = new RegistryPermission
            (
               RegistryPermissionAccess.AllAccess, "HKEY_CURRENT_USER\\Software\\0"
            );
            // Opens Software for writing and opens or creates each level down to Settings, so the
            // path exists even on the first run.
            RegistryKey RootKey             = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
            RegistryKey RegKey_Company      = RootKey.CreateSubKey("Example Instruments Co");
            RegistryKey RegKey_Program      = RegKey_Company.CreateSubKey(m_sAppText);
            RegistryKey RegKey_Settings     = RegKey_Program.CreateSubKey("Settings");
            int intComPort;
            string sComPort;
            try
            {
                // A missing value yields null, which Convert.ToInt32 turns into 0. A non-string or
                // non-numeric value throws and is also mapped to 0, meaning no saved choice.
                sComPort        = (string)RegKey_Settings.GetValue("ComPort");
                intComPort      = Convert.ToInt32(sComPort);
            }
            catch (Exception exc)
            {
                intComPort = 0;
            }
            RegKey_Settings.Close();
            RegKey_Program.Close();
            RegKey_Company.Close();
            RootKey.Close();

            //Check if it is 40 from the registry (IR)
            if(intComPort==40)
            {
                // Checking IR raises CheckedChanged on both radio buttons, and the Com Port
                // handler shows the combo box. Hiding it afterwards keeps it hidden whichever
                // handler ran last.
                this.radioButton_IR.Checked      = true;
                this.radioButton_ComPort.Checked = false;
                comboBox_ComPorts.Visible        = false;
            }
            // ============================================
            int intNbrComPorts;
            int intNbr;
            int intCnt1;
            int intPortCnt;
            string sComPort_Nbr;
            char char_Char;
            string sChar;
            Byte[] bComPortList = new Byte[60];
            
            //============================================
            intCnt1=0;
            //File Mgt------------
            intNbrComPorts = 0;//This will initially get all such ports.

            // Passes 0 as the port count and a 60-byte buffer. The return value is used as the
            // number of entries written, each entry a run of character bytes ended by '$'.
            intNbr         = build_ComPort_list(intNbrComPorts, bComPortList);
            //================

            //returns number of devices found=
            if(intNbr>0)
            {
                // I want to take the numbers away from "COM".
                //  Convert the char (ANSI) to this string.
                //  then add it to the list.
                for(intPortCnt=0;intPortCnt<intNbr;intPortCnt++)
                {
                    // intCnt1 carries over between entries, so each pass starts just after the
                    // previous '$'. Example: bytes '1','$','5','$' with a count of 2 add the items
                    // "1" and "5".
                    sComPort_Nbr = "";
                    while(bComPortList[intCnt1] != '$')
                    {
                        char_Char = Convert.ToChar(bComPortList[intCnt1]);
                        sChar     = Convert.ToString(char_Char);
                        sComPort_Nbr += sChar;
                        intCnt1++;
                    }//End Parsing
                    // Steps past the '$' terminator to the start of the next entry.
                    intCnt1++;
                    comboBox_ComPorts.Items.Add(sComPort_Nbr);
                }//End append.
                //========================
                //Set the registry setting if there is a comport in the registry.
                if(intComPort!=0)
                {   // Use this port number.
                    // The stored value is a one-based list position. For example, 3 selects index
                    // 2 when the list holds at least 3 items, while a larger value, such as 40 for
                    // IR, falls back to index 0.
                    if (intComPort < (comboBox_ComPorts.Items.Count + 1))
                        comboBox_ComPorts.SelectedIndex = intComPort-1;
                    else
                        comboBox_ComPorts.SelectedIndex = 0;//Begin with the first one in the list.
                }
                else
                {    //Just default to first port.
                   comboBox_ComPorts.SelectedIndex = 0;//Begin with the first one in the list.
                }
                //Disable the scanning..
                this.lbl_ScanningforPorts.Visible = false;
                // With IR saved, the list is still filled, but the combo box stays hidden.
                if (intComPort != 40)
                    this.comboBox_ComPorts.Visible    = true;
            }
            else
            {
                //Notify the user
                this.lbl_ScanningforPorts.Text = "No free comports were detected.";
                lbl_ScanningforPorts.Visible   = true;
            }
            // The buttons appear even when no ports were found. OK with Com Port then reads
            // SelectedIndex -1 and stores 0, which the next scan treats as no saved port.
            this.btn_OK.Visible     = true;
            this.btn_Cancel.Visible = true;
            timer1.Enabled          = false;
            timer1.Stop();
            // Repaints after the visibility changes made by the scan.
            this.Invalidate();

        }//End Scan_Ports
        #endregion
        private void btn_OK_Click(object sender, EventArgs e)
        {
            // IR is saved as 40, the value Scan_Ports checks for on the next run.
            if(radioButton_IR.Checked == true)
            {
                m_intPort = 40;//IR
            }
            else
            {
                // One-based, so 0 stays free to mean no saved port. For example, the first item,
                // index 0, is stored as "1".
                m_intPort = comboBox_ComPorts.SelectedIndex+1;
            }
            //Write to the registry.
            try
            {

                    RegistryPermission rp = new RegistryPermission
                    (
                       RegistryPermissionAccess.AllAccess,
                       "HKEY_CURRENT_USER\\Software\\0"
                    );
                    RegistryKey RootKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software", true);
                    RegistryKey RegKey_Company;
                    RegistryKey RegKey_Program;
                    RegistryKey RegKey_Settings;

                    // Same key path as Scan_Ports. The value is written as a string because
                    // Scan_Ports reads it back through a string cast.
                    RegKey_Company  = RootKey.CreateSubKey("Example Instruments Co");
                    RegKey_Program  = RegKey_Company.CreateSubKey(m_sAppText);
                    RegKey_Settings = RegKey_Program.CreateSubKey("Settings");

                    //ComPort
                    RegKey_Settings.SetValue("ComPort", m_intPort.ToString());
                    RegKey_Settings.Close();
                    RegKey_Program.Close();
                    RegKey_Company.Close();
                    RootKey.Close();
            }
            catch (Exception exc)
            {
                
            }
            // The form closes whether or not the registry write succeeded, which lets the caller's
            // Application.Run return.
            Close();
        }

        private void radioButton_IR_CheckedChanged(object sender, EventArgs e)
        {
            // Fires on every change of this button's Checked state.
            comboBox_ComPorts.Visible = false;
        }

        private void radioButton_ComPort_CheckedChanged(object sender, EventArgs e)
        {
            // Fires on every change of this button's Checked state, unchecking included, so this
            // handler also runs when IR gets selected.
            comboBox_ComPorts.Visible = true;
        }
    }//End Class
}//End Namespace
