/*
 * Edits two hourly measurement schedules in a WinForms dialog and hands them back through public
 * fields. The caller fills the hour bits, the two intervals and bEdit before showing the form. On
 * Load, UpdateASchedule and UpdateBSchedule decode each 24-bit mask into a mode (all day, part
 * time or off) and a Start/Stop pair, and fixScreen shows the controls that mode uses. After that,
 * the mode lists and the Start/Stop boxes rewrite the shared bit fields directly as they change,
 * while the intervals are copied from their boxes only when OK is clicked. An event-trigger check
 * box reshapes Schedule A and hides Schedule B.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GALVEFEN;
using GALVEFEN.Configuarations;
using ArchiveTagConfig = GALVEFEN.Configuarations.ArchiveTagConfig;

namespace GALVEFEN.TagReader
{
	/// <summary>
	/// Dialog for two hourly measurement schedules, A and B. Each schedule is held as 24 hour bits
	/// plus an interval in seconds, and the caller reads them back from the public fields after the
	/// dialog closes.
	/// </summary>
	public class frmSensor : Form
	{
		/// <summary>
		/// Designer container that owns the tooltip; Dispose releases it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private Button btnOk;

		private Button btnCancel;

		public TextBox txtBxA;

		public TextBox txtBxB;

		private ToolTip toolTip1;

		public CheckBox chkBxEventTrigA;

		public ArchiveTagConfig.tSTATIC_CONFIG Schedules;

		/// <summary>
		/// Read in Load: true enables every input and shows the event-trigger box, false leaves
		/// both schedules shown but disabled.
		/// </summary>
		public bool bEdit;

		public int iStartA;

		public int iEndDurA;

		public int iStartB;

		public int iEndDurB;

		public Label lblHrsA;

		public Label lblDescriptA;

		public Label lblIntA;

		public Label lblEndDurA;

		public Label lblStart_TrigA;

		public NumericUpDown numericUpDnStopA;

		public NumericUpDown numericUpDnStartA;

		public GroupBox grpBxSchedA;

		public GroupBox grpBxSchedB;

		public Label lblHrsB;

		public Label lblDescriptB;

		public Label lblIntB;

		public Label lblEndDurB;

		public Label lblStart_TrigB;

		public int iSensorNumber;

		public Label lblSecsA;

		public Label lblSecsB;

		public NumericUpDown numericUpDnStopB;

		public NumericUpDown numericUpDnIntA;

		public NumericUpDown numericUpDnIntB;

		public NumericUpDown numericUpDnStartB;

		public ListBox listBxOnOffA;

		public ListBox listBxOnOffB;

		/// <summary>
		/// Bit i is on when the sensor measures during hour i, for i from 0 to 23. The start/stop
		/// boxes, the mode list and fixScreen all rewrite these bits, so the last handler to fire
		/// decides the result.
		/// </summary>
		public ArchiveTagConfig.tBits bMeasOnHourA;

		/// <summary>
		/// Hour mask for Schedule B, kept by the same rules as bMeasOnHourA.
		/// </summary>
		public ArchiveTagConfig.tBits bMeasOnHourB;

		/// <summary>
		/// Must lie in 60..3600 before Load runs, because UpdateASchedule assigns it to a
		/// NumericUpDown with those limits, and an out-of-range value throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public UInt16 usMeasIntA;

		/// <summary>
		/// Interval for Schedule B, with the same 60..3600 limit before Load; it is read back from
		/// its box on OK.
		/// </summary>
		public UInt16 usMeasIntB;

		/// <summary>
		/// Releases the designer container, and the tooltip with it, only on an explicit dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. The interval boxes allow 60..3600 in steps of 60 and start at 180. The
		/// Start and Stop boxes allow 0..23, with Start at 0 and Stop at 23. The Cancel button is
		/// hidden, and Load is wired to frmSensor_Load. Each Stop box gets its value before its
		/// ValueChanged handler is attached, so no bits change during construction. Both lists
		/// start with no selection, so fixScreen changes nothing until a mode is chosen.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSensor));
			grpBxSchedA = new GroupBox();
			listBxOnOffA = new ListBox();
			numericUpDnIntA = new NumericUpDown();
			lblSecsA = new Label();
			numericUpDnStopA = new NumericUpDown();
			numericUpDnStartA = new NumericUpDown();
			txtBxA = new TextBox();
			lblHrsA = new Label();
			lblDescriptA = new Label();
			lblIntA = new Label();
			lblEndDurA = new Label();
			lblStart_TrigA = new Label();
			chkBxEventTrigA = new CheckBox();
			grpBxSchedB = new GroupBox();
			listBxOnOffB = new ListBox();
			numericUpDnStartB = new NumericUpDown();
			numericUpDnIntB = new NumericUpDown();
			numericUpDnStopB = new NumericUpDown();
			lblSecsB = new Label();
			txtBxB = new TextBox();
			lblHrsB = new Label();
			lblDescriptB = new Label();
			lblIntB = new Label();
			lblEndDurB = new Label();
			lblStart_TrigB = new Label();
			btnOk = new Button();
			btnCancel = new Button();
			toolTip1 = new ToolTip(components);
			grpBxSchedA.SuspendLayout();
			numericUpDnIntA.BeginInit();
			numericUpDnStopA.BeginInit();
			numericUpDnStartA.BeginInit();
			grpBxSchedB.SuspendLayout();
			numericUpDnStartB.BeginInit();
			numericUpDnIntB.BeginInit();
			numericUpDnStopB.BeginInit();
			SuspendLayout();
			grpBxSchedA.Controls.Add(listBxOnOffA);
			grpBxSchedA.Controls.Add(numericUpDnIntA);
			grpBxSchedA.Controls.Add(lblSecsA);
			grpBxSchedA.Controls.Add(numericUpDnStopA);
			grpBxSchedA.Controls.Add(numericUpDnStartA);
			grpBxSchedA.Controls.Add(txtBxA);
			grpBxSchedA.Controls.Add(lblHrsA);
			grpBxSchedA.Controls.Add(lblDescriptA);
			grpBxSchedA.Controls.Add(lblIntA);
			grpBxSchedA.Controls.Add(lblEndDurA);
			grpBxSchedA.Controls.Add(lblStart_TrigA);
			grpBxSchedA.ForeColor = Color.Orange;
			grpBxSchedA.Location = new Point(12, 26);
			grpBxSchedA.Name = "grpBxSchedA";
			grpBxSchedA.Size = new Size(379, 234);
			grpBxSchedA.TabIndex = 0;
			grpBxSchedA.TabStop = false;
			grpBxSchedA.Text = "Schedule A";
			listBxOnOffA.BackColor = Color.Black;
			listBxOnOffA.ForeColor = Color.Yellow;
			listBxOnOffA.FormattingEnabled = true;
			listBxOnOffA.ItemHeight = 19;
			listBxOnOffA.Items.AddRange(new object[]
			{
				"On 24 hrs",
				"On Part Time",
				"Off"
			});
			listBxOnOffA.Location = new Point(10, 42);
			listBxOnOffA.Name = "listBxOnOffA";
			listBxOnOffA.Size = new Size(168, 23);
			listBxOnOffA.TabIndex = 18;
			listBxOnOffA.SelectedIndexChanged += new EventHandler(listBxOnOffA_SelectedIndexChanged);
			numericUpDnIntA.BackColor = Color.Black;
			numericUpDnIntA.ForeColor = Color.Lime;
			numericUpDnIntA.Increment = new decimal(new int[]
			{
				60,
				0,
				0,
				0
			});
			numericUpDnIntA.Location = new Point(146, 87);
			numericUpDnIntA.Maximum = new decimal(new int[]
			{
				3600,
				0,
				0,
				0
			});
			numericUpDnIntA.Minimum = new decimal(new int[]
			{
				60,
				0,
				0,
				0
			});
			numericUpDnIntA.Name = "numericUpDnIntA";
			numericUpDnIntA.Size = new Size(95, 26);
			numericUpDnIntA.TabIndex = 16;
			numericUpDnIntA.ThousandsSeparator = true;
			numericUpDnIntA.Value = new decimal(new int[]
			{
				180,
				0,
				0,
				0
			});
			lblSecsA.AutoSize = true;
			lblSecsA.ForeColor = Color.Yellow;
			lblSecsA.Location = new Point(311, 93);
			lblSecsA.Name = "lblSecsA";
			lblSecsA.Size = new Size(45, 19);
			lblSecsA.TabIndex = 15;
			lblSecsA.Text = "secs";
			numericUpDnStopA.BackColor = Color.Black;
			numericUpDnStopA.ForeColor = Color.Lime;
			numericUpDnStopA.Location = new Point(146, 174);
			numericUpDnStopA.Maximum = new decimal(new int[]
			{
				23,
				0,
				0,
				0
			});
			numericUpDnStopA.Name = "numericUpDnStopA";
			numericUpDnStopA.Size = new Size(63, 26);
			numericUpDnStopA.TabIndex = 13;
			numericUpDnStopA.Value = new decimal(new int[]
			{
				23,
				0,
				0,
				0
			});
			numericUpDnStopA.ValueChanged += new EventHandler(numericUpDnStopA_ValueChanged);
			numericUpDnStartA.BackColor = Color.Black;
			numericUpDnStartA.ForeColor = Color.Lime;
			numericUpDnStartA.Location = new Point(146, 136);
			numericUpDnStartA.Maximum = new decimal(new int[]
			{
				23,
				0,
				0,
				0
			});
			numericUpDnStartA.Name = "numericUpDnStartA";
			numericUpDnStartA.Size = new Size(63, 26);
			numericUpDnStartA.TabIndex = 12;
			numericUpDnStartA.ValueChanged += new EventHandler(numericUpDnStartA_ValueChanged);
			txtBxA.BackColor = Color.Black;
			txtBxA.ForeColor = Color.Lime;
			txtBxA.Location = new Point(215, 135);
			txtBxA.Name = "txtBxA";
			txtBxA.Size = new Size(90, 26);
			txtBxA.TabIndex = 11;
			lblHrsA.AutoSize = true;
			lblHrsA.ForeColor = Color.Yellow;
			lblHrsA.Location = new Point(311, 176);
			lblHrsA.Name = "lblHrsA";
			lblHrsA.Size = new Size(34, 19);
			lblHrsA.TabIndex = 8;
			lblHrsA.Text = "hrs";
			lblDescriptA.AutoSize = true;
			lblDescriptA.ForeColor = Color.Yellow;
			lblDescriptA.Location = new Point(311, 138);
			lblDescriptA.Name = "lblDescriptA";
			lblDescriptA.Size = new Size(34, 19);
			lblDescriptA.TabIndex = 7;
			lblDescriptA.Text = "hrs";
			lblIntA.AutoSize = true;
			lblIntA.ForeColor = Color.Yellow;
			lblIntA.Location = new Point(6, 87);
			lblIntA.Name = "lblIntA";
			lblIntA.Size = new Size(71, 19);
			lblIntA.TabIndex = 6;
			lblIntA.Text = "Interval:";
			lblEndDurA.AutoSize = true;
			lblEndDurA.ForeColor = Color.Yellow;
			lblEndDurA.Location = new Point(6, 176);
			lblEndDurA.Name = "lblEndDurA";
			lblEndDurA.Size = new Size(81, 19);
			lblEndDurA.TabIndex = 5;
			lblEndDurA.Text = "Duration:";
			lblStart_TrigA.AutoSize = true;
			lblStart_TrigA.ForeColor = Color.Yellow;
			lblStart_TrigA.Location = new Point(6, 138);
			lblStart_TrigA.Name = "lblStart_TrigA";
			lblStart_TrigA.Size = new Size(115, 19);
			lblStart_TrigA.TabIndex = 4;
			lblStart_TrigA.Text = "Trigger Value:";
			chkBxEventTrigA.AutoSize = true;
			chkBxEventTrigA.ForeColor = Color.Cyan;
			chkBxEventTrigA.Location = new Point(22, 284);
			chkBxEventTrigA.Name = "chkBxEventTrigA";
			chkBxEventTrigA.Size = new Size(130, 23);
			chkBxEventTrigA.TabIndex = 0;
			chkBxEventTrigA.Text = "Event Trigger";
			chkBxEventTrigA.UseVisualStyleBackColor = true;
			chkBxEventTrigA.CheckedChanged += new EventHandler(chkBxEventTrigA_CheckedChanged);
			grpBxSchedB.Controls.Add(listBxOnOffB);
			grpBxSchedB.Controls.Add(numericUpDnStartB);
			grpBxSchedB.Controls.Add(numericUpDnIntB);
			grpBxSchedB.Controls.Add(numericUpDnStopB);
			grpBxSchedB.Controls.Add(lblSecsB);
			grpBxSchedB.Controls.Add(txtBxB);
			grpBxSchedB.Controls.Add(lblHrsB);
			grpBxSchedB.Controls.Add(lblDescriptB);
			grpBxSchedB.Controls.Add(lblIntB);
			grpBxSchedB.Controls.Add(lblEndDurB);
			grpBxSchedB.Controls.Add(lblStart_TrigB);
			grpBxSchedB.ForeColor = Color.Orange;
			grpBxSchedB.Location = new Point(420, 26);
			grpBxSchedB.Name = "grpBxSchedB";
			grpBxSchedB.Size = new Size(379, 234);
			grpBxSchedB.TabIndex = 1;
			grpBxSchedB.TabStop = false;
			grpBxSchedB.Text = "Schedule B";
			listBxOnOffB.BackColor = Color.Black;
			listBxOnOffB.ForeColor = Color.Yellow;
			listBxOnOffB.FormattingEnabled = true;
			listBxOnOffB.ItemHeight = 19;
			listBxOnOffB.Items.AddRange(new object[]
			{
				"On 24 hrs",
				"On Part Time",
				"Off"
			});
			listBxOnOffB.Location = new Point(11, 42);
			listBxOnOffB.Name = "listBxOnOffB";
			listBxOnOffB.Size = new Size(168, 23);
			listBxOnOffB.TabIndex = 20;
			listBxOnOffB.SelectedIndexChanged += new EventHandler(listBxOnOffB_SelectedIndexChanged);
			numericUpDnStartB.BackColor = Color.Black;
			numericUpDnStartB.ForeColor = Color.Lime;
			numericUpDnStartB.Location = new Point(147, 135);
			numericUpDnStartB.Maximum = new decimal(new int[]
			{
				23,
				0,
				0,
				0
			});
			numericUpDnStartB.Name = "numericUpDnStartB";
			numericUpDnStartB.Size = new Size(63, 26);
			numericUpDnStartB.TabIndex = 19;
			numericUpDnStartB.ValueChanged += new EventHandler(numericUpDnStartB_ValueChanged);
			numericUpDnIntB.BackColor = Color.Black;
			numericUpDnIntB.ForeColor = Color.Lime;
			numericUpDnIntB.Increment = new decimal(new int[]
			{
				60,
				0,
				0,
				0
			});
			numericUpDnIntB.Location = new Point(147, 87);
			numericUpDnIntB.Maximum = new decimal(new int[]
			{
				3600,
				0,
				0,
				0
			});
			numericUpDnIntB.Minimum = new decimal(new int[]
			{
				60,
				0,
				0,
				0
			});
			numericUpDnIntB.Name = "numericUpDnIntB";
			numericUpDnIntB.Size = new Size(95, 26);
			numericUpDnIntB.TabIndex = 18;
			numericUpDnIntB.ThousandsSeparator = true;
			numericUpDnIntB.Value = new decimal(new int[]
			{
				180,
				0,
				0,
				0
			});
			numericUpDnStopB.BackColor = Color.Black;
			numericUpDnStopB.ForeColor = Color.Lime;
			numericUpDnStopB.Location = new Point(147, 173);
			numericUpDnStopB.Maximum = new decimal(new int[]
			{
				23,
				0,
				0,
				0
			});
			numericUpDnStopB.Name = "numericUpDnStopB";
			numericUpDnStopB.Size = new Size(63, 26);
			numericUpDnStopB.TabIndex = 17;
			numericUpDnStopB.Value = new decimal(new int[]
			{
				23,
				0,
				0,
				0
			});
			numericUpDnStopB.ValueChanged += new EventHandler(numericUpDnStopB_ValueChanged);
			lblSecsB.AutoSize = true;
			lblSecsB.ForeColor = Color.Yellow;
			lblSecsB.Location = new Point(308, 93);
			lblSecsB.Name = "lblSecsB";
			lblSecsB.Size = new Size(45, 19);
			lblSecsB.TabIndex = 16;
			lblSecsB.Text = "secs";
			txtBxB.BackColor = Color.Black;
			txtBxB.ForeColor = Color.Lime;
			txtBxB.Location = new Point(216, 135);
			txtBxB.Name = "txtBxB";
			txtBxB.Size = new Size(90, 26);
			txtBxB.TabIndex = 11;
			lblHrsB.AutoSize = true;
			lblHrsB.ForeColor = Color.Yellow;
			lblHrsB.Location = new Point(308, 176);
			lblHrsB.Name = "lblHrsB";
			lblHrsB.Size = new Size(34, 19);
			lblHrsB.TabIndex = 8;
			lblHrsB.Text = "hrs";
			lblDescriptB.AutoSize = true;
			lblDescriptB.ForeColor = Color.Yellow;
			lblDescriptB.Location = new Point(308, 138);
			lblDescriptB.Name = "lblDescriptB";
			lblDescriptB.Size = new Size(34, 19);
			lblDescriptB.TabIndex = 7;
			lblDescriptB.Text = "hrs";
			lblIntB.AutoSize = true;
			lblIntB.ForeColor = Color.Yellow;
			lblIntB.Location = new Point(7, 90);
			lblIntB.Name = "lblIntB";
			lblIntB.Size = new Size(71, 19);
			lblIntB.TabIndex = 6;
			lblIntB.Text = "Interval:";
			lblEndDurB.AutoSize = true;
			lblEndDurB.ForeColor = Color.Yellow;
			lblEndDurB.Location = new Point(7, 176);
			lblEndDurB.Name = "lblEndDurB";
			lblEndDurB.Size = new Size(81, 19);
			lblEndDurB.TabIndex = 5;
			lblEndDurB.Text = "Duration:";
			lblStart_TrigB.AutoSize = true;
			lblStart_TrigB.ForeColor = Color.Yellow;
			lblStart_TrigB.Location = new Point(7, 138);
			lblStart_TrigB.Name = "lblStart_TrigB";
			lblStart_TrigB.Size = new Size(115, 19);
			lblStart_TrigB.TabIndex = 4;
			lblStart_TrigB.Text = "Trigger Value:";
			btnOk.BackColor = Color.Lime;
			btnOk.ForeColor = Color.Black;
			btnOk.Location = new Point(227, 329);
			btnOk.Name = "btnOk";
			btnOk.Size = new Size(120, 30);
			btnOk.TabIndex = 2;
			btnOk.Text = "OK";
			btnOk.UseVisualStyleBackColor = false;
			btnOk.Click += new EventHandler(btnOk_Click);
			btnCancel.BackColor = Color.Red;
			btnCancel.ForeColor = Color.Black;
			btnCancel.Location = new Point(450, 329);
			btnCancel.Name = "btnCancel";
			btnCancel.Size = new Size(120, 30);
			btnCancel.TabIndex = 3;
			btnCancel.Text = "Cancel";
			btnCancel.UseVisualStyleBackColor = false;
			btnCancel.Visible = false;
			btnCancel.Click += new EventHandler(btnCancel_Click);
			AutoScaleDimensions = new SizeF(10f, 19f);
			AutoScaleMode = AutoScaleMode.Font;
			BackColor = Color.Black;
			ClientSize = new Size(811, 371);
			Controls.Add(btnCancel);
			Controls.Add(btnOk);
			Controls.Add(grpBxSchedB);
			Controls.Add(grpBxSchedA);
			Controls.Add(chkBxEventTrigA);
			Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
			ForeColor = Color.Yellow;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Icon = (Icon)resources.GetObject("$this.Icon");
			Margin = new Padding(4);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "frmSensor";
			Text = "Sensor: 1";
			Load += new EventHandler(frmSensor_Load);
			grpBxSchedA.ResumeLayout(false);
			grpBxSchedA.PerformLayout();
			numericUpDnIntA.EndInit();
			numericUpDnStopA.EndInit();
			numericUpDnStartA.EndInit();
			grpBxSchedB.ResumeLayout(false);
			grpBxSchedB.PerformLayout();
			numericUpDnStartB.EndInit();
			numericUpDnIntB.EndInit();
			numericUpDnStopB.EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		/// <summary>
		/// The designer sets the event-trigger captions. These lines replace them with the schedule
		/// captions that the dialog starts in.
		/// </summary>
		public frmSensor()
		{
			// Must come first, because every control field is null until the designer code creates
			// it.
			InitializeComponent();
			lblStart_TrigA.Text = "Start:";
			lblStart_TrigB.Text = "Start:";
			lblEndDurA.Text = "Stop:";
			lblEndDurB.Text = "Stop:";
			txtBxA.Visible = false;
			txtBxB.Visible = false;
			// A new CheckBox is already unchecked, so this raises no CheckedChanged and the
			// trigger layout is not applied.
			chkBxEventTrigA.Checked = false;
			toolTip1.IsBalloon = true;
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// The numeric box is limited to 60..3600 seconds in steps of 60, so the cast to UInt16
			// never overflows.
			usMeasIntA = (UInt16)numericUpDnIntA.Value;
			usMeasIntB = (UInt16)numericUpDnIntB.Value;
			// The hour bits need no copying here, because the list and Start/Stop handlers have
			// already written them into the public fields during editing.
			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Leaves the interval fields as the caller set them; the hour bits keep whatever the
			// handlers already wrote.
			Close();
		}

		/// <summary>
		/// Event-trigger mode forces Schedule A to "On 24 hrs" (index 0). Through fixScreen, that
		/// sets all 24 A bits on and hides Schedule B.
		/// </summary>
		private void chkBxEventTrigA_CheckedChanged(object sender, EventArgs e)
		{
			if (chkBxEventTrigA.Checked)
			{
				// Selecting index 0 runs the list handler and fixScreen first. The visibility
				// lines below must come after it, because fixScreen hides the Stop box and the
				// captions that trigger mode reuses.
				listBxOnOffA.SelectedIndex = 0;
				grpBxSchedA.Text = "";
				lblStart_TrigA.Text = "Trigger Value:";
				lblEndDurA.Text = "Duration:";
				lblDescriptA.Text = "";
				grpBxSchedB.Visible = false;
				lblDescriptA.Visible = true;
				lblEndDurA.Visible = true;
				lblHrsA.Visible = true;
				lblStart_TrigA.Visible = true;
				listBxOnOffA.Visible = false;
				// The Stop box now stands for Duration, but its ValueChanged handler still runs,
				// so changing it rebuilds the A bits as the range from the hidden Start value up
				// to this number.
				numericUpDnStopA.Visible = true;
				numericUpDnStartA.Visible = false;
				txtBxA.Visible = true;
				return;
			}
			// Leaving trigger mode restores the captions and hides the Start/Stop row, but it does
			// not call fixScreen. The list, which was hidden in trigger mode, still reads index 0,
			// and the A bits stay as they were last written.
			grpBxSchedA.Text = "Schedule A";
			lblStart_TrigA.Text = "Start:";
			lblEndDurA.Text = "Stop:";
			numericUpDnStartA.Visible = false;
			lblDescriptA.Text = "hrs";
			grpBxSchedB.Visible = true;
			lblDescriptA.Visible = false;
			lblEndDurA.Visible = false;
			lblHrsA.Visible = false;
			lblStart_TrigA.Visible = false;
			listBxOnOffA.Visible = true;
			numericUpDnStopA.Visible = false;
			txtBxA.Visible = false;
		}

		private void maskedTxtBxStartA_MaskInputRejected(object sender, MaskInputRejectedEventArgs e)
		{
		}

		private void maskedTxtBxStartA_TypeValidationCompleted(object sender, TypeValidationEventArgs e)
		{
			if (iStartA > 23 || !e.IsValidInput)
			{
				toolTip1.ToolTipTitle = "Invalid Time";
				e.Cancel = true;
				return;
			}
			iStartA = (int)e.ReturnValue;
		}

		private void maskTxtBxEndDurA_TypeValidationCompleted(object sender, TypeValidationEventArgs e)
		{
			iEndDurA = (int)e.ReturnValue;
			if (iEndDurA > 23 || !e.IsValidInput)
			{
				toolTip1.ToolTipTitle = "Invalid Time";
				e.Cancel = true;
			}
		}

		private void maskedTxtBxStartB_TypeValidationCompleted(object sender, TypeValidationEventArgs e)
		{
			iStartB = (int)e.ReturnValue / 100;
			if (iStartB > 23 || !e.IsValidInput)
			{
				toolTip1.ToolTipTitle = "Invalid Time";
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Choosing "On Part Time" presets hours 7 to 18 on, with Start 7 and Stop 19. Setting the
		/// two boxes also fires their ValueChanged handlers, which rebuild the same bits.
		/// </summary>
		private void listBxOnOffA_SelectedIndexChanged(object sender, EventArgs e)
		{
			int i;
			int s;
			s = listBxOnOffA.SelectedIndex;
			if (s==1)
			{
				// These loops set the bits directly, because the two box assignments below raise
				// ValueChanged only when a value actually changes. If Start is already 7 and Stop
				// is 19, no handler runs.
				for (i = 0;i<7; i++)
				{
					bMeasOnHourA.Set(i,false);
				}
				for (i = 7; i<19; i++)
				{
					bMeasOnHourA.Set(i,true);
				}
				for (i = 19; i<24; i++)
				{
					bMeasOnHourA.Set(i,false);
				}
				// Start is set before Stop, so the Start handler first sees the old Stop. Example:
				// with Stop at 5, Start 7 briefly gives the wrapped set 0..4 and 7..23, and then
				// Stop 19 rebuilds it as 7..18.
				numericUpDnStartA.Value = 7;
				numericUpDnStopA.Value = 19;
			}
			// Runs for every index, so picking "On 24 hrs" or "Off" sets or clears all 24 bits
			// here.
			fixScreen();
		}

		/// <summary>
		/// The order matters. UpdateXSchedule picks the mode and the hours from the bits first;
		/// fixScreen then shows the matching controls and, for modes 0 and 2, rewrites every bit.
		/// </summary>
		private void frmSensor_Load(object sender, EventArgs e)
		{
			// The two branches differ only in what is enabled or shown. Decoding below runs either
			// way, so a read-only view still shows the stored schedule.
			if (bEdit)
			{
				
				numericUpDnIntA.Enabled = true;
				numericUpDnIntB.Enabled = true;
				numericUpDnStartA.Enabled = true;
				numericUpDnStartB.Enabled = true;
				numericUpDnStopA.Enabled = true;
				numericUpDnStopB.Enabled = true;
				txtBxA.Enabled = true;
				txtBxB.Enabled = true;
				chkBxEventTrigA.Visible = true;
				listBxOnOffA.Enabled = true;
				listBxOnOffB.Enabled = true;
			}
			else
			{
				numericUpDnIntA.Enabled = false;
				numericUpDnIntB.Enabled = false;
				numericUpDnStartA.Enabled = false;
				numericUpDnStartB.Enabled = false;
				numericUpDnStopA.Enabled = false;
				numericUpDnStopB.Enabled = false;
				txtBxA.Enabled = false;
				txtBxB.Enabled = false;
				chkBxEventTrigA.Visible = false;
				listBxOnOffA.Enabled = false;
				listBxOnOffB.Enabled = false;
			}
			UpdateASchedule();
			UpdateBSchedule();
			// For an all-on schedule in either group, the decoder leaves Start at 0 and Stop at 0.
			// Moving Stop from 23 to 0 fires its handler, which clears every bit. This call sees
			// index 0 and sets the bits back on.
			fixScreen();
		}

		/// <summary>
		/// Rebuilds the mode list and the Start/Stop boxes from the A hour bits. s holds the first
		/// on hour plus one, so 0 means no on hour was found yet. g holds the first off hour after
		/// that run. Example: hours 7..18 on gives s=8 and g=19, so Start is 7 and Stop is 19.
		/// Example with a wrapped run: hours 0..5 and 20..23 on gives g=6, then s is moved to 21,
		/// so Start is 20 and Stop is 6.
		/// </summary>
		private void UpdateASchedule()
		{
			
			numericUpDnIntA.Value = usMeasIntA;
			int i;
			int s;
			int g;
			s = 0;
			g = 0;
			// With several separate runs, s ends at the last run's start while g keeps the first
			// run's end. Example: hours 2..3 and 10..11 on give Start 10 and Stop 4, which the
			// handlers then turn into one wrapped range.
			for (i=0;i<24;i++)
			{
				if (bMeasOnHourA.Get(i))
				{
					if (s==0)
					{
						s=i+1;
					}
					else if (g!=0 && !bMeasOnHourA.Get(i-1))
					{
						// An on hour after a gap starts a new run. This lets a run that wraps past
						// midnight be reported by its late start.
						s=i+1;
					}
				}
				else if (s!=0 && g==0)
				{
					// g is set only once, at the first off hour after the first on hour; later
					// gaps do not move it.
					g=i;
				}
			}
			// No hour on means "Off". s is forced to 1 so that Start shows 0.
			if (s==0)
			{
				s=1;
				// g is still 0, so Start and Stop both end at 0. The handlers read that equal pair
				// as all hours off, which matches this mode.
				listBxOnOffA.SelectedIndex = 2;
			}
			else if (g==0)
			{
				// On from hour 0 with no off hour means all 24 hours. A run that starts later and
				// lasts to hour 23 counts as part time, with Stop 0.
				if (s == 1)
				{
					listBxOnOffA.SelectedIndex = 0;
				}
				else
				{
					listBxOnOffA.SelectedIndex = 1;
				}
			}
			else
			{
				listBxOnOffA.SelectedIndex = 1;
			}
			// Setting SelectedIndex above can fire the list handler, which presets 7..19. These
			// two assignments then overwrite the preset, and their ValueChanged handlers rebuild
			// the bits from the decoded Start and Stop.
			numericUpDnStopA.Value = g;
			numericUpDnStartA.Value = s-1;
		}

		/// <summary>
		/// Same decoding as UpdateASchedule, applied to the B bits.
		/// </summary>
		private void UpdateBSchedule()
		{
			numericUpDnIntB.Value = usMeasIntB;
			int i;
			int s;
			int g;
			s = 0;
			g = 0;

			for (i=0;i<24;i++)
			{
				if (bMeasOnHourB.Get(i))
				{
					if (s==0)
					{
						s=i+1;
					}
					else if (g!=0 && !bMeasOnHourB.Get(i-1))
					{
						s=i+1;
					}
				}
				else if (s!=0 && g==0)
				{
					g=i;
				}
			}
			
			if (s==0)
			{
				s=1;
				listBxOnOffB.SelectedIndex = 2;
			}
				
			else if (g==0)
			{
				if (s == 1)
				{
					listBxOnOffB.SelectedIndex = 0;
				}
				else
				{
					listBxOnOffB.SelectedIndex = 1;
				}
			}
			else
			{
				listBxOnOffB.SelectedIndex = 1;
			}
			// As in UpdateASchedule, Stop is set before Start. Each assignment that changes a
			// value fires a handler, which rebuilds the B bits from both boxes.
			numericUpDnStopB.Value = g;
			numericUpDnStartB.Value = s - 1;
		}

		/// <summary>
		/// Shows only the controls that the chosen mode uses. "On 24 hrs" sets all bits on and
		/// "Off" clears them all. Part time leaves the bits as the Start/Stop handlers set them. No
		/// selection (-1) changes nothing.
		/// </summary>
		private void fixScreen()
		{
			// Both lists are handled on every call, so a change to either list also reapplies the
			// other schedule. With B changed, an A list at index 0 or 2 sets or clears all A bits
			// again.
			int i;
			switch(listBxOnOffA.SelectedIndex)
			{
				case 0:
					lblStart_TrigA.Visible = false;
					lblDescriptA.Visible = false;
					lblEndDurA.Visible = false;
					lblHrsA.Visible = false;
					lblIntA.Visible = true;
					lblSecsA.Visible = true;
					numericUpDnIntA.Visible = true;
					numericUpDnStartA.Visible = false;
					numericUpDnStopA.Visible = false;
					for (i = 0; i<24; i++)
					{
						bMeasOnHourA.Set(i,true);
					}
					break;
				case 1:
					lblStart_TrigA.Visible = true;
					lblDescriptA.Visible = true;
					lblEndDurA.Visible = true;
					lblHrsA.Visible = true;
					lblIntA.Visible = true;
					lblSecsA.Visible = true;
					numericUpDnIntA.Visible = true;
					numericUpDnStartA.Visible = true;
					numericUpDnStopA.Visible = true;
					break;
				case 2:
					lblStart_TrigA.Visible = false;
					lblDescriptA.Visible = false;
					lblEndDurA.Visible = false;
					lblHrsA.Visible = false;
					lblIntA.Visible = false;
					lblSecsA.Visible = false;
					numericUpDnIntA.Visible = false;
					numericUpDnStartA.Visible = false;
					numericUpDnStopA.Visible = false;
					for (i = 0; i<24; i++)
					{
						bMeasOnHourA.Set(i,false);
					}
					break;
				default:
					break;
			}
			switch(listBxOnOffB.SelectedIndex)
			{
				case 0:
					lblStart_TrigB.Visible = false;
					lblDescriptB.Visible = false;
					lblEndDurB.Visible = false;
					lblHrsB.Visible = false;
					lblIntB.Visible = true;
					lblSecsB.Visible = true;
					numericUpDnIntB.Visible = true;
					numericUpDnStartB.Visible = false;
					numericUpDnStopB.Visible = false;
					for (i = 0; i<24; i++)
					{
						bMeasOnHourB.Set(i,true);
					}
					break;
				case 1:
					lblStart_TrigB.Visible = true;
					lblDescriptB.Visible = true;
					lblEndDurB.Visible = true;
					lblHrsB.Visible = true;
					lblIntB.Visible = true;
					lblSecsB.Visible = true;
					numericUpDnIntB.Visible = true;
					numericUpDnStartB.Visible = true;
					numericUpDnStopB.Visible = true;
					break;
				case 2:
					lblStart_TrigB.Visible = false;
					lblDescriptB.Visible = false;
					lblEndDurB.Visible = false;
					lblHrsB.Visible = false;
					lblIntB.Visible = false;
					lblSecsB.Visible = false;
					numericUpDnIntB.Visible = false;
					numericUpDnStartB.Visible = false;
					numericUpDnStopB.Visible = false;
					for (i = 0; i<24; i++)
					{
						bMeasOnHourB.Set(i,false);
					}
					break;
				default:
					break;
			}
		}

		private void listBxOnOffB_SelectedIndexChanged(object sender, EventArgs e)
		{
			int i;
			int s;
			// Mirrors the Schedule A handler on the B bits and boxes, including the 7..18 preset
			// and the Start-before-Stop order. Its fixScreen call also reapplies Schedule A.
			s = listBxOnOffB.SelectedIndex;
			if (s==1)
			{
				for (i = 0;i<7; i++)
				{
					bMeasOnHourB.Set(i,false);
				}
				for (i = 7; i<19; i++)
				{
					bMeasOnHourB.Set(i,true);
				}
				for (i = 19; i<24; i++)
				{
					bMeasOnHourB.Set(i,false);
				}
				numericUpDnStartB.Value = 7;
				numericUpDnStopB.Value = 19;
			}
			fixScreen();
		}

		/// <summary>
		/// Rebuilds the A bits from the half-open range [start, stop). When stop &lt; start, the
		/// range wraps midnight: Start 22 and Stop 6 sets hours 22, 23 and 0..5 on. When the two
		/// are equal, the range is empty and every hour is turned off.
		/// </summary>
		private void numericUpDnStartA_ValueChanged(object sender, EventArgs e)
		{
			int i;
			int stop;
			int start;
			// Both bounds are read from the boxes rather than from sender, so the result depends
			// only on the current pair, not on which box changed.
			stop = (int)numericUpDnStopA.Value;
			start = (int)numericUpDnStartA.Value;
			if (start < stop)
			{
				// Example: Start 7 and Stop 19 turn hours 0..6 off, 7..18 on and 19..23 off.
				for (i = 0; i<start; i++)
				{
					bMeasOnHourA.Set(i,false);
				}
				for (i = start; i<stop; i++)
				{
					bMeasOnHourA.Set(i,true);
				}
				for (i = stop; i<24; i++)
				{
					bMeasOnHourA.Set(i,false);
				}
			}
				
			else if (stop < start)
			{
				for (i = 0; i<stop; i++)
				{
					bMeasOnHourA.Set(i,true);
				}
				for (i = stop; i<start; i++)
				{
					bMeasOnHourA.Set(i,false);
				}
				for (i = start; i<24; i++)
				{
					bMeasOnHourA.Set(i,true);
				}
			}
			else
			{
				// Start 0 with Stop 0 lands here. UpdateASchedule leaves that pair for both "Off"
				// and all-on masks.
				for (i = 0; i<24; i++)
				{
					bMeasOnHourA.Set(i,false);
				}
			}
		}

		/// <summary>
		/// Same range rule as the Start handler. Either box changing must rebuild the whole day,
		/// because the other bound is read back from its box.
		/// </summary>
		private void numericUpDnStopA_ValueChanged(object sender, EventArgs e)
		{
			int i;
			int stop;
			int start;
			// The body repeats the Start handler line for line. A change to the range rule has to
			// be made in all four of these handlers to keep A, B and both boxes in step.
			stop = (int)numericUpDnStopA.Value;
			start = (int)numericUpDnStartA.Value;
			if (start < stop)
			{
				for (i = 0; i<start; i++)
				{
					bMeasOnHourA.Set(i,false);
				}
				for (i = start; i<stop; i++)
				{
					bMeasOnHourA.Set(i,true);
				}
				for (i = stop; i<24; i++)
				{
					bMeasOnHourA.Set(i,false);
				}
			}
				
			else if (stop < start)
			{
				for (i = 0; i<stop; i++)
				{
					bMeasOnHourA.Set(i,true);
				}
				for (i = stop; i<start; i++)
				{
					bMeasOnHourA.Set(i,false);
				}
				for (i = start; i<24; i++)
				{
					bMeasOnHourA.Set(i,true);
				}
			}
			else
			{
				for (i = 0; i<24; i++)
				{
					bMeasOnHourA.Set(i,false);
				}
			}
		}

		/// <summary>
		/// Same range rule as Schedule A, applied to the B bits.
		/// </summary>
		private void numericUpDnStartB_ValueChanged(object sender, EventArgs e)
		{
			int i;
			int stop;
			int start;
			// Only the B boxes and the B bits are involved; Schedule A is untouched.
			stop = (int)numericUpDnStopB.Value;
			start = (int)numericUpDnStartB.Value;
			if (start < stop)
			{
				for (i = 0; i<start; i++)
				{
					bMeasOnHourB.Set(i,false);
				}
				for (i = start; i<stop; i++)
				{
					bMeasOnHourB.Set(i,true);
				}
				for (i = stop; i<24; i++)
				{
					bMeasOnHourB.Set(i,false);
				}
			}
				
			else if (stop < start)
			{
				for (i = 0; i<stop; i++)
				{
					bMeasOnHourB.Set(i,true);
				}
				for (i = stop; i<start; i++)
				{
					bMeasOnHourB.Set(i,false);
				}
				for (i = start; i<24; i++)
				{
					bMeasOnHourB.Set(i,true);
				}
			}
			else
			{
				for (i = 0; i<24; i++)
				{
					bMeasOnHourB.Set(i,false);
				}
			}
		}

		/// <summary>
		/// Same range rule as Schedule A, applied to the B bits.
		/// </summary>
		private void numericUpDnStopB_ValueChanged(object sender, EventArgs e)
		{
			int i;
			int stop;
			int start;
			// Stop 0 with any Start above 0 wraps. Start 20 gives hours 20..23 on and 0..19 off,
			// which is the form UpdateBSchedule produces for a run that ends at hour 23.
			stop = (int)numericUpDnStopB.Value;
			start = (int)numericUpDnStartB.Value;
			if (start < stop)
			{
				for (i = 0; i<start; i++)
				{
					bMeasOnHourB.Set(i,false);
				}
				for (i = start; i<stop; i++)
				{
					bMeasOnHourB.Set(i,true);
				}
				for (i = stop; i<24; i++)
				{
					bMeasOnHourB.Set(i,false);
				}
			}
				
			else if (stop < start)
			{
				for (i = 0; i<stop; i++)
				{
					bMeasOnHourB.Set(i,true);
				}
				for (i = stop; i<start; i++)
				{
					bMeasOnHourB.Set(i,false);
				}
				for (i = start; i<24; i++)
				{
					bMeasOnHourB.Set(i,true);
				}
			}
			else
			{
				for (i = 0; i<24; i++)
				{
					bMeasOnHourB.Set(i,false);
				}
			}
		}
	}
}
