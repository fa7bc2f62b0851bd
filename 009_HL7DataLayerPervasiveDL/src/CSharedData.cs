/*
 * Stores HL7 connection settings in the HL7Cons table and one activity record in HL7Activity, over
 * ODBC, through one lazily created instance. SetConnection keeps the OdbcConnection, and Command
 * passes it to CPervasive.Command for every statement. Writes go through Command and then Execute.
 * Reads open the command's connection, walk an OdbcDataReader, and close the reader, connection
 * and command in finally. Any failure comes back wrapped in HL7DBException. The ConnectionsColumns
 * enum builds both the SQL column lists and the reader indexes, so one member order serves both.
 */
#region namespaces

using HL7.Common;
using System;
using System.Collections;
using System.Data.Odbc;
using System.Text;

#endregion

namespace HL7.DataLayer.PervasiveDL
{
    /// <summary>
    /// The shared HL7Cons and HL7Activity tables over the shared DSN. Each method opens and closes
    /// the connection itself, so SetConnection must come first.
    /// </summary>
    public class CSharedData
    {
        /// <summary>
        /// Null until SetConnection runs; every command built by Command is bound to this one
        /// object.
        /// </summary>
        private OdbcConnection odbcSharedConnection = null;
        /// <summary>
        /// Set on the first GetSharedData call and kept for the life of the process.
        /// </summary>
        private static CSharedData Instance;

        /// <summary>
        /// Member order is the column order; readers index by these numbers. "_" stands for a
        /// space in the column name.
        /// </summary>
        public enum ConnectionsColumns
        {
            /// <summary>
            /// ColumnList(0) starts here, so SELECTs return ID at index 0. ColumnList(1) starts at
            /// Practice_Name, so the INSERT never supplies an ID.
            /// </summary>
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
            /// <summary>
            /// There are 35 members. Appending one changes the ColumnList(1) count, but the
            /// placeholder count in InsertConnection is fixed and must be raised to match.
            /// </summary>
            Status
        }

        #region Constructors

        /// <summary>
        /// Private, so instances come only from GetSharedData.
        /// </summary>
        private CSharedData()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Each call returns the same object, so one SetConnection affects all callers.
        /// </summary>
        public static CSharedData GetSharedData()
        {
            if (Instance == null)
                Instance = new CSharedData();

            return Instance;
        }

        public void SetConnection(string Con)
        {
            // Each call replaces the connection object used by every later command.
            odbcSharedConnection = new OdbcConnection(Con);
        }

        public void DeleteConnection(int id)
        {
            // The id is bound as the single positional value.
            Execute(Command("DELETE FROM HL7Cons WHERE ID = ?", id), "DeleteConnection");
        }

        /// <summary>
        /// SynchronizedDt starts NULL, Sequence 0 and LastTransmission ten years back.
        /// </summary>
        public void InsertConnection(CConnectionInfo ci)
        {
            // ColumnList(1) yields 34 names. StringBuilder.Insert repeats "?, " 33 times and the
            // final "?" makes 34 placeholders, one per column.
            string Sql = "INSERT INTO HL7Cons (" + ColumnList(1) + ") VALUES (" + new StringBuilder().Insert(0, "?, ", 33) + "?)";
            // ODBC binds ? by position, so these values must follow the ConnectionsColumns order
            // from Practice_Name to Status. Enums go in as ints and lists as Utils.BuildValueList
            // strings. CreateDt and UpdateDt read DateTime.Now separately, so they can differ by a
            // few ticks.
            Execute(Command(Sql, ci.PracticeName, ci.PostingName, DateTime.Now, DateTime.Now, DBNull.Value, 0,
                ci.Server, ci.Database, ci.ConnectionName, ci.PracticeID, (int)ci.TargetSystemType, ci.TargetURL,
                ci.TargetOutputPort, ci.TargetInputPort, ci.ConnectionTimeout, (int)ci.TransportType, ci.FilePath, ci.FileRootName,
                ci.FileOverwrite, (int)ci.FileNameQualifier, ci.AppointmentWindow, ci.SendAppointments, (int)ci.SendIntervalType,
                ci.SendInterval, Utils.BuildValueList(ci.SendIntervalDays), ci.SendTime, DateTime.Now.AddYears(-10),
                Utils.BuildValueList(ci.MessageTypesToSend), Utils.BuildValueList(ci.MessageTypesToReceive),
                ci.ExtraChar1, ci.ExtraChar2, ci.ExtraInt1, ci.ExtraInt2, (int)ci.Status), "Error inserting new Connection.");
        }

