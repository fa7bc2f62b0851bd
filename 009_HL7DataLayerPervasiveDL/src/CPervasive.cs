using System;
using System.Collections;
using System.Collections.Specialized;
using System.Data.Odbc;
using System.Text;
using HL7.Common;
using DataSets = HL7.Common.DataSets;

namespace HL7.DataLayer.PervasiveDL
{
	/// <summary>
	/// Facade over a Concept practice's ODBC DSN and the shared DSN. Triggers, messages and report
	/// counts run here against the practice DSN; patient lookups go to CPatientDemographics and
	/// connections and activity to CSharedData. Concept appointments and posted transactions
	/// have no reader or table yet, so those members throw NotSupportedException.
	/// </summary>
	public class CPervasive : System.ComponentModel.Component, HL7.Common.IHL7Data, HL7.Common.IPatientDemographics, HL7.Common.IScheduling, HL7.Common.IHL7Tables, HL7.Common.IHL7Reporting, HL7.Common.IHL7PostBack
	{
		OdbcConnection	odbcSharedConnection = new OdbcConnection();
		OdbcConnection	odbcPracticeConnection = new OdbcConnection();

		public CPervasive()
		{
			CPatientDemographics.GetPDem();
			CSharedData.GetSharedData();
		}

		/// <summary>
		/// "DSN=&lt;Server&gt;", with UID and PWD added when a user is given.
		/// </summary>
		internal static string OdbcConnectString(CLoginInfo Info)
		{
			string strCon = "DSN=" + Info.Server;
			if (!String.IsNullOrEmpty(Info.User))
				strCon += ";UID=" + Info.User + ";PWD=" + Info.Pass;
			return strCon;
		}

		public void StartSynchronization()
		{
		}

		public void SetPracticeConnectionString(CLoginInfo Info)
		{
			string strCon = OdbcConnectString(Info);
			odbcPracticeConnection.ConnectionString = strCon;
			CPatientDemographics.GetPDem().SetConnection(strCon);
		}

		public void SetSharedDataConnectionString(CLoginInfo Info)
		{
			string strCon = OdbcConnectString(Info);
			odbcSharedConnection.ConnectionString = strCon;
			CSharedData.GetSharedData().SetConnection(strCon);
		}

		/// <summary>
		/// Tests the string already set; li is not read.
		/// </summary>
		public Boolean TestPracticeConnection(CLoginInfo li)
		{
			return TestConnection(odbcPracticeConnection, "TestPracticeConnection");
		}

		public Boolean TestSharedConnection(CLoginInfo li)
		{
			return TestConnection(odbcSharedConnection, "TestSharedConnection");
		}

		private static bool TestConnection(OdbcConnection Con, string Where)
		{
			try
			{
				Con.Open();
			}
			catch (Exception e)
			{
				HL7Logging.WriteErrorLogFile("Error in " + Where + ": " + e.Message);
				return false;
			}
			finally
			{
				Con.Close();
			}
			return true;
		}

		#region Patients

		public void GetPatient(String PatientID, Int32 CaseID, DataSets.Patient Patientds)
		{
			CPatientDemographics.GetPDem().GetPatient(PatientID, CaseID, Patientds);
		}

		public void CachePatientData(bool bOn)
		{
			CPatientDemographics.GetPDem().CachePatientData(bOn);
		}

		public void GetPatientList(StringCollection PatientList)
		{
			CPatientDemographics.GetPDem().GetPatientList(PatientList);
		}

		#endregion

		#region Tables, connections and activity

		public void CreateHL7Tables(CLoginInfo Info)
		{
			new pvCreateTables().CreateHL7Tables(Info);
		}

		public void CreateSharedHL7Tables(CLoginInfo Info)
		{
			new pvCreateTables().CreateSharedHL7Tables(Info);
		}

		public void GetConnections(string DatabaseName, string Server, ArrayList Connections)
		{
			CSharedData.GetSharedData().GetConnections(DatabaseName, Server, -1, Connections);
		}

		public Boolean CheckPortConflicts(CConnectionInfo ci, ref string OtherServer)
		{
			return CSharedData.GetSharedData().CheckPortConflicts(ci, ref OtherServer);
		}

		public void GetActivity(CActivityInfo Info)
		{
			CSharedData.GetSharedData().GetActivity(Info);
		}

		public void SetActivity(CActivityInfo Info)
		{
			CSharedData.GetSharedData().SetActivity(Info);
		}

