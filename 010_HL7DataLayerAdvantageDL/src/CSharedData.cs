#region namespaces

// HL7 namespaces
using HL7.Common;
using Advantage.Data.Provider;
using System.Data;
using System;
using System.Text;
using System.Collections;

#endregion

namespace HL7.DataLayer.AdvantageDL
{
    //Singleton
    public class CSharedData
    {
        /// <summary>
        /// The one connection that every command in this class is built on. SetConnection replaces
        /// it. Each query method opens it before executing and closes it in its finally block, so
        /// it stays closed between calls.
        /// </summary>
        private AdsConnection adsSharedConnection = null;
        /// <summary>
        /// Created lazily by GetSharedData on the first request and then returned to every caller,
        /// so all callers share the connection held in adsSharedConnection.
        /// </summary>
        private static CSharedData Instance;

        /// <summary>
        /// Columns of the HL7Cons table, in the order they are selected and inserted.
        /// GetConnections and CheckPortConflicts pass Enum.GetNames of this enum to
        /// Utils.BuildColumnList and then read each field by casting a member to int. A member's
        /// numeric value must therefore equal its position in the SELECT list, and reordering or
        /// inserting a member shifts every ordinal after it. InsertConnection's positional VALUES
        /// list follows this same sequence, starting with DEFAULT for ID.
        /// </summary>
        public enum ConnectionsColumns
        {
            ID,
            Practice_Name,
            PostingName,
            CreateDt,
            UpdateDt,
            SynchronizedDt,
            Sequence,
            Server,
            Database,
            Connection_Name,
            PracticeID,
            TargetType,
            TargetURL,
            TargetPortOut,
            TargetPortIn,
            ConnectionTimeout,
            TransportType,
            FilePath,
            FileName,
            FileOverwrite,
            FileNameQualifier,
            AppointmentWindow,
            SendAppointments,
            IntervalType,
            Interval,
            IntervalDays,
            IntervalTime,
            LastTransmission,
            SendMessageTypes,
            ReceiveMessageTypes,
            ExtraChar1,
            ExtraChar2,
            ExtraInt1,
            ExtraInt2,
            Status
        }

        #region Constructors

        //Singleton
        private CSharedData()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Returns the single instance, constructing it with no connection on the first call;
        /// SetConnection must then be called before any query method runs.
        /// </summary>
        public static CSharedData GetSharedData()
        {
            if (Instance == null)
                Instance = new CSharedData();

            return Instance;
        }

        /// <summary>
        /// Builds a new AdsConnection from the connection string without opening it. Commands
        /// created afterwards use it, and the methods below open and close it themselves.
        /// </summary>
        public void SetConnection(string Con)
        {
            adsSharedConnection = new AdsConnection(Con);
        }

        /// <summary>
        /// Removes the HL7Cons row whose ID matches; an ID with no row deletes nothing and raises
        /// no error. Any provider error is rethrown as HL7DBException with the original as its
        /// inner exception.
        /// </summary>
        public void DeleteConnection(int id)
        {
            StringBuilder Sql = new StringBuilder("DELETE FROM [HL7Cons] ");
            // The ID is an int, so it is appended without quotes.
            Sql.Append(" WHERE ID=" + id);
            string StrSQL = Sql.ToString();
            AdsCommand Command = new AdsCommand(StrSQL, adsSharedConnection);
            try
            {
                // Opened here and closed in finally, so the shared connection is closed again even
                // when execution fails.
                Command.Connection.Open();
                Command.ExecuteNonQuery();
            }
            catch(Exception E)
            {
                throw new HL7DBException("DeleteConnection",E);
            }
            finally
            {
                Command.Connection.Close();
                Command.Dispose();
            }
        }

