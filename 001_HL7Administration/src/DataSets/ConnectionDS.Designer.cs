#pragma warning disable 1591

namespace HL7.Administration {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of the practice's connections, with the message
    ///types each sends and receives and its send days, related by ConnectionID.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ConnectionDS : global::System.Data.DataSet {
        
        private ConnectionTblDataTable tableConnectionTbl;

        private RcvMsgsTblDataTable tableRcvMsgsTbl;

        private SendMsgsTblDataTable tableSendMsgsTbl;

        private SendDaysTblDataTable tableSendDaysTbl;

        public ConnectionDS() {
            this.DataSetName = "ConnectionDS";
            this.tableConnectionTbl = new ConnectionTblDataTable();
            base.Tables.Add(this.tableConnectionTbl);
            this.tableRcvMsgsTbl = new RcvMsgsTblDataTable();
            base.Tables.Add(this.tableRcvMsgsTbl);
            this.tableSendMsgsTbl = new SendMsgsTblDataTable();
            base.Tables.Add(this.tableSendMsgsTbl);
            this.tableSendDaysTbl = new SendDaysTblDataTable();
            base.Tables.Add(this.tableSendDaysTbl);
            this.Relations.Add("ConnectionTblRcvMsgsTbl", this.tableConnectionTbl.Columns["ConnectionID"], this.tableRcvMsgsTbl.Columns["ConnectionID"]);
            this.Relations.Add("ConnectionTblSendMsgsTbl", this.tableConnectionTbl.Columns["ConnectionID"], this.tableSendMsgsTbl.Columns["ConnectionID"]);
            this.Relations.Add("ConnectionTblSendDaysTbl", this.tableConnectionTbl.Columns["ConnectionID"], this.tableSendDaysTbl.Columns["ConnectionID"]);
        }

        public ConnectionTblDataTable ConnectionTbl {
            get {
                return this.tableConnectionTbl;
            }
        }

        public RcvMsgsTblDataTable RcvMsgsTbl {
            get {
                return this.tableRcvMsgsTbl;
            }
        }

        public SendMsgsTblDataTable SendMsgsTbl {
            get {
                return this.tableSendMsgsTbl;
            }
        }

