/*
 * Holds, behind one lazily created shared instance, the connection list for one practice database
 * and server, and mirrors it into a typed ConnectionDS dataset that forms edit. ReadConnections
 * must run first: it records the database and server, loads CConnectionInfo objects through
 * DLMain, then rebuilds the dataset tables, which hold connections plus received message types,
 * sent message types and send days per connection. A form picks a connection through
 * CurrentConnection, a ConnectionID, and edits that connection's row. SaveCurrentConnection then
 * copies the row back into the matching object and writes it through DLMain. Each assignment to
 * ApplicationState raises evSetApplicationState.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using HL7.Common;
using HL7.DataLayer.DLMain;

namespace HL7.Administration
{
	public class CStateManager
	{
		/// <summary>
		/// Single shared instance, created on the first GetStateMgr call and returned by every
		/// later one.
		/// </summary>
		private static CStateManager Instance;
		/// <summary>
		/// CConnectionInfo objects loaded through DLMain; the dataset is rebuilt from this list,
		/// and saves update objects in it before writing them.
		/// </summary>
		ArrayList m_Connections;		//List of connection objects
		private ConnectionDS dsCon;		//Connection Dataset
		private string m_PracticeDatabaseName;
		private string m_ServerName;
		private eDatabaseType m_DatabaseType;
		private string m_Connection;
		/// <summary>
		/// Holds a ConnectionID, not a row index; rebuilding the dataset moves it to the last
		/// loaded connection.
		/// </summary>
		public int CurrentConnection;

		private CStateManager()
		{
			m_Connections = new ArrayList();
			dsCon = new ConnectionDS();
			m_CurrentApplicationState = eApplicationState.Ready;
		}

		public ConnectionDS dsConnections{ get{return dsCon;} }
		public string PracticeName
		{
			get{return m_PracticeDatabaseName;}
			set{ m_PracticeDatabaseName = value;}
		}
		public string ServerName
		{
			get{return m_ServerName;} 
			set{m_ServerName = value;} 
		}
		public eDatabaseType DatabaseType
		{
			get{return m_DatabaseType;} 
			set{m_DatabaseType = value;} 
		}
		public string Connection
		{
			get{return m_Connection;} 
			set{m_Connection = value;} 
		}

		private eApplicationState m_CurrentApplicationState;
		public event dSetApplicationState evSetApplicationState;
		/// <summary>
		/// The field is stored before the event fires, so handlers reading ApplicationState see the
		/// new value; the event fires on every assignment, even when the value is unchanged.
		/// </summary>
		public eApplicationState ApplicationState
		{
			set
			{
				m_CurrentApplicationState = value;
				if(evSetApplicationState !=null)
					evSetApplicationState(value);
			}
			get{return m_CurrentApplicationState;}
		}

		/// <summary>
		/// Scans every row, so with duplicate IDs the last match wins; throws rather than returning
		/// null when CurrentConnection matches no row, for example when no connections are loaded.
		/// </summary>
		public ConnectionDS.ConnectionTblRow GetCurrentConnectionRow()
		{
			ConnectionDS.ConnectionTblRow conRow = null;
			foreach(ConnectionDS.ConnectionTblRow dr in dsCon.ConnectionTbl.Rows)
			{
				if(dr.ConnectionID == CurrentConnection)
				{
					conRow = dr;
				}
			}
			if(conRow == null)
			{
				throw new Exception("Unable to find referenced Connection.");
			}
			return conRow;
		}

		/// <summary>
		/// With duplicate names the last match wins; when nothing matches it throws and
		/// CurrentConnection keeps its old value.
		/// </summary>
		public void SetCurrentConnectionByName(string sName)
		{
			bool bdone = false;
			foreach(ConnectionDS.ConnectionTblRow dr in dsCon.ConnectionTbl.Rows)
			{
				if(dr.ConnectionName == sName)
				{
					CurrentConnection = dr.ConnectionID;
					bdone = true;
				}
			}
			if(!bdone)
			{
				throw new Exception("Unable to find referenced Connection Name.");
			}
		}

		/// <summary>
		/// Appends to the caller's collection without clearing it, and reads the object list rather
		/// than the dataset.
		/// </summary>
		public void GetConnectionNames(StringCollection c)
		{
			foreach(CConnectionInfo ci in m_Connections)
			{
				c.Add(ci.ConnectionName);
			}
		}
		
		/// <summary>
		/// Returns the first match and throws on an unknown ID, whereas GetCurrentConnectionName
		/// returns "" in that case.
		/// </summary>
		public eTargetSystem GetConnectionTarget(int ConnectionID)
		{
			foreach(CConnectionInfo ci in m_Connections)
			{
				if(ci.ConnectionID == ConnectionID)
				{
					return ci.TargetSystemType;
				}
			}
			throw new Exception("Connection not found: GetConnectionTarget()");
		}

		public string GetCurrentConnectionName()
		{
			foreach(CConnectionInfo ci in m_Connections)
			{
				if(ci.ConnectionID == CurrentConnection)
				{
					return ci.ConnectionName;
				}
			}
			return "";
		}

		private void ReadConnectionsIntoDataSet()
		{
			// Clearing every table first keeps a rebuild from duplicating rows.
			dsCon.Clear();

			foreach(CConnectionInfo ci in m_Connections)
			{
				ConnectionDS.ConnectionTblRow newRow = dsCon.ConnectionTbl.NewConnectionTblRow();
				newRow.AppointmentWindow = ci.AppointmentWindow;
				newRow.ConnectionID = ci.ConnectionID;
				newRow.ConnectionName = ci.ConnectionName;
				newRow.ConnectionTimeout = ci.ConnectionTimeout;
				newRow.CreateDt = ci.CreateDt;
				newRow.Database = ci.Database;
				// Enum values are stored as ints here; SaveCurrentConnection casts them back.
				newRow.FileNameQualifier = (int)ci.FileNameQualifier;
				newRow.FileOverwrite = ci.FileOverwrite;
				newRow.FilePath = ci.FilePath;
				newRow.FileRootName = ci.FileRootName;
				newRow.IsSynchronized = ci.IsSynchronized;
				newRow.PracticeID = ci.PracticeID;
				newRow.PracticeName = ci.PracticeName;
				newRow.SendAppointments = ci.SendAppointments;
				newRow.SendTime = ci.SendTime;
				newRow.Server = ci.Server;
				newRow.ServerType = ci.ServerType;
				newRow.Status = (int)ci.Status;
				newRow.SynchronizedDt = ci.SynchronizedDt;
				newRow.TargetInputPort = ci.TargetInputPort;
				newRow.TargetOutputPort = ci.TargetOutputPort;
				newRow.TargetSystemType = (int)ci.TargetSystemType;
				newRow.TargetURL = ci.TargetURL;
				newRow.TransportType = (int)ci.TransportType;
				newRow.UpdateDt  = ci.UpdateDt;
				newRow.Interval = ci.SendInterval;
				newRow.IntervalType = (int)ci.SendIntervalType;
				newRow.PostingName = ci.PostingName;
				newRow.ExtraChar1 = ci.ExtraChar1;
				newRow.ExtraChar2 = ci.ExtraChar2;
				newRow.ExtraInt1 = ci.ExtraInt1;
				newRow.ExtraInt2 = ci.ExtraInt2;
				dsCon.ConnectionTbl.AddConnectionTblRow(newRow);

				//Now load recv message dataset
				foreach(string s in ci.MessageTypesToReceive)
				{
					ConnectionDS.RcvMsgsTblRow msgRow = dsCon.RcvMsgsTbl.NewRcvMsgsTblRow();
					msgRow.ConnectionID = ci.ConnectionID;
					msgRow.MessageType = s;
					dsCon.RcvMsgsTbl.AddRcvMsgsTblRow(msgRow);
				}

				//Now load send message dataset
				foreach(string s in ci.MessageTypesToSend)
				{
					ConnectionDS.SendMsgsTblRow msgRow = dsCon.SendMsgsTbl.NewSendMsgsTblRow();
					msgRow.ConnectionID = ci.ConnectionID;
					msgRow.MessageType = s;
					dsCon.SendMsgsTbl.AddSendMsgsTblRow(msgRow);
				}

				//Now load send days dataset
				foreach(string s in ci.SendIntervalDays)
				{
					ConnectionDS.SendDaysTblRow msgRow = dsCon.SendDaysTbl.NewSendDaysTblRow();
					msgRow.ConnectionID = ci.ConnectionID;
					msgRow.Day = s;
					dsCon.SendDaysTbl.AddSendDaysTblRow(msgRow);
				}
				// This is assigned on each pass, so after the loop CurrentConnection is the last
				// connection's ID; with an empty list it keeps its old value.
				CurrentConnection = ci.ConnectionID;
			}
			// AcceptChanges marks the fresh rows Unchanged, so later edits show up as
			// modifications rather than as additions.
			dsCon.AcceptChanges();
		}
		
		public static CStateManager GetStateMgr()
		{
			if(Instance == null)
				Instance = new CStateManager();
			return Instance;
		}

		/// <summary>
		/// Asks the database layer whether another connection uses this port, scoped by the stored
		/// database and server. On a conflict it names the owner from PracName and returns true so
		/// the caller can stop.
		/// </summary>
		public bool CheckPortConflicts(int iTargetOutputPort)
		{
			CConnectionInfo ci = new CConnectionInfo();
			string PracName="";

			ci.Database=m_PracticeDatabaseName;
			ci.Server = m_ServerName;
			ci.TargetOutputPort = iTargetOutputPort;
			if(DLMain.GetDB().CheckPortConflicts(ci, ref PracName))
			{
				HL7MessageBox.Show("The port " + iTargetOutputPort.ToString() + " is already in use by another active connection:\r\n" + PracName+  @"


Communications Manager receive ports must be unique for each defined connection
serviced by the Communications Messenger.
Note: To view or edit the conflicting connection, you must be logged into the
practice where that connection was created."
					);
				return true;
			}
			return false;
		}

		/// <summary>
		/// RefreshConnections reuses the names stored here, so this must run before it.
		/// </summary>
		public void ReadConnections(string PracticeDatabaseName, string ServerName)
		{
			m_PracticeDatabaseName = PracticeDatabaseName;
			m_ServerName = ServerName;
			m_Connections.Clear();
			DLMain.GetDB().GetConnections(PracticeDatabaseName, ServerName, m_Connections);
			ReadConnectionsIntoDataSet();
		}

		/// <summary>
		/// Updates, writes and re-reads only the object with this ID; an unknown ID does nothing.
		/// The rebuild also moves CurrentConnection to the last connection.
		/// </summary>
		public void SetConnectionEnable(int ConnectionID, eConnectionStatus Enable)
		{
			
			foreach(CConnectionInfo ci in m_Connections)
			{
				if(ci.ConnectionID == ConnectionID)
				{
					ci.Status = Enable;
					DLMain.GetDB().UpdateConnection(ci);
					ReadConnectionsIntoDataSet();
					break;
				}
			}
		}

		public void RefreshConnections()
		{
			m_Connections.Clear();
			dsCon.Clear();
			DLMain.GetDB().GetConnections(m_PracticeDatabaseName, m_ServerName, m_Connections);
			ReadConnectionsIntoDataSet();
		}
		/// <summary>
		/// Copies the edited current row onto its CConnectionInfo and writes it with
		/// UpdateConnection. It throws through GetCurrentConnectionRow when there is no current
		/// row, and does nothing when no object has that ID.
		/// </summary>
		public void SaveCurrentConnection()
		{
			ConnectionDS.ConnectionTblRow conRow = GetCurrentConnectionRow();
			foreach(CConnectionInfo ci in m_Connections)
			{
				if(ci.ConnectionID == conRow.ConnectionID)
				{
					ci.ExtraChar1 = conRow.ExtraChar1;
					ci.ExtraChar2 = conRow.ExtraChar2;
					ci.ExtraInt1 = conRow.ExtraInt1;
					ci.ExtraInt2 = conRow.ExtraInt2;
					ci.PostingName = conRow.PostingName;
					ci.AppointmentWindow = conRow.AppointmentWindow;
					ci.ConnectionTimeout = conRow.ConnectionTimeout;
					ci.FileNameQualifier = (eFileNameQualifier)conRow.FileNameQualifier;
					ci.FileOverwrite = conRow.FileOverwrite;
					// Null file columns become empty strings, because reading a null typed column
					// throws.
					if(conRow.IsFilePathNull())
						ci.FilePath = "";
					else
						ci.FilePath = conRow.FilePath;
					if(conRow.IsFileRootNameNull())
						ci.FileRootName = "";
					else
						ci.FileRootName = conRow.FileRootName;
					ci.SendAppointments = conRow.SendAppointments;
					ci.SendInterval = conRow.Interval;
					ci.SendIntervalType = (eSendInterval)conRow.IntervalType;
					// SendTime takes the current time, not the row's value.
					ci.SendTime = DateTime.Now;
					ci.IsSynchronized = conRow.IsSynchronized;
					// An unsynchronized connection gets LastTransmission reset to a fixed early
					// date.
					if(!conRow.IsSynchronized)
						ci.LastTransmission = new DateTime(1800, 1, 1, 1, 1, 1);
					ci.SynchronizedDt = conRow.SynchronizedDt;
					ci.TargetInputPort = conRow.TargetInputPort;
					ci.TargetOutputPort = conRow.TargetOutputPort;
					ci.TargetSystemType = (eTargetSystem)conRow.TargetSystemType;
					ci.TargetURL = conRow.TargetURL;
					ci.TransportType = (eTransportType)conRow.TransportType;

					// Each child list is cleared and refilled from the rows related to conRow, so
					// removals made in the dataset carry over too.
					ci.SendIntervalDays.Clear();
					ConnectionDS.SendDaysTblRow[] daysRow = conRow.GetSendDaysTblRows();
					foreach(ConnectionDS.SendDaysTblRow row in daysRow)
					{
						ci.SendIntervalDays.Add(row.Day);
					}
				
					ci.MessageTypesToReceive.Clear();
					ConnectionDS.RcvMsgsTblRow[] childRow = conRow.GetRcvMsgsTblRows();
					foreach(ConnectionDS.RcvMsgsTblRow row in childRow)
					{
						ci.MessageTypesToReceive.Add(row.MessageType);
					}
				
					ci.MessageTypesToSend.Clear();
					ConnectionDS.SendMsgsTblRow[] childRow2 = conRow.GetSendMsgsTblRows();
					foreach(ConnectionDS.SendMsgsTblRow row in childRow2)
					{
						ci.MessageTypesToSend.Add(row.MessageType);
					}

					DLMain.GetDB().UpdateConnection(ci);
					break;
				}
			}
		}
	}
}