        /// <summary>
        /// Inserts a new HL7Cons row from ci using a positional VALUES list, so every value must be
        /// appended in the exact order of ConnectionsColumns after ID. CreateDt and UpdateDt are
        /// both stamped with the local time, SynchronizedDt starts as NULL and Sequence starts as
        /// 0.
        /// </summary>
        public void InsertConnection(CConnectionInfo ci)
        {
            StringBuilder Values = new StringBuilder();
            // EscapeSql returns null for a null argument, and concatenating null yields the empty
            // string, so a null PracticeName is stored as '' rather than NULL. FilePath and
            // FileRootName below are the only text fields that are checked for null and written as
            // NULL.
            Values.Append("'"+EscapeSql(ci.PracticeName)+"', ");
            Values.Append("'"+EscapeSql(ci.PostingName)+"', ");
            // DateTime.Now is the local clock, and Utils.AdvDTString supplies the text placed
            // between the quotes.
            Values.Append("'"+Utils.AdvDTString(DateTime.Now)+"', ");
            Values.Append("'"+Utils.AdvDTString(DateTime.Now)+"', ");
            Values.Append("NULL, ");
            Values.Append("0, ");
            Values.Append("'"+EscapeSql(ci.Server)+"', ");
            Values.Append("'"+EscapeSql(ci.Database)+"', ");
            Values.Append("'"+EscapeSql(ci.ConnectionName)+"', ");
            Values.Append("'"+EscapeSql(ci.PracticeID)+"', ");

            // Enums are written as their underlying integers, which GetConnections casts back to
            // the same enum types when reading.
            Values.Append((int)ci.TargetSystemType + ", ");
            Values.Append("'"+EscapeSql(ci.TargetURL) + "', ");
            Values.Append(ci.TargetOutputPort +", ");
            Values.Append(ci.TargetInputPort +", ");
            Values.Append(ci.ConnectionTimeout +", ");
            Values.Append((int)ci.TransportType + ", ");
            if (ci.FilePath==null)
            {
                Values.Append("NULL, ");
            }
            else
            {
                Values.Append("'"+EscapeSql(ci.FilePath) + "', ");
            }
            if (ci.FileRootName==null)
            {
                Values.Append("NULL, ");
            }
            else
            {
                Values.Append("'"+EscapeSql(ci.FileRootName) + "', ");
            }
            // Booleans are written here as the literals true and false, while UpdateConnection
            // writes 1 and 0 for the same columns.
            if (ci.FileOverwrite)
            {
                Values.Append ("true, ");
            }
            else
            {
                Values.Append("false, ");
            }
            Values.Append((int)ci.FileNameQualifier+ ", ");
            Values.Append(ci.AppointmentWindow+", ");
            if (ci.SendAppointments)
            {
                Values.Append("true, ");
            }
            else
            {
                Values.Append("false, ");
            }
            Values.Append((int)ci.SendIntervalType +", ");
            Values.Append(ci.SendInterval +", ");
            // List-valued settings are joined into one string by Utils.BuildValueList.
            // GetConnections splits the stored string on commas to rebuild the lists.
            string IntervalDays = Utils.BuildValueList(ci.SendIntervalDays);
            Values.Append("'"+EscapeSql(IntervalDays)+"', ");
            Values.Append("'"+Utils.AdvDTString(ci.SendTime)+"', ");
            // Initialize the LastTransmission 10 years before the current system time.
            Values.Append("'"+Utils.AdvDTString(DateTime.Now.AddYears(-10))+"', ");
            string SendTypes = Utils.BuildValueList(ci.MessageTypesToSend);
            Values.Append("'"+EscapeSql(SendTypes)+"', ");
            string RecTypes = Utils.BuildValueList(ci.MessageTypesToReceive);
            Values.Append("'"+EscapeSql(RecTypes)+"', ");

            Values.Append("'"+EscapeSql(ci.ExtraChar1)+"', ");
            Values.Append("'"+EscapeSql(ci.ExtraChar2)+"', ");
            Values.Append(ci.ExtraInt1.ToString()+", ");
            Values.Append(ci.ExtraInt2.ToString()+", ");
            // Status is the last value and has no trailing comma, which closes the values list.
            Values.Append((int)ci.Status);
											
            //Build SQL
            StringBuilder Sql = new StringBuilder("INSERT INTO [HL7Cons] ");
            // DEFAULT fills the first column, so the database supplies the ID. The new ID is not
            // read back here, so a caller that needs it must query again, for example through
            // GetConnections.
            Sql.Append(" VALUES (DEFAULT,"+Values.ToString()+")");
            string StrSQL = Sql.ToString();
            AdsCommand Command = new AdsCommand(StrSQL, adsSharedConnection);
            try
            {
                Command.Connection.Open();
                Command.ExecuteNonQuery();												
            }
            catch(Exception E)
            {
                throw new HL7DBException("Error inserting new Connection.",E);
            }
            finally
            {
                Command.Connection.Close();
                Command.Dispose();
            }
        }

