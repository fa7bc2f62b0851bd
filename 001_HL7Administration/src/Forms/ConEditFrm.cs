/*
 * Provides the screen that edits one connection row held by the shared state manager. Initialize
 * copies that row and its child send-day, send-message and receive-message rows into the controls
 * while the event handlers are switched off. After that, each control's handler writes its change
 * straight back into the row or adds and deletes child rows in the shared dataset. Done accepts
 * the dataset changes and saves the current connection, Cancel rejects them, and both then return
 * the host panel to the connections form. Initialize must run before any handler, because it sets
 * ConnectionRow and the connection ID that the handlers use.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HL7.Administration.Forms
{
	/// <summary>
	/// Summary description for ConEditFrm.
	/// </summary>
	public class ConEditFrm : HL7.Administration.Forms.FormBase
	{
		/// <summary>
		/// InitializeComponent never assigns this container, so it can be null when Dispose checks
		/// it.
		/// </summary>
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel CenterPnl;
		private HL7.Common.HL7Button CancelBtn;
		private HL7.Common.HL7Button DoneBtn;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label TargetSystemLbl;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox ProtocolCb;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label PracticeIDLbl;
		private System.Windows.Forms.Label PracticeIDValueLbl;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.NumericUpDown SendEveryNb;
		private System.Windows.Forms.ComboBox SendIntervalCb;
		private System.Windows.Forms.NumericUpDown ApptWindowNb;
		private System.Windows.Forms.CheckBox ForceResyncCb;
		private System.Windows.Forms.CheckBox TransmitApptsCb;
		private System.Windows.Forms.CheckBox RcvMsgsCb;
		private System.Windows.Forms.LinkLabel ConfigureLnk;
		private System.Windows.Forms.CheckBox TransmitPatientsCb;
		private System.Windows.Forms.TextBox ComputerEb;
		private System.Windows.Forms.GroupBox SendDaysGb;
		private System.Windows.Forms.CheckBox MondayCb;
		private System.Windows.Forms.CheckBox TuesdayCb;
		private System.Windows.Forms.CheckBox WednesdayCb;
		private System.Windows.Forms.CheckBox ThursdayCb;
		private System.Windows.Forms.CheckBox FridayCb;
		private System.Windows.Forms.CheckBox SaturdayCb;
		private System.Windows.Forms.CheckBox SundayCb;

		/// <summary>
		/// Copied from the state manager in Initialize and stamped on every child row that this
		/// form adds, as its ConnectionID.
		/// </summary>
		private int m_ConnectionID;
		//Track this so we can prevent the event handlers from firing during initialization.
		private bool EventHandlersEnabled;
		/// <summary>
		/// The live row being edited; each handler writes into it directly. It stays null until
		/// Initialize runs.
		/// </summary>
		private HL7.Administration.ConnectionDS.ConnectionTblRow ConnectionRow;

		public ConEditFrm()
		{
			//
			// Required for Windows Form Designer support
			//
			DesignTimeAutoScaleWidth = 5;
			DesignTimeAutoScaleHeight = 13;
			InitializeComponent();

			//setup the protocol combo box
			ProtocolCb.Items.Clear();
			// The item position is stored as TransportType, and ConfigureLnk compares the item
			// text with eTransportType names, so this order and spelling are tied to that enum.
			ProtocolCb.Items.Add("TCP");
			ProtocolCb.Items.Add("SFTP");
			ProtocolCb.Items.Add("HTTPS");
			ProtocolCb.Items.Add("FILE");
		}



		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.panel1 = new System.Windows.Forms.Panel();
			this.DoneBtn = new HL7.Common.HL7Button();
			this.CancelBtn = new HL7.Common.HL7Button();
			this.CenterPnl = new System.Windows.Forms.Panel();
			this.SendDaysGb = new System.Windows.Forms.GroupBox();
			this.SundayCb = new System.Windows.Forms.CheckBox();
			this.SaturdayCb = new System.Windows.Forms.CheckBox();
			this.FridayCb = new System.Windows.Forms.CheckBox();
			this.ThursdayCb = new System.Windows.Forms.CheckBox();
			this.WednesdayCb = new System.Windows.Forms.CheckBox();
			this.TuesdayCb = new System.Windows.Forms.CheckBox();
			this.MondayCb = new System.Windows.Forms.CheckBox();
			this.TransmitPatientsCb = new System.Windows.Forms.CheckBox();
			this.ConfigureLnk = new System.Windows.Forms.LinkLabel();
			this.RcvMsgsCb = new System.Windows.Forms.CheckBox();
			this.TransmitApptsCb = new System.Windows.Forms.CheckBox();
			this.ForceResyncCb = new System.Windows.Forms.CheckBox();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.ApptWindowNb = new System.Windows.Forms.NumericUpDown();
			this.SendIntervalCb = new System.Windows.Forms.ComboBox();
			this.SendEveryNb = new System.Windows.Forms.NumericUpDown();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.PracticeIDValueLbl = new System.Windows.Forms.Label();
			this.PracticeIDLbl = new System.Windows.Forms.Label();
			this.ComputerEb = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.ProtocolCb = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.TargetSystemLbl = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.CenterPnl.SuspendLayout();
			this.SendDaysGb.SuspendLayout();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ApptWindowNb)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.SendEveryNb)).BeginInit();
			this.SuspendLayout();
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.DoneBtn);
			this.panel1.Controls.Add(this.CancelBtn);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(488, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(88, 450);
			this.panel1.TabIndex = 6;
			// 
			// DoneBtn
			// 
			this.DoneBtn.Location = new System.Drawing.Point(7, 72);
			this.DoneBtn.Name = "DoneBtn";
			this.DoneBtn.TabIndex = 17;
			this.DoneBtn.Text = "Done";
			this.DoneBtn.Click += new System.EventHandler(this.DoneBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.Location = new System.Drawing.Point(7, 40);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.TabIndex = 16;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
			// 
			// CenterPnl
			// 
			this.CenterPnl.Controls.Add(this.SendDaysGb);
			this.CenterPnl.Controls.Add(this.TransmitPatientsCb);
			this.CenterPnl.Controls.Add(this.ConfigureLnk);
			this.CenterPnl.Controls.Add(this.RcvMsgsCb);
			this.CenterPnl.Controls.Add(this.TransmitApptsCb);
			this.CenterPnl.Controls.Add(this.ForceResyncCb);
			this.CenterPnl.Controls.Add(this.label4);
			this.CenterPnl.Controls.Add(this.groupBox1);
			this.CenterPnl.Controls.Add(this.PracticeIDValueLbl);
			this.CenterPnl.Controls.Add(this.PracticeIDLbl);
			this.CenterPnl.Controls.Add(this.ComputerEb);
			this.CenterPnl.Controls.Add(this.label3);
			this.CenterPnl.Controls.Add(this.ProtocolCb);
			this.CenterPnl.Controls.Add(this.label2);
			this.CenterPnl.Controls.Add(this.TargetSystemLbl);
			this.CenterPnl.Controls.Add(this.label1);
			this.CenterPnl.Dock = System.Windows.Forms.DockStyle.Left;
			this.CenterPnl.Location = new System.Drawing.Point(0, 0);
			this.CenterPnl.Name = "CenterPnl";
			this.CenterPnl.Size = new System.Drawing.Size(488, 450);
			this.CenterPnl.TabIndex = 5;
			// 
			// SendDaysGb
			// 
			this.SendDaysGb.Controls.Add(this.SundayCb);
			this.SendDaysGb.Controls.Add(this.SaturdayCb);
			this.SendDaysGb.Controls.Add(this.FridayCb);
			this.SendDaysGb.Controls.Add(this.ThursdayCb);
			this.SendDaysGb.Controls.Add(this.WednesdayCb);
			this.SendDaysGb.Controls.Add(this.TuesdayCb);
			this.SendDaysGb.Controls.Add(this.MondayCb);
			this.SendDaysGb.Location = new System.Drawing.Point(296, 136);
			this.SendDaysGb.Name = "SendDaysGb";
			this.SendDaysGb.Size = new System.Drawing.Size(168, 96);
			this.SendDaysGb.TabIndex = 15;
			this.SendDaysGb.TabStop = false;
			this.SendDaysGb.Text = "Days to Send";
			// 
			// SundayCb
			// 
			this.SundayCb.Location = new System.Drawing.Point(58, 20);
			this.SundayCb.Name = "SundayCb";
			this.SundayCb.Size = new System.Drawing.Size(48, 16);
			this.SundayCb.TabIndex = 6;
			this.SundayCb.Text = "Sun";
			this.SundayCb.CheckedChanged += new System.EventHandler(this.DayOfWeekClick);
			// 
			// SaturdayCb
			// 
			this.SaturdayCb.Location = new System.Drawing.Point(96, 68);
			this.SaturdayCb.Name = "SaturdayCb";
			this.SaturdayCb.Size = new System.Drawing.Size(48, 16);
			this.SaturdayCb.TabIndex = 12;
			this.SaturdayCb.Text = "Sat";
			this.SaturdayCb.CheckedChanged += new System.EventHandler(this.DayOfWeekClick);
			// 
			// FridayCb
			// 
			this.FridayCb.Location = new System.Drawing.Point(96, 52);
			this.FridayCb.Name = "FridayCb";
			this.FridayCb.Size = new System.Drawing.Size(48, 16);
			this.FridayCb.TabIndex = 11;
			this.FridayCb.Text = "Fri";
			this.FridayCb.CheckedChanged += new System.EventHandler(this.DayOfWeekClick);
			// 
			// ThursdayCb
			// 
			this.ThursdayCb.Location = new System.Drawing.Point(96, 36);
			this.ThursdayCb.Name = "ThursdayCb";
			this.ThursdayCb.Size = new System.Drawing.Size(48, 16);
			this.ThursdayCb.TabIndex = 10;
			this.ThursdayCb.Text = "Thu";
			this.ThursdayCb.CheckedChanged += new System.EventHandler(this.DayOfWeekClick);
			// 
			// WednesdayCb
			// 
			this.WednesdayCb.Location = new System.Drawing.Point(24, 68);
			this.WednesdayCb.Name = "WednesdayCb";
			this.WednesdayCb.Size = new System.Drawing.Size(48, 16);
			this.WednesdayCb.TabIndex = 9;
			this.WednesdayCb.Text = "Wed";
			this.WednesdayCb.CheckedChanged += new System.EventHandler(this.DayOfWeekClick);
			// 
			// TuesdayCb
			// 
			this.TuesdayCb.Location = new System.Drawing.Point(24, 52);
			this.TuesdayCb.Name = "TuesdayCb";
			this.TuesdayCb.Size = new System.Drawing.Size(48, 16);
			this.TuesdayCb.TabIndex = 8;
			this.TuesdayCb.Text = "Tue";
			this.TuesdayCb.CheckedChanged += new System.EventHandler(this.DayOfWeekClick);
			// 
			// MondayCb
			// 
			this.MondayCb.Location = new System.Drawing.Point(24, 36);
			this.MondayCb.Name = "MondayCb";
			this.MondayCb.Size = new System.Drawing.Size(48, 16);
			this.MondayCb.TabIndex = 7;
			this.MondayCb.Text = "Mon";
			this.MondayCb.CheckedChanged += new System.EventHandler(this.DayOfWeekClick);
			// 
			// TransmitPatientsCb
			// 
			this.TransmitPatientsCb.Location = new System.Drawing.Point(16, 296);
			this.TransmitPatientsCb.Name = "TransmitPatientsCb";
			this.TransmitPatientsCb.Size = new System.Drawing.Size(200, 16);
			this.TransmitPatientsCb.TabIndex = 15;
			this.TransmitPatientsCb.Text = "Transmit Patient Demographics";
			this.TransmitPatientsCb.CheckedChanged += new System.EventHandler(this.TransmitPatientsCb_CheckedChanged);
			// 
			// ConfigureLnk
			// 
			this.ConfigureLnk.Location = new System.Drawing.Point(216, 40);
			this.ConfigureLnk.Name = "ConfigureLnk";
			this.ConfigureLnk.Size = new System.Drawing.Size(72, 16);
			this.ConfigureLnk.TabIndex = 18;
			this.ConfigureLnk.TabStop = true;
			this.ConfigureLnk.Text = "Configure";
			this.ConfigureLnk.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ConfigureLnk_LinkClicked);
			// 
			// RcvMsgsCb
			// 
			this.RcvMsgsCb.Location = new System.Drawing.Point(16, 320);
			this.RcvMsgsCb.Name = "RcvMsgsCb";
			this.RcvMsgsCb.Size = new System.Drawing.Size(160, 16);
			this.RcvMsgsCb.TabIndex = 9;
			this.RcvMsgsCb.Text = "Receive Messages";
			this.RcvMsgsCb.CheckedChanged += new System.EventHandler(this.RcvMsgsCb_CheckedChanged);
			// 
			// TransmitApptsCb
			// 
			this.TransmitApptsCb.Location = new System.Drawing.Point(16, 272);
			this.TransmitApptsCb.Name = "TransmitApptsCb";
			this.TransmitApptsCb.Size = new System.Drawing.Size(168, 16);
			this.TransmitApptsCb.TabIndex = 14;
			this.TransmitApptsCb.Text = "Transmit Appointments";
			this.TransmitApptsCb.CheckedChanged += new System.EventHandler(this.TransmitApptsCb_CheckedChanged);
			// 
			// ForceResyncCb
			// 
			this.ForceResyncCb.Location = new System.Drawing.Point(16, 248);
			this.ForceResyncCb.Name = "ForceResyncCb";
			this.ForceResyncCb.Size = new System.Drawing.Size(256, 16);
			this.ForceResyncCb.TabIndex = 13;
			this.ForceResyncCb.Text = "Force resync on next transmission interval";
			this.ForceResyncCb.CheckedChanged += new System.EventHandler(this.ForceResyncCb_CheckedChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(232, 72);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(232, 16);
			this.label4.TabIndex = 9;
			this.label4.Text = "(Target IP, URL or Computer Name)";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.ApptWindowNb);
			this.groupBox1.Controls.Add(this.SendIntervalCb);
			this.groupBox1.Controls.Add(this.SendEveryNb);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Location = new System.Drawing.Point(8, 136);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(264, 96);
			this.groupBox1.TabIndex = 8;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Transmission";
			// 
			// ApptWindowNb
			// 
			this.ApptWindowNb.Location = new System.Drawing.Point(152, 52);
			this.ApptWindowNb.Maximum = new System.Decimal(new int[] {
																		 365,
																		 0,
																		 0,
																		 0});
			this.ApptWindowNb.Minimum = new System.Decimal(new int[] {
																		 1,
																		 0,
																		 0,
																		 0});
			this.ApptWindowNb.Name = "ApptWindowNb";
			this.ApptWindowNb.Size = new System.Drawing.Size(48, 20);
			this.ApptWindowNb.TabIndex = 5;
			this.ApptWindowNb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.ApptWindowNb.Value = new System.Decimal(new int[] {
																	   1,
																	   0,
																	   0,
																	   0});
			this.ApptWindowNb.ValueChanged += new System.EventHandler(this.ApptWindowNb_ValueChanged);
			// 
			// SendIntervalCb
			// 
			this.SendIntervalCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.SendIntervalCb.Items.AddRange(new object[] {
																"Hours",
																"Minutes",
																"OncePerDay"});
			this.SendIntervalCb.Location = new System.Drawing.Point(152, 20);
			this.SendIntervalCb.Name = "SendIntervalCb";
			this.SendIntervalCb.Size = new System.Drawing.Size(96, 21);
			this.SendIntervalCb.TabIndex = 4;
			this.SendIntervalCb.SelectedIndexChanged += new System.EventHandler(this.SendIntervalCb_SelectedIndexChanged);
			// 
			// SendEveryNb
			// 
			this.SendEveryNb.Location = new System.Drawing.Point(96, 20);
			this.SendEveryNb.Maximum = new System.Decimal(new int[] {
																		365,
																		0,
																		0,
																		0});
			this.SendEveryNb.Minimum = new System.Decimal(new int[] {
																		1,
																		0,
																		0,
																		0});
			this.SendEveryNb.Name = "SendEveryNb";
			this.SendEveryNb.Size = new System.Drawing.Size(48, 20);
			this.SendEveryNb.TabIndex = 3;
			this.SendEveryNb.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.SendEveryNb.Value = new System.Decimal(new int[] {
																	  1,
																	  0,
																	  0,
																	  0});
			this.SendEveryNb.ValueChanged += new System.EventHandler(this.SendEveryNb_ValueChanged);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(216, 56);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(40, 16);
			this.label7.TabIndex = 3;
			this.label7.Text = "Days";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 56);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(128, 16);
			this.label6.TabIndex = 2;
			this.label6.Text = "Appointment Window";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 24);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(72, 16);
			this.label5.TabIndex = 1;
			this.label5.Text = "Send Every";
			// 
			// PracticeIDValueLbl
			// 
			this.PracticeIDValueLbl.Location = new System.Drawing.Point(104, 104);
			this.PracticeIDValueLbl.Name = "PracticeIDValueLbl";
			this.PracticeIDValueLbl.Size = new System.Drawing.Size(120, 16);
			this.PracticeIDValueLbl.TabIndex = 7;
			this.PracticeIDValueLbl.Text = "1234567";
			// 
			// PracticeIDLbl
			// 
			this.PracticeIDLbl.Location = new System.Drawing.Point(8, 104);
			this.PracticeIDLbl.Name = "PracticeIDLbl";
			this.PracticeIDLbl.Size = new System.Drawing.Size(88, 16);
			this.PracticeIDLbl.TabIndex = 6;
			this.PracticeIDLbl.Text = "Practice ID";
			// 
			// ComputerEb
			// 
			this.ComputerEb.Location = new System.Drawing.Point(104, 68);
			this.ComputerEb.Name = "ComputerEb";
			this.ComputerEb.Size = new System.Drawing.Size(120, 20);
			this.ComputerEb.TabIndex = 2;
			this.ComputerEb.Text = "ComputerEb";
			this.ComputerEb.TextChanged += new System.EventHandler(this.ComputerEb_TextChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 16);
			this.label3.TabIndex = 4;
			this.label3.Text = "Computer";
			// 
			// ProtocolCb
			// 
			this.ProtocolCb.Location = new System.Drawing.Point(104, 36);
			this.ProtocolCb.Name = "ProtocolCb";
			this.ProtocolCb.Size = new System.Drawing.Size(96, 21);
			this.ProtocolCb.TabIndex = 1;
			this.ProtocolCb.Text = "ProtocolCb";
			this.ProtocolCb.SelectedIndexChanged += new System.EventHandler(this.ProtocolCb_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Protocol";
			// 
			// TargetSystemLbl
			// 
			this.TargetSystemLbl.Location = new System.Drawing.Point(104, 8);
			this.TargetSystemLbl.Name = "TargetSystemLbl";
			this.TargetSystemLbl.Size = new System.Drawing.Size(120, 16);
			this.TargetSystemLbl.TabIndex = 1;
			this.TargetSystemLbl.Text = "TargetSystemLbl";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Target System";
			// 
			// ConEditFrm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(630, 450);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.CenterPnl);
			this.FrmHelpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.Name = "ConEditFrm";
			this.FrmHelpProvider.SetShowHelp(this, true);
			this.Text = "ConEditFrm";
			this.panel1.ResumeLayout(false);
			this.CenterPnl.ResumeLayout(false);
			this.SendDaysGb.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ApptWindowNb)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.SendEveryNb)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Loads the current connection into the controls. Handlers are off for the whole load, so
		/// setting Checked, Value, Text or SelectedIndex here does not write back into the row or
		/// add child rows.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize ();

			// Disable event handlers.
			EventHandlersEnabled = false;

			CStateManager PM = CStateManager.GetStateMgr();
			// Marks the application as editing a connection and fetches the row chosen elsewhere
			// as the current connection.
			PM.ApplicationState = eApplicationState.ConnectionEdit;
			m_ConnectionID = PM.CurrentConnection;
			ConnectionRow = PM.GetCurrentConnectionRow();
			SetStatus("Editing Connection " + ConnectionRow.ConnectionName);
			HL7.Common.eTargetSystem targetSystem = (HL7.Common.eTargetSystem)ConnectionRow.TargetSystemType;
			TargetSystemLbl.Text = targetSystem.ToString();
			ComputerEb.Text = ConnectionRow.TargetURL;

			//Restrict the transport types to their normal types.
			if (targetSystem == HL7.Common.eTargetSystem.IdxDvc)
			{
				// This forced TCP value is written into the row during load, so it shows up as a
				// pending dataset change that Cancel's RejectChanges would undo.
				if (ConnectionRow.TransportType != (int)HL7.Common.eTransportType.TCP)
				{
					ConnectionRow.TransportType = (int)HL7.Common.eTransportType.TCP;
				}

				ProtocolCb.Enabled = false;
			}

			else if (targetSystem == HL7.Common.eTargetSystem.CorePractice)
			{
				if (ConnectionRow.TransportType != (int)HL7.Common.eTransportType.TCP)
				{
					ConnectionRow.TransportType = (int)HL7.Common.eTransportType.TCP;
				}

				ProtocolCb.Enabled = false;
			}

			else if (targetSystem == HL7.Common.eTargetSystem.SoftDental)
			{
				if (ConnectionRow.TransportType != (int)HL7.Common.eTransportType.TCP)
				{
					ConnectionRow.TransportType = (int)HL7.Common.eTransportType.TCP;
				}

				ProtocolCb.Enabled = false;
			}

			else if (targetSystem == HL7.Common.eTargetSystem.Dentrix)
			{
				if (ConnectionRow.TransportType != (int)HL7.Common.eTransportType.TCP)
				{
					ConnectionRow.TransportType = (int)HL7.Common.eTransportType.TCP;
				}

				ProtocolCb.Enabled = false;
			}

			else if (targetSystem == HL7.Common.eTargetSystem.Eaglesoft)
			{
				if (ConnectionRow.TransportType != (int)HL7.Common.eTransportType.TCP)
				{
					ConnectionRow.TransportType = (int)HL7.Common.eTransportType.TCP;
				}

				ProtocolCb.Enabled = false;
			}

			else
			{
				ProtocolCb.Enabled = true;
			}

			// The combo index is the stored TransportType, for example 0 selects "TCP".
			ProtocolCb.SelectedIndex = ConnectionRow.TransportType;

			//Decide whether these objects appear, depending on the
			//target system type.  We don't need these when transmitting
			//data to the local TeldeVel server.
			if (targetSystem == HL7.Common.eTargetSystem.IdxDvc)
			{
				// The text box shows a fixed label and is disabled. Because TextChanged is
				// suppressed during load, TargetURL in the row is not overwritten with this label.
				ComputerEb.Text = "TeldeVel Server";
				ComputerEb.Enabled = false;
				PracticeIDValueLbl.Text = ConnectionRow.PracticeID;
				PracticeIDLbl.Visible = true;
				PracticeIDValueLbl.Visible = true;
			}

			else
			{
				ComputerEb.Text = ConnectionRow.TargetURL;
				ComputerEb.Enabled = true;
				PracticeIDLbl.Visible = false;
				PracticeIDValueLbl.Visible = false;
			}

			//Set the interval number - we allow default 0
			SendEveryNb.Value = 1; 
			if (ConnectionRow.Interval != 0)
			{
				SendEveryNb.Value = ConnectionRow.Interval;
			}

			// IntervalType indexes the Hours, Minutes, OncePerDay list; SetDaysOfWeekVisibility
			// compares that index with eSendInterval.OncePerDay.
			SendIntervalCb.SelectedIndex = ConnectionRow.IntervalType;
			ApptWindowNb.Value = 1;

			if (ConnectionRow.AppointmentWindow != 0)
			{
				ApptWindowNb.Value = ConnectionRow.AppointmentWindow;
			}

			//Handle the resync configuration
			if (!ConnectionRow.IsSynchronized)
			{
				// A connection that is already unsynchronized shows the box locked in the checked
				// state, because a resync is already pending.
				ForceResyncCb.Checked = true;
				ForceResyncCb.Enabled = false;
			}

			else
			{
				ForceResyncCb.Checked = false;  //just reset, it was probably checked before.
				ForceResyncCb.Enabled = true;
			}

			//Load the send messages table.to determine which box to check.
			TransmitApptsCb.Checked = false;
			TransmitPatientsCb.Checked = false;

			// ADT rows tick the patient box and SIU rows tick the appointment box; other message
			// types are ignored.
			foreach (ConnectionDS.SendMsgsTblRow SendMsgRow in ConnectionRow.GetSendMsgsTblRows() )
			{
				if (SendMsgRow.MessageType == "ADT")
				{
					TransmitPatientsCb.Checked = true;
				}

				else if (SendMsgRow.MessageType == "SIU")
				{
					TransmitApptsCb.Checked = true;
				}
			}

			//Determine the return message checkbox.
			RcvMsgsCb.Enabled = true;
			RcvMsgsCb.Checked = false;
			
			//If this system doesn't support receiving messages - disable the option.
			if (targetSystem != HL7.Common.eTargetSystem.IdxDvc)
			{
				// Only a DFT row ticks the receive box. For IdxDvc the box is disabled and left
				// unchecked.
				foreach (ConnectionDS.RcvMsgsTblRow RcvMsgRow in ConnectionRow.GetRcvMsgsTblRows())
				{
					if (RcvMsgRow.MessageType == "DFT")
					{
						RcvMsgsCb.Checked = true;
					}
				}
			} 

			else
			{
				RcvMsgsCb.Enabled = false;
			}

			// Must follow the SendIntervalCb assignment, since visibility depends on the selected
			// interval.
			InitializeDaysOfWeekChecks();
			SetDaysOfWeekVisibility();


			// Enable event handlers.
			EventHandlersEnabled = true;
		}

		/// <summary>
		/// Called by DoneBtn_Click. It accepts all pending dataset changes first and then asks the
		/// state manager to save the current connection.
		/// </summary>
		private void ApplyBtn_Click(object sender, System.EventArgs e)
		{
			if (EventHandlersEnabled == false)
			{
				return;
			}

			HL7.Administration.CStateManager sm = 
				HL7.Administration.CStateManager.GetStateMgr();
			
			sm.dsConnections.AcceptChanges();
			sm.SaveCurrentConnection();
		}

		private void CancelBtn_Click(object sender, System.EventArgs e)
		{
			if (EventHandlersEnabled == false)
			{
				return;
			}

			HL7.Administration.CStateManager sm = HL7.Administration.
				CStateManager.GetStateMgr();
			
			// Rolls back every pending edit in the shared dataset, including child rows added or
			// deleted by this form and TCP values forced during load.
			if (sm.dsConnections.HasChanges())
			{
				sm.dsConnections.RejectChanges();
			}

			HL7.Administration.CFormManager fm = HL7.Administration.
				CFormManager.GetFormMgr();
			fm.SetHostPanelContent(fm.m_ConnectionsFrm);
		}

		private void DoneBtn_Click(object sender, System.EventArgs e)
		{
			if (EventHandlersEnabled == false)
			{
				return;
			}

			// Runs the apply step first; its own handler check passes because it is the same flag.
			ApplyBtn_Click(sender, e);
		
			HL7.Administration.CFormManager fm = HL7.Administration.
				CFormManager.GetFormMgr();
			fm.SetHostPanelContent(fm.m_ConnectionsFrm);
		}

		private void SendIntervalCb_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (EventHandlersEnabled == false)
			{
				return;
			}

			SetDaysOfWeekVisibility();
			// The days group is shown or hidden before the new index is stored in the row.
			ConnectionRow.IntervalType = SendIntervalCb.SelectedIndex;
		}

		/// <summary>
		/// In OncePerDay mode the repeat count is disabled and the day checkboxes are shown. In
		/// every other mode the reverse applies.
		/// </summary>
		private void SetDaysOfWeekVisibility()
		{
			//Only show the DaysOfWeek option if we are set to Once per day.
			if (SendIntervalCb.SelectedIndex == (int)HL7.Common.eSendInterval.OncePerDay)
			{
				//Once per day
				SendEveryNb.Enabled = false;
				SendDaysGb.Visible = true;
			}

			else
			{
				//Not Once per day
				SendEveryNb.Enabled = true;
				SendDaysGb.Visible = false;
			}
		}

		/// <summary>
		/// Sets the seven day boxes from the send-day rows, matching Day case-insensitively.
		/// Unknown day strings are ignored. This must run with handlers off, or each tick would add
		/// a duplicate send-day row.
		/// </summary>
		private void InitializeDaysOfWeekChecks()
		{
			//Clear everything first
			SundayCb.Checked = false;
			MondayCb.Checked = false;
			TuesdayCb.Checked = false;
			WednesdayCb.Checked = false;
			ThursdayCb.Checked = false;
			FridayCb.Checked = false;
			SaturdayCb.Checked = false;

			foreach (ConnectionDS.SendDaysTblRow SendDayRow in 
				ConnectionRow.GetSendDaysTblRows())
			{
				switch (SendDayRow.Day.ToUpper())
				{
					case "SUN":
					{
						SundayCb.Checked = true;
						break;
					}

					case "MON":
					{
						MondayCb.Checked = true;
						break;
					}

					case "TUE":
					{
						TuesdayCb.Checked = true;
						break;
					}

					case "WED":
					{
						WednesdayCb.Checked = true;
						break;
					}

					case "THU":
					{
						ThursdayCb.Checked = true;
						break;
					}

					case "FRI":
					{
						FridayCb.Checked = true;
						break;
					}

					case "SAT":
					{
						SaturdayCb.Checked = true;
						break;
					}
				}
			}
		}

		

		private void ProtocolCb_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(EventHandlersEnabled == false)
			{
				return;
			}

			ConnectionRow.TransportType = ProtocolCb.SelectedIndex;
		}

		/// <summary>
		/// Shared by all seven day checkboxes, so sender is one of them. A tick adds a send-day row
		/// whose Day is the box text upper-cased, for example "Mon" becomes "MON", which matches
		/// the switch in InitializeDaysOfWeekChecks.
		/// </summary>
		private void DayOfWeekClick(object sender, System.EventArgs e)
		{
			if (EventHandlersEnabled == false)
			{
				return;
			}

			HL7.Administration.ConnectionDS dsConn = HL7.Administration.CStateManager.GetStateMgr().dsConnections;
			CheckBox DayOfWeekCb = sender as CheckBox;


			//If it's checked it's because the user checked it.
			if (DayOfWeekCb.Checked)
			{
				HL7.Administration.ConnectionDS.SendDaysTblRow SendDayRow = dsConn.SendDaysTbl.NewSendDaysTblRow();
				SendDayRow.Day = DayOfWeekCb.Text.ToUpper();
				SendDayRow.ConnectionID = m_ConnectionID;
				dsConn.SendDaysTbl.AddSendDaysTblRow(SendDayRow); 
			}

			else
			{
				//It was unchecked, remove the send day from the data row
				foreach (HL7.Administration.ConnectionDS.SendDaysTblRow SendDayRow in 
					ConnectionRow.GetSendDaysTblRows())
				{
					// Only the first matching row is deleted. If duplicates exist, later ones
					// remain.
					if (SendDayRow.Day.ToUpper() == DayOfWeekCb.Text.ToUpper())
					{
						// Delete removes a row added since the last AcceptChanges outright, and
						// marks an older row as deleted.
						SendDayRow.Delete();
						break;
					}
				}
			}
		}

		private void SendEveryNb_ValueChanged(object sender, System.EventArgs e)
		{
			if (EventHandlersEnabled == false)
			{
				return;
			}

			// The decimal is cast to int. The control range 1 to 365 keeps it within int.
			ConnectionRow.Interval = (int)SendEveryNb.Value;
		}

		private void ApptWindowNb_ValueChanged(object sender, System.EventArgs e)
		{
			if (EventHandlersEnabled == false)
			{
				return;
			}

			ConnectionRow.AppointmentWindow = (int)ApptWindowNb.Value;
		}

		private void TransmitApptsCb_CheckedChanged(object sender, System.EventArgs e)
		{
			if (EventHandlersEnabled == false)
			{
				return;
			}

			AdjustMessageTypesToSend(TransmitApptsCb.Checked, "SIU");
		}

		private void TransmitPatientsCb_CheckedChanged(object sender, System.EventArgs e)
		{
			if (EventHandlersEnabled == false)
			{
				return;
			}

			AdjustMessageTypesToSend(TransmitPatientsCb.Checked, "ADT");
		}

		/// <summary>
		/// Shared by both transmit boxes. A tick adds a send-message row of type mType for this
		/// connection. A cleared box deletes the first row whose upper-cased type equals mType, so
		/// callers must pass mType in upper case.
		/// </summary>
		private void AdjustMessageTypesToSend(bool Checked, string mType)
		{
			HL7.Administration.ConnectionDS dsConn = HL7.Administration.CStateManager.GetStateMgr().dsConnections;

			if (Checked)
			{
				HL7.Administration.ConnectionDS.SendMsgsTblRow r = dsConn.SendMsgsTbl.NewSendMsgsTblRow();
				r.MessageType = mType;
				r.ConnectionID = m_ConnectionID;
				dsConn.SendMsgsTbl.AddSendMsgsTblRow(r);
			}

			else
			{
				foreach (HL7.Administration.ConnectionDS.SendMsgsTblRow SendMsgRow in ConnectionRow.GetSendMsgsTblRows())
				{
					if (SendMsgRow.MessageType.ToUpper() == mType)
					{
						SendMsgRow.Delete();
						break;
					}
				}
			}
		}

		private void ForceResyncCb_CheckedChanged(object sender, System.EventArgs e)
		{
			if (EventHandlersEnabled == false)
			{
				return;
			}
			
			// Checking flags the row as unsynchronized and locks the box, so the resync request
			// cannot be withdrawn from this screen.
			if (ForceResyncCb.Checked)
			{
				//flag it not to be synchronized.
				ConnectionRow.IsSynchronized = false;
				ForceResyncCb.Enabled = false;
			}

			else
			{
				//clear the check, but don't clear the IsSync flag.
				if (!ConnectionRow.IsSynchronizedDtNull())
				{
					ConnectionRow.IsSynchronized = true;
				}
			}
		}

		/// <summary>
		/// Has no handler check. It picks the configuration screen by comparing the selected
		/// protocol text with eTransportType names, and only TCP and FILE have their own screens.
		/// </summary>
		private void ConfigureLnk_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			HL7.Administration.CFormManager fm = HL7.Administration.
				CFormManager.GetFormMgr();  

			//If Using protocol TCP, then pull up the TCP configuration form.
			if (ProtocolCb.SelectedItem.ToString() == HL7.Common.eTransportType.TCP.ToString())
			{
				fm.SetHostPanelContent(fm.m_TcpCfgFrm);
			}		

			//Using file, show the File config screen.
			else if (ProtocolCb.SelectedItem.ToString() == HL7.Common.eTransportType.FILE.ToString())
			{
				fm.SetHostPanelContent(fm.m_FileCfgFrm);		
			}

			//If not using TCP and not using file.
			else
			{
				MessageBox.Show("There are no additional parameters to configure for this protocol type.");
			}
		}

		private void ComputerEb_TextChanged(object sender, System.EventArgs e)
		{
			if (EventHandlersEnabled == false)
			{
				return;
			}

			//some systems may not be able to deal with apostrophes in the path
			ComputerEb.Text = ComputerEb.Text.Replace("'","");
			ConnectionRow.TargetURL = ComputerEb.Text;
		}

		private void RcvMsgsCb_CheckedChanged(object sender, System.EventArgs e)
		{
			if (EventHandlersEnabled == false)
			{
				return;
			}

			AdjustMessageTypesToReceive(RcvMsgsCb.Checked, "DFT");
		}

		/// <summary>
		/// Works the same way as AdjustMessageTypesToSend, but on the receive-message table. The
		/// only caller passes "DFT".
		/// </summary>
		private void AdjustMessageTypesToReceive(bool Checked, string mType)
		{
			HL7.Administration.ConnectionDS dsConn = HL7.Administration.CStateManager.GetStateMgr().dsConnections;

			if (Checked)
			{
				HL7.Administration.ConnectionDS.RcvMsgsTblRow r = dsConn.RcvMsgsTbl.NewRcvMsgsTblRow();
				r.MessageType = mType;
				r.ConnectionID = m_ConnectionID;
				dsConn.RcvMsgsTbl.AddRcvMsgsTblRow(r);
			}

			else
			{
				foreach (HL7.Administration.ConnectionDS.RcvMsgsTblRow RcvMsgRow in ConnectionRow.GetRcvMsgsTblRows())
				{
					if (RcvMsgRow.MessageType.ToUpper() == mType)
					{
						RcvMsgRow.Delete();
						break;
					}
				}
			}

		}


	}
}
