/*
 * A settings dialog that shows one tag configuration record, held in Schedules, and in edit mode
 * lets the user change its mortality, activity, default-rate and coded-pulse settings. The caller
 * sets Schedules, bEdit and bFactory before the form loads. The Load handler reads them to decide
 * which controls are visible, checked and enabled, and OK copies the control values back into
 * Schedules. The check-box handlers keep the layout of the groups in step with each other, and in
 * view mode they undo each mouse click. The code list and code-group list are linked through
 * getCodeGroup and the group list's change handler, which refills the code list.
 */
using System;
using System.Windows.Forms;

namespace GALVEFEN.TagReader
{
    public partial class frmPulseSetting : Form
    {
        /// <summary>
        /// Record shown by the form and, in edit mode, updated by OK; it must be set before the
        /// form loads, because Load reads its fields.
        /// </summary>
        public GALVEFEN.Configuarations.ArchiveTagConfig.tSTATIC_CONFIG Schedules;
        /// <summary>
        /// When true the inputs are enabled and OK writes the controls back into Schedules; when
        /// false the form is view-only and the check boxes revert their own clicks.
        /// </summary>
        public bool bEdit;
        /// <summary>
        /// Together with Schedules.bPosition_Activity, decides whether the activity (position)
        /// group may be shown.
        /// </summary>
        public bool bFactory;

        public frmPulseSetting()
        {
            InitializeComponent();
        }

        private void frmPulseSetting_Load(object sender, EventArgs e)
        {
            // The position group starts hidden and no branch of Load makes it visible; only the
            // mortality and coded-pulse click handlers can show it.
            grpBxPosParams.Visible = false;
            if (Schedules.bActivitySensor)
            {
                grpBxMortParams.Visible = true;
                chkBxCodedPulsesEnabled.Enabled = true;
                if (Schedules.bMortality)
                {
                    lblHrsNoActToTrigger.Visible = true;
                    numericUpDownHrsNoActivity.Visible = true;
                    chkBxMortEnabled.Checked = true;
                }
                else
                {
                    lblHrsNoActToTrigger.Visible = false;
                    numericUpDownHrsNoActivity.Visible = false;
                    chkBxMortEnabled.Checked = false;
                }

                // Coded mode takes precedence over mortality for the rate row: with both flags
                // set, the hours row above is shown but the mortality rate row stays hidden.
                if (Schedules.bCoded)
                {
                    grpBxPosParams.Visible = false;
                    lblMortPulseRate.Visible = false;
                    numericUpDownMortPulseRate.Visible = false;
                    lbl_ppm1.Visible = false;
                }
                else if (Schedules.bMortality)
                {
                    lblMortPulseRate.Visible = true;
                    numericUpDownMortPulseRate.Visible = true;
                    lbl_ppm1.Visible = true;
                    grpBxPosParams.Visible = false;
                }
                else
                {
                    lblMortPulseRate.Visible = false;
                    lbl_ppm1.Visible = false;
                    numericUpDownMortPulseRate.Visible = false;
                    if (Schedules.bPosition_Activity)
                    {
                        if (bFactory)
                        {
                            chkBxPosActEnabled.Checked = true;
                            lblActPulseRate.Visible = true;
                            lbl_ppm2.Visible = true;
                            numericUpDownActPulseRate.Visible = true;
                        }
                    }
                    else
                    {
                        chkBxPosActEnabled.Checked = false;
                        lblActPulseRate.Visible = false;
                        lbl_ppm2.Visible = false;
                        numericUpDownActPulseRate.Visible = false;
                    }
                }
            }
            else
            {
                grpBxPosParams.Visible = false;
                grpBxMortParams.Visible = false;
            }

            // These assignments overwrite the check states set above, so the boxes match the
            // stored flags whichever branch ran; the hours assignment throws if the stored value
            // lies outside 0 to 255.
            chkBxMortEnabled.Checked = Schedules.bMortality;
            chkBxPosActEnabled.Checked = Schedules.bPosition_Activity;
            numericUpDownHrsNoActivity.Value = Schedules.decHrsNoActivity;
            txtBxPulseWidth.Text = Schedules.strPulseWidth;
            listCodes.SelectedItem = Convert.ToString(Schedules.decCode);
            // Selecting a group raises SelectedIndexChanged, which refills listCodes with that
            // group's codes and selects its default (12, 7, 50 or 10), replacing the code selected
            // on the line above.
            listCodeGroups.SelectedItem = getCodeGroup(Schedules.decCode);
            chkBxCodedPulsesEnabled.Enabled = true;

            // Pulse width and the activity rate box stay disabled in both modes, and Cancel is
            // hidden in both.
            if (bEdit)
            {
                numericUpDownActPulseRate.Enabled = false;
                numericUpDownHrsNoActivity.Enabled = true;
                numericUpDownMortPulseRate.Enabled = true;
                numericUpDownPulseRate.Enabled = true;
                listCodeGroups.Enabled = true;
                listCodes.Enabled = true;
                txtBxPulseWidth.Enabled = false;
                btnCancel.Visible = false;
                chkBxCodedPulsesEnabled.Visible = true;
            }
            else
            {
                numericUpDownActPulseRate.Enabled = false;
                numericUpDownHrsNoActivity.Enabled = false;
                numericUpDownMortPulseRate.Enabled = false;
                numericUpDownPulseRate.Enabled = false;
                txtBxPulseWidth.Enabled = false;
                listCodeGroups.Enabled = false;
                listCodes.Enabled = false;
                btnCancel.Visible = false;
                chkBxCodedPulsesEnabled.Visible = false;
            }

            // Each assignment throws ArgumentOutOfRangeException if the stored value lies outside
            // that box's Minimum to Maximum, e.g. a default rate under 20. Coded mode returns
            // early, so the default rate box keeps its designer default; the code sets the period.
            numericUpDownActPulseRate.Value = Schedules.decActivityPR;
            numericUpDownMortPulseRate.Value = Schedules.decMortalityPR;
            if (Schedules.bCoded)
            {
                lblDefPulseRate.Visible = true;
                lblDefPulseRate.Text = "Coded Pulse Id:";
                lbl_ppm3.Visible = false;
                lblPulseWidth.Visible = true;
                lblPulseWidth.Text = "Code Group:";
                lbl_ms.Visible = false;
                listCodeGroups.Visible = true;
                listCodes.Visible = true;
                txtBxPulseWidth.Visible = false;
                // The group is already selected from above, so setting it again raises no change
                // event; listCodes keeps this group's codes and the stored code picked here stays
                // selected. Example: decCode 33 maps to B, list B holds "33", so "33" is shown.
                string codeGroup = getCodeGroup(Schedules.decCode);
                listCodes.SelectedItem = Convert.ToString(Schedules.decCode);
                listCodeGroups.SelectedItem = codeGroup;
                chkBxCodedPulsesEnabled.Checked = true;
                return;
            }

            numericUpDownPulseRate.Value = Schedules.decDefaultPR;
            lblDefPulseRate.Visible = true;
            lblDefPulseRate.Text = "Default Pulse Rate:";
            lbl_ppm3.Visible = true;
            lblPulseWidth.Visible = true;
            lblPulseWidth.Text = "Pulse Width:";
            lbl_ms.Visible = true;
            listCodeGroups.Visible = false;
            listCodes.Visible = false;
            txtBxPulseWidth.Visible = true;
            chkBxCodedPulsesEnabled.Checked = false;
        }

