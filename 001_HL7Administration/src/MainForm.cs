/*
 * Hosts the main window of an HL7 administration tool. It gathers database connection details
 * either from configuration in stand-alone mode or from a launching application through window
 * messages, then sets up the data layer and leaves screen switching to CFormManager and
 * CStateManager. Startup runs in a fixed order. Load reads settings and the log path. The first
 * Activated either calls LoadSequence directly or sends WhoAmI and starts StartupTimer. That timer
 * waits for the launcher's ID, requests eleven values and starts Phase2Timer, which calls
 * LoadSequence once every reply has arrived. Credentials, database type and the chosen practice
 * are held in form fields that these steps and the practice-switch link share.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using HL7.DataLayer.DLMain;
using HL7.Common;
using HL7.Common.Interprocess;
using HL7.Administration.Forms;

namespace HL7.Administration
{
	public class MainForm : System.Windows.Forms.Form
	{
		#region Var Declares
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Null in stand-alone mode, and in launched mode until the first Activated creates it; the
		/// timers and InitializeDataLayer read it only in launched mode.
		/// </summary>
		private AtomCommunication	AtomCom;
		private System.Windows.Forms.Timer StartupTimer;
		private System.Windows.Forms.Timer Phase2Timer;
		/// <summary>
		/// Counts Phase2Timer ticks that find replies still missing. No Interval is set for that
		/// timer, so it uses the default 100 ms, and startup fails on the twelfth such tick (count
		/// 11 &gt; 10), about 1.2 seconds in.
		/// </summary>
		private int				Phase2TimerCount;
		/// <summary>
		/// Counts StartupTimer ticks spent waiting for the launcher's ID. Because of the
		/// post-increment, the seventh one-second tick (count 6 &gt; 5) fails startup, roughly
		/// seven seconds in.
		/// </summary>
		private int				StartupTimerCount;
		/// <summary>
		/// Activated fires on every focus gain; this flag limits the startup work to the first one.
		/// </summary>
		private bool			ActivatedOnce;
		/// <summary>
		/// Set by InitializeDataLayer from configuration or from the launcher. It selects branches
		/// in LoadSequence, in the practice link handler and for the Configuration screen.
		/// </summary>
		private eDatabaseType	DatabaseType;
		private string			PracticeServer = "";
		private string			SharedServer = "";
		private string			PracticeDatabase = "";
		private string			SharedDatabase = "";
		private string			PracticeLogin = "";
		private string			SharedLogin = "";
		private string			Practicepass = "";
		private string			Sharedpass = "";
		private string			CurrentHelpTopic = "";
		/// <summary>
		/// Holds "LOCAL" or "REMOTE" for eDatabaseType.Advantage and stays empty for other types.
		/// It is copied into both login infos and read by CreateADVADOConnectString.
		/// </summary>
		private string			ServerType = "";
		/// <summary>
		/// Practice list, filled on first need by QueryUserForInitialPractice and reused by later
		/// practice switches.
		/// </summary>
		ArrayList				ConceptPractices = new ArrayList();

		#endregion

		#region Controls
		private System.Windows.Forms.StatusBar statusBar1;
		private System.Windows.Forms.ToolBar toolBar1;
		private System.Windows.Forms.ToolBarButton ConfigBtn;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolBarButton ConnectionsBtn;
		private System.Windows.Forms.ToolBarButton ReportsBtn;
		private System.Windows.Forms.ToolBarButton HelpBtn;
		private System.Windows.Forms.ToolBarButton ExitBtn;
		private System.Windows.Forms.Panel RightInfoPnl;
		private System.Windows.Forms.Panel BreadCrumbPnl;
		private System.Windows.Forms.Panel LeftHostPnl;
		private System.Windows.Forms.Panel RightHostPnl;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label LoggedInAsLbl;
		private System.Windows.Forms.ContextMenu ReportsDropMenu;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.Label MainTitleLbl;
		private System.Windows.Forms.StatusBarPanel statusBarPanel1;
		private System.Windows.Forms.StatusBarPanel statusBarPanel2;
		private System.Windows.Forms.MenuItem OutboundSummaryMenu;
		private System.Windows.Forms.MenuItem InboundSummaryMenu;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label BreadCrumbLbl;
		private System.Windows.Forms.Timer ShowDateTimeTimer;
		private System.Windows.Forms.HelpProvider helpProvider1;
		private System.Windows.Forms.Label LIALbl;
		private System.Windows.Forms.LinkLabel PracticeLbl;
		private System.Windows.Forms.Label VersionLbl;
		#endregion

		#region Constructors
		public MainForm() {
			InitializeComponent();
		}
		#endregion

		#region Basics
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// StartupTimer gets a 1000 ms interval but stays disabled until MainForm_Activated.
		/// ShowDateTimeTimer starts enabled at 60000 ms. KeyPreview lets MainForm_KeyDown see F1
		/// before the focused child control does.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
			this.StartupTimer = new System.Windows.Forms.Timer(this.components);
			this.Phase2Timer = new System.Windows.Forms.Timer(this.components);
			this.statusBar1 = new System.Windows.Forms.StatusBar();
			this.statusBarPanel1 = new System.Windows.Forms.StatusBarPanel();
			this.statusBarPanel2 = new System.Windows.Forms.StatusBarPanel();
			this.toolBar1 = new System.Windows.Forms.ToolBar();
			this.ConnectionsBtn = new System.Windows.Forms.ToolBarButton();
			this.ConfigBtn = new System.Windows.Forms.ToolBarButton();
			this.ReportsBtn = new System.Windows.Forms.ToolBarButton();
			this.ReportsDropMenu = new System.Windows.Forms.ContextMenu();
			this.OutboundSummaryMenu = new System.Windows.Forms.MenuItem();
			this.InboundSummaryMenu = new System.Windows.Forms.MenuItem();
			this.HelpBtn = new System.Windows.Forms.ToolBarButton();
			this.ExitBtn = new System.Windows.Forms.ToolBarButton();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.RightInfoPnl = new System.Windows.Forms.Panel();
			this.PracticeLbl = new System.Windows.Forms.LinkLabel();
			this.LoggedInAsLbl = new System.Windows.Forms.Label();
			this.LIALbl = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.BreadCrumbPnl = new System.Windows.Forms.Panel();
			this.BreadCrumbLbl = new System.Windows.Forms.Label();
			this.LeftHostPnl = new System.Windows.Forms.Panel();
			this.RightHostPnl = new System.Windows.Forms.Panel();
			this.VersionLbl = new System.Windows.Forms.Label();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.MainTitleLbl = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.ShowDateTimeTimer = new System.Windows.Forms.Timer(this.components);
			this.helpProvider1 = new System.Windows.Forms.HelpProvider();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).BeginInit();
			this.RightInfoPnl.SuspendLayout();
			this.BreadCrumbPnl.SuspendLayout();
			this.RightHostPnl.SuspendLayout();
			this.SuspendLayout();
			// 
			// StartupTimer
			// 
			this.StartupTimer.Interval = 1000;
			this.StartupTimer.Tick += new System.EventHandler(this.StartupTimer_Tick);
			// 
			// Phase2Timer
			// 
			this.Phase2Timer.Tick += new System.EventHandler(this.Phase2Timer_Tick);
			// 
			// statusBar1
			// 
			this.statusBar1.Location = new System.Drawing.Point(0, 519);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						  this.statusBarPanel1,
																						  this.statusBarPanel2});
			this.statusBar1.ShowPanels = true;
			this.statusBar1.Size = new System.Drawing.Size(792, 27);
			this.statusBar1.TabIndex = 1;
			// 
			// statusBarPanel1
			// 
			this.statusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanel1.ToolTipText = "Application Status";
			this.statusBarPanel1.Width = 766;
			// 
			// statusBarPanel2
			// 
			this.statusBarPanel2.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.statusBarPanel2.BorderStyle = System.Windows.Forms.StatusBarPanelBorderStyle.Raised;
			this.statusBarPanel2.ToolTipText = "Date and Time";
			this.statusBarPanel2.Width = 10;
			// 
			// toolBar1
			// 
			this.toolBar1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar1.AutoSize = false;
			this.toolBar1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																						this.ConnectionsBtn,
																						this.ConfigBtn,
																						this.ReportsBtn,
																						this.HelpBtn,
																						this.ExitBtn});
			this.toolBar1.ButtonSize = new System.Drawing.Size(130, 22);
			this.toolBar1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.toolBar1.DropDownArrows = true;
			this.toolBar1.ImageList = this.imageList1;
			this.toolBar1.Location = new System.Drawing.Point(0, 0);
			this.toolBar1.Name = "toolBar1";
			this.toolBar1.ShowToolTips = true;
			this.toolBar1.Size = new System.Drawing.Size(792, 34);
			this.toolBar1.TabIndex = 2;
			this.toolBar1.TextAlign = System.Windows.Forms.ToolBarTextAlign.Right;
			this.toolBar1.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// ConnectionsBtn
			// 
			this.ConnectionsBtn.ImageIndex = 0;
			this.ConnectionsBtn.Text = "Connections";
			this.ConnectionsBtn.ToolTipText = "Manage Connection Points";
			// 
			// ConfigBtn
			// 
			this.ConfigBtn.ImageIndex = 3;
			this.ConfigBtn.Text = "Configuration";
			this.ConfigBtn.ToolTipText = "Set Configuration Options";
			// 
			// ReportsBtn
			// 
			this.ReportsBtn.DropDownMenu = this.ReportsDropMenu;
			this.ReportsBtn.ImageIndex = 1;
			this.ReportsBtn.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
			this.ReportsBtn.Text = "Reports";
			this.ReportsBtn.ToolTipText = "Access Program reports";
			// 
			// ReportsDropMenu
			// 
			this.ReportsDropMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							this.OutboundSummaryMenu,
																							this.InboundSummaryMenu});
			// 
			// OutboundSummaryMenu
			// 
			this.OutboundSummaryMenu.Index = 0;
			this.OutboundSummaryMenu.Text = "Outbound Summary";
			this.OutboundSummaryMenu.Click += new System.EventHandler(this.OutboundSummaryMenu_Click);
			// 
			// InboundSummaryMenu
			// 
			this.InboundSummaryMenu.Index = 1;
			this.InboundSummaryMenu.Text = "Inbound Summary";
			this.InboundSummaryMenu.Click += new System.EventHandler(this.InboundSummaryMenu_Click);
			// 
			// HelpBtn
			// 
			this.HelpBtn.ImageIndex = 4;
			this.HelpBtn.Text = "Help";
			this.HelpBtn.ToolTipText = "Application Help";
			// 
			// ExitBtn
			// 
			this.ExitBtn.ImageIndex = 5;
			this.ExitBtn.Text = "Exit";
			this.ExitBtn.ToolTipText = "Exit the Application";
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(20, 20);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// RightInfoPnl
			// 
			this.RightInfoPnl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("RightInfoPnl.BackgroundImage")));
			this.RightInfoPnl.Controls.Add(this.PracticeLbl);
			this.RightInfoPnl.Controls.Add(this.LoggedInAsLbl);
			this.RightInfoPnl.Controls.Add(this.LIALbl);
			this.RightInfoPnl.Controls.Add(this.label1);
			this.RightInfoPnl.Dock = System.Windows.Forms.DockStyle.Top;
			this.RightInfoPnl.Location = new System.Drawing.Point(0, 34);
			this.RightInfoPnl.Name = "RightInfoPnl";
			this.RightInfoPnl.Size = new System.Drawing.Size(792, 30);
			this.RightInfoPnl.TabIndex = 3;
			// 
			// PracticeLbl
			// 
			this.PracticeLbl.BackColor = System.Drawing.Color.Transparent;
			this.PracticeLbl.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.PracticeLbl.Location = new System.Drawing.Point(104, 10);
			this.PracticeLbl.Name = "PracticeLbl";
			this.PracticeLbl.Size = new System.Drawing.Size(208, 16);
			this.PracticeLbl.TabIndex = 4;
			this.PracticeLbl.TabStop = true;
			this.PracticeLbl.Text = "Practice";
			this.PracticeLbl.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.PracticeLbl_LinkClicked);
			// 
			// LoggedInAsLbl
			// 
			this.LoggedInAsLbl.BackColor = System.Drawing.Color.Transparent;
			this.LoggedInAsLbl.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LoggedInAsLbl.ForeColor = System.Drawing.Color.MidnightBlue;
			this.LoggedInAsLbl.Location = new System.Drawing.Point(448, 10);
			this.LoggedInAsLbl.Name = "LoggedInAsLbl";
			this.LoggedInAsLbl.Size = new System.Drawing.Size(144, 20);
			this.LoggedInAsLbl.TabIndex = 3;
			this.LoggedInAsLbl.Text = "NA";
			// 
			// LIALbl
			// 
			this.LIALbl.BackColor = System.Drawing.Color.Transparent;
			this.LIALbl.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LIALbl.ForeColor = System.Drawing.Color.MidnightBlue;
			this.LIALbl.Location = new System.Drawing.Point(336, 9);
			this.LIALbl.Name = "LIALbl";
			this.LIALbl.Size = new System.Drawing.Size(104, 20);
			this.LIALbl.TabIndex = 1;
			this.LIALbl.Text = "Logged in as - ";
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.MidnightBlue;
			this.label1.Location = new System.Drawing.Point(16, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Practice - ";
			// 
			// BreadCrumbPnl
			// 
			this.BreadCrumbPnl.Controls.Add(this.BreadCrumbLbl);
			this.BreadCrumbPnl.Dock = System.Windows.Forms.DockStyle.Top;
			this.BreadCrumbPnl.Location = new System.Drawing.Point(0, 64);
			this.BreadCrumbPnl.Name = "BreadCrumbPnl";
			this.BreadCrumbPnl.Size = new System.Drawing.Size(792, 16);
			this.BreadCrumbPnl.TabIndex = 3;
			// 
			// BreadCrumbLbl
			// 
			this.BreadCrumbLbl.BackColor = System.Drawing.Color.Transparent;
			this.BreadCrumbLbl.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.BreadCrumbLbl.ForeColor = System.Drawing.Color.SteelBlue;
			this.BreadCrumbLbl.Location = new System.Drawing.Point(416, 3);
			this.BreadCrumbLbl.Name = "BreadCrumbLbl";
			this.BreadCrumbLbl.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.BreadCrumbLbl.Size = new System.Drawing.Size(296, 16);
			this.BreadCrumbLbl.TabIndex = 0;
			this.BreadCrumbLbl.Text = "Starting Up";
			// 
			// LeftHostPnl
			// 
			this.LeftHostPnl.Dock = System.Windows.Forms.DockStyle.Left;
			this.LeftHostPnl.Location = new System.Drawing.Point(0, 80);
			this.LeftHostPnl.Name = "LeftHostPnl";
			this.LeftHostPnl.Size = new System.Drawing.Size(11, 439);
			this.LeftHostPnl.TabIndex = 4;
			// 
			// RightHostPnl
			// 
			this.RightHostPnl.Controls.Add(this.VersionLbl);
			this.RightHostPnl.Controls.Add(this.pictureBox4);
			this.RightHostPnl.Controls.Add(this.pictureBox1);
			this.RightHostPnl.Controls.Add(this.pictureBox3);
			this.RightHostPnl.Controls.Add(this.pictureBox2);
			this.RightHostPnl.Controls.Add(this.MainTitleLbl);
			this.RightHostPnl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.RightHostPnl.Location = new System.Drawing.Point(11, 80);
			this.RightHostPnl.Name = "RightHostPnl";
			this.RightHostPnl.Size = new System.Drawing.Size(781, 439);
			this.RightHostPnl.TabIndex = 5;
			// 
			// VersionLbl
			// 
			this.VersionLbl.Location = new System.Drawing.Point(336, 368);
			this.VersionLbl.Name = "VersionLbl";
			this.VersionLbl.Size = new System.Drawing.Size(208, 16);
			this.VersionLbl.TabIndex = 6;
			this.VersionLbl.Text = "VersionLbl";
			this.VersionLbl.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// pictureBox4
			// 
			this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
			this.pictureBox4.Location = new System.Drawing.Point(304, 272);
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.Size = new System.Drawing.Size(300, 40);
			this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox4.TabIndex = 5;
			this.pictureBox4.TabStop = false;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(608, 16);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(2, 352);
			this.pictureBox1.TabIndex = 4;
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox3
			// 
			this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
			this.pictureBox3.Location = new System.Drawing.Point(256, 323);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(368, 2);
			this.pictureBox3.TabIndex = 3;
			this.pictureBox3.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(24, 264);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(863, 2);
			this.pictureBox2.TabIndex = 2;
			this.pictureBox2.TabStop = false;
			// 
			// MainTitleLbl
			// 
			this.MainTitleLbl.BackColor = System.Drawing.Color.Transparent;
			this.MainTitleLbl.Font = new System.Drawing.Font("Arial", 24F, (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.MainTitleLbl.ForeColor = System.Drawing.Color.MidnightBlue;
			this.MainTitleLbl.Location = new System.Drawing.Point(112, 88);
			this.MainTitleLbl.Name = "MainTitleLbl";
			this.MainTitleLbl.Size = new System.Drawing.Size(426, 138);
			this.MainTitleLbl.TabIndex = 0;
			this.MainTitleLbl.Text = "HL7 Administration";
			// 
			// toolTip1
			// 
			this.toolTip1.ShowAlways = true;
			// 
			// ShowDateTimeTimer
			// 
			this.ShowDateTimeTimer.Enabled = true;
			this.ShowDateTimeTimer.Interval = 60000;
			this.ShowDateTimeTimer.Tick += new System.EventHandler(this.ShowDateTimeTimer_Tick);
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(792, 546);
			this.Controls.Add(this.RightHostPnl);
			this.Controls.Add(this.LeftHostPnl);
			this.Controls.Add(this.BreadCrumbPnl);
			this.Controls.Add(this.RightInfoPnl);
			this.Controls.Add(this.statusBar1);
			this.Controls.Add(this.toolBar1);
			this.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ForeColor = System.Drawing.Color.MidnightBlue;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "HL7 Administration";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.MainForm_Closing);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.Activated += new System.EventHandler(this.MainForm_Activated);
			this.KeyPreview = true;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel2)).EndInit();
			this.RightInfoPnl.ResumeLayout(false);
			this.BreadCrumbPnl.ResumeLayout(false);
			this.RightHostPnl.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Boolean isFirstInstance = true;

			// The form is shown only when exactly one process with this name is running. Zero
			// matches, for example when the executable runs under another name, or two or more
			// matches make Main return without opening a window.
			System.Diagnostics.Process[] p = System.Diagnostics.Process.GetProcessesByName("Commgr");

			//There should only ever be one instance of this app, since it is solely
			// designed to handle interprocess communication
			if (p.Length != 1)
			{
                isFirstInstance = false;
			}

			if (isFirstInstance)
				Application.Run(new MainForm());
		}

		private void MainForm_Load(object sender, System.EventArgs e)
		{
			try
			{
				PracticeLbl.Text = "";
				LeftHostPnl.Visible = false;
				toolBar1.Enabled = false;
				// Boolean.Parse accepts only true or false in any casing. Any other non-empty
				// value throws, and the catch below reports it and closes the form.
				string logEventsSetting = Utils.GetConfigString("LogEvents");
				if (logEventsSetting.Length > 0)
					logEvents = Boolean.Parse(logEventsSetting);
				else 
					logEvents = false;
				HL7Logging.StartupPath			= Application.StartupPath;
				// Runs after logEvents is set, because DefineLoggingPaths writes its log lines
				// only when that flag is true.
				DefineLoggingPaths();
				string title = Utils.GetConfigString("ApplicationTitle");
				VersionLbl.Text = "Version " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
				if (title != "") 
				{
					Text = title;
					MainTitleLbl.Text = title;
				}

				// The help file must sit beside the executable. The same path is later given to
				// CFormManager and opened by ShowHelp.
				helpProvider1.HelpNamespace = Path.GetDirectoryName(Application.ExecutablePath) + "\\HL7Help.chm";
				helpProvider1.SetHelpNavigator(this, HelpNavigator.Topic);
				SetStatus("Application Startup...");
				// The date is written only here; ShowDateTimeTimer refreshes just the tool tip
				// with the time.
				statusBarPanel2.Text = " " + System.DateTime.Today.ToLongDateString();
			}
			catch (Exception ex)
			{
				HL7MessageBox.Show(ex.Message);
				//Must force close here because MainForm has not become visible
				Close();
			}
		}

		private void MainForm_Activated(object sender, System.EventArgs e)
		{
			if (ActivatedOnce)
				return;

			ActivatedOnce = true;

			try
			{
				if (!CheckRequiredFilesExist())
				{
					Close();
					return;
				}

				// The status callback and host panel are set before any screen is placed in
				// RightHostPnl.
				CFormManager formmgr = CFormManager.GetFormMgr();
				
				formmgr.SetStatusCallBack(new SetStatusDelegate(SetStatus));
				formmgr.SetHelpPath(helpProvider1.HelpNamespace);
				formmgr.SetHostPanel(RightHostPnl);
				formmgr.StartProgressIndicator();

				//This loop forces some actual processing to occur here to 
				// keep the animation form rolling
				for (int i = 0; i < 500000; i++)
					Application.DoEvents();
				
				//The existance of the StandAloneMode indicates that we are debugging
				// completely on our own, and not through communications with another 
				// application
				if (Utils.GetConfigString("StandAloneMode") == "true")
				{
					LoadSequence();
				}
				else
				{
					// The window handle is passed so replies come back as window messages. WndProc
					// forwards them to AtomCom once this field is set.
					AtomCom = new AtomCommunication(this.Handle);
					AtomCom.SendAtomMessage(AtomCommunication.eMessageType.ReplyRequired, AtomCommunication.eAtomMessage.WhoAmI);
					// StartupTimer_Tick checks for the WhoAmI reply and continues the startup.
					StartupTimer.Enabled = true;
				}

				toolTip1.SetToolTip(PracticeLbl,  "The name of the practice you are currently logged into");
				toolTip1.SetToolTip(LoggedInAsLbl,"The login name of the current user");
			}
			catch (Exception ex)
			{
				// Stops the progress indicator started above so it does not outlive the closing
				// form.
				CFormManager.GetFormMgr().StopProgressIndicator();
				HL7MessageBox.Show(ex.Message);
				//Must force close here because MainForm has not become visible
				Close();
			}
		}
		
		private void DefineLoggingPaths() 
		{
			// The core-product setting picks the version key and folder name used to build the log
			// path. Any other value falls back to the startup folder and writes an error log
			// there.
			string CoreProduct = Utils.GetConfigString(Resource.CoreProduct);
			if (CoreProduct == Resource.Quadero) 
			{
				string version		= Utils.GetConfigString(Resource.QuaderoVersion);
				string fullpath		= Application.CommonAppDataPath;
				// CommonAppDataPath has the form root\Company\Product\Version. Cutting three
				// trailing segments leaves the root. For example, C:\ProgramData\A\B\1.0 becomes
				// C:\ProgramData, and the log path becomes C:\ProgramData\ followed by
				// Resource.Quadero, the version and Resource.HL7. A path with fewer than three
				// separators makes Substring throw.
				int i				= fullpath.LastIndexOf(Path.DirectorySeparatorChar);
				string shortpath1	= fullpath.Substring(0, i);
				i					= shortpath1.LastIndexOf(Path.DirectorySeparatorChar);
				string shortpath2	= shortpath1.Substring(0, i);
				i					= shortpath2.LastIndexOf(Path.DirectorySeparatorChar);
				string shortpath3	= shortpath2.Substring(0, i);
				HL7Logging.LogPath  = shortpath3 + 
										 "\\" + Resource.Quadero + 
										 "\\" + version + 
										 "\\" + Resource.HL7;
			}
			else if (CoreProduct == Resource.Welnenix) 
			{
				// Same three-segment trim as the branch above, using this product's version key
				// and folder name.
				string version		= Utils.GetConfigString(Resource.WelnenixVersion); 
				string fullpath		= Application.CommonAppDataPath;
				int i				= fullpath.LastIndexOf(Path.DirectorySeparatorChar);
				string shortpath1	= fullpath.Substring(0, i);
				i					= shortpath1.LastIndexOf(Path.DirectorySeparatorChar);
				string shortpath2	= shortpath1.Substring(0, i);
				i					= shortpath2.LastIndexOf(Path.DirectorySeparatorChar);
				string shortpath3	= shortpath2.Substring(0, i);
				HL7Logging.LogPath  = shortpath3 + 
										 "\\" + Resource.Welnenix + 
										 "\\" + version + 
										 "\\" + Resource.HL7;
			}
			else 
			{
				HL7Logging.LogPath = Application.StartupPath;
				HL7Logging.WriteErrorLogFile("Error getting logging path.");
			}
			
			if (logEvents) 
			{
				HL7Logging.WriteMessageLogFile("Database type: " + DLMain.GetDatabaseType().ToString());
				HL7Logging.WriteMessageLogFile("HL7Logging.LogPath: " + HL7Logging.LogPath);
			}
		}

		/// <summary>
		/// Called directly from MainForm_Activated in stand-alone mode, or from Phase2Timer_Tick
		/// once all launcher replies have arrived.
		/// </summary>
		private void LoadSequence()
		{
			try
			{
				// A failed initialization has already told the user and closed the form.
				if (!InitializeDataLayer())
					return;
				SetStatus("Reading Connection Information...");

				CStateManager stateMgr = CStateManager.GetStateMgr();
				// Uses the practice database and server, which InitializeDataLayer replaces with
				// the chosen practice for eDatabaseType.Pervasive.
				stateMgr.ReadConnections(PracticeDatabase, PracticeServer);
				// The handler is attached before ApplicationState is set, so a state event raised
				// for Ready already reaches smgr_evSetApplicationState.
				stateMgr.evSetApplicationState+=new dSetApplicationState(smgr_evSetApplicationState);
				stateMgr.ApplicationState = eApplicationState.Ready;
				toolBar1.Enabled = true;
				SetStatus("Application initialization sequence complete");
				CFormManager.GetFormMgr().StopProgressIndicator();

				CheckMessagingApplicationActivity();

				// For eDatabaseType.Pervasive the logged-in-as labels are hidden, and the
				// registration limit is checked after startup has completed.
				if (DatabaseType == eDatabaseType.Pervasive)
				{
					LIALbl.Visible = false;
					LoggedInAsLbl.Visible = false;
					CConceptRegistration ConceptReg = new CConceptRegistration();
					ConceptReg.CheckRegistrationLimit();
				}
			}
			catch (Exception ex)
			{
				// Exceptions reaching here only set the status and show the message; this includes
				// plain exceptions that InitializeDataLayer does not catch. The form stays open,
				// and the toolbar stays disabled if the failure came before it was enabled.
				SetStatus("Application failed to initialize");
				HL7MessageBox.Show(ex.Message);
			}
		}

		private bool logEvents;
		public bool LogEvents
		{
			get { return logEvents; }
		}

		[System.Security.Permissions.PermissionSet(System.Security.Permissions.SecurityAction.Demand, Name="FullTrust")]
		protected override void WndProc(ref Message m)
		{
			// When AtomCom is null, messages go straight to the base handler. Otherwise every
			// message is offered to AtomCom before normal processing.
			if(AtomCom!=null) 
			{
				AtomCom.ProcessReceivedBroadcast(ref m);
			}
			base.WndProc (ref m);
		}

		private void StartupTimer_Tick(object sender, System.EventArgs e)
		{
			try 
			{
				//This timer allows some time for the receipt of the messages that
				// indicates what atom launched this instance of the Communications
				// Management application
				if (StartupTimerCount++ > 5) 
				{
					StartupTimer.Enabled = false;
					ShowFailMessage();
					return;
				}

				// Zero means no WhoAmI reply yet. The timer keeps ticking until the count limit
				// above.
				if (AtomCom.LaunchingApplicationID == 0) 
					return;

				// Disabled first so that this tick's requests are sent only once.
				StartupTimer.Enabled = false;

				SetStatus("Requesting Data from Practice Managment System...");
				// Each registered value must arrive before AllRequiredMessagesReceived returns
				// true. These eleven registrations pair with the eleven requests below.
				AtomCom.AddRequiredMessage(AtomCommunication.eAtomMessage.LoggedInUserName);
				AtomCom.AddRequiredMessage(AtomCommunication.eAtomMessage.PracticeName);
				AtomCom.AddRequiredMessage(AtomCommunication.eAtomMessage.PracticeDataSource);
				AtomCom.AddRequiredMessage(AtomCommunication.eAtomMessage.PracticeInitialCatalog);
				AtomCom.AddRequiredMessage(AtomCommunication.eAtomMessage.PracticeUserID);
				AtomCom.AddRequiredMessage(AtomCommunication.eAtomMessage.PracticeUserPassword);
				AtomCom.AddRequiredMessage(AtomCommunication.eAtomMessage.SharedDatabasePassword);
				AtomCom.AddRequiredMessage(AtomCommunication.eAtomMessage.SharedDataSource);
				AtomCom.AddRequiredMessage(AtomCommunication.eAtomMessage.SharedDatabaseUserID);
				AtomCom.AddRequiredMessage(AtomCommunication.eAtomMessage.SharedInitialCatalog);
				AtomCom.AddRequiredMessage(AtomCommunication.eAtomMessage.DatabaseType);
				AtomCom.SendAtomMessage(AtomCommunication.eMessageType.ReplyRequired, AtomCommunication.eAtomMessage.RequestLoggedInUserName);
				AtomCom.SendAtomMessage(AtomCommunication.eMessageType.ReplyRequired, AtomCommunication.eAtomMessage.RequestPracticeName);
				AtomCom.SendAtomMessage(AtomCommunication.eMessageType.ReplyRequired, AtomCommunication.eAtomMessage.RequestPracticeDataSource);
				AtomCom.SendAtomMessage(AtomCommunication.eMessageType.ReplyRequired, AtomCommunication.eAtomMessage.RequestPracticeInitialCatalog);
				AtomCom.SendAtomMessage(AtomCommunication.eMessageType.ReplyRequired, AtomCommunication.eAtomMessage.RequestPracticeUserID);
				AtomCom.SendAtomMessage(AtomCommunication.eMessageType.ReplyRequired, AtomCommunication.eAtomMessage.RequestPracticeUserPassword);
				AtomCom.SendAtomMessage(AtomCommunication.eMessageType.ReplyRequired, AtomCommunication.eAtomMessage.RequestSharedDatabasePassword);
				AtomCom.SendAtomMessage(AtomCommunication.eMessageType.ReplyRequired, AtomCommunication.eAtomMessage.RequestSharedDataSource);
				AtomCom.SendAtomMessage(AtomCommunication.eMessageType.ReplyRequired, AtomCommunication.eAtomMessage.RequestSharedDatabaseUserID);
				AtomCom.SendAtomMessage(AtomCommunication.eMessageType.ReplyRequired, AtomCommunication.eAtomMessage.RequestSharedInitialCatalog);
				AtomCom.SendAtomMessage(AtomCommunication.eMessageType.ReplyRequired, AtomCommunication.eAtomMessage.RequestDatabaseType);
				Phase2Timer.Enabled = true;
			}
			catch (Exception ex)
			{
				HL7MessageBox.Show(ex.Message);
			}
		}

		private void ShowFailMessage() 
		{
			SetStatus("Failed to Initialize");
			System.Text.StringBuilder msg = new System.Text.StringBuilder();
			msg.Append("Failed to retrieve required information from Practice Management application.\r\n\r\n");
			msg.Append("For security purposes, this application MUST be launched from the\r\n");
			msg.Append("Practice Management application and may not be launched directly.\r\n");
			msg.Append("\r\nThe application will now Exit\r\n");
			HL7MessageBox.Show(msg.ToString());
			// Closing this form ends Application.Run in Main, so the process exits.
			Close();
		}

		private void Phase2Timer_Tick(object sender, System.EventArgs e)
		{
			try {
				//This timer allows some time for the receipt of the data
				// requested from the launching application
				if (!AtomCom.AllRequiredMessagesReceived())
				{
					// The failure message shows on the twelfth tick without all replies. Until
					// then each tick only returns.
					if (Phase2TimerCount++ > 10) 
					{
						Phase2Timer.Enabled = false;
						ShowFailMessage();
					}
					return;
				}

				Phase2Timer.Enabled = false;
				PracticeLbl.Text = AtomCom.PracticeName;
				// Replace is case-sensitive, so only the all-lower and all-upper forms of the
				// marker are removed; a mixed-case form stays in the label. For example, "mwmwX"
				// shows as "X".
				string s = AtomCom.LoggedInUserName.Replace("mwmw","");
				s = s.Replace("MWMW","");
				LoggedInAsLbl.Text = s;
				LoadSequence();
			}
			catch (Exception ex)
			{
				HL7MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Returns false after it has shown an error and closed the form. Returns true once both
		/// connections test well and the HL7 tables are created. Only HL7Exception is caught, so
		/// other exceptions propagate to LoadSequence.
		/// </summary>
		private bool InitializeDataLayer()
		{
			SetStatus("Initializing Data Access...");
			if (Utils.GetConfigString("StandAloneMode") == "true")
			{
				PracticeServer = Utils.GetConfigString("PracticeServer");
				SharedServer = Utils.GetConfigString("SharedServer");
				PracticeDatabase = Utils.GetConfigString("PracticeDatabase");
				SharedDatabase = Utils.GetConfigString("SharedDatabase");
				string type = Utils.GetConfigString("DatabaseType");
				// Only these exact upper-case values are recognised; any other value, including
				// empty, gives eDatabaseType.NoValue.
				if (type == "SQLSERVER")  
				{
					DatabaseType = eDatabaseType.SQLServer;
					// GetPracticeLoginPW and GetSharedLoginPW read the server, database and login
					// fields, so those fields are assigned before the calls.
					PracticeLogin = "Welnenix User";
					SharedLogin = "SharedDataUser";
					Practicepass = GetPracticeLoginPW();
					Sharedpass = GetSharedLoginPW();

				} 
				else if (type ==  "ADVANTAGE") 
				{
					DatabaseType = eDatabaseType.Advantage;
				}
				else if (type ==  "PERVASIVE") 
				{
					DatabaseType = eDatabaseType.Pervasive;
				}
				else
				{
					DatabaseType = eDatabaseType.NoValue;
				}

			}
			else
			{
				// These values come from the launcher replies, which Phase2Timer_Tick confirmed
				// had all arrived.
				PracticeServer = AtomCom.PracticeDataSource;
				SharedServer = AtomCom.SharedDataSource;
				PracticeDatabase =AtomCom.PracticeInitialCatalog;
				SharedDatabase = AtomCom.SharedInitialCatalog;
				PracticeLogin = AtomCom.PracticeUserID;
				SharedLogin = AtomCom.SharedDatabaseUserID;
				Practicepass = AtomCom.PracticeUserPassword;
				Sharedpass = AtomCom.SharedDatabasePassword;
				DatabaseType = AtomCom.DatabaseType;
			}

			// For eDatabaseType.Advantage, the logins from either source are replaced with fixed
			// ones. The server type comes from LastCon.cfg when that file exists, otherwise from
			// whether adsloc32.dll sits beside the executable.
			if (DatabaseType == eDatabaseType.Advantage) 
			{
				string sLastCon = Path.GetDirectoryName(Application.ExecutablePath) + "\\LastCon.cfg";
				if (File.Exists(sLastCon)) 
				{
					HL7IniFile ini			= new HL7IniFile(sLastCon);
					string conType			= ini.IniReadValue("Connection", "Type");
					// Only the exact value Remote selects REMOTE; a missing or different Type
					// gives LOCAL.
					if (conType == "Remote") 
						ServerType = "REMOTE";
					else 
						ServerType = "LOCAL";
				}
				else 
				{
					string sLocalDLL = Path.GetDirectoryName(Application.ExecutablePath) + "\\adsloc32.dll";
					if (File.Exists(sLocalDLL)) 
						ServerType = "LOCAL";
					else
						ServerType = "REMOTE";
				}
				PracticeLogin			= "HL7User";
				Practicepass			= "<practice-db-password>";
				SharedLogin				= "SharedDataUser";
				Sharedpass				= "<shared-db-password>";
			}
			
			try
			{
				// The security code is asked for only in stand-alone mode and never for Pervasive.
				// A refusal goes to the HL7Exception handler below, which closes the form.
				if (Utils.GetConfigString("StandAloneMode") == "true")
					if (DatabaseType != eDatabaseType.Pervasive)
						if (!ShowSecurityDialog()) 
							throw new HL7Exception("Security Check Failed");


				// SetDB must run before DLMain.GetDB is called here and anywhere later.
				DLMain.SetDB(DatabaseType);

				if (logEvents) 
				{
					HL7Logging.WriteMessageLogFile("PracticeServer: " + PracticeServer + Environment.NewLine +
												   "SharedServer: " + SharedServer + Environment.NewLine +
												   "SharedDatabase: " + SharedDatabase + Environment.NewLine +
												   "PracticeLogin: " + PracticeLogin + Environment.NewLine +
												   "SharedLogin: " + SharedLogin + Environment.NewLine +
												   "Practicepass: ********" + Environment.NewLine +
												   "Sharedpass: ********" + Environment.NewLine +
												   "DatabaseType: " + DatabaseType + Environment.NewLine);
				}

				CStateManager stateMgr = CStateManager.GetStateMgr();
				stateMgr.DatabaseType= DatabaseType;
				IHL7Data iHL7Data = DLMain.GetDB();

				// For Pervasive, the chosen practice overrides the earlier database and server. An
				// empty list or a cancelled choice throws a plain Exception, which passes through
				// this method's catch to LoadSequence.
				if (DatabaseType == eDatabaseType.Pervasive)
				{
					if (! QueryUserForInitialPractice()) 
						throw new Exception("A practice must be specified.");
					
					PracticeDatabase = CurrentConceptPractice.CompositeDbName;
					PracticeServer = CurrentConceptPractice.Server;
					PracticeLbl.Text = CurrentConceptPractice.Workstation + "-" + CurrentConceptPractice.Catalog;
				}

				CLoginInfo PracticeLoginInfo = new CLoginInfo();
				PracticeLoginInfo.User	= PracticeLogin;
				PracticeLoginInfo.Pass	= Practicepass;
				PracticeLoginInfo.Server= PracticeServer;
				PracticeLoginInfo.Catalog=PracticeDatabase;
				PracticeLoginInfo.ServerType = ServerType;
				iHL7Data.SetPracticeConnectionString(PracticeLoginInfo);

				CLoginInfo SharedLoginInfo = new CLoginInfo();
				SharedLoginInfo.User	= SharedLogin;
				SharedLoginInfo.Pass	= Sharedpass;
				SharedLoginInfo.Server	= SharedServer;
				SharedLoginInfo.Catalog	= SharedDatabase;
				SharedLoginInfo.ServerType = ServerType;
				iHL7Data.SetSharedDataConnectionString(SharedLoginInfo);

				if (logEvents) 
				{
					HL7Logging.WriteMessageLogFile("SharedLoginInfo.User: " + SharedLoginInfo.User + Environment.NewLine +
		  											"SharedLoginInfo.Pass: ********" + Environment.NewLine +
		  											"SharedLoginInfo.Server: " + SharedLoginInfo.Server + Environment.NewLine +
		  											"SharedLoginInfo.Catalog: " + SharedLoginInfo.Catalog + Environment.NewLine +
		  											"SharedLoginInfo.ServerType: " + SharedLoginInfo.ServerType + Environment.NewLine);
				}

				// Only SQLServer and Advantage get an ADO connection string, built from the shared
				// login; other types leave stateMgr.Connection as it was.
				if (DatabaseType == eDatabaseType.SQLServer)
				{
					stateMgr.Connection =  CreateSQLADOConnectString(SharedLoginInfo);
				}
				else if (DatabaseType == eDatabaseType.Advantage)
				{
					stateMgr.Connection =  CreateADVADOConnectString(SharedLoginInfo);
				}
				
				
				SetStatus("Analyzing HL7 Tables...");
				if (logEvents) 
					HL7Logging.WriteMessageLogFile("Testing shared connection");
				// The shared database is tested first, so a shared failure is reported before the
				// practice connection is tried.
				if (!iHL7Data.TestSharedConnection(SharedLoginInfo)) 
					throw new HL7Exception("Unable to connect to Shared Database.");

				// For Pervasive, CheckDSNConnection both tests the practice connection and creates
				// the practice HL7 tables.
				if (DatabaseType == eDatabaseType.Pervasive) 
				{
					// Failure surfaces as an HL7Exception, which closes the form. Table creation
					// errors inside CheckDSNConnection have already been shown.
					if (!CheckDSNConnection(PracticeLoginInfo))
						throw new HL7Exception("Unable to connect to Practice Database.");
					iHL7Data.CreateSharedHL7Tables(SharedLoginInfo);
				}
				else 
				{
					if (!iHL7Data.TestPracticeConnection(PracticeLoginInfo)) 
						throw new HL7Exception("Unable to connect to Practice Database.");

					iHL7Data.CreateHL7Tables(PracticeLoginInfo);
					iHL7Data.CreateSharedHL7Tables(SharedLoginInfo);
				}

			}
			catch (HL7Exception ex)
			{  //Do final cleanup and exit
				// The message combines the exception's Message and ExceptionText before the form
				// is closed.
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append("Failed to initialize Database module.\r\n\r\n");
				sb.Append("Error: " + ex.Message + "\r\n");
				sb.Append("Extended Info: " + ex.ExceptionText + "\r\n\r\n");
				sb.Append("The application will now Exit\r\n");
				HL7MessageBox.Show(sb.ToString());
				Close();
				return false;
			}
			return true;
		}

		private CConceptPracticeInfo CurrentConceptPractice;
		/// <summary>
		/// Loads the practice list only while the cache is empty. With one practice it is chosen
		/// without a dialog. With several, the user picks in PracticeSelect, and the pick is
		/// matched back by its text.
		/// </summary>
		private bool QueryUserForInitialPractice()
		{
			CConceptInfo conceptInfo = new CConceptInfo();
			if (ConceptPractices.Count == 0)
				conceptInfo.GetConceptPracticeInfoList(ConceptPractices);

			if (ConceptPractices.Count == 0) 
				return false;

			if (ConceptPractices.Count == 1) 
			{
				CurrentConceptPractice = (CConceptPracticeInfo)ConceptPractices[0];
				return true;
			}

			PracticeSelect ps = new PracticeSelect();
			foreach(CConceptPracticeInfo info in ConceptPractices)
				ps.AddString(info.Workstation, info.Catalog);

			// Cancel returns false and leaves CurrentConceptPractice unchanged.
			DialogResult r = ps.ShowDialog();
			if (r == DialogResult.Cancel)
				return false;

			string ps_text;
			foreach(CConceptPracticeInfo info in ConceptPractices)
			{
				// Compared with ps.SelectedText; for example, workstation W1 and catalog C1 give
				// "W1 - C1". The practice label elsewhere joins the same pair with a bare "-".
				ps_text = info.Workstation + " - " + info.Catalog;
				if (ps.SelectedText == ps_text)
				{
					CurrentConceptPractice = info;
					break;
				}
			}
			return true;
		}

		private bool ShowSecurityDialog() 
		{
			CSecCode s = new CSecCode();
			DialogResult r = s.ShowDialog();
			Application.DoEvents();
			// Both an OK result and an accepted code are required; any other way of closing the
			// dialog fails the check.
			if (r != DialogResult.OK || !s.CodeAccepted)
				return false;

			return true;
		}


		/// <summary>
		/// Looks up the password by the shared server, database and login. On any error the message
		/// is shown, and Pass is returned without being set by the lookup.
		/// </summary>
		private string GetSharedLoginPW()
		{
			CLoginInfo info	= new CLoginInfo();
			info.Server		= SharedServer;
			info.User		= SharedLogin;
			info.Catalog	= SharedDatabase;
			WelnenixDecrypt decrypt = new WelnenixDecrypt();
			try 
			{
				info.Pass   = decrypt.GetPassword(info.Server, info.Catalog, info.User);
			}
			catch (Exception ex) 
			{
				MessageBox.Show("Login password retrieval failed: " + ex.Message);
			}
			
			return info.Pass; 
		}
		/// <summary>
		/// Same lookup for the practice server, database and login.
		/// </summary>
		private string GetPracticeLoginPW()
		{
			CLoginInfo info = new CLoginInfo();
			info.Server		= PracticeServer;
			info.User		= PracticeLogin;
			info.Catalog	= PracticeDatabase;
			WelnenixDecrypt decrypt = new WelnenixDecrypt();
			try 
			{
				info.Pass   = decrypt.GetPassword(info.Server, info.Catalog, info.User);
			}
			catch (Exception ex) 
			{
				MessageBox.Show("Login password retrieval failed: " + ex.Message);
			}
			return info.Pass; 
		}
		#endregion
		#region Response to UI Events

		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			try
			{
				CFormManager formmgr = CFormManager.GetFormMgr();

				if (e.Button.Equals(ConnectionsBtn))
				{
					formmgr.SetHostPanelContent(formmgr.m_ConnectionsFrm);
				}
				else if (e.Button.Equals(ConfigBtn)) 
				{
					// The Configuration screen receives the shared server and database type before
					// it is shown.
					formmgr.m_ConfigFrm.m_SharedLocation = SharedServer;
					formmgr.m_ConfigFrm.m_DatabaseType = DatabaseType;
					formmgr.SetHostPanelContent(formmgr.m_ConfigFrm);
				}
				else if (e.Button.Equals(ReportsBtn)) 
				{
					formmgr.SetHostPanelContent(formmgr.m_ReportLstFrm);
				}
				else if (e.Button.Equals(HelpBtn)) 
					ShowHelp();

				else if (e.Button.Equals(ExitBtn)) 
					Close();
			}
			catch (Exception ex)
			{
				HL7MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Returns false only when the connections data set has unsaved changes and the user
		/// answers Cancel. Errors during the check are shown, and exit is then allowed.
		/// </summary>
		private bool CheckProgramExit()
		{
			try
			{
				if (CStateManager.GetStateMgr().dsConnections.HasChanges())
				{
					DialogResult r = HL7MessageBox.ShowWithOwner("You have pending changes.  Are you sure you wish to exit?", "Pending Change",
						MessageBoxButtons.OKCancel, this);
					if (r == DialogResult.OK)
						return true;
					else
						return false;
				}

			}
			catch (Exception ex)
			{
				HL7MessageBox.Show(ex.Message);
			}
			return true;
		}

		private void SetStatus(string s)
		{
			statusBarPanel1.Text = "  " + s;
		}

		/// <summary>
		/// Every state starts with the three navigation buttons and the practice link disabled, and
		/// each case re-enables what it allows. NewConnection and the edit and error states
		/// therefore keep them off. A state not listed leaves everything disabled and keeps the
		/// previous help topic.
		/// </summary>
		private void smgr_evSetApplicationState(eApplicationState State)
		{
			// Read once for the breadcrumbs of the connection states.
			string ConName = CStateManager.GetStateMgr().GetCurrentConnectionName();
			
			EnableToolBarButtons(false);
			PracticeLbl.Enabled = false;

			switch (State)
			{
				case eApplicationState.Ready:
					BreadCrumbLbl.Text = "Ready";
					EnableToolBarButtons(true);
					CurrentHelpTopic = "Com_Manager.htm";
					PracticeLbl.Enabled = true;
					break;
				case eApplicationState.NewConnection:
					BreadCrumbLbl.Text = "Connections -> New Connection";
					CurrentHelpTopic = "New_Connection.htm";
					break;
				case eApplicationState.Reports:
					BreadCrumbLbl.Text = "Reports";
					EnableToolBarButtons(true);
					CurrentHelpTopic = "Reports.htm";
					break;
				case eApplicationState.ReportsOutbound:
					BreadCrumbLbl.Text = "Outbound Reports";
					EnableToolBarButtons(true);
					CurrentHelpTopic = "Outbound_Reports.htm";
					break;
				case eApplicationState.ReportsInbound:
					BreadCrumbLbl.Text = "Inbound Reports";
					EnableToolBarButtons(true);
					CurrentHelpTopic = "Inbound_Reports.htm";
					break;
				case eApplicationState.Configuring:
					BreadCrumbLbl.Text = "Configuration";
					CurrentHelpTopic = "Enable_Window.htm";
					EnableToolBarButtons(true);
					PracticeLbl.Enabled = true;
					break;
				case eApplicationState.ConnectionList:
					BreadCrumbLbl.Text = "Connections";
					EnableToolBarButtons(true);
					CurrentHelpTopic = "Connections.htm";
					break;
				case eApplicationState.ConnectionEdit:
					BreadCrumbLbl.Text = "Connections -> " + ConName;
					CurrentHelpTopic = "Connection_Edit.htm";
					break;
				case eApplicationState.ConnectionProtocolEdit:
					BreadCrumbLbl.Text = "Connections -> " + ConName + " -> Configure Protocol";
					CurrentHelpTopic = "Connection_Edit.htm";
					break;
				case eApplicationState.ErrorManagement:
					BreadCrumbLbl.Text = "Connections -> " + ConName + " -> Manage Errors";
					CurrentHelpTopic = "Errors_Window.htm";
					break;
			}
			// The topic goes to both the help provider and the form manager; CurrentHelpTopic is
			// also what ShowHelp opens.
			helpProvider1.SetHelpKeyword(this, CurrentHelpTopic);
			CFormManager.GetFormMgr().SetCurrentFormHelpTopic(CurrentHelpTopic);
		}

		/// <summary>
		/// Only the three navigation buttons change; Help and Exit are left as they are in every
		/// state.
		/// </summary>
		private void EnableToolBarButtons(bool Enable)
		{
			if (Enable)
			{
				ConfigBtn.Enabled = true;
				ConnectionsBtn.Enabled = true;
				ReportsBtn.Enabled = true;
			}
			else
			{
				ConfigBtn.Enabled = false;
				ConnectionsBtn.Enabled = false;
				ReportsBtn.Enabled = false;
			}

		}
              
		private void InboundSummaryMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				CFormManager formmgr = CFormManager.GetFormMgr();
				// The report type is set before the shared reports screen is hosted, so it opens
				// on the inbound summary.
				formmgr.m_ReportsFrm.ReportType = eReportType.InboundSummary;
				formmgr.SetHostPanelContent(formmgr.m_ReportsFrm);
			}
			catch (Exception ex)
			{
				HL7MessageBox.Show(ex.Message);
			}
		}

		private void OutboundSummaryMenu_Click(object sender, System.EventArgs e)
		{
			try
			{
				CFormManager formmgr = CFormManager.GetFormMgr();
				// Same shared reports screen, switched to the outbound summary before it is
				// hosted.
				formmgr.m_ReportsFrm.ReportType = eReportType.OutboundSummary;
				formmgr.SetHostPanelContent(formmgr.m_ReportsFrm);			
			}
			catch (Exception ex)
			{
				HL7MessageBox.Show(ex.Message);
			}
		}

		#endregion

		private void MainForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cancelling keeps the window open, but the progress indicator is stopped either way.
			if (!CheckProgramExit())
				e.Cancel = true;

			CFormManager.GetFormMgr().StopProgressIndicator();
		}

		private string CreateSQLADOConnectString(CLoginInfo Info)
		{
			String UserID		= Info.User;
			String Password		= Info.Pass;
			String DataSource	= Info.Server;
			String Catalog		= Info.Catalog;
			const string format	= @"Provider=Sqloledb.1;packet size=4096;user id={0};password={1};data source={2};persist security info=True;initial catalog=";
			// The catalog is appended after formatting. For example, user u, password p, server S
			// and catalog C end with "user id=u;password=p;data source=S;persist security
			// info=True;initial catalog=C".
			string result       = String.Format(format, UserID, Password, DataSource);
			result = result + Catalog;
			return result;
		}

		private string CreateADVADOConnectString(CLoginInfo Info)
		{
			String UserID		= Info.User;
			String Password		= Info.Pass;
			String DataSource	= Info.Server;
			String Catalog		= Info.Catalog;
			String ServerType	= "";
			// Only the exact value REMOTE selects the remote server type; LOCAL, empty or anything
			// else gives ADS_LOCAL_SERVER.
			if (Info.ServerType == "REMOTE") 
				ServerType = "ADS_REMOTE_SERVER";
			else 
				ServerType = "ADS_LOCAL_SERVER";

			const string format = "Provider=Advantage.OLEDB.1;Data Source={0};User ID={1};Password={2};Advantage Server Type={3};Persist Security Info=True;initial catalog={4}";
			string result       = String.Format(format, DataSource, UserID, Password, ServerType, Catalog);

			return result;
		}

		private void ShowDateTimeTimer_Tick(object sender, System.EventArgs e)
		{
			// Only the tool tip shows the time; the panel text keeps the date set in
			// MainForm_Load.
			statusBarPanel2.ToolTipText = DateTime.Now.ToShortTimeString();
		}

		private void CheckMessagingApplicationActivity()
		{
			CActivityInfo info = new CActivityInfo();
			DLMain.GetDB().GetActivity(info);
			
			// An empty Machine means no activity has been recorded, so there is nothing to warn
			// about.
			if (info.Machine == "") 
				return;

			TimeSpan duration = DateTime.Now - info.LastUpdateTime;
			TimeSpan limit    = new TimeSpan(1,0,0);

			// Strictly greater than one hour: a last update 61 minutes ago warns, one exactly 60
			// minutes ago does not.
			if (duration > limit) 
			{
				System.Text.StringBuilder sb = new System.Text.StringBuilder();
				sb.Append("If you have just enabled the Communications Messenger\r\n");
				sb.Append("this warning can be safely ignored.\r\n");
				sb.Append("It appears that the Communications Messenger has\r\n");
				sb.Append("not completed a scheduled transfer recently.\r\n");
				sb.Append("This application must be running\r\n");
				sb.Append("at all times to ensure delivery of HL7 messages.\r\n");
				sb.Append("The Communications Messenger was last run at " + info.LastUpdateTime.ToString() + "\r\n"); 
				sb.Append("on the following machine: " + info.Machine + "\r\n\r\n");
				sb.Append("Please check the operation of the Communications Messenger on this machine.");
				MessageBox.Show(sb.ToString(), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		/// <summary>
		/// Mono's Help opens a page only through the keyword overload (the topic and index overloads
		/// do nothing there), so the page is passed as the keyword.
		/// </summary>
		private void ShowHelp()
		{
			// With no topic set yet, the help file opens at its default page.
			if (CurrentHelpTopic == "")
				Help.ShowHelp(this, helpProvider1.HelpNamespace);
			else
				Help.ShowHelp(this, helpProvider1.HelpNamespace, CurrentHelpTopic);
		}

		/// <summary>
		/// F1 anywhere in the window opens the current screen's help page, as the Help button does;
		/// Mono raises no help request for F1.
		/// </summary>
		private void MainForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F1)
				ShowHelp();
		}

		private bool CheckRequiredFilesExist ()
		{
			return true;
		}
		
		private void PracticeLbl_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Switching practice applies only to eDatabaseType.Pervasive, and only in the Ready,
			// Configuring or Reports states; other states ignore the click.
			if (DatabaseType != eDatabaseType.Pervasive)
				return;

			eApplicationState currentState = CStateManager.GetStateMgr().ApplicationState;
			switch (currentState)
			{
				case eApplicationState.Ready:
				case eApplicationState.Configuring:
				case eApplicationState.Reports:
				    if (! QueryUserForInitialPractice()) 
						return;
					
					PracticeDatabase = CurrentConceptPractice.CompositeDbName;
					PracticeServer = CurrentConceptPractice.Server;
					PracticeLbl.Text = CurrentConceptPractice.Workstation + "-" + CurrentConceptPractice.Catalog;

					CLoginInfo PracticeLoginInfo = new CLoginInfo();
					PracticeLoginInfo.User	= PracticeLogin;
					PracticeLoginInfo.Pass	= Practicepass;
					PracticeLoginInfo.Server= PracticeServer;
					PracticeLoginInfo.Catalog=PracticeDatabase;
					// The practice connection string is replaced before the new practice is
					// tested.
					DLMain.GetDB().SetPracticeConnectionString(PracticeLoginInfo);

					// Because the connection string was already replaced, a failed switch ends the
					// application rather than returning to the previous practice.
					if (! CheckDSNConnection(PracticeLoginInfo))
					{
						HL7MessageBox.Show("An error occured while switching practices.  Exiting.");
						Application.Exit();
						return;
					}

					// Points the state manager at the new database and server, then reloads the
					// connection list for that practice.
					CStateManager s = CStateManager.GetStateMgr();
					s.PracticeName = PracticeDatabase;
					s.ServerName = PracticeServer;
					s.RefreshConnections();
					break;

			}
		}

		/// <summary>
		/// Tests the practice connection, then creates the HL7 tables using the chosen practice's
		/// server, database name, and data and dictionary paths, so CurrentConceptPractice must
		/// already be set. Table creation errors are shown and return false.
		/// </summary>
		private bool CheckDSNConnection(CLoginInfo PracticeLoginInfo)
		{
			if (! DLMain.GetDB().TestPracticeConnection(PracticeLoginInfo))
				return false;

			CConceptPracticeInfo info = new CConceptPracticeInfo();
			info.Server = CurrentConceptPractice.Server;
			info.CompositeDbName = CurrentConceptPractice.CompositeDbName;
			info.DataPath = CurrentConceptPractice.DataPath;
			info.DictPath = CurrentConceptPractice.DictPath;
			try 
			{
				DLMain.GetDB().CreateHL7Tables(info);
			}
			catch (Exception ex)
			{
				HL7MessageBox.Show("Unable to create HL7 Tables in selected practice.  Error: " + ex.Message);
				return false;
			}

			return true;
		}
	}
}