        /// <summary>
        /// UpdateDt becomes now; SynchronizedDt is NULL unless IsSynchronized. A null FilePath or
        /// FileRootName keeps the stored value. Practice name and target type are not changed.
        /// </summary>
        public void UpdateConnection(CConnectionInfo ci)
        {
            // There are 32 placeholders: 31 SET values then the ID in the WHERE clause. The values
            // in the Execute call below must stay in exactly this order. Names with a space, plus
            // Database and Interval, are double-quoted as identifiers.
            string Sql = "UPDATE HL7Cons SET UpdateDt = ?, SynchronizedDt = ?, Sequence = ?, Server = ?, PostingName = ?, \"Database\" = ?, " +
                "\"Connection Name\" = ?, PracticeID = ?, TargetURL = ?, TargetPortOut = ?, TargetPortIn = ?, ConnectionTimeout = ?, " +
                "TransportType = ?, FilePath = COALESCE(?, FilePath), FileName = COALESCE(?, FileName), FileOverwrite = ?, " +
                "FileNameQualifier = ?, AppointmentWindow = ?, SendAppointments = ?, IntervalType = ?, \"Interval\" = ?, IntervalDays = ?, " +
                "IntervalTime = ?, LastTransmission = ?, SendMessageTypes = ?, ReceiveMessageTypes = ?, ExtraChar1 = ?, ExtraChar2 = ?, " +
                "ExtraInt1 = ?, ExtraInt2 = ?, Status = ? WHERE ID = ?";
            // The (object) cast gives both branches of the conditional one type, DateTime versus
            // DBNull. UpdateDt is stamped with now, so CheckConnectionUpdated reports true for any
            // UpdateDt read before this call.
            Execute(Command(Sql, DateTime.Now, ci.IsSynchronized ? (object)ci.SynchronizedDt : DBNull.Value, (int)ci.Sequence,
                ci.Server, ci.PostingName, ci.Database, ci.ConnectionName, ci.PracticeID, ci.TargetURL, ci.TargetOutputPort,
                ci.TargetInputPort, ci.ConnectionTimeout, (int)ci.TransportType, ci.FilePath, ci.FileRootName, ci.FileOverwrite,
                (int)ci.FileNameQualifier, ci.AppointmentWindow, ci.SendAppointments, (int)ci.SendIntervalType, ci.SendInterval,
                Utils.BuildValueList(ci.SendIntervalDays), ci.SendTime, ci.LastTransmission, Utils.BuildValueList(ci.MessageTypesToSend),
                Utils.BuildValueList(ci.MessageTypesToReceive), ci.ExtraChar1, ci.ExtraChar2, ci.ExtraInt1, ci.ExtraInt2,
                (int)ci.Status, ci.ConnectionID), "Error Updating Connection.");
        }

        /// <summary>
        /// True when the stored UpdateDt differs from dtTime, which must be a value read back from
        /// the table. A missing ID throws.
        /// </summary>
        public bool CheckConnectionUpdated(int ID, DateTime dtTime)
        {
            OdbcCommand Cmd = Command("SELECT UpdateDt FROM HL7Cons WHERE ID = ?", ID);
            OdbcDataReader Reader = null;
            try
            {
                Cmd.Connection.Open();
                Reader = Cmd.ExecuteReader();
                // This throw happens inside the try, so the catch below rewraps it. The caller
                // sees "Error checking Connection Updates." with the "does not exist" exception as
                // its inner exception.
                if (!Reader.Read())
                    throw new HL7DBException("Connection does not exist. ID: " + ID);
                // This is an exact DateTime comparison, so the value must match the stored one to
                // the tick.
                return Reader.GetDateTime(0) != dtTime;
            }
            catch (Exception E)
            {
                throw new HL7DBException("Error checking Connection Updates.", E);
            }
            finally
            {
                // The finally runs on return and on throw. The reader closes before its
                // connection, and the command is disposed last.
                if (Reader != null) Reader.Close();
                Cmd.Connection.Close();
                Cmd.Dispose();
            }
        }

