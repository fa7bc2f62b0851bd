/*
 * Edits the two TCP ports of the current connection row held by CStateManager and shows this
 * computer's host name and IP. Initialize loads the ports into the boxes. Done checks the receive
 * port against the database and then the dataset, stores both ports in the in-memory row, and
 * returns to the connection edit form. Nothing is written to the database here.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using HL7.Common;

namespace HL7.Administration.Forms
{
	/// <summary>
	/// Summary description for TcpCfgFrm.
	/// </summary>
	public class TcpCfgFrm : FormBase
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Panel panel3;
		private HL7.Common.HL7Button DoneBtn;
		private HL7.Common.HL7Button CancelBtn;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.GroupBox ThisComputerGb;
		private System.Windows.Forms.TextBox InPortEb;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label IPLbl;
		private System.Windows.Forms.Label NameLbl;
		private System.Windows.Forms.TextBox OutPortEb;
		/// <summary>
		/// Row inside CStateManager's dataset; edits go straight into the shared dataset.
		/// </summary>
		private ConnectionDS.ConnectionTblRow ConnectionRow;
		private int m_outport;
		private int m_inport;


		public TcpCfgFrm()
		{
			DesignTimeAutoScaleWidth = 5;
			DesignTimeAutoScaleHeight = 13;
			InitializeComponent();
		}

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

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel3 = new System.Windows.Forms.Panel();
			this.DoneBtn = new HL7.Common.HL7Button();
			this.CancelBtn = new HL7.Common.HL7Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.ThisComputerGb = new System.Windows.Forms.GroupBox();
			this.NameLbl = new System.Windows.Forms.Label();
			this.IPLbl = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.InPortEb = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.OutPortEb = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.panel3.SuspendLayout();
			this.panel1.SuspendLayout();
			this.ThisComputerGb.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.DoneBtn);
			this.panel3.Controls.Add(this.CancelBtn);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel3.Location = new System.Drawing.Point(304, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(88, 350);
			this.panel3.TabIndex = 39;
			// 
			// DoneBtn
			// 
			this.DoneBtn.Location = new System.Drawing.Point(7, 56);
			this.DoneBtn.Name = "DoneBtn";
			this.DoneBtn.TabIndex = 5;
			this.DoneBtn.Text = "Done";
			this.DoneBtn.Click += new System.EventHandler(this.DoneBtn_Click);
			// 
			// CancelBtn
			// 
			this.CancelBtn.Location = new System.Drawing.Point(7, 24);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.TabIndex = 4;
			this.CancelBtn.Text = "Cancel";
			this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.ThisComputerGb);
			this.panel1.Controls.Add(this.InPortEb);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.OutPortEb);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(304, 350);
			this.panel1.TabIndex = 38;
			// 
			// ThisComputerGb
			// 
			this.ThisComputerGb.Controls.Add(this.NameLbl);
			this.ThisComputerGb.Controls.Add(this.IPLbl);
			this.ThisComputerGb.Controls.Add(this.label4);
			this.ThisComputerGb.Controls.Add(this.label3);
			this.ThisComputerGb.Location = new System.Drawing.Point(24, 144);
			this.ThisComputerGb.Name = "ThisComputerGb";
			this.ThisComputerGb.Size = new System.Drawing.Size(248, 104);
			this.ThisComputerGb.TabIndex = 41;
			this.ThisComputerGb.TabStop = false;
			this.ThisComputerGb.Text = "This Computer:";
			// 
			// NameLbl
			// 
			this.NameLbl.Location = new System.Drawing.Point(72, 64);
			this.NameLbl.Name = "NameLbl";
			this.NameLbl.Size = new System.Drawing.Size(160, 16);
			this.NameLbl.TabIndex = 3;
			// 
			// IPLbl
			// 
			this.IPLbl.Location = new System.Drawing.Point(72, 32);
			this.IPLbl.Name = "IPLbl";
			this.IPLbl.Size = new System.Drawing.Size(160, 16);
			this.IPLbl.TabIndex = 2;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 64);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 16);
			this.label4.TabIndex = 1;
			this.label4.Text = "Name:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 32);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(24, 16);
			this.label3.TabIndex = 0;
			this.label3.Text = "IP:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// InPortEb
			// 
			this.InPortEb.Location = new System.Drawing.Point(176, 80);
			this.InPortEb.Name = "InPortEb";
			this.InPortEb.Size = new System.Drawing.Size(56, 20);
			this.InPortEb.TabIndex = 2;
			this.InPortEb.Text = "";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(32, 80);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(128, 32);
			this.label2.TabIndex = 38;
			this.label2.Text = "Receive EMR Data on Port:";
			// 
			// OutPortEb
			// 
			this.OutPortEb.Location = new System.Drawing.Point(176, 40);
			this.OutPortEb.Name = "OutPortEb";
			this.OutPortEb.Size = new System.Drawing.Size(56, 20);
			this.OutPortEb.TabIndex = 1;
			this.OutPortEb.Text = "";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(32, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 32);
			this.label1.TabIndex = 36;
			this.label1.Text = "Send Patient Data to EMR Port:";
			// 
			// TcpCfgFrm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(440, 350);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel1);
			this.Name = "TcpCfgFrm";
			this.Text = "TcpCfgFrm";
			this.panel3.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ThisComputerGb.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The fields are crossed: the send box shows TargetInputPort and the receive box shows
		/// TargetOutputPort, and ApplyChanges writes them back the same way. The host lookup runs
		/// only while NameLbl is empty, so later Initialize calls skip it; a failed lookup shows
		/// "Unknown".
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			ConnectionRow = CStateManager.GetStateMgr().GetCurrentConnectionRow();
			CStateManager.GetStateMgr().ApplicationState = eApplicationState.ConnectionProtocolEdit;
			OutPortEb.Text = ConnectionRow.TargetInputPort.ToString();
			InPortEb.Text = ConnectionRow.TargetOutputPort.ToString();
			if(NameLbl.Text == "")
			{
				SetStatus("Resolving Computer name and IP Address...");
				try
				{
					NameLbl.Text = Dns.GetHostName();
					IPLbl.Text = GetIP(NameLbl.Text);
				}
				catch(Exception)
				{
					NameLbl.Text = "Unknown";
					IPLbl.Text = "Unknown";
				}
				SetStatus("Editing:  " + ConnectionRow.ConnectionName);
			}
		}

		private void ApplyBtn_Click(object sender, System.EventArgs e)
		{
			ApplyChanges();
		}

		/// <summary>
		/// Switches back to the connection edit form without applying anything, so the row keeps
		/// its earlier values.
		/// </summary>
		private void CancelBtn_Click(object sender, System.EventArgs e)
		{
			CFormManager fm = CFormManager.GetFormMgr();
			fm.SetHostPanelContent(fm.m_ConEditFrm);
		}

		/// <summary>
		/// The database-wide check runs only if the receive box parses, and it has already shown a
		/// message when it returns true. Unparsable text falls through to ApplyChanges, which
		/// reports it. On success the Cancel handler is reused to switch forms.
		/// </summary>
		private void DoneBtn_Click(object sender, System.EventArgs e)
		{
			if(int.TryParse(InPortEb.Text, out m_inport) && CStateManager.GetStateMgr().CheckPortConflicts(m_inport))
				return;
			if(ApplyChanges())
				CancelBtn_Click(sender, e);
		}

		/// <summary>
		/// Text, overflow, zero or negative values all end in the catch. The receive port must also
		/// lie in 1025–65535, so 80 is refused there while a send port of 80 passes. Any other
		/// dataset row with the same TargetOutputPort also rejects the value, and this check sees
		/// unsaved edits too.
		/// </summary>
		private bool ApplyChanges()
		{
			try
			{
				m_outport = int.Parse(OutPortEb.Text);
				m_inport = int.Parse(InPortEb.Text);
				if(m_outport <= 0 || m_inport <= 0)
					throw new Exception();
				if(m_inport < 1025 || m_inport > 65535)
				{
					MessageBox.Show("Receive Ports must be in the range 1025-65535");
					return false;
				}
			}
			catch(Exception)
			{
				MessageBox.Show("Invalid Value.  Please use a positive Integer.");
				return false;
			}

			ConnectionDS ds = CStateManager.GetStateMgr().dsConnections;
			foreach(ConnectionDS.ConnectionTblRow dr in ds.ConnectionTbl.Rows)
			{
				if(dr.ConnectionID != ConnectionRow.ConnectionID && dr.TargetOutputPort == m_inport)
				{
					MessageBox.Show("Invalid Receive Port.  There is another connection already using the value " + m_inport.ToString());
					return false;
				}
			}

			ConnectionRow.TargetOutputPort = m_inport;
			ConnectionRow.TargetInputPort = m_outport;
			return true;
		}
		/// <summary>
		/// Returns the text of the last address in the resolved list, or "" when the list is empty.
		/// </summary>
		private string GetIP(string HostName)
		{
			string ip = "";
			IPHostEntry ipHost = Dns.Resolve(HostName);
			foreach(IPAddress s in ipHost.AddressList)
				ip = s.ToString();
			return ip;
		}
	}
}
