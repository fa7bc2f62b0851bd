/*
 * Shows every connection as a ConnectionBar in a scrolling panel, built from the state manager's
 * connection data set. Each bar's edit, delete, error, register and enable events come back to
 * handlers here. These mostly set the current connection on CStateManager and swap the host
 * panel's content through CFormManager. Deleting asks for confirmation, removes the connection,
 * refreshes state and rebuilds the list by calling Initialize again.
 */
#region Using Directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using HL7.Common;
using HL7.Administration.UserControls;
using HL7.DataLayer.DLMain;

#endregion

namespace HL7.Administration.Forms
{
    /// <summary>
    /// Both the list contents and the registration results depend on the shared CStateManager
    /// instance and on the DatabaseType config value.
    /// </summary>
    public class ConnectionsFrm : FormBase
	{
        private System.Windows.Forms.Panel CenterPnl;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Panel panel1;
        private HL7Button AddBtn;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public ConnectionsFrm()
		{
            DesignTimeAutoScaleWidth = 5;
            DesignTimeAutoScaleHeight = 13;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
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
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConnectionsFrm));
            this.CenterPnl = new System.Windows.Forms.Panel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.AddBtn = new HL7.Common.HL7Button();
            this.CenterPnl.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // CenterPnl
            // 
            this.CenterPnl.Dock = System.Windows.Forms.DockStyle.Left;
            this.CenterPnl.Location = new System.Drawing.Point(0, 0);
            this.CenterPnl.Name = "CenterPnl";
            this.CenterPnl.Size = new System.Drawing.Size(456, 381);
            this.CenterPnl.TabIndex = 3;
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.White;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.AddBtn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(456, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(88, 381);
            this.panel1.TabIndex = 4;
            // 
            // AddBtn
            // 
            this.AddBtn.Location = new System.Drawing.Point(8, 24);
            this.AddBtn.Name = "AddBtn";
            this.AddBtn.TabIndex = 0;
            this.AddBtn.Text = "Add ...";
            this.AddBtn.Click += new System.EventHandler(this.AddBtn_Click);
            // 
            // ConnectionsFrm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(559, 381);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.CenterPnl);
            this.Name = "ConnectionsFrm";
            this.Text = "ConnectionsFrm";
            this.CenterPnl.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

        /// <summary>
        /// Rebuilds the whole list from the current connection data set on every call, including
        /// after a delete. Except on PERVASIVE, it first re-checks registration for each connection
        /// whose Status is 0 and marks failures Unregistered.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            CenterPnl.ResumeLayout(false);
            // Clearing first means each call replaces the old bars instead of adding to them.
            CenterPnl.Controls.Clear();
            CenterPnl.AutoScroll = true;
            if (Utils.GetOptionalConfigString("DatabaseType") != "PERVASIVE")
            {
                SetStatus("Validating Connection Registration");
                ConnectionDS dsConnections = CStateManager.GetStateMgr().dsConnections;
                // Collecting the IDs first means the state changes made by RegisterEvent and
                // SetConnectionEnable happen outside the enumeration of the rows.
                ArrayList registeredconections = new ArrayList();
                foreach (ConnectionDS.ConnectionTblRow conn in dsConnections.ConnectionTbl.Rows)
                {
                    if (conn.Status == 0)
                        registeredconections.Add(conn.ConnectionID);
                }
                foreach (int cid in registeredconections)
                {
                    // This branch runs only when DatabaseType is not PERVASIVE, so RegisterEvent
                    // always takes its CRegistration path here and never shows the license
                    // messages.
                    bool isreg = RegisterEvent(cid);
                    if (isreg == false)
                    {
                        CStateManager mgr = CStateManager.GetStateMgr();
                        mgr.SetConnectionEnable(cid, eConnectionStatus.Unregistered);
                    }
                }
            }
            ConnectionDS dsConnections2 = CStateManager.GetStateMgr().dsConnections;
            CStateManager.GetStateMgr().ApplicationState = eApplicationState.ConnectionList;
            foreach (ConnectionDS.ConnectionTblRow conn in dsConnections2.ConnectionTbl.Rows)
            {
                ConnectionBar connbar = new ConnectionBar();
                // The panel width follows the bar width, so the list panel matches a bar's default
                // size.
                CenterPnl.Width = connbar.Width;
                connbar.Dock = DockStyle.Top;
                connbar.ForeColor = BaseLightFontColor;
                connbar.ConnectionName = conn.ConnectionName;
                eTargetSystem ts = (eTargetSystem)conn.TargetSystemType;
                connbar.Destination = ts.ToString();
                eTransportType tt = (eTransportType)conn.TransportType;
                connbar.Transport = tt.ToString();
                eConnectionStatus status = (eConnectionStatus)conn.Status;
                // A status value other than these three leaves the bar in its default enable
                // state.
                switch (status)
                {
                    case eConnectionStatus.Enabled:
                        connbar.SetEnable(ConnectionBar.EnableStatus.isEnabled);
                        break;
                    case eConnectionStatus.Disabled:
                        connbar.SetEnable(ConnectionBar.EnableStatus.isDisabled);
                        break;
                    case eConnectionStatus.Unregistered:
                        connbar.SetEnable(ConnectionBar.EnableStatus.isNotRegistered);
                        break;
                    default:
                        break;
                }
                // Failed messages are looked up by connection name, not by ID.
                bool haserrors = DLMain.GetDB().HasFailedMessages(conn.ConnectionName);
                connbar.SetPendingErrorsIndicator(haserrors);
                // The handlers are wired to the newly created bars on each rebuild, since the
                // earlier bars were cleared from the panel.
                connbar.EditEvent += new EditDelegate(this.EditConnectionEvent);
                connbar.DeleteEvent += new DeleteDelegate(this.DeleteConnectionEvent);
                connbar.ManageErrorEvent += new ManageErrorDelegate(this.ManageErrorEvent);
                connbar.RegisterEvent += new RegisterDelegate(this.RegisterEvent);
                connbar.EnableConnectionEvent += new EnableConnectionDelegate(this.EnableConnectionEvent);
                connbar.SetImageList(this.imageList1);
                connbar.SetConnectionID(conn.ConnectionID);
                CenterPnl.Controls.Add(connbar);
            }
            if (dsConnections2.ConnectionTbl.Rows.Count > 0)
            {
                // The header is added after all bars because docking places later-added Top
                // controls above earlier ones, so it appears at the top of the list.
                HeaderBar hdr = new HeaderBar();
                hdr.Dock = DockStyle.Top;
                CenterPnl.Controls.Add(hdr);
            }
            else
            {
                // This message appears only when the data set has no connection rows.
                Label nomsg = new Label();
                this.CenterPnl.Controls.Add(nomsg);
                nomsg.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                nomsg.Location = new Point(80, 50);
                nomsg.Size = new Size(350, 120);
                nomsg.Text = "There are no connections defined.  To create a new connection, click the ADD button.";
            }
            CenterPnl.ResumeLayout( true );
            SetStatus("Connections");
        }