        /// <summary>
        /// True when an enabled TCP connection on another server or database uses the same
        /// outgoing port; OtherServer then describes it, and is left unchanged otherwise.
        /// </summary>
        public bool CheckPortConflicts(CConnectionInfo ci, ref string OtherServer)
        {
            // A row is skipped only when both Database and Server equal ci's. For ci on server A,
            // database X: a row A/Y matches, B/X matches, and A/X does not. The check ignores ID.
            OdbcCommand Cmd = Command("SELECT \"Connection Name\", Server, \"Database\" FROM HL7Cons" +
                " WHERE (NOT \"Database\" = ? OR NOT Server = ?) AND TransportType = ? AND Status = ? AND TargetPortOut = ?",
                ci.Database, ci.Server, (int)eTransportType.TCP, (int)eConnectionStatus.Enabled, ci.TargetOutputPort);
            OdbcDataReader Reader = null;
            try
            {
                Cmd.Connection.Open();
                Reader = Cmd.ExecuteReader();
                // Only the first matching row is read; further conflicts go unreported.
                if (!Reader.Read())
                    return false;
                // Text turns a NULL column into "", so the description never holds "null".
                OtherServer = "Connection: " + Text(Reader, 0) + ", Server: " + Text(Reader, 1) + ", Database: " + Text(Reader, 2);
                return true;
            }
            catch (Exception E)
            {
                throw new HL7DBException("Error in CheckPortConflicts().", E);
            }
            finally
            {
                if (Reader != null) Reader.Close();
                Cmd.Connection.Close();
                Cmd.Dispose();
            }
        }

        /// <summary>
        /// Replaces ci with the connection of this ID; a missing ID fails at the index.
        /// </summary>
        public void GetConnection(int ID, ref CConnectionInfo ci)
        {
            ArrayList Connections = new ArrayList();
            // Empty database and server add no filter, so the ID alone selects the row.
            GetConnections("", "", ID, Connections);
            // With no match the list is empty, and the ArrayList indexer throws
            // ArgumentOutOfRangeException here, outside any HL7DBException wrapping.
            ci = (CConnectionInfo)Connections[0];
        }

        /// <summary>
        /// Reads the newest row; with no rows Info is left unchanged. The DSN has no common clock
        /// function, so ServerTime is this machine's time.
        /// </summary>
        public void GetActivity(CActivityInfo Info)
        {
            // The DESC order makes the first row the newest, which is the only row read.
            OdbcCommand Cmd = Command("SELECT LastUpdateTime, LastLogView, Machine, AppVersion, iAdditional1, sAdditional1" +
                " FROM HL7Activity ORDER BY LastUpdateTime DESC");
            OdbcDataReader Reader = null;
            try
            {
                Cmd.Connection.Open();
                Reader = Cmd.ExecuteReader();
                if (Reader.Read())
                {
                    // Columns 0 to 3 are read with no NULL check, unlike 4 and 5. A NULL in them
                    // throws, and the throw is wrapped below.
                    Info.LastUpdateTime = Reader.GetDateTime(0);
                    Info.LastLogView = Reader.GetDateTime(1);
                    Info.Machine = Reader.GetString(2);
                    Info.AppVersion = Reader.GetString(3);
                    // When column 4 or 5 is NULL, Info keeps its earlier value for that field.
                    if (!Reader.IsDBNull(4))
                        Info.iAdditional1 = Reader.GetInt32(4);
                    if (!Reader.IsDBNull(5))
                        Info.sAdditional1 = Reader.GetString(5);
                    Info.ServerTime = DateTime.Now;
                }
            }
            catch (Exception E)
            {
                throw new HL7DBException("Error retrieving Activity: ", E);
            }
            finally
            {
                if (Reader != null) Reader.Close();
                Cmd.Connection.Close();
                Cmd.Dispose();
            }
        }