		public void GetConnection(int ID, ref CConnectionInfo ci)
		{
			CSharedData.GetSharedData().GetConnection(ID, ref ci);
		}

		public void CreateConnection(CConnectionInfo ci)
		{
			CSharedData.GetSharedData().InsertConnection(ci);
		}

		public void UpdateConnection(CConnectionInfo ci)
		{
			CSharedData.GetSharedData().UpdateConnection(ci);
		}

		public void DeleteConnection(int ConnectionID)
		{
			CSharedData.GetSharedData().DeleteConnection(ConnectionID);
		}

		public Boolean CheckConnectionUpdated(Int32 ID, DateTime Time)
		{
			return CSharedData.GetSharedData().CheckConnectionUpdated(ID, Time);
		}

		public Boolean PracticeIDExists(String ID)
		{
			return CSharedData.GetSharedData().PracticeIDExists(ID);
		}

		#endregion

		#region Concept appointments and post-back

		private const string NoAppointments = "Concept appointments have no reader in the Pervasive data layer.";

		public Boolean GetRepeatingAppointment(Int32 AppointmentID, CRepeatInfo ri, DataSets.Appointment Appointmentds)
		{
			throw new NotSupportedException(NoAppointments);
		}

		public Boolean GetSingleAppointment(Int32 AppointmentID, DataSets.Appointment Appointmentds)
		{
			throw new NotSupportedException(NoAppointments);
		}

		public void GetSingleAppointmentList(DateTime StartTime, Int32 WindowWidthDays, ArrayList AppointmentIDs)
		{
			throw new NotSupportedException(NoAppointments);
		}

		public void GetRepeatingAppointmentList(DateTime luDate, ArrayList RptAppointmentIDs)
		{
			throw new NotSupportedException(NoAppointments);
		}

		public void GetRepeatingAppointmentInstances(Int32 RptApptID, DateTime StartDate, DateTime EndDate, StringCollection InstanceDates)
		{
			throw new NotSupportedException(NoAppointments);
		}

		public void GetS12MessageData(Int32 AptID, String ConnectionName, ArrayList Messages)
		{
			throw new NotSupportedException(NoAppointments);
		}

		public Boolean HasRptAppointmentExpired(Int32 ApptID)
		{
			throw new NotSupportedException(NoAppointments);
		}

		public Boolean PostTransaction(CHL7PostData PostData)
		{
			throw new NotSupportedException("Posting transactions back to Concept has no table in the Pervasive data layer.");
		}

		#endregion

		#region Triggers

		/// <summary>
		/// Member order is the SELECT column order that GetTriggerData reads by ordinal.
		/// </summary>
		public enum HL7TriggerColumns
		{
			ID,
			HL7MsgType,
			EventType,
			CreateDt,
			CharID,
			IntID,
			CaseID,
			TableType,
			ErrorMsg,
			Status,
			LastProcessedDt,
		}

		/// <summary>
		/// trig gets the oldest Ready S12 trigger for IntID; it is left as passed when none matches.
		/// </summary>
		public void GetS12Trigger(Int32 IntID, ref CTrigger trig)
		{
			ArrayList Triggers = new ArrayList();
			GetTriggers(eTriggerStatus.Ready, Triggers);

			foreach (CTrigger t in Triggers)
			{
				if (t.IntID == IntID && t.EventType == eHL7EventType.S12)
				{
					trig = t;
					break;
				}
			}
		}

		/// <summary>
		/// trig is only replaced when exactly one row matches.
		/// </summary>
		public void GetTrigger(string TriggerID, ref CTrigger trig)
		{
			ArrayList Triggers = new ArrayList();
			GetTriggerData(Command(TriggerSelect() + "WHERE ID = ?", TriggerID), Triggers);
			if (Triggers.Count == 1)
			{
				trig = (CTrigger)Triggers[0];
			}
		}

		public void GetTriggers(eTriggerStatus Status, ArrayList Triggers)
		{
			GetTriggerData(Command(TriggerSelect() + "WHERE Status = ? ORDER BY CreateDt", (int)Status), Triggers);
		}

		private static string TriggerSelect()
		{
			return "SELECT " + Utils.BuildPvColumnList(Enum.GetNames(typeof(HL7TriggerColumns))) + "FROM HL7Trigger ";
		}