        /// <summary>
        /// Rewrites the HL7Cons row identified by ci.ConnectionID. UpdateDt is set to the current
        /// local time, which is the value CheckConnectionUpdated later compares against.
        /// Practice_Name, CreateDt and TargetType are not in the SET list, so they keep their
        /// stored values. If no row has that ID, nothing changes and no error is raised.
        /// </summary>
        public void UpdateConnection(CConnectionInfo ci)
        {
            StringBuilder Values = new StringBuilder();
            Values.Append("UpdateDt='"+Utils.AdvDTString(DateTime.Now)+"', ");
            // When ci is not marked as synchronized, the stored SynchronizedDt is cleared. This
            // mirrors GetConnections, which sets IsSynchronized only when the column is non-NULL.
            if (ci.IsSynchronized)
            {
                Values.Append("SynchronizedDt='"+Utils.AdvDTString(ci.SynchronizedDt)+"', ");
            }
            else
            {
                Values.Append("SynchronizedDt=NULL,");
            }
            Values.Append("Sequence="+ci.Sequence+", ");
            Values.Append("Server='"+EscapeSql(ci.Server)+"', ");
            Values.Append("PostingName='"+EscapeSql(ci.PostingName)+"', ");
            // Brackets delimit these column names as identifiers; Connection Name needs them
            // because of its space.
            Values.Append("[Database]='"+EscapeSql(ci.Database)+"', ");
            Values.Append("[Connection Name]='"+EscapeSql(ci.ConnectionName)+"', ");
            Values.Append("PracticeID='"+EscapeSql(ci.PracticeID)+"', ");
            Values.Append("TargetURL='"+EscapeSql(ci.TargetURL)+"', ");
            Values.Append("TargetPortOut="+ci.TargetOutputPort+", ");
            Values.Append("TargetPortIn="+ci.TargetInputPort+", ");
            Values.Append("ConnectionTimeout="+ci.ConnectionTimeout+", ");
            Values.Append("TransportType="+(int)ci.TransportType+", ");
            // A null FilePath or FileRootName leaves that column out of the SET list, so the
            // stored value is kept rather than cleared. Any non-null value, even an empty one,
            // overwrites it.
            if (ci.FilePath != null)
            {
                Values.Append("FilePath='"+EscapeSql(ci.FilePath)+"', ");
            }
            if (ci.FileRootName != null)
            {
                Values.Append("FileName='"+EscapeSql(ci.FileRootName)+"', ");
            }
            if (ci.FileOverwrite)
            {
                Values.Append("FileOverwrite=1, ");
            }
            else
            {
                Values.Append("FileOverwrite=0, ");
            }
            Values.Append("FileNameQualifier="+(int)ci.FileNameQualifier+", ");
            Values.Append("AppointmentWindow="+ci.AppointmentWindow+", ");
            if (ci.SendAppointments)
            {
                Values.Append("SendAppointments=1, ");
            }
            else
            {
                Values.Append("SendAppointments=0, ");
            }
            Values.Append("IntervalType="+(int)ci.SendIntervalType+", ");
            Values.Append("Interval="+ci.SendInterval+", ");
            string IntervalDays = Utils.BuildValueList(ci.SendIntervalDays);
            Values.Append("IntervalDays='"+EscapeSql(IntervalDays)+"', ");
            Values.Append("IntervalTime='"+Utils.AdvDTString(ci.SendTime)+"', ");
            // InsertConnection back-dates LastTransmission, but this update writes whatever ci
            // carries. A caller that reads a row, changes it and saves it keeps the transmission
            // time it read unless it changed that value.
            Values.Append("LastTransmission='"+Utils.AdvDTString(ci.LastTransmission)+"', ");
            string SendTypes = Utils.BuildValueList(ci.MessageTypesToSend);
            Values.Append("SendMessageTypes='"+EscapeSql(SendTypes)+"', ");
            string RecTypes = Utils.BuildValueList(ci.MessageTypesToReceive);
            Values.Append("ReceiveMessageTypes='"+EscapeSql(RecTypes)+"', ");

            Values.Append("ExtraChar1='"+EscapeSql(ci.ExtraChar1)+"', ");
            Values.Append("ExtraChar2='"+EscapeSql(ci.ExtraChar2)+"', ");
            Values.Append("ExtraInt1="+ci.ExtraInt1+", ");
            Values.Append("ExtraInt2="+ci.ExtraInt2+", ");
            // Status ends the SET list without a trailing comma, before the WHERE clause is
            // appended.
            Values.Append("Status="+(int)ci.Status);

            //Build SQL
            StringBuilder Sql = new StringBuilder("UPDATE [HL7Cons] ");
            Sql.Append(" SET "+Values.ToString());
            Sql.Append(" WHERE ID="+ci.ConnectionID);
            string StrSQL = Sql.ToString();
            AdsCommand Command = new AdsCommand(StrSQL, adsSharedConnection);
            try
            {
                Command.Connection.Open();
                Command.ExecuteNonQuery();												
            }
            catch(Exception E)
            {
                throw new HL7DBException("Error Updating Connection.",E);
            }
            finally
            {
                Command.Connection.Close();
                Command.Dispose();
            }
        }

