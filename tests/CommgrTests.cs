/*
 * Tests the administration screens against the SQL Server data layer that DLMain selects. The
 * constructor makes a new practice catalog and a shared catalog named "S" plus that name, and
 * builds the HL7 tables in both. It then points the state manager at them and gives the form
 * manager a new host panel. Each test seeds rows through m_Db, shows a screen with
 * SetHostPanelContent, sets private controls through Field and fires private handlers through
 * Call. It then checks the screen, the state manager's dataset and the rows read back with Stored,
 * with ModalDialogs.Answer dismissing any dialog and returning the texts it saw.
 */
using System;
using System.Collections;
using System.IO;
using Microsoft.Win32;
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
		/// <summary>
		/// The data layer DLMain hands back once SQL Server is chosen. The constructor sets its
		/// practice and shared connection strings, and every seeding call and every read-back in
		/// the tests goes through it.
		/// </summary>
		private IHL7Data m_Db;
		/// <summary>
		/// The catalog name the fixture makes for this test; the shared catalog is the same name
		/// with "S" in front.
		/// </summary>
		private string m_Practice;
		/// <summary>
		/// Taken from GetStateMgr and GetFormMgr rather than built here, so the constructor sets
		/// the practice, the server and the host panel again for each test.
		/// </summary>
		private CStateManager m_State = CStateManager.GetStateMgr();
		private CFormManager m_Forms = CFormManager.GetFormMgr();

		/// <summary>
		/// xUnit builds a new instance for each test, so this setup runs before every test. The
		/// "SqlServer" collection gives them all the same fixture.
		/// </summary>
		public CommgrTests(SqlServerFixture Server)
		{
			// A fresh catalog per test keeps the connections, messages and triggers of one test
			// out of the next.
			m_Practice = Server.NewPracticeCatalog();
			// SetDB must come before GetDB, which returns the layer for the type last set.
			DLMain.SetDB(eDatabaseType.SQLServer);
			m_Db = DLMain.GetDB();
			CLoginInfo p = new CLoginInfo();
			p.Server = Server.DataSource;
			p.Catalog = m_Practice;
			CLoginInfo s = new CLoginInfo();
			s.Server = Server.DataSource;
			s.Catalog = "S" + m_Practice;
			// Both strings are set before any screen runs, so the calls the screens make reach
			// this test's catalogs.
			m_Db.SetPracticeConnectionString(p);
			m_Db.SetSharedDataConnectionString(s);
			m_Db.CreateHL7Tables(p);
			m_Db.CreateSharedHL7Tables(s);
			m_State.PracticeName = m_Practice;
			m_State.ServerName = Server.DataSource;
			// A new, parentless panel. Showing tests a form's Parent, so only screens placed by
			// SetHostPanelContent in this test count as shown.
			m_Forms.SetHostPanel(new Panel());
		}

		/// <summary>
		/// Stores an enabled connection on input port 4444 in this practice and makes it the state
		/// manager's current connection. The value returned is CurrentConnection, which the tests
		/// pass to Stored as the connection's ID.
		/// </summary>
		private int AddConnection(string Name)
		{
			CConnectionInfo ci = new CConnectionInfo();
			ci.ConnectionName = Name;
			ci.Database = m_Practice;
			ci.Server = m_State.ServerName;
			ci.Status = eConnectionStatus.Enabled;
			ci.TargetInputPort = 4444;
			m_Db.CreateConnection(ci);
			// The state manager's list must hold the new row before SetCurrentConnectionByName
			// looks it up by name.
			m_State.RefreshConnections();
			m_State.SetCurrentConnectionByName(Name);
			return m_State.CurrentConnection;
		}

		/// <summary>
		/// Reads a private instance field by reflection and returns the control object itself, so
		/// setting its Text or Checked changes the live screen. A misspelt name gives a null
		/// FieldInfo and a NullReferenceException.
		/// </summary>
		private static T Field<T>(object Target, string Name)
		{
			return (T)Target.GetType().GetField(Name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Target);
		}

		/// <summary>
		/// Reads the connection back from the database rather than from the state manager's
		/// dataset, so the assertions see only what was saved.
		/// </summary>
		private CConnectionInfo Stored(int ID)
		{
			CConnectionInfo ci = null;
			m_Db.GetConnection(ID, ref ci);
			return ci;
		}

		/// <summary>
		/// True when the form sits in its parent's Controls. The tests use it to see which screen
		/// the form manager put in the host panel after a handler ran.
		/// </summary>
		private bool Showing(Form Screen)
		{
			return Screen.Parent != null && Screen.Parent.Controls.Contains(Screen);
		}

		/// <summary>
		/// Invokes a private instance method by name, with Args matched to its parameters. Event
		/// handlers get null sender and arguments here, and any exception they throw comes back
		/// wrapped in TargetInvocationException.
		/// </summary>
		private static object Call(object Target, string Method, params object[] Args)
		{
			return Target.GetType().GetMethod(Method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Target, Args);
		}

		[Fact]
		public void DLMainChoosesTheDataLayerForTheDatabaseType()
		{
			// Each database type should give its own data layer class, and GetDatabaseType should
			// report the last type set.
			DLMain.SetDB(eDatabaseType.Advantage);
			Assert.IsType<CAdvantage>(DLMain.GetDB());
			DLMain.SetDB(eDatabaseType.Pervasive);
			Assert.IsType<CPervasive>(DLMain.GetDB());
			Assert.Equal(eDatabaseType.Pervasive, DLMain.GetDatabaseType());
			// NoValue has no data layer, so SetDB throws HL7Exception.
			Assert.Throws<HL7Exception>(() => DLMain.SetDB(eDatabaseType.NoValue));
			// Sets SQL Server again, so the layer DLMain hands out matches m_Db for anything that
			// asks afterwards.
			DLMain.SetDB(eDatabaseType.SQLServer);
			Assert.IsType<CSqlServer>(DLMain.GetDB());
		}

		[Fact]
		public void ConnectionsListShowsBarsAndTheLicenceServiceRefusesRegistration()
		{
			// The list is refreshed with no connections stored yet, so the first showing has no
			// bars.
			m_State.RefreshConnections();
			// Showing a screen is what moves ApplicationState; this screen maps to ConnectionList.
			m_Forms.SetHostPanelContent(m_Forms.m_ConnectionsFrm);
			Assert.Equal(eApplicationState.ConnectionList, m_State.ApplicationState);

			int id = AddConnection("Lab");
			CMessage m = new CMessage();
			m.Connection = "Lab";
			m.Status = eMessageStatus.TimeoutError;
			m_Db.CreateMessage(m);
			// The list is shown again so its bars are rebuilt from the connection just added.
			m_Forms.SetHostPanelContent(m_Forms.m_ConnectionsFrm);

			// Bars sit one level down, inside the form's child controls; if more than one is
			// found, the last one wins.
			ConnectionBar bar = null;
			foreach (Control c in ((Control)m_Forms.m_ConnectionsFrm).Controls)
				foreach (Control inner in c.Controls)
					if (inner is ConnectionBar)
						bar = (ConnectionBar)inner;
			Assert.Equal("Lab", bar.ConnectionName);
			// The destination text is expected to be fixed, not taken from anything this test
			// stored.
			Assert.Equal("InstantDx", bar.Destination);
			// AddConnection stored the row as Enabled, yet after the list is shown the current row
			// reads Unregistered, because registration was refused.
			Assert.Equal((int)eConnectionStatus.Unregistered, m_State.GetCurrentConnectionRow().Status);

			// Reading the connections straight from the database must still give one row, so the
			// refused registration added none.
			m_State.ReadConnections(m_Practice, m_State.ServerName);
			Assert.Single(m_State.dsConnections.ConnectionTbl.Rows);
		}

		/// <summary>
		/// Finds the first list item whose fourth column, index 3, holds the status name and
		/// returns its Tag, the object ApplyAction works on. Returns null when no item matches.
		/// </summary>
		private static object Row(ListView List, string Status)
		{
			foreach (ListViewItem item in List.Items)
				if (item.SubItems[3].Text == Status)
					return item.Tag;
			return null;
		}

		[Fact]
		public void ErrorManagementListsFailedMessagesAndIgnoresThem()
		{
			// Seeds one failed outbound message (NAKReceived) and one trigger that failed to
			// convert; the error screen is expected to list both.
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

			// Ignore on the message and Retry on the trigger should each take that item off the
			// list.
			Call(m_Forms.m_ErrorManagmentFrm, "ApplyAction", Row(list, "NAKReceived"), DialogResult.Ignore);
			Call(m_Forms.m_ErrorManagmentFrm, "ApplyAction", Row(list, "FailedToConvert"), DialogResult.Retry);
			Assert.Empty(list.Items);
			ArrayList ignored = new ArrayList();
			// With the third argument true, the test expects the ignored message to come back
			// among all outbound failures.
			m_Db.GetMessages(eMessageStatus.AllFailures, eMessageDirection.Outbound, true, ignored);
			Assert.Single(ignored);
			CTrigger read = null;
			m_Db.GetTrigger("FAILEDTRIGGER", ref read);
			// Retry on a trigger is expected to set its status to Reprocess.
			Assert.Equal(eTriggerStatus.Reprocess, read.Status);
		}

		[Fact]
		public void ReportListOpensTheChosenReport()
		{
			m_Forms.SetHostPanelContent(m_Forms.m_ReportLstFrm);
			Assert.Equal(eApplicationState.Reports, m_State.ApplicationState);
			// With null sender and arguments, clicking the inbound link should set the report
			// screen's type and the application state.
			Call(m_Forms.m_ReportLstFrm, "InboundLnk_LinkClicked", null, null);
			Assert.Equal(eReportType.InboundSummary, m_Forms.m_ReportsFrm.ReportType);
			Assert.Equal(eApplicationState.ReportsInbound, m_State.ApplicationState);
		}
	
		[Fact]
		public void NewConnectionIsCheckedThenCreatedAndOpenedForEditing()
		{
			m_State.RefreshConnections();
			// Another practice already uses ID 7654321, so that ID must be refused below as taken.
			CConnectionInfo other = new CConnectionInfo();
			other.ConnectionName = "Elsewhere";
			other.Database = "OTHERPRACTICE";
			other.PracticeID = "7654321";
			m_Db.CreateConnection(other);
			NewConnectFrm frm = m_Forms.m_NewConnectFrm;
			m_Forms.SetHostPanelContent(frm);
			Field<TextBox>(frm, "ConnectionNameEb").Text = "Lab";
			TextBox id = Field<TextBox>(frm, "PracticeIDEb");
			// Each ID is paired with the one message it should raise. "12345678" has 8 digits,
			// "12a4" is not numeric, "" is empty and "7654321" is taken. The one-element array
			// check means exactly one box appears, answered with OK.
			string[] ids = { "12345678", "12a4", "", "7654321" };
			string[] messages = { "Practice ID must be 7 numeric digits or less", "Practice ID must be Numeric", "Please enter a Practice ID",
				"Please enter a unique Practice ID.  This one is already in use by another configured practice." };
			for (int i = 0; i < ids.Length; i++)
			{
				id.Text = ids[i];
				Assert.Equal(new object[] { messages[i] }, ModalDialogs.Answer(DialogResult.OK, () => Call(frm, "OkBtn_Click", null, null)).ToArray());
			}

			// A valid ID of 7 digits creates the connection, makes it current and opens the edit
			// screen.
			id.Text = "1234567";
			Call(frm, "OkBtn_Click", null, null);
			Assert.Equal("Lab", m_State.GetCurrentConnectionName());
			Assert.Equal("1234567", Stored(m_State.CurrentConnection).PracticeID);
			Assert.True(Showing(m_Forms.m_ConEditFrm));
			Assert.Equal(eApplicationState.ConnectionEdit, m_State.ApplicationState);

			// Shown again, the form's OK button starts disabled.
			m_Forms.SetHostPanelContent(frm);
			Assert.False(Field<Button>(frm, "OkBtn").Enabled);
			// "LAB" differs from the stored "Lab" only in case and is still refused as a
			// duplicate.
			Field<TextBox>(frm, "ConnectionNameEb").Text = "LAB";
			Assert.Equal(new object[] { "Connection Name already exists for this practice." }, ModalDialogs.Answer(DialogResult.OK, () => Call(frm, "OkBtn_Click", null, null)).ToArray());
		}

		[Fact]
		public void EditIsSavedByDoneAndRejectedByCancel()
		{
			int id = AddConnection("Lab");
			ConEditFrm frm = m_Forms.m_ConEditFrm;
			m_Forms.SetHostPanelContent(frm);
			// The enum value is used as the combo box index, so the order of the items must follow
			// the enum.
			Field<ComboBox>(frm, "ProtocolCb").SelectedIndex = (int)eTransportType.FILE;
			Field<TextBox>(frm, "ComputerEb").Text = "labhost";
			Field<NumericUpDown>(frm, "SendEveryNb").Value = 3;
			Field<ComboBox>(frm, "SendIntervalCb").SelectedIndex = (int)eSendInterval.EveryXMinutes;
			Field<NumericUpDown>(frm, "ApptWindowNb").Value = 20;
			Field<CheckBox>(frm, "TransmitApptsCb").Checked = true;
			Field<CheckBox>(frm, "RcvMsgsCb").Checked = true;
			// Done should write the edits to the database and return to the connections list.
			Call(frm, "DoneBtn_Click", null, null);

			CConnectionInfo ci = Stored(id);
			Assert.Equal(eTransportType.FILE, ci.TransportType);
			// The Computer box is stored as TargetURL.
			Assert.Equal("labhost", ci.TargetURL);
			Assert.Equal(3, ci.SendInterval);
			Assert.Equal(eSendInterval.EveryXMinutes, ci.SendIntervalType);
			Assert.Equal(20, ci.AppointmentWindow);
			// Checking transmit appointments is expected to add SIU to the types sent, and
			// checking receive messages to add DFT to the types received.
			Assert.True(ci.MessageTypesToSend.Contains("SIU"));
			Assert.True(ci.MessageTypesToReceive.Contains("DFT"));
			Assert.True(Showing(m_Forms.m_ConnectionsFrm));

			m_Forms.SetHostPanelContent(frm);
			Field<ComboBox>(frm, "SendIntervalCb").SelectedIndex = (int)eSendInterval.OncePerDay;
			Field<CheckBox>(frm, "MondayCb").Checked = true;
			Field<TextBox>(frm, "ComputerEb").Text = "otherhost";
			// Cancel must throw away the edits in the state manager's dataset, so neither the row
			// there nor the stored row changes.
			Call(frm, "CancelBtn_Click", null, null);
			Assert.False(m_State.dsConnections.HasChanges());
			Assert.Equal("labhost", m_State.GetCurrentConnectionRow().TargetURL);
			Assert.Equal("labhost", Stored(id).TargetURL);

			m_Forms.SetHostPanelContent(frm);
			Field<ComboBox>(frm, "SendIntervalCb").SelectedIndex = (int)eSendInterval.OncePerDay;
			Field<CheckBox>(frm, "MondayCb").Checked = true;
			Call(frm, "DoneBtn_Click", null, null);
			// Once per day with only Monday checked should store the single day "MON".
			Assert.Equal(new string[] { "MON" }, new ArrayList(Stored(id).SendIntervalDays).ToArray(typeof(string)));
		}

		[Fact]
		public void ConfigureChecksTcpPortsAndStoresFileSettings()
		{
			// An enabled connection in another practice uses output port 6000, so 6000 must be
			// refused below as in use.
			CConnectionInfo busy = new CConnectionInfo();
			busy.ConnectionName = "Elsewhere";
			busy.Database = "OTHERPRACTICE";
			busy.TargetOutputPort = 6000;
			busy.Status = eConnectionStatus.Enabled;
			m_Db.CreateConnection(busy);
			int id = AddConnection("Lab");
			m_Forms.SetHostPanelContent(m_Forms.m_ConEditFrm);
			// ProtocolCb is untouched here, and the configure link is expected to open the TCP
			// screen.
			Call(m_Forms.m_ConEditFrm, "ConfigureLnk_LinkClicked", null, null);
			TcpCfgFrm tcp = m_Forms.m_TcpCfgFrm;
			Assert.True(Showing(tcp));
			TextBox port = Field<TextBox>(tcp, "InPortEb");
			// Each port is paired with the start of the one message it should raise. "80" is below
			// 1025, "abc" is not an integer and "6000" is in use. After each, the TCP screen must
			// stay shown.
			string[] ports = { "80", "abc", "6000" };
			for (int i = 0; i < ports.Length; i++)
			{
				port.Text = ports[i];
				ArrayList shown = ModalDialogs.Answer(DialogResult.OK, () => Call(tcp, "DoneBtn_Click", null, null));
				Assert.StartsWith(new string[] { "Receive Ports must be in the range 1025-65535", "Invalid Value.  Please use a positive Integer.", "The port 6000 is already in use by another active connection:" }[i], (string)shown[0]);
				Assert.True(Showing(tcp));
			}
			port.Text = "6001";
			// 6001 passes, and the input-port box lands in the current row's TargetOutputPort,
			// which so far is only in the dataset.
			Call(tcp, "DoneBtn_Click", null, null);
			Assert.True(Showing(m_Forms.m_ConEditFrm));
			Assert.Equal(6001, m_State.GetCurrentConnectionRow().TargetOutputPort);

			// Switching the transport to FILE makes the same link open the file screen instead.
			Field<ComboBox>(m_Forms.m_ConEditFrm, "ProtocolCb").SelectedIndex = (int)eTransportType.FILE;
			Call(m_Forms.m_ConEditFrm, "ConfigureLnk_LinkClicked", null, null);
			FileCfgFrm file = m_Forms.m_FileCfgFrm;
			Assert.True(Showing(file));
			Field<TextBox>(file, "FilePathEb").Text = "/var/hl7/out";
			Field<TextBox>(file, "FileNameEb").Text = "lab";
			Field<CheckBox>(file, "OverwriteFileCb").Checked = true;
			Field<CheckBox>(file, "EnableAdditNamingCb").Checked = true;
			Field<RadioButton>(file, "SequenceRb").Checked = true;
			Call(file, "DoneBtn_Click", null, null);
			// Only the edit screen's Done writes to the database. The stored row should then hold
			// both the TCP port and the file settings.
			Call(m_Forms.m_ConEditFrm, "DoneBtn_Click", null, null);
			CConnectionInfo ci = Stored(id);
			Assert.Equal(6001, ci.TargetOutputPort);
			Assert.Equal("/var/hl7/out", ci.FilePath);
			Assert.Equal("lab", ci.FileRootName);
			Assert.True(ci.FileOverwrite);
			Assert.Equal(eFileNameQualifier.Sequence, ci.FileNameQualifier);
		}

		/// <summary>
		/// Returns the first ConnectionBar in the connections screen's CenterPnl, or null when
		/// there are none.
		/// </summary>
		private ConnectionBar Bar()
		{
			foreach (Control c in Field<Panel>(m_Forms.m_ConnectionsFrm, "CenterPnl").Controls)
				if (c is ConnectionBar)
					return (ConnectionBar)c;
			return null;
		}

		[Fact]
		public void BarEnablesRegistersAndDeletesWithConfirmation()
		{
			int id = AddConnection("Lab");
			CConnectionInfo ci = Stored(id);
			// The row is stored as Disabled and the list refreshed, so the bar shows "Disabled".
			ci.Status = eConnectionStatus.Disabled;
			m_Db.UpdateConnection(ci);
			m_State.RefreshConnections();
			m_Forms.SetHostPanelContent(m_Forms.m_ConnectionsFrm);
			// The link is fetched once. Its Text is checked again after the click, so the click is
			// expected to update this same label rather than rebuild the bar.
			LinkLabel state = Field<LinkLabel>(Bar(), "StatusLnk");
			Assert.Equal("Disabled", state.Text);
			Call(Bar(), "StatusLnk_LinkClicked", null, null);
			Assert.Equal(eConnectionStatus.Enabled, Stored(id).Status);
			Assert.Equal("Enabled", state.Text);

			m_Forms.SetHostPanelContent(m_Forms.m_ConnectionsFrm);
			// Showing the list again turns the Enabled connection into Unregistered, because
			// registration is refused; clicking "Register" then leaves it Unregistered.
			Assert.Equal(eConnectionStatus.Unregistered, Stored(id).Status);
			Assert.Equal("Register", Field<LinkLabel>(Bar(), "StatusLnk").Text);
			Call(Bar(), "StatusLnk_LinkClicked", null, null);
			Assert.Equal(eConnectionStatus.Unregistered, Stored(id).Status);

			// Cancel on the single confirmation keeps the bar and the row.
			Assert.Single(ModalDialogs.Answer(DialogResult.Cancel, () => Call(Bar(), "DeleteLnk_LinkClicked", null, null)));
			Assert.NotNull(Bar());
			ModalDialogs.Answer(DialogResult.OK, () => Call(Bar(), "DeleteLnk_LinkClicked", null, null));
			Assert.Null(Bar());
			ArrayList left = new ArrayList();
			// GetConnections with this practice and an empty server is expected to find no rows
			// once the delete is confirmed.
			m_Db.GetConnections(m_Practice, "", left);
			Assert.Empty(left);
			bool hint = false;
			// With no bars left, the panel should show a control whose text starts with the
			// no-connections hint.
			foreach (Control c in Field<Panel>(m_Forms.m_ConnectionsFrm, "CenterPnl").Controls)
				hint |= c.Text.StartsWith("There are no connections defined.");
			Assert.True(hint);
		}

		[Fact]
		public void ExitWithUnsavedEditsAsksFirst()
		{
			AddConnection("Lab");
			MainForm main = new MainForm();
			// With nothing pending, exit is allowed and no dialog appears.
			Assert.Empty(ModalDialogs.Answer(DialogResult.Cancel, () => Assert.True((bool)Call(main, "CheckProgramExit"))));
			// Editing a row of the dataset directly leaves a pending change. Cancel on the warning
			// then blocks the exit and OK allows it.
			m_State.GetCurrentConnectionRow().TargetURL = "changed";
			ArrayList shown = ModalDialogs.Answer(DialogResult.Cancel, () => Assert.False((bool)Call(main, "CheckProgramExit")));
			Assert.Equal(new object[] { "You have pending changes.  Are you sure you wish to exit?" }, shown.ToArray());
			ModalDialogs.Answer(DialogResult.OK, () => Assert.True((bool)Call(main, "CheckProgramExit")));
			// Rejects the edit so the pending change does not stay in the state manager's dataset
			// after this test.
			m_State.dsConnections.RejectChanges();
		}
	
		/// <summary>
		/// Stores a message with the given status and transfer time. It keeps the ID CreateMessage
		/// returns, so a later UpdateMessage acts on that row; a success status is used here too.
		/// </summary>
		private CMessage FailedMessage(string Connection, eMessageStatus Status, DateTime Transferred)
		{
			CMessage m = new CMessage();
			m.Connection = Connection;
			m.Status = Status;
			m.xferDate = Transferred;
			m.ID = m_Db.CreateMessage(m);
			return m;
		}

		[Fact]
		public void ErrorsSortByEachColumnAndPickActionGivesTheChoice()
		{
			AddConnection("Lab");
			// The UnableToConnect message is transferred a day after the FileCreationError one.
			FailedMessage("Lab", eMessageStatus.UnableToConnect, new DateTime(2025, 6, 2));
			FailedMessage("Lab", eMessageStatus.FileCreationError, new DateTime(2025, 6, 1));
			m_Forms.SetHostPanelContent(m_Forms.m_ErrorManagmentFrm);
			ListView list = (ListView)m_Forms.m_ErrorManagmentFrm.Controls["ErrorLv"];
			// Mono sorts a list view only once its window exists.
			Assert.NotEqual(IntPtr.Zero, list.Handle);
			// Sorting by column 2 should put the earlier-transferred FileCreationError row first.
			// Sorting by column 3 orders the status names alphabetically, with the same row first.
			Call(m_Forms.m_ErrorManagmentFrm, "ErrorLv_ColumnClick", null, new ColumnClickEventArgs(2));
			Assert.Equal("FileCreationError", list.Items[0].SubItems[3].Text);
			Call(m_Forms.m_ErrorManagmentFrm, "ErrorLv_ColumnClick", null, new ColumnClickEventArgs(3));
			Assert.Equal("FileCreationError", list.Items[0].SubItems[3].Text);
			Assert.Equal("UnableToConnect", list.Items[1].SubItems[3].Text);

			PickActionFrm pick = new PickActionFrm();
			// OK with nothing changed should answer Ignore. With the first radio button of the
			// first child control checked it should answer Retry, and Cancel answers Cancel.
			Call(pick, "OkBtn_Click", null, null);
			Assert.Equal(DialogResult.Ignore, pick.DialogResult);
			pick = new PickActionFrm();
			((RadioButton)pick.Controls[0].Controls[0]).Checked = true;
			Call(pick, "OkBtn_Click", null, null);
			Assert.Equal(DialogResult.Retry, pick.DialogResult);
			pick = new PickActionFrm();
			Call(pick, "CancelBtn_Click", null, null);
			Assert.Equal(DialogResult.Cancel, pick.DialogResult);
		}

		[Fact]
		public void ReportsAreWrittenWithTheCountsOfTheirWindow()
		{
			AddConnection("Lab");
			// An A04 trigger processed successfully, with a successful message for Lab transferred
			// now and linked to it, so the report has one new patient in its window.
			CTrigger t = new CTrigger();
			t.ID = "NEWPATIENT";
			t.EventType = eHL7EventType.A04;
			t.Status = eTriggerStatus.ProcessedSucessfully;
			m_Db.CreateTrigger(t);
			CMessage m = FailedMessage("Lab", eMessageStatus.ProcessedSucessfully, DateTime.Now);
			m.TriggerID = "NEWPATIENT";
			m_Db.UpdateMessage(m, false);
			// The report screen writes its output to Report.htm in the common application-data
			// folder, and the test reads it from there.
			string report = Path.Combine(Application.CommonAppDataPath, "Report.htm");

			m_Forms.SetHostPanelContent(m_Forms.m_ReportLstFrm);
			Call(m_Forms.m_ReportLstFrm, "OutboundLnk_LinkClicked", null, null);
			ReportsFrm frm = m_Forms.m_ReportsFrm;
			Assert.Equal(eApplicationState.ReportsOutbound, m_State.ApplicationState);
			// The window runs from the start of yesterday to an hour from now, so the message sent
			// just now falls inside it.
			Field<DateTimePicker>(frm, "StartDateDp").Value = DateTime.Today.AddDays(-1);
			Field<DateTimePicker>(frm, "EndDateDp").Value = DateTime.Now.AddHours(1);
			ModalDialogs.Answer(DialogResult.OK, () => Call(frm, "ReportBtn_Click", null, null));
			string html = File.ReadAllText(report);
			Assert.Contains("<td>New patients</td><td>1</td><td>0</td>", html);
			Assert.Contains("<td>New appointments</td><td>0</td><td>0</td>", html);
			Assert.Contains("<td>Lab</td><td>1</td><td>0</td>", html);
			Assert.Contains("All Connections", html);

			Field<ComboBox>(frm, "ConnectionCb").SelectedItem = "Lab";
			// Ending the window at the start of yesterday leaves the message out, so the
			// new-patients count drops to 0 with only Lab chosen.
			Field<DateTimePicker>(frm, "EndDateDp").Value = DateTime.Today.AddDays(-1);
			ModalDialogs.Answer(DialogResult.OK, () => Call(frm, "ReportBtn_Click", null, null));
			Assert.Contains("<td>New patients</td><td>0</td><td>0</td>", File.ReadAllText(report));

			// ReportType is set directly and the screen shown again to get the inbound summary.
			frm.ReportType = eReportType.InboundSummary;
			m_Forms.SetHostPanelContent(frm);
			Field<DateTimePicker>(frm, "EndDateDp").Value = DateTime.Now.AddHours(1);
			ModalDialogs.Answer(DialogResult.OK, () => Call(frm, "ReportBtn_Click", null, null));
			Assert.Contains("<td>Financial transactions</td><td>0</td><td>0</td>", File.ReadAllText(report));
		}

		[Fact]
		public void MessengerIsConfiguredRegisteredForAutostartAndItsStatusShown()
		{
			ConfigFrm frm = m_Forms.m_ConfigFrm;
			// A new folder holds a messenger path and a config file with an empty appSettings,
			// which AutoConfigureMessenger fills.
			string dir = TestData.NewFolder();
			string messenger = Path.Combine(dir, "HL7Messaging.exe");
			File.WriteAllText(messenger + ".config", "<configuration><appSettings /></configuration>");
			frm.GetType().GetField("MessengerPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(frm, messenger);
			frm.m_SharedLocation = "HL7Shared";
			frm.m_DatabaseType = eDatabaseType.Pervasive;
			Call(frm, "AutoConfigureMessenger");
			string config = File.ReadAllText(messenger + ".config");
			// The database type is written in capitals, and SharedServer takes m_SharedLocation.
			Assert.Contains("<add key=\"DatabaseType\" value=\"PERVASIVE\" />", config);
			Assert.Contains("<add key=\"SharedServer\" value=\"HL7Shared\" />", config);

			// AddKey writes the messenger's path as value "HL7Messenger" under the current user's
			// Run key, and DeleteKey removes it. The key is opened again after the delete so the
			// read is current.
			Call(frm, "AddKey");
			RegistryKey run = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run");
			Assert.Equal(messenger, run.GetValue("HL7Messenger"));
			Call(frm, "DeleteKey");
			run = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run");
			Assert.Null(run.GetValue("HL7Messenger"));

			CActivityInfo info = new CActivityInfo();
			info.LastUpdateTime = DateTime.Now;
			info.LastLogView = DateTime.Now;
			info.Machine = "FRONTDESK";
			info.AppVersion = "1.0";
			m_Db.SetActivity(info);
			// With an activity row just written, a tick of the timer should name the machine it
			// came from.
			Call(frm, "timer1_Tick", null, null);
			Assert.StartsWith("The Communications Messenger was recently detected running on computer: [FRONTDESK]", Field<Label>(frm, "label2").Text);

			CLoginInfo missing = new CLoginInfo();
			missing.Server = m_State.ServerName;
			// This catalog was never created, so reading activity fails and the label shows the
			// error.
			missing.Catalog = "NOACTIVITY" + m_Practice;
			m_Db.SetSharedDataConnectionString(missing);
			Call(frm, "timer1_Tick", null, null);
			Assert.StartsWith("An error occured: Error retrieving Activity", Field<Label>(frm, "label2").Text);
			// After the failed read, the form's EnableEventHandlers field is still true.
			Assert.True(Field<bool>(frm, "EnableEventHandlers"));
		}

		[Fact]
		public void RefusedSecurityCodeEndsTheStartBeforeConnectionsAreRead()
		{
			// The state is set first so the test can see that LoadSequence leaves it as it was.
			m_State.ApplicationState = eApplicationState.ConnectionList;
			MainForm main = new MainForm();
			// Two dialogs are expected, the override prompt and then the failure. The unchanged
			// state shows the start stopped before the connections were read.
			ArrayList shown = ModalDialogs.Answer(DialogResult.OK, () => Call(main, "LoadSequence"));
			Assert.Equal("Security override", shown[0]);
			Assert.StartsWith("Failed to initialize Database module.\r\n\r\nError: Security Check Failed", (string)shown[1]);
			Assert.Equal(2, shown.Count);
			Assert.Equal(eApplicationState.ConnectionList, m_State.ApplicationState);
		}

		[Fact]
		public void PracticeChoiceKeepsItsSelectionWhenTheDialogIsActivatedAgain()
		{
			PracticeSelect select = new PracticeSelect();
			// Each entry is shown as "server - practice", and the first one is selected when the
			// dialog is activated.
			select.AddString("ws1", "MAIN");
			select.AddString("ws1", "SOUTH");
			Call(select, "PracticeSelect_Activated", null, null);
			Assert.Equal("ws1 - MAIN", select.SelectedText);
			// A choice made by the user must survive the dialog being activated again.
			Field<ListBox>(select, "listBox1").SelectedIndex = 1;
			Call(select, "PracticeSelect_Activated", null, null);
			Assert.Equal("ws1 - SOUTH", select.SelectedText);
		}

		[Fact]
		public void RegistrationKeyIsRefusedAndNotStored()
		{
			KeyEntry entry = new KeyEntry();
			Field<TextBox>(entry, "KeyTb").Text = "KEY-1234";
			// The key is refused with one message.
			ArrayList shown = ModalDialogs.Answer(DialogResult.OK, () => Call(entry, "OkBtn_Click", null, null));
			Assert.Equal(new object[] { "This key has an invalid format." }, shown.ToArray());
			RegistryKey concept = Registry.LocalMachine.OpenSubKey("Software\\Concept");
			// The licence value must still be absent under the LocalMachine key read here, whether
			// or not the key itself exists.
			Assert.Null(concept == null ? null : concept.GetValue("CMLicense"));
		}

		[Fact]
		public void StartWarnsWhenTheMessengerLastRanOverAnHourAgo()
		{
			MainForm main = new MainForm();
			// With no activity row yet, no warning appears.
			Assert.Empty(ModalDialogs.Answer(DialogResult.OK, () => Call(main, "CheckMessagingApplicationActivity")));
			CActivityInfo info = new CActivityInfo();
			// Seventy minutes is past the one-hour limit, so a single warning naming the machine
			// is expected.
			info.LastUpdateTime = DateTime.Now.AddMinutes(-70);
			info.LastLogView = DateTime.Now;
			info.Machine = "FRONTDESK";
			info.AppVersion = "1.0";
			m_Db.SetActivity(info);
			ArrayList shown = ModalDialogs.Answer(DialogResult.OK, () => Call(main, "CheckMessagingApplicationActivity"));
			Assert.Contains("on the following machine: FRONTDESK", (string)Assert.Single(shown));
			// The same info is stored again, after which the test expects no warning.
			m_Db.SetActivity(info);
			Assert.Empty(ModalDialogs.Answer(DialogResult.OK, () => Call(main, "CheckMessagingApplicationActivity")));
		}

		[Fact]
		public void HelpButtonAndF1OpenTheCurrentScreensPage()
		{
			// The viewer is a shell script that appends its first argument to the log. The test
			// relies on the program running the viewer named in MONO_HELP_VIEWER with the page it
			// opens.
			string log = Path.Combine(TestData.NewFolder(), "viewer.log");
			string viewer = log + ".sh";
			File.WriteAllText(viewer, "#!/bin/sh\necho \"$1\" >> " + log + "\n");
			System.Diagnostics.Process.Start("chmod", "+x " + viewer).WaitForExit();
			Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", viewer);
			MainForm main = new MainForm();
			// Only the end of the help file path matters: the page name is expected after
			// "HL7Help.chm::/".
			Field<HelpProvider>(main, "helpProvider1").HelpNamespace = "/opt/commgr/HL7Help.chm";
			Call(main, "smgr_evSetApplicationState", eApplicationState.ConnectionList);
			Call(main, "ShowHelp");
			// The viewer runs as a separate process, so the log is polled up to 50 times at 100
			// ms, about five seconds, until it has the expected line.
			for (int i = 0; i < 50 && (!File.Exists(log) || File.ReadAllLines(log).Length < 1); i++)
				System.Threading.Thread.Sleep(100);
			// Changing the state alone sets the page, so F1 on error management should open the
			// errors page.
			Call(main, "smgr_evSetApplicationState", eApplicationState.ErrorManagement);
			Call(main, "MainForm_KeyDown", null, new KeyEventArgs(Keys.F1));
			for (int i = 0; i < 50 && (!File.Exists(log) || File.ReadAllLines(log).Length < 2); i++)
				System.Threading.Thread.Sleep(100);
			string[] opened = File.ReadAllLines(log);
			Assert.EndsWith("HL7Help.chm::/Connections.htm", opened[0]);
			Assert.EndsWith("HL7Help.chm::/Errors_Window.htm", opened[1]);
		}
	}
}
