/*
 * Builds inbound or outbound summary reports as HTML and opens them. ReportType picks the report.
 * Initialize refills the connection list with All Connections at index 0 followed by names from
 * the state manager, then sets the title and application state. On click, a generator reads
 * message counts from the data layer for the chosen dates and connection and loads text templates
 * embedded in this assembly. It swaps each <%=NAME%> placeholder for a value, and ShowReportHTML
 * writes the result to Report.htm and opens it with the shell. Failures reach the click handler,
 * which shows them in a message box.
 */
using System;
using System.IO;
using System.Reflection;
using System.Drawing;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Specialized;
using HL7.Common;
using HL7.DataLayer.DLMain;

namespace HL7.Administration.Forms
{
	public class ReportsFrm : FormBase
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox ConnectionCb;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Names loaded by Initialize. The outbound report builds its per-connection bands from
		/// this list when All Connections is chosen, so the bands reflect the names from the last
		/// Initialize.
		/// </summary>
		private StringCollection cList = new StringCollection();
		private System.Windows.Forms.DateTimePicker StartDateDp;
		private System.Windows.Forms.DateTimePicker EndDateDp;
		private HL7Button ReportBtn;
		private System.Windows.Forms.Label RptLbl;
		/// <summary>
		/// Set this before Initialize: it picks the title and state there and the generator on
		/// click. Any other value leaves the title unset and makes clicks do nothing.
		/// </summary>
		public eReportType ReportType;

