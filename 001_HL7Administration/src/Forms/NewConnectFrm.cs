/*
 * Creates a new connection for the current practice. Initialize fills the type drop-down with the
 * target systems that are enabled in configuration and not yet used by an existing connection.
 * When none remain, it disables Ok and shows the warning label. OkBtn_Click validates the name and
 * practice ID and builds a CConnectionInfo. It creates the connection through the data layer,
 * refreshes the state manager's connections and makes the new one current. Then it switches the
 * host panel to the connection edit form. Choosing the TCP-based type reveals the practice ID
 * field and may prefill it from a registry value.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using HL7.Common;
using HL7.DataLayer.DLMain;

namespace HL7.Administration.Forms
{
	public class NewConnectFrm : FormBase
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private HL7.Common.HL7Button OkBtn;
		private HL7.Common.HL7Button CancelBtn;
		private System.Windows.Forms.ComboBox ConnectionTypeCb;
		private System.Windows.Forms.TextBox ConnectionNameEb;
		private System.Windows.Forms.Label WarningLbl;
		private System.Windows.Forms.Label PracticeIDLbl;
		private System.Windows.Forms.TextBox PracticeIDEb;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public NewConnectFrm()
		{
			DesignTimeAutoScaleWidth = 5;
			DesignTimeAutoScaleHeight = 13;
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.OkBtn = new HL7.Common.HL7Button();
			this.label1 = new System.Windows.Forms.Label();
			this.ConnectionNameEb = new System.Windows.Forms.TextBox();
			this.ConnectionTypeCb = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.CancelBtn = new HL7.Common.HL7Button();
			this.WarningLbl = new System.Windows.Forms.Label();
			this.PracticeIDLbl = new System.Windows.Forms.Label();
			this.PracticeIDEb = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// OkBtn
			// 
			this.OkBtn.Location = new System.Drawing.Point(192, 104);
			this.OkBtn.Name = "OkBtn";
			this.OkBtn.TabIndex = 5;
			this.OkBtn.Text = "Ok";
			this.OkBtn.Click += new System.EventHandler(this.OkBtn_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "Connection Name";
			// 
			// ConnectionNameEb
			// 
			this.ConnectionNameEb.Location = new System.Drawing.Point(120, 12);
			this.ConnectionNameEb.MaxLength = 20;
			this.ConnectionNameEb.Name = "ConnectionNameEb";
			this.ConnectionNameEb.Size = new System.Drawing.Size(152, 20);
			this.ConnectionNameEb.TabIndex = 1;
			this.ConnectionNameEb.Text = "";
			// 
			// ConnectionTypeCb
			// 
			this.ConnectionTypeCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ConnectionTypeCb.Location = new System.Drawing.Point(120, 40);
			this.ConnectionTypeCb.Name = "ConnectionTypeCb";
			this.ConnectionTypeCb.Size = new System.Drawing.Size(121, 21);
			this.ConnectionTypeCb.TabIndex = 2;
			this.ConnectionTypeCb.SelectedIndexChanged += new System.EventHandler(this.ConnectionTypeCb_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 16);
			this.label2.TabIndex = 4;
			this.label2.Text = "Connection Type";
			// 
			// CancelBtn
			// 
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(104, 104);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.TabIndex = 4;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
			// 
			// WarningLbl
			// 
			this.WarningLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.WarningLbl.ForeColor = System.Drawing.Color.Blue;
			this.WarningLbl.Location = new System.Drawing.Point(48, 152);
			this.WarningLbl.Name = "WarningLbl";
			this.WarningLbl.Size = new System.Drawing.Size(376, 48);
			this.WarningLbl.TabIndex = 6;
			this.WarningLbl.Text = "No additional connection types are available for this practice.  Only one connect" +
				"ion for each target system type can be established for a practice.";
			// 
			// PracticeIDLbl
			// 
			this.PracticeIDLbl.Location = new System.Drawing.Point(16, 72);
			this.PracticeIDLbl.Name = "PracticeIDLbl";
			this.PracticeIDLbl.Size = new System.Drawing.Size(96, 16);
			this.PracticeIDLbl.TabIndex = 7;
			this.PracticeIDLbl.Text = "Practice ID";
			// 
			// PracticeIDEb
			// 
			this.PracticeIDEb.Location = new System.Drawing.Point(120, 68);
			this.PracticeIDEb.MaxLength = 25;
			this.PracticeIDEb.Name = "PracticeIDEb";
			this.PracticeIDEb.Size = new System.Drawing.Size(152, 20);
			this.PracticeIDEb.TabIndex = 3;
			this.PracticeIDEb.Text = "";
			// 
			// NewConnectFrm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(544, 350);
			this.Controls.Add(this.PracticeIDEb);
			this.Controls.Add(this.ConnectionNameEb);
			this.Controls.Add(this.PracticeIDLbl);
			this.Controls.Add(this.WarningLbl);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.ConnectionTypeCb);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.OkBtn);
			this.FrmHelpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.Name = "NewConnectFrm";
			this.FrmHelpProvider.SetShowHelp(this, true);
			this.Text = "NewConnectFrm";
			this.ResumeLayout(false);

		}
		#endregion

		public override void Initialize()
		{
			base.Initialize ();
			
			// Set application state
			CStateManager.GetStateMgr().ApplicationState = eApplicationState.NewConnection;

			// Bug# 1593: Hide connection types where the practice already has a connection established

			ConnectionDS ds = CStateManager.GetStateMgr().dsConnections;
			// The first type starts available with no config switch. The others stay off unless
			// their optional config string is exactly "true"; the comparison is case-sensitive, so
			// "True" leaves them off.
			bool instantDxAvailable = true;
			bool medinotesAvailable = false;
			bool springChartsAvailable = false;
			bool mdawareAvailable = false;
			bool practicepartnerAvailable = false;
			bool medtuityAvailable = false;

			if (Common.Utils.GetOptionalConfigString( "MediNotes" ) == "true" )
			{
				medinotesAvailable = true;
			}

			if (Common.Utils.GetOptionalConfigString( "SpringCharts" ) == "true" )
			{
				springChartsAvailable = true;
			}

			if (Common.Utils.GetOptionalConfigString( "MDAware" ) == "true" )
			{
				mdawareAvailable = true;
			}

			if (Common.Utils.GetOptionalConfigString( "PracticePartner" ) == "true" )
			{
				practicepartnerAvailable = true;
			}

			if (Common.Utils.GetOptionalConfigString( "Medtuity" ) == "true" )
			{
				medtuityAvailable = true;
			}

			// Each existing connection removes its TargetSystemType from the offer, which keeps to
			// one connection per target system in this practice. Rows with any other type change
			// nothing.
			foreach( ConnectionDS.ConnectionTblRow row in ds.ConnectionTbl.Rows )
			{
				if( row.TargetSystemType == (int) eTargetSystem.InstantDx )
				{
					instantDxAvailable = false;
				}
				else if( row.TargetSystemType == (int) eTargetSystem.MediNotes )
				{
					medinotesAvailable = false;
				}

				else if( row.TargetSystemType == (int) eTargetSystem.SpringCharts )
				{
					springChartsAvailable = false;
				}

				else if( row.TargetSystemType == (int) eTargetSystem.MDAware )
				{
					mdawareAvailable = false;
				}

				else if( row.TargetSystemType == (int) eTargetSystem.PracticePartner )
				{
					practicepartnerAvailable = false;
				}

				else if( row.TargetSystemType == (int) eTargetSystem.Medtuity )
				{
					medtuityAvailable = false;
				}
			}

			// The list is rebuilt on every Initialize, so repeated visits don't duplicate entries.
			// The add order sets the list order and therefore which type index 0 selects by
			// default.
			ConnectionTypeCb.Items.Clear();

			if( instantDxAvailable )
			{
				ConnectionTypeCb.Items.Add( "InstantDx" );
			}
			if( medinotesAvailable )
			{
				ConnectionTypeCb.Items.Add( "MediNotes" );
			}
			if( springChartsAvailable )
			{
				ConnectionTypeCb.Items.Add( "SpringCharts" );
			}
			if( mdawareAvailable )
			{
				ConnectionTypeCb.Items.Add( "MDAware" );
			}
			if( practicepartnerAvailable )
			{
				ConnectionTypeCb.Items.Add( "PracticePartner" );
			}
			if( medtuityAvailable )
			{
				ConnectionTypeCb.Items.Add( "Medtuity" );
			}

			// With no items there is nothing to select, so Ok is disabled. Otherwise index 0 is
			// selected, which raises SelectedIndexChanged and sets the practice ID visibility for
			// that type.
			if( ConnectionTypeCb.Items.Count == 0 )
			{
				OkBtn.Enabled = false;
				WarningLbl.Visible = true;
			}
			else
			{
				ConnectionTypeCb.SelectedIndex = 0;
				OkBtn.Enabled = true;
				WarningLbl.Visible = false;
			}			

			ConnectionNameEb.Focus();
		}

		private void OkBtn_Click(object sender, System.EventArgs e)
		{
			// Quotes are stripped before the emptiness check, so a name made only of quotes
			// becomes empty and is rejected.
			ConnectionNameEb.Text = ConnectionNameEb.Text.Replace("'", "");
			if( ConnectionNameEb.Text.Trim() == "" )
			{
				HL7MessageBox.Show( "Please enter a Connection Name" );
				return;
			}
			// The length and digit checks run whatever type is selected, and an empty ID passes
			// them. char.IsNumber accepts any Unicode numeric character, not only 0-9.
			if( PracticeIDEb.Text.Length > 7 )
			{
				HL7MessageBox.Show( "Practice ID must be 7 numeric digits or less" );
				return;
			}
			foreach( char c in PracticeIDEb.Text )
			{
				if( char.IsNumber( c ) == false )
				{
					HL7MessageBox.Show( "Practice ID must be Numeric" );					
					return;
				}
			}
			PracticeIDEb.Text = PracticeIDEb.Text.Replace("'", "");

			CStateManager sm = CStateManager.GetStateMgr();
			CFormManager fm = CFormManager.GetFormMgr();

			ConnectionDS ds = CStateManager.GetStateMgr().dsConnections;

			bool exists = false;

			// Names are compared case-insensitively through ToUpper. For example, "Lab" clashes
			// with an existing "LAB".
			foreach( ConnectionDS.ConnectionTblRow row in ds.ConnectionTbl.Rows )
			{
				if( row.ConnectionName.ToUpper() == ConnectionNameEb.Text.ToUpper() )
				{
					exists = true;
					break;
				}
			}
			if( exists )
			{
				HL7MessageBox.Show("Connection Name already exists for this practice." );
				return;
			}

			CConnectionInfo ci = new CConnectionInfo();

			ci.ConnectionName = ConnectionNameEb.Text;

			// The selected text decides the target system and transport. The first type uses TCP
			// and requires a non-empty practice ID; each other listed type uses FILE and ignores
			// the ID.
			if( ConnectionTypeCb.SelectedItem.ToString() == "InstantDx" )
			{
				ci.TargetSystemType = eTargetSystem.InstantDx;
				ci.TransportType = eTransportType.TCP;

				if( PracticeIDEb.Text == "" )
				{
					HL7MessageBox.Show("Please enter a Practice ID");
					return;
				}

				// This asks the data layer, not just this practice's rows, because the ID must not
				// be used by any other configured practice.
				if( DLMain.GetDB().PracticeIDExists( PracticeIDEb.Text ) )
				{
					HL7MessageBox.Show("Please enter a unique Practice ID.  This one is already in use by another configured practice.");
					return;
				}

				ci.PracticeID = PracticeIDEb.Text;
			}
			else if( ConnectionTypeCb.SelectedItem.ToString() == "MediNotes" )
			{
				ci.TargetSystemType = eTargetSystem.MediNotes;
				ci.TransportType = eTransportType.FILE;
			}
			else if( ConnectionTypeCb.SelectedItem.ToString() == "MDAware" )
			{
				ci.TargetSystemType = eTargetSystem.MDAware;
				ci.TransportType = eTransportType.FILE;
			}
			else if( ConnectionTypeCb.SelectedItem.ToString() == "PracticePartner" )
			{
				ci.TargetSystemType = eTargetSystem.PracticePartner;
				ci.TransportType = eTransportType.FILE;
			}
			else if( ConnectionTypeCb.SelectedItem.ToString() == "Medtuity" )
			{
				ci.TargetSystemType = eTargetSystem.Medtuity;
				ci.TransportType = eTransportType.FILE;
			}
			else if( ConnectionTypeCb.SelectedItem.ToString() == "SpringCharts" )
			{
				ci.TargetSystemType = eTargetSystem.SpringCharts;
				ci.TransportType = eTransportType.FILE;
			}

			else if( ConnectionTypeCb.SelectedItem.ToString() == eTargetSystem.FileDataTransfer.ToString() )
			{
				ci.TargetSystemType = eTargetSystem.FileDataTransfer;
				ci.TransportType = eTransportType.FILE;
			}

			// Database and PracticeName both take the state manager's current practice name.
			ci.Database = sm.PracticeName;
			ci.PracticeName = sm.PracticeName;
			ci.Server = sm.ServerName;

			System.Random rand = new Random();
			// The output port is random in [1000, 20000), because Random.Next excludes its upper
			// bound. The input port is fixed.
			ci.TargetOutputPort = rand.Next( 1000, 20000 );
			ci.TargetInputPort = 4444;
		   
			DLMain.GetDB().CreateConnection( ci );            
			
			// The connections are refreshed first so the newly created connection is present when
			// it is made current by name.
			sm.RefreshConnections();
			sm.SetCurrentConnectionByName( ci.ConnectionName );

			fm.SetHostPanelContent( fm.m_ConEditFrm );
			this.DialogResult = DialogResult.OK;

		}

		private void CancelBtn_Click(object sender, System.EventArgs e)
		{
			CFormManager fm = CFormManager.GetFormMgr();
			// Returns to the connections list without creating anything.
			fm.SetHostPanelContent( fm.m_ConnectionsFrm );
		}

		private void ConnectionTypeCb_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Only the TCP-based type uses a practice ID, so the field is shown for it and hidden
			// otherwise. A hidden field keeps its text, and OkBtn_Click still checks its length
			// and digits.
			if( ConnectionTypeCb.SelectedItem.ToString() == "InstantDx" )
			{
				PracticeIDLbl.Visible = true;
				PracticeIDEb.Visible = true;

				//BUG: 14034
				//If this is the first time the user selects 'InstantDx', then we will default the practice id
				//to the one from the datarunner.
				if( PracticeIDEb.Text == "" )
				{
					// The field is prefilled only when empty, so a value the user typed survives
					// switching types back and forth.
					PracticeIDEb.Text = GetOldDataRunnerPracticeID();
				}
				OkBtn.Enabled = true;
			}
			else
			{
				PracticeIDLbl.Visible = false;
				PracticeIDEb.Visible = false;
			}
		}

		private string GetOldDataRunnerPracticeID()
		{
			string retVal = "";
			// Reads a string value from a key under the current user. It returns "" if the key or
			// the value is missing, and the key is closed only when it was opened.
			Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\TalveLin\\Datarunner\\Settings" );
			if (key != null)
			{
				string tmp = (string)key.GetValue("Practice ID");
				if( tmp != null )
				{
					retVal = tmp;
				}
				key.Close();
			}
			return retVal;
		}
    }
}
