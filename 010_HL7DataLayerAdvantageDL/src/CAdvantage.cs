using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using Advantage.Data.Provider;
using HL7.Common;
using HL7.Common.DataSets;
using System.Text;
using DataSets = HL7.Common.DataSets;

namespace HL7.DataLayer.AdvantageDL
{
	/// <summary>
	/// Facade over the practice and shared Advantage databases. Trigger and message storage run
	/// here against the practice connection, while patient, scheduling, shared-data and report
	/// lookups go to singletons that get their own copy of each connection string.
	/// </summary>
	public class CAdvantage : System.ComponentModel.Component, HL7.Common.IHL7Data, HL7.Common.IPatientDemographics, HL7.Common.IScheduling, HL7.Common.IHL7Tables, HL7.Common.IHL7Reporting, HL7.Common.IHL7PostBack
	{
		AdsConnection	adsSharedConnection;
		AdsConnection	adsPracticeConnection;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CAdvantage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Touching each singleton here creates it up front, so the later SetConnection calls
			// in the Set...ConnectionString methods have an instance to configure.
			CPatientDemographics.GetPDem();
			CScheduling.GetSch();
			CSharedData.GetSharedData();
			CReports.GetReports();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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

		private void InitializeComponent()
		{
			this.adsSharedConnection = new Advantage.Data.Provider.AdsConnection();
			this.adsPracticeConnection = new Advantage.Data.Provider.AdsConnection();
			adsSharedConnection.ConnectionString = "Data Source = Y:\\user1\\Tutor\\mwddf.add; User ID = user; Password = password; TableType = ADT; ServerType = REMOTE";
			adsPracticeConnection.ConnectionString = "Data Source = Y:\\user1\\Tutor\\mwddf.add; User ID = user; Password = password; TableType = ADT; ServerType = REMOTE";
		}

		public void StartSynchronization()
		{
		}

		/// <summary>
		/// The practice connection string must be set before any trigger, message or posting call.
		/// Until then adsPracticeConnection keeps the string assigned in InitializeComponent.
		/// </summary>
		public void SetPracticeConnectionString(CLoginInfo Info)
		{
			string Username = Info.User;
			string Password = Info.Pass;
			string Server   = Info.Server;
			string Practice = Info.Catalog;
			string ServerType= Info.ServerType;

			// Every value is wrapped in double quotes except ServerType, which goes in bare. A
			// double quote inside a password or path would end the quoted value early.
			string strCon = String.Format("Data Source = \"{0}\"; User ID = \"{1}\"; Password = \"{2}\"; TableType = ADT; ServerType = {3}", Server, Username, Password, ServerType);

			adsPracticeConnection.ConnectionString = strCon;
			// The same string is pushed to the patient, scheduling and report helpers so they all
			// read the same practice database as this class.
			CPatientDemographics.GetPDem().SetConnection(strCon);
			CScheduling.GetSch().SetConnection(strCon);
			CReports.GetReports().SetConnection(strCon);
		}

		public void SetSharedDataConnectionString(CLoginInfo Info)
		{
			string Username = Info.User;
			string Password = Info.Pass;
			string Server   = Info.Server;
			string ServerType= Info.ServerType;

			string strCon = String.Format("Data Source = \"{0}\"; User ID = \"{1}\"; Password = \"{2}\"; TableType = ADT; ServerType = {3}", Server, Username, Password, ServerType);

			adsSharedConnection.ConnectionString = strCon;
			CSharedData.GetSharedData().SetConnection(strCon);
		}

		/// <summary>
		/// Always reports success and never reads li.
		/// </summary>
		public Boolean CheckAndCreateDSN(CConceptPracticeInfo li)
		{  
			return true;
		}

		/// <summary>
		/// Only checks that the connection string already set will open. The li argument is
		/// ignored, so call SetPracticeConnectionString first. Failures return false without
		/// logging, unlike TestSharedConnection.
		/// </summary>
		public Boolean TestPracticeConnection(CLoginInfo li)
		{
			try
			{
				adsPracticeConnection.Open();
			}
			catch (Exception)
			{
				return false;
			}
			finally
			{
				// Runs on success and on failure, so the connection is always left closed after
				// the test.
				adsPracticeConnection.Close();
			}

			return true;
		}

		public Boolean TestSharedConnection(CLoginInfo li)
		{
			try
			{
				adsSharedConnection.Open();
			}
			catch (AdsException ae)
			{
				HL7Logging.WriteErrorLogFile("Error " + ae.Number.ToString() + " in TestSharedConnection: " + ae.Message);
				return false;
			}
			catch (Exception e)
			{
				HL7Logging.WriteErrorLogFile("Error in TestSharedConnection: " + e.Message);
				return false;
			}
			finally
			{
				adsSharedConnection.Close();
			}

			return true;
		}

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

		public void CreateHL7Tables(CLoginInfo Info)
		{
			AdsCreateTables Ctables = new AdsCreateTables();
			Ctables.CreateHL7Tables(Info);
		}

		public void CreateSharedHL7Tables(CLoginInfo Info)
		{
			AdsCreateTables Ctables = new AdsCreateTables();
			Ctables.CreateSharedHL7Tables(Info);
		}