        /// <summary>
        /// Returns true only when registration succeeds, and in that case marks the connection
        /// Enabled. It leaves CurrentConnection set to ConnectionID after returning.
        /// </summary>
        private bool RegisterEvent(int ConnectionID)
        {
            bool result = false;
            CFormManager fMgr = CFormManager.GetFormMgr();
            CStateManager state = CStateManager.GetStateMgr();
            state.CurrentConnection = ConnectionID;
            if (Utils.GetOptionalConfigString("DatabaseType") == "PERVASIVE")
            {
                CConceptRegistration conreg = new CConceptRegistration();
                // Under PERVASIVE the check is against the license limit as a whole, not this
                // connection. Only IS_REGISTERED enables it, and the other results show a message
                // and return false.
                eRegistrationCount regresult = conreg.CheckRegistrationLimit();
                if (regresult == eRegistrationCount.IS_REGISTERED)
                {
                    CStateManager.GetStateMgr().SetConnectionEnable(ConnectionID, eConnectionStatus.Enabled);
                    result = true;
                }
                else if (regresult == eRegistrationCount.AT_MAXIMUM)
                {
                    HL7MessageBox.Show("You are currently at the limit of available connections for your license key.");
                }
                else if (regresult == eRegistrationCount.EXPIRED)
                {
                    HL7MessageBox.Show("Your registration key has expired.");
                }
                else if (regresult == eRegistrationCount.NOT_REGISTERED)
                {
                    HL7MessageBox.Show("Please enter a registration key in the Configuration screen.");
                }
                return result;
            }
            #region RefOutbound
            CRegistration reg = new CRegistration();
            eTargetSystem ts = state.GetConnectionTarget(ConnectionID);
            // Connection is read after CurrentConnection has been set to ConnectionID.
            string outboundCatalog = state.Connection;
            result = reg.Invoke(ts, outboundCatalog);
            if (result)
                CStateManager.GetStateMgr().SetConnectionEnable(ConnectionID, eConnectionStatus.Enabled);
            #endregion
            return result;
        }

        /// <summary>
        /// Switches only between Enabled and Disabled; it never sets Unregistered.
        /// </summary>
        private void EnableConnectionEvent(int ConnectionID, bool Enable)
        {
            if (Enable) CStateManager.GetStateMgr().SetConnectionEnable(ConnectionID, eConnectionStatus.Enabled);
            else CStateManager.GetStateMgr().SetConnectionEnable(ConnectionID, eConnectionStatus.Disabled);
        }

        private void ManageErrorEvent(int ConnectionID)
        {
            // CurrentConnection is set before the error management form is shown, the same way the
            // edit handler does before showing the edit form.
            CFormManager fMgr = CFormManager.GetFormMgr();
            CStateManager state = CStateManager.GetStateMgr();
            state.CurrentConnection = ConnectionID;
            fMgr.SetHostPanelContent(fMgr.m_ErrorManagmentFrm);
        }

        private void EditConnectionEvent(int ConnectionID)
        {
            CFormManager fMgr = CFormManager.GetFormMgr();
            CStateManager state = CStateManager.GetStateMgr();
            state.CurrentConnection = ConnectionID;
            fMgr.SetHostPanelContent(fMgr.m_ConEditFrm);
        }
        /// <summary>
        /// Nothing changes unless the user chooses OK.
        /// </summary>
        private void DeleteConnectionEvent(int ConnectionID)
        {
            string msg = "Are you sure you wish to delete this connection?\r\n";
            DialogResult result = MessageBox.Show(msg, "Confirm Delete", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
            if (result == DialogResult.OK)
            {
                DLMain.GetDB().DeleteConnection(ConnectionID);
                CStateManager mgr = CStateManager.GetStateMgr();
                // State is refreshed before Initialize so the rebuilt list no longer shows the
                // deleted connection.
                mgr.RefreshConnections();
                Initialize();
            }
        }

        /// <summary>
        /// The Add button opens the new-connection form in the host panel.
        /// </summary>
        private void AddBtn_Click(object sender, System.EventArgs e)
        {
            CFormManager fMgr = CFormManager.GetFormMgr();
            fMgr.SetHostPanelContent(fMgr.m_NewConnectFrm);
        }
    }
}