        /// <summary>
        /// Reads the stored UpdateDt for ID and returns true when it differs from dtTime, false
        /// when they are equal. Because UpdateConnection restamps UpdateDt on every save, a caller
        /// can pass the UpdateDt it read through GetConnections to learn whether the row has been
        /// saved since. Example: stored 10:00:05 and dtTime 10:00:05 gives false; after another
        /// save restamps the row to 10:07:00, the same call gives true.
        /// </summary>
        public bool CheckConnectionUpdated(int ID, DateTime dtTime)
        {
            AdsDataReader Reader = null;
            StringBuilder Sql = new StringBuilder("select UpdateDt ");
            Sql.Append(" from [HL7Cons]");
            Sql.Append(" WHERE ID="+ID);
            string StrSQL = Sql.ToString();
            AdsCommand Command = new AdsCommand(StrSQL, adsSharedConnection);
            try
            {
                Command.Connection.Open();
                Reader = Command.ExecuteReader();
                // When no row has this ID, the HL7DBException thrown in the else branch is caught
                // by the catch below and wrapped again. Callers see the outer message, with the
                // not-found exception as its inner exception.
                if (Reader.Read())
                {
                    DateTime dtCheck = Reader.GetDateTime(0);
                    if (dtTime == dtCheck)
                        return false;
                    else
                        return true;
                }
                else
                    throw new HL7DBException("Connection does not exist. ID: "+ID);
            }
            catch(Exception E)
            {
                throw new HL7DBException("Error checking Connection Updates.",E);
            }
            finally
            {
                if (Reader != null) Reader.Close();
                Command.Connection.Close();
                Command.Dispose();
            }
        }

        /// <summary>
        /// Looks for another HL7Cons row that already uses ci's output port. Candidate rows are
        /// those whose Database or Server differs from ci's, so rows with the same server and
        /// database are never reported, and only rows with TransportType 0 and Status 0 are
        /// considered. Returns true on the first match and fills OtherServer with that row's
        /// connection name, server and database; OtherServer is left as passed in when false is
        /// returned.
        /// </summary>
        public bool CheckPortConflicts(CConnectionInfo ci, ref string OtherServer)
        {
            AdsDataReader Reader = null;
            //Generate the SQL
            StringBuilder Sql = new StringBuilder("SELECT ");
            Sql.Append(Utils.BuildColumnList(Enum.GetNames(typeof(ConnectionsColumns))) + " FROM [HL7Cons] ");
            // The outer parentheses keep the OR inside one condition, so the TransportType and
            // Status filters apply to both alternatives.
            Sql.Append(" where (not [Database] = '" + EscapeSql(ci.Database) + "'");
            Sql.Append(" or not [Server] = '" + EscapeSql(ci.Server) + "')");
            Sql.Append(" and [TransportType] = 0");
            Sql.Append(" and [Status] = 0");
            string StrSQL = Sql.ToString();
            AdsCommand Command = new AdsCommand(StrSQL, adsSharedConnection);
            //Execute the Query and Return the Results
            try
            {
                string dbServer = "";
                string dbDatabase = "";
                string dbConnectionName = "";
                int outPortNo = 0;
                Command.Connection.Open();
                Reader = Command.ExecuteReader();
                while (Reader.Read())
                {
                    // TrimEnd with no arguments strips trailing whitespace before the values are
                    // put into the OtherServer message.
                    if (!Reader.IsDBNull((int)ConnectionsColumns.Server))
                        dbServer = Reader.GetString((int)ConnectionsColumns.Server).TrimEnd();
                    if (!Reader.IsDBNull((int)ConnectionsColumns.Database))
                        dbDatabase = Reader.GetString((int)ConnectionsColumns.Database).TrimEnd();
                    if (!Reader.IsDBNull((int)ConnectionsColumns.Connection_Name))
                        dbConnectionName = Reader.GetString((int)ConnectionsColumns.Connection_Name).TrimEnd();
                    if (!Reader.IsDBNull((int)ConnectionsColumns.TargetPortOut))
                        outPortNo = Reader.GetInt32((int)ConnectionsColumns.TargetPortOut);
                    // Example: if ci.TargetOutputPort is 5000 and a row from another server has
                    // TargetPortOut 5000, the method returns true at once. The reader and
                    // connection are still closed by the finally block.
                    if (outPortNo == ci.TargetOutputPort)
                    {
                        OtherServer = "Connection: " + dbConnectionName +
                            ", Server: " + dbServer +
                            ", Database: " + dbDatabase;
                        return true;
                    }
                }
                return false;
            }
            catch(Exception E)
            {
                throw new HL7DBException("Error in CheckPortConflicts().",E);
            }
            finally
            {
                if (Reader != null) Reader.Close();
                Command.Connection.Close();
                Command.Dispose();
            }
        }