        /// <summary>
        /// Only edit mode writes anything back; in view mode OK just closes. Without an activity
        /// sensor both flags are stored as false, whatever the boxes show.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (bEdit)
            {
                if (Schedules.bActivitySensor)
                {
                    Schedules.bMortality = chkBxMortEnabled.Checked;
                    Schedules.bPosition_Activity = chkBxPosActEnabled.Checked;
                }
                else
                {
                    Schedules.bMortality = false;
                    Schedules.bPosition_Activity = false;
                }
                Schedules.decActivityPR = numericUpDownActPulseRate.Value;
                Schedules.decHrsNoActivity = numericUpDownHrsNoActivity.Value;
                Schedules.decMortalityPR = numericUpDownMortPulseRate.Value;
                Schedules.decDefaultPR = numericUpDownPulseRate.Value;
                // The hours-of-inactivity and mortality-hours fields both take the same box value.
                Schedules.decMortalityHrs = numericUpDownHrsNoActivity.Value;
                // Coded pulses are switched on or off here, on OK, as the box shows them.
                Schedules.bCoded = chkBxCodedPulsesEnabled.Checked;
                if (Schedules.bCoded)
                {
                    // With no code selected, SelectedItem is null and Convert.ToDecimal returns 0
                    // for a null string. When coded pulses are off, decCode keeps its earlier
                    // value.
                    string code = (string)listCodes.SelectedItem;
                    Schedules.decCode = Convert.ToDecimal(code);
                }
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Warning:All changes will be lost.", "GALVEFEN Archive Tag Reader Status Box");
            Close();
        }

