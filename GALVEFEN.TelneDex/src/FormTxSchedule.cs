/*
 * Edits a 52-week VHF transmitter schedule that has two daily schedules, A and B: a grid holds one
 * row per week with an on flag and a schedule letter, and each tab holds weekday check boxes and
 * 24 hour buttons. The constructor builds the two hour-button arrays; Load applies read-only mode,
 * builds the week table through BuildTable, TxWeekTable and AddCellFormattingColumnStyles, then
 * colours the hour buttons. FormatGridCells is attached to every text column's SetCellFormat event
 * and colours cells from TxWeekDataTable and the weekday boxes, so a weekday change only needs a
 * grid refresh, while a grid click edits the table and rebinds it. Schedule B's hours live in the
 * start and duration text boxes, which the drag handlers write and HrBtns_B_Color reads, and
 * m_tabPageCurrent keeps each drag handler to the tab on show. The OK button runs SaveTxSchedule,
 * which packs the weeks and weekdays into bit masks, and closes the form when it returns false.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using GALVEFEN.Configuarations;
using ArchiveTagConfig = GALVEFEN.Configuarations.ArchiveTagConfig;

namespace GALVEFEN.TelneDex
{
    /// <summary>
    /// Summary description for FormTxSchedule.
    /// </summary>
    public class FormTxSchedule : System.Windows.Forms.Form
    {
        public string m_sTagFileName;
        /// <summary>
        /// Must be set before the form loads: Load reads it once to hide OK and disable the weekday
        /// boxes and hour buttons, and MouseUp reads it on every grid click to block edits to the
        /// week table.
        /// </summary>
        public bool m_bReadOnly;
        /// <summary>
        /// Drawn in the Schedule cell of every B week by FormatGridCells. As a field initializer it
        /// loads from disk when the form object is created, before the constructor body and
        /// InitializeComponent run.
        /// </summary>
        public Bitmap bIconB = new Bitmap(@"C:\Program Files\Example Devices, Inc\GALVEFENReader\aBselected.bmp");
        /// <summary>
        /// Drawn in the Schedule cell of every A week by FormatGridCells, and loaded at
        /// construction in the same way as the B bitmap.
        /// </summary>
        public Bitmap bIconA = new Bitmap(@"C:\Program Files\Example Devices, Inc\GALVEFENReader\Aselected.bmp");
        /// <summary>
        /// Guards the Paint handler: while it is false, each grid paint adds another table style.
        /// Load sets it before building the table, and a left-button MouseUp sets it again.
        /// </summary>
        public bool bTxWeek_loaded;
        /// <summary>
        /// These four are static, so every open instance of the form shares the same values, and
        /// each starts at zero.
        /// </summary>
        public static byte m_OnHrA = 0;
        public static byte m_OnHrB = 0; 
        public static byte m_OnHrDurationA = 0; 
        public static byte m_OnHrDurationB = 0;
        /// <summary>
        /// The 52-row week table built by TxWeekTable. The grid binds to it, and FormatGridCells,
        /// MouseUp and SaveTxSchedule index its rows directly by grid row number, so it must exist
        /// before the grid paints with the custom style.
        /// </summary>
        private System.Data.DataTable TxWeekDataTable;
        public System.Windows.Forms.DataGrid dataGridTxWeek;
        public System.Windows.Forms.DataGrid dataGridTxDaily_A;
        public System.Windows.Forms.DataGrid dataGridTxDaily_B;
        /// <summary>
        /// The tab last shown. It is set in Load and after each tab switch, and the hour-button
        /// handlers compare against it so a drag only changes the schedule whose tab is showing.
        /// </summary>
        private TabPage m_tabPageCurrent;
        /// <summary>
        /// Bold font for the Week column, created on the first paint of that column and then reused
        /// for every later one.
        /// </summary>
        private Font fontWeek;
        public ArchiveTagConfig.tSTATIC_CONFIG Schedules;

        /// <summary>
        /// Hour buttons for schedule A, created in the constructor and placed in groupBoxHrBtns_A.
        /// </summary>
        private HrsButtonArray hrsArrayA;
        private HrsButtonArray hrsArrayB;
        private Button btnOK;
        private Button btnCancel;
        private TabControl tabControlSchedule;
        private TabPage tabPageA;
        private TabPage tabPageB;
        private Label lblDailySched_A;
        private Label lblOn_A;
        private Label lblOff_A;
        private Label lblRed;
        private Label lblYellow;
        private GroupBox grpBxDaysOfWeek_A;
        private CheckBox chckBxDay1_A;
        private CheckBox chckBxDay2_A;
        private CheckBox chckBxDay3_A;
        private CheckBox chckBxDay4_A;
        private CheckBox chckBxDay5_A;
        private CheckBox chckBxDay6_A;
        private CheckBox chckBxDay7_A;
        private Label lblHours2_B;
        private TextBox txtBxStartTime_B;
        private Label lblDuration_B;
        private GroupBox grpBxDaysOfTheWeek_B;
        private CheckBox chckBxDay7_B;
        private CheckBox chckBxDay6_B;
        private CheckBox chckBxDay5_B;
        private CheckBox chckBxDay4_B;
        private CheckBox chckBxDay3_B;
        private CheckBox chckBxDay2_B;
        private CheckBox chckBxDay1_B;
        private Label lblHrs1_B;
        private TextBox txtBxDuration_B;
        private Label lblOff_B;
        private Label lblOn_B;
        private Label lblStartTime_B;
        private Label lblDailySched_B;
        private GroupBox groupBoxHrBtns_A;
        private GroupBox groupBoxHrBtns_B;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The designer controls are created first, because the hour buttons are added into group
        /// boxes that InitializeComponent creates.
        /// </summary>
        public FormTxSchedule()
        {	
			InitializeComponent();

            // Each array gets exactly 24 buttons, and the index is the hour of day (0 to 23).
            // Every handler below indexes 0..23 on that basis.
            hrsArrayA = new HrsButtonArray(this);
            for (int i = 0; i < 24; i++)
            {
                // The indexer is read right after AddNewButton, so button i is taken to be the one
                // this pass just added.
                hrsArrayA.AddNewButton();

                groupBoxHrBtns_A.Controls.Add(hrsArrayA[i]);
            }
            // The array's press, drag and release events are routed to the schedule A handlers
            // further down.
            hrsArrayA.ButtonDown += new HrsButtonDownEventHandler(hrsArrayA_ButtonDown);
            hrsArrayA.ButtonUp += new HrsButtonUpEventHandler(hrsArrayA_ButtonUp);
            hrsArrayA.ButtonMove += new HrsButtonMoveEventHandler(hrsArrayA_ButtonMove);


            // Schedule B gets its own array and handlers, so the same hour index refers to a
            // separate button on the other tab.
            hrsArrayB = new HrsButtonArray(this);
            for (int i = 0; i < 24; i++)
            {
                hrsArrayB.AddNewButton();

                groupBoxHrBtns_B.Controls.Add(hrsArrayB[i]);
            }
            hrsArrayB.ButtonDown += new HrsButtonDownEventHandler(hrsArrayB_ButtonDown);
            hrsArrayB.ButtonUp += new HrsButtonUpEventHandler(hrsArrayB_ButtonUp);
            hrsArrayB.ButtonMove += new HrsButtonMoveEventHandler(hrsArrayB_ButtonMove);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent never assigns components, so it stays null, this branch is
			// skipped and only the base disposal runs.
			if( disposing && components != null )
			{
				components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTxSchedule));
            this.dataGridTxWeek = new System.Windows.Forms.DataGrid();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabControlSchedule = new System.Windows.Forms.TabControl();
            this.tabPageA = new System.Windows.Forms.TabPage();
            this.groupBoxHrBtns_A = new System.Windows.Forms.GroupBox();
            this.grpBxDaysOfWeek_A = new System.Windows.Forms.GroupBox();
            this.chckBxDay1_A = new System.Windows.Forms.CheckBox();
            this.chckBxDay7_A = new System.Windows.Forms.CheckBox();
            this.chckBxDay6_A = new System.Windows.Forms.CheckBox();
            this.chckBxDay5_A = new System.Windows.Forms.CheckBox();
            this.chckBxDay4_A = new System.Windows.Forms.CheckBox();
            this.chckBxDay3_A = new System.Windows.Forms.CheckBox();
            this.chckBxDay2_A = new System.Windows.Forms.CheckBox();
            this.lblOff_A = new System.Windows.Forms.Label();
            this.lblOn_A = new System.Windows.Forms.Label();
            this.lblDailySched_A = new System.Windows.Forms.Label();
            this.tabPageB = new System.Windows.Forms.TabPage();
            this.groupBoxHrBtns_B = new System.Windows.Forms.GroupBox();
            this.lblHours2_B = new System.Windows.Forms.Label();
            this.txtBxStartTime_B = new System.Windows.Forms.TextBox();
            this.lblDuration_B = new System.Windows.Forms.Label();
            this.grpBxDaysOfTheWeek_B = new System.Windows.Forms.GroupBox();
            this.chckBxDay7_B = new System.Windows.Forms.CheckBox();
            this.chckBxDay6_B = new System.Windows.Forms.CheckBox();
            this.chckBxDay5_B = new System.Windows.Forms.CheckBox();
            this.chckBxDay4_B = new System.Windows.Forms.CheckBox();
            this.chckBxDay3_B = new System.Windows.Forms.CheckBox();
            this.chckBxDay2_B = new System.Windows.Forms.CheckBox();
            this.chckBxDay1_B = new System.Windows.Forms.CheckBox();
            this.lblHrs1_B = new System.Windows.Forms.Label();
            this.txtBxDuration_B = new System.Windows.Forms.TextBox();
            this.lblOff_B = new System.Windows.Forms.Label();
            this.lblOn_B = new System.Windows.Forms.Label();
            this.lblStartTime_B = new System.Windows.Forms.Label();
            this.lblDailySched_B = new System.Windows.Forms.Label();
            this.lblRed = new System.Windows.Forms.Label();
            this.lblYellow = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridTxWeek)).BeginInit();
            this.tabControlSchedule.SuspendLayout();
            this.tabPageA.SuspendLayout();
            this.grpBxDaysOfWeek_A.SuspendLayout();
            this.tabPageB.SuspendLayout();
            this.grpBxDaysOfTheWeek_B.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridTxWeek
            // 
            this.dataGridTxWeek.AllowSorting = false;
            this.dataGridTxWeek.AlternatingBackColor = System.Drawing.Color.Silver;
            this.dataGridTxWeek.BackColor = System.Drawing.Color.Silver;
            this.dataGridTxWeek.BackgroundColor = System.Drawing.Color.Gray;
            this.dataGridTxWeek.CaptionForeColor = System.Drawing.Color.Silver;
            this.dataGridTxWeek.DataMember = "";
            this.dataGridTxWeek.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridTxWeek.GridLineColor = System.Drawing.SystemColors.ControlText;
            this.dataGridTxWeek.HeaderBackColor = System.Drawing.Color.Silver;
            this.dataGridTxWeek.HeaderFont = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dataGridTxWeek.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGridTxWeek.Location = new System.Drawing.Point(8, 8);
            this.dataGridTxWeek.Name = "dataGridTxWeek";
            this.dataGridTxWeek.ParentRowsBackColor = System.Drawing.Color.Silver;
            this.dataGridTxWeek.ParentRowsVisible = false;
            this.dataGridTxWeek.PreferredColumnWidth = 40;
            this.dataGridTxWeek.PreferredRowHeight = 34;
            this.dataGridTxWeek.RowHeadersVisible = false;
            this.dataGridTxWeek.RowHeaderWidth = 5;
            this.dataGridTxWeek.SelectionForeColor = System.Drawing.Color.Silver;
            this.dataGridTxWeek.Size = new System.Drawing.Size(400, 408);
            this.dataGridTxWeek.TabIndex = 0;
            this.dataGridTxWeek.Paint += new System.Windows.Forms.PaintEventHandler(this.dataGridTxWeek_Paint);
            this.dataGridTxWeek.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridTxWeek_MouseUp);
            this.dataGridTxWeek.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridTxWeek_MouseDown);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.LimeGreen;
            this.btnOK.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Location = new System.Drawing.Point(528, 408);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(104, 32);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Red;
            this.btnCancel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(712, 408);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(104, 32);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tabControlSchedule
            // 
            this.tabControlSchedule.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tabControlSchedule.Controls.Add(this.tabPageA);
            this.tabControlSchedule.Controls.Add(this.tabPageB);
            this.tabControlSchedule.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabControlSchedule.ItemSize = new System.Drawing.Size(79, 24);
            this.tabControlSchedule.Location = new System.Drawing.Point(436, 32);
            this.tabControlSchedule.Name = "tabControlSchedule";
            this.tabControlSchedule.SelectedIndex = 0;
            this.tabControlSchedule.Size = new System.Drawing.Size(518, 304);
            this.tabControlSchedule.TabIndex = 3;
            this.tabControlSchedule.SelectedIndexChanged += new System.EventHandler(this.tabControlSchedule_Click);
            // 
            // tabPageA
            // 
            this.tabPageA.BackColor = System.Drawing.Color.White;
            this.tabPageA.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tabPageA.Controls.Add(this.groupBoxHrBtns_A);
            this.tabPageA.Controls.Add(this.grpBxDaysOfWeek_A);
            this.tabPageA.Controls.Add(this.lblOff_A);
            this.tabPageA.Controls.Add(this.lblOn_A);
            this.tabPageA.Controls.Add(this.lblDailySched_A);
            this.tabPageA.Location = new System.Drawing.Point(4, 28);
            this.tabPageA.Name = "tabPageA";
            this.tabPageA.Size = new System.Drawing.Size(510, 272);
            this.tabPageA.TabIndex = 0;
            this.tabPageA.Text = "Schedule A";
            // 
            // groupBoxHrBtns_A
            // 
            this.groupBoxHrBtns_A.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxHrBtns_A.Location = new System.Drawing.Point(4, 40);
            this.groupBoxHrBtns_A.Name = "groupBoxHrBtns_A";
            this.groupBoxHrBtns_A.Size = new System.Drawing.Size(489, 32);
            this.groupBoxHrBtns_A.TabIndex = 12;
            this.groupBoxHrBtns_A.TabStop = false;
            // 
            // grpBxDaysOfWeek_A
            // 
            this.grpBxDaysOfWeek_A.Controls.Add(this.chckBxDay1_A);
            this.grpBxDaysOfWeek_A.Controls.Add(this.chckBxDay7_A);
            this.grpBxDaysOfWeek_A.Controls.Add(this.chckBxDay6_A);
            this.grpBxDaysOfWeek_A.Controls.Add(this.chckBxDay5_A);
            this.grpBxDaysOfWeek_A.Controls.Add(this.chckBxDay4_A);
            this.grpBxDaysOfWeek_A.Controls.Add(this.chckBxDay3_A);
            this.grpBxDaysOfWeek_A.Controls.Add(this.chckBxDay2_A);
            this.grpBxDaysOfWeek_A.Location = new System.Drawing.Point(66, 104);
            this.grpBxDaysOfWeek_A.Name = "grpBxDaysOfWeek_A";
            this.grpBxDaysOfWeek_A.Size = new System.Drawing.Size(336, 88);
            this.grpBxDaysOfWeek_A.TabIndex = 10;
            this.grpBxDaysOfWeek_A.TabStop = false;
            this.grpBxDaysOfWeek_A.Text = "Days of the Week the Transmitter is enabled";
            this.grpBxDaysOfWeek_A.ForeColor = Color.Orange;
            // 
            // chckBxDay1_A
            // 
            this.chckBxDay1_A.Location = new System.Drawing.Point(16, 24);
            this.chckBxDay1_A.Name = "chckBxDay1_A";
            this.chckBxDay1_A.Size = new System.Drawing.Size(64, 24);
            this.chckBxDay1_A.TabIndex = 7;
            this.chckBxDay1_A.Text = "Sun";
            this.chckBxDay1_A.CheckedChanged += new System.EventHandler(this.chckBxDay1_A_CheckedChanged);
            // 
            // chckBxDay7_A
            // 
            this.chckBxDay7_A.Location = new System.Drawing.Point(264, 24);
            this.chckBxDay7_A.Name = "chckBxDay7_A";
            this.chckBxDay7_A.Size = new System.Drawing.Size(64, 24);
            this.chckBxDay7_A.TabIndex = 6;
            this.chckBxDay7_A.Text = "Sat";
            this.chckBxDay7_A.CheckedChanged += new System.EventHandler(this.chckBxDay7_A_CheckedChanged);
            // 
            // chckBxDay6_A
            // 
            this.chckBxDay6_A.Location = new System.Drawing.Point(184, 48);
            this.chckBxDay6_A.Name = "chckBxDay6_A";
            this.chckBxDay6_A.Size = new System.Drawing.Size(64, 24);
            this.chckBxDay6_A.TabIndex = 5;
            this.chckBxDay6_A.Text = "Fri";
            this.chckBxDay6_A.CheckedChanged += new System.EventHandler(this.chckBxDay6_A_CheckedChanged);
            // 
            // chckBxDay5_A
            // 
            this.chckBxDay5_A.Location = new System.Drawing.Point(184, 24);
            this.chckBxDay5_A.Name = "chckBxDay5_A";
            this.chckBxDay5_A.Size = new System.Drawing.Size(64, 24);
            this.chckBxDay5_A.TabIndex = 4;
            this.chckBxDay5_A.Text = "Thurs";
            this.chckBxDay5_A.CheckedChanged += new System.EventHandler(this.chckBxDay5_A_CheckedChanged);
            // 
            // chckBxDay4_A
            // 
            this.chckBxDay4_A.Location = new System.Drawing.Point(104, 48);
            this.chckBxDay4_A.Name = "chckBxDay4_A";
            this.chckBxDay4_A.Size = new System.Drawing.Size(64, 24);
            this.chckBxDay4_A.TabIndex = 3;
            this.chckBxDay4_A.Text = "Wed";
            this.chckBxDay4_A.CheckedChanged += new System.EventHandler(this.chckBxDay4_A_CheckedChanged);
            // 
            // chckBxDay3_A
            // 
            this.chckBxDay3_A.Location = new System.Drawing.Point(104, 24);
            this.chckBxDay3_A.Name = "chckBxDay3_A";
            this.chckBxDay3_A.Size = new System.Drawing.Size(64, 24);
            this.chckBxDay3_A.TabIndex = 2;
            this.chckBxDay3_A.Text = "Tues";
            this.chckBxDay3_A.CheckedChanged += new System.EventHandler(this.chckBxDay3_A_CheckedChanged);
            // 
            // chckBxDay2_A
            // 
            this.chckBxDay2_A.Location = new System.Drawing.Point(16, 48);
            this.chckBxDay2_A.Name = "chckBxDay2_A";
            this.chckBxDay2_A.Size = new System.Drawing.Size(64, 24);
            this.chckBxDay2_A.TabIndex = 1;
            this.chckBxDay2_A.Text = "Mon";
            this.chckBxDay2_A.CheckedChanged += new System.EventHandler(this.chckBxDay2_A_CheckedChanged);
            // 
            // lblOff_A
            // 
            this.lblOff_A.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOff_A.ForeColor = System.Drawing.Color.Blue;
            this.lblOff_A.Location = new System.Drawing.Point(310, 17);
            this.lblOff_A.Name = "lblOff_A";
            this.lblOff_A.Size = new System.Drawing.Size(32, 23);
            this.lblOff_A.TabIndex = 3;
            this.lblOff_A.Text = "Off";
            // 
            // lblOn_A
            // 
            this.lblOn_A.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOn_A.ForeColor = System.Drawing.Color.Fuchsia;
            this.lblOn_A.Location = new System.Drawing.Point(254, 17);
            this.lblOn_A.Name = "lblOn_A";
            this.lblOn_A.Size = new System.Drawing.Size(40, 23);
            this.lblOn_A.TabIndex = 2;
            this.lblOn_A.Text = "On";
            // 
            // lblDailySched_A
            // 
            this.lblDailySched_A.Location = new System.Drawing.Point(126, 17);
            this.lblDailySched_A.Name = "lblDailySched_A";
            this.lblDailySched_A.Size = new System.Drawing.Size(112, 23);
            this.lblDailySched_A.TabIndex = 1;
            this.lblDailySched_A.Text = "Daily Schedule:";
            // 
            // tabPageB
            // 
            this.tabPageB.BackColor = System.Drawing.Color.Silver;
            this.tabPageB.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tabPageB.Controls.Add(this.groupBoxHrBtns_B);
            this.tabPageB.Controls.Add(this.lblHours2_B);
            this.tabPageB.Controls.Add(this.txtBxStartTime_B);
            this.tabPageB.Controls.Add(this.lblDuration_B);
            this.tabPageB.Controls.Add(this.grpBxDaysOfTheWeek_B);
            this.tabPageB.Controls.Add(this.lblHrs1_B);
            this.tabPageB.Controls.Add(this.txtBxDuration_B);
            this.tabPageB.Controls.Add(this.lblOff_B);
            this.tabPageB.Controls.Add(this.lblOn_B);
            this.tabPageB.Controls.Add(this.lblStartTime_B);
            this.tabPageB.Controls.Add(this.lblDailySched_B);
            this.tabPageB.Location = new System.Drawing.Point(4, 28);
            this.tabPageB.Name = "tabPageB";
            this.tabPageB.Size = new System.Drawing.Size(472, 272);
            this.tabPageB.TabIndex = 1;
            this.tabPageB.Text = "Schedule B";
            // 
            // groupBoxHrBtns_B
            // 
            this.groupBoxHrBtns_B.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxHrBtns_B.Location = new System.Drawing.Point(4, 40);
            this.groupBoxHrBtns_B.Name = "groupBoxHrBtns_B";
            this.groupBoxHrBtns_B.Size = new System.Drawing.Size(460, 32);
            this.groupBoxHrBtns_B.TabIndex = 22;
            this.groupBoxHrBtns_B.TabStop = false;
            // 
            // lblHours2_B
            // 
            this.lblHours2_B.Location = new System.Drawing.Point(322, 120);
            this.lblHours2_B.Name = "lblHours2_B";
            this.lblHours2_B.Size = new System.Drawing.Size(48, 23);
            this.lblHours2_B.TabIndex = 20;
            this.lblHours2_B.Text = "Hours";
            // 
            // txtBxStartTime_B
            // 
            this.txtBxStartTime_B.Location = new System.Drawing.Point(274, 88);
            this.txtBxStartTime_B.Name = "txtBxStartTime_B";
            this.txtBxStartTime_B.Size = new System.Drawing.Size(32, 22);
            this.txtBxStartTime_B.TabIndex = 17;
            this.txtBxStartTime_B.Text = "0";
            // 
            // lblDuration_B
            // 
            this.lblDuration_B.Location = new System.Drawing.Point(98, 120);
            this.lblDuration_B.Name = "lblDuration_B";
            this.lblDuration_B.Size = new System.Drawing.Size(64, 23);
            this.lblDuration_B.TabIndex = 16;
            this.lblDuration_B.Text = "Duration:";
            // 
            // grpBxDaysOfTheWeek_B
            // 
            this.grpBxDaysOfTheWeek_B.Controls.Add(this.chckBxDay7_B);
            this.grpBxDaysOfTheWeek_B.Controls.Add(this.chckBxDay6_B);
            this.grpBxDaysOfTheWeek_B.Controls.Add(this.chckBxDay5_B);
            this.grpBxDaysOfTheWeek_B.Controls.Add(this.chckBxDay4_B);
            this.grpBxDaysOfTheWeek_B.Controls.Add(this.chckBxDay3_B);
            this.grpBxDaysOfTheWeek_B.Controls.Add(this.chckBxDay2_B);
            this.grpBxDaysOfTheWeek_B.Controls.Add(this.chckBxDay1_B);
            this.grpBxDaysOfTheWeek_B.Location = new System.Drawing.Point(66, 160);
            this.grpBxDaysOfTheWeek_B.Name = "grpBxDaysOfTheWeek_B";
            this.grpBxDaysOfTheWeek_B.Size = new System.Drawing.Size(336, 88);
            this.grpBxDaysOfTheWeek_B.TabIndex = 21;
            this.grpBxDaysOfTheWeek_B.TabStop = false;
            this.grpBxDaysOfTheWeek_B.Text = "Days of the Week the Transmitter is enabled";
            this.grpBxDaysOfTheWeek_B.ForeColor = Color.Orange;
            // 
            // chckBxDay7_B
            // 
            this.chckBxDay7_B.Location = new System.Drawing.Point(264, 24);
            this.chckBxDay7_B.Name = "chckBxDay7_B";
            this.chckBxDay7_B.Size = new System.Drawing.Size(64, 24);
            this.chckBxDay7_B.TabIndex = 6;
            this.chckBxDay7_B.Text = "Sat  ";
            this.chckBxDay7_B.CheckedChanged += new System.EventHandler(this.chckBxDay7_B_CheckedChanged);
            // 
            // chckBxDay6_B
            // 
            this.chckBxDay6_B.Location = new System.Drawing.Point(184, 48);
            this.chckBxDay6_B.Name = "chckBxDay6_B";
            this.chckBxDay6_B.Size = new System.Drawing.Size(64, 24);
            this.chckBxDay6_B.TabIndex = 5;
            this.chckBxDay6_B.Text = "Fri  ";
            this.chckBxDay6_B.CheckedChanged += new System.EventHandler(this.chckBxDay6_B_CheckedChanged);
            // 
            // chckBxDay5_B
            // 
            this.chckBxDay5_B.Location = new System.Drawing.Point(184, 24);
            this.chckBxDay5_B.Name = "chckBxDay5_B";
            this.chckBxDay5_B.Size = new System.Drawing.Size(64, 24);
            this.chckBxDay5_B.TabIndex = 4;
            this.chckBxDay5_B.Text = "Thurs";
            this.chckBxDay5_B.CheckedChanged += new System.EventHandler(this.chckBxDay5_B_CheckedChanged);
            // 
            // chckBxDay4_B
            // 
            this.chckBxDay4_B.Location = new System.Drawing.Point(104, 48);
            this.chckBxDay4_B.Name = "chckBxDay4_B";
            this.chckBxDay4_B.Size = new System.Drawing.Size(64, 24);
            this.chckBxDay4_B.TabIndex = 3;
            this.chckBxDay4_B.Text = "Wed  ";
            this.chckBxDay4_B.CheckedChanged += new System.EventHandler(this.chckBxDay4_B_CheckedChanged);
            // 
            // chckBxDay3_B
            // 
            this.chckBxDay3_B.Location = new System.Drawing.Point(104, 24);
            this.chckBxDay3_B.Name = "chckBxDay3_B";
            this.chckBxDay3_B.Size = new System.Drawing.Size(64, 24);
            this.chckBxDay3_B.TabIndex = 2;
            this.chckBxDay3_B.Text = "Tues ";
            this.chckBxDay3_B.CheckedChanged += new System.EventHandler(this.chckBxDay3_B_CheckedChanged);
            // 
            // chckBxDay2_B
            // 
            this.chckBxDay2_B.Location = new System.Drawing.Point(16, 48);
            this.chckBxDay2_B.Name = "chckBxDay2_B";
            this.chckBxDay2_B.Size = new System.Drawing.Size(64, 24);
            this.chckBxDay2_B.TabIndex = 1;
            this.chckBxDay2_B.Text = "Mon  ";
            this.chckBxDay2_B.CheckedChanged += new System.EventHandler(this.chckBxDay2_B_CheckedChanged);
            // 
            // chckBxDay1_B
            // 
            this.chckBxDay1_B.Location = new System.Drawing.Point(16, 24);
            this.chckBxDay1_B.Name = "chckBxDay1_B";
            this.chckBxDay1_B.Size = new System.Drawing.Size(64, 24);
            this.chckBxDay1_B.TabIndex = 0;
            this.chckBxDay1_B.Text = "Sun  ";
            this.chckBxDay1_B.CheckedChanged += new System.EventHandler(this.chckBxDay1_B_CheckedChanged);
            // 
            // lblHrs1_B
            // 
            this.lblHrs1_B.Location = new System.Drawing.Point(322, 88);
            this.lblHrs1_B.Name = "lblHrs1_B";
            this.lblHrs1_B.Size = new System.Drawing.Size(48, 16);
            this.lblHrs1_B.TabIndex = 19;
            this.lblHrs1_B.Text = "Hours";
            // 
            // txtBxDuration_B
            // 
            this.txtBxDuration_B.Location = new System.Drawing.Point(274, 120);
            this.txtBxDuration_B.Name = "txtBxDuration_B";
            this.txtBxDuration_B.Size = new System.Drawing.Size(32, 22);
            this.txtBxDuration_B.TabIndex = 18;
            this.txtBxDuration_B.Text = "24";
            // 
            // lblOff_B
            // 
            this.lblOff_B.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOff_B.ForeColor = System.Drawing.Color.Green;
            this.lblOff_B.Location = new System.Drawing.Point(310, 17);
            this.lblOff_B.Name = "lblOff_B";
            this.lblOff_B.Size = new System.Drawing.Size(32, 23);
            this.lblOff_B.TabIndex = 14;
            this.lblOff_B.Text = "Off";
            // 
            // lblOn_B
            // 
            this.lblOn_B.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOn_B.ForeColor = System.Drawing.Color.Tomato;
            this.lblOn_B.Location = new System.Drawing.Point(254, 17);
            this.lblOn_B.Name = "lblOn_B";
            this.lblOn_B.Size = new System.Drawing.Size(40, 23);
            this.lblOn_B.TabIndex = 13;
            this.lblOn_B.Text = "On";
            // 
            // lblStartTime_B
            // 
            this.lblStartTime_B.Location = new System.Drawing.Point(98, 88);
            this.lblStartTime_B.Name = "lblStartTime_B";
            this.lblStartTime_B.Size = new System.Drawing.Size(88, 23);
            this.lblStartTime_B.TabIndex = 15;
            this.lblStartTime_B.Text = "Start:";
            // 
            // lblDailySched_B
            // 
            this.lblDailySched_B.Location = new System.Drawing.Point(126, 17);
            this.lblDailySched_B.Name = "lblDailySched_B";
            this.lblDailySched_B.Size = new System.Drawing.Size(112, 23);
            this.lblDailySched_B.TabIndex = 12;
            this.lblDailySched_B.Text = "Daily Schedule:";
            // 
            // lblRed
            // 
            this.lblRed.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRed.ForeColor = System.Drawing.Color.Red;
            this.lblRed.Location = new System.Drawing.Point(8, 416);
            this.lblRed.Name = "lblRed";
            this.lblRed.Size = new System.Drawing.Size(232, 23);
            this.lblRed.TabIndex = 4;
            this.lblRed.Text = "Red = VHF schedule A is activated.";
            // 
            // lblYellow
            // 
            this.lblYellow.BackColor = System.Drawing.Color.RoyalBlue;
            this.lblYellow.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblYellow.ForeColor = System.Drawing.Color.Yellow;
            this.lblYellow.Location = new System.Drawing.Point(8, 432);
            this.lblYellow.Name = "lblYellow";
            this.lblYellow.Size = new System.Drawing.Size(248, 23);
            this.lblYellow.TabIndex = 5;
            this.lblYellow.Text = "Yellow = VHF schedule B is activated.";
            // 
            // FormTxSchedule
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(8, 19);
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(966, 462);
            this.Controls.Add(this.lblYellow);
            this.Controls.Add(this.lblRed);
            this.Controls.Add(this.tabControlSchedule);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.dataGridTxWeek);
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormTxSchedule";
            this.Text = "Archive Tag VHF Transmitter Schedule";
            this.TransparencyKey = System.Drawing.Color.Crimson;
            this.Load += new System.EventHandler(this.FormTxSchedule_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridTxWeek)).EndInit();
            this.tabControlSchedule.ResumeLayout(false);
            this.tabPageA.ResumeLayout(false);
            this.grpBxDaysOfWeek_A.ResumeLayout(false);
            this.tabPageB.ResumeLayout(false);
            this.tabPageB.PerformLayout();
            this.grpBxDaysOfTheWeek_B.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			// Run on its own, the form keeps m_bReadOnly at false and so opens editable.
			Application.Run(new FormTxSchedule());
		}

		/// <summary>
		/// Runs when the form is first shown, after a caller has had the chance to set m_bReadOnly.
		/// </summary>
		protected void FormTxSchedule_Load(object sender, System.EventArgs e)
        {
            //Tx Weekly Schedule
            if (m_bReadOnly) {
                // Hiding OK removes the only path to SaveTxSchedule; Cancel still closes the form.
                this.btnOK.Visible = false;//Not allow to make changes
                chckBxDay1_A.Enabled = false;//Prevent writing of changes
                chckBxDay2_A.Enabled = false;
                chckBxDay3_A.Enabled = false;
                chckBxDay4_A.Enabled = false;
                chckBxDay5_A.Enabled = false;
                chckBxDay6_A.Enabled = false;
                chckBxDay7_A.Enabled = false;
                chckBxDay1_B.Enabled = false;
                chckBxDay2_B.Enabled = false;
                chckBxDay3_B.Enabled = false;
                chckBxDay4_B.Enabled = false;
                chckBxDay5_B.Enabled = false;
                chckBxDay6_B.Enabled = false;
                chckBxDay7_B.Enabled = false;
                // Every hour button on both tabs is disabled too, so no drag can change the
                // displayed ranges.
                for (int n = 0; n < 24; n++)
                {
                    if (m_bReadOnly)
                    {
                        hrsArrayA[n].Enabled = false;//Prevent writing of changes
                        hrsArrayB[n].Enabled = false;
                    }
                }
            }
            // The flag is set before BuildTable so the Paint handler never adds a second table
            // style and a second set of column handlers on top of the one BuildTable adds.
            bTxWeek_loaded = true;
            // True builds a fresh table with all 52 weeks off and on schedule A, and attaches the
            // column styles and formatting handler.
            BuildTable(true);
            // Recorded so the first tab change compares against the tab shown at load, which is
            // Schedule A at SelectedIndex 0.
            m_tabPageCurrent = this.tabControlSchedule.SelectedTab;
            // This starts both schedules with no weekday enabled. The designer already leaves
            // these unchecked, so these assignments raise no CheckedChanged event.
            chckBxDay1_A.Checked = false;
            chckBxDay2_A.Checked = false;
            chckBxDay3_A.Checked = false;
            chckBxDay4_A.Checked = false;
            chckBxDay5_A.Checked = false;
            chckBxDay6_A.Checked = false;
            chckBxDay7_A.Checked = false;
            chckBxDay1_B.Checked = false;
            chckBxDay2_B.Checked = false;
            chckBxDay3_B.Checked = false;
            chckBxDay4_B.Checked = false;
            chckBxDay5_B.Checked = false;
            chckBxDay6_B.Checked = false;
            chckBxDay7_B.Checked = false;
            // Hour buttons are coloured only after the check boxes are reset, so the first paint
            // matches the text box defaults.
            BuildSchedule_A(true);
            // Colours B's hour buttons from the designer values in the start and duration text
            // boxes.
            BuildSchedule_B(true);
        }
        #region Tx Week DataGrid generation
        /// <summary>
        /// Runs in two modes: true creates, binds and styles a new table, while false only rebinds
        /// the existing one. Load uses true once, and MouseUp uses false after each edit.
        /// </summary>
        protected void BuildTable(bool bBuild)
        {
            // With false, the existing table is only rebound, so the styles and cell handlers stay
            // as they are. Rebuilding them would attach the column mouse handlers again.
            if (!bBuild)//Nothing has been changed
            {//
                //Just refresh the status of the passed TxWeekDataTable
                this.dataGridTxWeek.DataSource = TxWeekDataTable;
                return;
            }
            // TxWeekTable also stores the table in TxWeekDataTable. FormatGridCells and the mouse
            // handler read rows from that field, not from the grid.
            dataGridTxWeek.DataSource = TxWeekTable();//Set new source
            // Clearing DataMember makes the grid bind to the table itself rather than to a named
            // member inside it.
            dataGridTxWeek.DataMember = null;
            // The row height, column width, colours and row header setting given here are copied
            // into the table style by AddCellFormattingColumnStyles, so they must be set before
            // that call.
            dataGridTxWeek.PreferredRowHeight = 28;
            dataGridTxWeek.RowHeadersVisible = false;
            dataGridTxWeek.PreferredColumnWidth = 28;
            dataGridTxWeek.FlatMode = false;
            dataGridTxWeek.BackColor = Color.Silver;
            dataGridTxWeek.GridLineColor = Color.Black;
            dataGridTxWeek.AlternatingBackColor = Color.Silver;
            dataGridTxWeek.AllowSorting = false;
            dataGridTxWeek.BackgroundColor = Color.Black;
            // This must run after DataSource is set, because the style copies the table name and
            // columns from the bound table.
            AddCellFormattingColumnStyles(dataGridTxWeek, new FormatCellEventHandler(FormatGridCells));
        }
        /// <summary>
        /// Clears and adds the column headers for the Tx Week DataTable
        /// </summary>
        private System.Data.DataTable TxWeekTable()
        {
            // The table style's MappingName is copied from this name, so the style still matches
            // if the name changes here.
            DataTable table = new DataTable("TxWeeklySchedule");
            // Any failure while building is shown in a message box, and the method then returns
            // whatever TxWeekDataTable held before, which on the first build is null.
            try
            {
                DataColumn column;

                //1st column on visible datagrid
                column = new DataColumn();
                // Column order matters: other methods address cells by index, with 0 as Tx On and
                // 1 as Schedule.
                column.DataType = System.Type.GetType("System.Boolean");
                column.ColumnName = "Tx On";
                column.ReadOnly = false;
                // New weeks start off and on schedule A; FormatGridCells and MouseUp cast both
                // cells, which fails on an unset one.
                column.DefaultValue = false;
                table.Columns.Add(column);

                //2nd column on visible datagrid
                column = new DataColumn();
                column.DataType = System.Type.GetType("System.String");
                // Schedule holds "A" or "B"; FormatGridCells, MouseUp and the save loop compare
                // against these exact strings.
                column.ColumnName = "Schedule";
                column.DefaultValue = "A";
                table.Columns.Add(column);

                //3rd column on visible datagrid
                column = new DataColumn();
                column.DataType = System.Type.GetType("System.Int32");
                column.ColumnName = "Week";
                table.Columns.Add(column);

                //Day 1, 4th column on visible datagrid
                column = new DataColumn();
                column.DataType = System.Type.GetType("System.Int32");
                // Day column names are padded with spaces to five characters, so every lookup by
                // name must use the padded spelling, such as "Sun  ".
                column.ColumnName = "Sun  ";
                table.Columns.Add(column);

                //Day 2, 5th column on visible datagrid
                column = new DataColumn();
                column.DataType = System.Type.GetType("System.Int32");
                column.ColumnName = "Mon  ";
                table.Columns.Add(column);

                //Day 3, 6th column on visible datagrid
                column = new DataColumn();
                column.DataType = System.Type.GetType("System.Int32");
                column.ColumnName = "Tues ";
                table.Columns.Add(column);

                //Day 4, 7th column on visible datagrid
                column = new DataColumn();
                column.DataType = System.Type.GetType("System.Int32");
                column.ColumnName = "Wed  ";
                table.Columns.Add(column);

                //Day 5, 8th column on visible datagrid
                column = new DataColumn();
                column.DataType = System.Type.GetType("System.Int32");
                column.ColumnName = "Thurs";
                table.Columns.Add(column);

                //Day 6, 9th column on visible datagrid
                column = new DataColumn();
                column.DataType = System.Type.GetType("System.Int32");
                column.ColumnName = "Fri  ";
                table.Columns.Add(column);

                //Day 7, 10th column on visible datagrid
                column = new DataColumn();
                column.DataType = System.Type.GetType("System.Int32");
                column.ColumnName = "Sat  ";
                table.Columns.Add(column);

                //Hidden column (the index number of the visible row)
                column = new DataColumn();
                column.DataType = System.Type.GetType("System.Int32");
                // VisibleRow must stay the last column, because AddCellFormattingColumnStyles
                // stops one column short of the end.
                column.ColumnName = "VisibleRow";
                table.Columns.Add(column);

                //Add one row per week
                DataRow newRow;
                // There is one row per week, 52 rows in all. Row index i is week i + 1.
                for(int i = 0; i < 52; i++)
                {
                    // NewRow applies the column defaults, so each week starts with Tx On false and
                    // Schedule "A".
                    newRow = table.NewRow();
                    newRow["Week"] = i + 1;
                    // Day cells hold the running day of the year. For example, the third week (i =
                    // 2) runs from Sun = 15 to Sat = 21.
                    newRow["Sun  "] = (i * 7) + 1;
                    newRow["Mon  "] = (i * 7) + 2;
                    newRow["Tues "] = (i * 7) + 3;
                    newRow["Wed  "] = (i * 7) + 4;
                    newRow["Thurs"] = (i * 7) + 5;
                    newRow["Fri  "] = (i * 7) + 6;
                    newRow["Sat  "] = (i * 7) + 7;
                    // VisibleRow keeps the row's own index. It is left out of the grid by the
                    // column loop in AddCellFormattingColumnStyles.
                    newRow["VisibleRow"] = i;
                    table.Rows.Add(newRow);
                }
                // The field is assigned only after all 52 rows are added.
                TxWeekDataTable = table;
            }
            catch(Exception ex)
            {
                MessageBox.Show("Err S39:" + ex.Message, "Tx Schedule Status Box");
            }

            return TxWeekDataTable;
        }
        /// <summary>
        /// Recolours schedule A's hour buttons through HrBtns_A_Color; called from Load and when
        /// tab A is selected.
        /// </summary>
        protected void BuildSchedule_A(bool bBuild)
        {
            HrBtns_A_Color();
        }
        /// <summary>
        /// Recolours schedule B's hour buttons from the start and duration text boxes; called from
        /// Load and when tab B is selected.
        /// </summary>
        protected void BuildSchedule_B(bool bBuild)
        {
            HrBtns_B_Color();
        }

        /// <summary>
        /// Manually adds DataGridTableCells so we can override some of the properties
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="handler"></param>
        private void AddCellFormattingColumnStyles(DataGrid grid, FormatCellEventHandler handler)
        {
            //Add a DataGrid TableStyle for our table
            DataGridTableStyle style = new DataGridTableStyle();
            // The style takes its layout and colours from the grid's current settings, so the
            // values BuildTable set on the grid carry over to the drawn cells.
            style.PreferredRowHeight = grid.PreferredRowHeight;
            style.PreferredColumnWidth = grid.PreferredColumnWidth;
            style.RowHeadersVisible = grid.RowHeadersVisible;
            style.ReadOnly = grid.ReadOnly;
            style.HeaderFont = grid.HeaderFont;
            style.BackColor = grid.BackColor;
            style.GridLineColor = grid.GridLineColor;
            style.AlternatingBackColor = grid.AlternatingBackColor;
            style.AllowSorting = false;

            // The grid must already be bound to a DataTable, since any other data source makes
            // this cast throw.
            DataTable gridtable = (DataTable)grid.DataSource;
            // The style only applies when MappingName equals the bound table's name
            // ("TxWeeklySchedule"). Otherwise the grid falls back to default columns and no cell
            // formatting runs.
            style.MappingName = gridtable.TableName;

            //Create a CheckBox column
            DataGridBoolColumn boolColumn = new DataGridBoolColumn();
            // Column 0 ("Tx On") is drawn as a check box with no null state, so a week is shown as
            // either on or off.
            boolColumn.MappingName = gridtable.Columns[0].ColumnName;
            boolColumn.HeaderText = gridtable.Columns[0].ColumnName;
            // Widths are fixed per column: 38 for Tx On and Week, 57 for Schedule and 35 for each
            // day.
            boolColumn.Width = 38;
            boolColumn.AllowNull = false;
            style.GridColumnStyles.Add(boolColumn);

            //Start at 1 column because set the 1st one to be a check box
            for (int index = 1; index < gridtable.Columns.Count - 1; index++) //-1 for visible row
            {
                // The index given here is the column number that FormatGridCells receives as
                // e.Column: 1 is Schedule, 2 is Week, and 3 to 9 are Sun to Sat.
                DataGridFormattableTextBoxColumn textColumn = new DataGridFormattableTextBoxColumn(index);
                textColumn.MappingName = gridtable.Columns[index].ColumnName;
                textColumn.HeaderText = gridtable.Columns[index].ColumnName;
                if (index == 1)
                {//Schedule column
                    textColumn.Width = 57;
                }
                else if (index == 2)//Week column
                {
                    textColumn.Width = 38;

                }
                else
                {//Day columns
                    textColumn.Width = 35;
                }
                // Every text column shares the same formatting handler, which tells cells apart by
                // the column number given at construction.
                textColumn.SetCellFormat += handler;
                // Each column's cell button click is routed back to that same column's own
                // handler, so the form takes no part in it.
                textColumn.CellButtonClicked += new
                    DataGridCellButtonClickEventHandler(textColumn.HandleCellButtonClick);
                style.GridColumnStyles.Add(textColumn);

                // Each text column also listens to the grid's MouseDown. Every extra call to this
                // method adds another style and another set of these handlers.
                dataGridTxWeek.MouseDown += new MouseEventHandler(textColumn.HandleMouseDown);
            }

            // The style goes in with ten column styles, one check box column and nine text
            // columns; the grid picks it by the MappingName set above.
            dataGridTxWeek.TableStyles.Add(style);
        }


        /// <summary>
        /// Colours the Tx Week cells according to the week's schedule and the enabled days
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormatGridCells(object sender, DataGridFormatCellEventArgs e)
        {
            // Sorting stays off, so grid row e.Row is the same as table row e.Row. The lookup
            // below depends on that.
            dataGridTxWeek.AllowSorting = false;//Prevent grid from losing focus
            // e.Row is the row being painted, from 0 to 51.
            DataRow row = TxWeekDataTable.Rows[e.Row];

            // Light grey is the fallback for any cell whose row has a schedule other than "A" or
            // "B".
            e.BackBrush = Brushes.LightGray;
            // Read once here for the Tx On override that follows both schedule branches.
            bool bTxOn = (bool)(row[0]);
            // On a "B" week, enabled weekdays are yellow, which matches the lblYellow legend. Days
            // not enabled are white.
            if ((string)row[1] == "B")
            {
                // Day columns 3 to 9 follow this schedule's boxes chckBxDay1 to chckBxDay7; for
                // example, a Wednesday cell is column 6 and follows chckBxDay4_B.
                switch (e.Column)
                {
                    case 1: //Schedule Column
                        // Column 1 is marked to draw the B bitmap.
                        e.ABbitmap = bIconB;
                        e.UseIcon = true;
                        break;
                    case 2: //Week Column
                        // The Week number cell stays silver whichever days are enabled.
                        e.BackBrush = Brushes.Silver;
                        break;
                    case 3:
                        if (this.chckBxDay1_B.Checked)
                        {
                            e.BackBrush = Brushes.Yellow;
                        }
                        else
                        {
                            e.BackBrush = Brushes.White;
                        }
                        break;
                    case 4:
                        if (this.chckBxDay2_B.Checked)
                        {
                            e.BackBrush = Brushes.Yellow;
                        }
                        else
                        {
                            e.BackBrush = Brushes.White;
                        }
                        break;
                    case 5:
                        if (this.chckBxDay3_B.Checked)
                        {
                            e.BackBrush = Brushes.Yellow;
                        }
                        else
                        {
                            e.BackBrush = Brushes.White;
                        }
                        break;
                    case 6:
                        if (this.chckBxDay4_B.Checked)
                        {
                            e.BackBrush = Brushes.Yellow;
                        }
                        else
                        {
                            e.BackBrush = Brushes.White;
                        }
                        break;
                    case 7:
                        if (this.chckBxDay5_B.Checked)
                        {
                            e.BackBrush = Brushes.Yellow;
                        }
                        else
                        {
                            e.BackBrush = Brushes.White;
                        }
                        break;
                    case 8:
                        if (this.chckBxDay6_B.Checked)
                        {
                            e.BackBrush = Brushes.Yellow;
                        }
                        else
                        {
                            e.BackBrush = Brushes.White;
                        }
                        break;
                    case 9:
                        if (this.chckBxDay7_B.Checked)
                        {
                            e.BackBrush = Brushes.Yellow;
                        }
                        else
                        {
                            e.BackBrush = Brushes.White;
                        }
                        break;
                }
            }
            // On an "A" week, enabled weekdays are red, which matches the lblRed legend. Days not
            // enabled are white.
            if ((string)row[1] == "A")
            {
                switch (e.Column)
                {
                    case 1: //Schedule Column
                        // Column 1 is marked to draw the A bitmap, in the same way as the B branch
                        // above.
                        e.ABbitmap = bIconA;
                        e.UseIcon = true;
                        break;
                    case 2: //Week Column
                        e.BackBrush = Brushes.Silver;
                        break;
                    case 3:
                        if (this.chckBxDay1_A.Checked)
                        {
                            e.BackBrush = Brushes.Red;
                        }
                        else
                        {
                            e.BackBrush = Brushes.White;
                        }
                        break;
                    case 4:
                        if (this.chckBxDay2_A.Checked)
                        {
                            e.BackBrush = Brushes.Red;                        
                        }
                        else
                        {
                            e.BackBrush = Brushes.White;
                        }
                        break;
                    case 5:
                        if (this.chckBxDay3_A.Checked)
                        {
                            e.BackBrush = Brushes.Red;
                        }
                        else
                        {
                            e.BackBrush = Brushes.White;
                        }
                        break;
                    case 6:
                        if (this.chckBxDay4_A.Checked)
                        {
                            e.BackBrush = Brushes.Red;
                        }
                        else
                        {
                            e.BackBrush = Brushes.White;
                        }
                        break;
                    case 7:
                        if (this.chckBxDay5_A.Checked)
                        {
                            e.BackBrush = Brushes.Red;
                        }
                        else
                        {
                            e.BackBrush = Brushes.White;
                        }
                        break;
                    case 8:
                        if (this.chckBxDay6_A.Checked)
                        {
                            e.BackBrush = Brushes.Red;
                        }
                        else
                        {
                            e.BackBrush = Brushes.White;
                        }
                        break;
                    case 9:
                        if (this.chckBxDay7_A.Checked)
                        {
                            e.BackBrush = Brushes.Red;
                        }
                        else
                        {
                            e.BackBrush = Brushes.White;
                        }
                        break;
                }

            }

            // This check has to come after the schedule colouring. A week that is not switched on
            // blanks every day column to white, whatever its schedule's weekdays are.
            if (!bTxOn)//Week not selected
            {//Overrides past screen painting
                // Columns 1 and 2 keep the colours set above, so an off week still shows its
                // schedule bitmap and silver week number.
                if (e.Column > 2)//Day columns
                {
                    e.BackBrush = Brushes.White;
                }
            }

            //Each time a new week
            if (e.Column == 2)
            {
                // Only the Week column is drawn in bold, with one font for every paint.
                if (fontWeek == null)
                    fontWeek = new Font(e.TextFont.Name, e.TextFont.Size, FontStyle.Bold);
                // fontWeek is built from the first Week cell's font, so a later change to the grid
                // font does not reach the Week column.
                e.TextFont = fontWeek;
            }
        }
        /// <summary>
        /// Runs on every grid paint; once the loaded flag is true it does nothing.
        /// </summary>
        private void dataGridTxWeek_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            //Refresh the list labels
            if (bTxWeek_loaded == false)
            {
                // This is reached only if a paint arrives while the flag is still false. Load and
                // MouseUp both set it to true.
                AddCellFormattingColumnStyles(dataGridTxWeek, new FormatCellEventHandler(this.FormatGridCells));
            }
        }
        /// <summary>
        /// Edits happen on mouse release; right and middle button releases are ignored entirely.
        /// </summary>
        private void dataGridTxWeek_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // HitTest turns the release point into a row and column; a release on a header,
                // border or the empty background is not a Cell hit and changes nothing.
                DataGrid.HitTestInfo hit = dataGridTxWeek.HitTest(e.X, e.Y);
                if (hit.Type == DataGrid.HitTestType.Cell)
                {
                    if( m_bReadOnly )
                    {
                        // In read-only mode a click only rebinds the table, and no cell is
                        // changed.
                        BuildTable(false);//Changes are not made
                    }
                    else
                    {
                        // hit.Row indexes the table directly, which holds because sorting is off
                        // and every row is shown in table order.
                        DataRow row = TxWeekDataTable.Rows[hit.Row];

                        // A click in column 0 flips the week's transmitter on or off. A click in
                        // column 1 flips the schedule between A and B. A click in any other column
                        // only rebinds the table.
                        if (hit.Column == 0)//TxOn column
                        {
                            if ((bool)row["Tx On"])
                            {
                                row["Tx On"] = false;
                            }
                            else//Not TxOn
                            {
                                row["Tx On"] = true;
                            }

                        }
                        if (hit.Column == 1)//Schedules Column
                        {
                            // Any value other than "A" becomes "A" on the first click.
                            if ((string)row[1] == "A")
                            {
                                row[1] = "B";
                            }
                            else
                            {
                                row[1] = "A";
                            }

                        }

                        TxWeekDataTable.Rows[hit.Row].ItemArray = row.ItemArray;
                        // The table is rebound so the grid repaints the week with its new state.
                        BuildTable(false);
                    }
                }
                // Set after any left-button release, whether or not it landed on a cell.
                bTxWeek_loaded = true;
            }
        }
        /// <summary>
        /// The grid's own MouseDown goes to this empty handler; presses are also delivered to each
        /// text column's HandleMouseDown.
        /// </summary>
        private void dataGridTxWeek_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }
        #endregion

        #region Cancel
        /// <summary>
        /// Closes without saving, so any edits to the week table and boxes go with the form.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }
        #endregion

        #region Save
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // A true return from SaveTxSchedule keeps the dialog open. Only false closes it.
            if (SaveTxSchedule()){//Error occured
                //Don't close
            }
            else
            {
                Close();//Done
            }
        }
        /// <summary>
        /// Folds the week table and weekday boxes into bit masks: one bit per week for Tx On, one
        /// bit per week for schedule B, and one byte per schedule for the enabled weekdays.
        /// </summary>
        private bool SaveTxSchedule()
        {
            bool bERROR = false;
            // nShifted is the 1 ORed into bit 0; the left shift after each week then moves the
            // earlier weeks' bits up.
            int nShifted = 1;
            DataRow row;
            int weekSchA = 0;
            int weekTransOn = 0;

            int i = 0;
            // For example, with weeks 1 and 3 on, week 1 gives 1, shifted to 2; week 2 leaves 2,
            // shifted to 4; week 3 ORs in 1 to give 5, shifted to 10 (binary 1010).
            for (i=0; i< 52; i++)
            {
                row = TxWeekDataTable.Rows[i];
                if ((bool)row[0])
                {
                    weekTransOn |= nShifted;
                }

                // The bits are gathered in groups of eight weeks. After every eighth week the
                // accumulator starts again from zero.
                if ((i + 1) % 8 == 0)
                {
                    // The reset comes before the shift, so the next group starts at 0 and week 9's
                    // bit lands in bit 0.
                    weekTransOn = 0;
                }

                // 52 weeks is six groups of eight plus four, so after the loop only weeks 49 to 52
                // remain: with all four on, the value is 30 (binary 11110), with week 49 in bit 4
                // and bit 0 left clear by the final shift.
                weekTransOn <<= 1;

            }

            for (i=0; i< 52; i++)
            {
                row = TxWeekDataTable.Rows[i];
                // A set bit here means the week is on schedule B; A weeks leave a zero.
                if ((string)row[1] == "B")
                {
                    weekSchA |= nShifted;
                }

                if ((i + 1) % 8 == 0)
                {
                    weekSchA = 0;
                }

                weekSchA <<= 1;
            }

            // The three extra shifts leave the low three bits clear below the week bits; for
            // example, 30 becomes 240.
            weekSchA <<= 3;//Buzzer, LED and Tag storage enable/off leading bits

            // For example, Sun, Wed and Sat checked give 0x40 | 0x08 | 0x01 = 0x49; with nothing
            // checked the byte stays 0.
            byte dtyA01 = 0;
            if (chckBxDay1_A.Checked)
            {
                // Each weekday has its own bit, from Sunday at 0x40 down to Saturday at 0x01, so
                // the seven days fill the low seven bits of the byte.
                dtyA01 |= 0x40;
            }
            if (chckBxDay2_A.Checked)
            {
                dtyA01 |= 0x20;
            }
            if (chckBxDay3_A.Checked)
            {
                dtyA01 |= 0x10;
            }
            if (chckBxDay4_A.Checked)
            {
                dtyA01 |= 0x08;
            }
            if (chckBxDay5_A.Checked)
            {
                dtyA01 |= 0x04;
            }
            if (chckBxDay6_A.Checked)
            {
                dtyA01 |= 0x02;
            }
            if (chckBxDay7_A.Checked)
            {
                dtyA01 |= 0x01;
            }

            // Schedule B's weekday byte uses the same bit for each day as schedule A's.
            byte dtyB01 = 0;
            if (chckBxDay1_B.Checked)
            {
                dtyB01 |= 0x40;
            }
            if (chckBxDay2_B.Checked)
            {
                dtyB01 |= 0x20;
            }
            if (chckBxDay3_B.Checked)
            {
                dtyB01 |= 0x10;
            }
            if (chckBxDay4_B.Checked)
            {
                dtyB01 |= 0x08;
            }
            if (chckBxDay5_B.Checked)
            {
                dtyB01 |= 0x04;
            }
            if (chckBxDay6_B.Checked)
            {
                dtyB01 |= 0x02;
            }
            if (chckBxDay7_B.Checked)
            {
                dtyB01 |= 0x01;
            }
            return bERROR;
        }

        /// <summary>
        /// Wired to SelectedIndexChanged, so a tab change by keyboard reaches it as well as a
        /// click.
        /// </summary>
        private void tabControlSchedule_Click(object sender, EventArgs e)
        {
            // A click on the tab that is already showing does nothing, so that schedule's colours
            // are not redrawn.
            if (this.tabControlSchedule.SelectedTab == m_tabPageCurrent)
            {//Clicked same tab
                return;
            }
            // The control holds only two tabs, so anything other than tab A is treated as tab B.
            if (this.tabControlSchedule.SelectedTab == this.tabPageA)
            {
                // Passing false colours the hour buttons from the values already entered rather
                // than from fresh defaults.
                BuildSchedule_A(false);//Use old changed ones
            }
            else
            {
                BuildSchedule_B(false);
            }
            // The hour button handlers compare against m_tabPageCurrent, so it must be updated
            // after every tab switch. Otherwise drags on the newly shown tab are ignored.
            m_tabPageCurrent = this.tabControlSchedule.SelectedTab; 
        }

        #endregion

        protected void HrBtns_A_Color()
        {
        }
        
        private void hrsArrayA_ButtonDown(object sender, HrsButtonEventArgs e)
        {
        }

        /// <summary>
        /// Previews the dragged range for schedule A in yellow, with the other hours blue, from
        /// e.StartTime up to the hour under the pointer.
        /// </summary>
        private void hrsArrayA_ButtonMove(object sender, HrsButtonEventArgs e)
        {
            // If tab A is not showing, EndArea stays 24 and both guarded blocks are skipped, so
            // nothing is drawn.
            int EndArea = 24;
            int StartArea = e.StartTime;
            if (m_tabPageCurrent == this.tabPageA)
            {
                // EndArea is exclusive. Dragging to hour h lights hours up to and including h.
                EndArea = e.Hr + 1;
            }

            if (m_tabPageCurrent == this.tabPageA)
            {
                // The range is treated as wrapped when the end comes before the start, or when the
                // drag reaches hour 23 (EndArea 24). For example, start 5 and Hr 23 give EndArea
                // 24, which becomes 0, and hours 5 to 23 are lit.
                if (EndArea >= StartArea && EndArea <= 23)//Normal ascending
                {
                    // For example, start 3 and Hr 6 give EndArea 7, so hours 3 to 6 are yellow.
                    // Start 20 with Hr 19 gives EndArea 20 and lights no hour.
                    for (int i = 0; i < 24; i++)
                    {
                        if (i >= StartArea && i < EndArea)
                        {
                            hrsArrayA[i].BackColor = Color.Yellow;
                            hrsArrayA[i].ForeColor = Color.Black;
                        }
                        else
                        {
                            hrsArrayA[i].BackColor = Color.Blue;
                            hrsArrayA[i].ForeColor = Color.White;
                        }

                    }
                }
                else//Wrapped
                {
                    if (EndArea > 23)
                    {
                        EndArea -= 24;
                    }
                    for (int i = 0; i < 24; i++)
                    {
                        // For example, start 20 and Hr 2 give EndArea 3, which is below the start,
                        // so hours 20 to 23 and 0 to 2 are yellow.
                        if (i < EndArea || i >= StartArea)
                        {
                            hrsArrayA[i].BackColor = Color.Yellow;
                            hrsArrayA[i].ForeColor = Color.Black;
                        }
                        else
                        {
                            hrsArrayA[i].BackColor = Color.Blue;
                            hrsArrayA[i].ForeColor = Color.White;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// On release with tab A showing, the buttons are recoloured through HrBtns_A_Color.
        /// </summary>
        private void hrsArrayA_ButtonUp(object sender, HrsButtonEventArgs e)
        {
            int EndArea = 24;
            int StartArea = 0;
            if (m_tabPageCurrent == this.tabPageA)
            {
                StartArea = e.StartTime;
                EndArea = e.Hr + 1;
            }
            if (m_tabPageCurrent == this.tabPageA)
            {
                HrBtns_A_Color();
            }
        }

        /// <summary>
        /// Draws schedule B's saved range in tomato on green; called from Load, on switching to tab
        /// B and at the end of a drag.
        /// </summary>
        protected void HrBtns_B_Color()
        {
            // Start and duration are read from the text boxes. Text that is not an hour 0-23 and
            // a duration 0-24 leaves the buttons as they are.
            int StartArea, Duration;
            if (!int.TryParse(this.txtBxStartTime_B.Text, out StartArea) || !int.TryParse(this.txtBxDuration_B.Text, out Duration)
                || StartArea < 0 || StartArea > 23 || Duration < 0 || Duration > 24)
                return;
            // EndArea is exclusive and can reach 47 (start 23 plus duration 24) before the wrap
            // below.
            int EndArea = StartArea + Duration;
            // For example, start 20 with duration 6 gives an end of 26, which becomes 2. Hours 20
            // to 23 and 0 to 1 are then Tomato. Start 0 with duration 24 gives an end of 0, and
            // all 24 hours are lit.
            if (EndArea > 23)//EndArea wrapped
            {
                // Start 23 with duration 24 reaches 47, which becomes 23, and every hour is lit
                // because each i is either at least 23 or below it.
                EndArea = EndArea - 24;
                for (int i = 0; i < 24; i++)
                {
                    if (i >= StartArea || i < EndArea)
                    {
                        hrsArrayB[i].BackColor = Color.Tomato;
                        hrsArrayB[i].ForeColor = Color.Black;
                    }
                    else
                    {
                        hrsArrayB[i].BackColor = Color.Green;
                        hrsArrayB[i].ForeColor = Color.White;
                    }

                }
            }
            else//EndArea not wrapped
            {
                // A duration of 0 makes EndArea equal to StartArea here, so no hour is lit.
                for (int i = 0; i < 24; i++)
                {
                    // Without a wrap, the lit range is start up to, but not including, start +
                    // duration.
                    if (i >= StartArea && i < EndArea)
                    {
                        hrsArrayB[i].BackColor = Color.Tomato;
                        hrsArrayB[i].ForeColor = Color.Black;
                    }
                    else
                    {
                        hrsArrayB[i].BackColor = Color.Green;
                        hrsArrayB[i].ForeColor = Color.White;
                    }
                }
            }
        }
        private void hrsArrayB_ButtonDown(object sender, HrsButtonEventArgs e)
        {
            // Only a press on tab B changes the start box, matching the guard in the other B
            // handlers.
            if (m_tabPageCurrent == this.tabPageB)
            {
                // Pressing an hour button sets the start hour. HrBtns_B_Color later reads this
                // text box, not the event.
                this.txtBxStartTime_B.Text = e.Hr.ToString();
            }

        }

        /// <summary>
        /// Turns the drag into a duration, writes it to the duration box and previews the range in
        /// yellow with the other hours green.
        /// </summary>
        private void hrsArrayB_ButtonMove(object sender, HrsButtonEventArgs e)
        {
            // If tab B is not showing, EndArea stays 24, and the duration box and colours are left
            // alone.
            int EndArea = 24;
            int Duration = 24;
            int StartArea = e.StartTime;
            if (m_tabPageCurrent == this.tabPageB)
            {
                EndArea = e.Hr + 1;
            }

            // When the end comes before the start, the duration runs past midnight. For example,
            // start 22 and Hr 1 give EndArea 2, and the duration is (24 - 22) + 2 = 4.
            if (EndArea < StartArea)
            {
                Duration = ( 24 - StartArea) + EndArea;                
            }
            else
            {
                // For example, start 3 and Hr 6 give EndArea 7 and a duration of 4.
                Duration = EndArea - StartArea;
            }  
            if (m_tabPageCurrent == this.tabPageB)
            {

                // The duration box is updated live while dragging, so releasing the mouse and
                // recolouring from the text boxes gives the same range.
                this.txtBxDuration_B.Text = Duration.ToString();
                
                // Yellow marks the range being dragged. On release it is redrawn in the saved
                // Tomato colour.
                if (EndArea >= StartArea && EndArea <= 23)//Normal ascending
                {
                    // Start 20 and Hr 19 give EndArea 20 and a duration of 0, so no hour is lit,
                    // the same as HrBtns_B_Color shows for a duration of 0.
                    for (int i = 0; i < 24; i++)
                    {
                        if (i >= StartArea && i < EndArea)
                        {
                            hrsArrayB[i].BackColor = Color.Yellow;
                            hrsArrayB[i].ForeColor = Color.Black;
                        }
                        else
                        {
                            hrsArrayB[i].BackColor = Color.Green;
                            hrsArrayB[i].ForeColor = Color.White;
                        }

                    }
                }
                else//Wrapped
                {
                    if (EndArea > 23)
                    {
                        EndArea -= 24;
                    }
                    for (int i = 0; i < 24; i++)
                    {
                        // Start 0 and Hr 23 give EndArea 24 and a duration of 24; the wrap turns
                        // EndArea into 0, and every hour is lit.
                        if (i < EndArea || i >= StartArea)
                        {
                            hrsArrayB[i].BackColor = Color.Yellow;
                            hrsArrayB[i].ForeColor = Color.Black;
                        }
                        else
                        {
                            hrsArrayB[i].BackColor = Color.Green;
                            hrsArrayB[i].ForeColor = Color.White;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The start box is written by ButtonDown, not here; this handler only fills in the
        /// duration before recolouring.
        /// </summary>
        private void hrsArrayB_ButtonUp(object sender, HrsButtonEventArgs e)
        {
            // With tab B not showing, the defaults give a duration of 24, but nothing is written
            // or recoloured.
            int EndArea = 24;
            int StartArea = 0;
            int Duration = 24;
            if (m_tabPageCurrent == this.tabPageB)
            {
                StartArea = e.StartTime;
                EndArea = e.Hr + 1;
            }
            // The duration uses the same arithmetic as ButtonMove, so the released range matches
            // what was shown while dragging.
            if (EndArea < StartArea)
            {
                Duration = ( 24 - StartArea) + EndArea;
            }
            else
            {
                Duration = EndArea - StartArea;
            }
            if (m_tabPageCurrent == this.tabPageB)
            {
                this.txtBxDuration_B.Text = Duration.ToString();
                // Recolouring must follow the text update, because HrBtns_B_Color reads start and
                // duration from the text boxes.
                HrBtns_B_Color();
            }          
        }

        private void chckBxDay1_A_CheckedChanged(object sender, System.EventArgs e)
        {
            // Grid cell colours depend on these weekday boxes. Refresh repaints the grid so
            // FormatGridCells runs again with the new state. Every weekday box on both tabs does
            // the same.
            dataGridTxWeek.Refresh();

        }

        private void chckBxDay2_A_CheckedChanged(object sender, System.EventArgs e)
        {
            dataGridTxWeek.Refresh();
        }

        private void chckBxDay3_A_CheckedChanged(object sender, System.EventArgs e)
        {
            dataGridTxWeek.Refresh();
        }

        private void chckBxDay4_A_CheckedChanged(object sender, System.EventArgs e)
        {
            dataGridTxWeek.Refresh();
        }

        private void chckBxDay5_A_CheckedChanged(object sender, System.EventArgs e)
        {
            dataGridTxWeek.Refresh();
        }

        private void chckBxDay6_A_CheckedChanged(object sender, System.EventArgs e)
        {
            dataGridTxWeek.Refresh();
        }

        private void chckBxDay7_A_CheckedChanged(object sender, System.EventArgs e)
        {
            dataGridTxWeek.Refresh();
        }

        /// <summary>
        /// Schedule B's boxes refresh the same grid, because B weeks are coloured from them in
        /// FormatGridCells.
        /// </summary>
        private void chckBxDay1_B_CheckedChanged(object sender, System.EventArgs e)
        {
            dataGridTxWeek.Refresh();
        }

        private void chckBxDay2_B_CheckedChanged(object sender, System.EventArgs e)
        {
            dataGridTxWeek.Refresh();
        }

        private void chckBxDay3_B_CheckedChanged(object sender, System.EventArgs e)
        {
            dataGridTxWeek.Refresh();
        }

        private void chckBxDay4_B_CheckedChanged(object sender, System.EventArgs e)
        {
            dataGridTxWeek.Refresh();
        }

        private void chckBxDay5_B_CheckedChanged(object sender, System.EventArgs e)
        {
            dataGridTxWeek.Refresh();
        }

        private void chckBxDay6_B_CheckedChanged(object sender, System.EventArgs e)
        {
            dataGridTxWeek.Refresh();
        }

        private void chckBxDay7_B_CheckedChanged(object sender, System.EventArgs e)
        {
            dataGridTxWeek.Refresh();
        }
    }
}