        /// <summary>
        /// Loads one connection by ID through GetConnections with empty database and server
        /// filters, which add no extra conditions. If no row has that ID, the list stays empty and
        /// indexing element 0 throws ArgumentOutOfRangeException, which is not wrapped as
        /// HL7DBException.
        /// </summary>
        public void GetConnection(int ID, ref CConnectionInfo ci)
        {
            ArrayList Connections = new ArrayList();
            GetConnections("", "", ID, Connections);
            ci = (CConnectionInfo)Connections[0];
        }

        /// <summary>
        /// Fills Info from the HL7Activity row with the latest LastUpdateTime, reading only that
        /// first row. The seventh selected column is Current_TimeStamp(), evaluated by the
        /// database, which gives the server's clock in ServerTime. When the table is empty, Info is
        /// left unchanged; SetActivity relies on this to decide whether to insert.
        /// </summary>
        public void GetActivity(CActivityInfo Info)
        {
            AdsDataReader Reader = null;
            //Generate the SQL
            StringBuilder Sql = new StringBuilder("SELECT LastUpdateTime, LastLogView, Machine, AppVersion, iAdditional1, sAdditional1, Current_TimeStamp()");
            Sql.Append(" FROM [HL7Activity] ");
            Sql.Append(" order by LastUpdateTime DESC");
            string StrSQL = Sql.ToString();
            AdsCommand Command = new AdsCommand(StrSQL, adsSharedConnection);
            //Execute the Query and Return the Results
            try
            {
                Command.Connection.Open();
                Reader = Command.ExecuteReader();
                if (Reader.Read())
                {
                    // Columns 0 to 3 and 6 are read without a NULL check. Only iAdditional1 and
                    // sAdditional1 tolerate NULL, and on NULL they keep Info's existing values.
                    Info.LastUpdateTime = Reader.GetDateTime(0);
                    Info.LastLogView = Reader.GetDateTime(1);
                    Info.Machine = Reader.GetString(2);
                    Info.AppVersion = Reader.GetString(3);
                    if (!Reader.IsDBNull(4))
                        Info.iAdditional1 = Reader.GetInt32(4);
                    if (!Reader.IsDBNull(5))
                        Info.sAdditional1 = Reader.GetString(5);
                    Info.ServerTime = Reader.GetDateTime(6);
                }
            }
            catch(Exception E)
            {
                throw new HL7DBException("Error retrieving Activity: ",E);
            }
            finally
            {
                if (Reader != null) Reader.Close();
                Command.Connection.Close();
                Command.Dispose();
            }
        }

