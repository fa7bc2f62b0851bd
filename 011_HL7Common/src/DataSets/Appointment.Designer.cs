#pragma warning disable 1591

namespace HL7.Common.DataSets {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of appointment data: the appointment and the dates
    ///of its instances.
    ///</summary>
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class Appointment : global::System.Data.DataSet {
        
        private AppointmentTblDataTable tableAppointmentTbl;

        private InstanceTblDataTable tableInstanceTbl;

        public Appointment() {
            this.DataSetName = "Appointment";
            this.tableAppointmentTbl = new AppointmentTblDataTable();
            base.Tables.Add(this.tableAppointmentTbl);
            this.tableInstanceTbl = new InstanceTblDataTable();
            base.Tables.Add(this.tableInstanceTbl);
        }

        public AppointmentTblDataTable AppointmentTbl {
            get {
                return this.tableAppointmentTbl;
            }
        }

        public InstanceTblDataTable InstanceTbl {
            get {
                return this.tableInstanceTbl;
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class AppointmentTblDataTable : global::System.Data.DataTable {

            public AppointmentTblDataTable() {
                this.TableName = "AppointmentTbl";
                this.Columns.Add(new global::System.Data.DataColumn("AppointmentID", typeof(int)));
                this.Columns.Add(new global::System.Data.DataColumn("Type", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("Chart_Number", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("Comment", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("Duration", typeof(int)));
                this.Columns.Add(new global::System.Data.DataColumn("Duration_Units", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("Reason", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("Time", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("End_Date", typeof(System.DateTime)));
                this.Columns.Add(new global::System.Data.DataColumn("Filler_Contact_Person", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("Filler_Contact_Location", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("Filler_Contact_Address", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("Filler_Contact_Phone", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("Resource_Code", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("Resource_Credentials", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("Resource_First_Name", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("Resource_Last_Name", typeof(string)));
                this.Columns.Add(new global::System.Data.DataColumn("Resource_Middle_Initial", typeof(string)));
                this.PrimaryKey = new global::System.Data.DataColumn[] { this.Columns["AppointmentID"] };
            }

            public AppointmentTblRow NewAppointmentTblRow() {
                return ((AppointmentTblRow)(this.NewRow()));
            }

            public void AddAppointmentTblRow(AppointmentTblRow row) {
                this.Rows.Add(row);
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new AppointmentTblRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(AppointmentTblRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class AppointmentTblRow : global::System.Data.DataRow {

            internal AppointmentTblRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }

            public int AppointmentID {
                get {
                    return ((int)(this["AppointmentID"]));
                }
                set {
                    this["AppointmentID"] = value;
                }
            }

            public string Type {
                get {
                    return ((string)(this["Type"]));
                }
                set {
                    this["Type"] = value;
                }
            }

            public string Chart_Number {
                get {
                    return ((string)(this["Chart_Number"]));
                }
                set {
                    this["Chart_Number"] = value;
                }
            }

            public string Comment {
                get {
                    return ((string)(this["Comment"]));
                }
                set {
                    this["Comment"] = value;
                }
            }

            public int Duration {
                get {
                    return ((int)(this["Duration"]));
                }
                set {
                    this["Duration"] = value;
                }
            }

            public string Duration_Units {
                get {
                    return ((string)(this["Duration_Units"]));
                }
                set {
                    this["Duration_Units"] = value;
                }
            }

            public string Reason {
                get {
                    return ((string)(this["Reason"]));
                }
                set {
                    this["Reason"] = value;
                }
            }

            public string Time {
                get {
                    return ((string)(this["Time"]));
                }
                set {
                    this["Time"] = value;
                }
            }

            public System.DateTime End_Date {
                get {
                    return ((System.DateTime)(this["End_Date"]));
                }
                set {
                    this["End_Date"] = value;
                }
            }

            public string Filler_Contact_Person {
                get {
                    return ((string)(this["Filler_Contact_Person"]));
                }
                set {
                    this["Filler_Contact_Person"] = value;
                }
            }

            public string Filler_Contact_Location {
                get {
                    return ((string)(this["Filler_Contact_Location"]));
                }
                set {
                    this["Filler_Contact_Location"] = value;
                }
            }

            public string Filler_Contact_Address {
                get {
                    return ((string)(this["Filler_Contact_Address"]));
                }
                set {
                    this["Filler_Contact_Address"] = value;
                }
            }

            public string Filler_Contact_Phone {
                get {
                    return ((string)(this["Filler_Contact_Phone"]));
                }
                set {
                    this["Filler_Contact_Phone"] = value;
                }
            }

            public string Resource_Code {
                get {
                    return ((string)(this["Resource_Code"]));
                }
                set {
                    this["Resource_Code"] = value;
                }
            }

            public string Resource_Credentials {
                get {
                    return ((string)(this["Resource_Credentials"]));
                }
                set {
                    this["Resource_Credentials"] = value;
                }
            }

            public string Resource_First_Name {
                get {
                    return ((string)(this["Resource_First_Name"]));
                }
                set {
                    this["Resource_First_Name"] = value;
                }
            }

            public string Resource_Last_Name {
                get {
                    return ((string)(this["Resource_Last_Name"]));
                }
                set {
                    this["Resource_Last_Name"] = value;
                }
            }

            public string Resource_Middle_Initial {
                get {
                    return ((string)(this["Resource_Middle_Initial"]));
                }
                set {
                    this["Resource_Middle_Initial"] = value;
                }
            }
        }

        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        public partial class InstanceTblDataTable : global::System.Data.DataTable {

            public InstanceTblDataTable() {
                this.TableName = "InstanceTbl";
                this.Columns.Add(new global::System.Data.DataColumn("AppointmentID", typeof(int)));
                this.Columns.Add(new global::System.Data.DataColumn("Start_Date", typeof(string)));
            }

            public InstanceTblRow NewInstanceTblRow() {
                return ((InstanceTblRow)(this.NewRow()));
            }

            public void AddInstanceTblRow(InstanceTblRow row) {
                this.Rows.Add(row);
            }

            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new InstanceTblRow(builder);
            }

            protected override global::System.Type GetRowType() {
                return typeof(InstanceTblRow);
            }
        }

        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        public partial class InstanceTblRow : global::System.Data.DataRow {

            internal InstanceTblRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
            }

            public int AppointmentID {
                get {
                    return ((int)(this["AppointmentID"]));
                }
                set {
                    this["AppointmentID"] = value;
                }
            }

            public string Start_Date {
                get {
                    return ((string)(this["Start_Date"]));
                }
                set {
                    this["Start_Date"] = value;
                }
            }
        }
    }
}