        private void chkBxMortEnabled_MouseClick(object sender, MouseEventArgs e)
        {
            // By the time MouseClick runs, the click has already toggled the box, so toggling it
            // back leaves the stored state unchanged.
            if (!bEdit)
            {
                chkBxMortEnabled.Checked = !chkBxMortEnabled.Checked;
                return;
            }

            // Sets both sensor rates to twice the default rate, within their 254 maximum. Example:
            // default 55 gives 110 for both; default 130 doubles to 260, so both rates become 254
            // and the default is halved to 65.
            if (numericUpDownPulseRate.Value * 2 < 254)
            {
                numericUpDownActPulseRate.Value = numericUpDownPulseRate.Value * 2;
                numericUpDownMortPulseRate.Value = numericUpDownPulseRate.Value * 2;
            }
            else
            {
                numericUpDownMortPulseRate.Value = numericUpDownMortPulseRate.Maximum;
                numericUpDownActPulseRate.Value = numericUpDownActPulseRate.Maximum;
                numericUpDownPulseRate.Value /= 2;
            }

            // Checking mortality hides the activity group; with coded pulses on, only the hours
            // row is shown.
            if (chkBxMortEnabled.Checked)
            {
                lblHrsNoActToTrigger.Visible = true;
                numericUpDownHrsNoActivity.Visible = true;
                grpBxPosParams.Visible = false;
                if (chkBxCodedPulsesEnabled.Checked)
                {
                    numericUpDownMortPulseRate.Visible = false;
                    lbl_ppm1.Visible = false;
                    lblMortPulseRate.Visible = false;
                    return;
                }
                numericUpDownMortPulseRate.Visible = true;
                lbl_ppm1.Visible = true;
                lblMortPulseRate.Visible = true;
                return;
            }

            lblHrsNoActToTrigger.Visible = false;
            lblMortPulseRate.Visible = false;
            lbl_ppm1.Visible = false;
            numericUpDownHrsNoActivity.Visible = false;
            numericUpDownMortPulseRate.Visible = false;
            // Unchecking mortality shows the activity group only when coded pulses are off,
            // bFactory is set and the stored record, not the activity check box, has position
            // activity enabled.
            if (!chkBxCodedPulsesEnabled.Checked && Schedules.bPosition_Activity && bFactory)
            {
                grpBxPosParams.Visible = true;
            }
        }

        private void chkBxPosActEnabled_MouseClick(object sender, MouseEventArgs e)
        {
            if (!bEdit)
            {
                chkBxPosActEnabled.Checked = !chkBxPosActEnabled.Checked;
                return;
            }

            // Unlike the mortality handler, this clamps the doubled value and leaves the default
            // alone: default 150 doubles to 300, both rates become 254 and the default stays 150.
            numericUpDownActPulseRate.Value = Math.Min(numericUpDownPulseRate.Value * 2, numericUpDownActPulseRate.Maximum);
            numericUpDownMortPulseRate.Value = Math.Min(numericUpDownPulseRate.Value * 2, numericUpDownMortPulseRate.Maximum);
            // Activity and mortality groups are shown one at a time: checking activity hides the
            // mortality group, unchecking shows it again.
            if (chkBxPosActEnabled.Checked)
            {
                lblActPulseRate.Visible = true;
                numericUpDownActPulseRate.Visible = true;
                lbl_ppm2.Visible = true;
                grpBxMortParams.Visible = false;
                return;
            }
            grpBxMortParams.Visible = true;
            lblActPulseRate.Visible = false;
            lbl_ppm2.Visible = false;
            numericUpDownActPulseRate.Visible = false;
        }

        private void numericUpDownPulseRate_Click(object sender, EventArgs e)
        {
            if (chkBxMortEnabled.Checked || chkBxPosActEnabled.Checked)
            {
                // Capping the default at 125 keeps its double, 250, within the 254 maximum of both
                // rate boxes. Example: 140 becomes 125 and both rates become 250.
                if (numericUpDownPulseRate.Value >= 125)
                {
                    numericUpDownPulseRate.Value = 125;
                }
                numericUpDownActPulseRate.Value = numericUpDownPulseRate.Value * 2;
                numericUpDownMortPulseRate.Value = numericUpDownPulseRate.Value * 2;
            }
        }

        /// <summary>
        /// Maps a code onto the group whose list in listCodeGroups_SelectedIndexChanged holds it:
        /// 7, 25 and 27 to 49 give B, 50 to 74 give C, 10 and 76 to 99 give D, and anything else,
        /// such as 26 or 75, gives A. The int cast drops any fraction, so 49.9 counts as 49.
        /// </summary>
        private string getCodeGroup(decimal code)
        {
            int value = (int)code;
            if (value == 7 || value == 25 || (value >= 27 && value <= 49))
            {
                return "B";
            }
            if (value >= 50 && value <= 74)
            {
                return "C";
            }
            if (value == 10 || (value >= 76 && value <= 99))
            {
                return "D";
            }
            return "A";
        }