        /// <summary>
        /// Inserts the first row; later calls update every row, stamping LastUpdateTime with now.
        /// An empty stored AppVersion counts as no row.
        /// </summary>
        public void SetActivity(CActivityInfo Info)
        {
            // A fresh object is used so that GetActivity, which leaves it untouched when the table
            // is empty, shows whether a row exists.
            CActivityInfo Current = new CActivityInfo();
            GetActivity(Current);

            OdbcCommand Cmd;
            // The INSERT stores Info.LastUpdateTime as given, while the UPDATE replaces it with
            // DateTime.Now.
            if (Current.AppVersion == "")
                Cmd = Command("INSERT INTO HL7Activity (LastUpdateTime, LastLogView, Machine, AppVersion, iAdditional1, sAdditional1) VALUES (?, ?, ?, ?, ?, ?)",
                    Info.LastUpdateTime, Info.LastLogView, Info.Machine, Info.AppVersion, Info.iAdditional1, Info.sAdditional1);
            else
                Cmd = Command("UPDATE HL7Activity SET LastUpdateTime = ?, LastLogView = ?, Machine = ?, AppVersion = ?, iAdditional1 = ?, sAdditional1 = ?",
                    DateTime.Now, Info.LastLogView, Info.Machine, Info.AppVersion, Info.iAdditional1, Info.sAdditional1);
            // Both branches report the same error text.
            Execute(Cmd, "Error inserting new Activity");
        }

