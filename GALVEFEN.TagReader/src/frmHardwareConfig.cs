/*
 * Shows an archive tag's hardware setup and, in edit mode, lets the user choose one extra command
 * byte. The caller fills Schedules and bEdit before showing the form. On Load, the memory text is
 * shown and LoadXml finds the tag type's entry in the sensor XML. RecurseXmlDocument then walks
 * that entry, filling the tree list, sensor checklist, command names and their byte values, and
 * the status label. Load ticks sensors from Schedules' flags, and OK writes the chosen command
 * back into Schedules and sets bSave, which the caller reads after the form closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Diagnostics;
using System.Configuration;
using ArchiveTagConfig = GALVEFEN.Configuarations.ArchiveTagConfig;

using GALVEFEN.Configuarations;

namespace GALVEFEN.TagReader
{
    /// <summary>
    /// Shows a tag's sensors and configuration tree from the XML description for its type; in edit
    /// mode it also lets one extra command be chosen.
    /// </summary>
    public class frmHardwareConfig : Form
    {
        //object calling bool
        public bool bEdit = false;
        /// <summary>
        /// Stays false after Cancel, after OK when not editing, and when Load closes early for an
        /// unknown tag type.
        /// </summary>
        public bool bSave = false;
        /// <summary>
        /// Set by the caller before Show; Load reads it and btnOk writes the chosen command back
        /// into it.
        /// </summary>
        public ArchiveTagConfig.tSTATIC_CONFIG Schedules;
        /// <summary>
        /// aDocument and aCurrentNode are set by LoadXml; aCurrentNode is the matched Type element,
        /// or null when no Type has that number.
        /// </summary>
        private XmlDocument aDocument;
        private XmlNode aCurrentNode;

        /// <summary>
        /// Command byte values, parallel by position to the descriptions in listBxCommands.
        /// </summary>
        ArrayList listCommands = new ArrayList();

        public frmHardwareConfig()
        {
            InitializeComponent();
            bSave = false; //leave in
        }
        private void frmHardwareConfig_Load(object sender, EventArgs e)
        {
            // strMemory is shown exactly as given, with no formatting.
            lblTotStorageCap.Text = Schedules.strMemory;
            // The designer's sample sensors and commands are cleared so only entries from the XML
            // remain.
            checkedListBoxSensorOptions.Items.Clear();
            listBxCommands.Items.Clear();
            listCommands.Clear();


            // Must run before the count check below, because it is the only thing that adds
            // sensors to the list.
            LoadXml(Schedules.iTagType);

            // No Sensor elements means the type was not found or the file holds none for it; the
            // form closes at once.
            if (checkedListBoxSensorOptions.Items.Count == 0)
            {
                string msg = "Err S43:Missing Xml file detailing this tag type." ;
                System.Windows.Forms.MessageBox.Show(msg, "GALVEFEN Archive Tag Reader Status Box");
                // Calling Close inside Load still needs the return so the flag loop and the
                // visibility code are skipped.
                Close();
                return;
            }

            int j;
            // The count comes from the XML, so bSensors_B50 must have at least this many entries
            // for the reversed index to stay in range.
            int iNumSensorOptions = checkedListBoxSensorOptions.Items.Count;
            for (j = 0; j < iNumSensorOptions; j++)
            {
                // The sensor flags are read in reverse: list item 0 maps to the last flag. With 8
                // sensors, item 0 uses bSensors_B50[7] and item 7 uses bSensors_B50[0].
                if (Schedules.bSensors_B50[iNumSensorOptions-(j+1)])
                    checkedListBoxSensorOptions.SetItemCheckState(j, CheckState.Checked);
                else
                    checkedListBoxSensorOptions.SetItemCheckState(j, CheckState.Unchecked);
            }
            // The command list is shown only when the caller opened the form for editing.
            if (bEdit)
            {
                lblAddlCommands.Visible = true;
                listBxCommands.Visible = true;
            }
            else
            {
                lblAddlCommands.Visible = false;
                listBxCommands.Visible = false;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (bEdit)
            {
                // With nothing selected the first command is used; this assumes at least one
                // CommandValue was read.
                int index = listBxCommands.SelectedIndex;
                if (index < 0)
                    index = 0;
                // This only lines up if each CommandDescription has a CommandValue in the same
                // order, since the two lists are filled separately in document order. The cast
                // unboxes the byte that Convert.ToByte stored.
                Schedules.ucCommand_B36 = (byte)listCommands[index];

                // Tells the caller, after the form closes, that Schedules may be saved.
                bSave = true; //after return bsave is set to value of is it ok to save
            }
            // In view mode OK just closes, leaving Schedules unchanged and bSave false.
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // bSave is not touched, so the caller sees no save request; the designer starts this
            // button hidden.
            System.Windows.Forms.MessageBox.Show("Warning:All changes will be lost.", "GALVEFEN Archive Tag Reader Status Box");
            Close();
        }

        private void LoadXml( int iType)
        {

            string xmlPath = "";
            // XPath picks the Type element whose Number child equals the tag type, e.g. type 5
            // gives Types/Type[Number='5'].
            string strNavigate = "Types/Type[Number='";
            strNavigate += iType.ToString() + "']";
            aDocument = new XmlDocument();
            // A null resolver keeps external DTDs and entities from being fetched while loading.
            aDocument.XmlResolver = null;
            // Relative to the working directory, not the executable's folder. Without the file no
            // sensor is listed, and Load reports the missing Xml file.
            xmlPath = Directory.GetCurrentDirectory() + "\\Xml\\XMLSensorStrings.xml";
            if (!File.Exists(xmlPath))
                return;
            
            aDocument.Load(xmlPath);

            // SelectSingleNode returns the first matching Type, or null, which RecurseXmlDocument
            // treats as having nothing to walk.
            aCurrentNode = aDocument.SelectSingleNode(strNavigate);

            // The walk starts at indent 0, so the Type element itself is listed unpadded.
            RecurseXmlDocument(aCurrentNode, 0);
        }


        /// <summary>
        /// Fills the tree view with child elements indented two spaces per level and picks sensors,
        /// commands and status out by element name.
        /// </summary>
        private void RecurseXmlDocument(XmlNode root, int indent)
        {
            // A null node ends a branch, both for a missing Type and past the last child.
            if (null == root)
            {
                return;
            }
            if (root is XmlElement)
            {
                // Padding to Length plus indent adds indent spaces in front; "Sensor" at indent 4
                // becomes "    Sensor".
                listBxProgramCodes.Items.Add(root.Name.PadLeft(root.Name.Length + indent));

                if (root.Name == "Sensor")
                {
                    checkedListBoxSensorOptions.Items.Add(root.InnerText,false);
                }
                if (root.Name == "CommandDescription")
                {
                    listBxCommands.Items.Add(root.InnerText);
                }
                if (root.Name == "CommandValue")
                {
                    // Convert.ToByte parses decimal text in the range 0 to 255; anything else
                    // throws out of Load.
                    listCommands.Add(Convert.ToByte(root.InnerText));
                }

                if (root.Name == "DevelopmentStatus")
                {
                    lblTest_Released.Text = root.InnerText;
                }

                if (root.HasChildNodes == true)
                {
                    // Only the first child is visited here; its siblings are reached through the
                    // sibling step below, one level deeper.
                    RecurseXmlDocument(root.FirstChild, indent + 2);
                }
                // Stops at the next Type sibling so only the matching type's subtree is walked.
                if (null != root.NextSibling && root.NextSibling.Name != "Type")
                {
                    // Siblings are visited by recursion rather than a loop, so a long run of
                    // siblings deepens the call stack by one frame each.
                    RecurseXmlDocument(root.NextSibling, indent);
                    return;
                }
            }
            else if (root is XmlText)
            {
                // Text nodes do not follow NextSibling, so in mixed content any element after a
                // text node is not walked.
                String value1 = ((XmlText)root).Value;
                listBxProgramCodes.Items.Add(value1.PadLeft(value1.Length + indent));
            }
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHardwareConfig));
            this.grpBxMemory = new System.Windows.Forms.GroupBox();
            this.lblTotStorageCap = new System.Windows.Forms.Label();
            this.lblTotStoarageCap = new System.Windows.Forms.Label();
            this.grpBxSysConfig = new System.Windows.Forms.GroupBox();
            this.lblTest_Released = new System.Windows.Forms.Label();
            this.lblDevelopmentStatus = new System.Windows.Forms.Label();
            this.listBxProgramCodes = new System.Windows.Forms.ListBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.listBxCommands = new System.Windows.Forms.ListBox();
            this.lblAddlCommands = new System.Windows.Forms.Label();
            this.lblOnBrdSensors = new System.Windows.Forms.Label();
            this.checkedListBoxSensorOptions = new System.Windows.Forms.CheckedListBox();
            this.grpBxMemory.SuspendLayout();
            this.grpBxSysConfig.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBxMemory
            // 
            this.grpBxMemory.Controls.Add(this.lblTotStorageCap);
            this.grpBxMemory.Controls.Add(this.lblTotStoarageCap);
            this.grpBxMemory.ForeColor = System.Drawing.Color.Orange;
            this.grpBxMemory.Location = new System.Drawing.Point(544, 12);
            this.grpBxMemory.Name = "grpBxMemory";
            this.grpBxMemory.Size = new System.Drawing.Size(365, 116);
            this.grpBxMemory.TabIndex = 0;
            this.grpBxMemory.TabStop = false;
            this.grpBxMemory.Text = "Archive Tag Memory";
            // 
            // lblTotStorageCap
            // 
            this.lblTotStorageCap.AutoSize = true;
            this.lblTotStorageCap.ForeColor = System.Drawing.Color.LimeGreen;
            this.lblTotStorageCap.Location = new System.Drawing.Point(17, 70);
            this.lblTotStorageCap.Name = "lblTotStorageCap";
            this.lblTotStorageCap.Size = new System.Drawing.Size(65, 19);
            this.lblTotStorageCap.TabIndex = 11;
            this.lblTotStorageCap.Text = "Testing";
            // 
            // lblTotStoarageCap
            // 
            this.lblTotStoarageCap.AutoSize = true;
            this.lblTotStoarageCap.ForeColor = System.Drawing.Color.Yellow;
            this.lblTotStoarageCap.Location = new System.Drawing.Point(17, 32);
            this.lblTotStoarageCap.Name = "lblTotStoarageCap";
            this.lblTotStoarageCap.Size = new System.Drawing.Size(187, 19);
            this.lblTotStoarageCap.TabIndex = 1;
            this.lblTotStoarageCap.Text = "Total Storage Capacity:";
            // 
            // grpBxSysConfig
            // 
            this.grpBxSysConfig.Controls.Add(this.lblTest_Released);
            this.grpBxSysConfig.Controls.Add(this.lblDevelopmentStatus);
            this.grpBxSysConfig.Controls.Add(this.listBxProgramCodes);
            this.grpBxSysConfig.ForeColor = System.Drawing.Color.Orange;
            this.grpBxSysConfig.Location = new System.Drawing.Point(12, 12);
            this.grpBxSysConfig.Name = "grpBxSysConfig";
            this.grpBxSysConfig.Size = new System.Drawing.Size(498, 524);
            this.grpBxSysConfig.TabIndex = 1;
            this.grpBxSysConfig.TabStop = false;
            this.grpBxSysConfig.Text = "System Configuration";
            // 
            // lblTest_Released
            // 
            this.lblTest_Released.AutoSize = true;
            this.lblTest_Released.ForeColor = System.Drawing.Color.LimeGreen;
            this.lblTest_Released.Location = new System.Drawing.Point(252, 35);
            this.lblTest_Released.Name = "lblTest_Released";
            this.lblTest_Released.Size = new System.Drawing.Size(65, 19);
            this.lblTest_Released.TabIndex = 10;
            this.lblTest_Released.Text = "Testing";
            // 
            // lblDevelopmentStatus
            // 
            this.lblDevelopmentStatus.AutoSize = true;
            this.lblDevelopmentStatus.ForeColor = System.Drawing.Color.Yellow;
            this.lblDevelopmentStatus.Location = new System.Drawing.Point(6, 35);
            this.lblDevelopmentStatus.Name = "lblDevelopmentStatus";
            this.lblDevelopmentStatus.Size = new System.Drawing.Size(169, 19);
            this.lblDevelopmentStatus.TabIndex = 9;
            this.lblDevelopmentStatus.Text = "Development Status:";
            // 
            // listBxProgramCodes
            // 
            this.listBxProgramCodes.BackColor = System.Drawing.Color.Black;
            this.listBxProgramCodes.ForeColor = System.Drawing.Color.LimeGreen;
            this.listBxProgramCodes.FormattingEnabled = true;
            this.listBxProgramCodes.ItemHeight = 19;
            this.listBxProgramCodes.Location = new System.Drawing.Point(6, 98);
            this.listBxProgramCodes.Name = "listBxProgramCodes";
            this.listBxProgramCodes.Size = new System.Drawing.Size(472, 403);
            this.listBxProgramCodes.TabIndex = 8;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.LimeGreen;
            this.btnOk.ForeColor = System.Drawing.Color.Black;
            this.btnOk.Location = new System.Drawing.Point(544, 506);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(125, 30);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Red;
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(784, 506);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(125, 30);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // listBxCommands
            // 
            this.listBxCommands.BackColor = System.Drawing.Color.Black;
            this.listBxCommands.ForeColor = System.Drawing.Color.LimeGreen;
            this.listBxCommands.FormattingEnabled = true;
            this.listBxCommands.ItemHeight = 19;
            this.listBxCommands.Items.AddRange(new object[] {
            "None",
            "Calibrate Accelerometer"});
            this.listBxCommands.Location = new System.Drawing.Point(544, 448);
            this.listBxCommands.Name = "listBxCommands";
            this.listBxCommands.Size = new System.Drawing.Size(365, 23);
            this.listBxCommands.TabIndex = 12;
            // 
            // lblAddlCommands
            // 
            this.lblAddlCommands.AutoSize = true;
            this.lblAddlCommands.Location = new System.Drawing.Point(540, 421);
            this.lblAddlCommands.Name = "lblAddlCommands";
            this.lblAddlCommands.Size = new System.Drawing.Size(146, 19);
            this.lblAddlCommands.TabIndex = 11;
            this.lblAddlCommands.Text = "Add\'l Commands:";
            // 
            // lblOnBrdSensors
            // 
            this.lblOnBrdSensors.AutoSize = true;
            this.lblOnBrdSensors.Location = new System.Drawing.Point(540, 152);
            this.lblOnBrdSensors.Name = "lblOnBrdSensors";
            this.lblOnBrdSensors.Size = new System.Drawing.Size(156, 19);
            this.lblOnBrdSensors.TabIndex = 11;
            this.lblOnBrdSensors.Text = "Sensors On Board:";
            // 
            // checkedListBoxSensorOptions
            // 
            this.checkedListBoxSensorOptions.BackColor = System.Drawing.Color.Black;
            this.checkedListBoxSensorOptions.ForeColor = System.Drawing.Color.LimeGreen;
            this.checkedListBoxSensorOptions.FormattingEnabled = true;
            this.checkedListBoxSensorOptions.Items.AddRange(new object[] {
            "VHF Transmitter",
            "Rotation Sensor",
            "Temperature/Humidity Sensor 1",
            "Depth/Temperature Sensor",
            "Temperature Sensor 3",
            "Temperature Sensor 4",
            "Light Sensor",
            "Activity Sensor"});
            this.checkedListBoxSensorOptions.Location = new System.Drawing.Point(544, 179);
            this.checkedListBoxSensorOptions.Name = "checkedListBoxSensorOptions";
            this.checkedListBoxSensorOptions.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.checkedListBoxSensorOptions.Size = new System.Drawing.Size(365, 193);
            this.checkedListBoxSensorOptions.TabIndex = 7;
            // 
            // frmHardwareConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(930, 559);
            this.Controls.Add(this.lblOnBrdSensors);
            this.Controls.Add(this.lblAddlCommands);
            this.Controls.Add(this.listBxCommands);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.checkedListBoxSensorOptions);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grpBxSysConfig);
            this.Controls.Add(this.grpBxMemory);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Yellow;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmHardwareConfig";
            this.Text = "Archive Tag Hardware Configuration";
            this.Load += new System.EventHandler(this.frmHardwareConfig_Load);
            this.grpBxMemory.ResumeLayout(false);
            this.grpBxMemory.PerformLayout();
            this.grpBxSysConfig.ResumeLayout(false);
            this.grpBxSysConfig.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpBxMemory;
        private System.Windows.Forms.GroupBox grpBxSysConfig;
        private System.Windows.Forms.Label lblTotStoarageCap;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckedListBox checkedListBoxSensorOptions;
        private System.Windows.Forms.ListBox listBxProgramCodes;
        private System.Windows.Forms.Label lblTest_Released;
        private System.Windows.Forms.Label lblDevelopmentStatus;
        private System.Windows.Forms.ListBox listBxCommands;
        private System.Windows.Forms.Label lblAddlCommands;
        private System.Windows.Forms.Label lblOnBrdSensors;
        private System.Windows.Forms.Label lblTotStorageCap;
    }
}
