/*
 * Holds one connection's ID and enable state. The owner sets the text properties, the ID, the
 * state and optionally an image list, and subscribes to the events. Each link click raises its
 * event with the stored ID, and events with no subscriber are skipped. The state link also moves
 * the bar's own state: a successful register handler makes it enabled, and an enable toggle flips
 * it after notifying.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HL7.Administration.UserControls
{
	/// <summary>
	/// One row of the connections list: name, destination, transport, state and the pending
	/// errors flag, with links that raise the edit, delete, enable, register and manage-errors
	/// events for this bar's connection.
	/// </summary>
	public class ConnectionBar : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Reordering the members changes which image each state shows, since the value is cast to
		/// an image index.
		/// </summary>
		public enum EnableStatus
		{
			isEnabled,
			isDisabled,
			isNotRegistered
		}

		public event EditDelegate EditEvent;
		public event DeleteDelegate DeleteEvent;
		public event RegisterDelegate RegisterEvent;
		public event EnableConnectionDelegate EnableConnectionEvent;
		public event ManageErrorDelegate ManageErrorEvent;

		/// <summary>
		/// Passed to every event, and 0 until SetConnectionID is called.
		/// </summary>
		private int m_ConnectionID;
		/// <summary>
		/// Starts as disabled, but StatusLnk has no text until SetEnable is called.
		/// </summary>
		private EnableStatus m_Status = EnableStatus.isDisabled;

		private System.Windows.Forms.Label NameLbl;
		private System.Windows.Forms.Label DestinationLbl;
		private System.Windows.Forms.Label TransportLbl;
		private System.Windows.Forms.LinkLabel StatusLnk;
		private System.Windows.Forms.LinkLabel ErrorsLnk;
		private System.Windows.Forms.LinkLabel EditLnk;
		private System.Windows.Forms.LinkLabel DeleteLnk;

		public ConnectionBar()
		{
			InitializeComponent();
			// The errors link stays hidden until the owner reports pending errors.
			SetPendingErrorsIndicator(false);
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.NameLbl = new System.Windows.Forms.Label();
			this.DestinationLbl = new System.Windows.Forms.Label();
			this.TransportLbl = new System.Windows.Forms.Label();
			this.StatusLnk = new System.Windows.Forms.LinkLabel();
			this.ErrorsLnk = new System.Windows.Forms.LinkLabel();
			this.EditLnk = new System.Windows.Forms.LinkLabel();
			this.DeleteLnk = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// NameLbl
			// 
			this.NameLbl.Location = new System.Drawing.Point(4, 4);
			this.NameLbl.Name = "NameLbl";
			this.NameLbl.Size = new System.Drawing.Size(120, 16);
			this.NameLbl.TabIndex = 0;
			// 
			// DestinationLbl
			// 
			this.DestinationLbl.Location = new System.Drawing.Point(128, 4);
			this.DestinationLbl.Name = "DestinationLbl";
			this.DestinationLbl.Size = new System.Drawing.Size(90, 16);
			this.DestinationLbl.TabIndex = 1;
			// 
			// TransportLbl
			// 
			this.TransportLbl.Location = new System.Drawing.Point(222, 4);
			this.TransportLbl.Name = "TransportLbl";
			this.TransportLbl.Size = new System.Drawing.Size(60, 16);
			this.TransportLbl.TabIndex = 2;
			// 
			// StatusLnk
			// 
			this.StatusLnk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.StatusLnk.Location = new System.Drawing.Point(286, 4);
			this.StatusLnk.Name = "StatusLnk";
			this.StatusLnk.Size = new System.Drawing.Size(100, 16);
			this.StatusLnk.TabIndex = 3;
			this.StatusLnk.TabStop = true;
			this.StatusLnk.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.StatusLnk_LinkClicked);
			// 
			// ErrorsLnk
			// 
			this.ErrorsLnk.Location = new System.Drawing.Point(390, 4);
			this.ErrorsLnk.Name = "ErrorsLnk";
			this.ErrorsLnk.Size = new System.Drawing.Size(50, 16);
			this.ErrorsLnk.TabIndex = 4;
			this.ErrorsLnk.TabStop = true;
			this.ErrorsLnk.Text = "Errors";
			this.ErrorsLnk.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ErrorsLnk_LinkClicked);
			// 
			// EditLnk
			// 
			this.EditLnk.Location = new System.Drawing.Point(444, 4);
			this.EditLnk.Name = "EditLnk";
			this.EditLnk.Size = new System.Drawing.Size(40, 16);
			this.EditLnk.TabIndex = 5;
			this.EditLnk.TabStop = true;
			this.EditLnk.Text = "Edit";
			this.EditLnk.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EditLnk_LinkClicked);
			// 
			// DeleteLnk
			// 
			this.DeleteLnk.Location = new System.Drawing.Point(488, 4);
			this.DeleteLnk.Name = "DeleteLnk";
			this.DeleteLnk.Size = new System.Drawing.Size(50, 16);
			this.DeleteLnk.TabIndex = 6;
			this.DeleteLnk.TabStop = true;
			this.DeleteLnk.Text = "Delete";
			this.DeleteLnk.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.DeleteLnk_LinkClicked);
			// 
			// ConnectionBar
			// 
			this.Controls.Add(this.DeleteLnk);
			this.Controls.Add(this.EditLnk);
			this.Controls.Add(this.ErrorsLnk);
			this.Controls.Add(this.StatusLnk);
			this.Controls.Add(this.TransportLbl);
			this.Controls.Add(this.DestinationLbl);
			this.Controls.Add(this.NameLbl);
			this.Name = "ConnectionBar";
			this.Size = new System.Drawing.Size(540, 24);
			this.ResumeLayout(false);
		}
		#endregion

		public string ConnectionName
		{
			get { return NameLbl.Text; }
			set { NameLbl.Text = value; }
		}

		public string Destination
		{
			get { return DestinationLbl.Text; }
			set { DestinationLbl.Text = value; }
		}

		public string Transport
		{
			get { return TransportLbl.Text; }
			set { TransportLbl.Text = value; }
		}

		public void SetConnectionID(int ConnectionID)
		{
			m_ConnectionID = ConnectionID;
		}

		/// <summary>
		/// The state link offers the next step: an enabled connection can be disabled, a disabled
		/// one enabled, and an unregistered one registered.
		/// </summary>
		public void SetEnable(EnableStatus Status)
		{
			m_Status = Status;
			switch (Status)
			{
				case EnableStatus.isEnabled: StatusLnk.Text = "Enabled"; break;
				case EnableStatus.isDisabled: StatusLnk.Text = "Disabled"; break;
				case EnableStatus.isNotRegistered: StatusLnk.Text = "Register"; break;
			}
			ShowStatusImage();
		}

		public void SetPendingErrorsIndicator(bool HasErrors)
		{
			ErrorsLnk.Visible = HasErrors;
		}

		/// <summary>
		/// Image i of the list marks state i of EnableStatus.
		/// </summary>
		public void SetImageList(ImageList Images)
		{
			StatusLnk.ImageList = Images;
			ShowStatusImage();
		}

		/// <summary>
		/// A list without an image for the state shows none.
		/// </summary>
		private void ShowStatusImage()
		{
			// Example: with a two-image list, isNotRegistered (2) fails the test 2 < 2, so the
			// index is -1.
			bool hasImage = StatusLnk.ImageList != null && (int)m_Status < StatusLnk.ImageList.Images.Count;
			StatusLnk.ImageIndex = hasImage ? (int)m_Status : -1;
		}

		private void StatusLnk_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			if (m_Status == EnableStatus.isNotRegistered)
			{
				// The bar becomes enabled only when the handler returns true; a false return or no
				// subscriber leaves it showing Register.
				if (RegisterEvent != null && RegisterEvent(m_ConnectionID))
					SetEnable(EnableStatus.isEnabled);
			}
			else if (EnableConnectionEvent != null)
			{
				// Disabled becomes enabled and enabled becomes disabled. The bar takes the new
				// state after raising the event, whatever the handler did; with no subscriber
				// nothing changes.
				bool enable = (m_Status == EnableStatus.isDisabled);
				EnableConnectionEvent(m_ConnectionID, enable);
				SetEnable(enable ? EnableStatus.isEnabled : EnableStatus.isDisabled);
			}
		}

		private void ErrorsLnk_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			if (ManageErrorEvent != null)
				ManageErrorEvent(m_ConnectionID);
		}

		private void EditLnk_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			if (EditEvent != null)
				EditEvent(m_ConnectionID);
		}

		private void DeleteLnk_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			if (DeleteEvent != null)
				DeleteEvent(m_ConnectionID);
		}
	}
}
