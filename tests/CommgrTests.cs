using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using HL7.Administration;
using HL7.Administration.Forms;
using HL7.Administration.UserControls;
using HL7.Common;
using HL7.DataLayer.AdvantageDL;
using HL7.DataLayer.DLMain;
using HL7.DataLayer.PervasiveDL;
using HL7.DataLayer.SqlServerDL;
using Xunit;

namespace HL7.Tests
{
	/// <summary>
	/// Commgr's screens on the SQL Server stand-in, set up as MainForm does after the security
	/// check: the data layer chosen by DLMain, the connections read by the state manager and the
	/// screens shown in the form manager's host panel.
	/// </summary>
	[Collection("SqlServer")]
	public class CommgrTests
	{
		private IHL7Data m_Db;
		private string m_Practice;
		private CStateManager m_State = CStateManager.GetStateMgr();
		private CFormManager m_Forms = CFormManager.GetFormMgr();

		public CommgrTests(SqlServerFixture Server)
		{
			m_Practice = Server.NewPracticeCatalog();
			DLMain.SetDB(eDatabaseType.SQLServer);
			m_Db = DLMain.GetDB();
			CLoginInfo p = new CLoginInfo();
			p.Server = Server.DataSource;
			p.Catalog = m_Practice;
			CLoginInfo s = new CLoginInfo();
			s.Server = Server.DataSource;
			s.Catalog = "S" + m_Practice;
			m_Db.SetPracticeConnectionString(p);
			m_Db.SetSharedDataConnectionString(s);
			m_Db.CreateHL7Tables(p);
			m_Db.CreateSharedHL7Tables(s);
			m_State.PracticeName = m_Practice;
			m_State.ServerName = Server.DataSource;
			m_Forms.SetHostPanel(new Panel());
		}

		private int AddConnection(string Name)
		{
			CConnectionInfo ci = new CConnectionInfo();
			ci.ConnectionName = Name;
			ci.Database = m_Practice;
			ci.Server = m_State.ServerName;
			ci.Status = eConnectionStatus.Enabled;
			m_Db.CreateConnection(ci);
			m_State.RefreshConnections();
			m_State.SetCurrentConnectionByName(Name);
			return m_State.CurrentConnection;
		}

		private static object Call(object Target, string Method, params object[] Args)
		{
			return Target.GetType().GetMethod(Method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Target, Args);
		}

		[Fact]
		public void DLMainChoosesTheDataLayerForTheDatabaseType()
		{
			DLMain.SetDB(eDatabaseType.Advantage);
			Assert.IsType<CAdvantage>(DLMain.GetDB());
			DLMain.SetDB(eDatabaseType.Pervasive);
			Assert.IsType<CPervasive>(DLMain.GetDB());
			Assert.Equal(eDatabaseType.Pervasive, DLMain.GetDatabaseType());
			Assert.Throws<HL7Exception>(() => DLMain.SetDB(eDatabaseType.NoValue));
			DLMain.SetDB(eDatabaseType.SQLServer);
			Assert.IsType<CSqlServer>(DLMain.GetDB());
		}

		[Fact]
		public void ConnectionsListShowsBarsAndTheLicenceServiceRefusesRegistration()
		{
			m_State.RefreshConnections();
			m_Forms.SetHostPanelContent(m_Forms.m_ConnectionsFrm);
			Assert.Equal(eApplicationState.ConnectionList, m_State.ApplicationState);

			int id = AddConnection("Lab");
			CMessage m = new CMessage();
			m.Connection = "Lab";
			m.Status = eMessageStatus.TimeoutError;
			m_Db.CreateMessage(m);
			m_Forms.SetHostPanelContent(m_Forms.m_ConnectionsFrm);

			ConnectionBar bar = null;
			foreach (Control c in ((Control)m_Forms.m_ConnectionsFrm).Controls)
				foreach (Control inner in c.Controls)
					if (inner is ConnectionBar)
						bar = (ConnectionBar)inner;
			Assert.Equal("Lab", bar.ConnectionName);
			Assert.Equal("InstantDx", bar.Destination);
			Assert.Equal((int)eConnectionStatus.Unregistered, m_State.GetCurrentConnectionRow().Status);
		}

		[Fact]
		public void ErrorManagementListsFailedMessagesAndIgnoresThem()
		{
			AddConnection("Lab");
			CMessage m = new CMessage();
			m.Connection = "Lab";
			m.Status = eMessageStatus.NAKReceived;
			m_Db.CreateMessage(m);
			CTrigger t = new CTrigger();
			t.Status = eTriggerStatus.FailedToConvert;
			t.ID = "FAILEDTRIGGER";
			m_Db.CreateTrigger(t);

			m_Forms.SetHostPanelContent(m_Forms.m_ErrorManagmentFrm);
			Assert.Equal(eApplicationState.ErrorManagement, m_State.ApplicationState);
			ListView list = (ListView)m_Forms.m_ErrorManagmentFrm.Controls["ErrorLv"];
			Assert.Equal(2, list.Items.Count);

			Call(m_Forms.m_ErrorManagmentFrm, "ApplyAction", list.Items[0].Tag, DialogResult.Ignore);
			Call(m_Forms.m_ErrorManagmentFrm, "ApplyAction", list.Items[0].Tag, DialogResult.Retry);
			Assert.Empty(list.Items);
			ArrayList ignored = new ArrayList();
			m_Db.GetMessages(eMessageStatus.AllFailures, eMessageDirection.Outbound, true, ignored);
			Assert.Single(ignored);
			CTrigger read = null;
			m_Db.GetTrigger("FAILEDTRIGGER", ref read);
			Assert.Equal(eTriggerStatus.Reprocess, read.Status);
		}

		[Fact]
		public void ReportListOpensTheChosenReport()
		{
			m_Forms.SetHostPanelContent(m_Forms.m_ReportLstFrm);
			Assert.Equal(eApplicationState.Reports, m_State.ApplicationState);
			Call(m_Forms.m_ReportLstFrm, "InboundLnk_LinkClicked", null, null);
			Assert.Equal(eReportType.InboundSummary, m_Forms.m_ReportsFrm.ReportType);
			Assert.Equal(eApplicationState.ReportsInbound, m_State.ApplicationState);
		}
	}
}
