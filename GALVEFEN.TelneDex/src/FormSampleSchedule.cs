/*
 * Edits the sampling-schedule fields of a tag byte image held in m_btTagFile. On load, the form
 * unpacks three things: per-week sampling and A/B flags into a 52-row grid, the start hour and
 * duration of two daily windows into text boxes and two 24-button hour strips, and eight 16-bit
 * intervals into text boxes with enable checkboxes. Grid clicks, hour-button drags and checkbox
 * changes edit only the controls and the grid's DataTable. OK packs everything back into the same
 * array through SaveSampleSchedule and closes only when every field passed its check. The caller
 * must set m_btTagFile and m_bReadOnly before the form loads.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace GALVEFEN.TelneDex
{
	/// <summary>
	/// Summary description for FormSampleSchedule.
	/// </summary>
	public class FormSampleSchedule : System.Windows.Forms.Form
	{
		public string m_sTagFileName;
		/// <summary>
		/// Edited in place. Load reads bytes 50 to 83 and SaveSampleSchedule writes bytes 50 to 96,
		/// so the array must hold at least 97 bytes. Whoever holds a reference to it sees the
		/// packed result after OK.
		/// </summary>
		public byte [] m_btTagFile;
		/// <summary>
		/// Read in Load to lock the controls, and again by the grid and checkbox handlers. It must
		/// be set before the form is shown to take effect.
		/// </summary>
		public bool m_bReadOnly;
		public bool bSampleWeek_loaded;
		/// <summary>
		/// Set by SampleWeekTable. FormatGridCells and the mouse handler index its rows by grid row
		/// number, and SaveSampleSchedule reads all 52 rows back from it.
		/// </summary>
		private DataTable SampleWeekDataTable = null;

		/// <summary>
		/// Loaded from a fixed path when the form is constructed. The Bitmap constructor throws if
		/// that file cannot be read, so the form cannot be created without it.
		/// </summary>
		public  System.Drawing.Bitmap bIconB = new Bitmap( "C:\\Program Files\\Example Vendor, Inc\\GALVEFENReader\\aBselected.bmp" );
		public static string m_strMeas1 = "Temperature";
		public static string m_strMeas2 = "Pressure";
		public System.Drawing.Bitmap bIconA = new Bitmap( "C:\\Program Files\\Example Vendor, Inc\\GALVEFENReader\\Aselected.bmp" );
		/// <summary>
		/// The tab the hour-button handlers consider active. Each drag handler acts only when this
		/// equals its own page, and the tab handler compares against it to skip needless repaints.
		/// </summary>
		private System.Windows.Forms.TabPage m_tabPageCurrent = null;
		/// <summary>
		/// Created on the first paint of the week column and then reused, so a new Font is not
		/// allocated on every cell paint.
		/// </summary>
		private Font fontWeek;

        public static byte m_OnHrAuxA = 0;
        public static byte m_OnHrAuxB = 0;
        public static byte m_OnHrDurationA = 0;
        public static byte m_OnHrDurationB = 0;
        public static byte m_Samp_Aux_Rate_M1_A = 0;
        public static byte m_Samp_Aux_Rate_M2_A = 0;
        public static byte m_Samp_Aux_Rate_M1_B = 0;
        public static byte m_Samp_Aux_Rate_M2_B = 0;
        public static byte m_Samp_Prim_Rate_M1_A = 0;
        public static byte m_Samp_Prim_Rate_M2_A = 0;
        public static byte m_Samp_Prim_Rate_M1_B = 0;
        public static byte m_Samp_Prim_Rate_M2_B = 0;

		private System.Windows.Forms.TabControl tabControlSchedule;
		private System.Windows.Forms.TabPage tabPageB;
		public System.Windows.Forms.DataGrid dataGridSampleWeek;
		private System.Windows.Forms.GroupBox grpBxDailyRate1_A;
		private System.Windows.Forms.GroupBox groupBoxHrBtns_A;
		private System.Windows.Forms.Label lblRate2_A;
		private System.Windows.Forms.Label lblRate1_A;
		private System.Windows.Forms.Label lblDailySched_A;
		private System.Windows.Forms.TabPage tabPageA;
		private System.Windows.Forms.GroupBox grpBxDailyRate2_A;
		private System.Windows.Forms.TextBox txtBxMeas1R1_A;
		private System.Windows.Forms.TextBox txtBxSecMeas1R1_A;
		private System.Windows.Forms.TextBox txtBxMeas1R2_A;
		private System.Windows.Forms.TextBox txtBxSecMeas1R2_A;
		private System.Windows.Forms.CheckBox chckBxMeas1R1_A;
		private System.Windows.Forms.CheckBox chckBxMeas1R2_A;
		private System.Windows.Forms.Label lblSecMeas1R1_A;
		private System.Windows.Forms.Label lblSecMeas1R2_A;
		private System.Windows.Forms.TextBox txtBxMeas2R1_A;
		private System.Windows.Forms.TextBox txtBxMeas2R2_A;
		private System.Windows.Forms.CheckBox chckBxMeas2R1_A;
		private System.Windows.Forms.CheckBox chckBxMeas2R2_A;
		private System.Windows.Forms.Label lblSecMeas2R1_A;
		private System.Windows.Forms.Label lblSecMeas2R2_A;
		private System.Windows.Forms.TextBox txtBxSecMeas2R2_A;
		private System.Windows.Forms.TextBox txtBxStartTime_A;
		private System.Windows.Forms.TextBox txtBxDuration_A;
		private System.Windows.Forms.Label lblStartTime_A;
		private System.Windows.Forms.Label lblDuration_A;
		private System.Windows.Forms.Label lblHrs1_A;

		private System.Windows.Forms.Label lblHrs2_A;
		private System.Windows.Forms.Label lblYellowSamplingB;
		private System.Windows.Forms.Label lblRedSamplingA;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Label lblRate1_B;
		private System.Windows.Forms.Label lblRate2_B;
		private System.Windows.Forms.Label lblDailySched_B;
		private System.Windows.Forms.TextBox txtBxSecMeas2R1_A;
		private System.Windows.Forms.GroupBox grpBxDailyRate2_B;
		private System.Windows.Forms.TextBox txtBxSecMeas2R2_B;
		private System.Windows.Forms.Label lblSecMeas2R2_B;
		private System.Windows.Forms.CheckBox chckBxMeas2R2_B;
		private System.Windows.Forms.TextBox txtBxMeas2R2_B;
		private System.Windows.Forms.Label lblSecMeas1R2_B;
		private System.Windows.Forms.CheckBox chckBxMeas1R2_B;
		private System.Windows.Forms.TextBox txtBxSecMeas1R2_B;
		private System.Windows.Forms.TextBox txtBxMeas1R2_B;
		private System.Windows.Forms.GroupBox grpBxDailyRate1_B;
		private System.Windows.Forms.Label lblHrs2_B;
		private System.Windows.Forms.Label lblHrs1_B;
		private System.Windows.Forms.Label lblDuration_B;
		private System.Windows.Forms.Label lblStartTime_B;
		private System.Windows.Forms.TextBox txtBxDuration_B;
		private System.Windows.Forms.TextBox txtBxStartTime_B;
		private System.Windows.Forms.TextBox txtBxSecMeas2R1_B;
		private System.Windows.Forms.Label lblSecMeas2R1_B;
		private System.Windows.Forms.CheckBox chckBxMeas2R1_B;
		private System.Windows.Forms.TextBox txtBxMeas2R1_B;
		private System.Windows.Forms.Label lblSecMeas1R1_B;
		private System.Windows.Forms.CheckBox chckBxMeas1R1_B;
		private System.Windows.Forms.TextBox txtBxSecMeas1R1_B;
		private System.Windows.Forms.TextBox txtBxMeas1R1_B;
		private System.Windows.Forms.GroupBox grpBxHrBtns_B;
		/// <summary>
		/// Filled in the constructor so that button index j is hour j. The colouring loops assume
		/// this order.
		/// </summary>
		private HrsButtonArray hrsArrayA;
		private HrsButtonArray hrsArrayB;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormSampleSchedule()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Each array gets exactly 24 buttons, indexed by hour 0-23. The colouring and load
			// loops index them up to 23.
			hrsArrayA = new HrsButtonArray(this);
			for(int i = 0; i < 24; i++)
			{
				hrsArrayA.AddNewButton();
				groupBoxHrBtns_A.Controls.Add(hrsArrayA[i]);
			}
			// Press sets the start hour, moving previews the window in yellow, and release writes
			// the duration and repaints. Each handler first checks m_tabPageCurrent.
			hrsArrayA.ButtonDown +=new HrsButtonDownEventHandler(hrsArrayA_ButtonDown);
			hrsArrayA.ButtonUp +=new HrsButtonUpEventHandler(hrsArrayA_ButtonUp);
			hrsArrayA.ButtonMove +=new HrsButtonMoveEventHandler(hrsArrayA_ButtonMove);

			hrsArrayB = new HrsButtonArray(this);
			for(int i = 0; i < 24; i++)
			{
				hrsArrayB.AddNewButton();
				// Tab B's strip is built the same way as tab A's, in its own group box.
				grpBxHrBtns_B.Controls.Add(hrsArrayB[i]);
			}
			hrsArrayB.ButtonDown +=new HrsButtonDownEventHandler(hrsArrayB_ButtonDown);
			hrsArrayB.ButtonUp +=new HrsButtonUpEventHandler(hrsArrayB_ButtonUp);
			hrsArrayB.ButtonMove +=new HrsButtonMoveEventHandler(hrsArrayB_ButtonMove);


		}


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormSampleSchedule));
            this.dataGridSampleWeek = new System.Windows.Forms.DataGrid();
            this.tabControlSchedule = new System.Windows.Forms.TabControl();
            this.tabPageA = new System.Windows.Forms.TabPage();
            this.grpBxDailyRate2_A = new System.Windows.Forms.GroupBox();
            this.txtBxSecMeas2R2_A = new System.Windows.Forms.TextBox();
            this.lblSecMeas2R2_A = new System.Windows.Forms.Label();
            this.chckBxMeas2R2_A = new System.Windows.Forms.CheckBox();
            this.txtBxMeas2R2_A = new System.Windows.Forms.TextBox();
            this.lblSecMeas1R2_A = new System.Windows.Forms.Label();
            this.chckBxMeas1R2_A = new System.Windows.Forms.CheckBox();
            this.txtBxSecMeas1R2_A = new System.Windows.Forms.TextBox();
            this.txtBxMeas1R2_A = new System.Windows.Forms.TextBox();
            this.grpBxDailyRate1_A = new System.Windows.Forms.GroupBox();
            this.lblHrs2_A = new System.Windows.Forms.Label();
            this.lblHrs1_A = new System.Windows.Forms.Label();
            this.lblDuration_A = new System.Windows.Forms.Label();
            this.lblStartTime_A = new System.Windows.Forms.Label();
            this.txtBxDuration_A = new System.Windows.Forms.TextBox();
            this.txtBxStartTime_A = new System.Windows.Forms.TextBox();
            this.txtBxSecMeas2R1_A = new System.Windows.Forms.TextBox();
            this.lblSecMeas2R1_A = new System.Windows.Forms.Label();
            this.chckBxMeas2R1_A = new System.Windows.Forms.CheckBox();
            this.txtBxMeas2R1_A = new System.Windows.Forms.TextBox();
            this.lblSecMeas1R1_A = new System.Windows.Forms.Label();
            this.chckBxMeas1R1_A = new System.Windows.Forms.CheckBox();
            this.txtBxSecMeas1R1_A = new System.Windows.Forms.TextBox();
            this.txtBxMeas1R1_A = new System.Windows.Forms.TextBox();
            this.groupBoxHrBtns_A = new System.Windows.Forms.GroupBox();
            this.lblRate2_A = new System.Windows.Forms.Label();
            this.lblRate1_A = new System.Windows.Forms.Label();
            this.lblDailySched_A = new System.Windows.Forms.Label();
            this.tabPageB = new System.Windows.Forms.TabPage();
            this.grpBxDailyRate2_B = new System.Windows.Forms.GroupBox();
            this.txtBxSecMeas2R2_B = new System.Windows.Forms.TextBox();
            this.lblSecMeas2R2_B = new System.Windows.Forms.Label();
            this.chckBxMeas2R2_B = new System.Windows.Forms.CheckBox();
            this.txtBxMeas2R2_B = new System.Windows.Forms.TextBox();
            this.lblSecMeas1R2_B = new System.Windows.Forms.Label();
            this.chckBxMeas1R2_B = new System.Windows.Forms.CheckBox();
            this.txtBxSecMeas1R2_B = new System.Windows.Forms.TextBox();
            this.txtBxMeas1R2_B = new System.Windows.Forms.TextBox();
            this.grpBxDailyRate1_B = new System.Windows.Forms.GroupBox();
            this.lblHrs2_B = new System.Windows.Forms.Label();
            this.lblHrs1_B = new System.Windows.Forms.Label();
            this.lblDuration_B = new System.Windows.Forms.Label();
            this.lblStartTime_B = new System.Windows.Forms.Label();
            this.txtBxDuration_B = new System.Windows.Forms.TextBox();
            this.txtBxStartTime_B = new System.Windows.Forms.TextBox();
            this.txtBxSecMeas2R1_B = new System.Windows.Forms.TextBox();
            this.lblSecMeas2R1_B = new System.Windows.Forms.Label();
            this.chckBxMeas2R1_B = new System.Windows.Forms.CheckBox();
            this.txtBxMeas2R1_B = new System.Windows.Forms.TextBox();
            this.lblSecMeas1R1_B = new System.Windows.Forms.Label();
            this.chckBxMeas1R1_B = new System.Windows.Forms.CheckBox();
            this.txtBxSecMeas1R1_B = new System.Windows.Forms.TextBox();
            this.txtBxMeas1R1_B = new System.Windows.Forms.TextBox();
            this.grpBxHrBtns_B = new System.Windows.Forms.GroupBox();
            this.lblRate1_B = new System.Windows.Forms.Label();
            this.lblRate2_B = new System.Windows.Forms.Label();
            this.lblDailySched_B = new System.Windows.Forms.Label();
            this.lblYellowSamplingB = new System.Windows.Forms.Label();
            this.lblRedSamplingA = new System.Windows.Forms.Label();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSampleWeek)).BeginInit();
            this.tabControlSchedule.SuspendLayout();
            this.tabPageA.SuspendLayout();
            this.grpBxDailyRate2_A.SuspendLayout();
            this.grpBxDailyRate1_A.SuspendLayout();
            this.tabPageB.SuspendLayout();
            this.grpBxDailyRate2_B.SuspendLayout();
            this.grpBxDailyRate1_B.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridSampleWeek
            // 
            this.dataGridSampleWeek.AllowSorting = false;
            this.dataGridSampleWeek.AlternatingBackColor = System.Drawing.Color.Silver;
            this.dataGridSampleWeek.BackColor = System.Drawing.Color.Silver;
            this.dataGridSampleWeek.BackgroundColor = System.Drawing.Color.Gray;
            this.dataGridSampleWeek.CaptionForeColor = System.Drawing.Color.Silver;
            this.dataGridSampleWeek.DataMember = "";
            this.dataGridSampleWeek.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dataGridSampleWeek.GridLineColor = System.Drawing.SystemColors.ControlText;
            this.dataGridSampleWeek.HeaderBackColor = System.Drawing.Color.Silver;
            this.dataGridSampleWeek.HeaderFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dataGridSampleWeek.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridSampleWeek.Location = new System.Drawing.Point(8, 8);
            this.dataGridSampleWeek.Name = "dataGridSampleWeek";
            this.dataGridSampleWeek.ParentRowsBackColor = System.Drawing.Color.Silver;
            this.dataGridSampleWeek.ParentRowsVisible = false;
            this.dataGridSampleWeek.PreferredColumnWidth = 40;
            this.dataGridSampleWeek.PreferredRowHeight = 34;
            this.dataGridSampleWeek.RowHeadersVisible = false;
            this.dataGridSampleWeek.RowHeaderWidth = 5;
            this.dataGridSampleWeek.SelectionForeColor = System.Drawing.Color.Silver;
            this.dataGridSampleWeek.Size = new System.Drawing.Size(400, 408);
            this.dataGridSampleWeek.TabIndex = 1;
            this.dataGridSampleWeek.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridSampleWeek_MouseDown);
            this.dataGridSampleWeek.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridSampleWeek_MouseUp);
            // 
            // tabControlSchedule
            // 
            this.tabControlSchedule.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tabControlSchedule.Controls.Add(this.tabPageA);
            this.tabControlSchedule.Controls.Add(this.tabPageB);
            this.tabControlSchedule.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.tabControlSchedule.ItemSize = new System.Drawing.Size(79, 24);
            this.tabControlSchedule.Location = new System.Drawing.Point(408, 32);
            this.tabControlSchedule.Name = "tabControlSchedule";
            this.tabControlSchedule.SelectedIndex = 0;
            this.tabControlSchedule.Size = new System.Drawing.Size(480, 448);
            this.tabControlSchedule.TabIndex = 4;
            this.tabControlSchedule.SelectedIndexChanged += new System.EventHandler(this.tabControlSchedule_Click);
            // 
            // tabPageA
            // 
            this.tabPageA.BackColor = System.Drawing.Color.Silver;
            this.tabPageA.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabPageA.Controls.Add(this.grpBxDailyRate2_A);
            this.tabPageA.Controls.Add(this.grpBxDailyRate1_A);
            this.tabPageA.Controls.Add(this.groupBoxHrBtns_A);
            this.tabPageA.Controls.Add(this.lblRate2_A);
            this.tabPageA.Controls.Add(this.lblRate1_A);
            this.tabPageA.Controls.Add(this.lblDailySched_A);
            this.tabPageA.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.tabPageA.Location = new System.Drawing.Point(4, 28);
            this.tabPageA.Name = "tabPageA";
            this.tabPageA.Size = new System.Drawing.Size(472, 416);
            this.tabPageA.TabIndex = 0;
            this.tabPageA.Text = "Schedule A";
            // 
            // grpBxDailyRate2_A
            // 
            this.grpBxDailyRate2_A.Controls.Add(this.txtBxSecMeas2R2_A);
            this.grpBxDailyRate2_A.Controls.Add(this.lblSecMeas2R2_A);
            this.grpBxDailyRate2_A.Controls.Add(this.chckBxMeas2R2_A);
            this.grpBxDailyRate2_A.Controls.Add(this.txtBxMeas2R2_A);
            this.grpBxDailyRate2_A.Controls.Add(this.lblSecMeas1R2_A);
            this.grpBxDailyRate2_A.Controls.Add(this.chckBxMeas1R2_A);
            this.grpBxDailyRate2_A.Controls.Add(this.txtBxSecMeas1R2_A);
            this.grpBxDailyRate2_A.Controls.Add(this.txtBxMeas1R2_A);
            this.grpBxDailyRate2_A.Location = new System.Drawing.Point(248, 88);
            this.grpBxDailyRate2_A.Name = "grpBxDailyRate2_A";
            this.grpBxDailyRate2_A.Size = new System.Drawing.Size(210, 200);
            this.grpBxDailyRate2_A.TabIndex = 14;
            this.grpBxDailyRate2_A.TabStop = false;
            this.grpBxDailyRate2_A.Text = "Daily Rate 2";
            this.grpBxDailyRate2_A.ForeColor = System.Drawing.Color.Orange;
            // 
            // txtBxSecMeas2R2_A
            // 
            this.txtBxSecMeas2R2_A.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtBxSecMeas2R2_A.Location = new System.Drawing.Point(16, 160);
            this.txtBxSecMeas2R2_A.Name = "txtBxSecMeas2R2_A";
            this.txtBxSecMeas2R2_A.Size = new System.Drawing.Size(64, 22);
            this.txtBxSecMeas2R2_A.TabIndex = 7;
            this.txtBxSecMeas2R2_A.Text = "180";
            // 
            // lblSecMeas2R2_A
            // 
            this.lblSecMeas2R2_A.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblSecMeas2R2_A.Location = new System.Drawing.Point(88, 160);
            this.lblSecMeas2R2_A.Name = "lblSecMeas2R2_A";
            this.lblSecMeas2R2_A.Size = new System.Drawing.Size(72, 23);
            this.lblSecMeas2R2_A.TabIndex = 6;
            this.lblSecMeas2R2_A.Text = "Seconds";
            // 
            // chckBxMeas2R2_A
            // 
            this.chckBxMeas2R2_A.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.chckBxMeas2R2_A.Location = new System.Drawing.Point(16, 136);
            this.chckBxMeas2R2_A.Name = "chckBxMeas2R2_A";
            this.chckBxMeas2R2_A.TabIndex = 5;
            this.chckBxMeas2R2_A.Text = "Enabled";
            this.chckBxMeas2R2_A.CheckedChanged += new System.EventHandler(this.chckBxMeas2R2_A_CheckedChanged);
            // 
            // txtBxMeas2R2_A
            // 
            this.txtBxMeas2R2_A.BackColor = System.Drawing.Color.Silver;
            this.txtBxMeas2R2_A.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtBxMeas2R2_A.Location = new System.Drawing.Point(16, 112);
            this.txtBxMeas2R2_A.Name = "txtBxMeas2R2_A";
            this.txtBxMeas2R2_A.Size = new System.Drawing.Size(176, 22);
            this.txtBxMeas2R2_A.TabIndex = 4;
            this.txtBxMeas2R2_A.Text = "Pressure Rate:";
            this.txtBxMeas2R2_A.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblSecMeas1R2_A
            // 
            this.lblSecMeas1R2_A.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblSecMeas1R2_A.Location = new System.Drawing.Point(88, 72);
            this.lblSecMeas1R2_A.Name = "lblSecMeas1R2_A";
            this.lblSecMeas1R2_A.TabIndex = 3;
            this.lblSecMeas1R2_A.Text = "Seconds";
            // 
            // chckBxMeas1R2_A
            // 
            this.chckBxMeas1R2_A.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.chckBxMeas1R2_A.Location = new System.Drawing.Point(16, 48);
            this.chckBxMeas1R2_A.Name = "chckBxMeas1R2_A";
            this.chckBxMeas1R2_A.Size = new System.Drawing.Size(88, 24);
            this.chckBxMeas1R2_A.TabIndex = 2;
            this.chckBxMeas1R2_A.Text = "Enabled";
            this.chckBxMeas1R2_A.CheckedChanged += new System.EventHandler(this.chckBxMeas1R2_A_CheckedChanged);
            // 
            // txtBxSecMeas1R2_A
            // 
            this.txtBxSecMeas1R2_A.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtBxSecMeas1R2_A.Location = new System.Drawing.Point(16, 72);
            this.txtBxSecMeas1R2_A.Name = "txtBxSecMeas1R2_A";
            this.txtBxSecMeas1R2_A.Size = new System.Drawing.Size(64, 22);
            this.txtBxSecMeas1R2_A.TabIndex = 1;
            this.txtBxSecMeas1R2_A.Text = "180";
            // 
            // txtBxMeas1R2_A
            // 
            this.txtBxMeas1R2_A.BackColor = System.Drawing.Color.Silver;
            this.txtBxMeas1R2_A.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtBxMeas1R2_A.Location = new System.Drawing.Point(16, 24);
            this.txtBxMeas1R2_A.Name = "txtBxMeas1R2_A";
            this.txtBxMeas1R2_A.Size = new System.Drawing.Size(176, 22);
            this.txtBxMeas1R2_A.TabIndex = 0;
            this.txtBxMeas1R2_A.Text = "Temperature Rate:";
            this.txtBxMeas1R2_A.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // grpBxDailyRate1_A
            // 
            this.grpBxDailyRate1_A.BackColor = System.Drawing.Color.Silver;
            this.grpBxDailyRate1_A.Controls.Add(this.lblHrs2_A);
            this.grpBxDailyRate1_A.Controls.Add(this.lblHrs1_A);
            this.grpBxDailyRate1_A.Controls.Add(this.lblDuration_A);
            this.grpBxDailyRate1_A.Controls.Add(this.lblStartTime_A);
            this.grpBxDailyRate1_A.Controls.Add(this.txtBxDuration_A);
            this.grpBxDailyRate1_A.Controls.Add(this.txtBxStartTime_A);
            this.grpBxDailyRate1_A.Controls.Add(this.txtBxSecMeas2R1_A);
            this.grpBxDailyRate1_A.Controls.Add(this.lblSecMeas2R1_A);
            this.grpBxDailyRate1_A.Controls.Add(this.chckBxMeas2R1_A);
            this.grpBxDailyRate1_A.Controls.Add(this.txtBxMeas2R1_A);
            this.grpBxDailyRate1_A.Controls.Add(this.lblSecMeas1R1_A);
            this.grpBxDailyRate1_A.Controls.Add(this.chckBxMeas1R1_A);
            this.grpBxDailyRate1_A.Controls.Add(this.txtBxSecMeas1R1_A);
            this.grpBxDailyRate1_A.Controls.Add(this.txtBxMeas1R1_A);
            this.grpBxDailyRate1_A.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.grpBxDailyRate1_A.Location = new System.Drawing.Point(8, 88);
            this.grpBxDailyRate1_A.Name = "grpBxDailyRate1_A";
            this.grpBxDailyRate1_A.Size = new System.Drawing.Size(210, 312);
            this.grpBxDailyRate1_A.TabIndex = 13;
            this.grpBxDailyRate1_A.TabStop = false;
            this.grpBxDailyRate1_A.Text = "Daily Rate 1";
            this.grpBxDailyRate1_A.ForeColor = System.Drawing.Color.Orange;
            // 
            // lblHrs2_A
            // 
            this.lblHrs2_A.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblHrs2_A.Location = new System.Drawing.Point(128, 272);
            this.lblHrs2_A.Name = "lblHrs2_A";
            this.lblHrs2_A.Size = new System.Drawing.Size(50, 23);
            this.lblHrs2_A.TabIndex = 13;
            this.lblHrs2_A.Text = "Hrs";
            // 
            // lblHrs1_A
            // 
            this.lblHrs1_A.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblHrs1_A.Location = new System.Drawing.Point(128, 248);
            this.lblHrs1_A.Name = "lblHrs1_A";
            this.lblHrs1_A.Size = new System.Drawing.Size(50, 23);
            this.lblHrs1_A.TabIndex = 12;
            this.lblHrs1_A.Text = "Hrs";
            // 
            // lblDuration_A
            // 
            this.lblDuration_A.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblDuration_A.Location = new System.Drawing.Point(16, 272);
            this.lblDuration_A.Name = "lblDuration_A";
            this.lblDuration_A.Size = new System.Drawing.Size(64, 23);
            this.lblDuration_A.TabIndex = 11;
            this.lblDuration_A.Text = "Duration:";
            // 
            // lblStartTime_A
            // 
            this.lblStartTime_A.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblStartTime_A.Location = new System.Drawing.Point(16, 248);
            this.lblStartTime_A.Name = "lblStartTime_A";
            this.lblStartTime_A.Size = new System.Drawing.Size(72, 23);
            this.lblStartTime_A.TabIndex = 10;
            this.lblStartTime_A.Text = "Start:";
            // 
            // txtBxDuration_A
            // 
            this.txtBxDuration_A.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtBxDuration_A.Location = new System.Drawing.Point(88, 272);
            this.txtBxDuration_A.Name = "txtBxDuration_A";
            this.txtBxDuration_A.Size = new System.Drawing.Size(32, 22);
            this.txtBxDuration_A.TabIndex = 9;
            this.txtBxDuration_A.Text = "24";
            // 
            // txtBxStartTime_A
            // 
            this.txtBxStartTime_A.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtBxStartTime_A.Location = new System.Drawing.Point(88, 248);
            this.txtBxStartTime_A.Name = "txtBxStartTime_A";
            this.txtBxStartTime_A.Size = new System.Drawing.Size(32, 22);
            this.txtBxStartTime_A.TabIndex = 8;
            this.txtBxStartTime_A.Text = "0";
            // 
            // txtBxSecMeas2R1_A
            // 
            this.txtBxSecMeas2R1_A.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtBxSecMeas2R1_A.Location = new System.Drawing.Point(16, 160);
            this.txtBxSecMeas2R1_A.Name = "txtBxSecMeas2R1_A";
            this.txtBxSecMeas2R1_A.Size = new System.Drawing.Size(64, 22);
            this.txtBxSecMeas2R1_A.TabIndex = 7;
            this.txtBxSecMeas2R1_A.Text = "180";
            // 
            // lblSecMeas2R1_A
            // 
            this.lblSecMeas2R1_A.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblSecMeas2R1_A.Location = new System.Drawing.Point(88, 160);
            this.lblSecMeas2R1_A.Name = "lblSecMeas2R1_A";
            this.lblSecMeas2R1_A.Size = new System.Drawing.Size(64, 23);
            this.lblSecMeas2R1_A.TabIndex = 6;
            this.lblSecMeas2R1_A.Text = "Seconds";
            // 
            // chckBxMeas2R1_A
            // 
            this.chckBxMeas2R1_A.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.chckBxMeas2R1_A.Location = new System.Drawing.Point(16, 136);
            this.chckBxMeas2R1_A.Name = "chckBxMeas2R1_A";
            this.chckBxMeas2R1_A.Size = new System.Drawing.Size(80, 24);
            this.chckBxMeas2R1_A.TabIndex = 5;
            this.chckBxMeas2R1_A.Text = "Enabled";
            this.chckBxMeas2R1_A.CheckedChanged += new System.EventHandler(this.chckBxMeas2R1_A_CheckedChanged);
            // 
            // txtBxMeas2R1_A
            // 
            this.txtBxMeas2R1_A.BackColor = System.Drawing.Color.Silver;
            this.txtBxMeas2R1_A.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtBxMeas2R1_A.Location = new System.Drawing.Point(16, 112);
            this.txtBxMeas2R1_A.Name = "txtBxMeas2R1_A";
            this.txtBxMeas2R1_A.Size = new System.Drawing.Size(176, 22);
            this.txtBxMeas2R1_A.TabIndex = 4;
            this.txtBxMeas2R1_A.Text = "Pressure Rate:";
            this.txtBxMeas2R1_A.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblSecMeas1R1_A
            // 
            this.lblSecMeas1R1_A.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblSecMeas1R1_A.Location = new System.Drawing.Point(88, 72);
            this.lblSecMeas1R1_A.Name = "lblSecMeas1R1_A";
            this.lblSecMeas1R1_A.Size = new System.Drawing.Size(64, 23);
            this.lblSecMeas1R1_A.TabIndex = 3;
            this.lblSecMeas1R1_A.Text = "Seconds";
            // 
            // chckBxMeas1R1_A
            // 
            this.chckBxMeas1R1_A.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.chckBxMeas1R1_A.Location = new System.Drawing.Point(16, 48);
            this.chckBxMeas1R1_A.Name = "chckBxMeas1R1_A";
            this.chckBxMeas1R1_A.TabIndex = 2;
            this.chckBxMeas1R1_A.Text = "Enabled";
            this.chckBxMeas1R1_A.CheckedChanged += new System.EventHandler(this.chckBxMeas1R1_A_CheckedChanged);
            // 
            // txtBxSecMeas1R1_A
            // 
            this.txtBxSecMeas1R1_A.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtBxSecMeas1R1_A.Location = new System.Drawing.Point(16, 72);
            this.txtBxSecMeas1R1_A.Name = "txtBxSecMeas1R1_A";
            this.txtBxSecMeas1R1_A.Size = new System.Drawing.Size(64, 22);
            this.txtBxSecMeas1R1_A.TabIndex = 1;
            this.txtBxSecMeas1R1_A.Text = "180";
            // 
            // txtBxMeas1R1_A
            // 
            this.txtBxMeas1R1_A.BackColor = System.Drawing.Color.Silver;
            this.txtBxMeas1R1_A.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtBxMeas1R1_A.Location = new System.Drawing.Point(16, 24);
            this.txtBxMeas1R1_A.Name = "txtBxMeas1R1_A";
            this.txtBxMeas1R1_A.Size = new System.Drawing.Size(176, 22);
            this.txtBxMeas1R1_A.TabIndex = 0;
            this.txtBxMeas1R1_A.Text = "Temperature Rate:";
            this.txtBxMeas1R1_A.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // groupBoxHrBtns_A
            // 
            this.groupBoxHrBtns_A.BackColor = System.Drawing.Color.Silver;
            this.groupBoxHrBtns_A.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.groupBoxHrBtns_A.Location = new System.Drawing.Point(4, 40);
            this.groupBoxHrBtns_A.Name = "groupBoxHrBtns_A";
            this.groupBoxHrBtns_A.Size = new System.Drawing.Size(460, 32);
            this.groupBoxHrBtns_A.TabIndex = 12;
            this.groupBoxHrBtns_A.TabStop = false;
            // 
            // lblRate2_A
            // 
            this.lblRate2_A.BackColor = System.Drawing.Color.Silver;
            this.lblRate2_A.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblRate2_A.ForeColor = System.Drawing.Color.Blue;
            this.lblRate2_A.Location = new System.Drawing.Point(240, 16);
            this.lblRate2_A.Name = "lblRate2_A";
            this.lblRate2_A.Size = new System.Drawing.Size(106, 23);
            this.lblRate2_A.TabIndex = 3;
            this.lblRate2_A.Text = "Daily Rate 2";
            // 
            // lblRate1_A
            // 
            this.lblRate1_A.BackColor = System.Drawing.Color.Silver;
            this.lblRate1_A.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblRate1_A.ForeColor = System.Drawing.Color.Fuchsia;
            this.lblRate1_A.Location = new System.Drawing.Point(136, 17);
            this.lblRate1_A.Name = "lblRate1_A";
            this.lblRate1_A.Size = new System.Drawing.Size(88, 23);
            this.lblRate1_A.TabIndex = 2;
            this.lblRate1_A.Text = "Daily Rate 1";
            // 
            // lblDailySched_A
            // 
            this.lblDailySched_A.BackColor = System.Drawing.Color.Silver;
            this.lblDailySched_A.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblDailySched_A.Location = new System.Drawing.Point(8, 16);
            this.lblDailySched_A.Name = "lblDailySched_A";
            this.lblDailySched_A.Size = new System.Drawing.Size(112, 23);
            this.lblDailySched_A.TabIndex = 1;
            this.lblDailySched_A.Text = "Daily Schedule:";
            // 
            // tabPageB
            // 
            this.tabPageB.BackColor = System.Drawing.Color.Silver;
            this.tabPageB.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabPageB.Controls.Add(this.grpBxDailyRate2_B);
            this.tabPageB.Controls.Add(this.grpBxDailyRate1_B);
            this.tabPageB.Controls.Add(this.grpBxHrBtns_B);
            this.tabPageB.Controls.Add(this.lblRate1_B);
            this.tabPageB.Controls.Add(this.lblRate2_B);
            this.tabPageB.Controls.Add(this.lblDailySched_B);
            this.tabPageB.Location = new System.Drawing.Point(4, 28);
            this.tabPageB.Name = "tabPageB";
            this.tabPageB.Size = new System.Drawing.Size(472, 416);
            this.tabPageB.TabIndex = 1;
            this.tabPageB.Text = "Schedule B";
            this.tabPageB.Visible = false;
            // 
            // grpBxDailyRate2_B
            // 
            this.grpBxDailyRate2_B.Controls.Add(this.txtBxSecMeas2R2_B);
            this.grpBxDailyRate2_B.Controls.Add(this.lblSecMeas2R2_B);
            this.grpBxDailyRate2_B.Controls.Add(this.chckBxMeas2R2_B);
            this.grpBxDailyRate2_B.Controls.Add(this.txtBxMeas2R2_B);
            this.grpBxDailyRate2_B.Controls.Add(this.lblSecMeas1R2_B);
            this.grpBxDailyRate2_B.Controls.Add(this.chckBxMeas1R2_B);
            this.grpBxDailyRate2_B.Controls.Add(this.txtBxSecMeas1R2_B);
            this.grpBxDailyRate2_B.Controls.Add(this.txtBxMeas1R2_B);
            this.grpBxDailyRate2_B.Location = new System.Drawing.Point(248, 86);
            this.grpBxDailyRate2_B.Name = "grpBxDailyRate2_B";
            this.grpBxDailyRate2_B.Size = new System.Drawing.Size(210, 200);
            this.grpBxDailyRate2_B.TabIndex = 20;
            this.grpBxDailyRate2_B.TabStop = false;
            this.grpBxDailyRate2_B.Text = "Daily Rate 2";
            this.grpBxDailyRate2_B.ForeColor = System.Drawing.Color.Orange;
            // 
            // txtBxSecMeas2R2_B
            // 
            this.txtBxSecMeas2R2_B.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtBxSecMeas2R2_B.Location = new System.Drawing.Point(16, 160);
            this.txtBxSecMeas2R2_B.Name = "txtBxSecMeas2R2_B";
            this.txtBxSecMeas2R2_B.Size = new System.Drawing.Size(64, 22);
            this.txtBxSecMeas2R2_B.TabIndex = 7;
            this.txtBxSecMeas2R2_B.Text = "180";
            // 
            // lblSecMeas2R2_B
            // 
            this.lblSecMeas2R2_B.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblSecMeas2R2_B.Location = new System.Drawing.Point(88, 160);
            this.lblSecMeas2R2_B.Name = "lblSecMeas2R2_B";
            this.lblSecMeas2R2_B.Size = new System.Drawing.Size(72, 23);
            this.lblSecMeas2R2_B.TabIndex = 6;
            this.lblSecMeas2R2_B.Text = "Seconds";
            // 
            // chckBxMeas2R2_B
            // 
            this.chckBxMeas2R2_B.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.chckBxMeas2R2_B.Location = new System.Drawing.Point(16, 136);
            this.chckBxMeas2R2_B.Name = "chckBxMeas2R2_B";
            this.chckBxMeas2R2_B.TabIndex = 5;
            this.chckBxMeas2R2_B.Text = "Enabled";
            this.chckBxMeas2R2_B.CheckedChanged += new System.EventHandler(this.chckBxMeas2R2_B_CheckedChanged);
            // 
            // txtBxMeas2R2_B
            // 
            this.txtBxMeas2R2_B.BackColor = System.Drawing.Color.Silver;
            this.txtBxMeas2R2_B.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtBxMeas2R2_B.Location = new System.Drawing.Point(16, 112);
            this.txtBxMeas2R2_B.Name = "txtBxMeas2R2_B";
            this.txtBxMeas2R2_B.Size = new System.Drawing.Size(176, 22);
            this.txtBxMeas2R2_B.TabIndex = 4;
            this.txtBxMeas2R2_B.Text = "Pressure Rate:";
            this.txtBxMeas2R2_B.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblSecMeas1R2_B
            // 
            this.lblSecMeas1R2_B.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblSecMeas1R2_B.Location = new System.Drawing.Point(88, 72);
            this.lblSecMeas1R2_B.Name = "lblSecMeas1R2_B";
            this.lblSecMeas1R2_B.TabIndex = 3;
            this.lblSecMeas1R2_B.Text = "Seconds";
            // 
            // chckBxMeas1R2_B
            // 
            this.chckBxMeas1R2_B.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.chckBxMeas1R2_B.Location = new System.Drawing.Point(16, 48);
            this.chckBxMeas1R2_B.Name = "chckBxMeas1R2_B";
            this.chckBxMeas1R2_B.Size = new System.Drawing.Size(88, 24);
            this.chckBxMeas1R2_B.TabIndex = 2;
            this.chckBxMeas1R2_B.Text = "Enabled";
            this.chckBxMeas1R2_B.CheckedChanged += new System.EventHandler(this.chckBxMeas1R2_B_CheckedChanged);
            // 
            // txtBxSecMeas1R2_B
            // 
            this.txtBxSecMeas1R2_B.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtBxSecMeas1R2_B.Location = new System.Drawing.Point(16, 72);
            this.txtBxSecMeas1R2_B.Name = "txtBxSecMeas1R2_B";
            this.txtBxSecMeas1R2_B.Size = new System.Drawing.Size(64, 22);
            this.txtBxSecMeas1R2_B.TabIndex = 1;
            this.txtBxSecMeas1R2_B.Text = "180";
            // 
            // txtBxMeas1R2_B
            // 
            this.txtBxMeas1R2_B.BackColor = System.Drawing.Color.Silver;
            this.txtBxMeas1R2_B.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtBxMeas1R2_B.Location = new System.Drawing.Point(16, 24);
            this.txtBxMeas1R2_B.Name = "txtBxMeas1R2_B";
            this.txtBxMeas1R2_B.Size = new System.Drawing.Size(176, 22);
            this.txtBxMeas1R2_B.TabIndex = 0;
            this.txtBxMeas1R2_B.Text = "Temperature Rate:";
            this.txtBxMeas1R2_B.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // grpBxDailyRate1_B
            // 
            this.grpBxDailyRate1_B.BackColor = System.Drawing.Color.Silver;
            this.grpBxDailyRate1_B.Controls.Add(this.lblHrs2_B);
            this.grpBxDailyRate1_B.Controls.Add(this.lblHrs1_B);
            this.grpBxDailyRate1_B.Controls.Add(this.lblDuration_B);
            this.grpBxDailyRate1_B.Controls.Add(this.lblStartTime_B);
            this.grpBxDailyRate1_B.Controls.Add(this.txtBxDuration_B);
            this.grpBxDailyRate1_B.Controls.Add(this.txtBxStartTime_B);
            this.grpBxDailyRate1_B.Controls.Add(this.txtBxSecMeas2R1_B);
            this.grpBxDailyRate1_B.Controls.Add(this.lblSecMeas2R1_B);
            this.grpBxDailyRate1_B.Controls.Add(this.chckBxMeas2R1_B);
            this.grpBxDailyRate1_B.Controls.Add(this.txtBxMeas2R1_B);
            this.grpBxDailyRate1_B.Controls.Add(this.lblSecMeas1R1_B);
            this.grpBxDailyRate1_B.Controls.Add(this.chckBxMeas1R1_B);
            this.grpBxDailyRate1_B.Controls.Add(this.txtBxSecMeas1R1_B);
            this.grpBxDailyRate1_B.Controls.Add(this.txtBxMeas1R1_B);
            this.grpBxDailyRate1_B.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.grpBxDailyRate1_B.Location = new System.Drawing.Point(8, 86);
            this.grpBxDailyRate1_B.Name = "grpBxDailyRate1_B";
            this.grpBxDailyRate1_B.Size = new System.Drawing.Size(210, 312);
            this.grpBxDailyRate1_B.TabIndex = 19;
            this.grpBxDailyRate1_B.TabStop = false;
            this.grpBxDailyRate1_B.Text = "Daily Rate 1";
            this.grpBxDailyRate1_B.ForeColor = System.Drawing.Color.Orange;
            // 
            // lblHrs2_B
            // 
            this.lblHrs2_B.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblHrs2_B.Location = new System.Drawing.Point(128, 272);
            this.lblHrs2_B.Name = "lblHrs2_B";
            this.lblHrs2_B.Size = new System.Drawing.Size(50, 23);
            this.lblHrs2_B.TabIndex = 13;
            this.lblHrs2_B.Text = "Hrs";
            // 
            // lblHrs1_B
            // 
            this.lblHrs1_B.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblHrs1_B.Location = new System.Drawing.Point(128, 248);
            this.lblHrs1_B.Name = "lblHrs1_B";
            this.lblHrs1_B.Size = new System.Drawing.Size(50, 23);
            this.lblHrs1_B.TabIndex = 12;
            this.lblHrs1_B.Text = "Hrs";
            // 
            // lblDuration_B
            // 
            this.lblDuration_B.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblDuration_B.Location = new System.Drawing.Point(16, 272);
            this.lblDuration_B.Name = "lblDuration_B";
            this.lblDuration_B.Size = new System.Drawing.Size(64, 23);
            this.lblDuration_B.TabIndex = 11;
            this.lblDuration_B.Text = "Duration:";
            // 
            // lblStartTime_B
            // 
            this.lblStartTime_B.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblStartTime_B.Location = new System.Drawing.Point(16, 248);
            this.lblStartTime_B.Name = "lblStartTime_B";
            this.lblStartTime_B.Size = new System.Drawing.Size(72, 23);
            this.lblStartTime_B.TabIndex = 10;
            this.lblStartTime_B.Text = "Start:";
            // 
            // txtBxDuration_B
            // 
            this.txtBxDuration_B.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtBxDuration_B.Location = new System.Drawing.Point(88, 272);
            this.txtBxDuration_B.Name = "txtBxDuration_B";
            this.txtBxDuration_B.Size = new System.Drawing.Size(32, 22);
            this.txtBxDuration_B.TabIndex = 9;
            this.txtBxDuration_B.Text = "24";
            // 
            // txtBxStartTime_B
            // 
            this.txtBxStartTime_B.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtBxStartTime_B.Location = new System.Drawing.Point(88, 248);
            this.txtBxStartTime_B.Name = "txtBxStartTime_B";
            this.txtBxStartTime_B.Size = new System.Drawing.Size(32, 22);
            this.txtBxStartTime_B.TabIndex = 8;
            this.txtBxStartTime_B.Text = "0";
            // 
            // txtBxSecMeas2R1_B
            // 
            this.txtBxSecMeas2R1_B.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtBxSecMeas2R1_B.Location = new System.Drawing.Point(16, 160);
            this.txtBxSecMeas2R1_B.Name = "txtBxSecMeas2R1_B";
            this.txtBxSecMeas2R1_B.Size = new System.Drawing.Size(64, 22);
            this.txtBxSecMeas2R1_B.TabIndex = 7;
            this.txtBxSecMeas2R1_B.Text = "180";
            // 
            // lblSecMeas2R1_B
            // 
            this.lblSecMeas2R1_B.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblSecMeas2R1_B.Location = new System.Drawing.Point(88, 160);
            this.lblSecMeas2R1_B.Name = "lblSecMeas2R1_B";
            this.lblSecMeas2R1_B.Size = new System.Drawing.Size(64, 23);
            this.lblSecMeas2R1_B.TabIndex = 6;
            this.lblSecMeas2R1_B.Text = "Seconds";
            // 
            // chckBxMeas2R1_B
            // 
            this.chckBxMeas2R1_B.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.chckBxMeas2R1_B.Location = new System.Drawing.Point(16, 136);
            this.chckBxMeas2R1_B.Name = "chckBxMeas2R1_B";
            this.chckBxMeas2R1_B.Size = new System.Drawing.Size(80, 24);
            this.chckBxMeas2R1_B.TabIndex = 5;
            this.chckBxMeas2R1_B.Text = "Enabled";
            this.chckBxMeas2R1_B.CheckedChanged += new System.EventHandler(this.chckBxMeas2R1_B_CheckedChanged);
            // 
            // txtBxMeas2R1_B
            // 
            this.txtBxMeas2R1_B.BackColor = System.Drawing.Color.Silver;
            this.txtBxMeas2R1_B.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtBxMeas2R1_B.Location = new System.Drawing.Point(16, 112);
            this.txtBxMeas2R1_B.Name = "txtBxMeas2R1_B";
            this.txtBxMeas2R1_B.Size = new System.Drawing.Size(176, 22);
            this.txtBxMeas2R1_B.TabIndex = 4;
            this.txtBxMeas2R1_B.Text = "Pressure Rate:";
            this.txtBxMeas2R1_B.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblSecMeas1R1_B
            // 
            this.lblSecMeas1R1_B.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblSecMeas1R1_B.Location = new System.Drawing.Point(88, 72);
            this.lblSecMeas1R1_B.Name = "lblSecMeas1R1_B";
            this.lblSecMeas1R1_B.Size = new System.Drawing.Size(64, 23);
            this.lblSecMeas1R1_B.TabIndex = 3;
            this.lblSecMeas1R1_B.Text = "Seconds";
            // 
            // chckBxMeas1R1_B
            // 
            this.chckBxMeas1R1_B.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.chckBxMeas1R1_B.Location = new System.Drawing.Point(16, 48);
            this.chckBxMeas1R1_B.Name = "chckBxMeas1R1_B";
            this.chckBxMeas1R1_B.TabIndex = 2;
            this.chckBxMeas1R1_B.Text = "Enabled";
            this.chckBxMeas1R1_B.CheckedChanged += new System.EventHandler(this.chckBxMeas1R1_B_CheckedChanged);
            // 
            // txtBxSecMeas1R1_B
            // 
            this.txtBxSecMeas1R1_B.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtBxSecMeas1R1_B.Location = new System.Drawing.Point(16, 72);
            this.txtBxSecMeas1R1_B.Name = "txtBxSecMeas1R1_B";
            this.txtBxSecMeas1R1_B.Size = new System.Drawing.Size(64, 22);
            this.txtBxSecMeas1R1_B.TabIndex = 1;
            this.txtBxSecMeas1R1_B.Text = "180";
            // 
            // txtBxMeas1R1_B
            // 
            this.txtBxMeas1R1_B.BackColor = System.Drawing.Color.Silver;
            this.txtBxMeas1R1_B.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.txtBxMeas1R1_B.Location = new System.Drawing.Point(16, 24);
            this.txtBxMeas1R1_B.Name = "txtBxMeas1R1_B";
            this.txtBxMeas1R1_B.Size = new System.Drawing.Size(176, 22);
            this.txtBxMeas1R1_B.TabIndex = 0;
            this.txtBxMeas1R1_B.Text = "Temperature Rate:";
            this.txtBxMeas1R1_B.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // grpBxHrBtns_B
            // 
            this.grpBxHrBtns_B.BackColor = System.Drawing.Color.Silver;
            this.grpBxHrBtns_B.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.grpBxHrBtns_B.Location = new System.Drawing.Point(4, 38);
            this.grpBxHrBtns_B.Name = "grpBxHrBtns_B";
            this.grpBxHrBtns_B.Size = new System.Drawing.Size(460, 32);
            this.grpBxHrBtns_B.TabIndex = 18;
            this.grpBxHrBtns_B.TabStop = false;
            this.grpBxHrBtns_B.ForeColor = System.Drawing.Color.Orange;
            // 
            // lblRate1_B
            // 
            this.lblRate1_B.BackColor = System.Drawing.Color.Silver;
            this.lblRate1_B.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblRate1_B.ForeColor = System.Drawing.Color.Tomato;
            this.lblRate1_B.Location = new System.Drawing.Point(136, 15);
            this.lblRate1_B.Name = "lblRate1_B";
            this.lblRate1_B.Size = new System.Drawing.Size(88, 23);
            this.lblRate1_B.TabIndex = 16;
            this.lblRate1_B.Text = "Daily Rate 1";
            // 
            // lblRate2_B
            // 
            this.lblRate2_B.BackColor = System.Drawing.Color.Silver;
            this.lblRate2_B.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblRate2_B.ForeColor = System.Drawing.Color.Green;
            this.lblRate2_B.Location = new System.Drawing.Point(240, 14);
            this.lblRate2_B.Name = "lblRate2_B";
            this.lblRate2_B.Size = new System.Drawing.Size(106, 23);
            this.lblRate2_B.TabIndex = 17;
            this.lblRate2_B.Text = "Daily Rate 2";
            // 
            // lblDailySched_B
            // 
            this.lblDailySched_B.BackColor = System.Drawing.Color.Silver;
            this.lblDailySched_B.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblDailySched_B.Location = new System.Drawing.Point(8, 14);
            this.lblDailySched_B.Name = "lblDailySched_B";
            this.lblDailySched_B.Size = new System.Drawing.Size(112, 23);
            this.lblDailySched_B.TabIndex = 15;
            this.lblDailySched_B.Text = "Daily Schedule:";
            // 
            // lblYellowSamplingB
            // 
            this.lblYellowSamplingB.BackColor = System.Drawing.Color.RoyalBlue;
            this.lblYellowSamplingB.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblYellowSamplingB.ForeColor = System.Drawing.Color.Yellow;
            this.lblYellowSamplingB.Location = new System.Drawing.Point(8, 472);
            this.lblYellowSamplingB.Name = "lblYellowSamplingB";
            this.lblYellowSamplingB.Size = new System.Drawing.Size(296, 23);
            this.lblYellowSamplingB.TabIndex = 7;
            this.lblYellowSamplingB.Text = "Yellow = Sampling schedule B is activated.";
            // 
            // lblRedSamplingA
            // 
            this.lblRedSamplingA.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.lblRedSamplingA.ForeColor = System.Drawing.Color.Red;
            this.lblRedSamplingA.Location = new System.Drawing.Point(8, 456);
            this.lblRedSamplingA.Name = "lblRedSamplingA";
            this.lblRedSamplingA.Size = new System.Drawing.Size(312, 23);
            this.lblRedSamplingA.TabIndex = 6;
            this.lblRedSamplingA.Text = "Red = Sampling schedule A is activated.";
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(688, 496);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(104, 32);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.btnOK.Location = new System.Drawing.Point(504, 496);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(104, 32);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // FormSampleSchedule
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(888, 542);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lblYellowSamplingB);
            this.Controls.Add(this.lblRedSamplingA);
            this.Controls.Add(this.tabControlSchedule);
            this.Controls.Add(this.dataGridSampleWeek);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormSampleSchedule";
            this.Text = "Archive Tag Sampling Schedule";
            this.Load += new System.EventHandler(this.FormSampleSchedule_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridSampleWeek)).EndInit();
            this.tabControlSchedule.ResumeLayout(false);
            this.tabPageA.ResumeLayout(false);
            this.grpBxDailyRate2_A.ResumeLayout(false);
            this.grpBxDailyRate1_A.ResumeLayout(false);
            this.tabPageB.ResumeLayout(false);
            this.grpBxDailyRate2_B.ResumeLayout(false);
            this.grpBxDailyRate1_B.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{ 
			// Runs the dialog as the application's main window. Load reads m_btTagFile, so it
			// needs that array set before the form loads.
			Application.Run( new FormSampleSchedule()); 
		}


		/// <summary>
		/// Unpacks m_btTagFile into the controls. It first locks the controls in read-only mode,
		/// then builds the week grid, then sets the window text boxes and checkboxes, then the
		/// intervals and disabled markers. It repaints the hour strips last.
		/// </summary>
		protected void FormSampleSchedule_Load(object sender, System.EventArgs e)
		{
			// Only the OK button, the text boxes, the checkboxes and the hour buttons are locked.
			// Cancel stays active so a read-only view can still be closed.
			if(m_bReadOnly)
			{
				btnOK.Visible = false;
				txtBxDuration_A.ReadOnly = true;
				txtBxDuration_B.ReadOnly = true;
				txtBxSecMeas1R1_A.ReadOnly = true;
				txtBxSecMeas1R1_B.ReadOnly = true;
				txtBxSecMeas2R1_A.ReadOnly = true;
				txtBxSecMeas2R1_B.ReadOnly = true;
				txtBxSecMeas1R2_A.ReadOnly = true;
				txtBxSecMeas1R2_B.ReadOnly = true;
				txtBxSecMeas2R2_A.ReadOnly = true;
				txtBxSecMeas2R2_B.ReadOnly = true;
				txtBxStartTime_A.ReadOnly = true;
				txtBxStartTime_B.ReadOnly = true;
				chckBxMeas1R1_A.Enabled = false;
				chckBxMeas1R1_B.Enabled = false;
				chckBxMeas2R1_A.Enabled = false;
				chckBxMeas2R1_B.Enabled = false;
				chckBxMeas1R2_A.Enabled = false;
				chckBxMeas1R2_B.Enabled = false;
				chckBxMeas2R2_A.Enabled = false;
				chckBxMeas2R2_B.Enabled = false;
				// The inner check repeats the outer condition, so in read-only mode all 48 hour
				// buttons are disabled.
				for(int i = 0; i < 24; i++)
				{
					if(m_bReadOnly)
					{
						hrsArrayA[i].Enabled = false;
						hrsArrayB[i].Enabled = false;
					}
				}
			}
			bSampleWeek_loaded = true;
			BuildTable(true);
			// The designer selects index 0, so this starts as tab A. That lets schedule A's hour
			// strip respond to drags straight away.
			m_tabPageCurrent = tabControlSchedule.SelectedTab;

			// Bytes 64/65 hold the start hours and 66/67 the durations, for schedule A then B.
			// These are the same offsets SaveSampleSchedule writes.
			txtBxStartTime_A.Text = m_btTagFile[64].ToString();
			txtBxStartTime_B.Text = m_btTagFile[65].ToString();
			txtBxDuration_A.Text = m_btTagFile[66].ToString();
			txtBxDuration_B.Text = m_btTagFile[67].ToString();
			// The boxes are checked before the intervals are loaded because checking runs the
			// CheckedChanged handlers, which overwrite the text with "180". Setting the text first
			// would lose the stored values.
			chckBxMeas1R1_A.Checked = true;
			chckBxMeas1R1_B.Checked = true;
			chckBxMeas2R1_A.Checked = true;
			chckBxMeas2R1_B.Checked = true;
			chckBxMeas1R2_A.Checked = true;
			chckBxMeas1R2_B.Checked = true;
			chckBxMeas2R2_A.Checked = true;
			chckBxMeas2R2_B.Checked = true;
			// Rebuilds each big-endian word from two bytes. For example, 0x00, 0xB4 gives 180.
			int intValM1R1_A = m_btTagFile[72]*0x0100 + m_btTagFile[73];
			txtBxSecMeas1R1_A.Text = intValM1R1_A.ToString();
			// Schedule B's words sit 8 bytes after schedule A's for the same measurement and rate,
			// for example A's at 72 and B's at 80.
			int intValM1R1_B = m_btTagFile[80]*0x0100 + m_btTagFile[81];
			txtBxSecMeas1R1_B.Text = intValM1R1_B.ToString();
			int intValM2R1_A = m_btTagFile[74]*0x0100 + m_btTagFile[75];
			txtBxSecMeas2R1_A.Text = intValM2R1_A.ToString();
			int intValM2R1_B = m_btTagFile[82]*0x0100 + m_btTagFile[83];
			txtBxSecMeas2R1_B.Text = intValM2R1_B.ToString();
			int intValM1R2_A = m_btTagFile[68]*0x0100 + m_btTagFile[69];
			txtBxSecMeas1R2_A.Text = intValM1R2_A.ToString();
			int intValM1R2_B = m_btTagFile[76]*0x0100 + m_btTagFile[77];
			txtBxSecMeas1R2_B.Text = intValM1R2_B.ToString();
			int intValM2R2_A = m_btTagFile[70]*0x0100 + m_btTagFile[71];
			txtBxSecMeas2R2_A.Text = intValM2R2_A.ToString();
			int intValM2R2_B = m_btTagFile[78]*0x0100 + m_btTagFile[79];
			txtBxSecMeas2R2_B.Text = intValM2R2_B.ToString();

			// 65535 means the measurement is disabled. Unchecking here makes the handler set the
			// text to "65535" again, so a save writes the same marker back.
			if(intValM1R2_A == 65535)	{chckBxMeas1R2_A.Checked = false; txtBxSecMeas1R2_A.Visible = false;}
			// The handler changes nothing in read-only mode, so each of these lines hides the text
			// box itself. The 65535 text still shows the marker either way.
			if(intValM1R2_B == 65535)	{chckBxMeas1R2_B.Checked = false; txtBxSecMeas1R2_B.Visible = false;}
			if(intValM2R2_A == 65535)	{chckBxMeas2R2_A.Checked = false; txtBxSecMeas2R2_A.Visible = false;}
			if(intValM2R2_B == 65535)	{chckBxMeas2R2_B.Checked = false; txtBxSecMeas2R2_B.Visible = false;}
			if(intValM1R1_A == 65535)	{chckBxMeas1R1_A.Checked = false; txtBxSecMeas1R1_A.Visible = false;}
			if(intValM1R1_B == 65535)	{chckBxMeas1R1_B.Checked = false; txtBxSecMeas1R1_B.Visible = false;}
			if(intValM2R1_A == 65535)	{chckBxMeas2R1_A.Checked = false; txtBxSecMeas2R1_A.Visible = false;}
			if(intValM2R1_B == 65535)	{chckBxMeas2R1_B.Checked = false; txtBxSecMeas2R1_B.Visible = false;}

			// Runs after the start and duration text boxes are filled, because the hour colouring
			// parses them.
			BuildSchedule_A(true);
			BuildSchedule_B(true);		
		}

		/// <summary>
		/// With bBuild false, the grid is only rebound to the existing table so that cell edits
		/// repaint. With true, a fresh table is read from m_btTagFile and styled.
		/// </summary>
		protected void BuildTable(bool bBuild)
		{
			if(!bBuild)
			{	dataGridSampleWeek.DataSource = SampleWeekDataTable;
				return;
			}
			// SampleWeekTable also stores the table in SampleWeekDataTable, which the later
			// rebinds and the cell painter use.
			dataGridSampleWeek.DataSource = SampleWeekTable();
			dataGridSampleWeek.DataMember = null;	
			dataGridSampleWeek.PreferredRowHeight = 28;
			dataGridSampleWeek.RowHeadersVisible = false;
			dataGridSampleWeek.PreferredColumnWidth = 28;
			dataGridSampleWeek.FlatMode = false;
			dataGridSampleWeek.BackColor = System.Drawing.Color.Silver;
			dataGridSampleWeek.GridLineColor = System.Drawing.Color.Black ;
			dataGridSampleWeek.AlternatingBackColor = System.Drawing.Color.Silver;
			dataGridSampleWeek.AllowSorting = false;
			dataGridSampleWeek.BackgroundColor = System.Drawing.Color.Black;
			// Must come after the DataSource and grid properties are set. The style copies those
			// properties and reads the bound table's name and columns.
			AddCellFormattingColumnStyles(dataGridSampleWeek, new FormatCellEventHandler(FormatGridCells));
		}

		/// <summary>
		/// Builds one row per week, 52 in all, from the sampling bytes at 50-56 and the A/B bytes
		/// at 57-63. Within each byte the bits are read from bit 7 downward. The table stays in
		/// SampleWeekDataTable. If building it throws, the error is shown and the previous table is
		/// returned.
		/// </summary>
		private DataTable SampleWeekTable()
		{
			// The table name becomes the table style's MappingName. The DataGrid applies the style
			// only to a table with this exact name.
			DataTable myTable = new DataTable("SampleWeeklySchedule");
			try
			{	
				// add column descriptions to myTable object
				DataColumn myColData = new DataColumn();
				// Column order is fixed. Index 0 (Sampling) and index 1 (Schedule) are read by
				// position in FormatGridCells and the mouse handler, and indexes 3 to 9 are the
				// seven day columns painted there.
				myColData.DataType = System.Type.GetType("System.Boolean");
				myColData.ColumnName = "Sampling";
				myColData.ReadOnly = false;

				// Add Column to myTable
				myTable.Columns.Add(myColData);
				myColData = new DataColumn();
				myColData.DataType = System.Type.GetType("System.String");
				myColData.ColumnName = "Schedule";
				myTable.Columns.Add(myColData);
				myColData = new DataColumn();
				myColData.DataType = System.Type.GetType("System.Int32");
				myColData.ColumnName = "Week";
				myTable.Columns.Add(myColData);
				myColData = new DataColumn();
				myColData.DataType = System.Type.GetType("System.Int32");
				// The day names are padded to five characters. The row assignments below use the
				// same padded strings and must match them exactly.
				myColData.ColumnName = "Sun  ";
				myTable.Columns.Add(myColData);
				myColData = new DataColumn();
				myColData.DataType = System.Type.GetType("System.Int32");
				myColData.ColumnName = "Mon  ";
				myTable.Columns.Add(myColData);
				myColData = new DataColumn();
				myColData.DataType = System.Type.GetType("System.Int32");
				myColData.ColumnName = "Tues ";
				myTable.Columns.Add(myColData);
				myColData = new DataColumn();
				myColData.DataType = System.Type.GetType("System.Int32");
				myColData.ColumnName = "Wed  ";
				myTable.Columns.Add(myColData);
				myColData = new DataColumn();
				myColData.DataType = System.Type.GetType("System.Int32");
				myColData.ColumnName = "Thurs";
				myTable.Columns.Add(myColData);
				myColData = new DataColumn();
				myColData.DataType = System.Type.GetType("System.Int32");
				myColData.ColumnName = "Fri  ";
				myTable.Columns.Add(myColData);
				myColData = new DataColumn();
				myColData.DataType = System.Type.GetType("System.Int32");
				myColData.ColumnName = "Sat  ";
				myTable.Columns.Add(myColData);
				myColData = new DataColumn();
				myColData.DataType = System.Type.GetType("System.Int32");
				myColData.ColumnName = "VisibleRow";
				myTable.Columns.Add(myColData);

				//add rows to myTable...myTable is bound to the DataGrid object	
				DataRow myNewRow;
				
				// Each holds the current byte being shifted out, one week per bit, starting from
				// bit 7.
				int AB=0;
				int iMasker=0;
				for(int i = 0; i < 52; i++)
				{		
					myNewRow = myTable.NewRow();
					// A new byte is fetched every 8 weeks. For example, week index 9 uses byte 51
					// at bit position 6.
					if(i%8 == 0)
					{	iMasker = m_btTagFile[50+i/8];
					}
					if ((iMasker & 0x80) > 0) myNewRow["Sampling"] = true;
					else myNewRow["Sampling"] = false;
					// The next week's bit moves into bit 7. Higher bits build up in the int, but
					// only 0x80 is tested. For example, 0xA0 gives weeks sampling, not sampling,
					// sampling for the first three.
					iMasker = iMasker << 1;
					// The A/B bytes start at 57, seven bytes after the sampling bytes. Week index
					// 51 is read from byte 63, which supplies only its top four bits.
					if(i%8 == 0)
					{	AB = m_btTagFile[57+i/8];
					}
					if ((AB & 0x80) > 0) myNewRow["Schedule"] = "B";
					else myNewRow["Schedule"] = "A";
					AB = AB << 1;

					myNewRow["Week"] = i+1;
					// The day cells number the days of the year. Week 1 shows 1-7 and week 52
					// shows 358-364.
					myNewRow["Sun  "] = i*7+1;
					myNewRow["Mon  "] = i*7+2;
					myNewRow["Tues "] = i*7+3;
					myNewRow["Wed  "] = i*7+4;
					myNewRow["Thurs"] = i*7+5;
					myNewRow["Fri  "] = i*7+6;
					myNewRow["Sat  "] = i*7+7;
					// VisibleRow is the last column and gets no column style, so it is not
					// displayed.
					myNewRow["VisibleRow"] = i;
					myTable.Rows.Add(myNewRow);
				}
				// The table is stored only when all 52 rows were built.
				SampleWeekDataTable = myTable;
			}
			catch(Exception err)
			{	MessageBox.Show("Err S29:"+err.Message,"Sampling Schedule Status Box");				
			}
			// After a failure this returns the previous table. On the first build that is still
			// null.
			return SampleWeekDataTable;
		}

		/// <summary>
		/// Repaints schedule A's hour strip from the current start and duration text.
		/// </summary>
		protected void BuildSchedule_A(bool bBuild)
		{
			HrBtns_A_Color();
		}
		/// <summary>
		/// Repaints schedule B's hour strip from the current start and duration text.
		/// </summary>
		protected void BuildSchedule_B(bool bBuild)
		{
			HrBtns_B_Color();
		}

		/// <summary>
		/// Column 0 becomes a checkbox column. Columns 1 up to, but not including, the last each
		/// get a formattable column. The column index passed to each formattable column is the one
		/// FormatGridCells receives in e.Column.
		/// </summary>
		private void AddCellFormattingColumnStyles(DataGrid grid, FormatCellEventHandler handler)
		{
			// The style copies the grid's look because a table style's own settings replace the
			// grid's while it applies.
			DataGridTableStyle tableStyle = new DataGridTableStyle();		
			tableStyle.PreferredRowHeight = grid.PreferredRowHeight;
			tableStyle.PreferredColumnWidth = grid.PreferredColumnWidth;
			tableStyle.RowHeadersVisible = grid.RowHeadersVisible;			
			tableStyle.ReadOnly = grid.ReadOnly;
			tableStyle.HeaderFont = grid.HeaderFont;
			tableStyle.BackColor = grid.BackColor;
			tableStyle.GridLineColor = grid.GridLineColor;
			tableStyle.AlternatingBackColor = grid.AlternatingBackColor;
			tableStyle.AllowSorting = false;

			DataTable dt = (DataTable)grid.DataSource;
			tableStyle.MappingName = dt.TableName;

			DataGridColumnStyle boolColStyle = new DataGridBoolColumn();
			boolColStyle.MappingName = dt.Columns[0].ColumnName;
			boolColStyle.HeaderText = dt.Columns[0].ColumnName;
			boolColStyle.Width = 38;
			DataGridBoolColumn aBoolColStyle = (DataGridBoolColumn)boolColStyle;
			// With AllowNull off, the checkbox toggles between true and false only, with no third
			// null state.
			aBoolColStyle.AllowNull = false;
			tableStyle.GridColumnStyles.Add(boolColStyle);

			// The bound excludes VisibleRow, the last column.
			for(int i = 1; i < dt.Columns.Count-1; i++)
			{
				DataGridFormattableTextBoxColumn formatColStyle = new DataGridFormattableTextBoxColumn(i);
				formatColStyle.MappingName = dt.Columns[i].ColumnName;
				formatColStyle.HeaderText = dt.Columns[i].ColumnName;
				// Column 1 (Schedule) is wider to hold the A/B icon, column 2 is the week number,
				// and the rest are the seven days.
				if(i == 1)
					formatColStyle.Width = 57;
				else if(i == 2)
					formatColStyle.Width = 38;
				else
					formatColStyle.Width = 35;
				formatColStyle.SetCellFormat += handler;
				formatColStyle.CellButtonClicked += new DataGridCellButtonClickEventHandler(formatColStyle.HandleCellButtonClick);
				tableStyle.GridColumnStyles.Add(formatColStyle);
				// A MouseDown handler is added on each call, once per column. BuildTable(true)
				// runs from FormSampleSchedule_Load.
				dataGridSampleWeek.MouseDown += new MouseEventHandler(formatColStyle.HandleMouseDown);
			}			
			// BuildTable(true) is called only from Load, so one style with this table's name is
			// added.
			dataGridSampleWeek.TableStyles.Add(tableStyle);
		}
		
		/// <summary>
		/// Paints each week by its schedule: days yellow for B, red for A, with the A/B icon in
		/// column 1. Days in weeks that are not sampling are painted white, overriding the colour.
		/// Column 2 (the week number) is drawn bold.
		/// </summary>
		private void FormatGridCells(object sender, DataGridFormatCellEventArgs e)
		{
			dataGridSampleWeek.AllowSorting = false;
			// Indexing the table by e.Row assumes that grid rows keep table order. The
			// AllowSorting setting above prevents the grid from re-sorting.
			DataRow dr = SampleWeekDataTable.Rows[e.Row];
			// Default for any cell the switches below leave alone.
			e.BackBrush = System.Drawing.Brushes.LightGray; 
			bool bSampling = (bool) dr[0];



			// Only the exact strings "A" and "B" are coloured. The table and the mouse handler
			// only ever store these two values.
			if((string) dr[1] == "B")
			{	switch(e.Column)
				{	case 1:
					{	e.ABbitmap = bIconB;
						e.UseIcon = true;
						break;
					}
					case 2:
					{	e.BackBrush = System.Drawing.Brushes.Silver;
						break;
					}
					case 3:
					{	e.BackBrush = System.Drawing.Brushes.Yellow;
						break;
					}
					case 4:
					{	e.BackBrush = System.Drawing.Brushes.Yellow;
						break;
					}
					case 5:
					{	e.BackBrush = System.Drawing.Brushes.Yellow;
						break;
					}
					case 6:
					{	e.BackBrush = System.Drawing.Brushes.Yellow;
						break;
					}
					case 7:
					{	e.BackBrush = System.Drawing.Brushes.Yellow;
						break;
					}
					case 8:
					{	e.BackBrush = System.Drawing.Brushes.Yellow;
						break;
					}
					case 9:
					{	e.BackBrush = System.Drawing.Brushes.Yellow;
						break;
					}
				}
			}// -------------------------------	now for schedule A

			// Example: a week marked A but not sampling gets red day cells here, and the check
			// below turns them white.
			if((string) dr[1] == "A")
			{
				switch(e.Column)
				{	case 1:
					{	e.ABbitmap = bIconA;
						e.UseIcon = true;
						break;
					}
					case 2:
					{	e.BackBrush = System.Drawing.Brushes.Silver;
						break;
					}
					case 3:
					{	e.BackBrush = System.Drawing.Brushes.Red;
						break;
					}
					case 4:
					{	e.BackBrush = System.Drawing.Brushes.Red;
						break;
					}
					case 5:
					{	e.BackBrush = System.Drawing.Brushes.Red;
						break;
					}
					case 6:
					{	e.BackBrush = System.Drawing.Brushes.Red;
						break;
					}
					case 7:
					{	e.BackBrush = System.Drawing.Brushes.Red;
						break;
					}
					case 8:
					{	e.BackBrush = System.Drawing.Brushes.Red;
						break;
					}
					case 9:
					{	e.BackBrush = System.Drawing.Brushes.Red;
						break;
					}
				}
			}// schedule A finished
			// Columns above 2 are the seven day columns.
			if(!bSampling)
			{	if(e.Column > 2) e.BackBrush = System.Drawing.Brushes.White;
			}
			
			if(e.Column == 2) 
			{	// One bold font serves every paint of the week column.
				if(fontWeek == null) fontWeek = new Font(e.TextFont.Name, e.TextFont.Size, FontStyle.Bold);
				e.TextFont = fontWeek;
			}
		}


		/// <summary>
		/// A left click on column 0 toggles sampling, and a click on column 1 switches between A
		/// and B. In read-only mode the grid is only rebound.
		/// </summary>
		private void dataGridSampleWeek_MouseUp(object sender, MouseEventArgs e)
		{
			if( e.Button != MouseButtons.Left )	return;
			// A click on a header, caption or empty area gives a hit type other than Cell, so no
			// row is changed.
			DataGrid.HitTestInfo hitInfo = this.dataGridSampleWeek.HitTest(e.X, e.Y);
			if( hitInfo.Type == DataGrid.HitTestType.Cell)
			{
				if( m_bReadOnly )
				{	BuildTable(false);
				}
				else
				{
					DataRow theRow;
					// Row numbers match because the grid is bound to this table unsorted.
					theRow = SampleWeekDataTable.Rows[hitInfo.Row];
					if(hitInfo.Column == 0)
					{	if((bool)theRow["Sampling"])
							theRow["Sampling"] = false;
						else
							theRow["Sampling"] = true;
					}
					// Clicks on the week and day columns fall through unchanged, but they still
					// rebind. For example, clicking column 1 of an A week makes it B, and its days
					// repaint yellow.
					if(hitInfo.Column == 1)
					{	if((string)theRow[1] == "A")
							theRow[1] = "B";
						else
							theRow[1] = "A";
					}
					SampleWeekDataTable.Rows[hitInfo.Row].ItemArray = theRow.ItemArray;
					// Rebinding to the same table makes the grid repaint with the new colours and
					// icon.
					BuildTable(false);
				}
			}
			bSampleWeek_loaded = true;
			// Repaints even when the click missed a cell.
			dataGridSampleWeek.Refresh();
		}

		#region available for event selection
		private void dataGridSampleWeek_MouseDown(object sender, MouseEventArgs e)
		{

		}
		#endregion	

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Closes without packing. Bytes written by an earlier OK that reported an error stay
			// in m_btTagFile.
			Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// The form stays open after an error so the user can correct the field and press OK
			// again.
			if(!SaveSampleSchedule())Close();
		}

		/// <summary>
		/// Packs the dialog back into m_btTagFile and returns true if any start time, duration or
		/// interval was rejected. btnOK_Click closes the form only when this returns false. Fields
		/// that pass their check are still written even when another field fails, but for the
		/// intervals, which are written only when all of them pass.
		/// </summary>
		private bool SaveSampleSchedule()
		{
			// Order of writing: the cleared tail, then sampling bytes 50 to 56, then A/B bytes 57
			// to 63, then the window bytes 64 to 67, then the intervals 68 to 83.
			int i;
            // Clears bytes 84 through 96 before the schedule fields below are written.
            for (i = 0; i < 13; i++)
            {
                m_btTagFile[84+i] = 0;
            }

			bool bRV = false;
			DataRow myRow;
			int AB=0;
			// Always bit 0. Each flag is ORed in at the bottom, and the left shifts carry it up.
			int iMasker=1;
			int iSampleByte=0;
			int j;
			// Writes the 52 sampling flags 8 weeks per byte, first week in bit 7, the same order
			// FormSampleSchedule_Load reads them. Each flag is ORed into bit 0 and shifted left,
			// so after 8 weeks the first one has reached bit 7. Weeks 1-8 go to byte 50 and weeks
			// 49-52 to byte 56.
			for(j = 0; j < 52; j++)
			{	myRow = SampleWeekDataTable.Rows[j];
				if((bool)myRow["Sampling"]) 
					iSampleByte |= iMasker;
                // The byte is stored before the shift, so a full group never loses its top bit.
                if ((j + 1) % 8 == 0)
                {
                    // For example, with weeks 1 and 8 sampling and weeks 2 to 7 not, the byte is
                    // 0x81.
                    m_btTagFile[50 + j / 8] = (byte)iSampleByte;
                    iSampleByte = 0;
                }
				iSampleByte = iSampleByte << 1;
			}
			// Only 4 weeks remain after week 48, and they have been shifted once already. Three
			// more shifts put week 49 in bit 7 and week 52 in bit 4, leaving the low nibble of
			// byte 56 zero.
			iSampleByte = iSampleByte << 3;
			m_btTagFile[56] = (byte)iSampleByte;
			int k;
			// Same packing as the sampling flags, into bytes 57-63, with a set bit meaning
			// schedule B.
			for(k = 0; k < 52; k++)
			{	myRow = SampleWeekDataTable.Rows[k];
				// Only "B" sets a bit, so any other value is stored as A. This matches the read
				// side, where a clear bit gives "A".
				if((string)myRow["Schedule"] == "B")
					AB |= iMasker;
                if ((k + 1) % 8 == 0)
                {
                    m_btTagFile[57 + k / 8] = (byte)AB;
                    AB = 0;
                }
				AB = AB << 1;
			}
			// Aligns weeks 49-52 to the top nibble of byte 63, as at byte 56.
			AB = AB << 3;
            m_btTagFile[63] = (byte)AB;
			// The parse target is reused for all four window fields.
			byte B= 0;
            // The start hour must be 0-23 and the duration 0-24. Anything else, text that is no
            // such number among it, is reported and the byte is left unchanged.
            if (byte.TryParse(this.txtBxStartTime_A.Text, out B) && B < 24)
            {
                m_btTagFile[64] = B;
            }
			else
			{	MessageBox.Show("Error: Schedule 'A' start time should be >= 0 and < 24");
				bRV = true;
			}
            if (byte.TryParse(this.txtBxStartTime_B.Text, out B) && B < 24)
                m_btTagFile[65] = B;
			else
			{	MessageBox.Show("Error: Schedule 'B' start time should be >= 0 and < 24");
				bRV = true;
			}
            // A duration of 24 is accepted, so a whole day fits in one window. 25 or more is
            // rejected, and so is text that byte.TryParse does not accept, such as "-1" or "300".
            if (byte.TryParse(this.txtBxDuration_A.Text, out B) && B < 25)
                m_btTagFile[66] = B;
			else
			{	MessageBox.Show("Error: Schedule 'A' duration should be >= 0 and < 25");
				bRV = true;
			}
            if (byte.TryParse(this.txtBxDuration_B.Text, out B) && B < 25)
                m_btTagFile[67] = B;
			else
			{	MessageBox.Show("Error: Schedule 'B' duration should be >= 0 and < 25");
				bRV = true;
			}
			String S = null;
			int Val = 0;
			int High = 0;
			int Low = 0;
			
			// An interval that is not a whole number of seconds from 0 to 65535 is reported, and
			// no interval is written.
			foreach(TextBox box in new TextBox[] { txtBxSecMeas1R2_A, txtBxSecMeas2R2_A, txtBxSecMeas1R2_B,
				txtBxSecMeas2R2_B, txtBxSecMeas1R1_A, txtBxSecMeas2R1_A, txtBxSecMeas1R1_B, txtBxSecMeas2R1_B })
			{
				if(!int.TryParse(box.Text, out Val) || Val < 0 || Val > 0xFFFF)
				{	MessageBox.Show("Error: Sampling intervals should be >= 0 and < 65536 seconds");
					// Returns before any interval byte is written. By this point bytes 50 to 67
					// may already have been written.
					return true;
				}
			}

			// Each interval is stored as a 16-bit big-endian word, high byte first. For example,
			// 180 is written as 0x00, 0xB4. The value 65535 (0xFF, 0xFF) marks a disabled
			// measurement and is what an unchecked box leaves in its text box. Layout: A rate 2 at
			// 68-71, A rate 1 at 72-75, B rate 2 at 76-79, B rate 1 at 80-83, measurement 1 before
			// measurement 2 in each group.
			S = this.txtBxSecMeas1R2_A.Text;
			String S1 = this.txtBxSecMeas2R2_A.Text;
	
			// Cannot throw here, because every box passed the int.TryParse check above.
			Val = Convert.ToInt32(S);
			High = (Val & 0xFF00)>>8;
			Low = Val & 0x00FF;
            // For example, 300 gives High 0x01 and Low 0x2C.
            m_btTagFile[68] = (byte)High;
            m_btTagFile[69] = (byte)Low;
			int Val1 = Convert.ToInt32(S1);
			High = (Val1 & 0xFF00)>>8;
			Low = Val1 & 0x00FF;
            m_btTagFile[70] = (byte)High;
            m_btTagFile[71] = (byte)Low;

			// Schedule B's Daily Rate 2 pair goes to 76 to 79.
			S = this.txtBxSecMeas1R2_B.Text;
			S1 = this.txtBxSecMeas2R2_B.Text;
			Val = Convert.ToInt32(S);
			Val1 = Convert.ToInt32(S1);
			High = (Val & 0xFF00)>>8;
			Low = Val & 0x00FF;
            m_btTagFile[76] = (byte)High;
            m_btTagFile[77] = (byte)Low;
			High = (Val1 & 0xFF00)>>8;
			Low = Val1 & 0x00FF;
            m_btTagFile[78] = (byte)High;
            m_btTagFile[79] = (byte)Low;

			S = this.txtBxSecMeas1R1_A.Text;
			S1 = this.txtBxSecMeas2R1_A.Text;
			Val = Convert.ToInt32(S);
			Val1 = Convert.ToInt32(S1);
			High = (Val & 0xFF00)>>8;
			Low = Val & 0x00FF;
            m_btTagFile[72] = (byte)High;
            m_btTagFile[73] = (byte)Low;
			High = (Val1 & 0xFF00)>>8;
			Low = Val1 & 0x00FF;
            m_btTagFile[74] = (byte)High;
            m_btTagFile[75] = (byte)Low;

			S = this.txtBxSecMeas1R1_B.Text;
			S1 = this.txtBxSecMeas2R1_B.Text;
			Val = Convert.ToInt32(S);
			Val1 = Convert.ToInt32(S1);
			High = (Val & 0xFF00)>>8;
			Low = Val & 0x00FF;
            m_btTagFile[80] = (byte)High;
            m_btTagFile[81] = (byte)Low;
			High = (Val1 & 0xFF00)>>8;
			Low = Val1 & 0x00FF;
            m_btTagFile[82] = (byte)High;
            m_btTagFile[83] = (byte)Low;
			// True when a start time or duration was rejected. A rejected interval has already
			// returned true above.
			return bRV;

		}

		/// <summary>
		/// Repaints the hour buttons only when the selected tab actually changes. m_tabPageCurrent
		/// also gates which hour array responds to drags.
		/// </summary>
		private void tabControlSchedule_Click(object sender, System.EventArgs e)
		{
			// Wired to SelectedIndexChanged. Reselecting the current page changes nothing.
			if(tabControlSchedule.SelectedTab == m_tabPageCurrent) return;

			// Only the newly shown strip is repainted from its text boxes. This also clears any
			// yellow drag preview on it.
			if(tabControlSchedule.SelectedTab == tabPageA)
				BuildSchedule_A(false);			
			else
				BuildSchedule_B(false);
			// Updated after the repaint, so the drag handlers of the new page become active from
			// here on.
			m_tabPageCurrent = tabControlSchedule.SelectedTab;
		}

		/// <summary>
		/// Colours the hours within the A window Fuchsia and the rest Blue. The window can wrap
		/// past midnight. For example, start 20 with duration 8 gives an end of 28, which becomes
		/// 4, so hours 20-23 and 0-3 are coloured. Start 0 with duration 24 wraps to an end of 0
		/// and colours every hour. A duration of 0 colours none.
		/// </summary>
		protected void HrBtns_A_Color()
		{
			int iStartHr, iDuration;
			// Text that is not an hour 0-23 and a duration 0-24 leaves the buttons as they are.
			if(!int.TryParse(txtBxStartTime_A.Text, out iStartHr) || !int.TryParse(txtBxDuration_A.Text, out iDuration)
				|| iStartHr < 0 || iStartHr > 23 || iDuration < 0 || iDuration > 24) return;
			// For example, start 6 with duration 18 gives an end of 24, which takes the wrapping
			// branch and becomes 0. Hours 6 to 23 are then coloured.
			int iEndHr = iStartHr + iDuration;
			if(iEndHr > 23)
			{
				iEndHr -= 24;
				for(int j = 0; j < 24; j++)
				{
					if(j < iEndHr || j >= iStartHr)
					{	hrsArrayA[j].BackColor = System.Drawing.Color.Fuchsia;
						hrsArrayA[j].ForeColor = System.Drawing.Color.Black;
					}
					else
					{	hrsArrayA[j].BackColor = System.Drawing.Color.Blue;
						hrsArrayA[j].ForeColor = System.Drawing.Color.White;
					}
				}
			}
			else
			{
				// For example, start 8 with duration 4 gives an end of 12, so hours 8 to 11 are
				// Fuchsia and the rest Blue.
				for(int j = 0; j < 24; j++)
				{
					if(j >= iStartHr && j < iEndHr)
					{	hrsArrayA[j].BackColor = System.Drawing.Color.Fuchsia;
						hrsArrayA[j].ForeColor = System.Drawing.Color.Black;
					}
					else
					{	hrsArrayA[j].BackColor = System.Drawing.Color.Blue;
						hrsArrayA[j].ForeColor = System.Drawing.Color.White;
					}
				}
			}
		}

		#region hrsArrayA button events
		/// <summary>
		/// e.Hr is used as the hour index, 0 to 23, of the pressed button.
		/// </summary>
		private void hrsArrayA_ButtonDown(object sender, HrsButtonEventArgs e)
		{
			// The press sets the start hour. The drag then sets the duration from it.
			if(m_tabPageCurrent == tabPageA)
				txtBxStartTime_A.Text = e.Hr.ToString();
		}

		/// <summary>
		/// Live preview while dragging. The end is exclusive, one past the hour under the pointer.
		/// A reversed drag counts across midnight. For example, start 22 released on hour 1 gives
		/// an end of 2 and a duration of 24 - (22 - 2) = 4.
		/// </summary>
		private void hrsArrayA_ButtonMove(object sender, HrsButtonEventArgs e)
		{
			int iEndHr = 24;
			int iDuration = 24;
			// The start comes from the event rather than the text box, so the preview does not
			// depend on whether the text box parses.
			int iStartHr = e.StartTime;
			if(m_tabPageCurrent == tabPageA)
				iEndHr = e.Hr+1;
			// A forward drag from 8 to hour 11 gives an end of 12 and a duration of 4. Dragging
			// back by one hour, from start 10 to hour 9, gives an end of 10 and a duration of 0,
			// not 24.
			if(iEndHr < iStartHr)
			{	iDuration = 24 - (iStartHr - iEndHr);
			}
			else
				iDuration = iEndHr - iStartHr;

			if(m_tabPageCurrent == tabPageA)
			{	txtBxDuration_A.Text = iDuration.ToString();
				// An end of 24, from a drag to hour 23, is folded to 0 so the loop below colours
				// up to midnight.
				if((iEndHr < iStartHr) || (iEndHr > 23))
				{
					// For example, a drag from 20 to hour 23 gives an end of 24, which folds to 0.
					// Then j >= 20 marks hours 20 to 23.
					if(iEndHr > 23) iEndHr -= 24;
					for(int j = 0; j < 24; j++)
					{
						if(j < iEndHr || j >= iStartHr)
						{	hrsArrayA[j].BackColor = System.Drawing.Color.Yellow;
							hrsArrayA[j].ForeColor = System.Drawing.Color.Black;
						}
						else
						{	hrsArrayA[j].BackColor = System.Drawing.Color.Blue;
							hrsArrayA[j].ForeColor = System.Drawing.Color.White;
						}
					}
				}
				else
				{
					for(int j = 0; j < 24; j++)
					{
						if(j >= iStartHr && j < iEndHr)
						{	hrsArrayA[j].BackColor = System.Drawing.Color.Yellow;
							hrsArrayA[j].ForeColor = System.Drawing.Color.Black;
						}
						else
						{	hrsArrayA[j].BackColor = System.Drawing.Color.Blue;
							hrsArrayA[j].ForeColor = System.Drawing.Color.White;
						}
					}
				}
			}
		}

		/// <summary>
		/// Commits the dragged duration and repaints using the stored colours. It acts only while
		/// tab A is the current page.
		/// </summary>
		private void hrsArrayA_ButtonUp(object sender, HrsButtonEventArgs e)
		{
			// The defaults are only used when tab A is not current, and then nothing below is
			// written.
			int iEndHr = 24;
			int iStartHr = 0;
			int iDuration = 24;
			
			if(m_tabPageCurrent == tabPageA)
			{	iStartHr = e.StartTime;
				iEndHr = e.Hr+1;
			}
			if(iEndHr < iStartHr)
			{	iDuration = 24 - (iStartHr - iEndHr);
			}
			else
				iDuration = iEndHr - iStartHr;

			if(m_tabPageCurrent == tabPageA)
			{	txtBxDuration_A.Text = iDuration.ToString();
				// Replaces the yellow preview with the committed Fuchsia/Blue colours. It reads
				// the start text set by ButtonDown and the duration just written.
				HrBtns_A_Color();
			}
		}
		#endregion // hrsArrayA button events

		/// <summary>
		/// Same window rule as HrBtns_A_Color, painted Tomato and Green for schedule B.
		/// </summary>
		protected void HrBtns_B_Color()
		{
			int iStartHr, iDuration;
			if(!int.TryParse(txtBxStartTime_B.Text, out iStartHr) || !int.TryParse(txtBxDuration_B.Text, out iDuration)
				|| iStartHr < 0 || iStartHr > 23 || iDuration < 0 || iDuration > 24) return;
			// For example, start 22 with duration 3 gives an end of 25, which becomes 1, so hours
			// 22, 23 and 0 are Tomato.
			int iEndHr = iStartHr + iDuration;
			if(iEndHr > 23)
			{
				iEndHr -= 24;
				for(int j = 0; j < 24; j++)
				{
					if(j < iEndHr || j >= iStartHr)
					{	hrsArrayB[j].BackColor = System.Drawing.Color.Tomato;
						hrsArrayB[j].ForeColor = System.Drawing.Color.Black;
					}
					else
					{	hrsArrayB[j].BackColor = System.Drawing.Color.Green;
						hrsArrayB[j].ForeColor = System.Drawing.Color.White;
					}
				}
			}
			else
			{
				for(int j = 0; j < 24; j++)
				{
					if(j >= iStartHr && j < iEndHr)
					{	hrsArrayB[j].BackColor = System.Drawing.Color.Tomato;
						hrsArrayB[j].ForeColor = System.Drawing.Color.Black;
					}
					else
					{	hrsArrayB[j].BackColor = System.Drawing.Color.Green;
						hrsArrayB[j].ForeColor = System.Drawing.Color.White;
					}
				}
			}
		}

		#region hrsArrayB button events
		private void hrsArrayB_ButtonDown(object sender, HrsButtonEventArgs e)
		{
			// As for A, the start is taken only while tab B is current.
			if(m_tabPageCurrent == tabPageB)
				txtBxStartTime_B.Text = e.Hr.ToString();
		}

		/// <summary>
		/// Same as hrsArrayA_ButtonMove for schedule B.
		/// </summary>
		private void hrsArrayB_ButtonMove(object sender, HrsButtonEventArgs e)
		{
			// The same arithmetic as for A. Only the text box and the Green background differ.
			int iEndHr = 24;
			int iDuration = 24;
			int iStartHr = e.StartTime;
			if(m_tabPageCurrent == tabPageB)
				iEndHr = e.Hr+1;
			if(iEndHr < iStartHr)
			{	iDuration = 24 - (iStartHr - iEndHr);
			}
			else
				iDuration = iEndHr - iStartHr;

			if(m_tabPageCurrent == tabPageB)
			{	txtBxDuration_B.Text = iDuration.ToString();
				if(iEndHr < iStartHr || iEndHr > 23)
				{
					if(iEndHr > 23) iEndHr -= 24;
					for(int j = 0; j < 24; j++)
					{
						if(j < iEndHr || j >= iStartHr)
						{	hrsArrayB[j].BackColor = System.Drawing.Color.Yellow;
							hrsArrayB[j].ForeColor = System.Drawing.Color.Black;
						}
						else
						{	hrsArrayB[j].BackColor = System.Drawing.Color.Green;
							hrsArrayB[j].ForeColor = System.Drawing.Color.White;
						}
					}					
				}
				else
				{
					for(int j = 0; j < 24; j++)
					{
						if(j >= iStartHr && j < iEndHr)
						{	hrsArrayB[j].BackColor = System.Drawing.Color.Yellow;
							hrsArrayB[j].ForeColor = System.Drawing.Color.Black;
						}
						else
						{	hrsArrayB[j].BackColor = System.Drawing.Color.Green;
							hrsArrayB[j].ForeColor = System.Drawing.Color.White;
						}
					}
				}
			}
		}

		/// <summary>
		/// Same as hrsArrayA_ButtonUp for schedule B.
		/// </summary>
		private void hrsArrayB_ButtonUp(object sender, HrsButtonEventArgs e)
		{
			// The same commit step as for A, which ends in the Tomato/Green repaint.
			int iEndHr = 24;
			int iStartHr = 0;
			int iDuration = 24;
			
			if(m_tabPageCurrent == tabPageB)
			{	iStartHr = e.StartTime;
				iEndHr = e.Hr+1;
			}
			if(iEndHr < iStartHr)
			{	iDuration = 24 - (iStartHr - iEndHr);
			}
			else
				iDuration = iEndHr - iStartHr;

			if(m_tabPageCurrent == tabPageB)
			{	txtBxDuration_B.Text = iDuration.ToString();
				HrBtns_B_Color();
			}
		}
		#endregion // hrsArrayB button events


		/// <summary>
		/// Checking the box restores the default of 180 seconds. Unchecking stores 65535, the
		/// disabled marker that SaveSampleSchedule writes as-is. In read-only mode the text and
		/// visibility are left alone. The seven handlers below follow the same rule.
		/// </summary>
		private void chckBxMeas1R1_A_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!m_bReadOnly)
			{	if(this.chckBxMeas1R1_A.Checked)
				{	this.txtBxSecMeas1R1_A.Text = "180";
					// Checking always resets to 180, so unchecking and rechecking loses any
					// interval that was typed before.
					this.txtBxSecMeas1R1_A.Visible = true;
					this.lblSecMeas1R1_A.Visible = true;
				}
				else
				{	this.txtBxSecMeas1R1_A.Text = "65535";
					this.txtBxSecMeas1R1_A.Visible = false;
					this.lblSecMeas1R1_A.Visible = false;
				}
			}
			// Repaints the week grid after any change to the checkbox.
			dataGridSampleWeek.Refresh();
		}

		/// <summary>
		/// The interval text box in tab A's Daily Rate 2 group. Its word is saved at bytes 68 and
		/// 69.
		/// </summary>
		private void chckBxMeas1R2_A_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!m_bReadOnly)
			{	if(this.chckBxMeas1R2_A.Checked)
				{	this.txtBxSecMeas1R2_A.Text = "180";
					this.txtBxSecMeas1R2_A.Visible = true;
					this.lblSecMeas1R2_A.Visible = true;
				}
				else
				{	this.txtBxSecMeas1R2_A.Text = "65535";
					this.txtBxSecMeas1R2_A.Visible = false;
					this.lblSecMeas1R2_A.Visible = false;
				}
			}
			dataGridSampleWeek.Refresh();
		}

		/// <summary>
		/// The lower interval text box in tab A's Daily Rate 1 group. Its word is saved at bytes 74
		/// and 75.
		/// </summary>
		private void chckBxMeas2R1_A_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!m_bReadOnly)
			{	if(this.chckBxMeas2R1_A.Checked)
				{	this.txtBxSecMeas2R1_A.Text = "180";
					this.txtBxSecMeas2R1_A.Visible = true;
					this.lblSecMeas2R1_A.Visible = true;
				}
				else
				{	this.txtBxSecMeas2R1_A.Text = "65535";
					this.txtBxSecMeas2R1_A.Visible = false;
					this.lblSecMeas2R1_A.Visible = false;
				}
			}
			dataGridSampleWeek.Refresh();
		}

		/// <summary>
		/// The lower interval text box in tab A's Daily Rate 2 group. Its word is saved at bytes 70
		/// and 71.
		/// </summary>
		private void chckBxMeas2R2_A_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!m_bReadOnly)
			{	if(this.chckBxMeas2R2_A.Checked)
				{	this.txtBxSecMeas2R2_A.Text = "180";
					this.txtBxSecMeas2R2_A.Visible = true;
					this.lblSecMeas2R2_A.Visible = true;
				}
				else
				{	this.txtBxSecMeas2R2_A.Text = "65535";
					this.txtBxSecMeas2R2_A.Visible = false;
					this.lblSecMeas2R2_A.Visible = false;
				}
			}
			dataGridSampleWeek.Refresh();
		}

		/// <summary>
		/// The upper interval text box in tab B's Daily Rate 1 group. Its word is saved at bytes 80
		/// and 81.
		/// </summary>
		private void chckBxMeas1R1_B_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!m_bReadOnly)
			{	if(this.chckBxMeas1R1_B.Checked)
				{	this.txtBxSecMeas1R1_B.Text = "180";
					this.txtBxSecMeas1R1_B.Visible = true;
					this.lblSecMeas1R1_B.Visible = true;
				}
				else
				{	this.txtBxSecMeas1R1_B.Text = "65535";
					this.txtBxSecMeas1R1_B.Visible = false;
					this.lblSecMeas1R1_B.Visible = false;
				}
			}
			dataGridSampleWeek.Refresh();
		}

		/// <summary>
		/// The upper interval text box in tab B's Daily Rate 2 group. Its word is saved at bytes 76
		/// and 77.
		/// </summary>
		private void chckBxMeas1R2_B_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!m_bReadOnly)
			{	if(this.chckBxMeas1R2_B.Checked)
				{	this.txtBxSecMeas1R2_B.Text = "180";
					this.txtBxSecMeas1R2_B.Visible = true;
					this.lblSecMeas1R2_B.Visible = true;
				}
				else
				{	this.txtBxSecMeas1R2_B.Text = "65535";
					this.txtBxSecMeas1R2_B.Visible = false;
					this.lblSecMeas1R2_B.Visible = false;
				}
			}
			dataGridSampleWeek.Refresh();
		}

		/// <summary>
		/// The lower interval text box in tab B's Daily Rate 1 group. Its word is saved at bytes 82
		/// and 83.
		/// </summary>
		private void chckBxMeas2R1_B_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!m_bReadOnly)
			{	if(this.chckBxMeas2R1_B.Checked)
				{	this.txtBxSecMeas2R1_B.Text = "180";
					this.txtBxSecMeas2R1_B.Visible = true;
					this.lblSecMeas2R1_B.Visible = true;
				}
				else
				{	this.txtBxSecMeas2R1_B.Text = "65535";
					this.txtBxSecMeas2R1_B.Visible = false;
					this.lblSecMeas2R1_B.Visible = false;
				}
			}
			dataGridSampleWeek.Refresh();
		}

		/// <summary>
		/// The lower interval text box in tab B's Daily Rate 2 group. Its word is saved at bytes 78
		/// and 79.
		/// </summary>
		private void chckBxMeas2R2_B_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!m_bReadOnly)
			{	if(this.chckBxMeas2R2_B.Checked)
				{	this.txtBxSecMeas2R2_B.Text = "180";
					this.txtBxSecMeas2R2_B.Visible = true;
					this.lblSecMeas2R2_B.Visible = true;
				}
				else
				{	this.txtBxSecMeas2R2_B.Text = "65535";
					this.txtBxSecMeas2R2_B.Visible = false;
					this.lblSecMeas2R2_B.Visible = false;
				}
			}
			dataGridSampleWeek.Refresh();
		}
	}
}
