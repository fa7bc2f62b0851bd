#pragma warning disable 1591

namespace HL7.DataLayer.SqlServerDL {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of the practice's HL7 tables: triggers, messages
    ///and message data, each message related to its data row by MessageDataID.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class DSHL7 : global::System.Data.DataSet {
        
        private HL7TriggerDataTable tableHL7Trigger;

        private HL7MessagesDataTable tableHL7Messages;

        private HL7MessageDataDataTable tableHL7MessageData;

        public DSHL7() {
            this.DataSetName = "DSHL7";
            this.tableHL7Trigger = new HL7TriggerDataTable();
            base.Tables.Add(this.tableHL7Trigger);
            this.tableHL7Messages = new HL7MessagesDataTable();
            base.Tables.Add(this.tableHL7Messages);
            this.tableHL7MessageData = new HL7MessageDataDataTable();
            base.Tables.Add(this.tableHL7MessageData);
            this.Relations.Add("HL7MessageDataHL7Messages", this.tableHL7MessageData.Columns["ID"], this.tableHL7Messages.Columns["MessageDataID"]);
        }

        public HL7TriggerDataTable HL7Trigger {
            get {
                return this.tableHL7Trigger;
            }
        }

        public HL7MessagesDataTable HL7Messages {
            get {
                return this.tableHL7Messages;
            }
        }