		public ReportsFrm()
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
			this.StartDateDp = new System.Windows.Forms.DateTimePicker();
			this.EndDateDp = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.ConnectionCb = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.ReportBtn = new HL7.Common.HL7Button();
			this.RptLbl = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// StartDateDp
			// 
			this.StartDateDp.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.StartDateDp.Location = new System.Drawing.Point(16, 32);
			this.StartDateDp.Name = "StartDateDp";
			this.StartDateDp.Size = new System.Drawing.Size(104, 20);
			this.StartDateDp.TabIndex = 0;
			// 
			// EndDateDp
			// 
			this.EndDateDp.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.EndDateDp.Location = new System.Drawing.Point(136, 32);
			this.EndDateDp.Name = "EndDateDp";
			this.EndDateDp.Size = new System.Drawing.Size(104, 20);
			this.EndDateDp.TabIndex = 1;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 2;
			this.label1.Text = "Start Date";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(136, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "End Date";
			// 
			// ConnectionCb
			// 
			this.ConnectionCb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ConnectionCb.Items.AddRange(new object[] {
															  "All"});
			this.ConnectionCb.Location = new System.Drawing.Point(256, 32);
			this.ConnectionCb.Name = "ConnectionCb";
			this.ConnectionCb.Size = new System.Drawing.Size(152, 21);
			this.ConnectionCb.TabIndex = 4;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(264, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(100, 16);
			this.label3.TabIndex = 5;
			this.label3.Text = "Connection";
			// 
			// ReportBtn
			// 
			this.ReportBtn.Location = new System.Drawing.Point(16, 72);
			this.ReportBtn.Name = "ReportBtn";
			this.ReportBtn.Size = new System.Drawing.Size(136, 23);
			this.ReportBtn.TabIndex = 7;
			this.ReportBtn.Text = "Show Report";
			this.ReportBtn.Click += new System.EventHandler(this.ReportBtn_Click);
			// 
			// RptLbl
			// 
			this.RptLbl.ForeColor = System.Drawing.Color.Brown;
			this.RptLbl.Location = new System.Drawing.Point(432, 36);
			this.RptLbl.Name = "RptLbl";
			this.RptLbl.Size = new System.Drawing.Size(176, 16);
			this.RptLbl.TabIndex = 8;
			this.RptLbl.Text = "RptLbl";
			// 
			// ReportsFrm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(630, 450);
			this.Controls.Add(this.RptLbl);
			this.Controls.Add(this.ReportBtn);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.ConnectionCb);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.EndDateDp);
			this.Controls.Add(this.StartDateDp);
			this.Name = "ReportsFrm";
			this.Text = "ReportsFrm";
			this.Load += new System.EventHandler(this.ReportsFrm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		public override void Initialize()
		{
			base.Initialize ();
			// Clearing also drops the designer's All entry. After this, index 0 is always All
			// Connections, which the generators treat as no single connection.
			ConnectionCb.Items.Clear();
			cList.Clear();
			ConnectionCb.Items.Add("All Connections");
			ConnectionCb.SelectedIndex = 0;
			CStateManager smgr = CStateManager.GetStateMgr();
			smgr.GetConnectionNames(cList);
			foreach(string conName in cList)
			{
				this.ConnectionCb.Items.Add(conName);
			}
			if(cList.Count == 0)
			{
				this.ReportBtn.Enabled = false;
			}
			else
			{
				this.ReportBtn.Enabled = true;
			}

			switch (ReportType)
			{
				case eReportType.OutboundSummary:
					SetStatus("Outbound Summary Report");
					this.RptLbl.Text = "Outbound Summary Report";
					CStateManager.GetStateMgr().ApplicationState = eApplicationState.ReportsOutbound;
					break;
				case eReportType.InboundSummary:
					SetStatus("Inbound Summary Report");
					this.RptLbl.Text = "Inbound Summary Report";
					CStateManager.GetStateMgr().ApplicationState = eApplicationState.ReportsInbound;
					break;
			}
		}

		private void ReportsFrm_Load(object sender, System.EventArgs e)
		{
			// Defaults the range to the seven days ending now; a load at noon on day 10 gives noon
			// on day 3 to noon on day 10.
			this.EndDateDp.Value = DateTime.Now;
			this.StartDateDp.Value = DateTime.Now.AddDays(-7);
			RptLbl.ForeColor = this.BaseLightFontColor;
		}

		private void ReportBtn_Click(object sender, System.EventArgs e)
		{
			// HL7Exception, which ShowReportHTML throws, is caught first to show its
			// ExceptionText; any other exception shows its Message.
			try
			{
				if(this.ReportType == eReportType.OutboundSummary)
				{
					this.GenerateOutboundSummary();
				}
				else if(this.ReportType == eReportType.InboundSummary)
				{
					this.GenerateInboundSummary();
				}
			}
			catch(HL7Exception x)
			{
				HL7MessageBox.Show(x.ExceptionText);
			}
			catch(Exception g)
			{
				HL7MessageBox.Show(g.Message);
			}
		}

		private void GenerateInboundSummary()
		{
			Assembly assy = Assembly.GetExecutingAssembly();
			Stream st = null;
			int val = 0;

			int Direction = (int)eMessageDirection.Inbound;
			StringBuilder sbSum = new StringBuilder();
			IHL7Data db = DLMain.GetDB();
			int fNetSum = 0;
			int fFileSum = 0;

			string ReportTitle = "Inbound Connections";
			string PracticeName = CStateManager.GetStateMgr().PracticeName;
			// ConnectionName is the shown text and goes into the report. ConNameIn stays empty for
			// All Connections, and the count queries receive that empty name.
			string ConnectionName = this.ConnectionCb.SelectedItem.ToString();
			DateTime StartDate = this.StartDateDp.Value;
			DateTime EndDate = this.EndDateDp.Value;
			string DateRange = StartDate.ToShortDateString() + " to " + EndDate.ToShortDateString();
			string ConNameIn = "";
			if(this.ConnectionCb.SelectedIndex != 0)
			{
				ConNameIn = (string)ConnectionCb.SelectedItem;
			}

			// Two counts of P03 messages for the chosen range and connection, one with the last
			// argument true and one with it false, fill FTS and FTF.
			fNetSum = db.GetMessageConversionCount(StartDate,EndDate,ConNameIn,Direction,eHL7EventType.P03,true);
			fFileSum = db.GetMessageConversionCount(StartDate,EndDate,ConNameIn,Direction,eHL7EventType.P03,false);

			try
			{
				st = assy.GetManifestResourceStream("HL7.Administration.Reports.InboundSummary.txt");
				if(st == null)
					throw new Exception("Unable to find embedded Report resources.");
				// Each byte becomes one char, so the template is read as single-byte text.
				while((val= st.ReadByte()) != (-1))
				{
					sbSum.Append((char)val);
				}
			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				// The stream is closed whether reading succeeded or not. A missing resource throws
				// before any placeholder is filled.
				if(st != null) st.Close();
			}

			// Replace changes every occurrence, so a placeholder may appear several times in the
			// template.
			sbSum.Replace("<%=TITLE%>", ReportTitle);
			sbSum.Replace("<%=PRACTICENAME%>", PracticeName);
			sbSum.Replace("<%=DATE%>", DateRange);
			sbSum.Replace("<%=CONNECTION%>", ConnectionName);
			sbSum.Replace("<%=FTS%>", fNetSum.ToString());
			sbSum.Replace("<%=FTF%>", fFileSum.ToString());
			ShowReportHTML(sbSum.ToString());
		}

		private void GenerateOutboundSummary()
		{
			Assembly assy = Assembly.GetExecutingAssembly();
			Stream st = null;
			Stream st2 = null;
			int val = 0;

			int Direction = (int)eMessageDirection.Outbound;
			StringBuilder sbSum = new StringBuilder();
			StringBuilder sbBand = new StringBuilder();
			IHL7Data db = DLMain.GetDB();
			int fNetSum = 0;
			int fFileSum = 0;
			int iNetSum = 0;
			int iFileSum = 0;
			int fNetTotal = 0;
			int fFileTotal = 0;
			int aNetTotal = 0;
			int aFileTotal = 0;
			int aNetSum = 0;
			int aFileSum = 0;
			int uNetSum = 0;
			int uFileSum = 0;
			int cNetSum = 0;
			int cFileSum = 0;
			int dNetSum = 0;
			int dFileSum = 0;
			int gNetTotal = 0; //Total query from DB
			int gFileTotal = 0; //Total query from DB

			string ReportTitle = "Outbound Connections";
			string PracticeName = CStateManager.GetStateMgr().PracticeName;
			string ConnectionName = this.ConnectionCb.SelectedItem.ToString();
			DateTime StartDate = this.StartDateDp.Value;
			DateTime EndDate = this.EndDateDp.Value;
			string DateRange = StartDate.ToShortDateString() + " to " + EndDate.ToShortDateString();
			string ConNameIn = "";
			if(this.ConnectionCb.SelectedIndex != 0)
			{
				ConNameIn = (string)ConnectionCb.SelectedItem;
			}

			// Each event type is counted twice: true feeds the placeholders ending in S and false
			// those ending in F. The A04 and A08 rows add into TPS and TPF, so 10 and 4 with true
			// give TPS 14.
			fNetSum = db.GetMessageConversionCount(StartDate,EndDate,ConNameIn,Direction,eHL7EventType.A04,true);
			fFileSum = db.GetMessageConversionCount(StartDate,EndDate,ConNameIn,Direction,eHL7EventType.A04,false);
			iNetSum = db.GetMessageConversionCount(StartDate,EndDate,ConNameIn,Direction,eHL7EventType.A08,true);
			iFileSum = db.GetMessageConversionCount(StartDate,EndDate,ConNameIn,Direction,eHL7EventType.A08,false);
			gNetTotal = fNetSum + iNetSum;
			gFileTotal = fFileSum + iFileSum;

			aNetSum = db.GetMessageConversionCount(StartDate,EndDate,ConNameIn,Direction,eHL7EventType.S12,true);
			aFileSum = db.GetMessageConversionCount(StartDate,EndDate,ConNameIn,Direction,eHL7EventType.S12,false);
			uNetSum = db.GetMessageConversionCount(StartDate,EndDate,ConNameIn,Direction,eHL7EventType.S13,true);
			// The S13 and S14 counts are added together into the U row.
			uNetSum += db.GetMessageConversionCount(StartDate,EndDate,ConNameIn,Direction,eHL7EventType.S14,true);
			uFileSum = db.GetMessageConversionCount(StartDate,EndDate,ConNameIn,Direction,eHL7EventType.S13,false);
			uFileSum += db.GetMessageConversionCount(StartDate,EndDate,ConNameIn,Direction,eHL7EventType.S14,false);
			cNetSum = db.GetMessageConversionCount(StartDate,EndDate,ConNameIn,Direction,eHL7EventType.S15,true);
			cFileSum = db.GetMessageConversionCount(StartDate,EndDate,ConNameIn,Direction,eHL7EventType.S15,false);
			dNetSum = db.GetMessageConversionCount(StartDate,EndDate,ConNameIn,Direction,eHL7EventType.S17,true);
			dFileSum = db.GetMessageConversionCount(StartDate,EndDate,ConNameIn,Direction,eHL7EventType.S17,false);
			// Totals for the second table are S12 + (S13 + S14) + S15 + S17; for example 5, 3, 2
			// and 1 give TAS 11.
			aNetTotal = aNetSum + uNetSum + cNetSum + dNetSum;
			aFileTotal = aFileSum + uFileSum + cFileSum + dFileSum;

			try
			{
				st = assy.GetManifestResourceStream("HL7.Administration.Reports.OutboundSummary.txt");
				// The band template is a repeatable block, filled once for each connection.
				st2 = assy.GetManifestResourceStream("HL7.Administration.Reports.OutboundSummaryBand.txt");

				if(st == null || st2 == null)
					throw new Exception("Unable to find embedded Report resources.");
				while((val= st.ReadByte()) != (-1))
				{
					sbSum.Append((char)val);
				}
				while((val= st2.ReadByte()) != (-1))
				{
					sbBand.Append((char)val);
				}

			}
			catch (Exception)
			{
				throw;
			}
			finally
			{
				if(st != null) st.Close();
				if(st2 != null) st2.Close();
			}

			sbSum.Replace("<%=TITLE%>", ReportTitle);
			sbSum.Replace("<%=PRACTICENAME%>", PracticeName);
			sbSum.Replace("<%=DATE%>", DateRange);
			sbSum.Replace("<%=CONNECTION%>", ConnectionName);
			sbSum.Replace("<%=NPS%>", fNetSum.ToString());
			sbSum.Replace("<%=NPF%>", fFileSum.ToString());
			sbSum.Replace("<%=UPS%>", iNetSum.ToString());
			sbSum.Replace("<%=UPF%>", iFileSum.ToString());
			sbSum.Replace("<%=TPS%>", gNetTotal.ToString());
			sbSum.Replace("<%=TPF%>", gFileTotal.ToString());
			sbSum.Replace("<%=NAS%>", aNetSum.ToString());
			sbSum.Replace("<%=NAF%>", aFileSum.ToString());
			sbSum.Replace("<%=UAS%>", uNetSum.ToString());
			sbSum.Replace("<%=UAF%>", uFileSum.ToString());
			sbSum.Replace("<%=CAS%>", cNetSum.ToString());
			sbSum.Replace("<%=CAF%>", cFileSum.ToString());
			sbSum.Replace("<%=DAS%>", dNetSum.ToString());
			sbSum.Replace("<%=DAF%>", dFileSum.ToString());
			sbSum.Replace("<%=TAS%>", aNetTotal.ToString());
			sbSum.Replace("<%=TAF%>", aFileTotal.ToString());

			// All Connections gives one band per name in cList; a single chosen connection gives
			// one band.
			StringCollection cLst = new StringCollection();
			if(this.ConnectionCb.SelectedIndex == 0)
			{
				foreach(string s in cList)
				{
					cLst.Add(s);
				}
			}
			else
			{
				cLst.Add((string)this.ConnectionCb.SelectedItem);
			}

			StringBuilder sbBands = new StringBuilder();
			foreach(string n in cLst)
			{
				// A fresh copy of the band template for each connection, so earlier replacements
				// do not carry over.
				StringBuilder sbRep = new StringBuilder(sbBand.ToString());
				int gSends = 0;
				int gErrors = 0;
				// Transfer counts for this connection: true feeds TMS and false feeds TE.
				gSends = db.GetMessageTransferCount(StartDate,EndDate,n,true);
				gErrors = db.GetMessageTransferCount(StartDate,EndDate,n,false);
				sbRep.Replace ("<%=CONNECTIONNAME%>", n);
				sbRep.Replace ("<%=TMS%>", gSends.ToString());
				sbRep.Replace ("<%=TE%>", gErrors.ToString());
				sbBands.Append(sbRep.ToString());
			}
			// If cList is empty, the bands text is empty and the placeholder is simply removed.
			sbSum.Replace("<%=REPORTBANDS%>", sbBands.ToString());

			ShowReportHTML(sbSum.ToString());
		}

		private void ShowReportHTML(string html)
		{
			// Every report overwrites this same file, so only the latest report remains.
			string RepPath = Path.Combine(Application.CommonAppDataPath, "Report.htm");

			//Write HTML report to Report.htm in the common application data folder.
			try
			{
				FileInfo fi = new FileInfo(RepPath);
				// The old file is deleted and a new one created, so nothing from an earlier,
				// longer report is left behind.
				if(fi.Exists)
					File.Delete(RepPath);

				FileStream fs = new FileStream(RepPath, FileMode.Create, FileAccess.Write);
				StreamWriter sw = new StreamWriter(fs);
				sw.BaseStream.Seek(0, SeekOrigin.End);
				sw.Write(html);
				sw.Flush();
				sw.Close();
				// DoEvents lets pending window messages run before Process.Start opens the .htm
				// file with the program the shell associates with it.
				Application.DoEvents();
				System.Diagnostics.Process.Start(RepPath);
			}
			catch(Exception x)
			{
				// Any failure while writing or opening is rethrown as an HL7Exception, which
				// ReportBtn_Click catches separately.
				throw new HL7Exception("ShowReportHTML",x);
			}
		}
	}
}