        /// <summary>
        /// Replaces the whole code list, then selects the given default; each caller passes a
        /// default taken from its own list.
        /// </summary>
        private void fillCodes(string[] codes, string selected)
        {
            listCodes.Items.Clear();
            foreach (string code in codes)
            {
                listCodes.Items.Add(code);
            }
            listCodes.SelectedItem = selected;
        }

        /// <summary>
        /// Each group lists 25 codes, and the four lists together hold every code from 0 to 99
        /// exactly once, matching getCodeGroup. Any text other than A to D leaves listCodes
        /// unchanged.
        /// </summary>
        private void listCodeGroups_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (listCodeGroups.Text)
            {
                case "A":
                    fillCodes(new string[] {
                        "0", "1", "2", "3", "4", "5", "6", "26", "12", "9", "75", "11", "8",
                        "13", "14", "15", "16", "17", "18", "19", "20", "21", "22", "23", "24" }, "12");
                    break;
                case "B":
                    fillCodes(new string[] {
                        "48", "49", "25", "7", "27", "28", "29", "30", "31", "32", "33", "34", "35",
                        "36", "37", "38", "39", "40", "41", "42", "43", "44", "45", "46", "47" }, "7");
                    break;
                case "C":
                    fillCodes(new string[] {
                        "72", "71", "74", "73", "50", "51", "52", "53", "54", "55", "56", "57", "58",
                        "59", "60", "61", "62", "63", "64", "65", "66", "67", "68", "69", "70" }, "50");
                    break;
                case "D":
                    fillCodes(new string[] {
                        "95", "94", "97", "96", "99", "98", "10", "76", "77", "78", "79", "80", "81",
                        "82", "83", "84", "85", "86", "87", "88", "89", "90", "91", "92", "93" }, "10");
                    break;
            }
        }

        private void chkBxCodedPulsesEnabled_MouseClick(object sender, MouseEventArgs e)
        {
            // As with the other check boxes, view mode undoes the click that has already toggled
            // the box.
            if (!bEdit)
            {
                chkBxCodedPulsesEnabled.Checked = !chkBxCodedPulsesEnabled.Checked;
                return;
            }

            if (chkBxCodedPulsesEnabled.Checked)
            {
                lblDefPulseRate.Visible = true;
                lblDefPulseRate.Text = "Coded Pulse Id:";
                lbl_ppm3.Visible = false;
                lblPulseWidth.Visible = true;
                lblPulseWidth.Text = "Code Group:";
                lbl_ms.Visible = false;
                listCodeGroups.Visible = true;
                listCodes.Visible = true;
                txtBxPulseWidth.Visible = false;
                grpBxMortParams.Visible = true;
                grpBxPosParams.Visible = false;
                lblMortPulseRate.Visible = false;
                numericUpDownMortPulseRate.Visible = false;
                lbl_ppm1.Visible = false;
                // The code index is set before the group. If the group changes to A, the refill
                // selects "12"; if it was already A, index 8 of that list is "12". Both paths end
                // on code 12 in group A.
                listCodes.SelectedIndex = 8;
                listCodeGroups.SelectedIndex = 0;
                // Without an activity sensor both parameter groups are hidden again after being
                // shown above.
                if (!Schedules.bActivitySensor)
                {
                    grpBxPosParams.Visible = false;
                    grpBxMortParams.Visible = false;
                }
                return;
            }

            lblDefPulseRate.Visible = true;
            lblDefPulseRate.Text = "Default Pulse Rate:";
            lbl_ppm3.Visible = true;
            lblPulseWidth.Visible = true;
            lblPulseWidth.Text = "Pulse Width:";
            lbl_ms.Visible = true;
            listCodeGroups.Visible = false;
            listCodes.Visible = false;
            txtBxPulseWidth.Visible = true;
            // Non-coded layout: the mortality rate row shows only if mortality is checked, the
            // activity group only for factory use with mortality unchecked, and a checked activity
            // box hides the mortality group.
            if (Schedules.bActivitySensor)
            {
                lblMortPulseRate.Visible = false;
                numericUpDownMortPulseRate.Visible = false;
                grpBxMortParams.Visible = true;
                if (bFactory)
                {
                    grpBxPosParams.Visible = true;
                }
                lbl_ppm1.Visible = false;
                if (chkBxMortEnabled.Checked)
                {
                    grpBxPosParams.Visible = false;
                    lblMortPulseRate.Visible = true;
                    numericUpDownMortPulseRate.Visible = true;
                    lbl_ppm1.Visible = true;
                }
                if (chkBxPosActEnabled.Checked)
                {
                    grpBxMortParams.Visible = false;
                }
            }
            else
            {
                grpBxPosParams.Visible = false;
                grpBxMortParams.Visible = false;
            }
        }
    }
}
