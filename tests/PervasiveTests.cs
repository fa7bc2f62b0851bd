/*
 * Exercises the Pervasive data layer over ODBC against SQLite files. The constructor deletes the
 * two database files, seeds the practice database and creates the HL7 tables, and Dispose deletes
 * the files after the test. Tests call CPervasive methods, then check the results by reading back
 * through it or through raw SQL run by Sql. Helpers build connection and message objects with
 * fixed values, and the expected results depend on them.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data.Odbc;
using System.IO;
using HL7.Common;
using HL7.Common.DataSets;
using HL7.DataLayer.PervasiveDL;
using Xunit;

namespace HL7.Tests
{
	/// <summary>
	/// Each test gets a practice DSN seeded from stubs/practice/pervasive-seed.sql and an empty
	/// shared DSN, both SQLite files named in a temporary odbc.ini (ODBCINI), with the HL7 tables
	/// made by the data layer. unixODBC does not follow a changed ODBCINI within a process, so the
	/// ini and the file names stay the same for the whole run and each test makes the files anew.
	/// </summary>
	public class PervasiveTests : IDisposable
	{
		/// <summary>
		/// The folder name includes the process ID, so two runs at once do not share database
		/// files.
		/// </summary>
		private static readonly string s_Dir = Path.Combine(Path.GetTempPath(), "hl7pv" + System.Diagnostics.Process.GetCurrentProcess().Id);
		private readonly CPervasive m_Db = new CPervasive();
		private readonly CLoginInfo m_Practice = new CLoginInfo();
		private readonly CLoginInfo m_Shared = new CLoginInfo();

		public PervasiveTests()
		{
			Directory.CreateDirectory(s_Dir);
			// Logging goes to the same temporary folder.
			HL7Logging.StartupPath = s_Dir;
			HL7Logging.LogPath = s_Dir;
			string ini = Path.Combine(s_Dir, "odbc.ini");
			// The ini names two SQLite DSNs, the practice file and the shared file, and both stay
			// the same for the whole run.
			File.WriteAllText(ini, "[PvPractice]\nDriver=SQLite3\nDatabase=" + s_Dir + "/practice.db\n\n" +
				"[PvShared]\nDriver=SQLite3\nDatabase=" + s_Dir + "/shared.db\n");
			Environment.SetEnvironmentVariable("ODBCINI", ini);
			// Clears files left by an earlier test; File.Delete does nothing when a file is
			// missing.
			Dispose();

			string seed = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pervasive-seed.sql"));
			// Statements are split on ';', so the seed must not contain ';' inside a literal.
			// Blank pieces, such as the one after the last ';', are skipped.
			foreach (string statement in seed.Split(';'))
			{
				if (statement.Trim() != "")
					Sql("PvPractice", statement);
			}

			m_Practice.Server = "PvPractice";
			// Only the practice login carries a user and password; the shared login is just the
			// DSN.
			m_Practice.User = "HL7User";
			m_Practice.Pass = "secret";
			m_Shared.Server = "PvShared";
			m_Db.SetPracticeConnectionString(m_Practice);
			m_Db.SetSharedDataConnectionString(m_Shared);
			m_Db.CreateHL7Tables(m_Practice);
			m_Db.CreateSharedHL7Tables(m_Shared);
		}

		public void Dispose()
		{
			File.Delete(Path.Combine(s_Dir, "practice.db"));
			File.Delete(Path.Combine(s_Dir, "shared.db"));
		}

		/// <summary>
		/// Opens a new connection for each call and returns ExecuteScalar's result: the first
		/// column of the first row, or null. Also used for UPDATE statements, whose result the
		/// callers ignore.
		/// </summary>
		private static object Sql(string Dsn, string Text)
		{
			using (OdbcConnection con = new OdbcConnection("DSN=" + Dsn))
			{
				con.Open();
				return new OdbcCommand(Text, con).ExecuteScalar();
			}
		}

		/// <summary>
		/// An enabled "Lab" connection on the given output port and database, sending on Monday and
		/// Wednesday and receiving ORU.
		/// </summary>
		private static CConnectionInfo Connection(string Database, int Port)
		{
			CConnectionInfo ci = new CConnectionInfo();
			ci.PracticeName = "Springfield Clinic";
			ci.Server = "PvPractice";
			ci.Database = Database;
			ci.ConnectionName = "Lab";
			ci.PracticeID = "77";
			ci.TargetOutputPort = Port;
			ci.Status = eConnectionStatus.Enabled;
			ci.SendIntervalDays.Add("MON");
			ci.SendIntervalDays.Add("WED");
			ci.MessageTypesToReceive.Add("ORU");
			return ci;
		}

		private static CMessage Message(string Connection, string TriggerID, eMessageStatus Status)
		{
			CMessage m = new CMessage();
			m.MessageData = "MSH|^~\\&|HL7|PRACTICE|LAB|LAB|20240115||ADT^A04|1|P|2.3\rPID|1||P1001";
			m.Connection = Connection;
			m.TriggerID = TriggerID;
			m.Status = Status;
			// Stamped now, so the message falls in windows that run from today into the next
			// minute.
			m.xferDate = DateTime.Now;
			return m;
		}

		private CConnectionInfo ReadConnection(int ID)
		{
			CConnectionInfo ci = null;
			m_Db.GetConnection(ID, ref ci);
			return ci;
		}

		[Fact]
		public void TablesAreCreatedOnceAndKeepTheirRows()
		{
			// sqlite_master lists the tables, so two practice tables and three shared ones must
			// exist after the constructor.
			Assert.Equal(2, Convert.ToInt32(Sql("PvPractice", "SELECT COUNT(*) FROM sqlite_master WHERE name IN ('HL7Messages', 'HL7MessageData')")));
			Assert.Equal(3, Convert.ToInt32(Sql("PvShared", "SELECT COUNT(*) FROM sqlite_master WHERE name IN ('HL7Cons', 'HL7Activity', 'HL7Version')")));
			m_Db.CreateMessage(Message("Lab", "T0001", eMessageStatus.Ready));
			m_Db.CreateConnection(Connection("Practice1", 5000));

			// Creating the tables a second time must keep the rows already stored.
			m_Db.CreateHL7Tables(m_Practice);
			m_Db.CreateSharedHL7Tables(m_Shared);

			Assert.Equal(1, Convert.ToInt32(Sql("PvPractice", "SELECT COUNT(*) FROM HL7Messages")));
			Assert.Equal(1, Convert.ToInt32(Sql("PvShared", "SELECT COUNT(*) FROM HL7Cons")));
		}

		[Fact]
		public void ConnectionsAreCreatedReadUpdatedAndDeleted()
		{
			m_Db.CreateConnection(Connection("Practice1", 5000));
			ArrayList list = new ArrayList();
			m_Db.GetConnections("Practice1", "PvPractice", list);
			CConnectionInfo ci = ReadConnection(((CConnectionInfo)Assert.Single(list)).ConnectionID);
			Assert.Equal("Springfield Clinic", ci.PracticeName);
			Assert.Equal(5000, ci.TargetOutputPort);
			Assert.Equal(new string[] {"MON", "WED"}, new ArrayList(ci.SendIntervalDays).ToArray());
			// ADT is never set, yet it is the one type expected to be sent.
			Assert.Equal(new string[] {"ADT"}, new ArrayList(ci.MessageTypesToSend).ToArray());
			Assert.Equal(new string[] {"ORU"}, new ArrayList(ci.MessageTypesToReceive).ToArray());
			Assert.False(ci.IsSynchronized);
			Assert.True(m_Db.PracticeIDExists("77"));
			Assert.False(m_Db.PracticeIDExists("78"));
			// With the UpdateDt just read, no change is reported; after the update, the older
			// UpdateDt is reported as changed.
			Assert.False(m_Db.CheckConnectionUpdated(ci.ConnectionID, ci.UpdateDt));

			ci.ConnectionName = "Lab 2";
			ci.TargetOutputPort = 5001;
			m_Db.UpdateConnection(ci);
			CConnectionInfo updated = ReadConnection(ci.ConnectionID);
			Assert.Equal("Lab 2", updated.ConnectionName);
			Assert.Equal(5001, updated.TargetOutputPort);
			Assert.True(m_Db.CheckConnectionUpdated(ci.ConnectionID, ci.UpdateDt));

			m_Db.DeleteConnection(ci.ConnectionID);
			list.Clear();
			// Empty database and server arguments are expected to find the stored connection no
			// longer there.
			m_Db.GetConnections("", "", list);
			Assert.Empty(list);
		}

		[Fact]
		public void PortConflictsAreWithEnabledTcpConnectionsOfOtherDatabases()
		{
			m_Db.CreateConnection(Connection("Practice1", 5000));
			string other = "";
			// A clash is reported only with an enabled connection of another database; the other
			// connection is described in the ref string.
			Assert.True(m_Db.CheckPortConflicts(Connection("Practice2", 5000), ref other));
			Assert.Equal("Connection: Lab, Server: PvPractice, Database: Practice1", other);
			Assert.False(m_Db.CheckPortConflicts(Connection("Practice2", 5001), ref other));
			// The same database on the same port is not a conflict, and neither is a disabled
			// connection.
			Assert.False(m_Db.CheckPortConflicts(Connection("Practice1", 5000), ref other));

			CConnectionInfo disabled = Connection("Practice3", 6000);
			disabled.Status = eConnectionStatus.Disabled;
			m_Db.CreateConnection(disabled);
			Assert.False(m_Db.CheckPortConflicts(Connection("Practice2", 6000), ref other));
		}

		[Fact]
		public void TriggersAreReadCreatedAndUpdated()
		{
			ArrayList ready = new ArrayList();
			m_Db.GetTriggers(eTriggerStatus.Ready, ready);
			// T0001 comes from the seed file and is the only trigger in the Ready state.
			CTrigger seeded = (CTrigger)Assert.Single(ready);
			Assert.Equal("T0001", seeded.ID);
			Assert.Equal("P1001", seeded.CharID);
			Assert.Equal(eHL7EventType.A04, seeded.EventType);
			Assert.Equal(new DateTime(2024, 1, 15, 9, 30, 0), seeded.CreateDt);

			m_Db.SetTriggerStatus("T0001", eTriggerStatus.ProcessedSucessfully);
			CTrigger read = null;
			m_Db.GetTrigger("T0001", ref read);
			Assert.Equal(eTriggerStatus.ProcessedSucessfully, read.Status);
			// SetTriggerStatus stamps LastProcessedDt with the current time, while UpdateTrigger
			// below leaves it at MinValue.
			Assert.True(read.LastProcessedDt > DateTime.Now.AddMinutes(-1));

			CTrigger created = new CTrigger();
			created.ID = "T0003";
			created.CharID = "P1002";
			created.ErrorMsg = null;
			m_Db.CreateTrigger(created);
			created.Status = eTriggerStatus.FailedToConvert;
			created.ErrorMsg = "no such patient";
			m_Db.UpdateTrigger(created);
			m_Db.GetTrigger("T0003", ref read);
			Assert.Equal(eTriggerStatus.FailedToConvert, read.Status);
			Assert.Equal("no such patient", read.ErrorMsg);
			Assert.Equal(DateTime.MinValue, read.LastProcessedDt);
		}

		[Fact]
		public void S12TriggerIsFoundByAppointmentAndMarkedProcessed()
		{
			CTrigger s12 = new CTrigger();
			s12.HL7MsgType = eHL7MessageType.SIU;
			s12.EventType = eHL7EventType.S12;
			s12.IntID = 501;
			s12.TableType = eTriggerTableType.RepeatingAppointment;
			// No ID is set; the stored trigger is expected to get one of 32 characters.
			m_Db.CreateTrigger(s12);

			CTrigger found = null;
			m_Db.GetS12Trigger(501, ref found);
			Assert.Equal(32, found.ID.Length);
			// Once marked processed, the appointment's S12 trigger is no longer found and the ref
			// comes back null.
			m_Db.SetS12RepeatTriggerToProcessed(501);
			CTrigger after = null;
			m_Db.GetS12Trigger(501, ref after);
			Assert.Null(after);
		}

		[Fact]
		public void MessagesAreStoredAndReadBack()
		{
			CMessage m = Message("Lab", "T0001", eMessageStatus.Ready);
			int id = m_Db.CreateMessage(m);
			ArrayList ready = new ArrayList();
			m_Db.GetMessages(eMessageStatus.Ready, eMessageDirection.Outbound, false, ready);
			CMessage read = (CMessage)Assert.Single(ready);
			Assert.Equal(id, read.ID);
			// The data ID is expected to start with the event type of the message, A04.
			Assert.StartsWith("A04", read.MessageDataID);
			Assert.Equal(m.MessageData, read.MessageData);
			Assert.Equal("T0001", read.TriggerID);

			read.MessageData = "MSH|changed";
			read.Status = eMessageStatus.ProcessedSucessfully;
			read.xferCount = 1;
			m_Db.UpdateMessage(read, false);
			ArrayList done = new ArrayList();
			m_Db.GetMessages(eMessageStatus.ProcessedSucessfully, eMessageDirection.Outbound, false, done);
			Assert.Equal("MSH|changed", ((CMessage)Assert.Single(done)).MessageData);
			Assert.Equal(1, ((CMessage)done[0]).xferCount);

			// Two messages go in at once; with the first one now processed, exactly these two are
			// Ready.
			m_Db.CreateBigAssMessage(new ArrayList {Message("Lab", "T0001", eMessageStatus.Ready), Message("Lab", "T0002", eMessageStatus.Ready)});
			ready.Clear();
			m_Db.GetMessages(eMessageStatus.Ready, eMessageDirection.Outbound, false, ready);
			Assert.Equal(2, ready.Count);
		}

		[Fact]
		public void FailedMessagesAreFoundPerConnection()
		{
			CMessage failed = Message("Lab", "T0001", eMessageStatus.NAKReceived);
			failed.ID = m_Db.CreateMessage(failed);
			m_Db.CreateMessage(Message("Other", "T0001", eMessageStatus.Ready));
			// Failures on "Other" must not count for Lab.
			m_Db.CreateMessage(Message("Other", "T0001", eMessageStatus.TimeoutError));

			Assert.True(m_Db.HasFailedMessages("Lab"));
			ArrayList list = new ArrayList();
			m_Db.GetFailedMessagesForConnection("Lab", eMessageDirection.Outbound, list);
			Assert.Equal(eMessageStatus.NAKReceived, ((CMessage)Assert.Single(list)).Status);

			failed.Status = eMessageStatus.Ready;
			// Setting the message back to Ready clears Lab's failure.
			m_Db.UpdateMessage(failed, true);
			Assert.False(m_Db.HasFailedMessages("Lab"));
		}

		[Fact]
		public void PatientComesWithGuarantorInsuranceAndProviders()
		{
			Patient ds = new Patient();
			// -1 is passed as the second argument. The seeded patient should come back with one
			// guarantor, two providers and two insurance rows.
			m_Db.GetPatient("P1001", -1, ds);

			Patient.PatientTblRow p = (Patient.PatientTblRow)Assert.Single(ds.PatientTbl.Rows);
			Assert.Equal("Jane", p.First_Name);
			Assert.Equal("F", p.Sex);
			Assert.Equal(new DateTime(1985, 6, 15), p.Birth_Date);
			Assert.Equal("(217)555-0100", p.Home_Phone);
			Assert.Equal("BC01", p.Primary_Insurance);
			Assert.Equal("MC01", p.Secondary_Insurance);
			Assert.Equal("", p.Tertiary_Insurance);

			Patient.GuarantorTblRow g = (Patient.GuarantorTblRow)Assert.Single(ds.GuarantorTbl.Rows);
			Assert.Equal("Richard", g.First_Name);
			Assert.Equal("M", g.Sex);

			Assert.Equal(new[] {"DR1", "RF1"}, new[] {((Patient.ProviderTblRow)ds.ProviderTbl.Rows[0]).ProviderID, ((Patient.ProviderTblRow)ds.ProviderTbl.Rows[1]).ProviderID});
			Assert.Equal("Jones", ((Patient.ProviderTblRow)ds.ProviderTbl.Rows[1]).Last_Name);

			Patient.InsuranceTblRow ins = (Patient.InsuranceTblRow)ds.InsuranceTbl.Rows[0];
			Assert.Equal(2, ds.InsuranceTbl.Rows.Count);
			Assert.Equal("Blue Plan", ins.Name);
			Assert.Equal("POL123", ins.Policy_Number);
			Assert.Equal("Doe", ins.Insured_Last_Name);

			StringCollection ids = new StringCollection();
			m_Db.GetPatientList(ids);
			Assert.Equal(new[] {"P1001", "P1002"}, new ArrayList(ids).ToArray());

			// NULL columns are expected to come back as empty strings, not to fail the read.
			Sql("PvPractice", "UPDATE LBPLAN SET PlanStreetAddress2 = NULL, ContactName = NULL WHERE PlanCode = 'BC01'");
			Sql("PvPractice", "UPDATE LBPROVDR SET MiddleName = NULL WHERE ProviderCode = 'DR1'");
			Sql("PvPractice", "UPDATE MSPATINS SET GroupNumber = NULL WHERE SubmissionOrder = 2");
			m_Db.GetPatient("P1001", -1, ds);
			Assert.Equal("", ((Patient.InsuranceTblRow)ds.InsuranceTbl.Rows[0]).Contact);
			Assert.Equal("", ((Patient.InsuranceTblRow)ds.InsuranceTbl.Rows[1]).Group_Number);
			Assert.Equal("Smith", ((Patient.ProviderTblRow)ds.ProviderTbl.Rows[0]).Last_Name);
		}

		[Fact]
		public void CachedPatientReadsMatchTheDatabase()
		{
			Sql("PvPractice", "UPDATE LBPLAN SET ContactName = NULL WHERE PlanCode = 'MC01'");
			// The finally block turns caching off even if GetPatient throws; the cached read must
			// give the same values as a direct one, NULL included.
			m_Db.CachePatientData(true);
			Patient ds = new Patient();
			try
			{
				m_Db.GetPatient("P1001", -1, ds);
			}
			finally
			{
				m_Db.CachePatientData(false);
			}
			Patient.PatientTblRow p = (Patient.PatientTblRow)Assert.Single(ds.PatientTbl.Rows);
			Assert.Equal("Jane", p.First_Name);
			Assert.Equal("BC01", p.Primary_Insurance);
			Assert.Equal("MC01", p.Secondary_Insurance);
			Assert.Equal("Richard", ((Patient.GuarantorTblRow)Assert.Single(ds.GuarantorTbl.Rows)).First_Name);
			Assert.Equal("Medicare", ((Patient.InsuranceTblRow)ds.InsuranceTbl.Rows[1]).Name);
			Assert.Equal("", ((Patient.InsuranceTblRow)ds.InsuranceTbl.Rows[1]).Contact);
		}

		[Fact]
		public void MissingPatientThrows()
		{
			HL7DBException e = Assert.Throws<HL7DBException>(() => m_Db.GetPatient("P9999", -1, new Patient()));
			// The not-found message is carried by the inner exception of the HL7DBException.
			Assert.Equal("Patient not found. ID: P9999", e.InnerException.Message);
		}

		[Fact]
		public void ReportCountsFollowStatusAndDirection()
		{
			CTrigger t = new CTrigger();
			t.ID = "TR1";
			t.Status = eTriggerStatus.ProcessedSucessfully;
			m_Db.CreateTrigger(t);
			m_Db.CreateMessage(Message("Lab", "TR1", eMessageStatus.ProcessedSucessfully));
			m_Db.CreateMessage(Message("Lab", "TR1", eMessageStatus.NAKReceived));
			m_Db.CreateMessage(Message("Other", "T0001", eMessageStatus.ProcessedSucessfully));
			CTrigger ready = new CTrigger();
			ready.ID = "TR2";
			m_Db.CreateTrigger(ready);
			m_Db.CreateMessage(Message("Lab", "TR2", eMessageStatus.Ready));
			CMessage inbound = Message("Lab", "TR1", eMessageStatus.ProcessedSucessfully);
			inbound.Direction = eMessageDirection.Inbound;
			m_Db.CreateMessage(inbound);
			// The window runs from midnight today to a minute from now, so every message made here
			// is inside it; the windows some days back or ahead count 0.
			DateTime from = DateTime.Today, to = DateTime.Now.AddMinutes(1);

			Assert.Equal(1, m_Db.GetMessageTransferCount(from, to, "Lab", true));
			Assert.Equal(1, m_Db.GetMessageTransferCount(from, to, "Lab", false));
			Assert.Equal(0, m_Db.GetMessageTransferCount(from.AddDays(-5), from.AddDays(-2), "", true));
			Assert.Equal(0, m_Db.GetMessageTransferCount(from.AddDays(1), from.AddDays(2), "", true));
			Assert.Equal(2, m_Db.GetMessageConversionCount(from, to, "Lab", 0, eHL7EventType.A04, true));
			Assert.Equal(0, m_Db.GetMessageConversionCount(from, to, "Lab", 0, eHL7EventType.A08, true));
			Assert.Equal(1, m_Db.GetMessageConversionCount(from, to, "Lab", 1, eHL7EventType.A04, true));
			Assert.Equal(0, m_Db.GetMessageConversionCount(from, to, "Lab", 1, eHL7EventType.A04, false));
		}

		[Fact]
		public void ActivityIsInsertedThenUpdated()
		{
			CActivityInfo info = new CActivityInfo();
			// Both times are set to the same fixed moment for the first insert.
			info.LastUpdateTime = info.LastLogView = new DateTime(2024, 2, 1, 8, 0, 0);
			info.Machine = "WS1";
			info.AppVersion = "2.3";
			m_Db.SetActivity(info);
			CActivityInfo read = new CActivityInfo();
			m_Db.GetActivity(read);
			Assert.Equal("WS1", read.Machine);
			Assert.Equal(info.LastUpdateTime, read.LastUpdateTime);

			info.Machine = "WS2";
			m_Db.SetActivity(info);
			m_Db.GetActivity(read);
			Assert.Equal("WS2", read.Machine);
			// A second SetActivity updates the single row and stamps the current time rather than
			// the time it was given.
			Assert.True(read.LastUpdateTime > DateTime.Now.AddMinutes(-1));
			Assert.Equal(1, Convert.ToInt32(Sql("PvShared", "SELECT COUNT(*) FROM HL7Activity")));
		}
	}
}