		/// <summary>
		/// A NULL CaseID becomes -1; other NULL optional columns keep the CTrigger defaults.
		/// </summary>
		private void GetTriggerData(OdbcCommand Cmd, ArrayList Triggers)
		{
			OdbcDataReader dr = null;
			char[] trimChars = {' '};
			try
			{
				Cmd.Connection.Open();
				dr = Cmd.ExecuteReader();
				while (dr.Read())
				{
					CTrigger t = new CTrigger();
					t.ID = dr.GetString((int)HL7TriggerColumns.ID).TrimEnd(trimChars);
					t.HL7MsgType = (eHL7MessageType)dr.GetInt32((int)HL7TriggerColumns.HL7MsgType);
					t.EventType = (eHL7EventType)dr.GetInt32((int)HL7TriggerColumns.EventType);
					t.CreateDt = dr.GetDateTime((int)HL7TriggerColumns.CreateDt);
					if (!dr.IsDBNull((int)HL7TriggerColumns.CharID)) {t.CharID = dr.GetString((int)HL7TriggerColumns.CharID).TrimEnd(trimChars);}
					if (!dr.IsDBNull((int)HL7TriggerColumns.IntID)) {t.IntID = dr.GetInt32((int)HL7TriggerColumns.IntID);}
					if (!dr.IsDBNull((int)HL7TriggerColumns.CaseID)) {t.CaseID = dr.GetInt32((int)HL7TriggerColumns.CaseID);} else {t.CaseID = -1;}
					t.TableType = (eTriggerTableType)dr.GetInt32((int)HL7TriggerColumns.TableType);
					if (!dr.IsDBNull((int)HL7TriggerColumns.ErrorMsg)) {t.ErrorMsg = dr.GetString((int)HL7TriggerColumns.ErrorMsg).TrimEnd(trimChars);}
					t.Status = (eTriggerStatus)dr.GetInt32((int)HL7TriggerColumns.Status);
					if (!dr.IsDBNull((int)HL7TriggerColumns.LastProcessedDt)) {t.LastProcessedDt = dr.GetDateTime((int)HL7TriggerColumns.LastProcessedDt);}
					Triggers.Add(t);
				}
			}
			catch (Exception e)
			{
				throw new HL7DBException("GetTriggers", e);
			}
			finally
			{
				if (dr != null) {dr.Close();}
				Cmd.Connection.Close();
				Cmd.Dispose();
			}
		}

		/// <summary>
		/// Marks only the oldest Ready S12 trigger for this appointment as processed.
		/// </summary>
		public void SetS12RepeatTriggerToProcessed(Int32 AptID)
		{
			CTrigger trig = null;
			GetS12Trigger(AptID, ref trig);
			if (trig != null)
			{
				trig.Status = eTriggerStatus.ProcessedSucessfully;
				UpdateTrigger(trig);
			}
		}

		/// <summary>
		/// ID, HL7MsgType, EventType and CreateDt are never changed. A MinValue LastProcessedDt or
		/// a null ErrorMsg leaves the stored column as it is.
		/// </summary>
		public void UpdateTrigger(CTrigger Trigger)
		{
			ArrayList Values = new ArrayList(new object[] {Trigger.CharID, Trigger.IntID, Trigger.CaseID, (int)Trigger.TableType, (int)Trigger.Status});
			StringBuilder Sql = new StringBuilder("UPDATE HL7Trigger SET CharID = ?, IntID = ?, CaseID = ?, TableType = ?, Status = ?");
			if (Trigger.LastProcessedDt != DateTime.MinValue)
			{
				Sql.Append(", LastProcessedDt = ?");
				Values.Add(Trigger.LastProcessedDt);
			}
			if (Trigger.ErrorMsg != null)
			{
				Sql.Append(", ErrorMsg = ?");
				Values.Add(Trigger.ErrorMsg);
			}
			Sql.Append(" WHERE ID = ?");
			Values.Add(Trigger.ID);
			Execute(Command(Sql.ToString(), Values.ToArray()), "UpdateTrigger");
		}

		/// <summary>
		/// Only the processed status stamps LastProcessedDt.
		/// </summary>
		public void SetTriggerStatus(String triggerID, eTriggerStatus status)
		{
			if (status == eTriggerStatus.ProcessedSucessfully)
				Execute(Command("UPDATE HL7Trigger SET Status = ?, LastProcessedDt = ? WHERE ID = ?", (int)status, DateTime.Now, triggerID), "SetTriggerStatus");
			else
				Execute(Command("UPDATE HL7Trigger SET Status = ? WHERE ID = ?", (int)status, triggerID), "SetTriggerStatus");
		}