        /// <summary>
        /// Saves Info as the activity record. It first calls GetActivity to see whether a record
        /// exists, then either inserts or updates. GetActivity closes the shared connection in its
        /// finally block before this method opens it again, so the two uses do not overlap.
        /// </summary>
        public void SetActivity(CActivityInfo Info)
        {
            //Generate the SQL
            StringBuilder Sql = new StringBuilder();
            StringBuilder Values = new StringBuilder();
            CActivityInfo Current = new CActivityInfo();
            
            GetActivity(Current);

            // The insert branch runs only when Current.AppVersion is the empty string after
            // GetActivity. That covers an empty table only if CActivityInfo starts with an empty
            // AppVersion. A stored row whose AppVersion is empty also leads to an insert.
            if (Current.AppVersion == "")
            {
                //create a new record
                Values.Append("'"+Utils.AdvDTString(Info.LastUpdateTime)+"',");
                Values.Append("'"+Utils.AdvDTString(Info.LastLogView)+"',");
                Values.Append("'"+EscapeSql(Info.Machine)+"',");
                Values.Append("'"+EscapeSql(Info.AppVersion)+"',");
                Values.Append(Info.iAdditional1+",");
                Values.Append("'"+EscapeSql(Info.sAdditional1)+"'");
                Sql.Append("INSERT INTO [HL7Activity] ");
                // The columns are named, so this insert does not depend on the table's column
                // order, unlike the positional insert in InsertConnection.
                Sql.Append("(LastUpdateTime, LastLogView, Machine, AppVersion, iAdditional1, sAdditional1)");
                Sql.Append(" VALUES ("+Values.ToString()+")");
            }
            else
            {
                //update the record
                Values.Append("LastUpdateTime = Current_TimeStamp(),");
                Values.Append("LastLogView = '"+Utils.AdvDTString(Info.LastLogView)+"',");
                Values.Append("Machine = '"+EscapeSql(Info.Machine)+"',");
                Values.Append("AppVersion = '"+EscapeSql(Info.AppVersion)+"',");
                Values.Append("iAdditional1 = "+Info.iAdditional1+",");
                Values.Append("sAdditional1 = '"+EscapeSql(Info.sAdditional1)+"'");
                // The UPDATE has no WHERE clause, so every row in HL7Activity is rewritten.
                // LastUpdateTime takes the database's Current_TimeStamp() instead of
                // Info.LastUpdateTime, whereas the insert branch stores Info's value.
                Sql.Append("UPDATE [HL7Activity] SET ");
                Sql.Append(Values.ToString());
            }
            //execute the query
            string StrSQL = Sql.ToString();
            AdsCommand Command = new AdsCommand(StrSQL,adsSharedConnection);
            try
            {
                Command.Connection.Open();
                Command.ExecuteNonQuery();
            }
            catch(Exception E)
            {
                // A failure in either the insert or the update branch reports this same message.
                throw new HL7DBException("Error inserting new Activity", E);
            }
            finally
            {
                Command.Connection.Close();
                Command.Dispose();
            }
        }

