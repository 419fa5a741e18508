/*
 * Main window of an archive tag reader. The constructor builds the configuration objects and calls
 * ProcessIfFactoryMode, which reads a security level and offload option from a new frmManager to
 * decide which Settings items are visible. The constructor also makes sure the data and config
 * folders exist. The Translate menu reads a raw data file, builds RTC and Schedules headers from
 * the open stream, and passes that stream to one translator chosen by program number and tag type.
 * The OK button either opens frmLoadOptions or builds a colon-separated command and hands it to
 * the IR server helper. bFactoryMode, OffloadOption and fManager are shared form state, refreshed
 * whenever ProcessIfFactoryMode runs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using GALVEFEN.Configuarations;
using GALVEFEN.Configuarations.ArchiveTagConfig;
using GALVEFEN.ComPort_IR_CS;
using GALVEFEN.TelneDex;
using GALVEFEN.Translates; 


namespace GALVEFEN.TagReader
{
    /// <summary>
    /// Holds the tag and clock configuration that the OK button turns into IR server commands, plus
    /// the headers of the last translated file.
    /// </summary>
    public class frmMain : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Replaced on each successful file open in the translate handler, so it describes the most
        /// recently chosen file.
        /// </summary>
        public tDELTA_CONFIG RTC;
        /// <summary>
        /// Stays null until a file is translated, because the constructor does not create it.
        /// </summary>
        public tSTATIC_CONFIG Schedules;
        /// <summary>
        /// Built once in the constructor. Its default size and ID location fill the first two
        /// numeric fields of every non-fixed command string.
        /// </summary>
        public ClassTagConfig TagConfig;
        /// <summary>
        /// Supplies the data pointer location, which is the third numeric field of each non-fixed
        /// command string.
        /// </summary>
        public tDELTA_CONFIG ClockConfig;
     
		/// <summary>
		/// Replaced by every ProcessIfFactoryMode call, so the instance shown from the Manager menu
		/// or the logo is always freshly built.
		/// </summary>
		public frmManager fManager;
		/// <summary>
		/// True only when the manager's security level is "48". It is copied into frmLoadOptions
		/// before the view or edit dialog opens.
		/// </summary>
		public bool bFactoryMode;        
        /// <summary>
        /// Set to true by construction and activation, and to false by the File menu click and by
        /// menu strip painting.
        /// </summary>
        public bool bShowCommandBox;
        public String sAppDataPath;
        /// <summary>
        /// Starts at the enum's zero value. It changes only when the manager reports one of the
        /// three recognised option strings.
        /// </summary>
        private eOffloadOptions OffloadOption;

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileSettingsViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem translateRawDataFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printSetupToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem communicationOptionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem offloadOptionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem securityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uploadFirmwareToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem setupSpreadsheetEditorToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem offloadedDataToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem windowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem commandWindowToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contentsToolStripMenuItem;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton radioBtnErase;
        private System.Windows.Forms.PictureBox pictureBoxLogo;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.RadioButton radioBtnUpdateClock;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Label lblCommands;
        private System.Windows.Forms.RadioButton radioBtnEditConfig;
        private System.Windows.Forms.RadioButton radioBtnOffload;
        private System.Windows.Forms.RadioButton radioBtnViewConfig;


        /// <summary>
        /// Builds the controls, then the configuration objects, then applies the factory-mode
        /// check, and finally creates the folder tree.
        /// </summary>
        public frmMain()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // These objects are created before any command is sent, so the OK button can always
            // read their fields.
            TagConfig = new ClassTagConfig();
            RTC = new tDELTA_CONFIG();
            ClockConfig = new tDELTA_CONFIG();
            // Runs after InitializeComponent because it sets Visible on menu items the designer
            // creates.
            ProcessIfFactoryMode();
            bShowCommandBox = true; //Show the command box outside other clicks.

            // All application folders are built from this root. The constructor creates Config,
            // Data, Backup\Data and Backup\Config under it when they are missing, so the translate
            // dialog always has an existing start folder.
            sAppDataPath = "c:";
            
            DirectoryInfo dirInfo = new DirectoryInfo(sAppDataPath + "\\Northwind Instruments, Inc\\GALVEFENReader\\Config\\");
            if (dirInfo.Exists == false)
            {                
                // DirectoryInfo.Create also creates any missing parent folders, so the order of
                // these checks does not matter.
                dirInfo.Create();                
            }    

            // Same pattern as the Config folder. Each folder is checked on its own, so an existing
            // one is left untouched.
            DirectoryInfo dirInfo2 = new DirectoryInfo(sAppDataPath + "\\Northwind Instruments, Inc\\GALVEFENReader\\Data\\");
            if (dirInfo2.Exists == false)
            {
                dirInfo2.Create();
            }       

            DirectoryInfo dirInfo3 = new DirectoryInfo(sAppDataPath + "\\Northwind Instruments, Inc\\GALVEFENReader\\Backup\\Data\\");
            if (dirInfo3.Exists == false)
            {
                dirInfo3.Create();
            }          

            DirectoryInfo dirInfo4 = new DirectoryInfo(sAppDataPath + "\\Northwind Instruments, Inc\\GALVEFENReader\\Backup\\Config\\");
            if (dirInfo4.Exists == false)
            {
                dirInfo4.Create();
            }    
        }

        #region Processing Functions

        /// <summary>
        /// Must run after InitializeComponent, because it sets Visible on menu items the designer
        /// creates; called earlier, those fields are still null. Each call builds a new frmManager
        /// and re-reads its security level and offload option.
        /// </summary>
        private void ProcessIfFactoryMode()
        {
            //Determine if registered so that the setting menu can be viewed
            bFactoryMode = false; 
            // The security level is compared as text, so a value such as "048" or " 48" does not
            // match.
            fManager = new frmManager();
            //When secruity level 48 (0x30), offload menu can be seen
            if (fManager.sSecurityLevel == "48")
            {
                // Only Visible changes here. Enabled stays as the designer set it, so an item that
                // is disabled in the designer is shown but cannot be clicked.
                offloadOptionsToolStripMenuItem.Visible = true;
                communicationOptionsToolStripMenuItem.Visible = true;
                uploadFirmwareToolStripMenuItem.Visible = true;
                bFactoryMode = true;
            }
            else
            {
                // In the non-factory case, any items made visible by an earlier call are hidden
                // again, because each call re-evaluates the level.
                offloadOptionsToolStripMenuItem.Visible = false;
                communicationOptionsToolStripMenuItem.Visible = false;
                uploadFirmwareToolStripMenuItem.Visible = false;
            }

            // An unmatched option string hits the default case and leaves OffloadOption as it was,
            // which on the first call is the enum's zero value. The S330 branch of the translate
            // handler treats that zero as "no option configured".
            switch (fManager.sOffloadOption)
            {
                // The match is exact and case-sensitive, so "raw" falls to the default case.
                case "Raw":
                    OffloadOption = eOffloadOptions.Raw;
                    break;
                case "Calibrated":
                    OffloadOption = eOffloadOptions.Calibrated;
                    break;
                case "NonCalibrated":
                    OffloadOption = eOffloadOptions.NonCalibrated;
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Events


        private void frmMain_Load(object sender, EventArgs e)
        {
            
        }
        private void commandWindowToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Ends the message loop for the whole application, not just this form.
            Application.Exit();
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
           
        }

        private void frmMain_Shown(object sender, EventArgs e)
        {

        }

        private void frmMain_Paint(object sender, PaintEventArgs e)
        {
        }

        private void menuStrip1_Click(object sender, EventArgs e)
        {
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A new About form is built each time, so no state carries over between openings.
            frmAboutBox AboutForm = new frmAboutBox();
            // ShowDialog blocks until the form closes, so the BringToFront that follows acts on a
            // closed form.
            AboutForm.ShowDialog();
            AboutForm.BringToFront();
        }

        private void communicationOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The port configuration dialog is created fresh and shown modally.
            IR_ComPortForm frmPortConfig = new IR_ComPortForm();
            frmPortConfig.m_sAppText = "GALVEFENReader";
            // m_sAppText identifies this program to the port configuration form, using the same
            // name passed to the IR server.
            frmPortConfig.ShowDialog();
            frmPortConfig.BringToFront();
        }

        private void offloadOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // After the modal dialog closes, the command panel's radio buttons copy their
            // visibility from the dialog's own command box.
            frmOffloadOptions frmOfloadOption = new frmOffloadOptions();
            frmOfloadOption.ShowDialog();
            frmOfloadOption.BringToFront();
            // Each radio button is mirrored on its own. A hidden button can still be left checked,
            // and btnOk_Click tests Checked, not Visible.
            radioBtnOffload.Visible = frmOfloadOption.fCommandBox.radioBtnOffload.Visible;
            radioBtnErase.Visible = frmOfloadOption.fCommandBox.radioBtnErase.Visible;
            radioBtnUpdateClock.Visible = frmOfloadOption.fCommandBox.radioBtnUpdateClock.Visible;
            radioBtnViewConfig.Visible = frmOfloadOption.fCommandBox.radioBtnViewConfig.Visible;
            radioBtnEditConfig.Visible = frmOfloadOption.fCommandBox.radioBtnEditConfig.Visible;
        }

        private void setupSpreadsheetEditorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opened modally; nothing is read back from it afterwards.
            SpreadsheetEditorForm frmSpreadsheet = new SpreadsheetEditorForm();
            frmSpreadsheet.ShowDialog();
            frmSpreadsheet.BringToFront();
        }

        private void uploadFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reads the configuration headers from the chosen file, then picks one translator by
        /// uiTranslateProgram, then RTC.iConfigType or Schedules.iTagType. All translators receive
        /// the same open stream after RTC and Schedules have been built from it.
        /// </summary>
        private void translateRawDataFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Kept outside the try block so the catch handler can close it if a header read or
            // translator throws.
            Stream myStream = null;
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            EventXlate_B EvtXlate_B;
            EventXlate EvtXlate;
            GobbleXlate gobxlate;
            EggXlate eggxlate;
            S330Xlate_A S330_A;
            EventXlate_B DIGx_B; 
            EventXlate DIGx;

            // Two filter entries: hex and dat files together, or all files.
            openFileDialog1.Filter = "Hex Files (*.hex;*.dat)|*.hex;*.dat|" +
                "All Files (*.*)|*.*";

            // ShowReadOnly only displays the read-only check box; its state is not read
            // afterwards.
            openFileDialog1.ShowReadOnly = true;
            openFileDialog1.Title = "Translate Raw Data file";
            // The dialog starts in the Data folder that the constructor creates.
            openFileDialog1.InitialDirectory = sAppDataPath + "\\Northwind Instruments, Inc\\GALVEFENReader\\Data\\"; 

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // All later reads and translators share this one stream, and it is closed only
                    // after the final event-detail step.
                    if ((myStream = openFileDialog1.OpenFile()) != null)
                    {
                        String sPath = openFileDialog1.FileName;
                        //Since it is not known what type of data.... setup config.
                        RTC = new tDELTA_CONFIG(myStream);
                        // RTC is built before Schedules from the same stream, and each translator
                        // then gets the stream in whatever state these constructors leave it.
                        Schedules = new tSTATIC_CONFIG(myStream);
                        
                        // Program 3 is checked before program 2 and before the tag-type ranges, so
                        // it overrides any tag type.
                        if (Translates.Translates.uiTranslateProgram ==3) //RC-130 GPS Event Tag - many types
                        {
                            // With program 3, only iConfigType 2 selects the single-tag
                            // translator. Every other value, including 0 or a negative, uses
                            // EventXlate.
                            switch (RTC.iConfigType) 
                            {
                                case 2:   // Digital Event, single tag
                                    DIGx_B = new EventXlate_B(sPath, myStream);
                                    DIGx_B.Translate();
                                    break;
                                default://Digital Event, 2x tags mode
                                    DIGx = new EventXlate(sPath, myStream);
                                    DIGx.Translate();
                                    break;
                            } 
                        }
                        else if (Translates.Translates.uiTranslateProgram == 2) //4.16.2008 To support AF-118 v1.1.1.6, hard code the translation to go to gobble xlate
                        {
                            // Program 2 ignores both iConfigType and iTagType for the main
                            // translation, though the iConfigType 2 check further down still
                            // applies.
                            gobxlate = new GobbleXlate(sPath, myStream);
                            gobxlate.Translate();
                        }
                        else
                        {
                            // Tag type ranges: below 20 uses EggXlate, 20 to 29 uses S330Xlate_A,
                            // and 30 or more falls through to EventXlate_B.
                            if (Schedules.iTagType < 20) //Most AF-11X and RC-10X EGG modesare below 20
                            {
                                // Any value below 20, including 0 or a negative number, lands
                                // here. For example, iTagType 7 uses EggXlate.
                                eggxlate = new EggXlate(sPath, myStream);
                                eggxlate.Translate();
                            }
                            else if (Schedules.iTagType > 19 && Schedules.iTagType < 30)
                            //Use the S330's S330_Xlate for the new S-300 Series 2009-2010 tags
                            {
                                // For example, iTagType 25 reaches this branch. The translate
                                // option must be set before Translate is called.
                                S330_A = new S330Xlate_A(sPath, myStream);
                                // Mapping from the manager's offload option: Raw gives All, the
                                // unset zero value gives Raw, and any other value gives
                                // Cal_Enabled.
                                if (OffloadOption == eOffloadOptions.Raw)
                                {
                                    S330_A.TranslateOption = S330Xlate_A.eTranslateOptions.All;
                                }
                                else if (OffloadOption == 0) //No offload option configured
                                {
                                    S330_A.TranslateOption = S330Xlate_A.eTranslateOptions.Raw;
                                }
                                else
                                {
                                    S330_A.TranslateOption = S330Xlate_A.eTranslateOptions.Cal_Enabled;
                                }
                                S330_A.Translate();
                            }
                            else //Defaut program to all EGG tag Translates program
                            {
	                            // Catches iTagType 30 and above, for example 30 or 45.
	                            EvtXlate_B = new EventXlate_B(sPath, myStream);
                                EvtXlate_B.Translate();
                            }
                        }

                        //Final Check - If it was a GPS Event tag.  Write the Event Detail File.
                        // This runs after whichever translator was chosen above. A file with
                        // iConfigType 2 is therefore passed through EventXlate as well, even when
                        // program 3 already used EventXlate_B for it.
                        if (RTC.iConfigType == 2)
                        {
                            EvtXlate = new EventXlate(sPath, myStream);
                            EvtXlate.Translate();
                        }

                        // Reached only when no exception was thrown; any exception goes to the
                        // message box below, which closes the stream too.
                        myStream.Close();
                        // Repaints the form once the file has been translated and closed.
                        this.Refresh();
                    }
                }
                catch (Exception err)
                {
                    // Every failure in reading or translating is reported here with the "Err S9:"
                    // prefix, and the form carries on with the file released.
                    if (myStream != null) myStream.Close();
                    // Failures from the file open, the header constructors or any translator all
                    // end here, so the user sees one message and no partial state is rolled back.
                    MessageBox.Show("Err S9:" + err.Message, "IR Server Status Box");
                }
            }
            // Runs whether or not a file was chosen and whether translation failed, because the
            // try block sits inside the OK check.
            openFileDialog1.Dispose(); 

        }
        #endregion 

        private void offloadedDataToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        private void securityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Refreshes the factory mode and menu visibility before the dialog opens, using a
            // fresh frmManager instance. That instance is the one shown.
            ProcessIfFactoryMode(); //Check to see if one got thru factory mode!
            // Modal, so the caller waits until the manager dialog closes. Changes made in it are
            // not re-read until the next ProcessIfFactoryMode call.
            fManager.ShowDialog();
            fManager.BringToFront();
        }

        private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string Filename = "";
            try
            {
                // The help file is found relative to the current working directory, not the
                // executable folder. Starting the program from elsewhere makes ShowHelp fail, and
                // the message box below reports it.
                Filename = System.IO.Directory.GetCurrentDirectory() + "\\Help\\BribeVexHelp.chm";
                // Any failure to open the help file is reported only through the message box
                // below.
                Help.ShowHelp(this, Filename);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }

        }

        private void frmMain_Click(object sender, EventArgs e)
        {

        }

        private void frmMain_Activated(object sender, EventArgs e)
        {
            try
            {
                // Activation sets the flag back to true. The File menu click and each menu strip
                // repaint set it to false again.
                bShowCommandBox = true;
            }
            catch (Exception)
            {
            }
        }

        private void frmMain_ParentChanged(object sender, EventArgs e)
        {

        }

      

        private void frmMain_MouseClick(object sender, MouseEventArgs e)
        {

        }

        private void frmMain_MdiChildActivate(object sender, EventArgs e)
        {

        }

        private void fileSettingsViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only this flag changes; the drop-down opens as usual.
            bShowCommandBox = false;
        }

        private void menuStrip1_Paint(object sender, PaintEventArgs e)
        {
            // Paint fires often, so after almost any menu redraw the flag reads false until the
            // form is activated again.
            bShowCommandBox = false;
        }

        private void windowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            
        }

        private void windowToolStripMenuItem_MouseHover(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Exactly one radio button branch runs. If none is checked, nothing happens. View and Edit
        /// open the same frmLoadOptions and differ only in bEditMode.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // A new options form is built on every click, even when the chosen action is Offload,
            // Erase or SetClock and the form is never shown.
            frmLoadOptions frmLoad = new frmLoadOptions();

            // Passed before either ShowDialog call, so view and edit both see the current factory
            // state.
            frmLoad.bFactoryMode = bFactoryMode;
            
            if (radioBtnViewConfig.Checked) 
            {                
                frmLoad.bEditMode = false;
                frmLoad.ShowDialog(); 
                frmLoad.BringToFront();                
            }
            else if (radioBtnEditConfig.Checked)
            {                
                frmLoad.bEditMode = true;
                frmLoad.ShowDialog();
                frmLoad.BringToFront();
            }
            else if (radioBtnOffload.Checked)
            {
                //New System Values used by the Archive Tag Reader
                //Status -Data1:Data2:Data3:Data4[;NextBlockPointer1:NextBlockPointer2:NextBlockPointer3:NextBlockPointer4][Msg]

                //1. Build the message to the IR Server
                String cStatus = "GALVEFENReader:Offload:";
                // Message layout is "GALVEFENReader:Offload:<a>:<b>:<c>:<program>". With program 2
                // the fixed fields give "GALVEFENReader:Offload:128:10:113:2", because 0x0A is an
                // int and concatenates as "10". Other programs take the three fields from
                // TagConfig and ClockConfig.
                if (Translates.Translates.uiTranslateProgram == 2)
                {
                    //Hard code default code to Gobble
                    cStatus = cStatus + 128 + ":";
                    cStatus = cStatus + 0x0A + ":";
                    cStatus = cStatus + 113 + ":";
                }
                else
                {
                    // Each value is appended by string concatenation in its default text form,
                    // then followed by a colon.
                    cStatus = cStatus + TagConfig.cDefaultConfigSize + ":";
                    cStatus = cStatus + TagConfig.cIdLocation + ":";
                    cStatus = cStatus + ClockConfig.DEFAULT_DATAPOINTER_LOCATION + ":";
                }

                // The translate program number is always the last field, with no trailing colon.
                cStatus = cStatus + Convert.ToString(Translates.Translates.uiTranslateProgram);

                // The second argument is the program name, the same text given to the port
                // configuration form.
                Class_IrServer_Access.OpenIrDAServerApp(cStatus, "GALVEFENReader");
                
            }
            else if (radioBtnErase.Checked)
            {
                String cStatus = "GALVEFENReader:Erase:";
                // Uses the same field layout as Offload. For program 2,
                // "GALVEFENReader:Erase:128:10:113:2" is sent.
                if (Translates.Translates.uiTranslateProgram == 2)
                {
                    //Hard code default code to Gobble. Hard code to start at 128 for setting
                    //Erase block 0xA as this tag stores the application in block 0 to 10 and the start of the bank info
                    //The bank info should include config strings (if any)
                    cStatus = cStatus + 128 + ":";
                    cStatus = cStatus + 0x0A + ":";
                    cStatus = cStatus + 113 + ":";
                }
                else
                {
                    // Same three fields as the Offload branch, so the two commands differ only in
                    // the verb.
                    cStatus = cStatus + TagConfig.cDefaultConfigSize + ":";
                    cStatus = cStatus + TagConfig.cIdLocation + ":";
                    cStatus = cStatus + ClockConfig.DEFAULT_DATAPOINTER_LOCATION + ":";
                }

                cStatus = cStatus + Convert.ToString(Translates.Translates.uiTranslateProgram);               

                // Erase uses the same server call as Offload, differing only in the command
                // string.
                Class_IrServer_Access.OpenIrDAServerApp(cStatus, "GALVEFENReader");
            }
            else if (radioBtnUpdateClock.Checked)
            {
                // SetClock never takes the program 2 fixed values. It always sends the TagConfig
                // and ClockConfig fields, for example
                // "GALVEFENReader:SetClock:<size>:<id>:<pointer>:2" when the program is 2.
                String cStatus = "GALVEFENReader:SetClock:";
                // For program 1 this produces "GALVEFENReader:SetClock:<size>:<id>:<pointer>:1".
                cStatus = cStatus + TagConfig.cDefaultConfigSize + ":";
                cStatus = cStatus + TagConfig.cIdLocation + ":";
                cStatus = cStatus + ClockConfig.DEFAULT_DATAPOINTER_LOCATION + ":";
                cStatus = cStatus + Convert.ToString(Translates.Translates.uiTranslateProgram);

                Class_IrServer_Access.OpenIrDAServerApp(cStatus, "GALVEFENReader");
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // Same effect as File, Exit.
            Application.Exit();  
        }

        private void pictureBoxLogo_Click(object sender, EventArgs e)
        {
            // Same path as the Manager menu item. The logo click is the way in while that menu
            // item stays hidden by the designer.
            ProcessIfFactoryMode();
            // Shows the instance that ProcessIfFactoryMode has just rebuilt, so its security state
            // matches the menu visibility just applied.
            fManager.ShowDialog();
            fManager.BringToFront();
        }
        
        #region Windows Form Designer Generated Code
		/// <summary>
		/// Releases designer-created components only on explicit disposal, then defers to the base
		/// form.
		/// </summary>
		protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>/// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileSettingsViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.translateRawDataFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printSetupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.communicationOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.offloadOptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.securityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.uploadFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setupSpreadsheetEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.offloadedDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.windowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.commandWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioBtnErase = new System.Windows.Forms.RadioButton();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.radioBtnUpdateClock = new System.Windows.Forms.RadioButton();
            this.btnOk = new System.Windows.Forms.Button();
            this.lblCommands = new System.Windows.Forms.Label();
            this.radioBtnEditConfig = new System.Windows.Forms.RadioButton();
            this.radioBtnOffload = new System.Windows.Forms.RadioButton();
            this.radioBtnViewConfig = new System.Windows.Forms.RadioButton();
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileSettingsViewToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.viewToolStripMenuItem,
            this.windowToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(7, 3, 0, 3);
            this.menuStrip1.Size = new System.Drawing.Size(476, 29);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Paint += new System.Windows.Forms.PaintEventHandler(this.menuStrip1_Paint);
            this.menuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.menuStrip1_ItemClicked);
            this.menuStrip1.Click += new System.EventHandler(this.menuStrip1_Click);
            // 
            // fileSettingsViewToolStripMenuItem
            // 
            this.fileSettingsViewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.translateRawDataFileToolStripMenuItem,
            this.printSetupToolStripMenuItem,
            this.exitToolStripMenuItem});
            this.fileSettingsViewToolStripMenuItem.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.fileSettingsViewToolStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.fileSettingsViewToolStripMenuItem.Name = "fileSettingsViewToolStripMenuItem";
            this.fileSettingsViewToolStripMenuItem.Size = new System.Drawing.Size(48, 23);
            this.fileSettingsViewToolStripMenuItem.Text = "&File";
            this.fileSettingsViewToolStripMenuItem.Click += new System.EventHandler(this.fileSettingsViewToolStripMenuItem_Click);
            // 
            // translateRawDataFileToolStripMenuItem
            // 
            this.translateRawDataFileToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            this.translateRawDataFileToolStripMenuItem.ForeColor = System.Drawing.Color.LimeGreen;
            this.translateRawDataFileToolStripMenuItem.Name = "translateRawDataFileToolStripMenuItem";
            this.translateRawDataFileToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.translateRawDataFileToolStripMenuItem.Size = new System.Drawing.Size(311, 24);
            this.translateRawDataFileToolStripMenuItem.Text = "&Translate Raw Data File";
            this.translateRawDataFileToolStripMenuItem.Click += new System.EventHandler(this.translateRawDataFileToolStripMenuItem_Click);
            // 
            // printSetupToolStripMenuItem
            // 
            this.printSetupToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            this.printSetupToolStripMenuItem.Enabled = false;
            this.printSetupToolStripMenuItem.ForeColor = System.Drawing.Color.Yellow;
            this.printSetupToolStripMenuItem.Name = "printSetupToolStripMenuItem";
            this.printSetupToolStripMenuItem.Size = new System.Drawing.Size(311, 24);
            this.printSetupToolStripMenuItem.Text = "&Print Setup";
            this.printSetupToolStripMenuItem.Visible = false;
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            this.exitToolStripMenuItem.ForeColor = System.Drawing.Color.LimeGreen;
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(311, 24);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.communicationOptionsToolStripMenuItem,
            this.offloadOptionsToolStripMenuItem,
            this.securityToolStripMenuItem,
            this.uploadFirmwareToolStripMenuItem,
            this.setupSpreadsheetEditorToolStripMenuItem});
            this.settingsToolStripMenuItem.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(84, 23);
            this.settingsToolStripMenuItem.Text = "&Settings";
            // 
            // communicationOptionsToolStripMenuItem
            // 
            this.communicationOptionsToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            this.communicationOptionsToolStripMenuItem.Enabled = false;
            this.communicationOptionsToolStripMenuItem.ForeColor = System.Drawing.Color.Yellow;
            this.communicationOptionsToolStripMenuItem.Name = "communicationOptionsToolStripMenuItem";
            this.communicationOptionsToolStripMenuItem.Size = new System.Drawing.Size(274, 24);
            this.communicationOptionsToolStripMenuItem.Text = "&Communication Options";
            this.communicationOptionsToolStripMenuItem.Visible = false;
            this.communicationOptionsToolStripMenuItem.Click += new System.EventHandler(this.communicationOptionsToolStripMenuItem_Click);
            // 
            // offloadOptionsToolStripMenuItem
            // 
            this.offloadOptionsToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            this.offloadOptionsToolStripMenuItem.ForeColor = System.Drawing.Color.LimeGreen;
            this.offloadOptionsToolStripMenuItem.Name = "offloadOptionsToolStripMenuItem";
            this.offloadOptionsToolStripMenuItem.Size = new System.Drawing.Size(274, 24);
            this.offloadOptionsToolStripMenuItem.Text = "&Offload Options";
            this.offloadOptionsToolStripMenuItem.Click += new System.EventHandler(this.offloadOptionsToolStripMenuItem_Click);
            // 
            // securityToolStripMenuItem
            // 
            this.securityToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            this.securityToolStripMenuItem.ForeColor = System.Drawing.Color.LimeGreen;
            this.securityToolStripMenuItem.Name = "securityToolStripMenuItem";
            this.securityToolStripMenuItem.Size = new System.Drawing.Size(274, 24);
            this.securityToolStripMenuItem.Text = "&Manager";
            this.securityToolStripMenuItem.Visible = false;
            this.securityToolStripMenuItem.Click += new System.EventHandler(this.securityToolStripMenuItem_Click);
            // 
            // uploadFirmwareToolStripMenuItem
            // 
            this.uploadFirmwareToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            this.uploadFirmwareToolStripMenuItem.ForeColor = System.Drawing.Color.LimeGreen;
            this.uploadFirmwareToolStripMenuItem.Name = "uploadFirmwareToolStripMenuItem";
            this.uploadFirmwareToolStripMenuItem.Size = new System.Drawing.Size(274, 24);
            this.uploadFirmwareToolStripMenuItem.Text = "&Upload Firmware";
            this.uploadFirmwareToolStripMenuItem.Click += new System.EventHandler(this.uploadFirmwareToolStripMenuItem_Click);
            // 
            // setupSpreadsheetEditorToolStripMenuItem
            // 
            this.setupSpreadsheetEditorToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            this.setupSpreadsheetEditorToolStripMenuItem.ForeColor = System.Drawing.Color.LimeGreen;
            this.setupSpreadsheetEditorToolStripMenuItem.Name = "setupSpreadsheetEditorToolStripMenuItem";
            this.setupSpreadsheetEditorToolStripMenuItem.Size = new System.Drawing.Size(274, 24);
            this.setupSpreadsheetEditorToolStripMenuItem.Text = "Setup Spreadsheet &Editor";
            this.setupSpreadsheetEditorToolStripMenuItem.Click += new System.EventHandler(this.setupSpreadsheetEditorToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.offloadedDataToolStripMenuItem});
            this.viewToolStripMenuItem.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(58, 23);
            this.viewToolStripMenuItem.Text = "&View";
            this.viewToolStripMenuItem.Visible = false;
            // 
            // offloadedDataToolStripMenuItem
            // 
            this.offloadedDataToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            this.offloadedDataToolStripMenuItem.Enabled = false;
            this.offloadedDataToolStripMenuItem.ForeColor = System.Drawing.Color.Yellow;
            this.offloadedDataToolStripMenuItem.Name = "offloadedDataToolStripMenuItem";
            this.offloadedDataToolStripMenuItem.Size = new System.Drawing.Size(191, 24);
            this.offloadedDataToolStripMenuItem.Text = "&Offloaded Data";
            this.offloadedDataToolStripMenuItem.Click += new System.EventHandler(this.offloadedDataToolStripMenuItem_Click);
            // 
            // windowToolStripMenuItem
            // 
            this.windowToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.commandWindowToolStripMenuItem});
            this.windowToolStripMenuItem.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.windowToolStripMenuItem.Name = "windowToolStripMenuItem";
            this.windowToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.windowToolStripMenuItem.Size = new System.Drawing.Size(83, 23);
            this.windowToolStripMenuItem.Text = "&Window";
            this.windowToolStripMenuItem.Visible = false;
            this.windowToolStripMenuItem.Click += new System.EventHandler(this.windowToolStripMenuItem_Click);
            this.windowToolStripMenuItem.MouseHover += new System.EventHandler(this.windowToolStripMenuItem_MouseHover);
            // 
            // commandWindowToolStripMenuItem
            // 
            this.commandWindowToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            this.commandWindowToolStripMenuItem.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.commandWindowToolStripMenuItem.ForeColor = System.Drawing.Color.LimeGreen;
            this.commandWindowToolStripMenuItem.Name = "commandWindowToolStripMenuItem";
            this.commandWindowToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.commandWindowToolStripMenuItem.Size = new System.Drawing.Size(283, 24);
            this.commandWindowToolStripMenuItem.Text = "Command &Window";
            this.commandWindowToolStripMenuItem.Click += new System.EventHandler(this.commandWindowToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contentsToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(56, 23);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // contentsToolStripMenuItem
            // 
            this.contentsToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            this.contentsToolStripMenuItem.ForeColor = System.Drawing.Color.Lime;
            this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
            this.contentsToolStripMenuItem.Size = new System.Drawing.Size(180, 24);
            this.contentsToolStripMenuItem.Text = "Contents";
            this.contentsToolStripMenuItem.Click += new System.EventHandler(this.contentsToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.BackColor = System.Drawing.Color.Black;
            this.aboutToolStripMenuItem.ForeColor = System.Drawing.Color.LimeGreen;
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A)));
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(180, 24);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // helpProvider1
            // 
            this.helpProvider1.HelpNamespace = "\\GALVEFENReader\\Help\\BribeVexHelp.chm";
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.radioBtnErase);
            this.panel1.Controls.Add(this.pictureBoxLogo);
            this.panel1.Controls.Add(this.btnExit);
            this.panel1.Controls.Add(this.radioBtnUpdateClock);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.lblCommands);
            this.panel1.Controls.Add(this.radioBtnEditConfig);
            this.panel1.Controls.Add(this.radioBtnOffload);
            this.panel1.Controls.Add(this.radioBtnViewConfig);
            this.panel1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.panel1.ForeColor = System.Drawing.Color.Cyan;
            this.panel1.Location = new System.Drawing.Point(74, 67);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(329, 372);
            this.panel1.TabIndex = 5;
            // 
            // radioBtnErase
            // 
            this.radioBtnErase.AutoSize = true;
            this.radioBtnErase.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.radioBtnErase.ForeColor = System.Drawing.Color.Cyan;
            this.radioBtnErase.Location = new System.Drawing.Point(76, 130);
            this.radioBtnErase.Name = "radioBtnErase";
            this.radioBtnErase.Size = new System.Drawing.Size(110, 23);
            this.radioBtnErase.TabIndex = 17;
            this.radioBtnErase.TabStop = true;
            this.radioBtnErase.Text = "Erase Data";
            this.radioBtnErase.UseVisualStyleBackColor = true;
            // 
            // pictureBoxLogo
            // 
            this.pictureBoxLogo.BackColor = System.Drawing.Color.Black;
            this.pictureBoxLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pictureBoxLogo.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxLogo.Image")));
            this.pictureBoxLogo.InitialImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxLogo.InitialImage")));
            this.pictureBoxLogo.Location = new System.Drawing.Point(105, 3);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new System.Drawing.Size(114, 53);
            this.pictureBoxLogo.TabIndex = 15;
            this.pictureBoxLogo.TabStop = false;
            this.pictureBoxLogo.Click += new System.EventHandler(this.pictureBoxLogo_Click);
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.Red;
            this.btnExit.ForeColor = System.Drawing.Color.Black;
            this.btnExit.Location = new System.Drawing.Point(175, 295);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(100, 35);
            this.btnExit.TabIndex = 8;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = false;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // radioBtnUpdateClock
            // 
            this.radioBtnUpdateClock.AutoSize = true;
            this.radioBtnUpdateClock.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.radioBtnUpdateClock.ForeColor = System.Drawing.Color.Cyan;
            this.radioBtnUpdateClock.Location = new System.Drawing.Point(76, 168);
            this.radioBtnUpdateClock.Name = "radioBtnUpdateClock";
            this.radioBtnUpdateClock.Size = new System.Drawing.Size(130, 23);
            this.radioBtnUpdateClock.TabIndex = 14;
            this.radioBtnUpdateClock.TabStop = true;
            this.radioBtnUpdateClock.Text = "Update Clock";
            this.radioBtnUpdateClock.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.BackColor = System.Drawing.Color.LimeGreen;
            this.btnOk.ForeColor = System.Drawing.Color.Black;
            this.btnOk.Location = new System.Drawing.Point(49, 295);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(100, 35);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // lblCommands
            // 
            this.lblCommands.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lblCommands.ForeColor = System.Drawing.Color.Yellow;
            this.lblCommands.Location = new System.Drawing.Point(3, 59);
            this.lblCommands.Name = "lblCommands";
            this.lblCommands.Size = new System.Drawing.Size(319, 30);
            this.lblCommands.TabIndex = 0;
            this.lblCommands.Text = "Archive Tag Reader Commands";
            this.lblCommands.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // radioBtnEditConfig
            // 
            this.radioBtnEditConfig.AutoSize = true;
            this.radioBtnEditConfig.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.radioBtnEditConfig.ForeColor = System.Drawing.Color.Cyan;
            this.radioBtnEditConfig.Location = new System.Drawing.Point(76, 244);
            this.radioBtnEditConfig.Name = "radioBtnEditConfig";
            this.radioBtnEditConfig.Size = new System.Drawing.Size(166, 23);
            this.radioBtnEditConfig.TabIndex = 13;
            this.radioBtnEditConfig.TabStop = true;
            this.radioBtnEditConfig.Text = "Edit Configuration";
            this.radioBtnEditConfig.UseVisualStyleBackColor = true;
            // 
            // radioBtnOffload
            // 
            this.radioBtnOffload.AutoSize = true;
            this.radioBtnOffload.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.radioBtnOffload.ForeColor = System.Drawing.Color.Cyan;
            this.radioBtnOffload.Location = new System.Drawing.Point(76, 92);
            this.radioBtnOffload.Name = "radioBtnOffload";
            this.radioBtnOffload.Size = new System.Drawing.Size(121, 23);
            this.radioBtnOffload.TabIndex = 9;
            this.radioBtnOffload.TabStop = true;
            this.radioBtnOffload.Text = "Offload Data";
            this.radioBtnOffload.UseVisualStyleBackColor = true;
            // 
            // radioBtnViewConfig
            // 
            this.radioBtnViewConfig.AutoSize = true;
            this.radioBtnViewConfig.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.radioBtnViewConfig.ForeColor = System.Drawing.Color.Cyan;
            this.radioBtnViewConfig.Location = new System.Drawing.Point(76, 206);
            this.radioBtnViewConfig.Name = "radioBtnViewConfig";
            this.radioBtnViewConfig.Size = new System.Drawing.Size(173, 23);
            this.radioBtnViewConfig.TabIndex = 11;
            this.radioBtnViewConfig.TabStop = true;
            this.radioBtnViewConfig.Text = "View Configuration";
            this.radioBtnViewConfig.UseVisualStyleBackColor = true;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 19F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(476, 507);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.menuStrip1);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Margin = new System.Windows.Forms.Padding(5);
            this.Name = "frmMain";
            this.Text = "GALVEFEN Archive Tag Reader";
            this.TransparencyKey = System.Drawing.Color.White;
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmMain_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.frmMain_MouseClick);
            this.ParentChanged += new System.EventHandler(this.frmMain_ParentChanged);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.Activated += new System.EventHandler(this.frmMain_Activated);
            this.MdiChildActivate += new System.EventHandler(this.frmMain_MdiChildActivate);
            this.Click += new System.EventHandler(this.frmMain_Click);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