		/// <summary>
		/// An empty ID gets a new GUID; CreateDt is always the insert time.
		/// </summary>
		public void CreateTrigger(CTrigger Trigger)
		{
			string ID = (Trigger.ID == "") ? Utils.CreateGUID() : Trigger.ID;
			string Sql = "INSERT INTO HL7Trigger (" + Utils.BuildPvColumnList(Enum.GetNames(typeof(HL7TriggerColumns))) + ") VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";
			Execute(Command(Sql, ID, (int)Trigger.HL7MsgType, (int)Trigger.EventType, DateTime.Now, Trigger.CharID, Trigger.IntID,
				Trigger.CaseID, (int)Trigger.TableType, Trigger.ErrorMsg, (int)Trigger.Status, DateValue(Trigger.LastProcessedDt)), "CreateTrigger");
		}

		#endregion

		#region Messages

		/// <summary>
		/// Ordinals of the joined SELECT in GetMessages; Message is the HL7MessageData column.
		/// </summary>
		public enum HL7MessagesColumns
		{
			ID,
			TriggerID,
			MessageDataID,
			Connection,
			AptRepeatDate,
			ErrorMsg,
			xferDate,
			xferCount,
			Direction,
			Ignore,
			Status,
			Message,
		}

		private const string MessageColumns = "TriggerID, MessageDataID, \"Connection\", AptRepeatDate, ErrorMsg, xferDate, xferCount, Direction, \"Ignore\", Status";

		/// <summary>
		/// Status values above 1 are failures.
		/// </summary>
		public Boolean HasFailedMessages(String ConnectionName)
		{
			return RunScalar(Command("SELECT COUNT(*) FROM HL7Messages WHERE \"Connection\" = ? AND Status > 1", ConnectionName), "HasFailedMessages") > 0;
		}

		public void GetFailedMessagesForConnection(string ConnectionName, eMessageDirection Direction, ArrayList Messages)
		{
			ArrayList AllMessages = new ArrayList();
			GetMessages(eMessageStatus.AllFailures, Direction, false, AllMessages);

			foreach (CMessage m in AllMessages)
			{
				if (m.Connection == ConnectionName)
				{
					Messages.Add(m);
				}
			}
		}

		/// <summary>
		/// AllFailures gets every message with a status above 1. Messages is appended to.
		/// </summary>
		public void GetMessages(eMessageStatus Status, eMessageDirection Direction, bool Ignore, ArrayList Messages)
		{
			OdbcDataReader dr = null;
			char[] trimChars = {' '};

			string Sql = "SELECT m.ID, m." + MessageColumns.Replace(", ", ", m.") + ", d.Message" +
				" FROM HL7Messages m INNER JOIN HL7MessageData d ON m.MessageDataID = d.ID" +
				" WHERE m.Direction = ? AND m.\"Ignore\" = ? AND m.Status " + (Status == eMessageStatus.AllFailures ? ">" : "=") + " ?";
			OdbcCommand Cmd = Command(Sql, (int)Direction, Ignore ? 1 : 0, Status == eMessageStatus.AllFailures ? 1 : (int)Status);
			try
			{
				Cmd.Connection.Open();
				dr = Cmd.ExecuteReader();
				while (dr.Read())
				{
					CMessage m = new CMessage();
					m.ID = dr.GetInt32((int)HL7MessagesColumns.ID);
					if (!dr.IsDBNull((int)HL7MessagesColumns.TriggerID))
						m.TriggerID = dr.GetString((int)HL7MessagesColumns.TriggerID);
					m.MessageDataID = dr.GetString((int)HL7MessagesColumns.MessageDataID);
					m.Connection = dr.GetString((int)HL7MessagesColumns.Connection).TrimEnd(trimChars);
					if (!dr.IsDBNull((int)HL7MessagesColumns.AptRepeatDate))
						m.AptRepeatDate = dr.GetDateTime((int)HL7MessagesColumns.AptRepeatDate);
					if (!dr.IsDBNull((int)HL7MessagesColumns.ErrorMsg))
						m.ErrorMsg = dr.GetString((int)HL7MessagesColumns.ErrorMsg).TrimEnd(trimChars);
					if (!dr.IsDBNull((int)HL7MessagesColumns.xferDate))
						m.xferDate = dr.GetDateTime((int)HL7MessagesColumns.xferDate);
					m.xferCount = dr.GetInt32((int)HL7MessagesColumns.xferCount);
					m.Direction = (eMessageDirection)dr.GetInt16((int)HL7MessagesColumns.Direction);
					m.Ignore = (Byte)dr.GetInt16((int)HL7MessagesColumns.Ignore);
					m.Status = (eMessageStatus)dr.GetInt32((int)HL7MessagesColumns.Status);
					m.CompressedMessageData = dr.GetString((int)HL7MessagesColumns.Message).TrimEnd(trimChars);
					Messages.Add(m);
				}
			}
			catch (Exception e)
			{
				throw new HL7DBException("GetMessages", e);
			}
			finally
			{
				if (dr != null) {dr.Close();}
				Cmd.Connection.Close();
				Cmd.Dispose();
			}
		}