		public Boolean GetRepeatingAppointment(Int32 AppointmentID, CRepeatInfo ri, DataSets.Appointment Appointmentds)
		{
			return CScheduling.GetSch().GetRepeatingAppointment(AppointmentID, ri, Appointmentds);
		}

		public Boolean GetSingleAppointment(Int32 AppointmentID,  DataSets.Appointment Appointmentds)
		{
			return CScheduling.GetSch().GetSingleAppointment(AppointmentID, Appointmentds);
		}

		public void GetSingleAppointmentList(System.DateTime StartTime, Int32  WindowWidthDays, System.Collections.ArrayList AppointmentIDs)
		{
			CScheduling.GetSch().GetSingleAppointmentList(StartTime, WindowWidthDays, AppointmentIDs);
		}

		public void GetRepeatingAppointmentList(System.DateTime luDate, System.Collections.ArrayList RptAppointmentIDs)
		{
			CScheduling.GetSch().GetRepeatingAppointmentList(luDate, RptAppointmentIDs);
		}

		public void GetRepeatingAppointmentInstances(Int32 RptApptID, System.DateTime StartDate, System.DateTime EndDate, System.Collections.Specialized.StringCollection InstanceDates)
		{
			CScheduling.GetSch().GetRepeatingAppointmentInstances(RptApptID, StartDate, EndDate, InstanceDates);
		}

		public void GetS12MessageData(Int32 AptID, String ConnectionName, ArrayList Messages)
		{
			CScheduling.GetSch().GetS12MessageData(AptID, ConnectionName, Messages);
		}

		public Boolean HasRptAppointmentExpired(Int32 ApptID)
		{
			return CScheduling.GetSch().HasRptAppointmentExpired(ApptID);
		}