        /// <summary>
        /// Appends the connections in creation order. ID -1 takes every ID; an empty DatabaseName
        /// or Server adds no filter.
        /// </summary>
        public void GetConnections(string DatabaseName, string Server, int ID, ArrayList Connections)
        {
            // Splits the stored list strings on commas.
            char[] ValueSep = {','};
            // Strips trailing spaces and commas from every text column. A list stored as "Mon,
            // Tue, " becomes "Mon, Tue", and a value such as "Smith," loses its comma.
            char[] trimParams = {' ', ','};

            ArrayList Values = new ArrayList();
            // "1 = 1" lets each optional filter start with " AND" without tracking whether it is
            // the first.
            StringBuilder Sql = new StringBuilder("SELECT " + ColumnList(0) + " FROM HL7Cons WHERE 1 = 1");
            // -1 is the sentinel for no ID filter.
            if (ID != -1)
            {
                Sql.Append(" AND ID = ?");
                Values.Add(ID);
            }
            if (DatabaseName != "")
            {
                Sql.Append(" AND \"Database\" = ?");
                Values.Add(DatabaseName);
            }
            if (Server != "")
            {
                Sql.Append(" AND Server = ?");
                Values.Add(Server);
            }
            // Creation order gives a stable sequence, and GetConnection relies on it when taking
            // element 0.
            Sql.Append(" ORDER BY CreateDt");

            // Values were added in the same order as the ? marks, which positional binding needs.
            OdbcCommand Cmd = Command(Sql.ToString(), Values.ToArray());
            OdbcDataReader Reader = null;
            try
            {
                Cmd.Connection.Open();
                Reader = Cmd.ExecuteReader();
                while (Reader.Read())
                {
                    CConnectionInfo ci = new CConnectionInfo();
                    // These indexes are valid only because the SELECT used ColumnList(0) in enum
                    // order.
                    ci.ConnectionID = Reader.GetInt32((int)ConnectionsColumns.ID);
                    // Text is used where a NULL must read as "". GetString, used elsewhere, throws
                    // on NULL, and that throw is rewrapped by the catch.
                    ci.PracticeName = Text(Reader, (int)ConnectionsColumns.Practice_Name).TrimEnd(trimParams);
                    ci.PostingName = Text(Reader, (int)ConnectionsColumns.PostingName).TrimEnd(trimParams);
                    ci.CreateDt = Reader.GetDateTime((int)ConnectionsColumns.CreateDt);
                    ci.UpdateDt = Reader.GetDateTime((int)ConnectionsColumns.UpdateDt);
                    // IsSynchronized records whether a date was stored; UpdateConnection writes it back.
                    ci.IsSynchronized = !Reader.IsDBNull((int)ConnectionsColumns.SynchronizedDt);
                    if (ci.IsSynchronized)
                        ci.SynchronizedDt = Reader.GetDateTime((int)ConnectionsColumns.SynchronizedDt);
                    ci.Sequence = Reader.GetInt32((int)ConnectionsColumns.Sequence);
                    ci.Server = Reader.GetString((int)ConnectionsColumns.Server).TrimEnd(trimParams);
                    ci.Database = Text(Reader, (int)ConnectionsColumns.Database).TrimEnd(trimParams);
                    ci.ConnectionName = Reader.GetString((int)ConnectionsColumns.Connection_Name).TrimEnd(trimParams);
                    ci.PracticeID = Reader.GetString((int)ConnectionsColumns.PracticeID).TrimEnd(trimParams);
                    ci.TargetSystemType = (eTargetSystem)Reader.GetInt32((int)ConnectionsColumns.TargetType);
                    ci.TargetURL = Reader.GetString((int)ConnectionsColumns.TargetURL).TrimEnd(trimParams);
                    // A NULL outgoing port leaves the CConnectionInfo default in place.
                    if (!Reader.IsDBNull((int)ConnectionsColumns.TargetPortOut))
                        ci.TargetOutputPort = Reader.GetInt32((int)ConnectionsColumns.TargetPortOut);
                    ci.TargetInputPort = Reader.GetInt32((int)ConnectionsColumns.TargetPortIn);
                    ci.ConnectionTimeout = Reader.GetInt32((int)ConnectionsColumns.ConnectionTimeout);
                    ci.TransportType = (eTransportType)Reader.GetInt32((int)ConnectionsColumns.TransportType);
                    // A NULL FilePath or FileName leaves the default, which UpdateConnection can
                    // then write back through COALESCE.
                    if (!Reader.IsDBNull((int)ConnectionsColumns.FilePath))
                        ci.FilePath = Reader.GetString((int)ConnectionsColumns.FilePath).TrimEnd(trimParams);
                    if (!Reader.IsDBNull((int)ConnectionsColumns.FileName))
                        ci.FileRootName = Reader.GetString((int)ConnectionsColumns.FileName).TrimEnd(trimParams);
                    ci.FileOverwrite = Reader.GetBoolean((int)ConnectionsColumns.FileOverwrite);
                    ci.FileNameQualifier = (eFileNameQualifier)Reader.GetInt32((int)ConnectionsColumns.FileNameQualifier);
                    ci.AppointmentWindow = Reader.GetInt32((int)ConnectionsColumns.AppointmentWindow);
                    ci.SendAppointments = Reader.GetBoolean((int)ConnectionsColumns.SendAppointments);
                    ci.SendIntervalType = (eSendInterval)Reader.GetInt32((int)ConnectionsColumns.IntervalType);
                    ci.SendInterval = Reader.GetInt32((int)ConnectionsColumns.Interval);
                    ci.SendTime = Reader.GetDateTime((int)ConnectionsColumns.IntervalTime);
                    ci.LastTransmission = Reader.GetDateTime((int)ConnectionsColumns.LastTransmission);
                    ci.ExtraChar1 = Text(Reader, (int)ConnectionsColumns.ExtraChar1).TrimEnd(trimParams);
                    ci.ExtraChar2 = Text(Reader, (int)ConnectionsColumns.ExtraChar2).TrimEnd(trimParams);
                    ci.ExtraInt1 = Reader.GetInt32((int)ConnectionsColumns.ExtraInt1);
                    ci.ExtraInt2 = Reader.GetInt32((int)ConnectionsColumns.ExtraInt2);
                    ci.Status = (eConnectionStatus)Reader.GetInt32((int)ConnectionsColumns.Status);

                    // The lists are stored as "a, b, " (Utils.BuildValueList).
                    ci.SendIntervalDays.Clear();
                    ci.MessageTypesToSend.Clear();
                    ci.MessageTypesToReceive.Clear();
                    // The empty check matters because "".Split returns one empty element, which
                    // would add a blank entry. For "Mon, Tue" the split gives "Mon" and " Tue"
                    // before Utils.TrimWhiteOnStringArray runs.
                    string temp = Reader.GetString((int)ConnectionsColumns.IntervalDays).TrimEnd(trimParams);
                    if (temp != "")
                        ci.SendIntervalDays.AddRange(Utils.TrimWhiteOnStringArray(temp.Split(ValueSep)));
                    temp = Reader.GetString((int)ConnectionsColumns.SendMessageTypes).TrimEnd(trimParams);
                    if (temp != "")
                        ci.MessageTypesToSend.AddRange(Utils.TrimWhiteOnStringArray(temp.Split(ValueSep)));
                    temp = Reader.GetString((int)ConnectionsColumns.ReceiveMessageTypes).TrimEnd(trimParams);
                    if (temp != "")
                        ci.MessageTypesToReceive.AddRange(Utils.TrimWhiteOnStringArray(temp.Split(ValueSep)));

                    // Rows are appended to the caller's list, which is not cleared first.
                    Connections.Add(ci);
                }
            }
            catch (Exception E)
            {
                // Only DatabaseName appears in the message, so it is blank for ID-only or
                // unfiltered calls.
                throw new HL7DBException("Error retrieving Connections.  Practice: " + DatabaseName, E);
            }
            finally
            {
                if (Reader != null) Reader.Close();
                Cmd.Connection.Close();
                Cmd.Dispose();
            }
        }

