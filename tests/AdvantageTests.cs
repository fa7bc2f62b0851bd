/*
 * Runs CAdvantage against SQLite files that play the practice and shared databases. The
 * constructor makes a new folder, seeds the practice file from a SQL script and leaves the shared
 * file empty. It then points both connection strings at these files and creates the HL7 tables, so
 * every test starts from the same rows. Each test drives one area (connections, triggers,
 * messages, patients, appointments, report counts, activity, posting). It checks results either
 * through CAdvantage itself or by querying the files directly with TestData.Scalar. NewConnection
 * and ReadConnection save and reload connection records for the tests that need them.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using HL7.Common;
using HL7.Common.DataSets;
using HL7.DataLayer.AdvantageDL;
using Xunit;

namespace HL7.Tests
{
	/// <summary>
	/// CAdvantage on the Advantage stand-in, each test on a freshly seeded practice file and an
	/// empty shared file.
	/// </summary>
	public class AdvantageTests
	{
		/// <summary>
		/// Path of the seeded practice file. Tests get the shared file's path by replacing
		/// "practice" with "shared" in it, which works because both files sit in the same new
		/// folder; Replace changes every occurrence, so the folder path itself must not contain
		/// "practice".
		/// </summary>
		private string m_Practice;
		/// <summary>
		/// xUnit builds a new instance of the class for each test, so the connection strings and
		/// the patient-cache setting on this object never carry over between tests.
		/// </summary>
		private CAdvantage m_Db = new CAdvantage();

		public AdvantageTests()
		{
			string dir = TestData.NewFolder();
			m_Practice = TestData.SqliteFile(Path.Combine(dir, "practice.db"), "stubs/practice/advantage-seed.sql");
			// An empty script leaves the shared file with no tables, so CreateSharedHL7Tables must
			// build everything the shared side needs.
			string shared = TestData.SqliteFile(Path.Combine(dir, "shared.db"), "");
			CLoginInfo p = new CLoginInfo();
			p.Server = m_Practice;
			CLoginInfo s = new CLoginInfo();
			s.Server = shared;
			m_Db.SetPracticeConnectionString(p);
			m_Db.SetSharedDataConnectionString(s);
			// Practice tables are created on the seeded file, which already holds the trigger
			// table; the first test shows the same call on the unseeded shared file throws.
			m_Db.CreateHL7Tables(p);
			m_Db.CreateSharedHL7Tables(s);
		}

		/// <summary>
		/// Saves a connection in which only the name, database and output port vary; practice,
		/// server and ID are fixed. That is what the port-conflict test needs: two records that
		/// differ only in database. It sends on MON and FRI and receives DFT.
		/// </summary>
		private CConnectionInfo NewConnection(string Name, string Database, int Port)
		{
			CConnectionInfo ci = new CConnectionInfo();
			ci.ConnectionName = Name;
			ci.PostingName = Name;
			ci.PracticeName = "Springfield Clinic";
			ci.Server = "ADVSERVER";
			ci.Database = Database;
			ci.PracticeID = "1234567";
			ci.TargetOutputPort = Port;
			ci.Status = eConnectionStatus.Enabled;
			ci.SendIntervalDays.Add("MON");
			ci.SendIntervalDays.Add("FRI");
			ci.MessageTypesToReceive.Add("DFT");
			m_Db.CreateConnection(ci);
			return ci;
		}

		/// <summary>
		/// Lists the connections of one database and takes the first; the ArrayList indexer throws
		/// when none match, so callers must have saved one first.
		/// </summary>
		private CConnectionInfo ReadConnection(string Database)
		{
			ArrayList list = new ArrayList();
			m_Db.GetConnections(Database, "", list);
			return (CConnectionInfo)list[0];
		}

		[Fact]
		public void TablesAreCreatedAndPracticeTablesNeedTheTriggerTable()
		{
			Assert.True(m_Db.TestPracticeConnection(null));
			Assert.True(m_Db.TestSharedConnection(null));
			// SQLite's count(*) comes back as a long, hence 0L rather than 0.
			Assert.Equal(0L, TestData.Scalar(m_Practice, "select count(*) from HL7Messages"));
			Assert.Equal("0", TestData.Scalar(m_Practice.Replace("practice", "shared"), "select MajorVersion from HL7Version"));

			CLoginInfo shared = new CLoginInfo();
			shared.Server = m_Practice.Replace("practice", "shared");
			// The shared file has no trigger table, so creating practice tables there fails with
			// this message instead of creating it.
			HL7DBException e = Assert.Throws<HL7DBException>(() => m_Db.CreateHL7Tables(shared));
			Assert.Contains("Trigger table does not exist", e.Message);
		}

		[Fact]
		public void ConnectionIsCreatedReadUpdatedAndDeleted()
		{
			NewConnection("Lab", "PRACTICE1", 5000);
			CConnectionInfo ci = ReadConnection("PRACTICE1");
			Assert.Equal("Lab", ci.ConnectionName);
			// ADT is expected for sending although NewConnection added no send types, so the
			// stored record carries ADT by itself.
			Assert.Equal(new string[] { "MON", "FRI" }, ToArray(ci.SendIntervalDays));
			Assert.Equal(new string[] { "ADT" }, ToArray(ci.MessageTypesToSend));
			Assert.Equal(new string[] { "DFT" }, ToArray(ci.MessageTypesToReceive));
			Assert.True(m_Db.PracticeIDExists("1234567"));
			Assert.False(m_Db.PracticeIDExists("7654321"));

			ci.ConnectionName = "Lab Results";
			ci.FileOverwrite = true;
			m_Db.UpdateConnection(ci);
			CConnectionInfo read = null;
			m_Db.GetConnection(ci.ConnectionID, ref read);
			Assert.Equal("Lab Results", read.ConnectionName);
			Assert.True(read.FileOverwrite);
			// The record's own update time gives false and a time five seconds earlier gives true:
			// the check reports whether the stored update time is later than the one passed.
			Assert.False(m_Db.CheckConnectionUpdated(read.ConnectionID, read.UpdateDt));
			Assert.True(m_Db.CheckConnectionUpdated(read.ConnectionID, read.UpdateDt.AddSeconds(-5)));

			m_Db.DeleteConnection(ci.ConnectionID);
			ArrayList list = new ArrayList();
			// Empty filters list every connection, so an empty list proves the delete removed the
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
			// Same port 5000 on another database counts as a conflict, and the out string names
			// the other connection as "Connection: X, Server: Y, Database: Z".
			Assert.True(m_Db.CheckPortConflicts(other, ref otherServer));
			Assert.Equal("Connection: Lab, Server: ADVSERVER, Database: PRACTICE1", otherServer);

			// Reloaded so the update below writes the stored record with its ID, not the object
			// built by NewConnection.
			other = ReadConnection("PRACTICE2");
			other.TargetOutputPort = 5001;
			Assert.False(m_Db.CheckPortConflicts(other, ref otherServer));
			m_Db.UpdateConnection(other);
			// After PRACTICE2 moves to 5001, no other connection shares port 5000, so PRACTICE1 is
			// clear as well.
			Assert.False(m_Db.CheckPortConflicts(ReadConnection("PRACTICE1"), ref otherServer));
		}

		[Fact]
		public void TriggersAreCreatedReadAndMarkedProcessed()
		{
			CTrigger t = new CTrigger();
			t.EventType = eHL7EventType.S12;
			t.HL7MsgType = eHL7MessageType.SIU;
			t.IntID = 201;
			t.TableType = eTriggerTableType.RepeatingAppointment;
			t.ID = "S12TRIGGER";
			m_Db.CreateTrigger(t);

			ArrayList ready = new ArrayList();
			m_Db.GetTriggers(eTriggerStatus.Ready, ready);
			// The seed holds one ready trigger; with the new S12 trigger, Ready lists two.
			Assert.Equal(2, ready.Count);

			CTrigger s12 = null;
			// The S12 trigger is looked up by IntID, the repeating appointment number 201, not by
			// its string ID.
			m_Db.GetS12Trigger(201, ref s12);
			Assert.Equal("S12TRIGGER", s12.ID);
			m_Db.SetS12RepeatTriggerToProcessed(201);
			m_Db.GetTrigger("S12TRIGGER", ref s12);
			Assert.Equal(eTriggerStatus.ProcessedSucessfully, s12.Status);

			// Besides the status, SetTriggerStatus stamps LastProcessedDt with the current date,
			// which the assertion on the date below checks.
			m_Db.SetTriggerStatus("5E1D2C3B4A5F60718293A4B5C6D7E8F9", eTriggerStatus.ProcessedSucessfully);
			CTrigger seeded = null;
			m_Db.GetTrigger("5E1D2C3B4A5F60718293A4B5C6D7E8F9", ref seeded);
			Assert.Equal(DateTime.Today, seeded.LastProcessedDt.Date);
			ArrayList all = new ArrayList();
			m_Db.GetTriggers(eTriggerStatus.All, all);
			// All lists both triggers whatever their status, while Ready is now empty because both
			// are processed.
			Assert.Equal(2, all.Count);
			ready.Clear();
			m_Db.GetTriggers(eTriggerStatus.Ready, ready);
			Assert.Empty(ready);
		}

		[Fact]
		public void MessagesAreStoredListedAndFailedOnesFound()
		{
			CMessage m = new CMessage();
			m.Connection = "Lab";
			m.TriggerID = "5E1D2C3B4A5F60718293A4B5C6D7E8F9";
			m.MessageData = "MSH|^~\\&|HL7|PRACTICE|||20261213||ADT^A04|1|P|2.3\r";
			m.ID = m_Db.CreateMessage(m);
			// MessageDataID is expected to start with the event taken from the MSH type field:
			// "ADT^A04" gives "A04".
			Assert.StartsWith("A04", m.MessageDataID);

			ArrayList list = new ArrayList();
			m_Db.GetMessages(eMessageStatus.Ready, eMessageDirection.Outbound, false, list);
			CMessage read = (CMessage)Assert.Single(list);
			Assert.Equal(m.ID, read.ID);
			Assert.Equal(m.MessageData, read.MessageData);
			Assert.False(m_Db.HasFailedMessages("Lab"));

			read.Status = eMessageStatus.TCPTransmissionError;
			read.ErrorMsg = "No answer";
			read.MessageData = "MSH|^~\\&|changed\r";
			// UpdateMessage writes status, error text and message data together, as the reread
			// below shows for all three.
			m_Db.UpdateMessage(read, false);
			// TCPTransmissionError counts as a failure for HasFailedMessages and for
			// GetFailedMessagesForConnection.
			Assert.True(m_Db.HasFailedMessages("Lab"));
			list.Clear();
			m_Db.GetFailedMessagesForConnection("Lab", eMessageDirection.Outbound, list);
			CMessage failed = (CMessage)Assert.Single(list);
			Assert.Equal("No answer", failed.ErrorMsg);
			Assert.Equal("MSH|^~\\&|changed\r", failed.MessageData);

			// A value holding a single quote is written twice in a row to show repeated updates
			// keep the text intact.
			failed.CompressedMessageData = "O'Brien";
			m_Db.UpdateMessage(failed, false);
			m_Db.UpdateMessage(failed, false);
			list.Clear();
			m_Db.GetFailedMessagesForConnection("Lab", eMessageDirection.Outbound, list);
			Assert.Equal("O'Brien", ((CMessage)Assert.Single(list)).CompressedMessageData);
		}

		[Fact]
		public void PatientComesWithGuarantorInsuranceAndProviders()
		{
			StringCollection ids = new StringCollection();
			m_Db.GetPatientList(ids);
			// The seed holds exactly two patients.
			Assert.Equal(2, ids.Count);

			Patient ds = new Patient();
			// Case -1 asks for the patient's default case; the seed gives DOEJO000 case 1, two
			// insurers and two providers.
			m_Db.GetPatient("DOEJO000", -1, ds);
			Patient.PatientTblRow p = (Patient.PatientTblRow)ds.PatientTbl.Rows[0];
			Assert.Equal("Doe", p.Last_Name);
			Assert.Equal("M", p.Sex);
			Assert.Equal("(217)555-0101", p.Home_Phone);
			Assert.Equal(1, p.CaseID);
			Assert.Equal("Jane", ((Patient.GuarantorTblRow)ds.GuarantorTbl.Rows[0]).First_Name);
			Assert.Equal(2, ds.InsuranceTbl.Rows.Count);
			Assert.Equal("Blue Shield of Illinois", ((Patient.InsuranceTblRow)ds.InsuranceTbl.Rows[0]).Name);
			Assert.Equal("BC1234567", ((Patient.InsuranceTblRow)ds.InsuranceTbl.Rows[0]).Policy_Number);
			Assert.Equal(2, ds.ProviderTbl.Rows.Count);
			Assert.Equal("Jones", ((Patient.ProviderTblRow)ds.ProviderTbl.Rows[1]).Last_Name);

			HL7DBException e = Assert.Throws<HL7DBException>(() => m_Db.GetPatient("NOBODY00", -1, ds));
			Assert.Contains("Patient not found", e.Message);
		}

		[Fact]
		public void DefaultCaseOptionTakesTheLowestOrHighestCaseNumber()
		{
			// Gives DOEJO000 a second case, 5 with AETNA, next to seeded case 1 with BCBS, so the
			// default-case option has two cases to choose between.
			TestData.Scalar(m_Practice, "INSERT INTO MWCAS ([Chart Number], [Case Number], [Insurance Carrier #1], [Date Modified], [Assigned Provider]) " +
				"VALUES ('DOEJO000', 5, 'AETNA', '2026-06-01', 'DR1')");
			foreach (bool cached in new bool[] { false, true })
			{
				// Each pair is MWOPT Case Default and the expected case: options 0 and 2 pick case
				// 1, the lowest; option 3 picks case 5, the highest.
				foreach (int[] optionAndCase in new int[][] { new int[] { 0, 1 }, new int[] { 2, 1 }, new int[] { 3, 5 } })
				{
					TestData.Scalar(m_Practice, "UPDATE MWOPT SET [Case Default] = " + optionAndCase[0]);
					// The option is written before the cache is switched on, and every pair runs
					// with caching off and on. The cached path must therefore give the same
					// default case.
					m_Db.CachePatientData(cached);
					Patient ds = new Patient();
					m_Db.GetPatient("DOEJO000", -1, ds);
					Patient.PatientTblRow p = (Patient.PatientTblRow)ds.PatientTbl.Rows[0];
					Assert.Equal(optionAndCase[1], p.CaseID);
					Assert.Equal(optionAndCase[1] == 1 ? "BCBS" : "AETNA", p.Primary_Insurance);
					// 6 minus the chosen case is the other one (6 - 1 = 5, 6 - 5 = 1), so this
					// checks that an explicit case number overrides the default.
					m_Db.GetPatient("DOEJO000", 6 - optionAndCase[1], ds);
					Assert.Equal(6 - optionAndCase[1], ((Patient.PatientTblRow)ds.PatientTbl.Rows[0]).CaseID);
					// Switched off at the end of each round so the next round starts uncached.
					m_Db.CachePatientData(false);
				}
			}
		}

		[Fact]
		public void SingleAndRepeatingAppointmentsWithInstances()
		{
			ArrayList ids = new ArrayList();
			m_Db.GetSingleAppointmentList(new DateTime(2026, 12, 14, 8, 0, 0), 1, ids);
			// Only seeded single appointment 101 falls in the requested span from 8:00 on the
			// 14th.
			Assert.Equal(new object[] { 101 }, ids.ToArray());

			Appointment single = new Appointment();
			Assert.True(m_Db.GetSingleAppointment(101, single));
			Appointment.AppointmentTblRow a = (Appointment.AppointmentTblRow)single.AppointmentTbl.Rows[0];
			// Time comes back as a four-digit hour-minute string, "0915".
			Assert.Equal("0915", a.Time);
			Assert.Equal("New patient", a.Reason);
			Assert.Equal("Smith", a.Resource_Last_Name);
			Assert.Equal("CLIN", a.Filler_Contact_Location);
			// Start_Date is the current culture's short date string, so the expected value is
			// formatted the same way.
			Assert.Equal(new DateTime(2026, 12, 14).ToShortDateString(), ((Appointment.InstanceTblRow)single.InstanceTbl.Rows[0]).Start_Date);

			ids.Clear();
			m_Db.GetRepeatingAppointmentList(new DateTime(2026, 12, 14), ids);
			Assert.Equal(new object[] { 201 }, ids.ToArray());
			// Appointment 201 has no end before the test date, so it is not expired.
			Assert.False(m_Db.HasRptAppointmentExpired(201));

			CRepeatInfo window = new CRepeatInfo();
			window.Start = new DateTime(2026, 12, 14);
			// The window runs from the 14th to 23:00 on the 21st, covering both Mondays.
			window.End = new DateTime(2026, 12, 21, 23, 0, 0);
			Appointment repeating = new Appointment();
			Assert.True(m_Db.GetRepeatingAppointment(201, window, repeating));
			Assert.Equal("Follow-up", ((Appointment.AppointmentTblRow)repeating.AppointmentTbl.Rows[0]).Reason);
			// Mondays 14 and 21; Wednesday 16 is an exception.
			Assert.Equal(2, repeating.InstanceTbl.Rows.Count);
			Assert.Equal(new DateTime(2026, 12, 21).ToShortDateString(), ((Appointment.InstanceTblRow)repeating.InstanceTbl.Rows[1]).Start_Date);

			// Repeats that end within the window: weekly on Tuesday the 15th, monthly on the 20th
			// ending the 15th.
			TestData.Scalar(m_Practice, "INSERT INTO OHRPT VALUES (202, '2026-12-01', '2026-12-15', '10:30:00', 15, 'DOEJA000', 'DR1', '', 'FU', '', 'Weekly', 1, 'MoWe', '')");
			TestData.Scalar(m_Practice, "INSERT INTO OHRPT VALUES (203, '2026-11-01', '2026-12-15', '10:30:00', 15, 'DOEJA000', 'DR1', '', 'FU', '', 'Monthly', 1, 'T20', '')");
			repeating = new Appointment();
			Assert.True(m_Db.GetRepeatingAppointment(202, window, repeating));
			// Appointment 202 repeats Monday and Wednesday but ends the 15th, so only Monday the
			// 14th lies in the window; Wednesday the 16th is past the end.
			Assert.Equal(new DateTime(2026, 12, 14).ToShortDateString(), ((Appointment.InstanceTblRow)Assert.Single(repeating.InstanceTbl.Rows)).Start_Date);
			window.End = new DateTime(2026, 12, 31, 23, 0, 0);
			// With the window stretched to the 31st, 203 still yields no instance and the call
			// returns false.
			Assert.False(m_Db.GetRepeatingAppointment(203, window, new Appointment()));
			// A NULL end date means the repeat never ends, so instances exist and the call returns
			// true.
			TestData.Scalar(m_Practice, "INSERT INTO OHRPT VALUES (204, '2026-12-01', NULL, '10:30:00', 15, 'DOEJA000', 'DR1', '', 'FU', '', 'Weekly', 1, 'MoWe', '')");
			Assert.True(m_Db.GetRepeatingAppointment(204, window, new Appointment()));
		}

		[Fact]
		public void ReportCountsFollowStatusDirectionAndWindow()
		{
			CMessage m = new CMessage();
			m.Connection = "Lab";
			m.TriggerID = "5E1D2C3B4A5F60718293A4B5C6D7E8F9";
			m.Status = eMessageStatus.ProcessedSucessfully;
			m.xferDate = DateTime.Now;
			m_Db.CreateMessage(m);
			m_Db.SetTriggerStatus(m.TriggerID, eTriggerStatus.ProcessedSucessfully);
			DateTime from = new DateTime(2026, 12, 10), to = DateTime.Now.AddDays(1);

			// An empty connection name counts every connection; a name that matches nothing gives
			// zero.
			Assert.Equal(1, m_Db.GetMessageTransferCount(from, to, "", true));
			Assert.Equal(1, m_Db.GetMessageTransferCount(from, to, "Lab", true));
			Assert.Equal(0, m_Db.GetMessageTransferCount(from, to, "Other", true));
			// With the last argument false, the processed message is no longer counted.
			Assert.Equal(0, m_Db.GetMessageTransferCount(from, to, "", false));
			Assert.Equal(0, m_Db.GetMessageTransferCount(new DateTime(2026, 12, 11), to, "", true));
			Assert.Equal(1, m_Db.GetMessageConversionCount(from, to, "Lab", 0, eHL7EventType.A04, true));
			Assert.Equal(0, m_Db.GetMessageConversionCount(from, to, "Lab", 0, eHL7EventType.A08, true));

			// The same object is saved again as an inbound message, with MessageDataID cleared
			// first.
			m.MessageDataID = null;
			m.Direction = eMessageDirection.Inbound;
			m_Db.CreateMessage(m);
			Assert.Equal(1, m_Db.GetMessageConversionCount(DateTime.Today, to, "Lab", (int)eMessageDirection.Inbound, eHL7EventType.A04, true));
			Assert.Equal(0, m_Db.GetMessageConversionCount(DateTime.Today, to, "Lab", (int)eMessageDirection.Inbound, eHL7EventType.A04, false));

			m_Db.SetTriggerStatus(m.TriggerID, eTriggerStatus.FailedToConvert);
			// After the trigger is marked FailedToConvert, the count with the last argument false
			// finds the message.
			Assert.Equal(1, m_Db.GetMessageConversionCount(from, to, "Lab", 0, eHL7EventType.A04, false));
		}

		[Fact]
		public void ActivityIsInsertedThenUpdated()
		{
			CActivityInfo info = new CActivityInfo();
			info.LastUpdateTime = DateTime.Now.AddHours(-2);
			info.LastLogView = new DateTime(2026, 12, 1, 8, 0, 0);
			info.Machine = "FRONTDESK";
			info.AppVersion = "1.0";
			m_Db.SetActivity(info);
			CActivityInfo read = new CActivityInfo();
			m_Db.GetActivity(read);
			Assert.Equal("FRONTDESK", read.Machine);
			// LastLogView round-trips exactly as given.
			Assert.Equal(info.LastLogView, read.LastLogView);

			info.Machine = "BACKOFFICE";
			m_Db.SetActivity(info);
			m_Db.GetActivity(read);
			Assert.Equal("BACKOFFICE", read.Machine);
			// Though LastUpdateTime was set two hours back, the stored value is within the last
			// minute, so SetActivity records the current time.
			Assert.True(read.LastUpdateTime > DateTime.Now.AddMinutes(-1));
			// The second SetActivity updated the existing row instead of adding one.
			Assert.Equal(1L, TestData.Scalar(m_Practice.Replace("practice", "shared"), "select count(*) from HL7Activity"));
		}

		[Fact]
		public void TransactionIsPostedBack()
		{
			CHL7PostData post = new CHL7PostData();
			post.szChartNumber = "DOEJO000";
			post.szLastName = "Doe";
			post.szHL7ID = "ORD1";
			post.szTranCode = "99213";
			post.DateFrom = new DateTime(2026, 12, 14);
			post.Units = 1;
			Assert.True(m_Db.PostTransaction(post));
			// The posted transaction code is written to MWUTC under the patient's chart number.
			Assert.Equal("99213", TestData.Scalar(m_Practice, "select TranCode from MWUTC where ChartNumber = 'DOEJO000'"));
		}

		/// <summary>
		/// Copies a StringCollection into an array so Assert.Equal can compare it with a string
		/// array.
		/// </summary>
		private static string[] ToArray(StringCollection c)
		{
			string[] a = new string[c.Count];
			c.CopyTo(a, 0);
			return a;
		}
	}
}
