namespace GALVEFEN.TagReader
{
    partial class frmPulseSetting
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPulseSetting));
            this.grpBxMortParams = new System.Windows.Forms.GroupBox();
            this.lbl_ppm1 = new System.Windows.Forms.Label();
            this.numericUpDownHrsNoActivity = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownMortPulseRate = new System.Windows.Forms.NumericUpDown();
            this.chkBxMortEnabled = new System.Windows.Forms.CheckBox();
            this.lblHrsNoActToTrigger = new System.Windows.Forms.Label();
            this.lblMortPulseRate = new System.Windows.Forms.Label();
            this.grpBxPosParams = new System.Windows.Forms.GroupBox();
            this.lbl_ppm2 = new System.Windows.Forms.Label();
            this.numericUpDownActPulseRate = new System.Windows.Forms.NumericUpDown();
            this.chkBxPosActEnabled = new System.Windows.Forms.CheckBox();
            this.lblActPulseRate = new System.Windows.Forms.Label();
            this.lblDefPulseRate = new System.Windows.Forms.Label();
            this.lblPulseWidth = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.numericUpDownPulseRate = new System.Windows.Forms.NumericUpDown();
            this.txtBxPulseWidth = new System.Windows.Forms.TextBox();
            this.listCodeGroups = new System.Windows.Forms.ListBox();
            this.lbl_ms = new System.Windows.Forms.Label();
            this.lbl_ppm3 = new System.Windows.Forms.Label();
            this.chkBxCodedPulsesEnabled = new System.Windows.Forms.CheckBox();
            this.listCodes = new System.Windows.Forms.ListBox();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.grpBxMortParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHrsNoActivity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMortPulseRate)).BeginInit();
            this.grpBxPosParams.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownActPulseRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPulseRate)).BeginInit();
            this.SuspendLayout();
            // 
            // grpBxMortParams
            // 
            this.grpBxMortParams.Controls.Add(this.lbl_ppm1);
            this.grpBxMortParams.Controls.Add(this.numericUpDownHrsNoActivity);
            this.grpBxMortParams.Controls.Add(this.numericUpDownMortPulseRate);
            this.grpBxMortParams.Controls.Add(this.chkBxMortEnabled);
            this.grpBxMortParams.Controls.Add(this.lblHrsNoActToTrigger);
            this.grpBxMortParams.Controls.Add(this.lblMortPulseRate);
            this.grpBxMortParams.ForeColor = System.Drawing.Color.Orange;
            this.grpBxMortParams.Location = new System.Drawing.Point(12, 12);
            this.grpBxMortParams.Name = "grpBxMortParams";
            this.grpBxMortParams.Size = new System.Drawing.Size(443, 191);
            this.grpBxMortParams.TabIndex = 0;
            this.grpBxMortParams.TabStop = false;
            this.grpBxMortParams.Text = "Mortality Parameters";
            // 
            // lbl_ppm1
            // 
            this.lbl_ppm1.AutoSize = true;
            this.lbl_ppm1.Location = new System.Drawing.Point(380, 105);
            this.lbl_ppm1.Name = "lbl_ppm1";
            this.lbl_ppm1.Size = new System.Drawing.Size(43, 19);
            this.lbl_ppm1.TabIndex = 6;
            this.lbl_ppm1.Text = "ppm";
            // 
            // numericUpDownHrsNoActivity
            // 
            this.numericUpDownHrsNoActivity.BackColor = System.Drawing.Color.Black;
            this.numericUpDownHrsNoActivity.ForeColor = System.Drawing.Color.LimeGreen;
            this.numericUpDownHrsNoActivity.Location = new System.Drawing.Point(314, 140);
            this.numericUpDownHrsNoActivity.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownHrsNoActivity.Name = "numericUpDownHrsNoActivity";
            this.numericUpDownHrsNoActivity.Size = new System.Drawing.Size(60, 26);
            this.numericUpDownHrsNoActivity.TabIndex = 5;
            this.numericUpDownHrsNoActivity.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // numericUpDownMortPulseRate
            // 
            this.numericUpDownMortPulseRate.BackColor = System.Drawing.Color.Black;
            this.numericUpDownMortPulseRate.ForeColor = System.Drawing.Color.LimeGreen;
            this.numericUpDownMortPulseRate.InterceptArrowKeys = false;
            this.numericUpDownMortPulseRate.Location = new System.Drawing.Point(314, 99);
            this.numericUpDownMortPulseRate.Maximum = new decimal(new int[] {
            254,
            0,
            0,
            0});
            this.numericUpDownMortPulseRate.Name = "numericUpDownMortPulseRate";
            this.numericUpDownMortPulseRate.Size = new System.Drawing.Size(60, 26);
            this.numericUpDownMortPulseRate.TabIndex = 4;
            this.numericUpDownMortPulseRate.TabStop = false;
            this.numericUpDownMortPulseRate.Value = new decimal(new int[] {
            110,
            0,
            0,
            0});
            // 
            // chkBxMortEnabled
            // 
            this.chkBxMortEnabled.AutoSize = true;
            this.chkBxMortEnabled.ForeColor = System.Drawing.Color.Cyan;
            this.chkBxMortEnabled.Location = new System.Drawing.Point(16, 44);
            this.chkBxMortEnabled.Name = "chkBxMortEnabled";
            this.chkBxMortEnabled.Size = new System.Drawing.Size(160, 23);
            this.chkBxMortEnabled.TabIndex = 2;
            this.chkBxMortEnabled.Text = "Mortality Enabled";
            this.chkBxMortEnabled.UseVisualStyleBackColor = true;
            this.chkBxMortEnabled.MouseClick += new System.Windows.Forms.MouseEventHandler(this.chkBxMortEnabled_MouseClick);
            // 
            // lblHrsNoActToTrigger
            // 
            this.lblHrsNoActToTrigger.AutoSize = true;
            this.lblHrsNoActToTrigger.ForeColor = System.Drawing.Color.Yellow;
            this.lblHrsNoActToTrigger.Location = new System.Drawing.Point(12, 146);
            this.lblHrsNoActToTrigger.Name = "lblHrsNoActToTrigger";
            this.lblHrsNoActToTrigger.Size = new System.Drawing.Size(234, 19);
            this.lblHrsNoActToTrigger.TabIndex = 1;
            this.lblHrsNoActToTrigger.Text = "Hours of Inactivity To Trigger:";
            // 
            // lblMortPulseRate
            // 
            this.lblMortPulseRate.AutoSize = true;
            this.lblMortPulseRate.ForeColor = System.Drawing.Color.Yellow;
            this.lblMortPulseRate.Location = new System.Drawing.Point(12, 105);
            this.lblMortPulseRate.Name = "lblMortPulseRate";
            this.lblMortPulseRate.Size = new System.Drawing.Size(166, 19);
            this.lblMortPulseRate.TabIndex = 0;
            this.lblMortPulseRate.Text = "Mortality Pulse Rate:";
            // 
            // grpBxPosParams
            // 
            this.grpBxPosParams.Controls.Add(this.lbl_ppm2);
            this.grpBxPosParams.Controls.Add(this.numericUpDownActPulseRate);
            this.grpBxPosParams.Controls.Add(this.chkBxPosActEnabled);
            this.grpBxPosParams.Controls.Add(this.lblActPulseRate);
            this.grpBxPosParams.ForeColor = System.Drawing.Color.Orange;
            this.grpBxPosParams.Location = new System.Drawing.Point(12, 225);
            this.grpBxPosParams.Name = "grpBxPosParams";
            this.grpBxPosParams.Size = new System.Drawing.Size(443, 104);
            this.grpBxPosParams.TabIndex = 1;
            this.grpBxPosParams.TabStop = false;
            this.grpBxPosParams.Text = "Activity Parameters";
            // 
            // lbl_ppm2
            // 
            this.lbl_ppm2.AutoSize = true;
            this.lbl_ppm2.Location = new System.Drawing.Point(380, 65);
            this.lbl_ppm2.Name = "lbl_ppm2";
            this.lbl_ppm2.Size = new System.Drawing.Size(43, 19);
            this.lbl_ppm2.TabIndex = 3;
            this.lbl_ppm2.Text = "ppm";
            // 
            // numericUpDownActPulseRate
            // 
            this.numericUpDownActPulseRate.BackColor = System.Drawing.Color.Black;
            this.numericUpDownActPulseRate.ForeColor = System.Drawing.Color.LimeGreen;
            this.numericUpDownActPulseRate.InterceptArrowKeys = false;
            this.numericUpDownActPulseRate.Location = new System.Drawing.Point(314, 63);
            this.numericUpDownActPulseRate.Maximum = new decimal(new int[] {
            254,
            0,
            0,
            0});
            this.numericUpDownActPulseRate.Name = "numericUpDownActPulseRate";
            this.numericUpDownActPulseRate.Size = new System.Drawing.Size(60, 26);
            this.numericUpDownActPulseRate.TabIndex = 2;
            this.numericUpDownActPulseRate.Value = new decimal(new int[] {
            110,
            0,
            0,
            0});
            // 
            // chkBxPosActEnabled
            // 
            this.chkBxPosActEnabled.AutoSize = true;
            this.chkBxPosActEnabled.ForeColor = System.Drawing.Color.Cyan;
            this.chkBxPosActEnabled.Location = new System.Drawing.Point(16, 33);
            this.chkBxPosActEnabled.Name = "chkBxPosActEnabled";
            this.chkBxPosActEnabled.Size = new System.Drawing.Size(310, 23);
            this.chkBxPosActEnabled.TabIndex = 1;
            this.chkBxPosActEnabled.Text = "Activity(Position) Pulse Rate Enabled";
            this.chkBxPosActEnabled.UseVisualStyleBackColor = true;
            this.chkBxPosActEnabled.MouseClick += new System.Windows.Forms.MouseEventHandler(this.chkBxPosActEnabled_MouseClick);
            // 
            // lblActPulseRate
            // 
            this.lblActPulseRate.AutoSize = true;
            this.lblActPulseRate.ForeColor = System.Drawing.Color.Yellow;
            this.lblActPulseRate.Location = new System.Drawing.Point(12, 69);
            this.lblActPulseRate.Name = "lblActPulseRate";
            this.lblActPulseRate.Size = new System.Drawing.Size(230, 19);
            this.lblActPulseRate.TabIndex = 0;
            this.lblActPulseRate.Text = "Activity(Position) Pulse Rate:";
            // 
            // lblDefPulseRate
            // 
            this.lblDefPulseRate.AutoSize = true;
            this.lblDefPulseRate.Location = new System.Drawing.Point(476, 89);
            this.lblDefPulseRate.Name = "lblDefPulseRate";
            this.lblDefPulseRate.Size = new System.Drawing.Size(155, 19);
            this.lblDefPulseRate.TabIndex = 2;
            this.lblDefPulseRate.Text = "Default Pulse Rate:";
            // 
            // lblPulseWidth
            // 
            this.lblPulseWidth.AutoSize = true;
            this.lblPulseWidth.Location = new System.Drawing.Point(476, 179);
            this.lblPulseWidth.Name = "lblPulseWidth";
            this.lblPulseWidth.Size = new System.Drawing.Size(106, 19);
            this.lblPulseWidth.TabIndex = 3;
            this.lblPulseWidth.Text = "Pulse Width:";
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.LimeGreen;
            this.btnOk.ForeColor = System.Drawing.Color.Black;
            this.btnOk.Location = new System.Drawing.Point(480, 299);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(125, 30);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "&OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Red;
            this.btnCancel.ForeColor = System.Drawing.Color.Black;
            this.btnCancel.Location = new System.Drawing.Point(662, 299);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(125, 30);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // numericUpDownPulseRate
            // 
            this.numericUpDownPulseRate.BackColor = System.Drawing.Color.Black;
            this.numericUpDownPulseRate.ForeColor = System.Drawing.Color.LimeGreen;
            this.numericUpDownPulseRate.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDownPulseRate.Location = new System.Drawing.Point(672, 89);
            this.numericUpDownPulseRate.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownPulseRate.Minimum = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.numericUpDownPulseRate.Name = "numericUpDownPulseRate";
            this.numericUpDownPulseRate.Size = new System.Drawing.Size(60, 26);
            this.numericUpDownPulseRate.TabIndex = 6;
            this.numericUpDownPulseRate.Value = new decimal(new int[] {
            55,
            0,
            0,
            0});
            this.numericUpDownPulseRate.Click += new System.EventHandler(this.numericUpDownPulseRate_Click);
            // 
            // txtBxPulseWidth
            // 
            this.txtBxPulseWidth.BackColor = System.Drawing.Color.Black;
            this.txtBxPulseWidth.ForeColor = System.Drawing.Color.LimeGreen;
            this.txtBxPulseWidth.Location = new System.Drawing.Point(673, 179);
            this.txtBxPulseWidth.Name = "txtBxPulseWidth";
            this.txtBxPulseWidth.Size = new System.Drawing.Size(64, 26);
            this.txtBxPulseWidth.TabIndex = 7;
            // 
            // listCodeGroups
            // 
            this.listCodeGroups.BackColor = System.Drawing.Color.Black;
            this.listCodeGroups.DisplayMember = "A";
            this.listCodeGroups.ForeColor = System.Drawing.Color.LimeGreen;
            this.listCodeGroups.FormattingEnabled = true;
            this.listCodeGroups.ItemHeight = 19;
            this.listCodeGroups.Items.AddRange(new object[] {
            "A",
            "B",
            "C",
            "D"});
            this.listCodeGroups.Location = new System.Drawing.Point(673, 179);
            this.listCodeGroups.Name = "listCodeGroups";
            this.listCodeGroups.Size = new System.Drawing.Size(60, 99);
            this.listCodeGroups.Sorted = true;
            this.listCodeGroups.TabIndex = 8;
            this.listCodeGroups.Visible = false;
            this.listCodeGroups.SelectedIndexChanged += new System.EventHandler(this.listCodeGroups_SelectedIndexChanged);
            // 
            // lbl_ms
            // 
            this.lbl_ms.AutoSize = true;
            this.lbl_ms.Location = new System.Drawing.Point(743, 179);
            this.lbl_ms.Name = "lbl_ms";
            this.lbl_ms.Size = new System.Drawing.Size(32, 19);
            this.lbl_ms.TabIndex = 9;
            this.lbl_ms.Text = "ms";
            // 
            // lbl_ppm3
            // 
            this.lbl_ppm3.AutoSize = true;
            this.lbl_ppm3.Location = new System.Drawing.Point(743, 89);
            this.lbl_ppm3.Name = "lbl_ppm3";
            this.lbl_ppm3.Size = new System.Drawing.Size(43, 19);
            this.lbl_ppm3.TabIndex = 10;
            this.lbl_ppm3.Text = "ppm";
            // 
            // chkBxCodedPulsesEnabled
            // 
            this.chkBxCodedPulsesEnabled.AutoSize = true;
            this.chkBxCodedPulsesEnabled.ForeColor = System.Drawing.Color.Cyan;
            this.chkBxCodedPulsesEnabled.Location = new System.Drawing.Point(480, 44);
            this.chkBxCodedPulsesEnabled.Name = "chkBxCodedPulsesEnabled";
            this.chkBxCodedPulsesEnabled.Size = new System.Drawing.Size(202, 23);
            this.chkBxCodedPulsesEnabled.TabIndex = 11;
            this.chkBxCodedPulsesEnabled.Text = "Coded Pulses Enabled";
            this.chkBxCodedPulsesEnabled.UseVisualStyleBackColor = true;
            this.chkBxCodedPulsesEnabled.MouseClick += new System.Windows.Forms.MouseEventHandler(this.chkBxCodedPulsesEnabled_MouseClick);
            // 
            // listCodes
            // 
            this.listCodes.BackColor = System.Drawing.Color.Black;
            this.listCodes.ForeColor = System.Drawing.Color.LimeGreen;
            this.listCodes.FormattingEnabled = true;
            this.listCodes.ItemHeight = 19;
            this.listCodes.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "26",
            "12",
            "9",
            "75",
            "11",
            "8",
            "13",
            "14",
            "15",
            "16",
            "17",
            "18",
            "19",
            "20",
            "21",
            "22",
            "23"});
            this.listCodes.Location = new System.Drawing.Point(673, 89);
            this.listCodes.Name = "listCodes";
            this.listCodes.ScrollAlwaysVisible = true;
            this.listCodes.Size = new System.Drawing.Size(60, 61);
            this.listCodes.TabIndex = 13;
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = "\\GALVEFENReader\\Help\\BribeVexHelp.chm";
            // 
            // frmPulseSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(816, 356);
            this.Controls.Add(this.listCodes);
            this.Controls.Add(this.chkBxCodedPulsesEnabled);
            this.Controls.Add(this.lbl_ppm3);
            this.Controls.Add(this.lbl_ms);
            this.Controls.Add(this.listCodeGroups);
            this.Controls.Add(this.txtBxPulseWidth);
            this.Controls.Add(this.numericUpDownPulseRate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.lblPulseWidth);
            this.Controls.Add(this.lblDefPulseRate);
            this.Controls.Add(this.grpBxPosParams);
            this.Controls.Add(this.grpBxMortParams);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Yellow;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.HelpButton = true;
            this.helpProvider1.SetHelpString(this, "Press F1 for Help Information.");
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPulseSetting";
            this.helpProvider1.SetShowHelp(this, true);
            this.Text = "Pulse Settings";
            this.Load += new System.EventHandler(this.frmPulseSetting_Load);
            this.grpBxMortParams.ResumeLayout(false);
            this.grpBxMortParams.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHrsNoActivity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMortPulseRate)).EndInit();
            this.grpBxPosParams.ResumeLayout(false);
            this.grpBxPosParams.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownActPulseRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPulseRate)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox grpBxMortParams;
        private System.Windows.Forms.GroupBox grpBxPosParams;
        private System.Windows.Forms.Label lblHrsNoActToTrigger;
        private System.Windows.Forms.Label lblMortPulseRate;
        private System.Windows.Forms.Label lblActPulseRate;
        private System.Windows.Forms.Label lblDefPulseRate;
        private System.Windows.Forms.Label lblPulseWidth;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckBox chkBxMortEnabled;
        private System.Windows.Forms.CheckBox chkBxPosActEnabled;
        private System.Windows.Forms.NumericUpDown numericUpDownHrsNoActivity;
        private System.Windows.Forms.NumericUpDown numericUpDownMortPulseRate;
        private System.Windows.Forms.NumericUpDown numericUpDownActPulseRate;
        private System.Windows.Forms.NumericUpDown numericUpDownPulseRate;
        private System.Windows.Forms.TextBox txtBxPulseWidth;
        private System.Windows.Forms.ListBox listCodeGroups;
        private System.Windows.Forms.Label lbl_ms;
        private System.Windows.Forms.Label lbl_ppm3;
        private System.Windows.Forms.Label lbl_ppm1;
        private System.Windows.Forms.Label lbl_ppm2;
        private System.Windows.Forms.CheckBox chkBxCodedPulsesEnabled;
        private System.Windows.Forms.ListBox listCodes;
        private System.Windows.Forms.HelpProvider helpProvider1;
    }
}