        /// <summary>
        /// Appends to Connections one CConnectionInfo per HL7Cons row that matches the filters,
        /// ordered by CreateDt. The list is not cleared first, so existing entries stay in front.
        /// An ID of -1 selects every row, any other ID selects that row, and an empty DatabaseName
        /// or Server adds no filter for that column.
        /// </summary>
        public void GetConnections(string DatabaseName, string Server, int ID, ArrayList Connections)
        {
            AdsDataReader Reader = null;

            //Setup misc vars
            string ValueSep = ",";
            char [] ValueSepArray = ValueSep.ToCharArray();

            string [] stringParams = null;
            // Trailing spaces and commas are both stripped from text columns; for the list columns
            // this removes a trailing separator before splitting.
            char [] trimParams = new char []{' ',','};

            //Generate the SQL
            StringBuilder Sql = new StringBuilder("SELECT ");
            Sql.Append(Utils.BuildColumnList(Enum.GetNames(typeof(ConnectionsColumns))) + " FROM [HL7Cons] ");
            if (ID != -1)
            {
                Sql.Append(" where ID=" + ID);
            }
            else
            {
                // "not ID=-1" gives the WHERE clause a condition in both branches, so the optional
                // filters below can always begin with and. Example: ID -1, DatabaseName X and an
                // empty Server produce where not ID=-1 and [Database] = 'X' order by CreateDt.
                Sql.Append(" where not ID=-1");
            }
            if (DatabaseName != "")
                Sql.Append(" and [Database] = '" + EscapeSql(DatabaseName) + "'");

            if (Server != "")
                Sql.Append(" and [Server] = '" + EscapeSql(Server) + "'");

            Sql.Append("  order by CreateDt");
            string StrSQL = Sql.ToString();
            AdsCommand Command = new AdsCommand(StrSQL, adsSharedConnection);

            //Execute the Query and Return the Results
            try
            {
                Command.Connection.Open();
                Reader = Command.ExecuteReader();
                while (Reader.Read())
                {
                    CConnectionInfo ci = new CConnectionInfo();

                    // IsSynchronized becomes true only when SynchronizedDt is non-NULL, the same
                    // rule that UpdateConnection applies in reverse when it writes NULL.
                    ci.IsSynchronized = false;

                    if (!Reader.IsDBNull((int)ConnectionsColumns.SynchronizedDt))
                    {
                        ci.SynchronizedDt = Reader.GetDateTime((int)ConnectionsColumns.SynchronizedDt);
                        ci.IsSynchronized = true;
                    }
							
                    if (!Reader.IsDBNull((int)ConnectionsColumns.Practice_Name))
                        ci.PracticeName = Reader.GetString((int)ConnectionsColumns.Practice_Name).TrimEnd(trimParams);

                    if (!Reader.IsDBNull((int)ConnectionsColumns.PostingName))
                        ci.PostingName = Reader.GetString((int)ConnectionsColumns.PostingName).TrimEnd(trimParams);

                    // These columns are read without NULL checks. A NULL in any of them raises an
                    // exception that ends the whole read as HL7DBException, and any rows already
                    // added stay in Connections.
                    ci.ConnectionID = Reader.GetInt32((int)ConnectionsColumns.ID);

                    ci.CreateDt = Reader.GetDateTime((int)ConnectionsColumns.CreateDt);
                    ci.UpdateDt = Reader.GetDateTime((int)ConnectionsColumns.UpdateDt);
                    ci.Sequence = Reader.GetInt64((int)ConnectionsColumns.Sequence);
                    ci.Server = Reader.GetString((int)ConnectionsColumns.Server).TrimEnd(trimParams);

                    if (!Reader.IsDBNull((int)ConnectionsColumns.Database))
                    {
                        ci.Database = Reader.GetString((int)ConnectionsColumns.Database).TrimEnd(trimParams);                        
                    }
                    else
                    {
                        // A NULL Database becomes the empty string rather than null.
                        ci.Database = "";
                    }
                    ci.ConnectionName = Reader.GetString((int)ConnectionsColumns.Connection_Name).TrimEnd(trimParams);
                    ci.PracticeID = Reader.GetString((int)ConnectionsColumns.PracticeID).TrimEnd(trimParams);
                    ci.TargetSystemType = (eTargetSystem)Reader.GetInt32((int)ConnectionsColumns.TargetType);
                    ci.TargetURL = Reader.GetString((int)ConnectionsColumns.TargetURL).TrimEnd(trimParams);

                    ci.TargetOutputPort = Reader.GetInt32((int)ConnectionsColumns.TargetPortOut);
                    ci.TargetInputPort = Reader.GetInt32((int)ConnectionsColumns.TargetPortIn);
                    ci.ConnectionTimeout = Reader.GetInt32((int)ConnectionsColumns.ConnectionTimeout);
                    ci.TransportType = (eTransportType)Reader.GetInt32((int)ConnectionsColumns.TransportType);

                    if (!Reader.IsDBNull((int)ConnectionsColumns.FilePath))
                        ci.FilePath = Reader.GetString((int)ConnectionsColumns.FilePath).TrimEnd(trimParams);

                    if (!Reader.IsDBNull((int)ConnectionsColumns.FileName))
                        ci.FileRootName = Reader.GetString((int)ConnectionsColumns.FileName).TrimEnd(trimParams);

                    ci.FileNameQualifier = (eFileNameQualifier)Reader.GetInt32((int)ConnectionsColumns.FileNameQualifier);
                    ci.FileOverwrite = Reader.GetBoolean((int)ConnectionsColumns.FileOverwrite);

                    ci.AppointmentWindow = Reader.GetInt32((int)ConnectionsColumns.AppointmentWindow);
                    ci.SendAppointments = Reader.GetBoolean((int)ConnectionsColumns.SendAppointments);

                    ci.SendIntervalType = (eSendInterval)Reader.GetInt32((int)ConnectionsColumns.IntervalType);
                    ci.SendInterval = Reader.GetInt32((int)ConnectionsColumns.Interval);

                    ci.LastTransmission = Reader.GetDateTime((int)ConnectionsColumns.LastTransmission);

                    ci.SendTime = Reader.GetDateTime((int)ConnectionsColumns.IntervalTime);

                    if (!Reader.IsDBNull((int)ConnectionsColumns.ExtraChar1))
                        ci.ExtraChar1 = Reader.GetString((int)ConnectionsColumns.ExtraChar1).TrimEnd(trimParams);

                    if (!Reader.IsDBNull((int)ConnectionsColumns.ExtraChar2))
                        ci.ExtraChar2 = Reader.GetString((int)ConnectionsColumns.ExtraChar2).TrimEnd(trimParams);

                    ci.ExtraInt1 = Reader.GetInt32((int)ConnectionsColumns.ExtraInt1);
                    ci.ExtraInt2 = Reader.GetInt32((int)ConnectionsColumns.ExtraInt2);

                    ci.Status = (eConnectionStatus)Reader.GetInt32((int)ConnectionsColumns.Status);

                    // The list fields are rebuilt for each row: they are cleared, then filled only
                    // when the stored text is non-empty after trimming. Example: stored "A, B,"
                    // trims to "A, B", splits on commas into "A" and " B", and the result of
                    // TrimWhiteOnStringArray is added.
                    ci.SendIntervalDays.Clear();
                    string temp = Reader.GetString((int)ConnectionsColumns.IntervalDays).TrimEnd(trimParams);

                    // An empty string is skipped because Split would return one empty element,
                    // which would then be added to the list.
                    if (temp != "")
                    {							
                        stringParams = temp.Split(ValueSepArray);
                        stringParams = Utils.TrimWhiteOnStringArray(stringParams);
                        ci.SendIntervalDays.AddRange(stringParams);
                    }

                    string SendTypes = Reader.GetString((int)ConnectionsColumns.SendMessageTypes).TrimEnd(trimParams);
                    string RecTypes = Reader.GetString((int)ConnectionsColumns.ReceiveMessageTypes).TrimEnd(trimParams);

                    ci.MessageTypesToSend.Clear();

                    if (SendTypes != "")
                    {
                        stringParams = SendTypes.Split(ValueSepArray);
                        stringParams = Utils.TrimWhiteOnStringArray(stringParams);
                        ci.MessageTypesToSend.AddRange(stringParams);
                    }
							
                    ci.MessageTypesToReceive.Clear();
                    if (RecTypes != "")
                    {
                        stringParams = RecTypes.Split(ValueSepArray);
                        stringParams = Utils.TrimWhiteOnStringArray(stringParams);
                        ci.MessageTypesToReceive.AddRange(stringParams);
                    }

                    // The row is added only after every column is read, so a row that fails
                    // partway is not appended.
                    Connections.Add(ci);
                }
            }
            catch(Exception E)
            {
                // The message names only DatabaseName, which is empty when the call comes from
                // GetConnection.
                throw new HL7DBException("Error retrieving Connections.  Practice: " + DatabaseName,E);
            }
            finally
            {
                if (Reader != null) Reader.Close();
                Command.Connection.Close();
                Command.Dispose();
            }
        }