        public HL7MessageDataDataTable HL7MessageData {
            get {
                return this.tableHL7MessageData;
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class HL7TriggerDataTable : global::System.Data.DataTable {

            public HL7TriggerDataTable() {
                this.TableName = "HL7Trigger";
                this.Columns.Add(new global::System.Data.DataColumn("ID", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("HL7MsgType", typeof(int)));
                this.Columns.Add(new global::System.Data.DataColumn("EventType", typeof(int)));
                this.Columns.Add(new global::System.Data.DataColumn("CreateDt", typeof(System.DateTime)));
                this.Columns.Add(new global::System.Data.DataColumn("CharID", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("IntID", typeof(int)));
                this.Columns.Add(new global::System.Data.DataColumn("CaseID", typeof(int)));
                this.Columns.Add(new global::System.Data.DataColumn("TableType", typeof(int)));
                this.Columns.Add(new global::System.Data.DataColumn("ErrorMsg", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("Status", typeof(int)));
                this.Columns.Add(new global::System.Data.DataColumn("LastProcessedDt", typeof(System.DateTime)));
                this.PrimaryKey = new global::System.Data.DataColumn[] { this.Columns["ID"] };
            }

            public HL7TriggerRow NewHL7TriggerRow() {
                return ((HL7TriggerRow)(this.NewRow()));
            }

            public void AddHL7TriggerRow(HL7TriggerRow row) {
                this.Rows.Add(row);
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new HL7TriggerRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(HL7TriggerRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class HL7TriggerRow : global::System.Data.DataRow {

            internal HL7TriggerRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }

            public string ID {
                get {
                    return ((string)(this["ID"]));
                }
                set {
                    this["ID"] = value;
                }
            }

            public int HL7MsgType {
                get {
                    return ((int)(this["HL7MsgType"]));
                }
                set {
                    this["HL7MsgType"] = value;
                }
            }

            public int EventType {
                get {
                    return ((int)(this["EventType"]));
                }
                set {
                    this["EventType"] = value;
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

            public string CharID {
                get {
                    return ((string)(this["CharID"]));
                }
                set {
                    this["CharID"] = value;
                }
            }

            public int IntID {
                get {
                    return ((int)(this["IntID"]));
                }
                set {
                    this["IntID"] = value;
                }
            }

            public int CaseID {
                get {
                    return ((int)(this["CaseID"]));
                }
                set {
                    this["CaseID"] = value;
                }
            }

            public int TableType {
                get {
                    return ((int)(this["TableType"]));
                }
                set {
                    this["TableType"] = value;
                }
            }

            public string ErrorMsg {
                get {
                    return ((string)(this["ErrorMsg"]));
                }
                set {
                    this["ErrorMsg"] = value;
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

            public System.DateTime LastProcessedDt {
                get {
                    return ((System.DateTime)(this["LastProcessedDt"]));
                }
                set {
                    this["LastProcessedDt"] = value;
                }
            }

            public bool IsErrorMsgNull() {
                return this.IsNull("ErrorMsg");
            }

            public bool IsLastProcessedDtNull() {
                return this.IsNull("LastProcessedDt");
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class HL7MessagesDataTable : global::System.Data.DataTable {

            public HL7MessagesDataTable() {
                this.TableName = "HL7Messages";
                this.Columns.Add(new global::System.Data.DataColumn("ID", typeof(int)));
                this.Columns.Add(new global::System.Data.DataColumn("TriggerID", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("MessageDataID", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("Connection", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("AptRepeatDate", typeof(System.DateTime)));
                this.Columns.Add(new global::System.Data.DataColumn("ErrorMsg", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("xferDate", typeof(System.DateTime)));
                this.Columns.Add(new global::System.Data.DataColumn("xferCount", typeof(int)));
                this.Columns.Add(new global::System.Data.DataColumn("Direction", typeof(byte)));
                this.Columns.Add(new global::System.Data.DataColumn("Ignore", typeof(byte)));
                this.Columns.Add(new global::System.Data.DataColumn("Status", typeof(int)));
                this.PrimaryKey = new global::System.Data.DataColumn[] { this.Columns["ID"] };
                this.Columns["ID"].AutoIncrement = true;
                this.Columns["ID"].AutoIncrementSeed = -1;
                this.Columns["ID"].AutoIncrementStep = -1;
            }

            public HL7MessagesRow NewHL7MessagesRow() {
                return ((HL7MessagesRow)(this.NewRow()));
            }

            public void AddHL7MessagesRow(HL7MessagesRow row) {
                this.Rows.Add(row);
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new HL7MessagesRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(HL7MessagesRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class HL7MessagesRow : global::System.Data.DataRow {

            internal HL7MessagesRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }

            public int ID {
                get {
                    return ((int)(this["ID"]));
                }
                set {
                    this["ID"] = value;
                }
            }

            public string TriggerID {
                get {
                    return ((string)(this["TriggerID"]));
                }
                set {
                    this["TriggerID"] = value;
                }
            }

            public string MessageDataID {
                get {
                    return ((string)(this["MessageDataID"]));
                }
                set {
                    this["MessageDataID"] = value;
                }
            }

            public string Connection {
                get {
                    return ((string)(this["Connection"]));
                }
                set {
                    this["Connection"] = value;
                }
            }

            public System.DateTime AptRepeatDate {
                get {
                    return ((System.DateTime)(this["AptRepeatDate"]));
                }
                set {
                    this["AptRepeatDate"] = value;
                }
            }

            public string ErrorMsg {
                get {
                    return ((string)(this["ErrorMsg"]));
                }
                set {
                    this["ErrorMsg"] = value;
                }
            }

            public System.DateTime xferDate {
                get {
                    return ((System.DateTime)(this["xferDate"]));
                }
                set {
                    this["xferDate"] = value;
                }
            }

            public int xferCount {
                get {
                    return ((int)(this["xferCount"]));
                }
                set {
                    this["xferCount"] = value;
                }
            }

            public byte Direction {
                get {
                    return ((byte)(this["Direction"]));
                }
                set {
                    this["Direction"] = value;
                }
            }

            public byte Ignore {
                get {
                    return ((byte)(this["Ignore"]));
                }
                set {
                    this["Ignore"] = value;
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

            public bool IsAptRepeatDateNull() {
                return this.IsNull("AptRepeatDate");
            }

            public bool IsErrorMsgNull() {
                return this.IsNull("ErrorMsg");
            }

            public bool IsxferDateNull() {
                return this.IsNull("xferDate");
            }

            public HL7MessageDataRow HL7MessageDataRow {
                get {
                    return ((HL7MessageDataRow)(this.GetParentRow(this.Table.ParentRelations["HL7MessageDataHL7Messages"])));
                }
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class HL7MessageDataDataTable : global::System.Data.DataTable {

            public HL7MessageDataDataTable() {
                this.TableName = "HL7MessageData";
                this.Columns.Add(new global::System.Data.DataColumn("ID", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("Message", typeof(string)));
                this.PrimaryKey = new global::System.Data.DataColumn[] { this.Columns["ID"] };
            }

            public HL7MessageDataRow NewHL7MessageDataRow() {
                return ((HL7MessageDataRow)(this.NewRow()));
            }

            public void AddHL7MessageDataRow(HL7MessageDataRow row) {
                this.Rows.Add(row);
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new HL7MessageDataRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(HL7MessageDataRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class HL7MessageDataRow : global::System.Data.DataRow {

            internal HL7MessageDataRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }

            public string ID {
                get {
                    return ((string)(this["ID"]));
                }
                set {
                    this["ID"] = value;
                }
            }

            public string Message {
                get {
                    return ((string)(this["Message"]));
                }
                set {
                    this["Message"] = value;
                }
            }
        }
    }
}