		/// <summary>
		/// Creates each message as CreateMessage does and always returns 0. A failure stops the
		/// loop; messages already written stay written.
		/// </summary>
		public int CreateBigAssMessage(ArrayList messages)
		{
			foreach (CMessage m in messages)
			{
				CreateMessage(m);
			}
			return 0;
		}

		/// <summary>
		/// Writes the message data row when the message has no MessageDataID yet, then the message
		/// row, and returns the new message ID.
		/// </summary>
		public int CreateMessage(CMessage Message)
		{
			if (Message.MessageDataID == null || Message.MessageDataID == "")
			{
				// The data ID starts with the three characters after SIU^ or ADT^, e.g. "S12".
				string MsgControl = "";
				string Data = Message.MessageData;
				int index = Data.IndexOf("SIU^");
				if (index == -1)
					index = Data.IndexOf("ADT^");
				if (index != -1)
					MsgControl = Data.Substring(index + 4, 3);

				string strMsgID = (MsgControl + Utils.CreateGUID()).Substring(0, 32);
				Execute(Command("INSERT INTO HL7MessageData (ID, Message) VALUES (?, ?)", strMsgID, Message.CompressedMessageData), "CreateMessage - MessageData");
				Message.MessageDataID = strMsgID;
			}

			Execute(Command("INSERT INTO HL7Messages (" + MessageColumns + ") VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?)",
				Message.TriggerID, Message.MessageDataID, Message.Connection, DateValue(Message.AptRepeatDate), Message.ErrorMsg,
				DateValue(Message.xferDate), Message.xferCount, (int)Message.Direction, (int)Message.Ignore, (int)Message.Status), "CreateMessage - Message");

			return RunScalar(Command("SELECT MAX(ID) FROM HL7Messages WHERE MessageDataID = ? AND \"Connection\" = ?", Message.MessageDataID, Message.Connection), "CreateMessage - ID");
		}

		/// <summary>
		/// With UpdateStatusOnly only ErrorMsg, xferDate, xferCount and Status change. A null
		/// ErrorMsg or a MinValue date leaves the stored column as it is.
		/// </summary>
		public void UpdateMessage(CMessage Message, Boolean UpdateStatusOnly)
		{
			ArrayList Values = new ArrayList();
			StringBuilder Sql = new StringBuilder("UPDATE HL7Messages SET xferCount = ?, Status = ?");
			Values.Add(Message.xferCount);
			Values.Add((int)Message.Status);
			if (!UpdateStatusOnly)
			{
				Sql.Append(", TriggerID = ?, \"Connection\" = ?, Direction = ?, \"Ignore\" = ?");
				Values.AddRange(new object[] {Message.TriggerID, Message.Connection, (int)Message.Direction, (int)Message.Ignore});
				if (Message.AptRepeatDate != DateTime.MinValue)
				{
					Sql.Append(", AptRepeatDate = ?");
					Values.Add(Message.AptRepeatDate);
				}
			}
			if (Message.ErrorMsg != null)
			{
				Sql.Append(", ErrorMsg = ?");
				Values.Add(Message.ErrorMsg);
			}
			if (Message.xferDate != DateTime.MinValue)
			{
				Sql.Append(", xferDate = ?");
				Values.Add(Message.xferDate);
			}
			Sql.Append(" WHERE ID = ?");
			Values.Add(Message.ID);
			Execute(Command(Sql.ToString(), Values.ToArray()), "UpdateMessage");

			if (UpdateStatusOnly) {return;}

			Execute(Command("UPDATE HL7MessageData SET Message = ? WHERE ID = ?", Message.CompressedMessageData, Message.MessageDataID), "UpdateMessage");
		}

		#endregion

		#region Reports