        public SendDaysTblDataTable SendDaysTbl {
            get {
                return this.tableSendDaysTbl;
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class ConnectionTblDataTable : global::System.Data.DataTable {

            public ConnectionTblDataTable() {
                this.TableName = "ConnectionTbl";
                this.Columns.Add(new global::System.Data.DataColumn("ConnectionID", typeof(int)));
                this.Columns.Add(new global::System.Data.DataColumn("ConnectionName", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("PostingName", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("PracticeName", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("PracticeID", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("Server", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("ServerType", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("Database", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("Status", typeof(int)));
                this.Columns.Add(new global::System.Data.DataColumn("CreateDt", typeof(System.DateTime)));
                this.Columns.Add(new global::System.Data.DataColumn("UpdateDt", typeof(System.DateTime)));
                this.Columns.Add(new global::System.Data.DataColumn("SynchronizedDt", typeof(System.DateTime)));
                this.Columns.Add(new global::System.Data.DataColumn("IsSynchronized", typeof(bool)));
                this.Columns.Add(new global::System.Data.DataColumn("TargetSystemType", typeof(int)));
                this.Columns.Add(new global::System.Data.DataColumn("TargetURL", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("TargetInputPort", typeof(int)));
                this.Columns.Add(new global::System.Data.DataColumn("TargetOutputPort", typeof(int)));
                this.Columns.Add(new global::System.Data.DataColumn("ConnectionTimeout", typeof(int)));
                this.Columns.Add(new global::System.Data.DataColumn("TransportType", typeof(int)));
                this.Columns.Add(new global::System.Data.DataColumn("FilePath", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("FileRootName", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("FileOverwrite", typeof(bool)));
                this.Columns.Add(new global::System.Data.DataColumn("FileNameQualifier", typeof(int)));
                this.Columns.Add(new global::System.Data.DataColumn("AppointmentWindow", typeof(int)));
                this.Columns.Add(new global::System.Data.DataColumn("SendAppointments", typeof(bool)));
                this.Columns.Add(new global::System.Data.DataColumn("IntervalType", typeof(int)));
                this.Columns.Add(new global::System.Data.DataColumn("Interval", typeof(int)));
                this.Columns.Add(new global::System.Data.DataColumn("SendTime", typeof(System.DateTime)));
                this.Columns.Add(new global::System.Data.DataColumn("ExtraChar1", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("ExtraChar2", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("ExtraInt1", typeof(int)));
                this.Columns.Add(new global::System.Data.DataColumn("ExtraInt2", typeof(int)));
                this.PrimaryKey = new global::System.Data.DataColumn[] { this.Columns["ConnectionID"] };
            }

            public ConnectionTblRow NewConnectionTblRow() {
                return ((ConnectionTblRow)(this.NewRow()));
            }

            public void AddConnectionTblRow(ConnectionTblRow row) {
                this.Rows.Add(row);
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ConnectionTblRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(ConnectionTblRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class ConnectionTblRow : global::System.Data.DataRow {

            internal ConnectionTblRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }

            public int ConnectionID {
                get {
                    return ((int)(this["ConnectionID"]));
                }
                set {
                    this["ConnectionID"] = value;
                }
            }

            public string ConnectionName {
                get {
                    return ((string)(this["ConnectionName"]));
                }
                set {
                    this["ConnectionName"] = value;
                }
            }

            public string PostingName {
                get {
                    return ((string)(this["PostingName"]));
                }
                set {
                    this["PostingName"] = value;
                }
            }

            public string PracticeName {
                get {
                    return ((string)(this["PracticeName"]));
                }
                set {
                    this["PracticeName"] = value;
                }
            }

            public string PracticeID {
                get {
                    return ((string)(this["PracticeID"]));
                }
                set {
                    this["PracticeID"] = value;
                }
            }

            public string Server {
                get {
                    return ((string)(this["Server"]));
                }
                set {
                    this["Server"] = value;
                }
            }

            public string ServerType {
                get {
                    return ((string)(this["ServerType"]));
                }
                set {
                    this["ServerType"] = value;
                }
            }

            public string Database {
                get {
                    return ((string)(this["Database"]));
                }
                set {
                    this["Database"] = value;
                }
            }

            public int Status {
                get {
                    return ((int)(this["Status"]));
                }
                set {
                    this["Status"] = value;
                }
            }

            public System.DateTime CreateDt {
                get {
                    return ((System.DateTime)(this["CreateDt"]));
                }
                set {
                    this["CreateDt"] = value;
                }
            }

            public System.DateTime UpdateDt {
                get {
                    return ((System.DateTime)(this["UpdateDt"]));
                }
                set {
                    this["UpdateDt"] = value;
                }
            }

            public System.DateTime SynchronizedDt {
                get {
                    return ((System.DateTime)(this["SynchronizedDt"]));
                }
                set {
                    this["SynchronizedDt"] = value;
                }
            }

            public bool IsSynchronized {
                get {
                    return ((bool)(this["IsSynchronized"]));
                }
                set {
                    this["IsSynchronized"] = value;
                }
            }

            public int TargetSystemType {
                get {
                    return ((int)(this["TargetSystemType"]));
                }
                set {
                    this["TargetSystemType"] = value;
                }
            }

            public string TargetURL {
                get {
                    return ((string)(this["TargetURL"]));
                }
                set {
                    this["TargetURL"] = value;
                }
            }

            public int TargetInputPort {
                get {
                    return ((int)(this["TargetInputPort"]));
                }
                set {
                    this["TargetInputPort"] = value;
                }
            }

            public int TargetOutputPort {
                get {
                    return ((int)(this["TargetOutputPort"]));
                }
                set {
                    this["TargetOutputPort"] = value;
                }
            }

            public int ConnectionTimeout {
                get {
                    return ((int)(this["ConnectionTimeout"]));
                }
                set {
                    this["ConnectionTimeout"] = value;
                }
            }

            public int TransportType {
                get {
                    return ((int)(this["TransportType"]));
                }
                set {
                    this["TransportType"] = value;
                }
            }

            public string FilePath {
                get {
                    return ((string)(this["FilePath"]));
                }
                set {
                    this["FilePath"] = value;
                }
            }

            public string FileRootName {
                get {
                    return ((string)(this["FileRootName"]));
                }
                set {
                    this["FileRootName"] = value;
                }
            }

            public bool FileOverwrite {
                get {
                    return ((bool)(this["FileOverwrite"]));
                }
                set {
                    this["FileOverwrite"] = value;
                }
            }

            public int FileNameQualifier {
                get {
                    return ((int)(this["FileNameQualifier"]));
                }
                set {
                    this["FileNameQualifier"] = value;
                }
            }

            public int AppointmentWindow {
                get {
                    return ((int)(this["AppointmentWindow"]));
                }
                set {
                    this["AppointmentWindow"] = value;
                }
            }

            public bool SendAppointments {
                get {
                    return ((bool)(this["SendAppointments"]));
                }
                set {
                    this["SendAppointments"] = value;
                }
            }

            public int IntervalType {
                get {
                    return ((int)(this["IntervalType"]));
                }
                set {
                    this["IntervalType"] = value;
                }
            }

            public int Interval {
                get {
                    return ((int)(this["Interval"]));
                }
                set {
                    this["Interval"] = value;
                }
            }

            public System.DateTime SendTime {
                get {
                    return ((System.DateTime)(this["SendTime"]));
                }
                set {
                    this["SendTime"] = value;
                }
            }

            public string ExtraChar1 {
                get {
                    return ((string)(this["ExtraChar1"]));
                }
                set {
                    this["ExtraChar1"] = value;
                }
            }

            public string ExtraChar2 {
                get {
                    return ((string)(this["ExtraChar2"]));
                }
                set {
                    this["ExtraChar2"] = value;
                }
            }

            public int ExtraInt1 {
                get {
                    return ((int)(this["ExtraInt1"]));
                }
                set {
                    this["ExtraInt1"] = value;
                }
            }

            public int ExtraInt2 {
                get {
                    return ((int)(this["ExtraInt2"]));
                }
                set {
                    this["ExtraInt2"] = value;
                }
            }

            public bool IsFilePathNull() {
                return this.IsNull("FilePath");
            }

            public bool IsFileRootNameNull() {
                return this.IsNull("FileRootName");
            }

            public bool IsSynchronizedDtNull() {
                return this.IsNull("SynchronizedDt");
            }

            public RcvMsgsTblRow[] GetRcvMsgsTblRows() {
                return ((RcvMsgsTblRow[])(this.GetChildRows(this.Table.ChildRelations["ConnectionTblRcvMsgsTbl"])));
            }

            public SendMsgsTblRow[] GetSendMsgsTblRows() {
                return ((SendMsgsTblRow[])(this.GetChildRows(this.Table.ChildRelations["ConnectionTblSendMsgsTbl"])));
            }

            public SendDaysTblRow[] GetSendDaysTblRows() {
                return ((SendDaysTblRow[])(this.GetChildRows(this.Table.ChildRelations["ConnectionTblSendDaysTbl"])));
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class RcvMsgsTblDataTable : global::System.Data.DataTable {

            public RcvMsgsTblDataTable() {
                this.TableName = "RcvMsgsTbl";
                this.Columns.Add(new global::System.Data.DataColumn("ConnectionID", typeof(int)));
                this.Columns.Add(new global::System.Data.DataColumn("MessageType", typeof(string)));
            }

            public RcvMsgsTblRow NewRcvMsgsTblRow() {
                return ((RcvMsgsTblRow)(this.NewRow()));
            }

            public void AddRcvMsgsTblRow(RcvMsgsTblRow row) {
                this.Rows.Add(row);
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new RcvMsgsTblRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(RcvMsgsTblRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class RcvMsgsTblRow : global::System.Data.DataRow {

            internal RcvMsgsTblRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }

            public int ConnectionID {
                get {
                    return ((int)(this["ConnectionID"]));
                }
                set {
                    this["ConnectionID"] = value;
                }
            }

            public string MessageType {
                get {
                    return ((string)(this["MessageType"]));
                }
                set {
                    this["MessageType"] = value;
                }
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class SendMsgsTblDataTable : global::System.Data.DataTable {

            public SendMsgsTblDataTable() {
                this.TableName = "SendMsgsTbl";
                this.Columns.Add(new global::System.Data.DataColumn("ConnectionID", typeof(int)));
                this.Columns.Add(new global::System.Data.DataColumn("MessageType", typeof(string)));
            }

            public SendMsgsTblRow NewSendMsgsTblRow() {
                return ((SendMsgsTblRow)(this.NewRow()));
            }

            public void AddSendMsgsTblRow(SendMsgsTblRow row) {
                this.Rows.Add(row);
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SendMsgsTblRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SendMsgsTblRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class SendMsgsTblRow : global::System.Data.DataRow {

            internal SendMsgsTblRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }

            public int ConnectionID {
                get {
                    return ((int)(this["ConnectionID"]));
                }
                set {
                    this["ConnectionID"] = value;
                }
            }

            public string MessageType {
                get {
                    return ((string)(this["MessageType"]));
                }
                set {
                    this["MessageType"] = value;
                }
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class SendDaysTblDataTable : global::System.Data.DataTable {

            public SendDaysTblDataTable() {
                this.TableName = "SendDaysTbl";
                this.Columns.Add(new global::System.Data.DataColumn("ConnectionID", typeof(int)));
                this.Columns.Add(new global::System.Data.DataColumn("Day", typeof(string)));
            }

            public SendDaysTblRow NewSendDaysTblRow() {
                return ((SendDaysTblRow)(this.NewRow()));
            }

            public void AddSendDaysTblRow(SendDaysTblRow row) {
                this.Rows.Add(row);
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new SendDaysTblRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(SendDaysTblRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class SendDaysTblRow : global::System.Data.DataRow {

            internal SendDaysTblRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }

            public int ConnectionID {
                get {
                    return ((int)(this["ConnectionID"]));
                }
                set {
                    this["ConnectionID"] = value;
                }
            }

            public string Day {
                get {
                    return ((string)(this["Day"]));
                }
                set {
                    this["Day"] = value;
                }
            }
        }
    }
}
