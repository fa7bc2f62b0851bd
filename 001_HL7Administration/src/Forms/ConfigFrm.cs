/*
 * Lets the user start or stop the HL7Messaging process on this machine and shows whether it is
 * running. Initialize sets MessengerPath to HL7Messaging.exe beside this executable and starts a
 * one-second timer. Each tick sets the checkbox to match whether that process is found and updates
 * the status label. Checking the box writes the messenger's config file, starts the process and
 * adds a per-user Run registry value. Unchecking removes that value and sends a shutdown message
 * to a window handle the messenger keeps in the registry.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Data;
using System.IO;
using System.Text;

using HL7;
using HL7.Common;
using HL7.DataLayer.DLMain;


namespace HL7.Administration.Forms
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class ConfigFrm : FormBase
	{
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		[DllImport("user32.dll", EntryPoint="SendMessage", SetLastError=true)]
		private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
		private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
		private System.Windows.Forms.CheckBox EnableMessengerCb;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Stays false while a tick sets EnableMessengerCb.Checked, so
		/// EnableMessengerCb_CheckedChanged ignores those changes. It first becomes true at the end
		/// of the first tick, so clicks before then are ignored.
		/// </summary>
		private bool EnableEventHandlers = false;
		private System.Windows.Forms.Timer timer1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.LinkLabel ManageRegistrationKeyLnk;

		private string  MessengerPath = "";
		/// <summary>
		/// Written into the messenger's config file as SharedServer and DatabaseType, so callers
		/// set these before the box is checked.
		/// </summary>
		public string  m_SharedLocation = "";
		public eDatabaseType m_DatabaseType = eDatabaseType.Pervasive;

		public ConfigFrm()
		{
			DesignTimeAutoScaleWidth = 5;
			DesignTimeAutoScaleHeight = 13;
			InitializeComponent();
		}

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
			this.components = new System.ComponentModel.Container();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
			this.EnableMessengerCb = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.label2 = new System.Windows.Forms.Label();
			this.ManageRegistrationKeyLnk = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// EnableMessengerCb
			// 
			this.EnableMessengerCb.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.EnableMessengerCb.Location = new System.Drawing.Point(24, 40);
			this.EnableMessengerCb.Name = "EnableMessengerCb";
			this.EnableMessengerCb.Size = new System.Drawing.Size(464, 24);
			this.EnableMessengerCb.TabIndex = 0;
			this.EnableMessengerCb.Text = "Enable Communications Messenger on this Machine";
			this.EnableMessengerCb.CheckedChanged += new System.EventHandler(this.EnableMessengerCb_CheckedChanged);
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.Location = new System.Drawing.Point(40, 72);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(464, 184);
			this.label1.TabIndex = 3;
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.Blue;
			this.label2.Location = new System.Drawing.Point(40, 280);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(464, 48);
			this.label2.TabIndex = 4;
			// 
			// ManageRegistrationKeyLnk
			// 
			this.ManageRegistrationKeyLnk.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.ManageRegistrationKeyLnk.Location = new System.Drawing.Point(24, 8);
			this.ManageRegistrationKeyLnk.Name = "ManageRegistrationKeyLnk";
			this.ManageRegistrationKeyLnk.Size = new System.Drawing.Size(192, 16);
			this.ManageRegistrationKeyLnk.TabIndex = 5;
			this.ManageRegistrationKeyLnk.TabStop = true;
			this.ManageRegistrationKeyLnk.Text = "Manage Registration Key";
			this.ManageRegistrationKeyLnk.Visible = false;
			this.ManageRegistrationKeyLnk.Click += new System.EventHandler(this.ManageRegistrationKeyLnk_Click);
			// 
			// ConfigFrm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(560, 366);
			this.Controls.Add(this.ManageRegistrationKeyLnk);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.EnableMessengerCb);
			this.FrmHelpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
			this.Name = "ConfigFrm";
			this.FrmHelpProvider.SetShowHelp(this, true);
			this.Text = "ConfigFrm";
			this.ResumeLayout(false);

		}
		#endregion

		public override void Initialize()
		{
			base.Initialize ();
			StringBuilder sb = new StringBuilder();
			sb.Append("The Communications Messenger provides HL7 message transmission and reception services for the Communications Manager.\r\n\r\n");
			sb.Append("It services messages for all enabled connections on all practices within your practice list.\r\n\r\n");
			sb.Append("-- Enable the Communications Messenger on 1 computer only.-- \r\n\r\n");
			sb.Append("When enabled, the Communications Messenger will automatically run upon system login ");
			sb.Append("and will continue to service all connections you have enabled at the interval times you have scheduled for each.");
			label1.Text = sb.ToString();
			CStateManager smgr = CStateManager.GetStateMgr();
			smgr.ApplicationState = eApplicationState.Configuring;
			SetStatus ("Application Configuration");
			MessengerPath = Path.GetDirectoryName(Application.ExecutablePath) + "\\HL7Messaging.exe";
			this.timer1.Enabled = true;
			// The link appears only for the exact, case-sensitive value PERVASIVE.
			string dbtype = HL7.Common.Utils.GetOptionalConfigString("DatabaseType");
			if(dbtype == "PERVASIVE")
			{
				this.ManageRegistrationKeyLnk.Visible = true;
			}

		}

		/// <summary>
		/// Writes three settings into the .config file beside HL7Messaging.exe, so the messenger
		/// starts already set up with this page's shared location and database type.
		/// </summary>
		private void AutoConfigureMessenger()
		{
			string ConfigFile = this.MessengerPath + ".config";
			string DatabaseTypeString = Utils.GetDatabaseTypeString(this.m_DatabaseType);
			Utils.UpdateConfigFileString("SharedServer", m_SharedLocation,ConfigFile);
			Utils.UpdateConfigFileString("DatabaseType", DatabaseTypeString,ConfigFile);
			Utils.UpdateConfigFileString("Configured", "true",ConfigFile);
		}
		private void EnableMessengerCb_CheckedChanged(object sender, System.EventArgs e)
		{
			if(!this.EnableEventHandlers)
				return;
			// Polling pauses so a tick cannot reset the checkbox partway through. It is turned
			// back on at the end of both branches, including after a launch error.
			this.timer1.Enabled =false;
			if(this.EnableMessengerCb.Checked)
			{
				try
				{
					AutoConfigureMessenger();
					System.Diagnostics.Process MessagingProcess;
					MessagingProcess = System.Diagnostics.Process.Start(MessengerPath);
					// Waits up to 3000 ms for the new process to become idle. AddKey runs only if
					// no earlier step threw.
					MessagingProcess.WaitForInputIdle(3000);
					AddKey();
				}
				catch(Exception x)
				{
					HL7MessageBox.Show("An error occured while launching the Messenger: " + x.Message);
				}
			}
			else
			{
				DeleteKey();
				TurnOffMessenger();
			}
			this.timer1.Enabled =true;
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			this.EnableEventHandlers = false;
			System.Diagnostics.Process [] pa;
			pa = System.Diagnostics.Process.GetProcessesByName("HL7Messaging");
			// Exactly one matching process counts as running; none, or more than one, falls to the
			// else branch.
			if(pa.Length == 1)
			{
				this.EnableMessengerCb.Checked = true;
				this.label2.Text = "The Communications Messenger is running on this PC.";
			}
			else
			{
				this.EnableMessengerCb.Checked = false;
				// A failed activity read is shown in place of the status, so the flag below is
				// still restored and the next tick tries again.
				try
				{
					//Get last running machine.
					IHL7Data d = DLMain.GetDB();
					CActivityInfo info = new CActivityInfo();
					d.GetActivity (info);
					DateTime sTime = info.ServerTime;
					DateTime uTime = info.LastUpdateTime;
					// Both times come from the same activity record. Server time 10:05 and last
					// update 10:03 give 2 minutes, under 3, so the machine is named. 10:10 against
					// 10:03 gives 7 minutes and the not-running text.
					TimeSpan diff = sTime - uTime;
					StringBuilder sb = new StringBuilder();
					if(diff.TotalMinutes < 3.0)
					{
						sb.Append("The Communications Messenger was recently detected running on computer: [" + info.Machine.TrimEnd(new char[]{' '}) + "] at " + info.LastUpdateTime.ToShortTimeString());
					}
					else
					{
						sb.Append("The Communications Messenger does not appear to be running on any computer.");
					}
					this.label2.Text = sb.ToString();
				}
				catch (Exception x)
				{
					this.label2.Text = "An error occured: " + x.Message;
				}
			}

			this.EnableEventHandlers = true;
		}

		/// <summary>
		/// Deletes the value only when it exists, and a missing Run key counts as success. Returns
		/// false after showing any error.
		/// </summary>
		private bool DeleteKey()
		{
			try
			{
				RegistryKey k = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
				if(k != null)
				{
					if(k.GetValue("HL7Messenger") != null)
						k.DeleteValue("HL7Messenger");
					k.Close();
				}
			}
			catch (Exception x)
			{
				MessageBox.Show("An error occured: " + x.Message);
				return false;
			}
			return true;
		}
		private bool AddKey()
		{
			try
			{
				// CreateSubKey opens the Run key for writing, or creates it, so the messenger path
				// is registered to start at this user's login.
				RegistryKey k = Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run");
				if(k != null)
				{
					k.SetValue("HL7Messenger", MessengerPath);
					k.Close();
				}
			}
			catch (Exception x)
			{
				MessageBox.Show("An error occured: " + x.Message);
				return false;
			}
			return true;
		}
		private void TurnOffMessenger()
		{
			//Ask it to shutdown.
			System.Diagnostics.Process [] pa;
			pa = System.Diagnostics.Process.GetProcessesByName("HL7Messaging");
			// Sends only when exactly one messenger process exists.
			if(pa.Length != 1)
				return;
			IntPtr ht = GetMessengerHandle();
			uint msg = 0x16; //WM_ENDSESSION
			// wParam 1 marks the session as ending. SendMessage waits until the window has handled
			// it.
			IntPtr wParam = new IntPtr(1);
			IntPtr lParam = new IntPtr(0);
			SendMessage(ht, msg, wParam, lParam);
		}
		private IntPtr GetMessengerHandle()
		{
			try
			{
				// The handle is stored as a decimal string. A missing key returns zero, and a
				// missing or non-numeric value is caught, shown, and also returns zero.
				RegistryKey k = Registry.CurrentUser.OpenSubKey("Software\\Communications Manager");
				if(k != null)
				{
					string h = (string)k.GetValue("MessengerHandle");
					k.Close();
					int n = int.Parse(h);
					
					return new IntPtr(n);
				}
			}
			catch (Exception x)
			{
				MessageBox.Show("An error occured: " + x.Message);
			}
			return new IntPtr(0);
		}

		private void ManageRegistrationKeyLnk_Click(object sender, System.EventArgs e)
		{
			KeyEntry frm = new KeyEntry();
			frm.ShowDialog();
		}

	}
}
