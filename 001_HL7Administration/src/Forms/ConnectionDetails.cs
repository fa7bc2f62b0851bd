/*
 * Sorts CMessage and CTrigger objects by a chosen column and direction, and provides a dialog for
 * entering a license key. The KeyEntry dialog fills its text box from CConceptRegistration when it
 * loads. On Ok it checks the key's format, then writes the key under a LocalMachine registry
 * subkey. It then runs the registration limit check, reports the email and connection count, and
 * closes with OK.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using HL7.Common;
using HL7.DataLayer;

namespace HL7.Administration.Forms
{
	/// <summary>
	/// Compare casts both arguments to CMessage, so passing any other type throws
	/// InvalidCastException.
	/// </summary>
	internal class MessageComparer : IComparer
	{
        private eSortColumn m_Column;
        private System.Windows.Forms.SortOrder m_SortOrder;

        public MessageComparer(eSortColumn Column, System.Windows.Forms.SortOrder SOrder)
        {
            m_Column = Column;
            m_SortOrder = SOrder;
        }

        public int Compare(Object x, Object y)
        {
            CMessage MsgX = (CMessage)x;
            CMessage MsgY = (CMessage)y;
            // iMod stays -1 for Descending and also for None, which puts larger values first. For
            // example, if X's xferDate is later than Y's, Ascending returns 1 and Descending
            // returns -1.
            int iMod = -1;

            if (m_SortOrder == System.Windows.Forms.SortOrder.Ascending)
            {
                iMod = 1;
            }
            switch (m_Column)
            {
                case eSortColumn.TransferDate:
                    if (MsgX.xferDate > MsgY.xferDate) return iMod;
                    if (MsgX.xferDate < MsgY.xferDate) return iMod * -1;
                    // Equal keys break out of the switch and return 0, so ties keep no defined
                    // relative order.
                    break;
                case eSortColumn.CreateDate:
                    if (MsgX.EvtDate > MsgY.EvtDate) return iMod;
                    if (MsgX.EvtDate < MsgY.EvtDate) return iMod * -1;
                    break;
                case eSortColumn.Event:
                    if (MsgX.EvtCode > MsgY.EvtCode) return iMod;
                    if (MsgX.EvtCode < MsgY.EvtCode) return iMod * -1;
                    break;
                case eSortColumn.Status:
                    if (MsgX.Status > MsgY.Status) return iMod;
                    if (MsgX.Status < MsgY.Status) return iMod * -1;
                    break;
                default:
                    // Any column without a case compares every pair as equal.
                    return 0;
            }
            return 0;
        }
    }
	/// <summary>
	/// Uses the same direction scheme as MessageComparer, mapping columns to trigger fields.
	/// TransferDate uses LastProcessedDt, CreateDate uses CreateDt, and Event uses EventType.
	/// </summary>
	internal class TriggerComparer : IComparer
	{
        private eSortColumn m_Column;
        private System.Windows.Forms.SortOrder m_SortOrder;

        public TriggerComparer(eSortColumn Column, System.Windows.Forms.SortOrder SOrder)
        {
            m_Column = Column;
            m_SortOrder = SOrder;
        }

        public int Compare(Object x, Object y)
        {
            CTrigger TriggerX = (CTrigger)x;
            CTrigger TriggerY = (CTrigger)y;
            int iMod = -1;

            if (m_SortOrder == System.Windows.Forms.SortOrder.Ascending)
            {
                iMod = 1;
            }
            switch (m_Column)
            {
                case eSortColumn.TransferDate:
                    if (TriggerX.LastProcessedDt > TriggerY.LastProcessedDt) return iMod;
                    if (TriggerX.LastProcessedDt < TriggerY.LastProcessedDt) return iMod * -1;
                    break;
                case eSortColumn.CreateDate:
                    if (TriggerX.CreateDt > TriggerY.CreateDt) return iMod;
                    if (TriggerX.CreateDt < TriggerY.CreateDt) return iMod * -1;
                    break;
                case eSortColumn.Event:
                    if (TriggerX.EventType > TriggerY.EventType) return iMod;
                    if (TriggerX.EventType < TriggerY.EventType) return iMod * -1;
                    break;
                case eSortColumn.Status:
                    if (TriggerX.Status > TriggerY.Status) return iMod;
                    if (TriggerX.Status < TriggerY.Status) return iMod * -1;
                    break;
                default:
                    return 0;
            }
            return 0;
        }
    }

	public class KeyEntry : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox KeyTb;
		private System.Windows.Forms.Button OkBtn;
		private System.Windows.Forms.Button CancelBtn;

		private System.ComponentModel.Container components = null;

		public KeyEntry()
		{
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

		#region Windows Form Designer generated code
		/// <summary>
		/// CancelBtn has its DialogResult set to Cancel, so it closes a modal dialog without
		/// needing a click handler. OkBtn sets its result in code instead.
		/// </summary>
		private void InitializeComponent()
		{
			label1 = new System.Windows.Forms.Label();
			KeyTb = new System.Windows.Forms.TextBox();
			OkBtn = new System.Windows.Forms.Button();
			CancelBtn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// label1
			label1.Location = new System.Drawing.Point(24, 40);
			label1.Name = "label1";
			label1.Size = new System.Drawing.Size(40, 16);
			label1.TabIndex = 0;
			label1.Text = "Key:";
			// KeyTb
			KeyTb.Location = new System.Drawing.Point(72, 36);
			KeyTb.Name = "KeyTb";
			KeyTb.Size = new System.Drawing.Size(320, 20);
			KeyTb.TabIndex = 1;
			KeyTb.Text = "";
			// OkBtn
			OkBtn.Location = new System.Drawing.Point(304, 80);
			OkBtn.Name = "OkBtn";
			OkBtn.TabIndex = 2;
			OkBtn.Text = "Ok";
			OkBtn.Click += new System.EventHandler(OkBtn_Click);
			// CancelBtn
			CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			CancelBtn.Location = new System.Drawing.Point(216, 80);
			CancelBtn.Name = "CancelBtn";
			CancelBtn.TabIndex = 3;
			CancelBtn.Text = "Cancel";
			// KeyEntry
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(416, 126);
			this.Controls.Add(CancelBtn);
			this.Controls.Add(OkBtn);
			this.Controls.Add(KeyTb);
			this.Controls.Add(label1);
			this.Name = "KeyEntry";
			this.Text = "License Key Entry";
			this.Load += new System.EventHandler(KeyEntry_Load);
			this.ResumeLayout(false);
		}
		#endregion

		private void OkBtn_Click(object sender, System.EventArgs e)
		{
			string sKey = KeyTb.Text;
			HL7.DataLayer.DLMain.CConceptRegistration RegInfo = new HL7.DataLayer.DLMain.CConceptRegistration();
			
			// Validate format
			if (!RegInfo.ValidateFormat(sKey))
			{
				HL7MessageBox.Show("This key has an invalid format.");
				return;
			}
			// Save lic
			Microsoft.Win32.RegistryKey ConcReg = Microsoft.Win32.Registry.LocalMachine.CreateSubKey("Software\\Concept");
			// CreateSubKey opens the subkey if it exists and creates it otherwise. The null check
			// covers the case where no key object comes back.
			if (ConcReg != null)
			{
				ConcReg.SetValue("CMLicense", sKey);
				ConcReg.Close();
			}
			else
			{
				HL7MessageBox.Show("Unable write registration key.  You may have insufficient rights on this computer.");
			}
			// Validate limit
			RegInfo.CheckRegistrationLimit();
            // Reads m_Email and m_Count from RegInfo after CheckRegistrationLimit has run on the
            // same instance.
            HL7MessageBox.Show("The provided license key (" + RegInfo.m_Email + ") is valid for " + RegInfo.m_Count + " connections.");
			// Assigning DialogResult closes a modal form and returns OK to the ShowDialog caller.
			DialogResult = DialogResult.OK;
		}

		private void KeyEntry_Load(object sender, System.EventArgs e)
		{
			HL7.DataLayer.DLMain.CConceptRegistration RegInfo = new HL7.DataLayer.DLMain.CConceptRegistration();
			// Pre-fills the box with whatever key GetLicenseKey returns, so an existing key can be
			// checked or replaced.
			KeyTb.Text = RegInfo.GetLicenseKey();
		}
    }
}
