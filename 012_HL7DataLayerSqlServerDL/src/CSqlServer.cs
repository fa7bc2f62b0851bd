/*
 * Stores and reads HL7 triggers and messages in SQL Server, and hands patient, scheduling,
 * shared-data and report calls on to the helper objects returned by CPatientDemographics,
 * CScheduling, CSharedData and CReports. InitializeComponent builds six SqlDataAdapters, and every
 * one of their commands runs on sqlPracticeConnection. SetPracticeConnectionString and
 * SetSharedDataConnectionString must run before any data call, because they replace the built-in
 * connection strings and push the same strings to the helpers. A message is stored as two rows: a
 * payload row in HL7MessageData with a 32-character string ID, and an HL7Messages row with an
 * identity int ID that points to it through MessageDataID.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Collections.Specialized;
using HL7.Common;
using HL7.Common.DataSets;

namespace HL7.DataLayer.SqlServerDL
{
	/// <summary>
	/// Implements several data interfaces on one component. Most interface members forward to a
	/// helper. The trigger, message and posting members work directly on the typed DSHL7 dataset.
	/// </summary>
	public class CSqlServer : Component, IHL7Data, IPatientDemographics, IScheduling, IHL7Tables, IHL7Reporting, IHL7PostBack 
    	{
		/// <summary>
		/// Practice database connection. All six adapters, RunScalar and PostTransaction use it, so
		/// its connection string decides where every trigger and message read or write goes.
		/// </summary>
		private System.Data.SqlClient.SqlConnection sqlPracticeConnection;
		/// <summary>
		/// Shared-data connection. In this class only TestSharedConnection opens it. Shared-data
		/// queries go through CSharedData, which receives the same connection string.
		/// </summary>
		private System.Data.SqlClient.SqlConnection sqlSharedConnection;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand1;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand1;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand1;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand1;
		private System.Data.SqlClient.SqlDataAdapter daHL7Messages;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand2;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand2;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand2;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand2;
		private System.Data.SqlClient.SqlDataAdapter daHL7Trigger;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand3;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand3;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand3;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand3;
		private System.Data.SqlClient.SqlDataAdapter daHL7TriggerByID;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand4;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand4;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand4;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand4;
		/// <summary>
		/// Reads one HL7MessageData payload row by its 32-character ID, and writes payload changes
		/// back in UpdateMessage.
		/// </summary>
		private System.Data.SqlClient.SqlDataAdapter daMessageDataByID;
		/// <summary>
		/// Its select joins HL7MessageData to HL7Messages on the same Status, Ignore and Direction
		/// filters as daHL7Messages, so it loads exactly the payloads of the messages that
		/// daHL7Messages loads. Its insert has no read-back.
		/// </summary>
		private System.Data.SqlClient.SqlDataAdapter daMessageData;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand5;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand5;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand5;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand5;
		/// <summary>
		/// Reads one HL7Messages row by its int identity ID. UpdateMessage uses it to fetch and
		/// write back the message row.
		/// </summary>
		private System.Data.SqlClient.SqlDataAdapter daHL7MessagesByID;
		private System.Data.SqlClient.SqlCommand sqlSelectCommand6;
		private System.Data.SqlClient.SqlCommand sqlInsertCommand6;
		private System.Data.SqlClient.SqlCommand sqlUpdateCommand6;
		private System.Data.SqlClient.SqlCommand sqlDeleteCommand6;
		private Container components = null;

		/// <summary>
		/// InitializeComponent has to run first, so the connections and adapters exist before any
		/// Set...ConnectionString call. The four accessor calls then run once each at construction,
		/// and their results are discarded.
		/// </summary>
		public CSqlServer()
		{
			InitializeComponent();
			CPatientDemographics.GetPDem();
			CScheduling.GetSch();
			CSharedData.GetSharedData();
			CReports.GetReports();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Implementation of IHL7Data 
		#region data connectstrings
		public bool CheckAndCreateDSN(CConceptPracticeInfo li)
		{
			return true;
		}

		public void StartSynchronization()
		{
			return;
		}

		/// <summary>
		/// Builds a SqlClient connection string from the login fields and gives it to the practice
		/// connection and to the demographics, scheduling and reports helpers. The password and
		/// server are wrapped in double quotes; the catalog is not. For example, user u, server s
		/// and catalog c give: packet size=4096;user id=u;password="…";data source="s";persist
		/// security info=True;initial catalog=c.
		/// </summary>
		public void SetPracticeConnectionString(CLoginInfo Info)
		{
			string sUser = Info.User;
			string sPass = Info.Pass;
			string sServer = Info.Server;
			string sCatalog = Info.Catalog;
            string sConnection ="packet size=4096;user id=" + sUser + ";password=\"" + sPass + "\";data source=\"" + sServer;
			sConnection += "\";persist security info=True;initial catalog=" + sCatalog;
			sqlPracticeConnection.ConnectionString = sConnection;
			CPatientDemographics.GetPDem().SetConnection(sConnection);
			CScheduling.GetSch().SetConnection(sConnection);
			CReports.GetReports().SetConnection(sConnection);
		}

		/// <summary>
		/// Builds the connection string the same way as SetPracticeConnectionString, but sends it
		/// only to the shared connection and to CSharedData.
		/// </summary>
		public void SetSharedDataConnectionString(CLoginInfo Info)
		{
			string sUser = Info.User;
			string sPass = Info.Pass;
			string sServer = Info.Server;
			string sCatalog = Info.Catalog;
            string sConnection = "packet size=4096;user id=" + sUser + ";password=\"" + sPass + "\";data source=\"" + sServer;
            sConnection += "\";persist security info=True;initial catalog=" + sCatalog;
			sqlSharedConnection.ConnectionString = sConnection;
			CSharedData.GetSharedData().SetConnection(sConnection);
		}

		/// <summary>
		/// Tries to open the practice connection with its current connection string and returns
		/// false on any exception. The finally block closes the connection on both paths; Close on
		/// a connection that never opened does nothing.
		/// </summary>
		public bool TestPracticeConnection(CLoginInfo li)
		{
          
			try
			{
				sqlPracticeConnection.Open();
			}
			catch(Exception)
			{
                       return false;

                     
			}
			finally
			{
				sqlPracticeConnection.Close();
			}
			return true;
		}

		/// <summary>
		/// Same open-and-close probe as TestPracticeConnection, run against the shared-data
		/// connection.
		/// </summary>
		public bool TestSharedConnection(CLoginInfo li)
		{
			try
			{
				sqlSharedConnection.Open();
			}
			catch (Exception)
			{
				return false;
			}
			finally
			{
				sqlSharedConnection.Close();
			}
			return true;
		}

		#endregion
		#endregion


		#region Implementation of IPatientDemographics

		/// <summary>
		/// This member and the next two forward unchanged to the demographics helper. That helper
		/// uses the practice connection string set in SetPracticeConnectionString.
		/// </summary>
		public void GetPatient(string PatientID, int CaseID,  HL7.Common.DataSets.Patient Patientds)
		{
			CPatientDemographics.GetPDem().GetPatient(PatientID, CaseID, Patientds);
		}

		public void CachePatientData(bool bOn)
		{
			CPatientDemographics.GetPDem().CachePatientData(bOn);
		}

		public void GetPatientList(StringCollection Patients)
		{
			CPatientDemographics.GetPDem().GetPatientList(Patients);
		}

		#endregion //Implementation of IPatientDemographics


		#region Implementation of IScheduling

		/// <summary>
		/// The scheduling members in this region forward their arguments and results unchanged to
		/// the scheduling helper.
		/// </summary>
		public bool GetSingleAppointment(int AppointmentID,  HL7.Common.DataSets.Appointment Appointmentds)
		{
			return CScheduling.GetSch().GetSingleAppointment(AppointmentID, Appointmentds);
		}

		public bool GetRepeatingAppointment(int AppointmentID, CRepeatInfo Info, HL7.Common.DataSets.Appointment Appointmentds)
		{
			return CScheduling.GetSch().GetRepeatingAppointment(AppointmentID, Info, Appointmentds);
		}

		public void GetSingleAppointmentList(System.DateTime StartDate, int WindowWidthDays, System.Collections.ArrayList AppointmentIDs)
		{
			CScheduling.GetSch().GetSingleAppointmentList(StartDate, WindowWidthDays, AppointmentIDs);
		}

		public void GetRepeatingAppointmentList(System.DateTime luDate, System.Collections.ArrayList RptAppointmentIDs)
		{ 
			CScheduling.GetSch().GetRepeatingAppointmentList(luDate, RptAppointmentIDs);
		}

		public bool HasRptAppointmentExpired(int ApptID)
		{
			return CScheduling.GetSch().HasRptAppointmentExpired(ApptID);
		}

		public void GetRepeatingAppointmentInstances(int RptApptID, DateTime StartDate, DateTime EndDate, System.Collections.Specialized.StringCollection InstanceDates)
		{
			CScheduling.GetSch().GetRepeatingAppointmentInstances(RptApptID, StartDate, EndDate, InstanceDates);
		}

		public void GetS12MessageData(int AptID, string ConnectionName,  System.Collections.ArrayList Messages)
		{
			CScheduling.GetSch().GetS12MessageData(AptID, ConnectionName, Messages);
		}
		#endregion


		#region Implementation of IHL7Tables

		/// <summary>
		/// Each call creates a new SqlCreateTables and passes it the login info. The connections
		/// held by this class take no part.
		/// </summary>
		public void CreateHL7Tables(CLoginInfo Info)
		{
			SqlCreateTables ct = new SqlCreateTables();
			ct.CreateHL7Tables(Info);
		}

		public void CreateSharedHL7Tables(CLoginInfo Info)
		{
			SqlCreateTables ct = new SqlCreateTables();
			ct.CreateSharedHL7Tables(Info);
		}

		#endregion 

		#region Implementation of IHL7Reporting

		/// <summary>
		/// Forwards to CSharedData with a fixed -1 as the extra third argument that the shared-data
		/// call takes.
		/// </summary>
		public void GetConnections(string DatabaseName, string Server, System.Collections.ArrayList Connections)
		{
			CSharedData.GetSharedData().GetConnections(DatabaseName, Server, -1, Connections);
		}

		public bool CheckPortConflicts(CConnectionInfo ci, ref string OtherServer)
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

		public void GetConnection(int ID,  ref CConnectionInfo ci)
		{
			CSharedData.GetSharedData().GetConnection(ID, ref ci);
		}


		/// <summary>
		/// Maps CreateConnection onto CSharedData.InsertConnection. The other connection members
		/// forward under matching names.
		/// </summary>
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

		public bool CheckConnectionUpdated(int ID, DateTime Time)
		{
			return CSharedData.GetSharedData().CheckConnectionUpdated(ID, Time);
		}
 
		public bool PracticeIDExists(string ID)
		{
			return CSharedData.GetSharedData().PracticeIDExists(ID);
		}

		#endregion


		#region Sql backend specific methodss
		/// <summary>
		/// trig is replaced by a new CTrigger before the query runs. If no row matches TriggerID,
		/// the caller gets that empty trigger back, not its old object. Any failure, including one
		/// in FillTriggerObject, is rethrown wrapped as HL7DBException.
		/// </summary>
		public void GetTrigger(string TriggerID, ref CTrigger trig)
		{
			DSHL7 HL7ds = new DSHL7();
			CTrigger Trig = new CTrigger();
			trig = Trig;

			try
			{
				daHL7TriggerByID.SelectCommand.Parameters["@Param2"].Value = TriggerID;
				daHL7TriggerByID.Fill(HL7ds);

				if (HL7ds.HL7Trigger.Rows.Count == 0)
				{
					return;
				}

				DSHL7.HL7TriggerRow Row = (DSHL7.HL7TriggerRow)HL7ds.HL7Trigger.Rows[0];
				FillTriggerObject(Trig, Row);
			}
			catch (Exception ex)
			{
				throw new HL7.Common.HL7DBException("GetTrigger", ex);
			}
		}

		/// <summary>
		/// Copies a trigger row into a CTrigger and casts the stored ints back to their enums. A
		/// NULL ErrorMsg becomes "". A NULL LastProcessedDt leaves the object's existing value
		/// unchanged, which for a new CTrigger is its default.
		/// </summary>
		private void FillTriggerObject(CTrigger trig, DSHL7.HL7TriggerRow row)
		{
			trig.CaseID = row.CaseID;
			trig.CharID = row.CharID;
			trig.CreateDt = row.CreateDt;

			if (!row.IsErrorMsgNull())
			{
                trig.ErrorMsg = row.ErrorMsg;
			}
			else
			{
				trig.ErrorMsg = "";
			}


			trig.EventType = (eHL7EventType)row.EventType;
			trig.HL7MsgType = (eHL7MessageType)row.HL7MsgType;
			trig.ID = row.ID;
			trig.IntID = row.IntID;

			if (!row.IsLastProcessedDtNull())
			{
				trig.LastProcessedDt = row.LastProcessedDt;
			}

			trig.Status = (eTriggerStatus)row.Status;
			trig.TableType = (eTriggerTableType)row.TableType;

		}

		/// <summary>
		/// Appends one new CTrigger per row to Triggers without clearing the list first. The rows
		/// come in CreateDt order from the select.
		/// </summary>
		public void GetTriggers(eTriggerStatus Status, System.Collections.ArrayList Triggers)
		{
			DSHL7 HL7ds = new DSHL7();
			GetSqlTriggers(Status, HL7ds);

			CTrigger trig;
			foreach (DSHL7.HL7TriggerRow Row in HL7ds.HL7Trigger.Rows)
			{
				trig = new CTrigger();
				FillTriggerObject(trig, Row);
				Triggers.Add(trig);
			}
		}

		void GetSqlTriggers(eTriggerStatus Status, DSHL7 HL7ds)
		{
			// Clears the trigger table first, so the dataset holds only triggers of the requested
			// status.
			HL7ds.HL7Trigger.Clear();
			try
			{
				daHL7Trigger.SelectCommand.Parameters["@Param2"].Value = (int)Status;
				daHL7Trigger.Fill(HL7ds);
			}
			catch (Exception ex)
			{
				throw new HL7.Common.HL7DBException("GetSqlTriggers", ex);
			}
		}

		/// <summary>
		/// Loads the trigger by ID, changes only Status, and sets LastProcessedDt to the current
		/// time when the new status is ProcessedSucessfully. The row is written through
		/// daHL7Trigger, whose update command sets the same columns as the by-ID adapter's. If no
		/// row matches, the dataset has no changes and Update writes nothing.
		/// </summary>
		public void SetTriggerStatus(string triggerID, eTriggerStatus status)
		{
			DSHL7 HL7ds = new DSHL7();

			try
			{
				daHL7TriggerByID.SelectCommand.Parameters["@Param2"].Value = triggerID;
				daHL7TriggerByID.Fill(HL7ds);

				if (HL7ds.HL7Trigger.Rows.Count != 0)
				{
					DSHL7.HL7TriggerRow Row = (DSHL7.HL7TriggerRow)HL7ds.HL7Trigger.Rows[0];
					Row.Status = (int)status;
					if (status == eTriggerStatus.ProcessedSucessfully)
					{
						Row.LastProcessedDt = DateTime.Now;
					}
				}

				daHL7Trigger.Update(HL7ds);
			}
			catch (Exception ex)
			{
				throw new HL7.Common.HL7DBException("SetTriggerStatus", ex);
			}
		}

		/// <summary>
		/// Loads every Ready trigger and marks the first S12 trigger for AptID as processed.
		/// Because of the CreateDt ordering, that is the oldest one. The change goes through
		/// UpdateTrigger, which copies LastProcessedDt only when it is not MinValue.
		/// </summary>
		public void SetS12RepeatTriggerToProcessed(int AptID)
		{
			System.Collections.ArrayList alTriggers = new System.Collections.ArrayList();
			GetTriggers(eTriggerStatus.Ready, alTriggers);

			foreach (CTrigger trig in alTriggers)
			{
				if (trig.IntID == AptID && trig.EventType == eHL7EventType.S12)
				{
					trig.Status = eTriggerStatus.ProcessedSucessfully;
					UpdateTrigger(trig);
					break;
				}
			}
		}

		/// <summary>
		/// Searches the Ready triggers the same way as SetS12RepeatTriggerToProcessed. If none
		/// matches IntID with event S12, trig keeps the value the caller passed in.
		/// </summary>
		public void GetS12Trigger(int IntID, ref CTrigger trig)
		{
			System.Collections.ArrayList alTriggers = new System.Collections.ArrayList();
			GetTriggers(eTriggerStatus.Ready, alTriggers);

			foreach (CTrigger t in alTriggers)
			{
				if (t.IntID == IntID && t.EventType == eHL7EventType.S12)
				{
					trig = t;
					break;
				}
			}
		}

		/// <summary>
		/// Re-reads the stored row and copies the caller's fields over it. EventType, HL7MsgType
		/// and CreateDt are not copied, so the stored values stay. A null ErrorMsg or a MinValue
		/// LastProcessedDt also keeps the stored column. The not-found exception thrown inside the
		/// try is caught and wrapped again as "UpdateTrigger - Fill".
		/// </summary>
		public void UpdateTrigger(CTrigger Trigger)
		{
			DSHL7 ds = new DSHL7();
			try
			{
				daHL7TriggerByID.SelectCommand.Parameters["@Param2"].Value = Trigger.ID;
				daHL7TriggerByID.Fill(ds);
				if (ds.HL7Trigger.Rows.Count != 1)
				{
					throw new HL7.Common.HL7DBException("Trigger ID not found. ID: " + Trigger.ID);
				}
			}
			catch (Exception ex)
			{
				throw new HL7.Common.HL7DBException("UpdateTrigger - Fill", ex);
			}

			DSHL7.HL7TriggerRow row = (DSHL7.HL7TriggerRow)ds.HL7Trigger.Rows[0];
			row.CaseID = Trigger.CaseID;
			row.CharID = Trigger.CharID;
			if (Trigger.ErrorMsg != null)
			{
				row.ErrorMsg = Trigger.ErrorMsg;
			}
			row.IntID = Trigger.IntID;
			if (Trigger.LastProcessedDt != DateTime.MinValue)
			{
				row.LastProcessedDt = Trigger.LastProcessedDt;
			}
			row.Status = (int)Trigger.Status;
			row.TableType = (int)Trigger.TableType;
			
			try
			{
				daHL7TriggerByID.Update(ds);
			}
			catch (Exception ex)
			{
				throw new HL7.Common.HL7DBException("UpdateTrigger - Update", ex);
			}



		}

		/// <summary>
		/// An empty ID gets a new GUID. CreateDt is always the current time, whatever the trigger
		/// carries. A null ErrorMsg and a MinValue LastProcessedDt are stored as NULL.
		/// </summary>
		public void CreateTrigger(CTrigger Trigger)
		{
			DSHL7 ds = new DSHL7();
			DSHL7.HL7TriggerRow row = ds.HL7Trigger.NewHL7TriggerRow();

			if (Trigger.ID == "")
			{
				row.ID = Utils.CreateGUID();
			}
			else
			{
				row.ID = Trigger.ID;
			}

			row.CaseID = Trigger.CaseID;
			row.CharID = Trigger.CharID;
			row.CreateDt = DateTime.Now;
			if (Trigger.ErrorMsg != null)
			{
				row.ErrorMsg = Trigger.ErrorMsg;
			}
			row.EventType = (int)Trigger.EventType;
			row.HL7MsgType = (int)Trigger.HL7MsgType;
			row.IntID = Trigger.IntID;
			if (Trigger.LastProcessedDt != DateTime.MinValue)
			{
				row.LastProcessedDt = Trigger.LastProcessedDt;
			}
			row.Status = (int)Trigger.Status;
			row.TableType = (int)Trigger.TableType;

			try
			{
				// Adding the row marks it Added, so Update runs the by-ID adapter's INSERT and
				// then reads the row back by ID.
				ds.HL7Trigger.AddHL7TriggerRow(row);
				daHL7TriggerByID.Update(ds);
			}
			catch (Exception ex)
			{
				throw new HL7.Common.HL7DBException("CreateTrigger", ex);
			}
		}

		/// <summary>
		/// Counts the connection's HL7Messages rows with Status above 1 and returns true when the
		/// count is positive. A null connection name is sent as "", so it matches only rows with an
		/// empty Connection.
		/// </summary>
		public bool HasFailedMessages(string ConnectionName)
		{
			StringBuilder sb = new StringBuilder("select count(*) from [HL7Messages] ");
			sb.Append(" WHERE [Connection]=@Connection");
			sb.Append(" AND [Status]>1");

			string strSQL = sb.ToString();
			return RunScalar(strSQL, new System.Data.SqlClient.SqlParameter("@Connection", ConnectionName == null ? "" : ConnectionName));
		}

		/// <summary>
		/// Fetches failures with Ignore = false in the given direction, then keeps only those whose
		/// Connection equals ConnectionName exactly. The comparison is a case-sensitive ==.
		/// Matching messages are appended to Messages.
		/// </summary>
		public void GetFailedMessagesForConnection(string ConnectionName, eMessageDirection Direction, System.Collections.ArrayList Messages)
		{
			System.Collections.ArrayList alMsgs = new System.Collections.ArrayList();
			GetMessages(eMessageStatus.AllFailures, Direction, false, alMsgs);
			
			foreach (CMessage msg in alMsgs)
			{
				if (msg.Connection == ConnectionName && msg.Direction == Direction)
				{
					Messages.Add(msg);
				}
			}
		}

		/// <summary>
		/// AllFailures expands into one query per failure status, filling one dataset. Rows are
		/// grouped by status in the enum's order. Messages is appended to, not cleared.
		/// </summary>
		public void GetMessages(eMessageStatus Status, eMessageDirection Direction, bool Ignore, System.Collections.ArrayList Messages)
		{
            
			DSHL7 HL7ds = new DSHL7();

			if (Status == eMessageStatus.AllFailures)
			{
				// Walks each enum value from FailedToValidate up to, but not including,
				// AllFailures. It treats every value in that range as a failure status.
				for (eMessageStatus failure = eMessageStatus.FailedToValidate; failure < eMessageStatus.AllFailures; failure++)
					GetSqlMessages(failure, Direction, Ignore, HL7ds);
			}
			else
			{
				GetSqlMessages(Status, Direction, Ignore, HL7ds);
			}

			CMessage msg;
			// Row.HL7MessageDataRow follows the dataset relation to the payload row. This works
			// because GetSqlMessages loaded the payloads into the same dataset.
			foreach (DSHL7.HL7MessagesRow Row in HL7ds.HL7Messages.Rows)
			{
				msg = new CMessage();
				
				if (!Row.IsAptRepeatDateNull())
				{
					msg.AptRepeatDate = Row.AptRepeatDate;
				}
				
				msg.Direction = (eMessageDirection)Row.Direction;

				if (!Row.IsErrorMsgNull())
				{
					msg.ErrorMsg = Row.ErrorMsg;
				}
				else
				{
					msg.ErrorMsg = "";
				}

				msg.ID = Row.ID;
				msg.Ignore = Row.Ignore;
				msg.Connection = Row.Connection;
				msg.MessageDataID = Row.MessageDataID;
				msg.CompressedMessageData = Row.HL7MessageDataRow.Message;
				msg.Status = (eMessageStatus)Row.Status;
				msg.TriggerID = Row.TriggerID;
				msg.xferCount = Row.xferCount;

				if (!Row.IsxferDateNull())
				{
					msg.xferDate = Row.xferDate;
				}

				Messages.Add(msg);
			}
		}

		/// <summary>
		/// Fills the payload table before the message table. Each message row's parent payload is
		/// then already in the dataset when the relation is read. Repeated calls keep adding rows
		/// to the same ds.
		/// </summary>
		private void GetSqlMessages(eMessageStatus Status, eMessageDirection Direction, bool Ignore, DSHL7 ds)
		{
			try
			{
				daMessageData.SelectCommand.Parameters["@Param6"].Value = (byte)Direction;
				daMessageData.SelectCommand.Parameters["@Param5"].Value = Ignore;
				daMessageData.SelectCommand.Parameters["@Param4"].Value = Status;
				daMessageData.Fill(ds);

				daHL7Messages.SelectCommand.Parameters["@Param6"].Value = Direction;
				daHL7Messages.SelectCommand.Parameters["@Param5"].Value = Ignore;
				daHL7Messages.SelectCommand.Parameters["@Param4"].Value = Status;
				daHL7Messages.Fill(ds);
			}
			catch (Exception ex)
			{
				throw new HL7.Common.HL7DBException("GetSqlMessages", ex);
			}
		}

        /// <summary>
        /// Runs the two inserts of CreateMessage for each message in turn, with a new dataset per
        /// message. An exception stops the loop, and messages written before it stay in the
        /// database. Each message gets its MessageDataID set, and the method returns 0.
        /// </summary>
        public int CreateBigAssMessage(System.Collections.ArrayList messages)
        {
            foreach (CMessage msg in messages)
            {
                DSHL7 ds = new DSHL7();
            
                try
                {
                    DSHL7.HL7MessageDataRow HL7MessageDataRow = ds.HL7MessageData.NewHL7MessageDataRow();

                    string szModule = "";
                    if (msg.MessageData.Length > 0)
                    {
                        int index = msg.MessageData.IndexOf("SIU^");
                        if (index == -1)
                        {
                            index = msg.MessageData.IndexOf("ADT^");
                        }

                        if (index != -1)
                        {
                            szModule = msg.MessageData.Substring(index + 4, 3);
                        }
                    }

                    string szID = szModule + Utils.CreateGUID();
                    szID = szID.Substring(0, 32);
                    HL7MessageDataRow.ID = szID;

                    int nLen = msg.CompressedMessageData.Length;
                    if (nLen > 2500)
                    {
                        msg.CompressedMessageData = msg.CompressedMessageData.Substring(0, 2500);
                    }

                    HL7MessageDataRow.Message = msg.CompressedMessageData;
                    ds.HL7MessageData.AddHL7MessageDataRow(HL7MessageDataRow);

                    daMessageData.Update(ds);

                    msg.MessageDataID = szID;
                }
                catch (Exception ex)
                {
                    throw new HL7.Common.HL7DBException("CreateMessage - MessageData", ex);
                }

                try
                {
                    DSHL7.HL7MessagesRow HL7MessageRow = ds.HL7Messages.NewHL7MessagesRow();

                    if (msg.AptRepeatDate != DateTime.MinValue)
                    {
                        HL7MessageRow.AptRepeatDate = msg.AptRepeatDate;
                    }

                    HL7MessageRow.Connection = msg.Connection;
                    HL7MessageRow.Direction = (byte)msg.Direction;
                    if (msg.ErrorMsg != null)
                    {
                        HL7MessageRow.ErrorMsg = msg.ErrorMsg;
                    }

                    HL7MessageRow.Ignore = msg.Ignore;
                    HL7MessageRow.MessageDataID = msg.MessageDataID;
                    HL7MessageRow.Status = (int)msg.Status;
                    HL7MessageRow.TriggerID = msg.TriggerID;
                    HL7MessageRow.xferCount = msg.xferCount;
                    if (msg.xferDate != DateTime.MinValue)
                    {
                        HL7MessageRow.xferDate = msg.xferDate;
                    }
           
                    ds.HL7Messages.AddHL7MessagesRow(HL7MessageRow);

                    daHL7Messages.Update(ds);
                }
                catch (Exception ex)
                {
                    throw new HL7.Common.HL7DBException("CreateMessage - Message", ex);
                }
            }
            return 0;
        }

		public int CreateMessage(CMessage Message)
		{
			DSHL7 ds = new DSHL7();
			
			try
			{
				DSHL7.HL7MessageDataRow HL7MessageDataRow = ds.HL7MessageData.NewHL7MessageDataRow();

				// The payload ID starts with the three characters after the first "SIU^", or, if
				// there is none, after the first "ADT^". For example, MessageData containing
				// "SIU^S12" gives the prefix "S12". The GUID follows, and the result is cut to 32
				// characters to fit the VarChar(32) ID column. With no marker, the ID is the first
				// 32 characters of the GUID alone.
				string szModule = "";
				if (Message.MessageData.Length > 0)
				{
					int index = Message.MessageData.IndexOf("SIU^");
					if (index == -1)
					{
						index = Message.MessageData.IndexOf("ADT^");
					}

					if (index != -1)
					{
						szModule = Message.MessageData.Substring(index+4,3);
					}
				}

				string szID = szModule + Utils.CreateGUID();
				szID = szID.Substring(0, 32);
				HL7MessageDataRow.ID = szID;

				// Cuts the compressed data to the 2500 characters of the @Message parameter. The
				// cut also changes the caller's CMessage.
				int nLen = Message.CompressedMessageData.Length;
				if (nLen > 2500)
				{
					Message.CompressedMessageData = Message.CompressedMessageData.Substring(0, 2500);
				}

				HL7MessageDataRow.Message = Message.CompressedMessageData;
				ds.HL7MessageData.AddHL7MessageDataRow(HL7MessageDataRow);
				
				daMessageData.Update(ds);

				Message.MessageDataID = szID;
			}
			catch (Exception ex)
			{
				throw new HL7.Common.HL7DBException("CreateMessage - MessageData", ex);
			}

			try
			{
				DSHL7.HL7MessagesRow HL7MessageRow = ds.HL7Messages.NewHL7MessagesRow();

				if (Message.AptRepeatDate != DateTime.MinValue)
				{
					HL7MessageRow.AptRepeatDate = Message.AptRepeatDate;
				}

				HL7MessageRow.Connection = Message.Connection;
				HL7MessageRow.Direction = (byte)Message.Direction;
				if (Message.ErrorMsg != null)
				{
					HL7MessageRow.ErrorMsg = Message.ErrorMsg;
				}

				HL7MessageRow.Ignore = Message.Ignore;
				HL7MessageRow.MessageDataID = Message.MessageDataID;
				HL7MessageRow.Status = (int)Message.Status;
				HL7MessageRow.TriggerID = Message.TriggerID;
				HL7MessageRow.xferCount = Message.xferCount;
				if (Message.xferDate != DateTime.MinValue)
				{
					HL7MessageRow.xferDate = Message.xferDate;
				}

				ds.HL7Messages.AddHL7MessagesRow(HL7MessageRow);

				daHL7Messages.Update(ds);

				return HL7MessageRow.ID;
			}
			catch (Exception ex)
			{
				throw new HL7.Common.HL7DBException("CreateMessage - Message", ex);
			}
		}


		/// <summary>
		/// Rows[0] assumes both lookups found a row. The payload row is written first, through
		/// daMessageDataByID. The message row is then filled into the same dataset and written
		/// through daHL7MessagesByID. That second Update touches only the HL7Messages table,
		/// because the payload change was already accepted. MessageDataID itself is never changed
		/// here.
		/// </summary>
		public void UpdateMessage(CMessage Message, bool UpdateStatusOnly)
		{
			DSHL7 ds = new DSHL7();

			try
			{
				daMessageDataByID.SelectCommand.Parameters["@Param2"].Value = Message.MessageDataID;
				daMessageDataByID.Fill(ds);

				DSHL7.HL7MessageDataRow HL7MessageDataRow = 
					(DSHL7.HL7MessageDataRow)ds.HL7MessageData.Rows[0];

				HL7MessageDataRow.Message = Message.CompressedMessageData;
				daMessageDataByID.Update(ds);

				daHL7MessagesByID.SelectCommand.Parameters["@Param2"].Value = Message.ID;
				daHL7MessagesByID.Fill(ds);

				DSHL7.HL7MessagesRow HL7MessageRow = 
					(DSHL7.HL7MessagesRow)ds.HL7Messages.Rows[0];
				if (Message.AptRepeatDate != DateTime.MinValue)
				{
					HL7MessageRow.AptRepeatDate = Message.AptRepeatDate;
				}
			
				HL7MessageRow.Connection = Message.Connection;
				HL7MessageRow.Direction = (byte)Message.Direction;

				// A non-null ErrorMsg longer than 78 characters is cut to its first 79, so a
				// 100-character message keeps 79. The caller's CMessage is cut as well. A null
				// ErrorMsg leaves the stored value.
				if (Message.ErrorMsg != null)
				{
					if (Message.ErrorMsg.Length >= 79)
					{
						Message.ErrorMsg = Message.ErrorMsg.Substring(0,79);
					}
					HL7MessageRow.ErrorMsg = Message.ErrorMsg;
				}

				HL7MessageRow.Ignore = Message.Ignore;
				HL7MessageRow.Status = (int)Message.Status;
				HL7MessageRow.TriggerID = Message.TriggerID;
				HL7MessageRow.xferCount = Message.xferCount;
				if (Message.xferDate != DateTime.MinValue)
				{
					HL7MessageRow.xferDate = Message.xferDate;
				}

				daHL7MessagesByID.Update(ds);
			}
			catch (Exception ex)
			{

				throw new HL7.Common.HL7DBException("UpdateMessage", ex);
			}
		}

		#endregion

		#region implmentation of IReports 
		/// <summary>
		/// Both report counts forward unchanged to the reports helper, which uses the practice
		/// connection string.
		/// </summary>
		public int GetMessageConversionCount(DateTime Sd, DateTime Ed, string ConName, int Direction, eHL7EventType eType, bool SuccessfulFlag)
		{
			return CReports.GetReports().GetMessageConversionCount(Sd, Ed, ConName, Direction, eType, SuccessfulFlag);
		}

		public int GetMessageTransferCount(DateTime Sd, DateTime Ed, string ConName, bool SuccessfulFlag)
		{
			return CReports.GetReports().GetMessageTransferCount(Sd, Ed, ConName, SuccessfulFlag);
		}
		#endregion

		#region Implementation of IPostBack
		public bool PostTransaction(CHL7PostData PostData)
		{	
			StringBuilder sb = new StringBuilder();
			string szTempVal = PostData.szChartNumber + PostData.szLastName + PostData.szHL7ID;
			string szCheckSumVal = Utils.MD5EncryptMsg(szTempVal, 20);

			sb.Append("NEWID(), ");
			sb.Append("0, ");
			sb.Append("0, ");
			sb.Append("@ChartNumber, ");
			sb.Append("0, ");
			sb.Append("@Provider, ");
			sb.Append("'" + Utils.SqlDTString(PostData.DateFrom) + "', ");
			sb.Append("@Diagnosis1, ");
			sb.Append("@Diagnosis2, ");
			sb.Append("@Diagnosis3, ");
			sb.Append("@Diagnosis4, ");
			sb.Append("'', ");

			sb.Append("@TranCode, ");
			sb.Append("@Mod1, ");
			sb.Append("@Mod2, ");
			sb.Append("@Mod3, ");
			sb.Append("@Mod4, ");
			sb.Append(PostData.Units + ", ");
			sb.Append(PostData.Order + ", ");
			sb.Append("@LastName, ");
			sb.Append("@FirstName, ");
			sb.Append("'" + Utils.SqlDTString(PostData.BirthDate) + "', ");
			sb.Append("@SocialSecurity, ");

			sb.Append("0, ");
			sb.Append("0, ");
			sb.Append("@HL7ID, ");
			sb.Append("'', ");
			sb.Append("'" + Utils.SqlDTString(DateTime.Now) + "', ");

			sb.Append("NULL, ");
			sb.Append("0,");
			sb.Append("'" + szCheckSumVal + "',");
			sb.Append("@Diagnosis5, ");
			sb.Append("@Diagnosis6, ");
			sb.Append("@Diagnosis7, ");
			sb.Append("@Diagnosis8");
			
			StringBuilder sbInsert = new StringBuilder("INSERT INTO [Pending Transaction] ");

		    sbInsert.Append(" ([Unique ID], Post, [Transaction Status], [Chart Number], Billing, Provider, [Date From], [Diagnosis 1], [Diagnosis 2], [Diagnosis 3], [Diagnosis 4], [Diagnosis 5], [Transaction Code], [Modifier 1], [Modifier 2], [Modifier 3], [Modifier 4], Units, [Procedure Order], [Last Name], [First Name], [Birth Date], [Social Security], Exception, [Created By Application], [HL7 Message ID], [Error Message], [Created Date], [Modified Date], Viewed, [Checksum], Diagnosis_Code_5, Diagnosis_Code_6, Diagnosis_Code_7, Diagnosis_Code_8 )");
		
		    sbInsert.Append(" VALUES (" + sb.ToString() + ")");

			string strInsert = sbInsert.ToString();
			System.Data.SqlClient.SqlCommand cmdInsert = 
				new System.Data.SqlClient.SqlCommand(strInsert, sqlPracticeConnection);
			AddTextParameter(cmdInsert, "@ChartNumber", PostData.szChartNumber);
			AddTextParameter(cmdInsert, "@Provider", PostData.szProvider);
			AddTextParameter(cmdInsert, "@Diagnosis1", PostData.szDiagnosis1);
			AddTextParameter(cmdInsert, "@Diagnosis2", PostData.szDiagnosis2);
			AddTextParameter(cmdInsert, "@Diagnosis3", PostData.szDiagnosis3);
			AddTextParameter(cmdInsert, "@Diagnosis4", PostData.szDiagnosis4);
			AddTextParameter(cmdInsert, "@TranCode", PostData.szTranCode);
			AddTextParameter(cmdInsert, "@Mod1", PostData.szMod1);
			AddTextParameter(cmdInsert, "@Mod2", PostData.szMod2);
			AddTextParameter(cmdInsert, "@Mod3", PostData.szMod3);
			AddTextParameter(cmdInsert, "@Mod4", PostData.szMod4);
			AddTextParameter(cmdInsert, "@LastName", PostData.szLastName);
			AddTextParameter(cmdInsert, "@FirstName", PostData.szFirstName);
			AddTextParameter(cmdInsert, "@SocialSecurity", PostData.szSocialSecurity);
			AddTextParameter(cmdInsert, "@HL7ID", PostData.szHL7ID);
			AddTextParameter(cmdInsert, "@Diagnosis5", PostData.szDiagnosis5);
			AddTextParameter(cmdInsert, "@Diagnosis6", PostData.szDiagnosis6);
			AddTextParameter(cmdInsert, "@Diagnosis7", PostData.szDiagnosis7);
			AddTextParameter(cmdInsert, "@Diagnosis8", PostData.szDiagnosis8);
			try
			{
				cmdInsert.Connection.Open();
				cmdInsert.ExecuteNonQuery();
			}
			catch (Exception ex)
			{
				HL7Logging.WriteErrorLogFile("Error inserting transaction. " + ex.Message);
				return false;
			}
			finally
			{
				cmdInsert.Connection.Close();
			}
			return true;
		}

		/// <summary>
		/// Sends a null value as "". A SqlParameter whose Value is null counts as not supplied, and
		/// the command would then fail for that parameter.
		/// </summary>
		private static void AddTextParameter(System.Data.SqlClient.SqlCommand cmd, string Name, string Value)
		{
			cmd.Parameters.Add(new System.Data.SqlClient.SqlParameter(Name, Value == null ? "" : Value));
		}
		#endregion
		
		/// <summary>
		/// Runs a scalar query on the practice connection and returns true when the int result is
		/// greater than zero. The cast to int expects a count(*)-style result. The connection is
		/// closed in the finally block, and errors are wrapped as HL7DBException.
		/// </summary>
		private bool RunScalar(string StrSQL, params System.Data.SqlClient.SqlParameter[] Parameters)
		{
			System.Data.SqlClient.SqlCommand cmd1 = 
				new System.Data.SqlClient.SqlCommand(StrSQL, sqlPracticeConnection);
			cmd1.Parameters.AddRange(Parameters);
			try
			{
				cmd1.Connection.Open();
				int nCount = (int)cmd1.ExecuteScalar();
				
				if (nCount > 0)
					return true;
				else
					return false;
			}
			catch (Exception ex)
			{
				throw new HL7.Common.HL7DBException("RunScalar", ex);
			}
			finally
			{
				cmd1.Connection.Close();
			}
		}
		private void InitializeComponent()
		{
			this.sqlPracticeConnection = new System.Data.SqlClient.SqlConnection();
			this.sqlSharedConnection = new System.Data.SqlClient.SqlConnection();
			this.daMessageDataByID = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlDeleteCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlInsertCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand1 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand1 = new System.Data.SqlClient.SqlCommand();
			this.daHL7Messages = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlDeleteCommand2 = new System.Data.SqlClient.SqlCommand();
			this.sqlInsertCommand2 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand2 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand2 = new System.Data.SqlClient.SqlCommand();
			this.daHL7Trigger = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlDeleteCommand3 = new System.Data.SqlClient.SqlCommand();
			this.sqlInsertCommand3 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand3 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand3 = new System.Data.SqlClient.SqlCommand();
			this.daHL7TriggerByID = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlDeleteCommand4 = new System.Data.SqlClient.SqlCommand();
			this.sqlInsertCommand4 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand4 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand4 = new System.Data.SqlClient.SqlCommand();
			this.daMessageData = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlDeleteCommand5 = new System.Data.SqlClient.SqlCommand();
			this.sqlInsertCommand5 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand5 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand5 = new System.Data.SqlClient.SqlCommand();
			this.daHL7MessagesByID = new System.Data.SqlClient.SqlDataAdapter();
			this.sqlDeleteCommand6 = new System.Data.SqlClient.SqlCommand();
			this.sqlInsertCommand6 = new System.Data.SqlClient.SqlCommand();
			this.sqlSelectCommand6 = new System.Data.SqlClient.SqlCommand();
			this.sqlUpdateCommand6 = new System.Data.SqlClient.SqlCommand();
			// 
			// sqlPracticeConnection
			// 
			this.sqlPracticeConnection.ConnectionString = "workstation id=workstation.example;packet size=4096;user id=sa;password=<password>;data source=\"sqlhost.example\\WELNENIX_SQL\";persist security info=True;initial catalog=Welnenix Tutorial";
			// 
			// sqlSharedConnection
			// 
			this.sqlSharedConnection.ConnectionString = "workstation id=workstation.example;packet size=4096;user id=sa;password=<password>;data source=\"sqlhost.example\\WELNENIX_SQL\";persist security info=True;initial catalog=SharedData";
			// 
			// daMessageDataByID
			// 
			this.daMessageDataByID.DeleteCommand = this.sqlDeleteCommand1;
			this.daMessageDataByID.InsertCommand = this.sqlInsertCommand1;
			this.daMessageDataByID.SelectCommand = this.sqlSelectCommand1;
			this.daMessageDataByID.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																										new System.Data.Common.DataTableMapping("Table", "HL7MessageData", new System.Data.Common.DataColumnMapping[] {
																																																			 new System.Data.Common.DataColumnMapping("ID", "ID"),
																																																			 new System.Data.Common.DataColumnMapping("Message", "Message")})});
			this.daMessageDataByID.UpdateCommand = this.sqlUpdateCommand1;
			// 
			// sqlDeleteCommand1
			// 
			this.sqlDeleteCommand1.CommandText = "DELETE FROM HL7MessageData WHERE (ID = @Original_ID)";
			this.sqlDeleteCommand1.Connection = this.sqlPracticeConnection;
			this.sqlDeleteCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ID", System.Data.SqlDbType.VarChar, 32, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ID", System.Data.DataRowVersion.Original, null));
			// 
			// sqlInsertCommand1
			// 
			this.sqlInsertCommand1.CommandText = "INSERT INTO HL7MessageData(ID, Message) VALUES (@ID, @Message); SELECT ID, Messa" +
				"ge FROM HL7MessageData WHERE (ID = @ID)";
			this.sqlInsertCommand1.Connection = this.sqlPracticeConnection;
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.VarChar, 32, "ID"));
			this.sqlInsertCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Message", System.Data.SqlDbType.VarChar, 2500, "Message"));
			// 
			// sqlSelectCommand1
			// 
			this.sqlSelectCommand1.CommandText = "SELECT ID, Message FROM HL7MessageData WHERE (ID = @Param2)";
			this.sqlSelectCommand1.Connection = this.sqlPracticeConnection;
			this.sqlSelectCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Param2", System.Data.SqlDbType.VarChar, 32, "ID"));
			// 
			// sqlUpdateCommand1
			// 
			this.sqlUpdateCommand1.CommandText = "UPDATE HL7MessageData SET ID = @ID, Message = @Message WHERE (ID = @Original_ID)" +
				"; SELECT ID, Message FROM HL7MessageData WHERE (ID = @ID)";
			this.sqlUpdateCommand1.Connection = this.sqlPracticeConnection;
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.VarChar, 32, "ID"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Message", System.Data.SqlDbType.VarChar, 2500, "Message"));
			this.sqlUpdateCommand1.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ID", System.Data.SqlDbType.VarChar, 32, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ID", System.Data.DataRowVersion.Original, null));
			// 
			// daHL7Messages
			// 
			this.daHL7Messages.DeleteCommand = this.sqlDeleteCommand2;
			this.daHL7Messages.InsertCommand = this.sqlInsertCommand2;
			this.daHL7Messages.SelectCommand = this.sqlSelectCommand2;
			this.daHL7Messages.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																									new System.Data.Common.DataTableMapping("Table", "HL7Messages", new System.Data.Common.DataColumnMapping[] {
																																																				  new System.Data.Common.DataColumnMapping("ID", "ID"),
																																																				  new System.Data.Common.DataColumnMapping("TriggerID", "TriggerID"),
																																																				  new System.Data.Common.DataColumnMapping("MessageDataID", "MessageDataID"),
																																																				  new System.Data.Common.DataColumnMapping("Connection", "Connection"),
																																																				  new System.Data.Common.DataColumnMapping("AptRepeatDate", "AptRepeatDate"),
																																																				  new System.Data.Common.DataColumnMapping("ErrorMsg", "ErrorMsg"),
																																																				  new System.Data.Common.DataColumnMapping("xferDate", "xferDate"),
																																																				  new System.Data.Common.DataColumnMapping("xferCount", "xferCount"),
																																																				  new System.Data.Common.DataColumnMapping("Direction", "Direction"),
																																																				  new System.Data.Common.DataColumnMapping("Ignore", "Ignore"),
																																																				  new System.Data.Common.DataColumnMapping("Status", "Status")})});
			this.daHL7Messages.UpdateCommand = this.sqlUpdateCommand2;
			// 
			// sqlDeleteCommand2
			// 
			this.sqlDeleteCommand2.CommandText = "DELETE FROM HL7Messages WHERE (ID = @Original_ID)";
			this.sqlDeleteCommand2.Connection = this.sqlPracticeConnection;
			this.sqlDeleteCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ID", System.Data.SqlDbType.VarChar, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ID", System.Data.DataRowVersion.Original, null));
			// 
			// sqlInsertCommand2
			// 
			this.sqlInsertCommand2.CommandText = @"INSERT INTO HL7Messages(TriggerID, MessageDataID, Connection, AptRepeatDate, ErrorMsg, xferDate, xferCount, Direction, Ignore, Status) VALUES (@TriggerID, @MessageDataID, @Connection, @AptRepeatDate, @ErrorMsg, @xferDate, @xferCount, @Direction, @Ignore, @Status); SELECT ID, TriggerID, MessageDataID, Connection, AptRepeatDate, ErrorMsg, xferDate, xferCount, Direction, Ignore, Status FROM HL7Messages WHERE (ID = @@IDENTITY)";
			this.sqlInsertCommand2.Connection = this.sqlPracticeConnection;
			this.sqlInsertCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TriggerID", System.Data.SqlDbType.VarChar, 32, "TriggerID"));
			this.sqlInsertCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MessageDataID", System.Data.SqlDbType.VarChar, 32, "MessageDataID"));
			this.sqlInsertCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Connection", System.Data.SqlDbType.VarChar, 40, "Connection"));
			this.sqlInsertCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AptRepeatDate", System.Data.SqlDbType.DateTime, 8, "AptRepeatDate"));
			this.sqlInsertCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ErrorMsg", System.Data.SqlDbType.VarChar, 80, "ErrorMsg"));
			this.sqlInsertCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@xferDate", System.Data.SqlDbType.DateTime, 8, "xferDate"));
			this.sqlInsertCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@xferCount", System.Data.SqlDbType.Int, 4, "xferCount"));
			this.sqlInsertCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Direction", System.Data.SqlDbType.TinyInt, 1, "Direction"));
			this.sqlInsertCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Ignore", System.Data.SqlDbType.TinyInt, 1, "Ignore"));
			this.sqlInsertCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 4, "Status"));
			// 
			// sqlSelectCommand2
			// 
			this.sqlSelectCommand2.CommandText = "SELECT ID, TriggerID, MessageDataID, Connection, AptRepeatDate, ErrorMsg, xferDa" +
				"te, xferCount, Direction, Ignore, Status FROM HL7Messages WHERE (Status = @Param" +
				"4) AND (Ignore = @Param5) AND (Direction = @Param6)";
			this.sqlSelectCommand2.Connection = this.sqlPracticeConnection;
			this.sqlSelectCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Param4", System.Data.SqlDbType.Int, 4, "Status"));
			this.sqlSelectCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Param5", System.Data.SqlDbType.TinyInt, 1, "Ignore"));
			this.sqlSelectCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Param6", System.Data.SqlDbType.TinyInt, 1, "Direction"));
			// 
			// sqlUpdateCommand2
			// 
			this.sqlUpdateCommand2.CommandText = "UPDATE HL7Messages SET TriggerID = @TriggerID, MessageDataID = @MessageDataID, C" +
				"onnection = @Connection, AptRepeatDate = @AptRepeatDate, ErrorMsg = @ErrorMsg, x" +
				"ferDate = @xferDate, xferCount = @xferCount, Direction = @Direction, Ignore = @" +
				"Ignore, Status = @Status WHERE (ID = @Original_ID); SELECT ID, TriggerID, Messag" +
				"eDataID, Connection, AptRepeatDate, ErrorMsg, xferDate, xferCount, Direction, Ig" +
				"nore, Status FROM HL7Messages WHERE (ID = @ID)";
			this.sqlUpdateCommand2.Connection = this.sqlPracticeConnection;
			this.sqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TriggerID", System.Data.SqlDbType.VarChar, 32, "TriggerID"));
			this.sqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MessageDataID", System.Data.SqlDbType.VarChar, 32, "MessageDataID"));
			this.sqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Connection", System.Data.SqlDbType.VarChar, 40, "Connection"));
			this.sqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AptRepeatDate", System.Data.SqlDbType.DateTime, 8, "AptRepeatDate"));
			this.sqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ErrorMsg", System.Data.SqlDbType.VarChar, 80, "ErrorMsg"));
			this.sqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@xferDate", System.Data.SqlDbType.DateTime, 8, "xferDate"));
			this.sqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@xferCount", System.Data.SqlDbType.Int, 4, "xferCount"));
			this.sqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Direction", System.Data.SqlDbType.TinyInt, 1, "Direction"));
			this.sqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Ignore", System.Data.SqlDbType.TinyInt, 1, "Ignore"));
			this.sqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 4, "Status"));
			this.sqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ID", System.Data.SqlDbType.VarChar, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ID", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand2.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.VarChar, 4, "ID"));
			// 
			// daHL7Trigger
			// 
			this.daHL7Trigger.DeleteCommand = this.sqlDeleteCommand3;
			this.daHL7Trigger.InsertCommand = this.sqlInsertCommand3;
			this.daHL7Trigger.SelectCommand = this.sqlSelectCommand3;
			this.daHL7Trigger.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																									new System.Data.Common.DataTableMapping("Table", "HL7Trigger", new System.Data.Common.DataColumnMapping[] {
																																																			  new System.Data.Common.DataColumnMapping("ID", "ID"),
																																																			  new System.Data.Common.DataColumnMapping("HL7MsgType", "HL7MsgType"),
																																																			  new System.Data.Common.DataColumnMapping("EventType", "EventType"),
																																																			  new System.Data.Common.DataColumnMapping("CreateDt", "CreateDt"),
																																																			  new System.Data.Common.DataColumnMapping("CharID", "CharID"),
																																																			  new System.Data.Common.DataColumnMapping("IntID", "IntID"),
																																																			  new System.Data.Common.DataColumnMapping("CaseID", "CaseID"),
																																																			  new System.Data.Common.DataColumnMapping("TableType", "TableType"),
																																																			  new System.Data.Common.DataColumnMapping("ErrorMsg", "ErrorMsg"),
																																																			  new System.Data.Common.DataColumnMapping("Status", "Status"),
																																																			  new System.Data.Common.DataColumnMapping("LastProcessedDt", "LastProcessedDt")})});
			this.daHL7Trigger.UpdateCommand = this.sqlUpdateCommand3;
			// 
			// sqlDeleteCommand3
			// 
			this.sqlDeleteCommand3.CommandText = "DELETE FROM HL7Trigger WHERE (ID = @Original_ID)";
			this.sqlDeleteCommand3.Connection = this.sqlPracticeConnection;
			this.sqlDeleteCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ID", System.Data.SqlDbType.VarChar, 32, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ID", System.Data.DataRowVersion.Original, null));
			// 
			// sqlInsertCommand3
			// 
			this.sqlInsertCommand3.CommandText = "INSERT INTO HL7Trigger(ID, HL7MsgType, EventType, CreateDt, CharID, IntID, CaseID" +
				", TableType, ErrorMsg, Status, LastProcessedDt) VALUES (@ID, @HL7MsgType, @Even" +
				"tType, @CreateDt, @CharID, @IntID, @CaseID, @TableType, @ErrorMsg, @Status, @Las" +
				"tProcessedDt); SELECT ID, HL7MsgType, EventType, CreateDt, CharID, IntID, CaseID," +
				" TableType, ErrorMsg, Status, LastProcessedDt FROM HL7Trigger WHERE (ID = @ID) O" +
				"RDER BY CreateDt";
			this.sqlInsertCommand3.Connection = this.sqlPracticeConnection;
			this.sqlInsertCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.VarChar, 32, "ID"));
			this.sqlInsertCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HL7MsgType", System.Data.SqlDbType.Int, 4, "HL7MsgType"));
			this.sqlInsertCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EventType", System.Data.SqlDbType.Int, 4, "EventType"));
			this.sqlInsertCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreateDt", System.Data.SqlDbType.DateTime, 8, "CreateDt"));
			this.sqlInsertCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CharID", System.Data.SqlDbType.VarChar, 15, "CharID"));
			this.sqlInsertCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IntID", System.Data.SqlDbType.Int, 4, "IntID"));
			this.sqlInsertCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CaseID", System.Data.SqlDbType.Int, 4, "CaseID"));
			this.sqlInsertCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TableType", System.Data.SqlDbType.Int, 4, "TableType"));
			this.sqlInsertCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ErrorMsg", System.Data.SqlDbType.VarChar, 80, "ErrorMsg"));
			this.sqlInsertCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 4, "Status"));
			this.sqlInsertCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LastProcessedDt", System.Data.SqlDbType.DateTime, 8, "LastProcessedDt"));
			// 
			// sqlSelectCommand3
			// 
			this.sqlSelectCommand3.CommandText = "SELECT ID, HL7MsgType, EventType, CreateDt, CharID, IntID, CaseID, TableType, Er" +
				"rorMsg, Status, LastProcessedDt FROM HL7Trigger WHERE (Status = @Param2) ORDER B" +
				"Y CreateDt";
			this.sqlSelectCommand3.Connection = this.sqlPracticeConnection;
			this.sqlSelectCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Param2", System.Data.SqlDbType.Int, 4, "Status"));
			// 
			// sqlUpdateCommand3
			// 
			this.sqlUpdateCommand3.CommandText = @"UPDATE HL7Trigger SET ID = @ID, HL7MsgType = @HL7MsgType, EventType = @EventType, CreateDt = @CreateDt, CharID = @CharID, IntID = @IntID, CaseID = @CaseID, TableType = @TableType, ErrorMsg = @ErrorMsg, Status = @Status, LastProcessedDt = @LastProcessedDt WHERE (ID = @Original_ID); SELECT ID, HL7MsgType, EventType, CreateDt, CharID, IntID, CaseID, TableType, ErrorMsg, Status, LastProcessedDt FROM HL7Trigger WHERE (ID = @ID) ORDER BY CreateDt";
			this.sqlUpdateCommand3.Connection = this.sqlPracticeConnection;
			this.sqlUpdateCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.VarChar, 32, "ID"));
			this.sqlUpdateCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HL7MsgType", System.Data.SqlDbType.Int, 4, "HL7MsgType"));
			this.sqlUpdateCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EventType", System.Data.SqlDbType.Int, 4, "EventType"));
			this.sqlUpdateCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreateDt", System.Data.SqlDbType.DateTime, 8, "CreateDt"));
			this.sqlUpdateCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CharID", System.Data.SqlDbType.VarChar, 15, "CharID"));
			this.sqlUpdateCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IntID", System.Data.SqlDbType.Int, 4, "IntID"));
			this.sqlUpdateCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CaseID", System.Data.SqlDbType.Int, 4, "CaseID"));
			this.sqlUpdateCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TableType", System.Data.SqlDbType.Int, 4, "TableType"));
			this.sqlUpdateCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ErrorMsg", System.Data.SqlDbType.VarChar, 80, "ErrorMsg"));
			this.sqlUpdateCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 4, "Status"));
			this.sqlUpdateCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LastProcessedDt", System.Data.SqlDbType.DateTime, 8, "LastProcessedDt"));
			this.sqlUpdateCommand3.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ID", System.Data.SqlDbType.VarChar, 32, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ID", System.Data.DataRowVersion.Original, null));
			// 
			// daHL7TriggerByID
			// 
			this.daHL7TriggerByID.DeleteCommand = this.sqlDeleteCommand4;
			this.daHL7TriggerByID.InsertCommand = this.sqlInsertCommand4;
			this.daHL7TriggerByID.SelectCommand = this.sqlSelectCommand4;
			this.daHL7TriggerByID.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																									   new System.Data.Common.DataTableMapping("Table", "HL7Trigger", new System.Data.Common.DataColumnMapping[] {
																																																				 new System.Data.Common.DataColumnMapping("ID", "ID"),
																																																				 new System.Data.Common.DataColumnMapping("HL7MsgType", "HL7MsgType"),
																																																				 new System.Data.Common.DataColumnMapping("EventType", "EventType"),
																																																				 new System.Data.Common.DataColumnMapping("CreateDt", "CreateDt"),
																																																				 new System.Data.Common.DataColumnMapping("CharID", "CharID"),
																																																				 new System.Data.Common.DataColumnMapping("IntID", "IntID"),
																																																				 new System.Data.Common.DataColumnMapping("CaseID", "CaseID"),
																																																				 new System.Data.Common.DataColumnMapping("TableType", "TableType"),
																																																				 new System.Data.Common.DataColumnMapping("ErrorMsg", "ErrorMsg"),
																																																				 new System.Data.Common.DataColumnMapping("Status", "Status"),
																																																				 new System.Data.Common.DataColumnMapping("LastProcessedDt", "LastProcessedDt")})});
			this.daHL7TriggerByID.UpdateCommand = this.sqlUpdateCommand4;
			// 
			// sqlDeleteCommand4
			// 
			this.sqlDeleteCommand4.CommandText = "DELETE FROM HL7Trigger WHERE (ID = @Original_ID)";
			this.sqlDeleteCommand4.Connection = this.sqlPracticeConnection;
			this.sqlDeleteCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ID", System.Data.SqlDbType.VarChar, 32, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ID", System.Data.DataRowVersion.Original, null));
			// 
			// sqlInsertCommand4
			// 
			this.sqlInsertCommand4.CommandText = "INSERT INTO HL7Trigger(ID, HL7MsgType, EventType, CreateDt, CharID, IntID, CaseID" +
				", TableType, ErrorMsg, Status, LastProcessedDt) VALUES (@ID, @HL7MsgType, @Even" +
				"tType, @CreateDt, @CharID, @IntID, @CaseID, @TableType, @ErrorMsg, @Status, @Las" +
				"tProcessedDt); SELECT ID, HL7MsgType, EventType, CreateDt, CharID, IntID, CaseID," +
				" TableType, ErrorMsg, Status, LastProcessedDt FROM HL7Trigger WHERE (ID = @ID)";
			this.sqlInsertCommand4.Connection = this.sqlPracticeConnection;
			this.sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.VarChar, 32, "ID"));
			this.sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HL7MsgType", System.Data.SqlDbType.Int, 4, "HL7MsgType"));
			this.sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EventType", System.Data.SqlDbType.Int, 4, "EventType"));
			this.sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreateDt", System.Data.SqlDbType.DateTime, 8, "CreateDt"));
			this.sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CharID", System.Data.SqlDbType.VarChar, 15, "CharID"));
			this.sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IntID", System.Data.SqlDbType.Int, 4, "IntID"));
			this.sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CaseID", System.Data.SqlDbType.Int, 4, "CaseID"));
			this.sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TableType", System.Data.SqlDbType.Int, 4, "TableType"));
			this.sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ErrorMsg", System.Data.SqlDbType.VarChar, 80, "ErrorMsg"));
			this.sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 4, "Status"));
			this.sqlInsertCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LastProcessedDt", System.Data.SqlDbType.DateTime, 8, "LastProcessedDt"));
			// 
			// sqlSelectCommand4
			// 
			this.sqlSelectCommand4.CommandText = "SELECT ID, HL7MsgType, EventType, CreateDt, CharID, IntID, CaseID, TableType, Er" +
				"rorMsg, Status, LastProcessedDt FROM HL7Trigger WHERE (ID = @Param2)";
			this.sqlSelectCommand4.Connection = this.sqlPracticeConnection;
			this.sqlSelectCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Param2", System.Data.SqlDbType.VarChar, 32, "ID"));
			// 
			// sqlUpdateCommand4
			// 
			this.sqlUpdateCommand4.CommandText = "UPDATE HL7Trigger SET ID = @ID, HL7MsgType = @HL7MsgType, EventType = @EventType" +
				", CreateDt = @CreateDt, CharID = @CharID, IntID = @IntID, CaseID = @CaseID, Tab" +
				"leType = @TableType, ErrorMsg = @ErrorMsg, Status = @Status, LastProcessedDt = @" +
				"LastProcessedDt WHERE (ID = @Original_ID); SELECT ID, HL7MsgType, EventType, Cre" +
				"ateDt, CharID, IntID, CaseID, TableType, ErrorMsg, Status, LastProcessedDt FROM " +
				"HL7Trigger WHERE (ID = @ID)";
			this.sqlUpdateCommand4.Connection = this.sqlPracticeConnection;
			this.sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.VarChar, 32, "ID"));
			this.sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@HL7MsgType", System.Data.SqlDbType.Int, 4, "HL7MsgType"));
			this.sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@EventType", System.Data.SqlDbType.Int, 4, "EventType"));
			this.sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CreateDt", System.Data.SqlDbType.DateTime, 8, "CreateDt"));
			this.sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CharID", System.Data.SqlDbType.VarChar, 15, "CharID"));
			this.sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@IntID", System.Data.SqlDbType.Int, 4, "IntID"));
			this.sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@CaseID", System.Data.SqlDbType.Int, 4, "CaseID"));
			this.sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TableType", System.Data.SqlDbType.Int, 4, "TableType"));
			this.sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ErrorMsg", System.Data.SqlDbType.VarChar, 80, "ErrorMsg"));
			this.sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 4, "Status"));
			this.sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@LastProcessedDt", System.Data.SqlDbType.DateTime, 8, "LastProcessedDt"));
			this.sqlUpdateCommand4.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ID", System.Data.SqlDbType.VarChar, 32, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ID", System.Data.DataRowVersion.Original, null));
			// 
			// daMessageData
			// 
			this.daMessageData.DeleteCommand = this.sqlDeleteCommand5;
			this.daMessageData.InsertCommand = this.sqlInsertCommand5;
			this.daMessageData.SelectCommand = this.sqlSelectCommand5;
			this.daMessageData.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																								   new System.Data.Common.DataTableMapping("Table", "HL7MessageData", new System.Data.Common.DataColumnMapping[] {
																																																				new System.Data.Common.DataColumnMapping("ID", "ID"),
																																																				new System.Data.Common.DataColumnMapping("Message", "Message")})});
			this.daMessageData.UpdateCommand = this.sqlUpdateCommand5;
			// 
			// sqlDeleteCommand5
			// 
			this.sqlDeleteCommand5.CommandText = "DELETE FROM HL7MessageData WHERE (ID = @Original_ID)";
			this.sqlDeleteCommand5.Connection = this.sqlPracticeConnection;
			this.sqlDeleteCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ID", System.Data.SqlDbType.VarChar, 32, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ID", System.Data.DataRowVersion.Original, null));
			// 
			// sqlInsertCommand5
			// 
			this.sqlInsertCommand5.CommandText = "INSERT INTO HL7MessageData(ID, Message) VALUES (@ID, @Message)";
			this.sqlInsertCommand5.Connection = this.sqlPracticeConnection;
			this.sqlInsertCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.VarChar, 32, "ID"));
			this.sqlInsertCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Message", System.Data.SqlDbType.VarChar, 2500, "Message"));
			// 
			// sqlSelectCommand5
			// 
			this.sqlSelectCommand5.CommandText = "SELECT HL7MessageData.ID, HL7MessageData.Message FROM HL7MessageData INNER JOIN" +
				" HL7Messages ON HL7MessageData.ID = HL7Messages.MessageDataID WHERE (HL7Message" +
				"s.Status = @Param4) AND (HL7Messages.Ignore = @Param5) AND (HL7Messages.Directio" +
				"n = @Param6)";
			this.sqlSelectCommand5.CommandTimeout = 90;
			this.sqlSelectCommand5.Connection = this.sqlPracticeConnection;
			this.sqlSelectCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Param4", System.Data.SqlDbType.Int, 4, "Status"));
			this.sqlSelectCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Param5", System.Data.SqlDbType.TinyInt, 1, "Ignore"));
			this.sqlSelectCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Param6", System.Data.SqlDbType.TinyInt, 1, "Direction"));
			// 
			// sqlUpdateCommand5
			// 
			this.sqlUpdateCommand5.CommandText = "UPDATE HL7MessageData SET ID = @ID, Message = @Message WHERE (ID = @Original_ID)";
			this.sqlUpdateCommand5.Connection = this.sqlPracticeConnection;
			this.sqlUpdateCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.VarChar, 32, "ID"));
			this.sqlUpdateCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Message", System.Data.SqlDbType.VarChar, 2500, "Message"));
			this.sqlUpdateCommand5.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ID", System.Data.SqlDbType.VarChar, 32, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ID", System.Data.DataRowVersion.Original, null));
			// 
			// daHL7MessagesByID
			// 
			this.daHL7MessagesByID.DeleteCommand = this.sqlDeleteCommand6;
			this.daHL7MessagesByID.InsertCommand = this.sqlInsertCommand6;
			this.daHL7MessagesByID.SelectCommand = this.sqlSelectCommand6;
			this.daHL7MessagesByID.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
																									  new System.Data.Common.DataTableMapping("Table", "HL7Messages", new System.Data.Common.DataColumnMapping[] {
																																																				  new System.Data.Common.DataColumnMapping("ID", "ID"),
																																																				  new System.Data.Common.DataColumnMapping("TriggerID", "TriggerID"),
																																																				  new System.Data.Common.DataColumnMapping("MessageDataID", "MessageDataID"),
																																																				  new System.Data.Common.DataColumnMapping("Connection", "Connection"),
																																																				  new System.Data.Common.DataColumnMapping("AptRepeatDate", "AptRepeatDate"),
																																																				  new System.Data.Common.DataColumnMapping("ErrorMsg", "ErrorMsg"),
																																																				  new System.Data.Common.DataColumnMapping("xferDate", "xferDate"),
																																																				  new System.Data.Common.DataColumnMapping("xferCount", "xferCount"),
																																																				  new System.Data.Common.DataColumnMapping("Direction", "Direction"),
																																																				  new System.Data.Common.DataColumnMapping("Ignore", "Ignore"),
																																																				  new System.Data.Common.DataColumnMapping("Status", "Status")})});
			this.daHL7MessagesByID.UpdateCommand = this.sqlUpdateCommand6;
			// 
			// sqlDeleteCommand6
			// 
			this.sqlDeleteCommand6.CommandText = "DELETE FROM HL7Messages WHERE (ID = @Original_ID)";
			this.sqlDeleteCommand6.Connection = this.sqlPracticeConnection;
			this.sqlDeleteCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ID", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ID", System.Data.DataRowVersion.Original, null));
			// 
			// sqlInsertCommand6
			// 
			this.sqlInsertCommand6.CommandText = @"INSERT INTO HL7Messages(TriggerID, MessageDataID, Connection, AptRepeatDate, ErrorMsg, xferDate, xferCount, Direction, Ignore, Status) VALUES (@TriggerID, @MessageDataID, @Connection, @AptRepeatDate, @ErrorMsg, @xferDate, @xferCount, @Direction, @Ignore, @Status); SELECT ID, TriggerID, MessageDataID, Connection, AptRepeatDate, ErrorMsg, xferDate, xferCount, Direction, Ignore, Status FROM HL7Messages WHERE (ID = @@IDENTITY)";
			this.sqlInsertCommand6.Connection = this.sqlPracticeConnection;
			this.sqlInsertCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TriggerID", System.Data.SqlDbType.VarChar, 32, "TriggerID"));
			this.sqlInsertCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MessageDataID", System.Data.SqlDbType.VarChar, 32, "MessageDataID"));
			this.sqlInsertCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Connection", System.Data.SqlDbType.VarChar, 40, "Connection"));
			this.sqlInsertCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AptRepeatDate", System.Data.SqlDbType.DateTime, 8, "AptRepeatDate"));
			this.sqlInsertCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ErrorMsg", System.Data.SqlDbType.VarChar, 80, "ErrorMsg"));
			this.sqlInsertCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@xferDate", System.Data.SqlDbType.DateTime, 8, "xferDate"));
			this.sqlInsertCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@xferCount", System.Data.SqlDbType.Int, 4, "xferCount"));
			this.sqlInsertCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Direction", System.Data.SqlDbType.TinyInt, 1, "Direction"));
			this.sqlInsertCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Ignore", System.Data.SqlDbType.TinyInt, 1, "Ignore"));
			this.sqlInsertCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 4, "Status"));
			// 
			// sqlSelectCommand6
			//
			this.sqlSelectCommand6.CommandText = "SELECT ID, TriggerID, MessageDataID, Connection, AptRepeatDate, ErrorMsg, xferDa" +
				"te, xferCount, Direction, Ignore, Status FROM HL7Messages WHERE (ID = @Param2)";
			this.sqlSelectCommand6.Connection = this.sqlPracticeConnection;
			this.sqlSelectCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Param2", System.Data.SqlDbType.Int, 4, "ID"));
			// 
			// sqlUpdateCommand6
			// 
			this.sqlUpdateCommand6.CommandText = "UPDATE HL7Messages SET TriggerID = @TriggerID, MessageDataID = @MessageDataID, C" +
				"onnection = @Connection, AptRepeatDate = @AptRepeatDate, ErrorMsg = @ErrorMsg, x" +
				"ferDate = @xferDate, xferCount = @xferCount, Direction = @Direction, Ignore = @" +
				"Ignore, Status = @Status WHERE (ID = @Original_ID); SELECT ID, TriggerID, Messag" +
				"eDataID, Connection, AptRepeatDate, ErrorMsg, xferDate, xferCount, Direction, Ig" +
				"nore, Status FROM HL7Messages WHERE (ID = @ID)";
			this.sqlUpdateCommand6.Connection = this.sqlPracticeConnection;
			this.sqlUpdateCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@TriggerID", System.Data.SqlDbType.VarChar, 32, "TriggerID"));
			this.sqlUpdateCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@MessageDataID", System.Data.SqlDbType.VarChar, 32, "MessageDataID"));
			this.sqlUpdateCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Connection", System.Data.SqlDbType.VarChar, 40, "Connection"));
			this.sqlUpdateCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@AptRepeatDate", System.Data.SqlDbType.DateTime, 8, "AptRepeatDate"));
			this.sqlUpdateCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ErrorMsg", System.Data.SqlDbType.VarChar, 80, "ErrorMsg"));
			this.sqlUpdateCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@xferDate", System.Data.SqlDbType.DateTime, 8, "xferDate"));
			this.sqlUpdateCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@xferCount", System.Data.SqlDbType.Int, 4, "xferCount"));
			this.sqlUpdateCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Direction", System.Data.SqlDbType.TinyInt, 1, "Direction"));
			this.sqlUpdateCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Ignore", System.Data.SqlDbType.TinyInt, 1, "Ignore"));
			this.sqlUpdateCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Status", System.Data.SqlDbType.Int, 4, "Status"));
			this.sqlUpdateCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@Original_ID", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.Input, false, ((System.Byte)(0)), ((System.Byte)(0)), "ID", System.Data.DataRowVersion.Original, null));
			this.sqlUpdateCommand6.Parameters.Add(new System.Data.SqlClient.SqlParameter("@ID", System.Data.SqlDbType.Int, 4, "ID"));

		}
	}
}