        #endregion
        #region Xlate

        public bool PracticeIDExists(string ID)
        {
            // Counts every row with this PracticeID, whatever its status.
            OdbcCommand Cmd = Command("SELECT COUNT(*) FROM HL7Cons WHERE PracticeID = ?", ID);
            try
            {
                Cmd.Connection.Open();
                // The unboxing cast needs the driver to return COUNT(*) as an Int32. Any other
                // type throws InvalidCastException, which the catch wraps.
                return (int)Cmd.ExecuteScalar() > 0;
            }
            catch (Exception E)
            {
                throw new HL7DBException("PracticeIDExists", E);
            }
            finally
            {
                Cmd.Connection.Close();
                Cmd.Dispose();
            }
        }

        #endregion
        #region Private Methods

        /// <summary>
        /// The quoted column names from member First on, e.g. "Practice Name", "PostingName".
        /// </summary>
        private static string ColumnList(int First)
        {
            // Enum.GetNames returns names in value order, which is the declared order here.
            string[] Names = Enum.GetNames(typeof(ConnectionsColumns));
            // Joins Length minus First names starting at First, then turns each "_" into a space.
            // ColumnList(1) gives "Practice Name" through "Status", 34 quoted names, each followed
            // by a comma except the last.
            return "\"" + String.Join("\", \"", Names, First, Names.Length - First).Replace('_', ' ') + "\"";
        }

        private static string Text(OdbcDataReader Reader, int Column)
        {
            // Maps NULL to "" for columns that may be empty.
            return Reader.IsDBNull(Column) ? "" : Reader.GetString(Column);
        }

        private OdbcCommand Command(string Sql, params object[] Values)
        {
            // The values pass through in the order given and must match the ? marks one for one.
            return CPervasive.Command(odbcSharedConnection, Sql, Values);
        }

        private static void Execute(OdbcCommand Cmd, string Where)
        {
            // Where is the error text handed on with the command.
            CPervasive.Execute(Cmd, Where);
        }

        #endregion
    }
}
