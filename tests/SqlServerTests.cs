/*
 * Tests CSqlServer against the server started by the shared fixture, and each test runs against
 * catalogs of its own. Because xUnit builds a new instance of the class for every test, the
 * constructor runs once per test. It seeds a fresh practice catalog, picks a new shared catalog
 * name, points CSqlServer at both, and creates the HL7 tables in each. Assertions either read data
 * back through CSqlServer or query the SQLite file behind a catalog directly. The collection
 * attribute makes these tests share one server and run one after another.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using HL7.Common;
using HL7.Common.DataSets;
using HL7.DataLayer.SqlServerDL;
using Xunit;

namespace HL7.Tests
{
	/// <summary>
	/// CSqlServer on the SQL Server stand-in, each test on a freshly seeded practice catalog and an
	/// empty shared catalog.
	/// </summary>
	[Collection("SqlServer")]
	public class SqlServerTests
	{
		/// <summary>
		/// One fixture shared by the whole collection; it supplies the server address and the
		/// folder holding each catalog's .db file.
		/// </summary>
		private SqlServerFixture m_Server;
		private string m_Practice;
		private string m_Shared;
		private CSqlServer m_Db = new CSqlServer();
		/// <summary>
		/// Trigger ID that the tests expect the practice seed to link to repeating appointment 101;
		/// messages created with it are what GetS12MessageData returns for 101.
		/// </summary>
		private const string S12Trigger = "C3D2E4F5A6B7089980716C5D4E3F2011";

		public SqlServerTests(SqlServerFixture Server)
		{
			m_Server = Server;
			// The practice catalog is a copy of the seed, while the shared catalog is only a fresh
			// name until CreateSharedHL7Tables builds its tables.
			m_Practice = Server.NewPracticeCatalog();
			m_Shared = "S" + Guid.NewGuid().ToString("N");
			CLoginInfo p = Login(m_Practice);
			CLoginInfo s = Login(m_Shared);
			// Both connection strings are set before the table-creation calls, and every later
			// CSqlServer call in a test uses these two catalogs.
			m_Db.SetPracticeConnectionString(p);
			m_Db.SetSharedDataConnectionString(s);
			m_Db.CreateHL7Tables(p);
			m_Db.CreateSharedHL7Tables(s);
		}

		private CLoginInfo Login(string Catalog)
		{
			CLoginInfo info = new CLoginInfo();
			info.Server = m_Server.DataSource;
			info.Catalog = Catalog;
			info.User = "Welnenix User";
			info.Pass = "secret";
			return info;
		}

		/// <summary>
		/// Bypasses CSqlServer and reads the catalog's backing file directly; SQLite returns
		/// count(*) as a long, hence the 0L and 1L expectations.
		/// </summary>
		private object Scalar(string Catalog, string Sql)
		{
			return TestData.Scalar(Path.Combine(m_Server.Folder, Catalog + ".db"), Sql);
		}

		/// <summary>
		/// Reads the new connection back, filtered by database name, so the returned object carries
		/// the ConnectionID and UpdateDt set on creation; list[0] is only the right row while each
		/// database name is used once per test.
		/// </summary>
		private CConnectionInfo NewConnection(string Name, string Database, int Port)
		{
			CConnectionInfo ci = new CConnectionInfo();
			ci.ConnectionName = Name;
			ci.PostingName = Name;
			ci.PracticeName = "Riverside Family Clinic";
			ci.Server = "SQLHOST";
			ci.Database = Database;
			ci.PracticeID = "7654321";
			ci.TargetOutputPort = Port;
			ci.Status = eConnectionStatus.Enabled;
			ci.SendIntervalDays.Add("TUE");
			ci.MessageTypesToReceive.Add("DFT");
			m_Db.CreateConnection(ci);
			ArrayList list = new ArrayList();
			m_Db.GetConnections(Database, "", list);
			return (CConnectionInfo)list[0];
		}

		/// <summary>
		/// Every message is attached to connection "Lab", and the ID returned by CreateMessage is
		/// copied back so tests can match it in later reads.
		/// </summary>
		private CMessage NewMessage(string TriggerID, eMessageDirection Direction, eMessageStatus Status)
		{
			CMessage m = new CMessage();
			m.Connection = "Lab";
			m.TriggerID = TriggerID;
			m.Direction = Direction;
			m.Status = Status;
			m.xferDate = DateTime.Now;
			m.AptRepeatDate = new DateTime(2025, 6, 10);
			m.MessageData = "MSH|^~\\&|HL7|PRACTICE|||20250610||SIU^S12|1|P|2.3\r";
			m.ID = m_Db.CreateMessage(m);
			return m;
		}

		[Fact]
		public void TablesAreCreatedInBothCatalogs()
		{
			Assert.True(m_Db.TestPracticeConnection(null));
			Assert.True(m_Db.TestSharedConnection(null));
			Assert.Equal(0L, Scalar(m_Practice, "select count(*) from HL7MessageData"));
			Assert.Equal(0L, Scalar(m_Shared, "select count(*) from HL7Cons"));
			// MajorVersion is compared as the string "0", so the shared table stores it as text.
			Assert.Equal("0", Scalar(m_Shared, "select MajorVersion from HL7Version"));
		}

		[Fact]
		public void ConnectionIsCreatedReadUpdatedAndDeleted()
		{
			CConnectionInfo ci = NewConnection("Lab", "PRACTICE1", 5000);
			Assert.Equal("Lab", ci.ConnectionName);
			Assert.Equal("TUE", ci.SendIntervalDays[0]);
			Assert.Equal("DFT", ci.MessageTypesToReceive[0]);
			Assert.True(m_Db.PracticeIDExists("7654321"));
			Assert.False(m_Db.PracticeIDExists("1111111"));

			ci.ConnectionName = "Lab Results";
			ci.SendAppointments = true;
			m_Db.UpdateConnection(ci);
			CConnectionInfo read = null;
			m_Db.GetConnection(ci.ConnectionID, ref read);
			Assert.Equal("Lab Results", read.ConnectionName);
			Assert.True(read.SendAppointments);
			// False here means nothing changed the connection since the read that produced
			// UpdateDt.
			Assert.False(m_Db.CheckConnectionUpdated(read.ConnectionID, read.UpdateDt));

			m_Db.DeleteConnection(ci.ConnectionID);
			ArrayList list = new ArrayList();
			// Empty filters list every connection, so an empty list shows the delete removed the
			// only one.
			m_Db.GetConnections("", "", list);
			Assert.Empty(list);
		}

		[Fact]
		public void PortConflictsAreFoundOnlyOnAnotherDatabase()
		{
			NewConnection("Lab", "PRACTICE1", 5000);
			CConnectionInfo other = NewConnection("Imaging", "PRACTICE2", 5000);
			string otherServer = "";
			// The same port on a different database counts as a conflict, and the other database
			// is named in otherServer.
			Assert.True(m_Db.CheckPortConflicts(other, ref otherServer));
			Assert.Contains("PRACTICE1", otherServer);
			// Only the in-memory object changes; the check uses the port it is given, not the
			// stored one.
			other.TargetOutputPort = 5001;
			Assert.False(m_Db.CheckPortConflicts(other, ref otherServer));
		}

		[Fact]
		public void TriggersAreCreatedReadAndMarkedProcessed()
		{
			CTrigger t = new CTrigger();
			t.EventType = eHL7EventType.A08;
			t.HL7MsgType = eHL7MessageType.ADT;
			t.CharID = "SMITHMA0";
			m_Db.CreateTrigger(t);
			ArrayList ready = new ArrayList();
			m_Db.GetTriggers(eTriggerStatus.Ready, ready);
			// The seed holds three Ready triggers, so the new one makes four.
			Assert.Equal(4, ready.Count);

			CTrigger s12 = null;
			m_Db.GetS12Trigger(101, ref s12);
			Assert.Equal(S12Trigger, s12.ID);
			m_Db.SetS12RepeatTriggerToProcessed(101);
			m_Db.GetTrigger(S12Trigger, ref s12);
			Assert.Equal(eTriggerStatus.ProcessedSucessfully, s12.Status);

			m_Db.SetTriggerStatus("A1F0C2D3E4B5968778695A4B3C2D1E0F", eTriggerStatus.ProcessedSucessfully);
			CTrigger seeded = null;
			m_Db.GetTrigger("A1F0C2D3E4B5968778695A4B3C2D1E0F", ref seeded);
			// SetTriggerStatus stamps LastProcessedDt with the current date.
			Assert.Equal(DateTime.Today, seeded.LastProcessedDt.Date);
			ready.Clear();
			m_Db.GetTriggers(eTriggerStatus.Ready, ready);
			// Four Ready triggers minus the S12 trigger and the seeded trigger both marked
			// processed leaves two.
			Assert.Equal(2, ready.Count);
		}

		[Fact]
		public void MessagesAreStoredListedAndFailedOnesFound()
		{
			CMessage m = NewMessage(S12Trigger, eMessageDirection.Outbound, eMessageStatus.Ready);
			// The generated MessageDataID begins with the S12 event name.
			Assert.StartsWith("S12", m.MessageDataID);
			ArrayList list = new ArrayList();
			m_Db.GetMessages(eMessageStatus.Ready, eMessageDirection.Outbound, false, list);
			CMessage read = (CMessage)Assert.Single(list);
			Assert.Equal(m.ID, read.ID);
			Assert.Equal(m.MessageData, read.MessageData);
			Assert.False(m_Db.HasFailedMessages("Lab"));

			read.Status = eMessageStatus.NAKReceived;
			read.ErrorMsg = "AE";
			// After the status changes to NAKReceived, the connection counts as having failed
			// messages.
			m_Db.UpdateMessage(read, true);
			Assert.True(m_Db.HasFailedMessages("Lab"));
			list.Clear();
			m_Db.GetFailedMessagesForConnection("Lab", eMessageDirection.Outbound, list);
			Assert.Equal("AE", ((CMessage)Assert.Single(list)).ErrorMsg);
		}

		[Fact]
		public void PatientComesWithGuarantorInsuranceAndProviders()
		{
			StringCollection ids = new StringCollection();
			m_Db.GetPatientList(ids);
			// The seed holds three patients.
			Assert.Equal(3, ids.Count);

			Patient ds = new Patient();
			m_Db.GetPatient("BROWNLI0", -1, ds);
			Patient.PatientTblRow p = (Patient.PatientTblRow)ds.PatientTbl.Rows[0];
			Assert.Equal("Linda", p.First_Name);
			Assert.Equal("F", p.Sex);
			Assert.Equal("(555)555-0133", p.Home_Phone);
			Assert.Equal("Robert", ((Patient.GuarantorTblRow)ds.GuarantorTbl.Rows[0]).First_Name);
			Assert.Equal(2, ds.InsuranceTbl.Rows.Count);
			Assert.Equal("Prairie Mutual Insurance", ((Patient.InsuranceTblRow)ds.InsuranceTbl.Rows[0]).Name);
			Assert.Equal("PM7788001", ((Patient.InsuranceTblRow)ds.InsuranceTbl.Rows[0]).Policy_Number);
			Assert.Equal(2, ds.ProviderTbl.Rows.Count);

			// The same dataset is reused, and row 0 is expected to hold the second patient's
			// guarantor.
			m_Db.GetPatient("SMITHMA0", -1, ds);
			Assert.Equal("John", ((Patient.GuarantorTblRow)ds.GuarantorTbl.Rows[0]).First_Name);

			// An unknown chart number throws rather than returning an empty dataset.
			HL7DBException e = Assert.Throws<HL7DBException>(() => m_Db.GetPatient("NOBODY00", -1, ds));
			Assert.Contains("Patient not found", e.ExceptionText);
		}

		[Fact]
		public void SingleAndRepeatingAppointmentsWithInstancesAndS12Data()
		{
			ArrayList ids = new ArrayList();
			m_Db.GetSingleAppointmentList(new DateTime(2025, 6, 2, 8, 0, 0), 3, ids);
			// From 2025-06-02 08:00 with 3, only seeded appointment 1 is listed.
			Assert.Equal(new object[] { 1 }, ids.ToArray());
			Appointment single = new Appointment();
			Assert.True(m_Db.GetSingleAppointment(1, single));
			Appointment.AppointmentTblRow a = (Appointment.AppointmentTblRow)single.AppointmentTbl.Rows[0];
			Assert.Equal("1030", a.Time);
			Assert.Equal("SMITHJO0", a.Chart_Number);
			Assert.Equal("Carter", a.Resource_Last_Name);

			ids.Clear();
			m_Db.GetRepeatingAppointmentList(new DateTime(2025, 6, 10), ids);
			Assert.Equal(new object[] { 101 }, ids.ToArray());
			Assert.False(m_Db.HasRptAppointmentExpired(101));
			// Seeded repeating appointment 102 has expired, while 101 has not.
			Assert.True(m_Db.HasRptAppointmentExpired(102));
			CRepeatInfo window = new CRepeatInfo();
			window.Start = new DateTime(2025, 6, 1);
			window.End = new DateTime(2025, 6, 30, 23, 0, 0);
			Appointment repeating = new Appointment();
			Assert.True(m_Db.GetRepeatingAppointment(101, window, repeating));
			Assert.Equal(4, repeating.InstanceTbl.Rows.Count);
			// Start_Date is a string in the current culture's short date format, so the expected
			// value is formatted the same way.
			Assert.Equal(new DateTime(2025, 6, 3).ToShortDateString(), ((Appointment.InstanceTblRow)repeating.InstanceTbl.Rows[0]).Start_Date);

			CMessage m = NewMessage(S12Trigger, eMessageDirection.Outbound, eMessageStatus.ProcessedSucessfully);
			ArrayList data = new ArrayList();
			m_Db.GetS12MessageData(101, "Lab", data);
			CMessage s12 = (CMessage)Assert.Single(data);
			Assert.Equal(m.MessageData, s12.MessageData);
			// The AptRepeatDate set by NewMessage comes back with the S12 data.
			Assert.Equal(new DateTime(2025, 6, 10), s12.AptRepeatDate);
		}

		[Fact]
		public void ReportCountsFollowStatusDirectionAndWindow()
		{
			NewMessage(S12Trigger, eMessageDirection.Outbound, eMessageStatus.ProcessedSucessfully);
			NewMessage(S12Trigger, eMessageDirection.Inbound, eMessageStatus.ProcessedSucessfully);
			m_Db.SetTriggerStatus(S12Trigger, eTriggerStatus.ProcessedSucessfully);
			// The window starts at 2025-05-30 12:00 and ends a day after now, so both new messages
			// fall inside it.
			DateTime from = new DateTime(2025, 5, 30, 12, 0, 0), to = DateTime.Now.AddDays(1);

			Assert.Equal(1, m_Db.GetMessageTransferCount(from, to, "Lab", true));
			Assert.Equal(0, m_Db.GetMessageTransferCount(from, to, "Lab", false));
			// Moving the window start to 2025-05-31 with no connection filter drops the expected
			// transfer count to zero.
			Assert.Equal(0, m_Db.GetMessageTransferCount(new DateTime(2025, 5, 31), to, "", true));
			Assert.Equal(1, m_Db.GetMessageConversionCount(from, to, "", 0, eHL7EventType.S12, true));
			Assert.Equal(0, m_Db.GetMessageConversionCount(from, to, "", 0, eHL7EventType.A04, true));
			Assert.Equal(1, m_Db.GetMessageConversionCount(DateTime.Today, to, "Lab", 1, eHL7EventType.P03, true));
		}

		[Fact]
		public void ActivityIsInsertedThenUpdated()
		{
			CActivityInfo info = new CActivityInfo();
			info.LastUpdateTime = DateTime.Now.AddHours(-2);
			info.LastLogView = new DateTime(2025, 6, 1, 8, 0, 0);
			info.Machine = "FRONTDESK";
			info.AppVersion = "1.0";
			m_Db.SetActivity(info);
			CActivityInfo read = new CActivityInfo();
			m_Db.GetActivity(read);
			Assert.Equal("FRONTDESK", read.Machine);
			info.Machine = "BACKOFFICE";
			m_Db.SetActivity(info);
			m_Db.GetActivity(read);
			Assert.Equal("BACKOFFICE", read.Machine);
			// The second SetActivity updates the existing row instead of adding one.
			Assert.Equal(1L, Scalar(m_Shared, "select count(*) from HL7Activity"));
		}

		[Fact]
		public void TransactionIsPostedBack()
		{
			CHL7PostData post = new CHL7PostData();
			post.szChartNumber = "SMITHJO0";
			post.szLastName = "Smith";
			post.szHL7ID = "ORD1";
			post.szTranCode = "99213";
			post.DateFrom = new DateTime(2025, 6, 2);
			post.Units = 1;
			Assert.True(m_Db.PostTransaction(post));
			// The posted line is checked straight in the practice catalog's Pending Transaction
			// table.
			Assert.Equal("99213", Scalar(m_Practice, "select [Transaction Code] from [Pending Transaction] where [Chart Number] = 'SMITHJO0'"));
		}
	}
}
