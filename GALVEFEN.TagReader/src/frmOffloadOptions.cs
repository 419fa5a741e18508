/*
 * Lets the user choose an offload data option and exactly one translation format for the tag
 * reader. The constructor restores the data option from a string in the current user's registry
 * Settings subkey. It restores the format from the shared static
 * Translates.Translates.uiTranslateProgram. The list's SelectedValueChanged handler keeps at most
 * one format checked. OK writes the checked format's 1-based number back to that static field and
 * saves the option string to the registry. It then closes the form and sets which radio buttons
 * show on its own fCommandBox instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using Microsoft.Win32;
using System.Security.Permissions;
using System.Windows.Forms;

using GALVEFEN.Translates;


namespace GALVEFEN.TagReader
{
    public class frmOffloadOptions : Form
    {
        /// <summary>
        /// btnOk_Click changes radio button visibility on this instance only, so the changes show
        /// only where this same object is displayed.
        /// </summary>
        public frmCommands fCommandBox = new frmCommands();
        public bool fRaw = false;
        /// <summary>
        /// Holds "Raw", "Calibrated" or "NonCalibrated" when read from or written to the registry,
        /// and is null if no value was ever stored.
        /// </summary>
        private string sOffloadOption;

        public frmOffloadOptions()
        {
            InitializeComponent();
            // check the respective checkboxes based on the values
            // stored in the registry.
            RegistryPermission rp = new RegistryPermission(RegistryPermissionAccess.AllAccess,
               @"HKEY_CURRENT_USER\Software\0");
            RegistryKey key, subKey, sub1Key, sub2Key;

            // Opening Software with write access lets CreateSubKey build any missing subkeys;
            // CreateSubKey also opens keys that already exist. All four keys are closed right
            // after the single read.
            key = Registry.CurrentUser.OpenSubKey("Software", true);
            subKey = key.CreateSubKey(@"GarvaRio, Inc");
            sub1Key = subKey.CreateSubKey(@"GALVEFENReader");
            sub2Key = sub1Key.CreateSubKey(@"Settings");
            // GetValue returns null when Offload_Option is absent, so the switch takes its default
            // and all three radio buttons stay unchecked.
            sOffloadOption = (string)sub2Key.GetValue(@"Offload_Option");
            sub2Key.Close(); //close until need it
            sub1Key.Close();
            subKey.Close();
            key.Close();

            // Radio buttons. Assume that radioBtnCalibData is CHECKED
            // when form loaded. Need to uncheck it and check the 
            // appropriate choice based on the registry.
            radioBtnCalibData.Checked = false;
            radioBtnNonCalibData.Checked = false;
            radioBtnRawData.Checked = false;

            switch (sOffloadOption)
            {
                case "Raw": radioBtnRawData.Checked = true; break;
                case "Calibrated": radioBtnCalibData.Checked = true; break;
                case "NonCalibrated": radioBtnNonCalibData.Checked = true; break;
                default: break;
            }

            // NOW DO THE DATA TRANSLATION FORMATS BY CHECKING ONE CHECKBOX
            // checked list box, need actual number of data entries in the checked list box box
            uint uiNumTranslateChoices = (uint)checkedListBxTranslationFormats.Items.Count;
            // Clamps the stored 1-based format number into 1..item count. With the three designer
            // items, a value of 0 or 4 becomes 1, which checks index 0; values 1 to 3 map to
            // indexes 0 to 2.
            if ((Translates.Translates.uiTranslateProgram == 0) || ((Translates.Translates.uiTranslateProgram > uiNumTranslateChoices)))
                Translates.Translates.uiTranslateProgram = 1;

            checkedListBxTranslationFormats.SetItemChecked((int)Translates.Translates.uiTranslateProgram - 1, true);

            // Selecting the item sets SelectedIndex, which raises SelectedValueChanged, so the
            // handler below clears any other checked entry.
            checkedListBxTranslationFormats.SetSelected((int)Translates.Translates.uiTranslateProgram - 1, true);
        }

        private void frmOffloadOptions_Load(object sender, EventArgs e)
        {
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            int iTotDataTypes, i;
            //NOW DO THE DATA TRANSLATION FORMATS BY CHECKING ONE CHECKBOX
            //checked list box, need actual number of data entries in the checked list box box
            iTotDataTypes = checkedListBxTranslationFormats.Items.Count;
            // If several items were checked, the last one wins. If none is checked,
            // uiTranslateProgram keeps its earlier value.
            for (i = 0; i < iTotDataTypes; i++)
            {
                if (checkedListBxTranslationFormats.GetItemChecked(i) == true)
                {
                    Translates.Translates.uiTranslateProgram = (uint)(i + 1); //properly handle the checkboxes
                }
            }
            // Optional. Save "Clicked" options in registry so they can be reused
            // 1.) data options
            if (radioBtnRawData.Checked == true)
            {
                // Anything other than Raw or Calibrated is saved as NonCalibrated, including when
                // the constructor left every button unchecked.
                sOffloadOption = "Raw";
            }
            else if (radioBtnCalibData.Checked == true)
                sOffloadOption = "Calibrated";
            else 
                sOffloadOption = "NonCalibrated";

            // enter into registery
            RegistryPermission rp = new RegistryPermission(RegistryPermissionAccess.AllAccess,
               @"HKEY_CURRENT_USER\Software\0");
            RegistryKey key, subKey, sub1Key, sub2Key;

            key = Registry.CurrentUser.OpenSubKey("Software", true);
            subKey = key.CreateSubKey(@"GarvaRio, Inc");
            sub1Key = subKey.CreateSubKey(@"GALVEFENReader");
            sub2Key = sub1Key.CreateSubKey(@"Settings");
            // Any exception from SetValue is swallowed, so closing the form and updating the
            // command box still run even when nothing is saved.
            try
            {
                sub2Key.SetValue(@"Offload_Option", sOffloadOption);
            }
            catch (Exception)
            {
            }
            // close regstry
            sub2Key.Close(); 
            sub1Key.Close();
            subKey.Close();
            key.Close();


            // close form
            Close();

            // Close does not end this method, so the command box is still updated. Format 2 leaves
            // only erase and offload visible; every other format shows all five commands.
            if (Translates.Translates.uiTranslateProgram == 2)
            {
                fCommandBox.radioBtnEditConfig.Visible = false;
                fCommandBox.radioBtnErase.Visible = true;
                fCommandBox.radioBtnOffload.Visible = true;
                fCommandBox.radioBtnUpdateClock.Visible = false;
                fCommandBox.radioBtnViewConfig.Visible = false;
            }
            else
            {
                fCommandBox.radioBtnEditConfig.Visible = true;
                fCommandBox.radioBtnErase.Visible = true;
                fCommandBox.radioBtnOffload.Visible = true;
                fCommandBox.radioBtnUpdateClock.Visible = true;
                fCommandBox.radioBtnViewConfig.Visible = true;
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void checkedListBxTranslationFormats_SelectedValueChanged(object sender, EventArgs e)
        {
            int numCheckedItems = checkedListBxTranslationFormats.Items.Count;
            // CheckOnClick makes one click both select and toggle an item. If that click leaves
            // the item checked, every other item is set Unchecked; unchecking it changes nothing
            // else.
            int currCheckedItem = checkedListBxTranslationFormats.SelectedIndex;

            //only one may be true 
            if (checkedListBxTranslationFormats.GetItemChecked(currCheckedItem))
            {
                for (int i = 0; i < numCheckedItems; i++)
                {
                    if (i != currCheckedItem)
                    {
                        checkedListBxTranslationFormats.SetItemCheckState(i, CheckState.Unchecked);
                    }
                }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOffloadOptions));
            this.grpBxDataOptions = new System.Windows.Forms.GroupBox();
            this.radioBtnRawData = new System.Windows.Forms.RadioButton();
            this.radioBtnNonCalibData = new System.Windows.Forms.RadioButton();
            this.radioBtnCalibData = new System.Windows.Forms.RadioButton();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.checkedListBxTranslationFormats = new System.Windows.Forms.CheckedListBox();
            this.lblTranslationFormat = new System.Windows.Forms.Label();
            this.grpBxDataOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpBxDataOptions
            // 
            this.grpBxDataOptions.Controls.Add(this.radioBtnRawData);
            this.grpBxDataOptions.Controls.Add(this.radioBtnNonCalibData);
            this.grpBxDataOptions.Controls.Add(this.radioBtnCalibData);
            this.grpBxDataOptions.ForeColor = System.Drawing.Color.Orange;
            this.grpBxDataOptions.Location = new System.Drawing.Point(12, 12);
            this.grpBxDataOptions.Name = "grpBxDataOptions";
            this.grpBxDataOptions.Size = new System.Drawing.Size(271, 136);
            this.grpBxDataOptions.TabIndex = 1;
            this.grpBxDataOptions.TabStop = false;
            this.grpBxDataOptions.Text = "Data Options";
            // 
            // radioBtnRawData
            // 
            this.radioBtnRawData.AutoSize = true;
            this.radioBtnRawData.ForeColor = System.Drawing.Color.Yellow;
            this.radioBtnRawData.Location = new System.Drawing.Point(17, 90);
            this.radioBtnRawData.Name = "radioBtnRawData";
            this.radioBtnRawData.Size = new System.Drawing.Size(100, 23);
            this.radioBtnRawData.TabIndex = 2;
            this.radioBtnRawData.Text = "Raw Data";
            this.radioBtnRawData.UseVisualStyleBackColor = true;
            // 
            // radioBtnNonCalibData
            // 
            this.radioBtnNonCalibData.AutoSize = true;
            this.radioBtnNonCalibData.ForeColor = System.Drawing.Color.Yellow;
            this.radioBtnNonCalibData.Location = new System.Drawing.Point(17, 61);
            this.radioBtnNonCalibData.Name = "radioBtnNonCalibData";
            this.radioBtnNonCalibData.Size = new System.Drawing.Size(181, 23);
            this.radioBtnNonCalibData.TabIndex = 1;
            this.radioBtnNonCalibData.Text = "Non-Calibrated Data";
            this.radioBtnNonCalibData.UseVisualStyleBackColor = true;
            // 
            // radioBtnCalibData
            // 
            this.radioBtnCalibData.AutoSize = true;
            this.radioBtnCalibData.Checked = true;
            this.radioBtnCalibData.ForeColor = System.Drawing.Color.Yellow;
            this.radioBtnCalibData.Location = new System.Drawing.Point(17, 32);
            this.radioBtnCalibData.Name = "radioBtnCalibData";
            this.radioBtnCalibData.Size = new System.Drawing.Size(144, 23);
            this.radioBtnCalibData.TabIndex = 0;
            this.radioBtnCalibData.TabStop = true;
            this.radioBtnCalibData.Text = "Calibrated Data";
            this.radioBtnCalibData.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.LimeGreen;
            this.btnOk.ForeColor = System.Drawing.Color.Black;
            this.btnOk.Location = new System.Drawing.Point(349, 37);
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
            this.btnCancel.Location = new System.Drawing.Point(349, 83);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(125, 30);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // checkedListBxTranslationFormats
            // 
            this.checkedListBxTranslationFormats.BackColor = System.Drawing.Color.Black;
            this.checkedListBxTranslationFormats.CheckOnClick = true;
            this.checkedListBxTranslationFormats.ForeColor = System.Drawing.Color.Cyan;
            this.checkedListBxTranslationFormats.FormattingEnabled = true;
            this.checkedListBxTranslationFormats.Items.AddRange(new object[] {
            "Standard 1 Translation",
            "Turkey Gobble Data Translation",
            "Water Conductivity Translation"});
            this.checkedListBxTranslationFormats.Location = new System.Drawing.Point(29, 217);
            this.checkedListBxTranslationFormats.Name = "checkedListBxTranslationFormats";
            this.checkedListBxTranslationFormats.Size = new System.Drawing.Size(445, 88);
            this.checkedListBxTranslationFormats.TabIndex = 1;
            this.checkedListBxTranslationFormats.SelectedValueChanged += new System.EventHandler(this.checkedListBxTranslationFormats_SelectedValueChanged);
            // 
            // lblTranslationFormat
            // 
            this.lblTranslationFormat.AutoSize = true;
            this.lblTranslationFormat.Location = new System.Drawing.Point(25, 181);
            this.lblTranslationFormat.Name = "lblTranslationFormat";
            this.lblTranslationFormat.Size = new System.Drawing.Size(167, 19);
            this.lblTranslationFormat.TabIndex = 4;
            this.lblTranslationFormat.Text = "Translation Formats:";
            // 
            // frmOffloadOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(500, 361);
            this.Controls.Add(this.lblTranslationFormat);
            this.Controls.Add(this.checkedListBxTranslationFormats);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.grpBxDataOptions);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Yellow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOffloadOptions";
            this.Text = "Offload Options";
            this.Load += new System.EventHandler(this.frmOffloadOptions_Load);
            this.grpBxDataOptions.ResumeLayout(false);
            this.grpBxDataOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpBxDataOptions;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.CheckedListBox checkedListBxTranslationFormats;
        private System.Windows.Forms.RadioButton radioBtnRawData;
        private System.Windows.Forms.RadioButton radioBtnNonCalibData;
        private System.Windows.Forms.RadioButton radioBtnCalibData;
        private System.Windows.Forms.Label lblTranslationFormat;
    }
}