        #endregion
        #region Xlate
        /// <summary>
        /// Returns true when at least one HL7Cons row has this PracticeID, counted through
        /// RunScalar.
        /// </summary>
        public bool PracticeIDExists(string ID)
        {
            StringBuilder Sql = new StringBuilder("SELECT count(*)");
            Sql.Append(" FROM [HL7Cons] ");
            Sql.Append(" where PracticeID='" + EscapeSql(ID) + "'");
            string StrSQL = Sql.ToString();
            return RunScalar(StrSQL);
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Runs a single-value query and returns true when the result, cast to int, is greater than
        /// zero; it serves count(*) queries such as PracticeIDExists. Errors are rethrown as
        /// HL7DBException, with the provider's message appended to the prefix.
        /// </summary>
        private bool RunScalar(string StrSQL)
        {
            //Execute the Query and Return the Results
            AdsCommand Command = new AdsCommand(StrSQL, adsSharedConnection);
            try
            {
                Command.Connection.Open();
                // The cast unboxes the result, so it succeeds only when the provider returns the
                // value as an Int32.
                int RecordCount = (int)Command.ExecuteScalar();
                if (RecordCount > 0)
                    return true;
                else
                    return false;
            }
            catch(Exception E)
            {
                throw new HL7DBException("RunScalar: " + E.Message,E);
            }
            finally
            {
                Command.Connection.Close();
                Command.Dispose();
            }
        }

        // Doubles single quotes so a value cannot end its SQL string literal.
        private static string EscapeSql(string value)
        {
            // Null passes through unchanged, so callers that wrap the result in quotes get an
            // empty literal, as InsertConnection's text fields do. Example: it's becomes it''s.
            if (value == null)
                return null;
            return value.Replace("'", "''");
        }

        #endregion
    }
}
