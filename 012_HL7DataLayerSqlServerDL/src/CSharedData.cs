/*
 * Stores and reads HL7 connection settings and an activity record in SQL Server through one shared
 * instance that holds a single SqlConnection. SetConnection must run before any query method,
 * because every command is built on that field. Each method builds SQL text and binds text values
 * as parameters through TextValue, so a null becomes an empty string. It then opens the shared
 * connection, runs one command, closes the connection in a finally block and wraps failures in
 * HL7DBException. Connection rows are read by column position, using the ConnectionsColumns values
 * as ordinals into a select list built from the same enum's names.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

using HL7.Common;

namespace HL7.DataLayer.SqlServerDL
{

	public class CSharedData
	{

		/// <summary>
		/// Column ordinals of a connection row. Enum.GetNames returns the names in value order, so
		/// the select lists in GetConnections and CheckPortConflicts line up with these numbers,
		/// and renumbering or inserting a member shifts every read. InsertConnection's VALUES list
		/// also supplies members 1 through 34 positionally in this order, leaving ID out.
		/// </summary>
		public enum ConnectionsColumns
		{
			ID = 0,
			Practice_Name = 1,
			PostingName = 2,
			CreateDt = 3,
			UpdateDt = 4,
			SynchronizedDt = 5,
			Sequence = 6,
			Server = 7,
			Database = 8,
			Connection_Name = 9,
			PracticeID = 10,
			TargetType = 11,
			TargetURL = 12,
			TargetPortOut = 13,
			TargetPortIn = 14,
			ConnectionTimeout = 15,
			TransportType = 16,
			FilePath = 17,
			FileName = 18,
			FileOverwrite = 19,
			FileNameQualifier = 20,
			AppointmentWindow = 21,
			SendAppointments = 22,
			IntervalType = 23,
			Interval = 24,
			IntervalDays = 25,
			IntervalTime = 26,
			LastTransmission = 27,
			SendMessageTypes = 28,
			ReceiveMessageTypes = 29,
			ExtraChar1 = 30,
			ExtraChar2 = 31,
			ExtraInt1 = 32,
			ExtraInt2 = 33,
			Status = 34
		};

		/// <summary>
		/// Used by every command of the instance; it is null until SetConnection is called and is
		/// replaced wholesale by each later call.
		/// </summary>
		private SqlConnection sqlSharedConnection;
		/// <summary>
		/// Created lazily by GetSharedData and returned to every caller afterward.
		/// </summary>
		private static CSharedData Instance;

		private CSharedData() 
		{
		}

		/// <summary>
		/// Creates the instance on the first call and returns that same object on later calls, so
		/// all callers share one connection.
		/// </summary>
		public static CSharedData GetSharedData()
		{
			if (Instance == null)
			{
				Instance = new CSharedData();
			}
			return Instance;
		}

		/// <summary>
		/// Builds a new connection from the string without opening it; each query method opens and
		/// closes it around its own command.
		/// </summary>
		public void SetConnection(string Con)
		{
			sqlSharedConnection = new SqlConnection(Con);
		}

		// a null text value is stored as an empty string
		private static object TextValue(string value)
		{
			if (value == null)
				return "";
			return value;
		}

		/// <summary>
		/// Deletes the row whose ID matches, with the number appended into the SQL text. An ID that
		/// matches no row deletes nothing and raises no error.
		/// </summary>
		public void DeleteConnection(int id)
		{
			System.Text.StringBuilder StrSQL = new System.Text.StringBuilder("DELETE FROM [HL7Cons] ");
			StrSQL.Append(" WHERE ID=" + id);
			string SQLQuery = StrSQL.ToString();
			SqlCommand sqlQuery = new SqlCommand(SQLQuery, sqlSharedConnection);
			try 
			{
				sqlQuery.Connection.Open();
				sqlQuery.ExecuteNonQuery();
			}
			catch (Exception err)
			{
				throw new HL7DBException("DeleteConnection", err);
			}
			finally 
			{
				// Close runs after both success and failure, so the shared connection is closed
				// before the next method tries to Open it.
				sqlQuery.Connection.Close();
			}
		}

		// return true if IP port conflicts are found
		public bool CheckPortConflicts(CConnectionInfo ci, ref string OtherServer)
		{
			SqlDataReader sqlReader = null;
			System.Text.StringBuilder strSQL = new System.Text.StringBuilder("SELECT " + Utils.BuildColumnList(Enum.GetNames(typeof(ConnectionsColumns))));
			strSQL.Append(" FROM [HL7Cons] ");
			// Keeps enabled TCP rows whose Database or Server differs from ci's, so a row with
			// both values equal to ci's is treated as the same target and skipped; TextValue makes
			// a null in ci compare as an empty string.
			strSQL.Append(" where (not [Database] = @Database");
			strSQL.Append(" or not [Server] = @Server)");
			strSQL.Append(" and [TransportType] = 0");	// TCP only
			strSQL.Append(" and [Status] = 0");		// not disabled

			string SQLQuery = strSQL.ToString();
			SqlCommand sqlQuery = new SqlCommand(SQLQuery, sqlSharedConnection);
			sqlQuery.Parameters.AddWithValue("@Database", TextValue(ci.Database));
			sqlQuery.Parameters.AddWithValue("@Server", TextValue(ci.Server));
			try 
			{
				sqlQuery.Connection.Open();
				sqlReader = sqlQuery.ExecuteReader();
				while (sqlReader.Read())
				{
					// Only outbound ports are compared. Example: ci.TargetOutputPort 5000 and a
					// row on server B with TargetPortOut 5000 sets OtherServer to "Connection:
					// <name>, Server: B, Database: <db>" and returns true.
					string server = sqlReader.GetString((int)ConnectionsColumns.Server);
					string database = sqlReader.GetString((int)ConnectionsColumns.Database);
					string name = sqlReader.GetString((int)ConnectionsColumns.Connection_Name);
					int port = sqlReader.GetInt32((int)ConnectionsColumns.TargetPortOut);
					if (port == ci.TargetOutputPort)
					{
						OtherServer = "Connection: " + name + ", Server: " + server + ", Database: " + database;
						// Returning from inside the try still runs the finally block, which closes
						// the reader and then the connection.
						return true;
					}
				}
			}
			catch (Exception err)
			{
				throw new HL7DBException("Error in CheckPortConflicts().", err);
			}
			finally 
			{
				if (sqlReader != null)
					sqlReader.Close();
				sqlQuery.Connection.Close();
			}

			// Reached only when no row had the same port; OtherServer keeps whatever value the
			// caller passed in.
			return false;
		}

		/// <summary>
		/// Adds one HL7Cons row with values in ConnectionsColumns order starting at Practice_Name.
		/// Text goes in as parameters, while numbers, enum values cast to int and booleans as 1 or
		/// 0 are appended as literals. Dates are appended as quoted strings from Utils.SqlDTString.
		/// </summary>
		public void InsertConnection(CConnectionInfo ci)
		{
			System.Text.StringBuilder strValues = new System.Text.StringBuilder();
			strValues.Append("@PracticeName, ");
			strValues.Append("@PostingName, ");
			// CreateDt and UpdateDt both come from the current local time at the moment of the
			// insert.
			strValues.Append("'" + Utils.SqlDTString(DateTime.Now) + "', ");
			strValues.Append("'" + Utils.SqlDTString(DateTime.Now) + "', ");
			strValues.Append("NULL, ");							// syncdate not used
			strValues.Append("0, ");							// sequence not used
			strValues.Append("@Server, ");
			strValues.Append("@Database, ");
			strValues.Append("@ConnectionName, ");
			strValues.Append("@PracticeID, ");
			strValues.Append((int)ci.TargetSystemType + ", ");
			strValues.Append("@TargetURL, ");
			strValues.Append(ci.TargetOutputPort + ", ");
			strValues.Append(ci.TargetInputPort + ", ");
			strValues.Append(ci.ConnectionTimeout + ", ");
			strValues.Append((int)ci.TransportType + ", ");
			// A null FilePath writes SQL NULL, and @FilePath is then not added below. Each
			// placeholder written here must stay paired with its parameter, because an unbound
			// placeholder makes the command fail.
			if (ci.FilePath == null)
				strValues.Append("NULL, ");
			else
				strValues.Append("@FilePath, ");
			if (ci.FileRootName == null)
				strValues.Append("NULL, ");
			else
				strValues.Append("@FileName, ");
			if (ci.FileOverwrite)		// FileOverwrite
				strValues.Append("1, ");
			else
				strValues.Append("0, ");
			strValues.Append((int)ci.FileNameQualifier + ", ");
			strValues.Append(ci.AppointmentWindow + ", ");
			if (ci.SendAppointments)		// SendAppointments
				strValues.Append("1, ");
			else
				strValues.Append("0, ");
			strValues.Append((int)ci.SendIntervalType + ", ");
			strValues.Append(ci.SendInterval + ", ");
			// Utils.BuildValueList turns each list into one string; GetConnections later splits it
			// back on commas.
			string strIDays = Utils.BuildValueList(ci.SendIntervalDays);
			strValues.Append("@IntervalDays, ");
			strValues.Append("'" + Utils.SqlDTString(ci.SendTime) + "', ");
			strValues.Append("'" + Utils.SqlDTString(DateTime.Now.AddYears(-10)) + "', ");			// LastTransmission (need -10 years to send all)
			string strSTypes = Utils.BuildValueList(ci.MessageTypesToSend);
			strValues.Append("@SendMessageTypes, ");
			string strRTypes = Utils.BuildValueList(ci.MessageTypesToReceive);
			strValues.Append("@ReceiveMessageTypes, ");
			strValues.Append("@ExtraChar1, ");
			strValues.Append("@ExtraChar2, ");
			strValues.Append(ci.ExtraInt1.ToString() + ", ");
			strValues.Append(ci.ExtraInt2.ToString() + ", ");
			strValues.Append((int)ci.Status);

			System.Text.StringBuilder strSQL = new System.Text.StringBuilder("INSERT INTO [HL7Cons] ");
			strSQL.Append(" VALUES (" + strValues.ToString() + ")");
			string SQLQuery = strSQL.ToString();
			SqlCommand sqlQuery = new SqlCommand(SQLQuery, sqlSharedConnection);
			sqlQuery.Parameters.AddWithValue("@PracticeName", TextValue(ci.PracticeName));
			sqlQuery.Parameters.AddWithValue("@PostingName", TextValue(ci.PostingName));
			sqlQuery.Parameters.AddWithValue("@Server", TextValue(ci.Server));
			sqlQuery.Parameters.AddWithValue("@Database", TextValue(ci.Database));
			sqlQuery.Parameters.AddWithValue("@ConnectionName", TextValue(ci.ConnectionName));
			sqlQuery.Parameters.AddWithValue("@PracticeID", TextValue(ci.PracticeID));
			sqlQuery.Parameters.AddWithValue("@TargetURL", TextValue(ci.TargetURL));
			// Added only in the non-null case, which matches the NULL-or-placeholder choice made
			// when the VALUES text was built.
			if (ci.FilePath != null)
				sqlQuery.Parameters.AddWithValue("@FilePath", ci.FilePath);
			if (ci.FileRootName != null)
				sqlQuery.Parameters.AddWithValue("@FileName", ci.FileRootName);
			sqlQuery.Parameters.AddWithValue("@IntervalDays", TextValue(strIDays));
			sqlQuery.Parameters.AddWithValue("@SendMessageTypes", TextValue(strSTypes));
			sqlQuery.Parameters.AddWithValue("@ReceiveMessageTypes", TextValue(strRTypes));
			sqlQuery.Parameters.AddWithValue("@ExtraChar1", TextValue(ci.ExtraChar1));
			sqlQuery.Parameters.AddWithValue("@ExtraChar2", TextValue(ci.ExtraChar2));
			try 
			{
				sqlQuery.Connection.Open();
				sqlQuery.ExecuteNonQuery();
			}
			catch (Exception err)
			{
				throw new HL7DBException("Error inserting new Connection.", err);
			}
			finally 
			{
				sqlQuery.Connection.Close();
			}
		}

		/// <summary>
		/// Rewrites the row with ID ci.ConnectionID. Practice_Name and CreateDt are not touched,
		/// and UpdateDt is stamped with the current time, which is the value CheckConnectionUpdated
		/// compares against. A ConnectionID that matches no row updates nothing and throws nothing.
		/// </summary>
		public void UpdateConnection(CConnectionInfo ci)
		{
			System.Text.StringBuilder strValues = new System.Text.StringBuilder();
			strValues.Append("UpdateDt='" + Utils.SqlDTString(DateTime.Now) + "', ");
			// SynchronizedDt becomes NULL unless IsSynchronized is set, mirroring GetConnections,
			// which sets IsSynchronized only when the column is non-null.
			if (ci.IsSynchronized)
				strValues.Append("SynchronizedDt='" + Utils.SqlDTString(ci.SynchronizedDt) + "', ");
			else
				strValues.Append("SynchronizedDt=NULL,");
			strValues.Append("Sequence=" + ci.Sequence + ", ");
			strValues.Append("Server=@Server, ");
			strValues.Append("[Database]=@Database, ");
			strValues.Append("[Connection Name]=@ConnectionName, ");
			strValues.Append("PracticeID=@PracticeID, ");
			strValues.Append("PostingName=@PostingName, ");
			strValues.Append("TargetURL=@TargetURL, ");
			strValues.Append("TargetPortOut=" + ci.TargetOutputPort + ", ");
			strValues.Append("TargetPortIn=" + ci.TargetInputPort + ", ");
			strValues.Append("ConnectionTimeout=" + ci.ConnectionTimeout + ", ");
			strValues.Append("TransportType=" + (int)ci.TransportType + ", ");
			// Unlike InsertConnection, a null FilePath or FileRootName omits the assignment
			// entirely, so the stored column keeps its previous value instead of becoming NULL.
			if (ci.FilePath != null)
				strValues.Append("FilePath=@FilePath, ");
			if (ci.FileRootName != null)
				strValues.Append("FileName=@FileName, ");
			if (ci.FileOverwrite)
				strValues.Append("FileOverwrite=1, ");
			else
				strValues.Append("FileOverwrite=0, ");
			strValues.Append("FileNameQualifier=" + (int)ci.FileNameQualifier + ", ");
			strValues.Append("AppointmentWindow=" + ci.AppointmentWindow + ", ");
			if (ci.SendAppointments)
				strValues.Append("SendAppointments=1, ");
			else
				strValues.Append("SendAppointments=0, ");
			strValues.Append("IntervalType=" + (int)ci.SendIntervalType + ", ");
			strValues.Append("Interval=" + ci.SendInterval + ", ");
			string strIDays = Utils.BuildValueList(ci.SendIntervalDays);
			strValues.Append("IntervalDays=@IntervalDays, ");
			strValues.Append("IntervalTime='" + Utils.SqlDTString(ci.SendTime) + "', ");
			// LastTransmission is taken from ci as it is, whereas InsertConnection backdates a new
			// row by ten years.
			strValues.Append("LastTransmission='" + Utils.SqlDTString(ci.LastTransmission) + "', ");
			string strSTypes = Utils.BuildValueList(ci.MessageTypesToSend);
			strValues.Append("SendMessageTypes=@SendMessageTypes, ");
			string strRTypes = Utils.BuildValueList(ci.MessageTypesToReceive);
			strValues.Append("ReceiveMessageTypes=@ReceiveMessageTypes, ");
			strValues.Append("ExtraChar1=@ExtraChar1, ");
			strValues.Append("ExtraChar2=@ExtraChar2, ");
			strValues.Append("ExtraInt1=" + ci.ExtraInt1.ToString() + ", ");
			strValues.Append("ExtraInt2=" + ci.ExtraInt2.ToString() + ", ");
			strValues.Append("Status=" + (int)ci.Status);

			System.Text.StringBuilder strSQL = new System.Text.StringBuilder("UPDATE [HL7Cons] ");
			strSQL.Append(" SET " + strValues.ToString());
			strSQL.Append(" WHERE ID=" + ci.ConnectionID);
			string SQLQuery = strSQL.ToString();
			SqlCommand sqlQuery = new SqlCommand(SQLQuery, sqlSharedConnection);
			sqlQuery.Parameters.AddWithValue("@Server", TextValue(ci.Server));
			sqlQuery.Parameters.AddWithValue("@Database", TextValue(ci.Database));
			sqlQuery.Parameters.AddWithValue("@ConnectionName", TextValue(ci.ConnectionName));
			sqlQuery.Parameters.AddWithValue("@PracticeID", TextValue(ci.PracticeID));
			sqlQuery.Parameters.AddWithValue("@PostingName", TextValue(ci.PostingName));
			sqlQuery.Parameters.AddWithValue("@TargetURL", TextValue(ci.TargetURL));
			if (ci.FilePath != null)
				sqlQuery.Parameters.AddWithValue("@FilePath", ci.FilePath);
			if (ci.FileRootName != null)
				sqlQuery.Parameters.AddWithValue("@FileName", ci.FileRootName);
			sqlQuery.Parameters.AddWithValue("@IntervalDays", TextValue(strIDays));
			sqlQuery.Parameters.AddWithValue("@SendMessageTypes", TextValue(strSTypes));
			sqlQuery.Parameters.AddWithValue("@ReceiveMessageTypes", TextValue(strRTypes));
			sqlQuery.Parameters.AddWithValue("@ExtraChar1", TextValue(ci.ExtraChar1));
			sqlQuery.Parameters.AddWithValue("@ExtraChar2", TextValue(ci.ExtraChar2));
			try 
			{
				sqlQuery.Connection.Open();
				sqlQuery.ExecuteNonQuery();
			}
			catch (Exception err)
			{
				throw new HL7DBException("Error Updating Connection.", err);
			}
			finally 
			{
				sqlQuery.Connection.Close();
			}
		}

		/// <summary>
		/// Returns true when the stored UpdateDt differs from dtTime, telling the caller to reload,
		/// and false when they are exactly equal. Example: a row loaded with UpdateDt 10:00:00 and
		/// later stamped 10:05:00 by UpdateConnection gives true. A missing row throws an
		/// HL7DBException inside the try, and the catch below wraps it again in a second
		/// HL7DBException.
		/// </summary>
		public bool CheckConnectionUpdated(int ID, DateTime dtTime)
		{
			SqlDataReader sqlReader = null;
			System.Text.StringBuilder strSQL = new System.Text.StringBuilder("select UpdateDt ");
			strSQL.Append(" from [HL7Cons]");
			strSQL.Append(" WHERE ID=" + ID);
			string SQLQuery = strSQL.ToString();
			SqlCommand sqlQuery = new SqlCommand(SQLQuery, sqlSharedConnection);
			try 
			{
				sqlQuery.Connection.Open();
				sqlReader = sqlQuery.ExecuteReader();
				if (sqlReader.Read())
				{
					DateTime dbDTime = sqlReader.GetDateTime(0);
					if (dtTime == dbDTime)
					{
						return false;
					}
					else
					{
						return true;	// reload connection
					}
				}
				else 
				{
					throw new HL7DBException("Connection does not exist. ID: " + ID);
				}
			}
			catch (Exception err)
			{
				throw new HL7DBException("Error checking Connection Updates.", err);
			}
			finally 
			{
				if (sqlReader != null)
					sqlReader.Close();
				sqlQuery.Connection.Close();
			}
		}

		/// <summary>
		/// Calls GetConnections with empty database and server filters, so only the ID clause
		/// applies, then takes the first item. With no matching row the list is empty, and
		/// objList[0] throws ArgumentOutOfRangeException outside GetConnections' catch.
		/// </summary>
		public void GetConnection(int ID, ref CConnectionInfo ci)
		{
			ArrayList objList = new ArrayList();
			GetConnections("", "", ID, objList);
			ci = (CConnectionInfo)objList[0];
		}

		/// <summary>
		/// Fills Info from the HL7Activity row with the latest LastUpdateTime and sets ServerTime
		/// from the database's GETDATE() in column 6. With no rows, Info keeps the values it had on
		/// entry.
		/// </summary>
		public void GetActivity(CActivityInfo Info)
		{
			SqlDataReader sqlReader = null;
			System.Text.StringBuilder strSQL = new System.Text.StringBuilder("SELECT LastUpdateTime, LastLogView, Machine, AppVersion, iAdditional1, sAdditional1, GETDATE()");
			strSQL.Append(" FROM [HL7Activity] ");
			strSQL.Append(" order by LastUpdateTime DESC");
			string SQLQuery = strSQL.ToString();
			SqlCommand sqlQuery = new SqlCommand(SQLQuery, sqlSharedConnection);
			try 
			{
				sqlQuery.Connection.Open();
				sqlReader = sqlQuery.ExecuteReader();
				if (sqlReader.Read())
				{
					Info.LastUpdateTime = sqlReader.GetDateTime(0);
					Info.LastLogView = sqlReader.GetDateTime(1);
					Info.Machine = sqlReader.GetString(2);
					Info.AppVersion = sqlReader.GetString(3);
					// The two additional columns may be NULL; Info's fields are then left
					// unchanged.
					if (!sqlReader.IsDBNull(4))
					{
						Info.iAdditional1 = sqlReader.GetInt32(4);
					}
					if (!sqlReader.IsDBNull(5))
					{
						Info.sAdditional1 = sqlReader.GetString(5);
					}
					Info.ServerTime = sqlReader.GetDateTime(6);
				}
			}
			catch (Exception err)
			{
				throw new HL7DBException("Error retrieving Activity: ", err);
			}
			finally 
			{
				if (sqlReader != null)
					sqlReader.Close();
				sqlQuery.Connection.Close();
			}
		}

		/// <summary>
		/// Reads the current activity through GetActivity and decides between insert and update
		/// from it. The UPDATE branch has no WHERE clause, so it rewrites every row in the table.
		/// </summary>
		public void SetActivity(CActivityInfo Info)
		{
			System.Text.StringBuilder strSQL = new System.Text.StringBuilder();
			System.Text.StringBuilder strValues = new System.Text.StringBuilder();
			CActivityInfo dbInfo = new CActivityInfo();
			GetActivity(dbInfo);

			// An empty AppVersion in dbInfo is taken to mean the table has no row yet. A stored
			// row whose AppVersion is itself empty also takes the insert branch.
			if (dbInfo.AppVersion == "")
			{	// insert
				strValues.Append("'" + Utils.SqlDTString(Info.LastUpdateTime) + "'," );
				strValues.Append("'" + Utils.SqlDTString(Info.LastLogView) + "'," );
				strValues.Append("@Machine," );
				strValues.Append("@AppVersion," );
				strValues.Append(Info.iAdditional1 + "," );
				strValues.Append("@sAdditional1" );

				strSQL.Append("INSERT INTO [HL7Activity] ");
				strSQL.Append(" VALUES (" + strValues.ToString() + ")");
			}
			else
			{	// update
				// The update stamps LastUpdateTime with the server clock through GETDATE() and
				// ignores Info.LastUpdateTime, while the insert uses the value passed in.
				strValues.Append("LastUpdateTime = GETDATE()," );
				strValues.Append("LastLogView = '" + Utils.SqlDTString(Info.LastLogView) + "'," );
				strValues.Append("Machine = @Machine," );
				strValues.Append("AppVersion = @AppVersion," );
				strValues.Append("iAdditional1 = " + Info.iAdditional1 + "," );
				strValues.Append("sAdditional1 = @sAdditional1" );

				strSQL.Append("UPDATE [HL7Activity] SET ");
				strSQL.Append(strValues.ToString());
			}

			string SQLQuery = strSQL.ToString();
			SqlCommand sqlQuery = new SqlCommand(SQLQuery, sqlSharedConnection);
			// Both branches use the same three placeholders, so one set of parameters serves
			// either statement.
			sqlQuery.Parameters.AddWithValue("@Machine", TextValue(Info.Machine));
			sqlQuery.Parameters.AddWithValue("@AppVersion", TextValue(Info.AppVersion));
			sqlQuery.Parameters.AddWithValue("@sAdditional1", TextValue(Info.sAdditional1));
			try 
			{
				sqlQuery.Connection.Open();
				sqlQuery.ExecuteNonQuery();
			}
			catch (Exception err)
			{
				throw new HL7DBException("Error inserting new Activity", err);
			}
			finally 
			{
				sqlQuery.Connection.Close();
			}
		}

		/// <summary>
		/// Appends one CConnectionInfo for each matching row to Connections, ordered by CreateDt,
		/// without clearing the list first. An ID of -1 selects every row whose ID is not -1, and
		/// any other ID selects that row. An empty DatabaseName or Server drops that filter, so
		/// ("", "", -1, list) loads all connections.
		/// </summary>
		public void GetConnections(string DatabaseName, string Server, int ID, ArrayList Connections)
		{
			SqlDataReader sqlReader = null;
			string delim = ",";
			char[] delimiter = delim.ToCharArray();
			string [] split = null;
			// Trailing spaces and commas are trimmed before splitting. Example: "A, B, " becomes
			// "A, B", which splits into "A" and " B", and TrimWhiteOnStringArray then gives "A"
			// and "B" with no empty last item.
			char[] trimChars = new char[] {' ', ','};

			System.Text.StringBuilder strSQL = new System.Text.StringBuilder("SELECT " + Utils.BuildColumnList(Enum.GetNames(typeof(ConnectionsColumns))));
			strSQL.Append(" FROM [HL7Cons] ");
			if (ID != -1)
				strSQL.Append(" where ID=" + ID);
			else
				strSQL.Append(" where not ID=" + ID);
			if (DatabaseName != "")
				strSQL.Append(" and [Database] = @Database");
			if (Server != "")
				strSQL.Append(" and [Server] = @Server");
			strSQL.Append(" order by CreateDt");

			string SQLQuery = strSQL.ToString();
			SqlCommand sqlQuery = new SqlCommand(SQLQuery, sqlSharedConnection);
			if (DatabaseName != "")
				sqlQuery.Parameters.AddWithValue("@Database", TextValue(DatabaseName));
			if (Server != "")
				sqlQuery.Parameters.AddWithValue("@Server", TextValue(Server));
			try 
			{
				sqlQuery.Connection.Open();
				sqlReader = sqlQuery.ExecuteReader();
				while (sqlReader.Read())
				{
					CConnectionInfo ci = new CConnectionInfo();

					// IsSynchronized is true only when SynchronizedDt holds a date, matching how
					// UpdateConnection writes NULL when the flag is false.
					ci.IsSynchronized = false;
					if (!sqlReader.IsDBNull((int)ConnectionsColumns.SynchronizedDt))
					{
						ci.SynchronizedDt = sqlReader.GetDateTime((int)ConnectionsColumns.SynchronizedDt);
						ci.IsSynchronized = true;
					}
					ci.PracticeName = sqlReader.GetString((int)ConnectionsColumns.Practice_Name);
					ci.PostingName = sqlReader.GetString((int)ConnectionsColumns.PostingName);
					ci.ConnectionID = sqlReader.GetInt32((int)ConnectionsColumns.ID);
					ci.CreateDt = sqlReader.GetDateTime((int)ConnectionsColumns.CreateDt);
					ci.UpdateDt = sqlReader.GetDateTime((int)ConnectionsColumns.UpdateDt);
					ci.Sequence = sqlReader.GetInt64((int)ConnectionsColumns.Sequence);
					ci.Server = sqlReader.GetString((int)ConnectionsColumns.Server);
					ci.Database = sqlReader.GetString((int)ConnectionsColumns.Database);
					ci.ConnectionName = sqlReader.GetString((int)ConnectionsColumns.Connection_Name);
					ci.PracticeID = sqlReader.GetString((int)ConnectionsColumns.PracticeID);
					ci.TargetSystemType = (eTargetSystem)sqlReader.GetInt32((int)ConnectionsColumns.TargetType);
					ci.TargetURL = sqlReader.GetString((int)ConnectionsColumns.TargetURL);
					ci.TargetOutputPort = sqlReader.GetInt32((int)ConnectionsColumns.TargetPortOut);
					ci.TargetInputPort = sqlReader.GetInt32((int)ConnectionsColumns.TargetPortIn);
					ci.ConnectionTimeout = sqlReader.GetInt32((int)ConnectionsColumns.ConnectionTimeout);
					ci.TransportType = (eTransportType)sqlReader.GetInt32((int)ConnectionsColumns.TransportType);
					// FilePath and FileName may be NULL, as InsertConnection writes them; the
					// properties then keep the values a new CConnectionInfo starts with.
					if (!sqlReader.IsDBNull((int)ConnectionsColumns.FilePath))
						ci.FilePath = sqlReader.GetString((int)ConnectionsColumns.FilePath);
					if (!sqlReader.IsDBNull((int)ConnectionsColumns.FileName))
						ci.FileRootName = sqlReader.GetString((int)ConnectionsColumns.FileName);
					ci.FileNameQualifier = (eFileNameQualifier)sqlReader.GetInt32((int)ConnectionsColumns.FileNameQualifier);
					ci.FileOverwrite = sqlReader.GetBoolean((int)ConnectionsColumns.FileOverwrite);
					ci.AppointmentWindow = sqlReader.GetInt32((int)ConnectionsColumns.AppointmentWindow);
					ci.SendAppointments = sqlReader.GetBoolean((int)ConnectionsColumns.SendAppointments);
					ci.SendIntervalType = (eSendInterval)sqlReader.GetInt32((int)ConnectionsColumns.IntervalType);
					ci.SendInterval = sqlReader.GetInt32((int)ConnectionsColumns.Interval);
					ci.SendTime = sqlReader.GetDateTime((int)ConnectionsColumns.IntervalTime);
					ci.LastTransmission = sqlReader.GetDateTime((int)ConnectionsColumns.LastTransmission);
					// These text columns are read without a NULL check; the insert and update
					// store null text as an empty string through TextValue.
					ci.ExtraChar1 = sqlReader.GetString((int)ConnectionsColumns.ExtraChar1);
					ci.ExtraChar2 = sqlReader.GetString((int)ConnectionsColumns.ExtraChar2);
					ci.ExtraInt1 = sqlReader.GetInt32((int)ConnectionsColumns.ExtraInt1);
					ci.ExtraInt2 = sqlReader.GetInt32((int)ConnectionsColumns.ExtraInt2);
					ci.Status = (eConnectionStatus)sqlReader.GetInt32((int)ConnectionsColumns.Status);

					string uDays = sqlReader.GetString((int)ConnectionsColumns.IntervalDays).TrimEnd(trimChars);
					// Cleared before filling so the list holds only the items parsed from this
					// row; an empty stored string leaves it empty.
					ci.SendIntervalDays.Clear();
					if (uDays != "")
					{
						split = uDays.Split(delimiter);
						split = Utils.TrimWhiteOnStringArray(split);
						ci.SendIntervalDays.AddRange(split);
					}

					string uSTypes = sqlReader.GetString((int)ConnectionsColumns.SendMessageTypes).TrimEnd(trimChars);
					string uRTypes = sqlReader.GetString((int)ConnectionsColumns.ReceiveMessageTypes).TrimEnd(trimChars);

					ci.MessageTypesToSend.Clear();
					if (uSTypes != "")
					{
						split = uSTypes.Split(delimiter);
						split = Utils.TrimWhiteOnStringArray(split);
						ci.MessageTypesToSend.AddRange(split);
					}
					ci.MessageTypesToReceive.Clear();
					if (uRTypes != "")
					{
						split = uRTypes.Split(delimiter);
						split = Utils.TrimWhiteOnStringArray(split);
						ci.MessageTypesToReceive.AddRange(split);
					}

					Connections.Add(ci);
				}
			}
			catch (Exception err)
			{
				throw new HL7DBException("Error retrieving Connections.  Practice: " + DatabaseName, err);
			}
			finally 
			{
				if (sqlReader != null)
					sqlReader.Close();
				sqlQuery.Connection.Close();
			}
		}

		/// <summary>
		/// True when at least one connection row has the given PracticeID; a null ID is compared as
		/// an empty string.
		/// </summary>
		public bool PracticeIDExists(string ID)
		{
			System.Text.StringBuilder strSQL = new System.Text.StringBuilder("SELECT count(*)");
			strSQL.Append(" FROM [HL7Cons] ");
			strSQL.Append(" where PracticeID=@PracticeID");
			string SQLQuery = strSQL.ToString();

			return RunScalar(SQLQuery, new SqlParameter("@PracticeID", TextValue(ID)));
		}

		/// <summary>
		/// Runs a query whose first column of the first row is an int count and reports whether it
		/// is above zero. The cast requires an int result, as count(*) gives; any failure is
		/// rethrown with the original message prefixed by "RunScalar: ".
		/// </summary>
		private bool RunScalar(string StrSQL, params SqlParameter[] Parameters)
		{
			SqlCommand sqlQuery = new SqlCommand(StrSQL, sqlSharedConnection);
			if (Parameters != null)
				sqlQuery.Parameters.AddRange(Parameters);
			try 
			{
				sqlQuery.Connection.Open();
				int count = (int)sqlQuery.ExecuteScalar();
				if (count > 0)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception err)
			{
				throw new HL7DBException("RunScalar: " + err.Message, err);
			}
			finally 
			{
				sqlQuery.Connection.Close();
			}
		}

	}
}