		public void GetConnections(string DatabaseName, string Server, ArrayList Connections)
		{
			// -1 is passed as the third argument to the shared-data lookup on every call from this
			// wrapper.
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

		//
		// TRIGGER ENUMS
		//
		public enum HL7TriggerColumns
		{
			/// <summary>
			/// The order of these members sets the SELECT column order, and GetTriggerData reads
			/// each column at its member's position.
			/// </summary>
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

		//
		// S12 trigger functions
		//
		public void GetS12Trigger(Int32 IntID, ref CTrigger trig)
		{
			ArrayList Triggers = new ArrayList();
			GetTriggers(eTriggerStatus.All, Triggers);

			foreach(CTrigger t in Triggers)
			{
				if (t.IntID == IntID && t.EventType == eHL7EventType.S12)
				{
					trig = t;
					break;
				}
			}
		}

		/// <summary>
		/// trig is only replaced when exactly one row matches. Zero rows or duplicate IDs leave the
		/// caller's value untouched.
		/// </summary>
		public void GetTrigger(string TriggerID, ref CTrigger trig)
		{
			ArrayList Triggers = new ArrayList();
			string SqlStr = "SELECT ";

			//get the list of columns
			SqlStr += Utils.BuildColumnList(Enum.GetNames(typeof(HL7TriggerColumns)));
			SqlStr += " FROM [" + "HL7Trigger" + "] ";
			SqlStr += " WHERE [ID]='" + SqlText(TriggerID) + "'";

			//run the query
			GetTriggerData(SqlStr, Triggers);

			if (Triggers.Count == 1)
			{
				trig = (CTrigger)Triggers[0];
			}
		}

		public void GetTriggers(eTriggerStatus Status, ArrayList Triggers)
		{
			string SqlStr = "SELECT ";

			//get the list of columns
			SqlStr += Utils.BuildColumnList(Enum.GetNames(typeof(HL7TriggerColumns)));
			SqlStr += " FROM [" + "HL7Trigger" + "] ";

			//filters and ordering
			if (Status != eTriggerStatus.All)
			{
				// Status is stored as the enum's integer value, so changing enum values changes
				// which rows match.
				SqlStr += " WHERE [" + "Status" + "]=" + Convert.ToInt32(Status);
			}
	
			// CreateDt ordering lets the first-match loops in GetS12Trigger and
			// SetS12RepeatTriggerToProcessed pick the oldest trigger.
			SqlStr += " ORDER BY [" + "CreateDt" + "]";

			//run the query
			GetTriggerData(SqlStr, Triggers);
		}

		/// <summary>
		/// Column ordinals follow HL7TriggerColumns. A NULL CaseID becomes -1. Null CharID, IntID,
		/// ErrorMsg and LastProcessedDt keep the CTrigger defaults. ID, CreateDt, the type columns
		/// and Status must be non-null or GetString/GetInt32 throws, which surfaces as
		/// HL7DBException.
		/// </summary>
		private void GetTriggerData(string SQL, ArrayList Triggers)
		{
			AdsDataReader dr = null;
			char[] trimChars = {' '};

			AdsCommand myCommand = new AdsCommand(SQL, adsPracticeConnection);
 
			try
			{
				//open
				myCommand.Connection.Open();

				//read the data
				dr = myCommand.ExecuteReader();
				while(dr.Read())
				{
					CTrigger t = new CTrigger();
					// Fixed-width character columns come back padded with trailing spaces.
					// Trimming them keeps equality checks against in-memory strings working.
					if (!dr.IsDBNull((int)HL7TriggerColumns.ErrorMsg)) {t.ErrorMsg = dr.GetString((int)HL7TriggerColumns.ErrorMsg).TrimEnd(trimChars);}
					if (!dr.IsDBNull((int)HL7TriggerColumns.CaseID)) {t.CaseID = dr.GetInt32((int)HL7TriggerColumns.CaseID);} else {t.CaseID = -1;}
					if (!dr.IsDBNull((int)HL7TriggerColumns.CharID)) {t.CharID = dr.GetString((int)HL7TriggerColumns.CharID).TrimEnd(trimChars);}
					t.CreateDt = dr.GetDateTime((int)HL7TriggerColumns.CreateDt);
					t.EventType = (eHL7EventType)dr.GetInt32((int)HL7TriggerColumns.EventType);
					t.HL7MsgType = (eHL7MessageType) dr.GetInt32((int)HL7TriggerColumns.HL7MsgType);
					t.ID = dr.GetString((int)HL7TriggerColumns.ID);
					if (!dr.IsDBNull((int)HL7TriggerColumns.IntID)) {t.IntID = dr.GetInt32((int)HL7TriggerColumns.IntID);}
					if (!dr.IsDBNull((int)HL7TriggerColumns.LastProcessedDt)) {t.LastProcessedDt = dr.GetDateTime((int)HL7TriggerColumns.LastProcessedDt);}
					t.Status = (eTriggerStatus)dr.GetInt32((int)HL7TriggerColumns.Status);
					t.TableType = (eTriggerTableType)dr.GetInt32((int)HL7TriggerColumns.TableType);

					Triggers.Add(t);
				}
			}
			catch (Exception e)
			{
				throw new HL7DBException("GetTriggers", e);
			}
			finally
			{
				// close the reader
				if (dr != null){dr.Close();}

				// close the reader and command
				myCommand.Connection.Close();
				myCommand.Dispose();
			}
		}

		/// <summary>
		/// Marks only the oldest Ready S12 trigger for this appointment. Any later duplicates stay
		/// Ready. LastProcessedDt is left unchanged because UpdateTrigger only writes it when already
		/// set.
		/// </summary>
		public void SetS12RepeatTriggerToProcessed(Int32 AptID)
		{
			ArrayList Triggers = new ArrayList();
			GetTriggers(eTriggerStatus.Ready, Triggers);

			foreach(CTrigger t in Triggers)
			{
				if (t.IntID == AptID && t.EventType == eHL7EventType.S12)
				{
					t.Status = eTriggerStatus.ProcessedSucessfully;
					UpdateTrigger(t);
					break;
				}
			}
		}

		/// <summary>
		/// ID, HL7MsgType, EventType and CreateDt are never changed. A MinValue LastProcessedDt or
		/// a null ErrorMsg leaves the stored column as it is rather than clearing it.
		/// </summary>
		public void UpdateTrigger(CTrigger Trigger)
		{
			string SqlStr = "UPDATE [HL7Trigger] SET ";

			if (Trigger.LastProcessedDt != DateTime.MinValue)
				SqlStr += "[" + HL7TriggerColumns.LastProcessedDt + "] = '" +
					Utils.AdvDTString(Trigger.LastProcessedDt) + "', ";
			SqlStr += "[" + HL7TriggerColumns.CharID + "] = '" +
				SqlText(Trigger.CharID) + "', ";
			SqlStr += "[" + HL7TriggerColumns.IntID + "] = " +
				Trigger.IntID + ", ";
			SqlStr += "[" + HL7TriggerColumns.CaseID + "] = " +
				Trigger.CaseID + ", ";
			SqlStr += "[" + HL7TriggerColumns.TableType + "] = " +
				(int)Trigger.TableType + ", ";
			// Status is always written last with no trailing comma, so the optional columns before
			// it can each end in ", ".
			if (Trigger.ErrorMsg != null)
				SqlStr += "[" + HL7TriggerColumns.ErrorMsg + "] = '" +
					SqlText(Trigger.ErrorMsg) + "', ";
			SqlStr += "[" + HL7TriggerColumns.Status + "] = " +
				(int)Trigger.Status + " ";

			SqlStr += " WHERE [ID]='" + SqlText(Trigger.ID) + "'";
			
			//run the query

			AdsCommand myCommand = new AdsCommand(SqlStr, adsPracticeConnection);

			try
			{
				//open
				myCommand.Connection.Open();
				myCommand.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				throw new HL7DBException("UpdateTrigger", e);
			}
			finally
			{
				// close the command
				myCommand.Connection.Close();
				myCommand.Dispose();
			}
		}

		public void SetTriggerStatus(String triggerID, eTriggerStatus status)
		{
			string strSQL = "UPDATE [HL7Trigger] SET Status=" + (int) status;
			
			// Only the ProcessedSucessfully status stamps LastProcessedDt. Other status changes keep the
			// previous timestamp.
			if (status == eTriggerStatus.ProcessedSucessfully)
			{
				strSQL += ", LastProcessedDt='" + Utils.AdvDTString(DateTime.Now) + "'";
			}

			strSQL += " WHERE [ID]='" + SqlText(triggerID) + "'";

			//run the query

			AdsCommand myCommand = new AdsCommand(strSQL, adsPracticeConnection);

			try
			{
				//open
				myCommand.Connection.Open();
				myCommand.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				throw new HL7DBException("SetTriggerStatus", e);
			}
			finally
			{
				// close the command
				myCommand.Connection.Close();
				myCommand.Dispose();
			}
		}

		/// <summary>
		/// The VALUES list is positional and must follow the HL7Trigger column order given by
		/// HL7TriggerColumns. CreateDt is always the insert time, whatever the trigger holds.
		/// </summary>
		public void CreateTrigger(CTrigger Trigger)
		{
			StringBuilder TriggerData = new StringBuilder();

			// An empty ID gets a fresh GUID. A null ID does not match here and is passed on to
			// SqlText.
			if (Trigger.ID  == "")
			{
				TriggerData.Append("'" + Utils.CreateGUID() + "', ");
			}
			else
			{
				TriggerData.Append("'" + SqlText(Trigger.ID) + "', ");
			}

			TriggerData.Append("" + (int)Trigger.HL7MsgType + ", ");
			TriggerData.Append("" + (int)Trigger.EventType + ", ");
			TriggerData.Append("'" + Utils.AdvDTString(DateTime.Now) + "', ");
			TriggerData.Append("'" + SqlText(Trigger.CharID) + "', ");
			TriggerData.Append("" + Trigger.IntID + ", ");
			TriggerData.Append("" + Trigger.CaseID + ", ");
			TriggerData.Append("" + (int)Trigger.TableType + ", ");
			// A null ErrorMsg is stored as NULL, and a MinValue LastProcessedDt also becomes NULL
			// below. This matches how GetTriggerData and UpdateTrigger treat those values as
			// absent.
			if (Trigger.ErrorMsg == null)
				TriggerData.Append("NULL,");
			else
				TriggerData.Append("'" + SqlText(Trigger.ErrorMsg) + "', ");
			TriggerData.Append("" + (int)Trigger.Status + ", ");
			if (Trigger.LastProcessedDt == DateTime.MinValue)
				TriggerData.Append("NULL");
			else
				TriggerData.Append("'" + Utils.AdvDTString(Trigger.LastProcessedDt) + "' ");
			
			//build the query
			StringBuilder SQLInsert = new StringBuilder("INSERT INTO [HL7Trigger] ");
			SQLInsert.Append(" VALUES (" + TriggerData.ToString() + ")");

			//set the query
			string SqlStr = SQLInsert.ToString();

			//create the command
			AdsCommand myCommand = new AdsCommand(SqlStr, adsPracticeConnection);

			try
			{
				//open
				myCommand.Connection.Open();
				myCommand.ExecuteNonQuery();
            
			}
			catch (Exception e)
			{
				throw new HL7DBException("Error inserting new Connection.", e);
			}
			finally
			{
				myCommand.Connection.Close();
				myCommand.Dispose();
			}
		}

		//
		// MESSAGE ENUMS
		//
		public enum HL7MessagesColumns
		{
			/// <summary>
			/// The order must match the joined SELECT in GetMessages, which reads by (int) of these
			/// members. Message is the HL7MessageData column, so it has to stay last, after every
			/// HL7Messages column.
			/// </summary>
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

		//
		// MESSAGE FUNCTIONS
		//

		public Boolean HasFailedMessages(String ConnectionName)
		{
			//set up the query
			StringBuilder SQLSelect = new StringBuilder("select count(*) from ");
			SQLSelect.Append("[" + "HL7Messages" + "] ");
			SQLSelect.Append(" WHERE [Connection]='" + SqlText(ConnectionName) + "'");
			// Status values above 1 count as failed. GetMessages uses the same threshold for
			// eMessageStatus.AllFailures.
			SQLSelect.Append(" AND [Status]>1");

			//set up the query
			string SqlStr = SQLSelect.ToString();

			return (RunScalar(SqlStr) > 0 ? true : false);
		}

		/// <summary>
		/// The query already filters by Direction, so only the connection name is narrowed in
		/// memory. Every failed message for all connections is loaded first.
		/// </summary>
		public void GetFailedMessagesForConnection(string ConnectionName, eMessageDirection Direction, ArrayList Messages)
		{
			ArrayList AllMessages = new ArrayList();
			GetMessages(eMessageStatus.AllFailures, Direction, false, AllMessages);

			//only return the ones we want
			foreach (CMessage m in AllMessages)
			{
				if (m.Connection == ConnectionName && m.Direction == Direction)
				{
					Messages.Add(m);
				}
			}
		}

		//this grabs a LIST of all messages with the given status, direction
		//and ignore flag.  AllFailures gets every failed message.
		public void GetMessages(eMessageStatus Status, eMessageDirection Direction, bool Ignore, ArrayList Messages)
		{
			AdsDataReader dr = null;
			char[] trimChars = {' '};

			//these need to match the HL7MessagesColumns enum!
			StringBuilder SQLSelect = new StringBuilder("SELECT HL7Messages.");
			SQLSelect.Append(Utils.BuildColumnList(Enum.GetNames(typeof(HL7MessagesColumns))));

			SQLSelect.Append(" FROM [" + "HL7Messages" + "] inner join [" + "HL7MessageData" + "]");
			SQLSelect.Append(" ON HL7Messages.MessageDataID=HL7MessageData.ID");

			//filters and ordering
			if (Status == eMessageStatus.AllFailures)
			{
				SQLSelect.Append(" WHERE [" + "Status" + "]>" + (int)eMessageStatus.ProcessedSucessfully);
			}
			else
			{
				SQLSelect.Append(" WHERE [" + "Status" + "]=" + (int)Status);
			}

			SQLSelect.Append(" AND [" + "Direction" + "]=" + (int)Direction);

			string IgnoreFlag = "0";
			if (Ignore){IgnoreFlag = "1";}
			SQLSelect.Append(" AND [" + "Ignore" + "]=" + IgnoreFlag);

			//set up the query
			string SqlStr = SQLSelect.ToString();

			//run the query
			//open the connection
			AdsCommand myCommand = new AdsCommand(SqlStr, adsPracticeConnection);
 
			try
			{
				//open
				myCommand.Connection.Open();
				//execute
				dr = myCommand.ExecuteReader();
				while(dr.Read())
				{
					CMessage m = new CMessage();
					m.ID = dr.GetInt32((int)HL7MessagesColumns.ID);
					if (!dr.IsDBNull((int)HL7MessagesColumns.AptRepeatDate))
						m.AptRepeatDate = dr.GetDateTime((int)HL7MessagesColumns.AptRepeatDate);
					m.Connection = dr.GetString((int)HL7MessagesColumns.Connection).TrimEnd(trimChars);
					// Direction and Ignore are read as 16-bit values, while Status and xferCount
					// are 32-bit. The reader calls must match those column types.
					m.Direction = (eMessageDirection) dr.GetInt16((int)HL7MessagesColumns.Direction);
					if (!dr.IsDBNull((int)HL7MessagesColumns.ErrorMsg))
						m.ErrorMsg = dr.GetString((int)HL7MessagesColumns.ErrorMsg).TrimEnd(trimChars);
					m.Ignore = (Byte)(dr.GetInt16((int)HL7MessagesColumns.Ignore));
					m.MessageDataID = dr.GetString((int)HL7MessagesColumns.MessageDataID);
					m.Status = (eMessageStatus)dr.GetInt32((int)HL7MessagesColumns.Status);
					if (!dr.IsDBNull((int)HL7MessagesColumns.TriggerID))
						m.TriggerID = dr.GetString((int)HL7MessagesColumns.TriggerID);
					m.xferCount = dr.GetInt32((int)HL7MessagesColumns.xferCount);
					if (!dr.IsDBNull((int)HL7MessagesColumns.xferDate))
						m.xferDate = dr.GetDateTime((int)HL7MessagesColumns.xferDate);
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
				// close the reader
				if (dr != null){dr.Close();}
				// close the reader and command
				myCommand.Connection.Close();
				myCommand.Dispose();
			}
		}

		/// <summary>
		/// Creates messages in bulk. 
		/// </summary>
		public int CreateBigAssMessage(ArrayList messages)
		{
			StringBuilder SQLInsert = null;
			StringBuilder MsgSelect = null;
			AdsCommand myCommand = null;
			string SqlStr = "";

			foreach (CMessage m in messages)
			{
				SQLInsert = null;
				myCommand = null;
				SqlStr = "";

				//need to create message structure data?
				if (m.MessageDataID == null || m.MessageDataID == "")
				{
					string MsgControl = "";
					// The three characters after SIU^ or ADT^ prefix the data ID. For example
					// "SIU^S12" gives "S12" plus the GUID text, cut to 32 characters. Other
					// message types get no prefix.
					if (m.MessageData.Length > 0)
					{
						//extract the message type from the message
						int index = m.MessageData.IndexOf(@"SIU^");
						// A type marker in the last three characters makes Substring throw, since
						// index+4+3 would pass the end of the string.
						if (index == -1)
							index = m.MessageData.IndexOf(@"ADT^");
						if (index != -1)
							MsgControl = m.MessageData.Substring(index+4, 3);
					}

					string strMsgID = MsgControl + Utils.CreateGUID();
					strMsgID = strMsgID.Substring(0, 32);
					m.MessageDataID = strMsgID;

					//set up the query
					SQLInsert = new StringBuilder(@"INSERT INTO " + "HL7MessageData" + @" VALUES(");
					SQLInsert.Append(@"'" + SqlText(m.MessageDataID) + "',");
					SQLInsert.Append(@"'" + Utils.Escape(m.CompressedMessageData) + "')");
					SqlStr = SQLInsert.ToString();

					//create the command
					myCommand = new AdsCommand(SqlStr, adsPracticeConnection);

					try
					{
						//open
						myCommand.Connection.Open();
						myCommand.ExecuteNonQuery();
					}
					catch (Exception e)
					{
						throw new HL7DBException("CreateMessage - MessageData", e);
					}
					finally
					{
						// close the command
						myCommand.Connection.Close();
						myCommand.Dispose();
					}
				}

				//set up the query
				SQLInsert = new StringBuilder(@"INSERT INTO HL7Messages VALUES(DEFAULT,");
				SQLInsert.Append(@"'" + SqlText(m.TriggerID) + "', ");
				SQLInsert.Append(@"'" + SqlText(m.MessageDataID) + "', ");
				SQLInsert.Append(@"'" + SqlText(m.Connection) + "', ");
				if (m.AptRepeatDate != DateTime.MinValue)
					SQLInsert.Append(@"'" + Utils.AdvDTString(m.AptRepeatDate) + "', ");
				else
					SQLInsert.Append("NULL, ");
				if (m.ErrorMsg != null)
					SQLInsert.Append(@"'" + SqlText(m.ErrorMsg) + "', ");
				else
					SQLInsert.Append("NULL, ");
				if (m.xferDate != DateTime.MinValue)
					SQLInsert.Append("'" + Utils.AdvDTString(m.xferDate) + "', ");
				else
					SQLInsert.Append("NULL, ");
				SQLInsert.Append( "" + m.xferCount + ", ");
				SQLInsert.Append( "" + (int)m.Direction + ", ");
				SQLInsert.Append( "" + m.Ignore + ", ");
				SQLInsert.Append((int)m.Status);
				SQLInsert.Append(") ");

				//set up the query
				SqlStr = SQLInsert.ToString();
	
				//create the command
				myCommand = new AdsCommand(SqlStr, adsPracticeConnection);
 
				try
				{
					//open
					myCommand.Connection.Open();
					myCommand.ExecuteNonQuery();
				}
				catch (Exception e)
				{
					throw new HL7DBException("CreateMessage - Message", e);
				}
				finally
				{
					// close the command
					myCommand.Connection.Close();
					myCommand.Dispose();
				}

				//get the identity value
				//set up the query
				MsgSelect = new StringBuilder(@"select ID from HL7Messages where ");
				MsgSelect.Append(@"MessageDataID='" + SqlText(m.MessageDataID) + "' ");
				MsgSelect.Append(@"and Connection='" + SqlText(m.Connection) + "'");
				SqlStr = MsgSelect.ToString();

				RunScalar(SqlStr);
			}

			return 0;
		}

		/// <summary>
		/// Create a new message
		/// </summary>
		public int CreateMessage(CMessage Message)
		{
			StringBuilder SQLInsert = null;
			StringBuilder MsgSelect;
			AdsCommand myCommand = null;
			string SqlStr = "";
			//
			//create the message data
			//
			if (Message.MessageDataID == null || Message.MessageDataID == "")
			{
				//extract the message type from the message
				string MsgControl = "";
				if (Message.MessageData.Length > 0)
				{
					int index = Message.MessageData.IndexOf(@"SIU^");
					if (index == -1)
						index = Message.MessageData.IndexOf(@"ADT^");
					if (index != -1)
						MsgControl = Message.MessageData.Substring(index+4, 3);
				}

				//create the ID from the message control and a new guid
				string strMsgID = MsgControl + Utils.CreateGUID();
				//truncate it to the original size
				strMsgID = strMsgID.Substring(0, 32);
				Message.MessageDataID = strMsgID;

				//set up the query
				SQLInsert = new StringBuilder(@"INSERT INTO " + "HL7MessageData" + @" VALUES(");
				SQLInsert.Append(@"'" + SqlText(Message.MessageDataID) + "',");
				SQLInsert.Append(@"'" + Utils.Escape(Message.CompressedMessageData) + "')");
				//set up the query
				SqlStr = SQLInsert.ToString();
	
				//create the command
				myCommand = new AdsCommand(SqlStr, adsPracticeConnection);
 
				try
				{
					//open
					myCommand.Connection.Open();
					myCommand.ExecuteNonQuery();
				}
				catch (Exception e)
				{
					throw new HL7DBException("CreateMessage - MessageData", e);
				}
				finally
				{
					// close the command
					myCommand.Connection.Close();
					myCommand.Dispose();
				}

			}

			//
			//create the message
			//
			
			//set up the query
			SQLInsert = new StringBuilder(@"INSERT INTO HL7Messages VALUES(DEFAULT,");
			SQLInsert.Append(@"'" + SqlText(Message.TriggerID) + "', ");
			SQLInsert.Append(@"'" + SqlText(Message.MessageDataID) + "', ");
			SQLInsert.Append(@"'" + SqlText(Message.Connection) + "', ");

			if (Message.AptRepeatDate != DateTime.MinValue)
				SQLInsert.Append(@"'" + Utils.AdvDTString(Message.AptRepeatDate) + "', ");
			else
				SQLInsert.Append("NULL, ");

			if (Message.ErrorMsg != null)
				SQLInsert.Append(@"'" + SqlText(Message.ErrorMsg) + "', ");
			else
				SQLInsert.Append("NULL, ");
			
			if (Message.xferDate != DateTime.MinValue)
				SQLInsert.Append("'" + Utils.AdvDTString(Message.xferDate) + "', ");
			else
				SQLInsert.Append("NULL, ");

			SQLInsert.Append( "" + Message.xferCount + ", ");
			SQLInsert.Append( "" + (int)Message.Direction + ", ");
			SQLInsert.Append( "" + Message.Ignore + ", ");
			SQLInsert.Append((int)Message.Status);
			SQLInsert.Append(") ");
			//set up the query
			SqlStr = SQLInsert.ToString();
	
			//create the command
			myCommand = new AdsCommand(SqlStr, adsPracticeConnection);
 
			try
			{
				//open
				myCommand.Connection.Open();
				myCommand.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				throw new HL7DBException("CreateMessage - Message", e);
			}
			finally
			{
				// close the command
				myCommand.Connection.Close();
				myCommand.Dispose();
			}

			//
			// get the identity value
			//
			
			//set up the query
			MsgSelect = new StringBuilder(@"select ID from HL7Messages where ");
			MsgSelect.Append(@"MessageDataID='" + SqlText(Message.MessageDataID) + "' ");
			MsgSelect.Append(@"and Connection='" + SqlText(Message.Connection) + "'");
			//set up the query
			SqlStr = MsgSelect.ToString();

			// RunScalar casts straight to Int32. If no row matches, the null result fails the cast
			// and is raised as HL7DBException.
			Int32 newID = RunScalar(SqlStr);
			return newID;
		}

		/// <summary>
		/// With UpdateStatusOnly, only ErrorMsg, xferDate, xferCount and Status change, and the
		/// data row is not touched. Otherwise the message data is rewritten as a second statement
		/// outside any transaction.
		/// </summary>
		public void UpdateMessage(CMessage Message, Boolean UpdateStatusOnly)
		{
			//this holds the entire querystring
			string SqlStr = "";

			//
			// create the query for the row data
			//

			//holds the individual column data
			StringBuilder SQLCols = new StringBuilder();
			if (!UpdateStatusOnly)
			{
				//build the row query
				SQLCols.Append(@"TriggerID='" + SqlText(Message.TriggerID) + "', ");
				SQLCols.Append(@"Connection='" + SqlText(Message.Connection) + "', ");
				if (Message.AptRepeatDate != DateTime.MinValue)
					SQLCols.Append(@"AptRepeatDate='" + Utils.AdvDTString(Message.AptRepeatDate) + "', ");
				SQLCols.Append("Direction=" + (int)Message.Direction + ", ");
				SQLCols.Append("Ignore=" + Message.Ignore + ", ");
			}

			if (Message.ErrorMsg != null)
				SQLCols.Append(@"ErrorMsg='" + SqlText(Message.ErrorMsg) + "', ");

			if (Message.xferDate != DateTime.MinValue)
				SQLCols.Append("xferDate='" + Utils.AdvDTString(Message.xferDate) + "', ");

			SQLCols.Append("xferCount=" + Message.xferCount + ", ");
			SQLCols.Append("Status=" + (int)Message.Status);
			
			//holds the table name
			StringBuilder SQLUpdate = new StringBuilder("UPDATE [" + "HL7Messages" + "] ");
			SQLUpdate.Append(" SET " + SQLCols.ToString());
			SQLUpdate.Append(" WHERE ID=" + Message.ID);
			
			//set up the query
			SqlStr = SQLUpdate.ToString();

			//create the command
			AdsCommand myCommand = new AdsCommand(SqlStr, adsPracticeConnection);
 
			try
			{
				//open
				myCommand.Connection.Open();
				myCommand.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				throw new HL7DBException("UpdateMessage", e);
			}
			finally
			{
				// close the command
				myCommand.Connection.Close();
				myCommand.Dispose();
			}

			//
			//if this is all we need to do then leave
			//
			if (UpdateStatusOnly){return;}

			//
			// create the query for the data
			//
			
			//holds the table name
			SQLUpdate = new StringBuilder("UPDATE HL7MessageData");
			// The escaped text stays local, so the caller's message keeps its data.
			string EscapedMessageData = Utils.Escape(Message.CompressedMessageData);
			SQLUpdate.Append(" SET " + "Message='" + EscapedMessageData + "'");
			SQLUpdate.Append(" WHERE ID='" + SqlText(Message.MessageDataID) + "'");
			
			//set up the query
			SqlStr = SQLUpdate.ToString();

			//create the command
			myCommand = new AdsCommand(SqlStr, adsPracticeConnection);
 
			try
			{
				//open
				myCommand.Connection.Open();
				myCommand.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				throw new HL7DBException("UpdateMessage", e);
			}
			finally
			{
				// close the command
				myCommand.Connection.Close();
				myCommand.Dispose();
			}
		}


		//
		// REPORTING FUNCTIONS
		//

		/// <summary>
		/// This method will get the count of messages that fit the
		/// criteria specified.
		/// </summary>
		/// <param name="Sd">The start date</param>
		/// <param name="Ed">The end date</param>
		/// <param name="ConName">The connection that the messages
		/// must have travelled over</param>
		/// <param name="Direction">The direction that the message
		/// must have been travelling</param>
		/// <param name="eType">The message type or eAny for all</param>
		/// <param name="SuccessfulFlag">If true this means it must
		/// have been passed through->processed successfully; false
		/// means it must have failed</param>
		/// <returns>The count</returns>
		public int GetMessageConversionCount(DateTime Sd, DateTime Ed, string ConName, int Direction, eHL7EventType eType, Boolean SuccessfulFlag)
		{
			return CReports.GetReports().GetMessageConversionCount(Sd, Ed, ConName, Direction, eType, SuccessfulFlag);
		}

		/// <summary>
		/// This method will get the count of messages that fit the
		/// criteria specified.
		/// </summary>
		/// <param name="Sd">The start date</param>
		/// <param name="Ed">The end date</param>
		/// <param name="ConName">The connection that the messages
		/// must have travelled over</param>
		/// <param name="SuccessfulFlag">If true this means it must
		/// have been passed through->processed successfully; false
		/// means it must have failed</param>
		/// <returns>The count</returns>
		public int GetMessageTransferCount(DateTime Sd, DateTime Ed, string ConName, Boolean SuccessfulFlag)
		{
			return CReports.GetReports().GetMessageTransferCount(Sd, Ed, ConName, SuccessfulFlag);
		}

		/// <summary>
		/// Posts a UTC transaction from HL7
		/// </summary>
		public Boolean PostTransaction(CHL7PostData PostData)
		{
			StringBuilder fields = new StringBuilder();
			string ID = Utils.CreateGUID();
			// The key is built from chart number + last name + HL7 ID joined with no separator, so
			// different splits of the same characters give the same key.
			string strMD5 = PostData.szChartNumber + PostData.szLastName + PostData.szHL7ID;
			string md5Key = Utils.MD5EncryptMsg(strMD5, 20);

			//get the column values
			fields.Append("'" + ID + "', ");				//ID
			fields.Append("0, ");							//Checked
			fields.Append("0, ");							//Selected
			fields.Append("'" + SqlText(PostData.szChartNumber) + "', ");//ChartNumber
			fields.Append("0, ");							//ServiceCode
			fields.Append("'" + SqlText(PostData.szProvider) + "', ");//Provider
			fields.Append("'" + Utils.AdvDTString(PostData.DateFrom) + "', ");//DateFrom
			fields.Append("'" + SqlText(PostData.szDiagnosis1) + "', ");//Diagnosis1
			fields.Append("'" + SqlText(PostData.szDiagnosis2) + "', ");//Diagnosis2
			fields.Append("'" + SqlText(PostData.szDiagnosis3) + "', ");//Diagnosis3
			fields.Append("'" + SqlText(PostData.szDiagnosis4) + "', ");//Diagnosis4
			fields.Append("'" + SqlText(PostData.szTranCode) + "', ");//TranCode
			fields.Append("'" + SqlText(PostData.szMod1) + "', ");	//Mod1
			fields.Append("'" + SqlText(PostData.szMod2) + "', ");	//Mod2
			fields.Append("'" + SqlText(PostData.szMod3) + "', ");	//Mod3
			fields.Append("'" + SqlText(PostData.szMod4) + "', ");	//Mod4
			fields.Append("" + PostData.Units + ", ");		//Units
			// PostData.Order is written into the Fee position.
			fields.Append("" + PostData.Order + ", ");		//Fee
			fields.Append("'" + SqlText(PostData.szLastName) + "', ");//LastName
			fields.Append("'" + SqlText(PostData.szFirstName) + "', ");//FirstName
			fields.Append("'" + Utils.AdvDTString(PostData.BirthDate) + "', ");//BirthDate
			fields.Append("'" + SqlText(PostData.szSocialSecurity) + "', ");//SocSecurity
			fields.Append("-1, ");							//PartyType
			fields.Append("'" + SqlText(PostData.szFacility) + "', ");//Facility
			fields.Append("0, ");							//Action
			fields.Append("0, ");							//DateTimeOfService
			fields.Append("'" + SqlText(PostData.szHL7ID) + "', ");	//HL7Ident
			fields.Append("'', ");							//RecordSource
			fields.Append("'" + Utils.AdvDTString(DateTime.Now) + "', ");//DateTimeEntered
			fields.Append("NULL, ");						//DateTimePosted NULL
			fields.Append("0, ");							//HasRequestSent
			fields.Append("0, ");							//OutComeNotificationSent
			fields.Append("'" + SqlText(md5Key) + "', ");		//MD5
			fields.Append("'" + SqlText(PostData.szDiagnosis5) + "', ");//Diagnosis5
			fields.Append("'" + SqlText(PostData.szDiagnosis6) + "', ");//Diagnosis6
			fields.Append("'" + SqlText(PostData.szDiagnosis7) + "', ");//Diagnosis7
			fields.Append("'" + SqlText(PostData.szDiagnosis8) + "'");//Diagnosis8

			//build the query
			StringBuilder SQLInsert = new StringBuilder("INSERT INTO [" + "MWUTC" + "] ");
			SQLInsert.Append(" VALUES (" + fields.ToString() + ")");

			//set up the query
			string SqlStr = SQLInsert.ToString();

			//run the query
			AdsCommand myCommand = new AdsCommand(SqlStr, adsPracticeConnection);
 
			try
			{
				//open
				myCommand.Connection.Open();
				myCommand.ExecuteNonQuery();
			}
			catch (Exception e)
			{
				HL7Logging.WriteErrorLogFile("Error inserting transaction. " + e.Message);
				return false;
			}
			finally
			{
				// close the command
				myCommand.Connection.Close();
				myCommand.Dispose();
			}

			return true;
		}

		/// <summary>
		/// Expects the first column of the first row to be a non-null Int32. A null or other type
		/// throws, and the error is wrapped with its message added.
		/// </summary>
		private int RunScalar(string StrSQL)
		{
			AdsCommand Cmd = new AdsCommand(StrSQL, adsPracticeConnection);
			try
			{
				Cmd.Connection.Open();
				//run the command
				Int32 newID = (Int32)Cmd.ExecuteScalar();
				return newID;
			}
			catch (Exception e)
			{
				throw new HL7DBException("RunScalar: " + e.Message, e);
			}
			finally
			{
				Cmd.Connection.Close();
				Cmd.Dispose();
			}
		}

		// doubles single quotes so a value can sit inside a quoted SQL literal
		private static string SqlText(string Value)
		{
			// A null value stays null. Concatenated into a quoted literal, null gives '', so
			// callers store an empty string rather than SQL NULL.
			return (Value == null) ? null : Value.Replace("'", "''");
		}
	}
}
