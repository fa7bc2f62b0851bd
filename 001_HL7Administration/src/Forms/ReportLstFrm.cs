/*
 * Two links each map to one report type, and OpenReport stores that type on the single ReportsFrm
 * kept by CFormManager before swapping it into the host panel. Initialize marks the application as
 * being in the Reports state and sets the status text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace HL7.Administration.Forms
{
	/// <summary>
	/// The Reports screen: lists the summary reports and opens the chosen one in ReportsFrm, as
	/// the Reports menu does.
	/// </summary>
	public class ReportLstFrm : FormBase
	{
		private System.Windows.Forms.Label TitleLbl;
		private System.Windows.Forms.LinkLabel OutboundLnk;
		private System.Windows.Forms.LinkLabel InboundLnk;

		public ReportLstFrm()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.TitleLbl = new System.Windows.Forms.Label();
			this.OutboundLnk = new System.Windows.Forms.LinkLabel();
			this.InboundLnk = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// TitleLbl
			// 
			this.TitleLbl.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.TitleLbl.Location = new System.Drawing.Point(8, 8);
			this.TitleLbl.Name = "TitleLbl";
			this.TitleLbl.Size = new System.Drawing.Size(300, 24);
			this.TitleLbl.TabIndex = 0;
			this.TitleLbl.Text = "Reports";
			// 
			// OutboundLnk
			// 
			this.OutboundLnk.Location = new System.Drawing.Point(24, 48);
			this.OutboundLnk.Name = "OutboundLnk";
			this.OutboundLnk.Size = new System.Drawing.Size(300, 20);
			this.OutboundLnk.TabIndex = 1;
			this.OutboundLnk.TabStop = true;
			this.OutboundLnk.Text = "Outbound Summary";
			this.OutboundLnk.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OutboundLnk_LinkClicked);
			// 
			// InboundLnk
			// 
			this.InboundLnk.Location = new System.Drawing.Point(24, 76);
			this.InboundLnk.Name = "InboundLnk";
			this.InboundLnk.Size = new System.Drawing.Size(300, 20);
			this.InboundLnk.TabIndex = 2;
			this.InboundLnk.TabStop = true;
			this.InboundLnk.Text = "Inbound Summary";
			this.InboundLnk.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.InboundLnk_LinkClicked);
			// 
			// ReportLstFrm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(559, 381);
			this.Controls.Add(this.InboundLnk);
			this.Controls.Add(this.OutboundLnk);
			this.Controls.Add(this.TitleLbl);
			this.Name = "ReportLstFrm";
			this.Text = "ReportLstFrm";
			this.ResumeLayout(false);
		}
		#endregion

		public override void Initialize()
		{
			base.Initialize();
			TitleLbl.ForeColor = BaseLightFontColor;
			CStateManager.GetStateMgr().ApplicationState = eApplicationState.Reports;
			SetStatus("Reports");
		}

		private void OpenReport(eReportType Type)
		{
			CFormManager formmgr = CFormManager.GetFormMgr();
			// The type goes on the shared form before it is shown, so the form already holds the
			// chosen report when it is placed in the panel.
			formmgr.m_ReportsFrm.ReportType = Type;
			formmgr.SetHostPanelContent(formmgr.m_ReportsFrm);
		}

		private void OutboundLnk_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			OpenReport(eReportType.OutboundSummary);
		}

		private void InboundLnk_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			OpenReport(eReportType.InboundSummary);
		}
	}
}