		/// <summary>
		/// Outbound (0) counts join the trigger and filter on its CreateDt and event type; a
		/// failed outbound count reads the trigger table alone. Inbound counts filter on xferDate.
		/// The window opens at the start of Sd's day; an empty ConName counts every connection.
		/// </summary>
		public int GetMessageConversionCount(DateTime Sd, DateTime Ed, string ConName, int Direction, eHL7EventType eType, Boolean SuccessfulFlag)
		{
			ArrayList Values = new ArrayList();
			StringBuilder Sql = new StringBuilder();
			if (Direction == 0 && !SuccessfulFlag)
			{
				Sql.Append("SELECT COUNT(*) FROM HL7Trigger t WHERE t.Status > 1 AND t.EventType = ?");
				Values.Add((int)eType);
			}
			else
			{
				Sql.Append("SELECT COUNT(*) FROM HL7Messages m");
				if (Direction == 0)
					Sql.Append(" INNER JOIN HL7Trigger t ON m.TriggerID = t.ID");
				Sql.Append(" WHERE m.Direction = ?");
				Values.Add(Direction);
				if (ConName != "")
				{
					Sql.Append(" AND m.\"Connection\" = ?");
					Values.Add(ConName);
				}
				if (Direction == 0)
				{
					// Success also takes Ready triggers of repeating appointments.
					Sql.Append(" AND (t.Status = 1 OR (t.Status = 0 AND t.TableType = 2)) AND t.EventType = ?");
					Values.Add((int)eType);
				}
				else
					Sql.Append(SuccessfulFlag ? " AND m.Status = 1" : " AND m.Status > 1");
			}
			Sql.Append(Direction == 0 ? " AND t.CreateDt BETWEEN ? AND ?" : " AND m.xferDate BETWEEN ? AND ?");
			Values.Add(Sd.Date);
			Values.Add(Ed);
			return RunScalar(Command(Sql.ToString(), Values.ToArray()), "GetMessageConversionCount");
		}

		/// <summary>
		/// Counts outbound messages by their trigger's CreateDt: status 1 as successful, above 1 as
		/// failed. The window opens at the start of Sd's day; an empty ConName counts every connection.
		/// </summary>
		public int GetMessageTransferCount(DateTime Sd, DateTime Ed, string ConName, Boolean SuccessfulFlag)
		{
			ArrayList Values = new ArrayList();
			StringBuilder Sql = new StringBuilder("SELECT COUNT(*) FROM HL7Messages m INNER JOIN HL7Trigger t ON m.TriggerID = t.ID WHERE m.Direction = 0");
			if (ConName != "")
			{
				Sql.Append(" AND m.\"Connection\" = ?");
				Values.Add(ConName);
			}
			Sql.Append(SuccessfulFlag ? " AND m.Status = 1" : " AND m.Status > 1");
			Sql.Append(" AND t.CreateDt BETWEEN ? AND ?");
			Values.Add(Sd.Date);
			Values.Add(Ed);
			return RunScalar(Command(Sql.ToString(), Values.ToArray()), "GetMessageTransferCount");
		}

		#endregion

		#region Helpers

		/// <summary>
		/// A practice-DSN command with Values bound in order to its ? markers; null binds NULL.
		/// </summary>
		private OdbcCommand Command(string Sql, params object[] Values)
		{
			return Command(odbcPracticeConnection, Sql, Values);
		}

		/// <summary>
		/// A command on Con with Values bound in order to its ? markers; null binds NULL.
		/// </summary>
		internal static OdbcCommand Command(OdbcConnection Con, string Sql, params object[] Values)
		{
			OdbcCommand Cmd = new OdbcCommand(Sql, Con);
			for (int i = 0; i < Values.Length; i++)
				Cmd.Parameters.AddWithValue("p" + i, Values[i] ?? DBNull.Value);
			return Cmd;
		}

		private static object DateValue(DateTime Value)
		{
			return (Value == DateTime.MinValue) ? (object)DBNull.Value : Value;
		}

		internal static void Execute(OdbcCommand Cmd, string Where)
		{
			try
			{
				Cmd.Connection.Open();
				Cmd.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				throw new HL7DBException(Where, e);
			}
			finally
			{
				Cmd.Connection.Close();
				Cmd.Dispose();
			}
		}

		/// <summary>
		/// The first column of the first row as Int32; a NULL or missing row throws.
		/// </summary>
		private static int RunScalar(OdbcCommand Cmd, string Where)
		{
			try
			{
				Cmd.Connection.Open();
				return (int)Cmd.ExecuteScalar();
			}
			catch (Exception e)
			{
				throw new HL7DBException(Where, e);
			}
			finally
			{
				Cmd.Connection.Close();
				Cmd.Dispose();
			}
		}

		#endregion
	}
}
