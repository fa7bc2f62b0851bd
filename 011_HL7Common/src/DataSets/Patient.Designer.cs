#pragma warning disable 1591

namespace HL7.Common.DataSets {
    
    
    /// <summary>
    ///Represents a strongly typed in-memory cache of data.
    ///</summary>
    [global::System.Serializable()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.ComponentModel.ToolboxItem(true)]
    [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedDataSetSchema")]
    [global::System.Xml.Serialization.XmlRootAttribute("Patient")]
    [global::System.ComponentModel.Design.HelpKeywordAttribute("vs.data.DataSet")]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
    public partial class Patient : global::System.Data.DataSet {
        
        private GuarantorTblDataTable tableGuarantorTbl;

        private PatientTblDataTable tablePatientTbl;

        private InsuranceTblDataTable tableInsuranceTbl;

        private ProviderTblDataTable tableProviderTbl;

        private global::System.Data.DataRelation relationGuarantorPatient;

        private global::System.Data.DataRelation relationProviderPatient;

        private global::System.Data.DataRelation relationProviderPatient1;

        private global::System.Data.DataRelation relationInsuranceTblPatientTbl;

        private global::System.Data.DataRelation relationInsuranceTblPatientTbl1;

        private global::System.Data.DataRelation relationInsuranceTblPatientTbl2;

        private global::System.Data.SchemaSerializationMode _schemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public Patient() {
            this.BeginInit();
            this.InitClass();
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler1;
            base.Relations.CollectionChanged += schemaChangedHandler1;
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected Patient(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                base(info, context, false) {
            if ((this.IsBinarySerialized(info, context) == true)) {
                this.InitVars(false);
                global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler1 = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
                this.Tables.CollectionChanged += schemaChangedHandler1;
                this.Relations.CollectionChanged += schemaChangedHandler1;
                return;
            }
            string strSchema = ((string)(info.GetValue("XmlSchema", typeof(string))));
            if ((this.DetermineSchemaSerializationMode(info, context) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
                if ((ds.Tables["GuarantorTbl"] != null)) {
                    base.Tables.Add(new GuarantorTblDataTable(ds.Tables["GuarantorTbl"]));
                }
                if ((ds.Tables["PatientTbl"] != null)) {
                    base.Tables.Add(new PatientTblDataTable(ds.Tables["PatientTbl"]));
                }
                if ((ds.Tables["InsuranceTbl"] != null)) {
                    base.Tables.Add(new InsuranceTblDataTable(ds.Tables["InsuranceTbl"]));
                }
                if ((ds.Tables["ProviderTbl"] != null)) {
                    base.Tables.Add(new ProviderTblDataTable(ds.Tables["ProviderTbl"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXmlSchema(new global::System.Xml.XmlTextReader(new global::System.IO.StringReader(strSchema)));
            }
            this.GetSerializationData(info, context);
            global::System.ComponentModel.CollectionChangeEventHandler schemaChangedHandler = new global::System.ComponentModel.CollectionChangeEventHandler(this.SchemaChanged);
            base.Tables.CollectionChanged += schemaChangedHandler;
            this.Relations.CollectionChanged += schemaChangedHandler;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public GuarantorTblDataTable GuarantorTbl {
            get {
                return this.tableGuarantorTbl;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public PatientTblDataTable PatientTbl {
            get {
                return this.tablePatientTbl;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public InsuranceTblDataTable InsuranceTbl {
            get {
                return this.tableInsuranceTbl;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ProviderTblDataTable ProviderTbl {
            get {
                return this.tableProviderTbl;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public override global::System.Data.SchemaSerializationMode SchemaSerializationMode {
            get {
                return this._schemaSerializationMode;
            }
            set {
                this._schemaSerializationMode = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataTableCollection Tables {
            get {
                return base.Tables;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.DesignerSerializationVisibility(global::System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public new global::System.Data.DataRelationCollection Relations {
            get {
                return base.Relations;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeDerivedDataSet() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override global::System.Data.DataSet Clone() {
            Patient cln = ((Patient)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeTables() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override bool ShouldSerializeRelations() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void ReadXmlSerializable(global::System.Xml.XmlReader reader) {
            if ((this.DetermineSchemaSerializationMode(reader) == global::System.Data.SchemaSerializationMode.IncludeSchema)) {
                this.Reset();
                global::System.Data.DataSet ds = new global::System.Data.DataSet();
                ds.ReadXml(reader);
                if ((ds.Tables["GuarantorTbl"] != null)) {
                    base.Tables.Add(new GuarantorTblDataTable(ds.Tables["GuarantorTbl"]));
                }
                if ((ds.Tables["PatientTbl"] != null)) {
                    base.Tables.Add(new PatientTblDataTable(ds.Tables["PatientTbl"]));
                }
                if ((ds.Tables["InsuranceTbl"] != null)) {
                    base.Tables.Add(new InsuranceTblDataTable(ds.Tables["InsuranceTbl"]));
                }
                if ((ds.Tables["ProviderTbl"] != null)) {
                    base.Tables.Add(new ProviderTblDataTable(ds.Tables["ProviderTbl"]));
                }
                this.DataSetName = ds.DataSetName;
                this.Prefix = ds.Prefix;
                this.Namespace = ds.Namespace;
                this.Locale = ds.Locale;
                this.CaseSensitive = ds.CaseSensitive;
                this.EnforceConstraints = ds.EnforceConstraints;
                this.Merge(ds, false, global::System.Data.MissingSchemaAction.Add);
                this.InitVars();
            }
            else {
                this.ReadXml(reader);
                this.InitVars();
            }
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override global::System.Xml.Schema.XmlSchema GetSchemaSerializable() {
            global::System.IO.MemoryStream stream = new global::System.IO.MemoryStream();
            this.WriteXmlSchema(new global::System.Xml.XmlTextWriter(stream, null));
            stream.Position = 0;
            return global::System.Xml.Schema.XmlSchema.Read(new global::System.Xml.XmlTextReader(stream), null);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars() {
            this.InitVars(true);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        internal void InitVars(bool initTable) {
            this.tableGuarantorTbl = ((GuarantorTblDataTable)(base.Tables["GuarantorTbl"]));
            if ((initTable == true)) {
                if ((this.tableGuarantorTbl != null)) {
                    this.tableGuarantorTbl.InitVars();
                }
            }
            this.tablePatientTbl = ((PatientTblDataTable)(base.Tables["PatientTbl"]));
            if ((initTable == true)) {
                if ((this.tablePatientTbl != null)) {
                    this.tablePatientTbl.InitVars();
                }
            }
            this.tableInsuranceTbl = ((InsuranceTblDataTable)(base.Tables["InsuranceTbl"]));
            if ((initTable == true)) {
                if ((this.tableInsuranceTbl != null)) {
                    this.tableInsuranceTbl.InitVars();
                }
            }
            this.tableProviderTbl = ((ProviderTblDataTable)(base.Tables["ProviderTbl"]));
            if ((initTable == true)) {
                if ((this.tableProviderTbl != null)) {
                    this.tableProviderTbl.InitVars();
                }
            }
            this.relationGuarantorPatient = base.Relations["GuarantorPatient"];
            this.relationProviderPatient = base.Relations["ProviderPatient"];
            this.relationProviderPatient1 = base.Relations["ProviderPatient1"];
            this.relationInsuranceTblPatientTbl = base.Relations["InsuranceTblPatientTbl"];
            this.relationInsuranceTblPatientTbl1 = base.Relations["InsuranceTblPatientTbl1"];
            this.relationInsuranceTblPatientTbl2 = base.Relations["InsuranceTblPatientTbl2"];
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void InitClass() {
            this.DataSetName = "Patient";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/Patient.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = global::System.Data.SchemaSerializationMode.IncludeSchema;
            this.tableGuarantorTbl = new GuarantorTblDataTable();
            base.Tables.Add(this.tableGuarantorTbl);
            this.tablePatientTbl = new PatientTblDataTable();
            base.Tables.Add(this.tablePatientTbl);
            this.tableInsuranceTbl = new InsuranceTblDataTable();
            base.Tables.Add(this.tableInsuranceTbl);
            this.tableProviderTbl = new ProviderTblDataTable();
            base.Tables.Add(this.tableProviderTbl);
            global::System.Data.ForeignKeyConstraint fkc;
            fkc = new global::System.Data.ForeignKeyConstraint("GuarantorPatient", new global::System.Data.DataColumn[] {
                        this.tableGuarantorTbl.GuarantorIDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePatientTbl.GuarantorColumn});
            this.tablePatientTbl.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("ProviderPatient", new global::System.Data.DataColumn[] {
                        this.tableProviderTbl.ProviderIDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePatientTbl.Attending_ProviderColumn});
            this.tablePatientTbl.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("ProviderPatient1", new global::System.Data.DataColumn[] {
                        this.tableProviderTbl.ProviderIDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePatientTbl.Referring_ProviderColumn});
            this.tablePatientTbl.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("InsuranceTblPatientTbl", new global::System.Data.DataColumn[] {
                        this.tableInsuranceTbl.CodeColumn}, new global::System.Data.DataColumn[] {
                        this.tablePatientTbl.Primary_InsuranceColumn});
            this.tablePatientTbl.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("InsuranceTblPatientTbl1", new global::System.Data.DataColumn[] {
                        this.tableInsuranceTbl.CodeColumn}, new global::System.Data.DataColumn[] {
                        this.tablePatientTbl.Secondary_InsuranceColumn});
            this.tablePatientTbl.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            fkc = new global::System.Data.ForeignKeyConstraint("InsuranceTblPatientTbl2", new global::System.Data.DataColumn[] {
                        this.tableInsuranceTbl.CodeColumn}, new global::System.Data.DataColumn[] {
                        this.tablePatientTbl.Tertiary_InsuranceColumn});
            this.tablePatientTbl.Constraints.Add(fkc);
            fkc.AcceptRejectRule = global::System.Data.AcceptRejectRule.None;
            fkc.DeleteRule = global::System.Data.Rule.Cascade;
            fkc.UpdateRule = global::System.Data.Rule.Cascade;
            this.relationGuarantorPatient = new global::System.Data.DataRelation("GuarantorPatient", new global::System.Data.DataColumn[] {
                        this.tableGuarantorTbl.GuarantorIDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePatientTbl.GuarantorColumn}, false);
            this.Relations.Add(this.relationGuarantorPatient);
            this.relationProviderPatient = new global::System.Data.DataRelation("ProviderPatient", new global::System.Data.DataColumn[] {
                        this.tableProviderTbl.ProviderIDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePatientTbl.Attending_ProviderColumn}, false);
            this.Relations.Add(this.relationProviderPatient);
            this.relationProviderPatient1 = new global::System.Data.DataRelation("ProviderPatient1", new global::System.Data.DataColumn[] {
                        this.tableProviderTbl.ProviderIDColumn}, new global::System.Data.DataColumn[] {
                        this.tablePatientTbl.Referring_ProviderColumn}, false);
            this.Relations.Add(this.relationProviderPatient1);
            this.relationInsuranceTblPatientTbl = new global::System.Data.DataRelation("InsuranceTblPatientTbl", new global::System.Data.DataColumn[] {
                        this.tableInsuranceTbl.CodeColumn}, new global::System.Data.DataColumn[] {
                        this.tablePatientTbl.Primary_InsuranceColumn}, false);
            this.Relations.Add(this.relationInsuranceTblPatientTbl);
            this.relationInsuranceTblPatientTbl1 = new global::System.Data.DataRelation("InsuranceTblPatientTbl1", new global::System.Data.DataColumn[] {
                        this.tableInsuranceTbl.CodeColumn}, new global::System.Data.DataColumn[] {
                        this.tablePatientTbl.Secondary_InsuranceColumn}, false);
            this.Relations.Add(this.relationInsuranceTblPatientTbl1);
            this.relationInsuranceTblPatientTbl2 = new global::System.Data.DataRelation("InsuranceTblPatientTbl2", new global::System.Data.DataColumn[] {
                        this.tableInsuranceTbl.CodeColumn}, new global::System.Data.DataColumn[] {
                        this.tablePatientTbl.Tertiary_InsuranceColumn}, false);
            this.Relations.Add(this.relationInsuranceTblPatientTbl2);
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeGuarantorTbl() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializePatientTbl() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeInsuranceTbl() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private bool ShouldSerializeProviderTbl() {
            return false;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void SchemaChanged(object sender, global::System.ComponentModel.CollectionChangeEventArgs e) {
            if ((e.Action == global::System.ComponentModel.CollectionChangeAction.Remove)) {
                this.InitVars();
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedDataSetSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
            Patient ds = new Patient();
            global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
            global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
            xs.Add(ds.GetSchemaSerializable());
            global::System.Xml.Schema.XmlSchemaAny any = new global::System.Xml.Schema.XmlSchemaAny();
            any.Namespace = ds.Namespace;
            sequence.Items.Add(any);
            type.Particle = sequence;
            return type;
        }
        
        public delegate void GuarantorTblRowChangeEventHandler(object sender, GuarantorTblRowChangeEvent e);
        
        public delegate void PatientTblRowChangeEventHandler(object sender, PatientTblRowChangeEvent e);
        
        public delegate void InsuranceTblRowChangeEventHandler(object sender, InsuranceTblRowChangeEvent e);
        
        public delegate void ProviderTblRowChangeEventHandler(object sender, ProviderTblRowChangeEvent e);
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class GuarantorTblDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnGuarantorID;

            private global::System.Data.DataColumn columnLast_Name;

            private global::System.Data.DataColumn columnFirst_Name;

            private global::System.Data.DataColumn columnMiddle_Initial;

            private global::System.Data.DataColumn columnAddress_1;

            private global::System.Data.DataColumn columnAddress_2;

            private global::System.Data.DataColumn columnCity;

            private global::System.Data.DataColumn columnState;

            private global::System.Data.DataColumn columnZip_Code;

            private global::System.Data.DataColumn columnHome_Phone;

            private global::System.Data.DataColumn columnWork_Phone;

            private global::System.Data.DataColumn columnSex;

            private global::System.Data.DataColumn columnSocial_Security;

            private global::System.Data.DataColumn columnBirth_Date;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GuarantorTblDataTable() {
                this.TableName = "GuarantorTbl";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GuarantorTblDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected GuarantorTblDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GuarantorIDColumn {
                get {
                    return this.columnGuarantorID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Last_NameColumn {
                get {
                    return this.columnLast_Name;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn First_NameColumn {
                get {
                    return this.columnFirst_Name;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Middle_InitialColumn {
                get {
                    return this.columnMiddle_Initial;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Address_1Column {
                get {
                    return this.columnAddress_1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Address_2Column {
                get {
                    return this.columnAddress_2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CityColumn {
                get {
                    return this.columnCity;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StateColumn {
                get {
                    return this.columnState;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Zip_CodeColumn {
                get {
                    return this.columnZip_Code;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Home_PhoneColumn {
                get {
                    return this.columnHome_Phone;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Work_PhoneColumn {
                get {
                    return this.columnWork_Phone;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SexColumn {
                get {
                    return this.columnSex;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Social_SecurityColumn {
                get {
                    return this.columnSocial_Security;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Birth_DateColumn {
                get {
                    return this.columnBirth_Date;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GuarantorTblRow this[int index] {
                get {
                    return ((GuarantorTblRow)(this.Rows[index]));
                }
            }
            
            public event GuarantorTblRowChangeEventHandler GuarantorTblRowChanging;
            
            public event GuarantorTblRowChangeEventHandler GuarantorTblRowChanged;
            
            public event GuarantorTblRowChangeEventHandler GuarantorTblRowDeleting;
            
            public event GuarantorTblRowChangeEventHandler GuarantorTblRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddGuarantorTblRow(GuarantorTblRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GuarantorTblRow AddGuarantorTblRow(string GuarantorID, string Last_Name, string First_Name, string Middle_Initial, string Address_1, string Address_2, string City, string State, string Zip_Code, string Home_Phone, string Work_Phone, string Sex, string Social_Security, System.DateTime Birth_Date) {
                GuarantorTblRow rowGuarantorTblRow = ((GuarantorTblRow)(this.NewRow()));
                rowGuarantorTblRow.ItemArray = new object[] {
                        GuarantorID,
                        Last_Name,
                        First_Name,
                        Middle_Initial,
                        Address_1,
                        Address_2,
                        City,
                        State,
                        Zip_Code,
                        Home_Phone,
                        Work_Phone,
                        Sex,
                        Social_Security,
                        Birth_Date};
                this.Rows.Add(rowGuarantorTblRow);
                return rowGuarantorTblRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                GuarantorTblDataTable cln = ((GuarantorTblDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new GuarantorTblDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnGuarantorID = base.Columns["GuarantorID"];
                this.columnLast_Name = base.Columns["Last Name"];
                this.columnFirst_Name = base.Columns["First Name"];
                this.columnMiddle_Initial = base.Columns["Middle Initial"];
                this.columnAddress_1 = base.Columns["Address 1"];
                this.columnAddress_2 = base.Columns["Address 2"];
                this.columnCity = base.Columns["City"];
                this.columnState = base.Columns["State"];
                this.columnZip_Code = base.Columns["Zip Code"];
                this.columnHome_Phone = base.Columns["Home Phone"];
                this.columnWork_Phone = base.Columns["Work Phone"];
                this.columnSex = base.Columns["Sex"];
                this.columnSocial_Security = base.Columns["Social Security"];
                this.columnBirth_Date = base.Columns["Birth Date"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnGuarantorID = new global::System.Data.DataColumn("GuarantorID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGuarantorID);
                this.columnLast_Name = new global::System.Data.DataColumn("Last Name", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnLast_Name.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Last_Name");
                this.columnLast_Name.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Last_NameColumn");
                this.columnLast_Name.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnLast_Name");
                this.columnLast_Name.ExtendedProperties.Add("Generator_UserColumnName", "Last Name");
                base.Columns.Add(this.columnLast_Name);
                this.columnFirst_Name = new global::System.Data.DataColumn("First Name", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnFirst_Name.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "First_Name");
                this.columnFirst_Name.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "First_NameColumn");
                this.columnFirst_Name.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnFirst_Name");
                this.columnFirst_Name.ExtendedProperties.Add("Generator_UserColumnName", "First Name");
                base.Columns.Add(this.columnFirst_Name);
                this.columnMiddle_Initial = new global::System.Data.DataColumn("Middle Initial", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnMiddle_Initial.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Middle_Initial");
                this.columnMiddle_Initial.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Middle_InitialColumn");
                this.columnMiddle_Initial.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnMiddle_Initial");
                this.columnMiddle_Initial.ExtendedProperties.Add("Generator_UserColumnName", "Middle Initial");
                base.Columns.Add(this.columnMiddle_Initial);
                this.columnAddress_1 = new global::System.Data.DataColumn("Address 1", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnAddress_1.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Address_1");
                this.columnAddress_1.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Address_1Column");
                this.columnAddress_1.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnAddress_1");
                this.columnAddress_1.ExtendedProperties.Add("Generator_UserColumnName", "Address 1");
                base.Columns.Add(this.columnAddress_1);
                this.columnAddress_2 = new global::System.Data.DataColumn("Address 2", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnAddress_2.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Address_2");
                this.columnAddress_2.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Address_2Column");
                this.columnAddress_2.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnAddress_2");
                this.columnAddress_2.ExtendedProperties.Add("Generator_UserColumnName", "Address 2");
                base.Columns.Add(this.columnAddress_2);
                this.columnCity = new global::System.Data.DataColumn("City", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCity);
                this.columnState = new global::System.Data.DataColumn("State", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnState);
                this.columnZip_Code = new global::System.Data.DataColumn("Zip Code", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnZip_Code.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Zip_Code");
                this.columnZip_Code.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Zip_CodeColumn");
                this.columnZip_Code.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnZip_Code");
                this.columnZip_Code.ExtendedProperties.Add("Generator_UserColumnName", "Zip Code");
                base.Columns.Add(this.columnZip_Code);
                this.columnHome_Phone = new global::System.Data.DataColumn("Home Phone", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnHome_Phone.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Home_Phone");
                this.columnHome_Phone.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Home_PhoneColumn");
                this.columnHome_Phone.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnHome_Phone");
                this.columnHome_Phone.ExtendedProperties.Add("Generator_UserColumnName", "Home Phone");
                base.Columns.Add(this.columnHome_Phone);
                this.columnWork_Phone = new global::System.Data.DataColumn("Work Phone", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnWork_Phone.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Work_Phone");
                this.columnWork_Phone.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Work_PhoneColumn");
                this.columnWork_Phone.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnWork_Phone");
                this.columnWork_Phone.ExtendedProperties.Add("Generator_UserColumnName", "Work Phone");
                base.Columns.Add(this.columnWork_Phone);
                this.columnSex = new global::System.Data.DataColumn("Sex", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSex);
                this.columnSocial_Security = new global::System.Data.DataColumn("Social Security", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnSocial_Security.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Social_Security");
                this.columnSocial_Security.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Social_SecurityColumn");
                this.columnSocial_Security.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnSocial_Security");
                this.columnSocial_Security.ExtendedProperties.Add("Generator_UserColumnName", "Social Security");
                base.Columns.Add(this.columnSocial_Security);
                this.columnBirth_Date = new global::System.Data.DataColumn("Birth Date", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                this.columnBirth_Date.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Birth_Date");
                this.columnBirth_Date.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Birth_DateColumn");
                this.columnBirth_Date.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnBirth_Date");
                this.columnBirth_Date.ExtendedProperties.Add("Generator_UserColumnName", "Birth Date");
                base.Columns.Add(this.columnBirth_Date);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("key1", new global::System.Data.DataColumn[] {
                                this.columnGuarantorID}, false));
                this.columnGuarantorID.AllowDBNull = false;
                this.columnGuarantorID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GuarantorTblRow NewGuarantorTblRow() {
                return ((GuarantorTblRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new GuarantorTblRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(GuarantorTblRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.GuarantorTblRowChanged != null)) {
                    this.GuarantorTblRowChanged(this, new GuarantorTblRowChangeEvent(((GuarantorTblRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.GuarantorTblRowChanging != null)) {
                    this.GuarantorTblRowChanging(this, new GuarantorTblRowChangeEvent(((GuarantorTblRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.GuarantorTblRowDeleted != null)) {
                    this.GuarantorTblRowDeleted(this, new GuarantorTblRowChangeEvent(((GuarantorTblRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.GuarantorTblRowDeleting != null)) {
                    this.GuarantorTblRowDeleting(this, new GuarantorTblRowChangeEvent(((GuarantorTblRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveGuarantorTblRow(GuarantorTblRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                Patient ds = new Patient();
                xs.Add(ds.GetSchemaSerializable());
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "GuarantorTblDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class PatientTblDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnPatientID;

            private global::System.Data.DataColumn columnPatient_Code;

            private global::System.Data.DataColumn columnLast_Name;

            private global::System.Data.DataColumn columnFirst_Name;

            private global::System.Data.DataColumn columnMiddle_Initial;

            private global::System.Data.DataColumn columnBirth_Date;

            private global::System.Data.DataColumn columnSex;

            private global::System.Data.DataColumn columnAddress_1;

            private global::System.Data.DataColumn columnAddress_2;

            private global::System.Data.DataColumn columnCity;

            private global::System.Data.DataColumn columnState;

            private global::System.Data.DataColumn columnZip_Code;

            private global::System.Data.DataColumn columnHome_Phone;

            private global::System.Data.DataColumn columnWork_Phone;

            private global::System.Data.DataColumn columnSocial_Security;

            private global::System.Data.DataColumn columnAttending_Provider;

            private global::System.Data.DataColumn columnReferring_Provider;

            private global::System.Data.DataColumn columnPrimary_Insurance;

            private global::System.Data.DataColumn columnSecondary_Insurance;

            private global::System.Data.DataColumn columnTertiary_Insurance;

            private global::System.Data.DataColumn columnGuarantor;

            private global::System.Data.DataColumn columnCaseID;

            private global::System.Data.DataColumn columnMarital_Status;

            private global::System.Data.DataColumn columnDeath_Date;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PatientTblDataTable() {
                this.TableName = "PatientTbl";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PatientTblDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected PatientTblDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PatientIDColumn {
                get {
                    return this.columnPatientID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Patient_CodeColumn {
                get {
                    return this.columnPatient_Code;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Last_NameColumn {
                get {
                    return this.columnLast_Name;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn First_NameColumn {
                get {
                    return this.columnFirst_Name;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Middle_InitialColumn {
                get {
                    return this.columnMiddle_Initial;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Birth_DateColumn {
                get {
                    return this.columnBirth_Date;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SexColumn {
                get {
                    return this.columnSex;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Address_1Column {
                get {
                    return this.columnAddress_1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Address_2Column {
                get {
                    return this.columnAddress_2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CityColumn {
                get {
                    return this.columnCity;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StateColumn {
                get {
                    return this.columnState;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Zip_CodeColumn {
                get {
                    return this.columnZip_Code;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Home_PhoneColumn {
                get {
                    return this.columnHome_Phone;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Work_PhoneColumn {
                get {
                    return this.columnWork_Phone;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Social_SecurityColumn {
                get {
                    return this.columnSocial_Security;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Attending_ProviderColumn {
                get {
                    return this.columnAttending_Provider;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Referring_ProviderColumn {
                get {
                    return this.columnReferring_Provider;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Primary_InsuranceColumn {
                get {
                    return this.columnPrimary_Insurance;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Secondary_InsuranceColumn {
                get {
                    return this.columnSecondary_Insurance;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Tertiary_InsuranceColumn {
                get {
                    return this.columnTertiary_Insurance;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn GuarantorColumn {
                get {
                    return this.columnGuarantor;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CaseIDColumn {
                get {
                    return this.columnCaseID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Marital_StatusColumn {
                get {
                    return this.columnMarital_Status;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Death_DateColumn {
                get {
                    return this.columnDeath_Date;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PatientTblRow this[int index] {
                get {
                    return ((PatientTblRow)(this.Rows[index]));
                }
            }
            
            public event PatientTblRowChangeEventHandler PatientTblRowChanging;
            
            public event PatientTblRowChangeEventHandler PatientTblRowChanged;
            
            public event PatientTblRowChangeEventHandler PatientTblRowDeleting;
            
            public event PatientTblRowChangeEventHandler PatientTblRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddPatientTblRow(PatientTblRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PatientTblRow AddPatientTblRow(string PatientID, string Patient_Code, string Last_Name, string First_Name, string Middle_Initial, System.DateTime Birth_Date, string Sex, string Address_1, string Address_2, string City, string State, string Zip_Code, string Home_Phone, string Work_Phone, string Social_Security, ProviderTblRow parentProviderTblRowByProviderPatient, ProviderTblRow parentProviderTblRowByProviderPatient1, InsuranceTblRow parentInsuranceTblRowByInsuranceTblPatientTbl, InsuranceTblRow parentInsuranceTblRowByInsuranceTblPatientTbl1, InsuranceTblRow parentInsuranceTblRowByInsuranceTblPatientTbl2, GuarantorTblRow parentGuarantorTblRowByGuarantorPatient, int CaseID, int Marital_Status, System.DateTime Death_Date) {
                PatientTblRow rowPatientTblRow = ((PatientTblRow)(this.NewRow()));
                rowPatientTblRow.ItemArray = new object[] {
                        PatientID,
                        Patient_Code,
                        Last_Name,
                        First_Name,
                        Middle_Initial,
                        Birth_Date,
                        Sex,
                        Address_1,
                        Address_2,
                        City,
                        State,
                        Zip_Code,
                        Home_Phone,
                        Work_Phone,
                        Social_Security,
                        parentProviderTblRowByProviderPatient[0],
                        parentProviderTblRowByProviderPatient1[0],
                        parentInsuranceTblRowByInsuranceTblPatientTbl[11],
                        parentInsuranceTblRowByInsuranceTblPatientTbl1[11],
                        parentInsuranceTblRowByInsuranceTblPatientTbl2[11],
                        parentGuarantorTblRowByGuarantorPatient[0],
                        CaseID,
                        Marital_Status,
                        Death_Date};
                this.Rows.Add(rowPatientTblRow);
                return rowPatientTblRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                PatientTblDataTable cln = ((PatientTblDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new PatientTblDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPatientID = base.Columns["PatientID"];
                this.columnPatient_Code = base.Columns["Patient Code"];
                this.columnLast_Name = base.Columns["Last Name"];
                this.columnFirst_Name = base.Columns["First Name"];
                this.columnMiddle_Initial = base.Columns["Middle Initial"];
                this.columnBirth_Date = base.Columns["Birth Date"];
                this.columnSex = base.Columns["Sex"];
                this.columnAddress_1 = base.Columns["Address 1"];
                this.columnAddress_2 = base.Columns["Address 2"];
                this.columnCity = base.Columns["City"];
                this.columnState = base.Columns["State"];
                this.columnZip_Code = base.Columns["Zip Code"];
                this.columnHome_Phone = base.Columns["Home Phone"];
                this.columnWork_Phone = base.Columns["Work Phone"];
                this.columnSocial_Security = base.Columns["Social Security"];
                this.columnAttending_Provider = base.Columns["Attending Provider"];
                this.columnReferring_Provider = base.Columns["Referring Provider"];
                this.columnPrimary_Insurance = base.Columns["Primary Insurance"];
                this.columnSecondary_Insurance = base.Columns["Secondary Insurance"];
                this.columnTertiary_Insurance = base.Columns["Tertiary Insurance"];
                this.columnGuarantor = base.Columns["Guarantor"];
                this.columnCaseID = base.Columns["CaseID"];
                this.columnMarital_Status = base.Columns["Marital Status"];
                this.columnDeath_Date = base.Columns["Death Date"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnPatientID = new global::System.Data.DataColumn("PatientID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPatientID);
                this.columnPatient_Code = new global::System.Data.DataColumn("Patient Code", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnPatient_Code.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Patient_Code");
                this.columnPatient_Code.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Patient_CodeColumn");
                this.columnPatient_Code.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnPatient_Code");
                this.columnPatient_Code.ExtendedProperties.Add("Generator_UserColumnName", "Patient Code");
                base.Columns.Add(this.columnPatient_Code);
                this.columnLast_Name = new global::System.Data.DataColumn("Last Name", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnLast_Name.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Last_Name");
                this.columnLast_Name.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Last_NameColumn");
                this.columnLast_Name.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnLast_Name");
                this.columnLast_Name.ExtendedProperties.Add("Generator_UserColumnName", "Last Name");
                base.Columns.Add(this.columnLast_Name);
                this.columnFirst_Name = new global::System.Data.DataColumn("First Name", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnFirst_Name.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "First_Name");
                this.columnFirst_Name.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "First_NameColumn");
                this.columnFirst_Name.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnFirst_Name");
                this.columnFirst_Name.ExtendedProperties.Add("Generator_UserColumnName", "First Name");
                base.Columns.Add(this.columnFirst_Name);
                this.columnMiddle_Initial = new global::System.Data.DataColumn("Middle Initial", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnMiddle_Initial.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Middle_Initial");
                this.columnMiddle_Initial.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Middle_InitialColumn");
                this.columnMiddle_Initial.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnMiddle_Initial");
                this.columnMiddle_Initial.ExtendedProperties.Add("Generator_UserColumnName", "Middle Initial");
                base.Columns.Add(this.columnMiddle_Initial);
                this.columnBirth_Date = new global::System.Data.DataColumn("Birth Date", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                this.columnBirth_Date.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Birth_Date");
                this.columnBirth_Date.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Birth_DateColumn");
                this.columnBirth_Date.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnBirth_Date");
                this.columnBirth_Date.ExtendedProperties.Add("Generator_UserColumnName", "Birth Date");
                base.Columns.Add(this.columnBirth_Date);
                this.columnSex = new global::System.Data.DataColumn("Sex", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSex);
                this.columnAddress_1 = new global::System.Data.DataColumn("Address 1", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnAddress_1.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Address_1");
                this.columnAddress_1.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Address_1Column");
                this.columnAddress_1.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnAddress_1");
                this.columnAddress_1.ExtendedProperties.Add("Generator_UserColumnName", "Address 1");
                base.Columns.Add(this.columnAddress_1);
                this.columnAddress_2 = new global::System.Data.DataColumn("Address 2", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnAddress_2.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Address_2");
                this.columnAddress_2.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Address_2Column");
                this.columnAddress_2.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnAddress_2");
                this.columnAddress_2.ExtendedProperties.Add("Generator_UserColumnName", "Address 2");
                base.Columns.Add(this.columnAddress_2);
                this.columnCity = new global::System.Data.DataColumn("City", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCity);
                this.columnState = new global::System.Data.DataColumn("State", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnState);
                this.columnZip_Code = new global::System.Data.DataColumn("Zip Code", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnZip_Code.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Zip_Code");
                this.columnZip_Code.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Zip_CodeColumn");
                this.columnZip_Code.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnZip_Code");
                this.columnZip_Code.ExtendedProperties.Add("Generator_UserColumnName", "Zip Code");
                base.Columns.Add(this.columnZip_Code);
                this.columnHome_Phone = new global::System.Data.DataColumn("Home Phone", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnHome_Phone.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Home_Phone");
                this.columnHome_Phone.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Home_PhoneColumn");
                this.columnHome_Phone.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnHome_Phone");
                this.columnHome_Phone.ExtendedProperties.Add("Generator_UserColumnName", "Home Phone");
                base.Columns.Add(this.columnHome_Phone);
                this.columnWork_Phone = new global::System.Data.DataColumn("Work Phone", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnWork_Phone.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Work_Phone");
                this.columnWork_Phone.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Work_PhoneColumn");
                this.columnWork_Phone.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnWork_Phone");
                this.columnWork_Phone.ExtendedProperties.Add("Generator_UserColumnName", "Work Phone");
                base.Columns.Add(this.columnWork_Phone);
                this.columnSocial_Security = new global::System.Data.DataColumn("Social Security", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnSocial_Security.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Social_Security");
                this.columnSocial_Security.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Social_SecurityColumn");
                this.columnSocial_Security.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnSocial_Security");
                this.columnSocial_Security.ExtendedProperties.Add("Generator_UserColumnName", "Social Security");
                base.Columns.Add(this.columnSocial_Security);
                this.columnAttending_Provider = new global::System.Data.DataColumn("Attending Provider", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnAttending_Provider.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Attending_Provider");
                this.columnAttending_Provider.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Attending_ProviderColumn");
                this.columnAttending_Provider.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnAttending_Provider");
                this.columnAttending_Provider.ExtendedProperties.Add("Generator_UserColumnName", "Attending Provider");
                base.Columns.Add(this.columnAttending_Provider);
                this.columnReferring_Provider = new global::System.Data.DataColumn("Referring Provider", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnReferring_Provider.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Referring_Provider");
                this.columnReferring_Provider.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Referring_ProviderColumn");
                this.columnReferring_Provider.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnReferring_Provider");
                this.columnReferring_Provider.ExtendedProperties.Add("Generator_UserColumnName", "Referring Provider");
                base.Columns.Add(this.columnReferring_Provider);
                this.columnPrimary_Insurance = new global::System.Data.DataColumn("Primary Insurance", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnPrimary_Insurance.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Primary_Insurance");
                this.columnPrimary_Insurance.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Primary_InsuranceColumn");
                this.columnPrimary_Insurance.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnPrimary_Insurance");
                this.columnPrimary_Insurance.ExtendedProperties.Add("Generator_UserColumnName", "Primary Insurance");
                base.Columns.Add(this.columnPrimary_Insurance);
                this.columnSecondary_Insurance = new global::System.Data.DataColumn("Secondary Insurance", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnSecondary_Insurance.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Secondary_Insurance");
                this.columnSecondary_Insurance.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Secondary_InsuranceColumn");
                this.columnSecondary_Insurance.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnSecondary_Insurance");
                this.columnSecondary_Insurance.ExtendedProperties.Add("Generator_UserColumnName", "Secondary Insurance");
                base.Columns.Add(this.columnSecondary_Insurance);
                this.columnTertiary_Insurance = new global::System.Data.DataColumn("Tertiary Insurance", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnTertiary_Insurance.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Tertiary_Insurance");
                this.columnTertiary_Insurance.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Tertiary_InsuranceColumn");
                this.columnTertiary_Insurance.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnTertiary_Insurance");
                this.columnTertiary_Insurance.ExtendedProperties.Add("Generator_UserColumnName", "Tertiary Insurance");
                base.Columns.Add(this.columnTertiary_Insurance);
                this.columnGuarantor = new global::System.Data.DataColumn("Guarantor", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnGuarantor);
                this.columnCaseID = new global::System.Data.DataColumn("CaseID", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCaseID);
                this.columnMarital_Status = new global::System.Data.DataColumn("Marital Status", typeof(int), null, global::System.Data.MappingType.Element);
                this.columnMarital_Status.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Marital_Status");
                this.columnMarital_Status.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Marital_StatusColumn");
                this.columnMarital_Status.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnMarital_Status");
                this.columnMarital_Status.ExtendedProperties.Add("Generator_UserColumnName", "Marital Status");
                base.Columns.Add(this.columnMarital_Status);
                this.columnDeath_Date = new global::System.Data.DataColumn("Death Date", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                this.columnDeath_Date.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Death_Date");
                this.columnDeath_Date.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Death_DateColumn");
                this.columnDeath_Date.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnDeath_Date");
                this.columnDeath_Date.ExtendedProperties.Add("Generator_UserColumnName", "Death Date");
                base.Columns.Add(this.columnDeath_Date);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("PatientKey1", new global::System.Data.DataColumn[] {
                                this.columnPatientID}, false));
                this.columnPatientID.AllowDBNull = false;
                this.columnPatientID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PatientTblRow NewPatientTblRow() {
                return ((PatientTblRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new PatientTblRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(PatientTblRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.PatientTblRowChanged != null)) {
                    this.PatientTblRowChanged(this, new PatientTblRowChangeEvent(((PatientTblRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.PatientTblRowChanging != null)) {
                    this.PatientTblRowChanging(this, new PatientTblRowChangeEvent(((PatientTblRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.PatientTblRowDeleted != null)) {
                    this.PatientTblRowDeleted(this, new PatientTblRowChangeEvent(((PatientTblRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.PatientTblRowDeleting != null)) {
                    this.PatientTblRowDeleting(this, new PatientTblRowChangeEvent(((PatientTblRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemovePatientTblRow(PatientTblRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                Patient ds = new Patient();
                xs.Add(ds.GetSchemaSerializable());
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "PatientTblDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class InsuranceTblDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnPlanID;

            private global::System.Data.DataColumn columnGroup_Number;

            private global::System.Data.DataColumn columnName;

            private global::System.Data.DataColumn columnAddress_1;

            private global::System.Data.DataColumn columnAddress_2;

            private global::System.Data.DataColumn columnCity;

            private global::System.Data.DataColumn columnState;

            private global::System.Data.DataColumn columnZip_Code;

            private global::System.Data.DataColumn columnPhone;

            private global::System.Data.DataColumn columnPlan_Effective_Date;

            private global::System.Data.DataColumn columnPlan_Expiration_Date;

            private global::System.Data.DataColumn columnCode;

            private global::System.Data.DataColumn columnContact;

            private global::System.Data.DataColumn columnGroup_Name;

            private global::System.Data.DataColumn columnPolicy_Number;

            private global::System.Data.DataColumn columnInsured_Last_Name;

            private global::System.Data.DataColumn columnInsured_First_Name;

            private global::System.Data.DataColumn columnInsured_Middle_Initital;

            private global::System.Data.DataColumn columnInsured_Address_1;

            private global::System.Data.DataColumn columnInsured_Address_2;

            private global::System.Data.DataColumn columnInsured_City;

            private global::System.Data.DataColumn columnInsured_State;

            private global::System.Data.DataColumn columnInsured_Zip_Code;

            private global::System.Data.DataColumn columnInsured_Birth_Date;

            private global::System.Data.DataColumn columnInsured_Sex;

            private global::System.Data.DataColumn columnInsured_ID;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InsuranceTblDataTable() {
                this.TableName = "InsuranceTbl";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal InsuranceTblDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected InsuranceTblDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PlanIDColumn {
                get {
                    return this.columnPlanID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Group_NumberColumn {
                get {
                    return this.columnGroup_Number;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn NameColumn {
                get {
                    return this.columnName;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Address_1Column {
                get {
                    return this.columnAddress_1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Address_2Column {
                get {
                    return this.columnAddress_2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CityColumn {
                get {
                    return this.columnCity;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StateColumn {
                get {
                    return this.columnState;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Zip_CodeColumn {
                get {
                    return this.columnZip_Code;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PhoneColumn {
                get {
                    return this.columnPhone;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Plan_Effective_DateColumn {
                get {
                    return this.columnPlan_Effective_Date;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Plan_Expiration_DateColumn {
                get {
                    return this.columnPlan_Expiration_Date;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CodeColumn {
                get {
                    return this.columnCode;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ContactColumn {
                get {
                    return this.columnContact;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Group_NameColumn {
                get {
                    return this.columnGroup_Name;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Policy_NumberColumn {
                get {
                    return this.columnPolicy_Number;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Insured_Last_NameColumn {
                get {
                    return this.columnInsured_Last_Name;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Insured_First_NameColumn {
                get {
                    return this.columnInsured_First_Name;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Insured_Middle_InititalColumn {
                get {
                    return this.columnInsured_Middle_Initital;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Insured_Address_1Column {
                get {
                    return this.columnInsured_Address_1;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Insured_Address_2Column {
                get {
                    return this.columnInsured_Address_2;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Insured_CityColumn {
                get {
                    return this.columnInsured_City;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Insured_StateColumn {
                get {
                    return this.columnInsured_State;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Insured_Zip_CodeColumn {
                get {
                    return this.columnInsured_Zip_Code;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Insured_Birth_DateColumn {
                get {
                    return this.columnInsured_Birth_Date;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Insured_SexColumn {
                get {
                    return this.columnInsured_Sex;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Insured_IDColumn {
                get {
                    return this.columnInsured_ID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InsuranceTblRow this[int index] {
                get {
                    return ((InsuranceTblRow)(this.Rows[index]));
                }
            }
            
            public event InsuranceTblRowChangeEventHandler InsuranceTblRowChanging;
            
            public event InsuranceTblRowChangeEventHandler InsuranceTblRowChanged;
            
            public event InsuranceTblRowChangeEventHandler InsuranceTblRowDeleting;
            
            public event InsuranceTblRowChangeEventHandler InsuranceTblRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddInsuranceTblRow(InsuranceTblRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InsuranceTblRow AddInsuranceTblRow(string PlanID, string Group_Number, string Name, string Address_1, string Address_2, string City, string State, string Zip_Code, string Phone, System.DateTime Plan_Effective_Date, System.DateTime Plan_Expiration_Date, string Code, string Contact, string Group_Name, string Policy_Number, string Insured_Last_Name, string Insured_First_Name, string Insured_Middle_Initital, string Insured_Address_1, string Insured_Address_2, string Insured_City, string Insured_State, string Insured_Zip_Code, System.DateTime Insured_Birth_Date, string Insured_Sex, string Insured_ID) {
                InsuranceTblRow rowInsuranceTblRow = ((InsuranceTblRow)(this.NewRow()));
                rowInsuranceTblRow.ItemArray = new object[] {
                        PlanID,
                        Group_Number,
                        Name,
                        Address_1,
                        Address_2,
                        City,
                        State,
                        Zip_Code,
                        Phone,
                        Plan_Effective_Date,
                        Plan_Expiration_Date,
                        Code,
                        Contact,
                        Group_Name,
                        Policy_Number,
                        Insured_Last_Name,
                        Insured_First_Name,
                        Insured_Middle_Initital,
                        Insured_Address_1,
                        Insured_Address_2,
                        Insured_City,
                        Insured_State,
                        Insured_Zip_Code,
                        Insured_Birth_Date,
                        Insured_Sex,
                        Insured_ID};
                this.Rows.Add(rowInsuranceTblRow);
                return rowInsuranceTblRow;
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                InsuranceTblDataTable cln = ((InsuranceTblDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new InsuranceTblDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnPlanID = base.Columns["PlanID"];
                this.columnGroup_Number = base.Columns["Group Number"];
                this.columnName = base.Columns["Name"];
                this.columnAddress_1 = base.Columns["Address 1"];
                this.columnAddress_2 = base.Columns["Address 2"];
                this.columnCity = base.Columns["City"];
                this.columnState = base.Columns["State"];
                this.columnZip_Code = base.Columns["Zip Code"];
                this.columnPhone = base.Columns["Phone"];
                this.columnPlan_Effective_Date = base.Columns["Plan Effective Date"];
                this.columnPlan_Expiration_Date = base.Columns["Plan Expiration Date"];
                this.columnCode = base.Columns["Code"];
                this.columnContact = base.Columns["Contact"];
                this.columnGroup_Name = base.Columns["Group Name"];
                this.columnPolicy_Number = base.Columns["Policy Number"];
                this.columnInsured_Last_Name = base.Columns["Insured Last Name"];
                this.columnInsured_First_Name = base.Columns["Insured First Name"];
                this.columnInsured_Middle_Initital = base.Columns["Insured Middle Initital"];
                this.columnInsured_Address_1 = base.Columns["Insured Address 1"];
                this.columnInsured_Address_2 = base.Columns["Insured Address 2"];
                this.columnInsured_City = base.Columns["Insured City"];
                this.columnInsured_State = base.Columns["Insured State"];
                this.columnInsured_Zip_Code = base.Columns["Insured Zip Code"];
                this.columnInsured_Birth_Date = base.Columns["Insured Birth Date"];
                this.columnInsured_Sex = base.Columns["Insured Sex"];
                this.columnInsured_ID = base.Columns["Insured ID"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnPlanID = new global::System.Data.DataColumn("PlanID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPlanID);
                this.columnGroup_Number = new global::System.Data.DataColumn("Group Number", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnGroup_Number.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Group_Number");
                this.columnGroup_Number.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Group_NumberColumn");
                this.columnGroup_Number.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnGroup_Number");
                this.columnGroup_Number.ExtendedProperties.Add("Generator_UserColumnName", "Group Number");
                base.Columns.Add(this.columnGroup_Number);
                this.columnName = new global::System.Data.DataColumn("Name", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnName);
                this.columnAddress_1 = new global::System.Data.DataColumn("Address 1", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnAddress_1.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Address_1");
                this.columnAddress_1.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Address_1Column");
                this.columnAddress_1.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnAddress_1");
                this.columnAddress_1.ExtendedProperties.Add("Generator_UserColumnName", "Address 1");
                base.Columns.Add(this.columnAddress_1);
                this.columnAddress_2 = new global::System.Data.DataColumn("Address 2", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnAddress_2.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Address_2");
                this.columnAddress_2.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Address_2Column");
                this.columnAddress_2.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnAddress_2");
                this.columnAddress_2.ExtendedProperties.Add("Generator_UserColumnName", "Address 2");
                base.Columns.Add(this.columnAddress_2);
                this.columnCity = new global::System.Data.DataColumn("City", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCity);
                this.columnState = new global::System.Data.DataColumn("State", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnState);
                this.columnZip_Code = new global::System.Data.DataColumn("Zip Code", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnZip_Code.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Zip_Code");
                this.columnZip_Code.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Zip_CodeColumn");
                this.columnZip_Code.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnZip_Code");
                this.columnZip_Code.ExtendedProperties.Add("Generator_UserColumnName", "Zip Code");
                base.Columns.Add(this.columnZip_Code);
                this.columnPhone = new global::System.Data.DataColumn("Phone", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPhone);
                this.columnPlan_Effective_Date = new global::System.Data.DataColumn("Plan Effective Date", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                this.columnPlan_Effective_Date.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Plan_Effective_Date");
                this.columnPlan_Effective_Date.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Plan_Effective_DateColumn");
                this.columnPlan_Effective_Date.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnPlan_Effective_Date");
                this.columnPlan_Effective_Date.ExtendedProperties.Add("Generator_UserColumnName", "Plan Effective Date");
                base.Columns.Add(this.columnPlan_Effective_Date);
                this.columnPlan_Expiration_Date = new global::System.Data.DataColumn("Plan Expiration Date", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                this.columnPlan_Expiration_Date.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Plan_Expiration_Date");
                this.columnPlan_Expiration_Date.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Plan_Expiration_DateColumn");
                this.columnPlan_Expiration_Date.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnPlan_Expiration_Date");
                this.columnPlan_Expiration_Date.ExtendedProperties.Add("Generator_UserColumnName", "Plan Expiration Date");
                base.Columns.Add(this.columnPlan_Expiration_Date);
                this.columnCode = new global::System.Data.DataColumn("Code", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCode);
                this.columnContact = new global::System.Data.DataColumn("Contact", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnContact);
                this.columnGroup_Name = new global::System.Data.DataColumn("Group Name", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnGroup_Name.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Group_Name");
                this.columnGroup_Name.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Group_NameColumn");
                this.columnGroup_Name.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnGroup_Name");
                this.columnGroup_Name.ExtendedProperties.Add("Generator_UserColumnName", "Group Name");
                base.Columns.Add(this.columnGroup_Name);
                this.columnPolicy_Number = new global::System.Data.DataColumn("Policy Number", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnPolicy_Number.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Policy_Number");
                this.columnPolicy_Number.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Policy_NumberColumn");
                this.columnPolicy_Number.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnPolicy_Number");
                this.columnPolicy_Number.ExtendedProperties.Add("Generator_UserColumnName", "Policy Number");
                base.Columns.Add(this.columnPolicy_Number);
                this.columnInsured_Last_Name = new global::System.Data.DataColumn("Insured Last Name", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnInsured_Last_Name.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Insured_Last_Name");
                this.columnInsured_Last_Name.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Insured_Last_NameColumn");
                this.columnInsured_Last_Name.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnInsured_Last_Name");
                this.columnInsured_Last_Name.ExtendedProperties.Add("Generator_UserColumnName", "Insured Last Name");
                base.Columns.Add(this.columnInsured_Last_Name);
                this.columnInsured_First_Name = new global::System.Data.DataColumn("Insured First Name", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnInsured_First_Name.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Insured_First_Name");
                this.columnInsured_First_Name.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Insured_First_NameColumn");
                this.columnInsured_First_Name.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnInsured_First_Name");
                this.columnInsured_First_Name.ExtendedProperties.Add("Generator_UserColumnName", "Insured First Name");
                base.Columns.Add(this.columnInsured_First_Name);
                this.columnInsured_Middle_Initital = new global::System.Data.DataColumn("Insured Middle Initital", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnInsured_Middle_Initital.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Insured_Middle_Initital");
                this.columnInsured_Middle_Initital.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Insured_Middle_InititalColumn");
                this.columnInsured_Middle_Initital.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnInsured_Middle_Initital");
                this.columnInsured_Middle_Initital.ExtendedProperties.Add("Generator_UserColumnName", "Insured Middle Initital");
                base.Columns.Add(this.columnInsured_Middle_Initital);
                this.columnInsured_Address_1 = new global::System.Data.DataColumn("Insured Address 1", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnInsured_Address_1.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Insured_Address_1");
                this.columnInsured_Address_1.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Insured_Address_1Column");
                this.columnInsured_Address_1.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnInsured_Address_1");
                this.columnInsured_Address_1.ExtendedProperties.Add("Generator_UserColumnName", "Insured Address 1");
                base.Columns.Add(this.columnInsured_Address_1);
                this.columnInsured_Address_2 = new global::System.Data.DataColumn("Insured Address 2", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnInsured_Address_2.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Insured_Address_2");
                this.columnInsured_Address_2.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Insured_Address_2Column");
                this.columnInsured_Address_2.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnInsured_Address_2");
                this.columnInsured_Address_2.ExtendedProperties.Add("Generator_UserColumnName", "Insured Address 2");
                base.Columns.Add(this.columnInsured_Address_2);
                this.columnInsured_City = new global::System.Data.DataColumn("Insured City", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnInsured_City.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Insured_City");
                this.columnInsured_City.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Insured_CityColumn");
                this.columnInsured_City.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnInsured_City");
                this.columnInsured_City.ExtendedProperties.Add("Generator_UserColumnName", "Insured City");
                base.Columns.Add(this.columnInsured_City);
                this.columnInsured_State = new global::System.Data.DataColumn("Insured State", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnInsured_State.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Insured_State");
                this.columnInsured_State.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Insured_StateColumn");
                this.columnInsured_State.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnInsured_State");
                this.columnInsured_State.ExtendedProperties.Add("Generator_UserColumnName", "Insured State");
                base.Columns.Add(this.columnInsured_State);
                this.columnInsured_Zip_Code = new global::System.Data.DataColumn("Insured Zip Code", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnInsured_Zip_Code.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Insured_Zip_Code");
                this.columnInsured_Zip_Code.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Insured_Zip_CodeColumn");
                this.columnInsured_Zip_Code.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnInsured_Zip_Code");
                this.columnInsured_Zip_Code.ExtendedProperties.Add("Generator_UserColumnName", "Insured Zip Code");
                base.Columns.Add(this.columnInsured_Zip_Code);
                this.columnInsured_Birth_Date = new global::System.Data.DataColumn("Insured Birth Date", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                this.columnInsured_Birth_Date.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Insured_Birth_Date");
                this.columnInsured_Birth_Date.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Insured_Birth_DateColumn");
                this.columnInsured_Birth_Date.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnInsured_Birth_Date");
                this.columnInsured_Birth_Date.ExtendedProperties.Add("Generator_UserColumnName", "Insured Birth Date");
                base.Columns.Add(this.columnInsured_Birth_Date);
                this.columnInsured_Sex = new global::System.Data.DataColumn("Insured Sex", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnInsured_Sex.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Insured_Sex");
                this.columnInsured_Sex.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Insured_SexColumn");
                this.columnInsured_Sex.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnInsured_Sex");
                this.columnInsured_Sex.ExtendedProperties.Add("Generator_UserColumnName", "Insured Sex");
                base.Columns.Add(this.columnInsured_Sex);
                this.columnInsured_ID = new global::System.Data.DataColumn("Insured ID", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnInsured_ID.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Insured_ID");
                this.columnInsured_ID.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Insured_IDColumn");
                this.columnInsured_ID.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnInsured_ID");
                this.columnInsured_ID.ExtendedProperties.Add("Generator_UserColumnName", "Insured ID");
                base.Columns.Add(this.columnInsured_ID);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("key2", new global::System.Data.DataColumn[] {
                                this.columnCode}, false));
                this.columnCode.AllowDBNull = false;
                this.columnCode.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InsuranceTblRow NewInsuranceTblRow() {
                return ((InsuranceTblRow)(this.NewRow()));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new InsuranceTblRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(InsuranceTblRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.InsuranceTblRowChanged != null)) {
                    this.InsuranceTblRowChanged(this, new InsuranceTblRowChangeEvent(((InsuranceTblRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.InsuranceTblRowChanging != null)) {
                    this.InsuranceTblRowChanging(this, new InsuranceTblRowChangeEvent(((InsuranceTblRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.InsuranceTblRowDeleted != null)) {
                    this.InsuranceTblRowDeleted(this, new InsuranceTblRowChangeEvent(((InsuranceTblRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.InsuranceTblRowDeleting != null)) {
                    this.InsuranceTblRowDeleting(this, new InsuranceTblRowChangeEvent(((InsuranceTblRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveInsuranceTblRow(InsuranceTblRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                Patient ds = new Patient();
                xs.Add(ds.GetSchemaSerializable());
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "InsuranceTblDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        ///Represents the strongly named DataTable class.
        ///</summary>
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ProviderTblDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            private global::System.Data.DataColumn columnProviderID;

            private global::System.Data.DataColumn columnLast_Name;

            private global::System.Data.DataColumn columnFirst_Name;

            private global::System.Data.DataColumn columnMiddle_Initial;

            private global::System.Data.DataColumn columnCredentials;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProviderTblDataTable() {
                this.TableName = "ProviderTbl";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ProviderTblDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected ProviderTblDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                this.InitVars();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn ProviderIDColumn {
                get {
                    return this.columnProviderID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Last_NameColumn {
                get {
                    return this.columnLast_Name;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn First_NameColumn {
                get {
                    return this.columnFirst_Name;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn Middle_InitialColumn {
                get {
                    return this.columnMiddle_Initial;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CredentialsColumn {
                get {
                    return this.columnCredentials;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProviderTblRow this[int index] {
                get {
                    return ((ProviderTblRow)(this.Rows[index]));
                }
            }
            
            public event ProviderTblRowChangeEventHandler ProviderTblRowChanging;
            
            public event ProviderTblRowChangeEventHandler ProviderTblRowChanged;
            
            public event ProviderTblRowChangeEventHandler ProviderTblRowDeleting;
            
            public event ProviderTblRowChangeEventHandler ProviderTblRowDeleted;
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddProviderTblRow(ProviderTblRow row) {
                this.Rows.Add(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProviderTblRow AddProviderTblRow(string ProviderID, string Last_Name, string First_Name, string Middle_Initial, string Credentials) {
                ProviderTblRow rowProviderTblRow = ((ProviderTblRow)(this.NewRow()));
                rowProviderTblRow.ItemArray = new object[] {
                        ProviderID,
                        Last_Name,
                        First_Name,
                        Middle_Initial,
                        Credentials};
                this.Rows.Add(rowProviderTblRow);
                return rowProviderTblRow;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                ProviderTblDataTable cln = ((ProviderTblDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new ProviderTblDataTable();
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                this.columnProviderID = base.Columns["ProviderID"];
                this.columnLast_Name = base.Columns["Last Name"];
                this.columnFirst_Name = base.Columns["First Name"];
                this.columnMiddle_Initial = base.Columns["Middle Initial"];
                this.columnCredentials = base.Columns["Credentials"];
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                this.columnProviderID = new global::System.Data.DataColumn("ProviderID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnProviderID);
                this.columnLast_Name = new global::System.Data.DataColumn("Last Name", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnLast_Name.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Last_Name");
                this.columnLast_Name.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Last_NameColumn");
                this.columnLast_Name.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnLast_Name");
                this.columnLast_Name.ExtendedProperties.Add("Generator_UserColumnName", "Last Name");
                base.Columns.Add(this.columnLast_Name);
                this.columnFirst_Name = new global::System.Data.DataColumn("First Name", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnFirst_Name.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "First_Name");
                this.columnFirst_Name.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "First_NameColumn");
                this.columnFirst_Name.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnFirst_Name");
                this.columnFirst_Name.ExtendedProperties.Add("Generator_UserColumnName", "First Name");
                base.Columns.Add(this.columnFirst_Name);
                this.columnMiddle_Initial = new global::System.Data.DataColumn("Middle Initial", typeof(string), null, global::System.Data.MappingType.Element);
                this.columnMiddle_Initial.ExtendedProperties.Add("Generator_ColumnPropNameInRow", "Middle_Initial");
                this.columnMiddle_Initial.ExtendedProperties.Add("Generator_ColumnPropNameInTable", "Middle_InitialColumn");
                this.columnMiddle_Initial.ExtendedProperties.Add("Generator_ColumnVarNameInTable", "columnMiddle_Initial");
                this.columnMiddle_Initial.ExtendedProperties.Add("Generator_UserColumnName", "Middle Initial");
                base.Columns.Add(this.columnMiddle_Initial);
                this.columnCredentials = new global::System.Data.DataColumn("Credentials", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnCredentials);
                this.Constraints.Add(new global::System.Data.UniqueConstraint("key3", new global::System.Data.DataColumn[] {
                                this.columnProviderID}, false));
                this.columnProviderID.AllowDBNull = false;
                this.columnProviderID.Unique = true;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProviderTblRow NewProviderTblRow() {
                return ((ProviderTblRow)(this.NewRow()));
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new ProviderTblRow(builder);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(ProviderTblRow);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                if ((this.ProviderTblRowChanged != null)) {
                    this.ProviderTblRowChanged(this, new ProviderTblRowChangeEvent(((ProviderTblRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.ProviderTblRowChanging != null)) {
                    this.ProviderTblRowChanging(this, new ProviderTblRowChangeEvent(((ProviderTblRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.ProviderTblRowDeleted != null)) {
                    this.ProviderTblRowDeleted(this, new ProviderTblRowChangeEvent(((ProviderTblRow)(e.Row)), e.Action));
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.ProviderTblRowDeleting != null)) {
                    this.ProviderTblRowDeleting(this, new ProviderTblRowChangeEvent(((ProviderTblRow)(e.Row)), e.Action));
                }
            }

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveProviderTblRow(ProviderTblRow row) {
                this.Rows.Remove(row);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                Patient ds = new Patient();
                xs.Add(ds.GetSchemaSerializable());
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "ProviderTblDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                return type;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class GuarantorTblRow : global::System.Data.DataRow {
            
            private GuarantorTblDataTable tableGuarantorTbl;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal GuarantorTblRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableGuarantorTbl = ((GuarantorTblDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string GuarantorID {
                get {
                    return ((string)(this[this.tableGuarantorTbl.GuarantorIDColumn]));
                }
                set {
                    this[this.tableGuarantorTbl.GuarantorIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Last_Name {
                get {
                    try {
                        return ((string)(this[this.tableGuarantorTbl.Last_NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Last Name\' in table \'GuarantorTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGuarantorTbl.Last_NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string First_Name {
                get {
                    try {
                        return ((string)(this[this.tableGuarantorTbl.First_NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'First Name\' in table \'GuarantorTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGuarantorTbl.First_NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Middle_Initial {
                get {
                    try {
                        return ((string)(this[this.tableGuarantorTbl.Middle_InitialColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Middle Initial\' in table \'GuarantorTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGuarantorTbl.Middle_InitialColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Address_1 {
                get {
                    try {
                        return ((string)(this[this.tableGuarantorTbl.Address_1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Address 1\' in table \'GuarantorTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGuarantorTbl.Address_1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Address_2 {
                get {
                    try {
                        return ((string)(this[this.tableGuarantorTbl.Address_2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Address 2\' in table \'GuarantorTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGuarantorTbl.Address_2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string City {
                get {
                    try {
                        return ((string)(this[this.tableGuarantorTbl.CityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'City\' in table \'GuarantorTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGuarantorTbl.CityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string State {
                get {
                    try {
                        return ((string)(this[this.tableGuarantorTbl.StateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'State\' in table \'GuarantorTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGuarantorTbl.StateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Zip_Code {
                get {
                    try {
                        return ((string)(this[this.tableGuarantorTbl.Zip_CodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Zip Code\' in table \'GuarantorTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGuarantorTbl.Zip_CodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Home_Phone {
                get {
                    try {
                        return ((string)(this[this.tableGuarantorTbl.Home_PhoneColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Home Phone\' in table \'GuarantorTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGuarantorTbl.Home_PhoneColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Work_Phone {
                get {
                    try {
                        return ((string)(this[this.tableGuarantorTbl.Work_PhoneColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Work Phone\' in table \'GuarantorTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGuarantorTbl.Work_PhoneColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Sex {
                get {
                    try {
                        return ((string)(this[this.tableGuarantorTbl.SexColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Sex\' in table \'GuarantorTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGuarantorTbl.SexColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Social_Security {
                get {
                    try {
                        return ((string)(this[this.tableGuarantorTbl.Social_SecurityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Social Security\' in table \'GuarantorTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGuarantorTbl.Social_SecurityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Birth_Date {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableGuarantorTbl.Birth_DateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Birth Date\' in table \'GuarantorTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableGuarantorTbl.Birth_DateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLast_NameNull() {
                return this.IsNull(this.tableGuarantorTbl.Last_NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLast_NameNull() {
                this[this.tableGuarantorTbl.Last_NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFirst_NameNull() {
                return this.IsNull(this.tableGuarantorTbl.First_NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFirst_NameNull() {
                this[this.tableGuarantorTbl.First_NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMiddle_InitialNull() {
                return this.IsNull(this.tableGuarantorTbl.Middle_InitialColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMiddle_InitialNull() {
                this[this.tableGuarantorTbl.Middle_InitialColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAddress_1Null() {
                return this.IsNull(this.tableGuarantorTbl.Address_1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAddress_1Null() {
                this[this.tableGuarantorTbl.Address_1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAddress_2Null() {
                return this.IsNull(this.tableGuarantorTbl.Address_2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAddress_2Null() {
                this[this.tableGuarantorTbl.Address_2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCityNull() {
                return this.IsNull(this.tableGuarantorTbl.CityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCityNull() {
                this[this.tableGuarantorTbl.CityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStateNull() {
                return this.IsNull(this.tableGuarantorTbl.StateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStateNull() {
                this[this.tableGuarantorTbl.StateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsZip_CodeNull() {
                return this.IsNull(this.tableGuarantorTbl.Zip_CodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetZip_CodeNull() {
                this[this.tableGuarantorTbl.Zip_CodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHome_PhoneNull() {
                return this.IsNull(this.tableGuarantorTbl.Home_PhoneColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHome_PhoneNull() {
                this[this.tableGuarantorTbl.Home_PhoneColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWork_PhoneNull() {
                return this.IsNull(this.tableGuarantorTbl.Work_PhoneColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWork_PhoneNull() {
                this[this.tableGuarantorTbl.Work_PhoneColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSexNull() {
                return this.IsNull(this.tableGuarantorTbl.SexColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSexNull() {
                this[this.tableGuarantorTbl.SexColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSocial_SecurityNull() {
                return this.IsNull(this.tableGuarantorTbl.Social_SecurityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSocial_SecurityNull() {
                this[this.tableGuarantorTbl.Social_SecurityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBirth_DateNull() {
                return this.IsNull(this.tableGuarantorTbl.Birth_DateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBirth_DateNull() {
                this[this.tableGuarantorTbl.Birth_DateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PatientTblRow[] GetPatientTblRows() {
                return ((PatientTblRow[])(base.GetChildRows(this.Table.ChildRelations["GuarantorPatient"])));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class PatientTblRow : global::System.Data.DataRow {
            
            private PatientTblDataTable tablePatientTbl;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal PatientTblRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tablePatientTbl = ((PatientTblDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PatientID {
                get {
                    return ((string)(this[this.tablePatientTbl.PatientIDColumn]));
                }
                set {
                    this[this.tablePatientTbl.PatientIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Patient_Code {
                get {
                    try {
                        return ((string)(this[this.tablePatientTbl.Patient_CodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Patient Code\' in table \'PatientTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatientTbl.Patient_CodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Last_Name {
                get {
                    try {
                        return ((string)(this[this.tablePatientTbl.Last_NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Last Name\' in table \'PatientTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatientTbl.Last_NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string First_Name {
                get {
                    try {
                        return ((string)(this[this.tablePatientTbl.First_NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'First Name\' in table \'PatientTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatientTbl.First_NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Middle_Initial {
                get {
                    try {
                        return ((string)(this[this.tablePatientTbl.Middle_InitialColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Middle Initial\' in table \'PatientTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatientTbl.Middle_InitialColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Birth_Date {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tablePatientTbl.Birth_DateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Birth Date\' in table \'PatientTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatientTbl.Birth_DateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Sex {
                get {
                    try {
                        return ((string)(this[this.tablePatientTbl.SexColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Sex\' in table \'PatientTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatientTbl.SexColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Address_1 {
                get {
                    try {
                        return ((string)(this[this.tablePatientTbl.Address_1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Address 1\' in table \'PatientTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatientTbl.Address_1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Address_2 {
                get {
                    try {
                        return ((string)(this[this.tablePatientTbl.Address_2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Address 2\' in table \'PatientTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatientTbl.Address_2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string City {
                get {
                    try {
                        return ((string)(this[this.tablePatientTbl.CityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'City\' in table \'PatientTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatientTbl.CityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string State {
                get {
                    try {
                        return ((string)(this[this.tablePatientTbl.StateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'State\' in table \'PatientTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatientTbl.StateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Zip_Code {
                get {
                    try {
                        return ((string)(this[this.tablePatientTbl.Zip_CodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Zip Code\' in table \'PatientTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatientTbl.Zip_CodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Home_Phone {
                get {
                    try {
                        return ((string)(this[this.tablePatientTbl.Home_PhoneColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Home Phone\' in table \'PatientTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatientTbl.Home_PhoneColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Work_Phone {
                get {
                    try {
                        return ((string)(this[this.tablePatientTbl.Work_PhoneColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Work Phone\' in table \'PatientTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatientTbl.Work_PhoneColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Social_Security {
                get {
                    try {
                        return ((string)(this[this.tablePatientTbl.Social_SecurityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Social Security\' in table \'PatientTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatientTbl.Social_SecurityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Attending_Provider {
                get {
                    try {
                        return ((string)(this[this.tablePatientTbl.Attending_ProviderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Attending Provider\' in table \'PatientTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatientTbl.Attending_ProviderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Referring_Provider {
                get {
                    try {
                        return ((string)(this[this.tablePatientTbl.Referring_ProviderColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Referring Provider\' in table \'PatientTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatientTbl.Referring_ProviderColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Primary_Insurance {
                get {
                    try {
                        return ((string)(this[this.tablePatientTbl.Primary_InsuranceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Primary Insurance\' in table \'PatientTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatientTbl.Primary_InsuranceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Secondary_Insurance {
                get {
                    try {
                        return ((string)(this[this.tablePatientTbl.Secondary_InsuranceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Secondary Insurance\' in table \'PatientTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatientTbl.Secondary_InsuranceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Tertiary_Insurance {
                get {
                    try {
                        return ((string)(this[this.tablePatientTbl.Tertiary_InsuranceColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Tertiary Insurance\' in table \'PatientTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatientTbl.Tertiary_InsuranceColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Guarantor {
                get {
                    try {
                        return ((string)(this[this.tablePatientTbl.GuarantorColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Guarantor\' in table \'PatientTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatientTbl.GuarantorColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int CaseID {
                get {
                    try {
                        return ((int)(this[this.tablePatientTbl.CaseIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'CaseID\' in table \'PatientTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatientTbl.CaseIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public int Marital_Status {
                get {
                    try {
                        return ((int)(this[this.tablePatientTbl.Marital_StatusColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Marital Status\' in table \'PatientTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatientTbl.Marital_StatusColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Death_Date {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tablePatientTbl.Death_DateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Death Date\' in table \'PatientTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tablePatientTbl.Death_DateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GuarantorTblRow GuarantorTblRow {
                get {
                    return ((GuarantorTblRow)(this.GetParentRow(this.Table.ParentRelations["GuarantorPatient"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["GuarantorPatient"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProviderTblRow ProviderTblRowByProviderPatient {
                get {
                    return ((ProviderTblRow)(this.GetParentRow(this.Table.ParentRelations["ProviderPatient"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["ProviderPatient"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProviderTblRow ProviderTblRowByProviderPatient1 {
                get {
                    return ((ProviderTblRow)(this.GetParentRow(this.Table.ParentRelations["ProviderPatient1"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["ProviderPatient1"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InsuranceTblRow InsuranceTblRowByInsuranceTblPatientTbl {
                get {
                    return ((InsuranceTblRow)(this.GetParentRow(this.Table.ParentRelations["InsuranceTblPatientTbl"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["InsuranceTblPatientTbl"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InsuranceTblRow InsuranceTblRowByInsuranceTblPatientTbl1 {
                get {
                    return ((InsuranceTblRow)(this.GetParentRow(this.Table.ParentRelations["InsuranceTblPatientTbl1"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["InsuranceTblPatientTbl1"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InsuranceTblRow InsuranceTblRowByInsuranceTblPatientTbl2 {
                get {
                    return ((InsuranceTblRow)(this.GetParentRow(this.Table.ParentRelations["InsuranceTblPatientTbl2"])));
                }
                set {
                    this.SetParentRow(value, this.Table.ParentRelations["InsuranceTblPatientTbl2"]);
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPatient_CodeNull() {
                return this.IsNull(this.tablePatientTbl.Patient_CodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPatient_CodeNull() {
                this[this.tablePatientTbl.Patient_CodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLast_NameNull() {
                return this.IsNull(this.tablePatientTbl.Last_NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLast_NameNull() {
                this[this.tablePatientTbl.Last_NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFirst_NameNull() {
                return this.IsNull(this.tablePatientTbl.First_NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFirst_NameNull() {
                this[this.tablePatientTbl.First_NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMiddle_InitialNull() {
                return this.IsNull(this.tablePatientTbl.Middle_InitialColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMiddle_InitialNull() {
                this[this.tablePatientTbl.Middle_InitialColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsBirth_DateNull() {
                return this.IsNull(this.tablePatientTbl.Birth_DateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetBirth_DateNull() {
                this[this.tablePatientTbl.Birth_DateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSexNull() {
                return this.IsNull(this.tablePatientTbl.SexColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSexNull() {
                this[this.tablePatientTbl.SexColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAddress_1Null() {
                return this.IsNull(this.tablePatientTbl.Address_1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAddress_1Null() {
                this[this.tablePatientTbl.Address_1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAddress_2Null() {
                return this.IsNull(this.tablePatientTbl.Address_2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAddress_2Null() {
                this[this.tablePatientTbl.Address_2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCityNull() {
                return this.IsNull(this.tablePatientTbl.CityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCityNull() {
                this[this.tablePatientTbl.CityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStateNull() {
                return this.IsNull(this.tablePatientTbl.StateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStateNull() {
                this[this.tablePatientTbl.StateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsZip_CodeNull() {
                return this.IsNull(this.tablePatientTbl.Zip_CodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetZip_CodeNull() {
                this[this.tablePatientTbl.Zip_CodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsHome_PhoneNull() {
                return this.IsNull(this.tablePatientTbl.Home_PhoneColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetHome_PhoneNull() {
                this[this.tablePatientTbl.Home_PhoneColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsWork_PhoneNull() {
                return this.IsNull(this.tablePatientTbl.Work_PhoneColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetWork_PhoneNull() {
                this[this.tablePatientTbl.Work_PhoneColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSocial_SecurityNull() {
                return this.IsNull(this.tablePatientTbl.Social_SecurityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSocial_SecurityNull() {
                this[this.tablePatientTbl.Social_SecurityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAttending_ProviderNull() {
                return this.IsNull(this.tablePatientTbl.Attending_ProviderColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAttending_ProviderNull() {
                this[this.tablePatientTbl.Attending_ProviderColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsReferring_ProviderNull() {
                return this.IsNull(this.tablePatientTbl.Referring_ProviderColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetReferring_ProviderNull() {
                this[this.tablePatientTbl.Referring_ProviderColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPrimary_InsuranceNull() {
                return this.IsNull(this.tablePatientTbl.Primary_InsuranceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPrimary_InsuranceNull() {
                this[this.tablePatientTbl.Primary_InsuranceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsSecondary_InsuranceNull() {
                return this.IsNull(this.tablePatientTbl.Secondary_InsuranceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetSecondary_InsuranceNull() {
                this[this.tablePatientTbl.Secondary_InsuranceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsTertiary_InsuranceNull() {
                return this.IsNull(this.tablePatientTbl.Tertiary_InsuranceColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetTertiary_InsuranceNull() {
                this[this.tablePatientTbl.Tertiary_InsuranceColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGuarantorNull() {
                return this.IsNull(this.tablePatientTbl.GuarantorColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGuarantorNull() {
                this[this.tablePatientTbl.GuarantorColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCaseIDNull() {
                return this.IsNull(this.tablePatientTbl.CaseIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCaseIDNull() {
                this[this.tablePatientTbl.CaseIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMarital_StatusNull() {
                return this.IsNull(this.tablePatientTbl.Marital_StatusColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMarital_StatusNull() {
                this[this.tablePatientTbl.Marital_StatusColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsDeath_DateNull() {
                return this.IsNull(this.tablePatientTbl.Death_DateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetDeath_DateNull() {
                this[this.tablePatientTbl.Death_DateColumn] = global::System.Convert.DBNull;
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class InsuranceTblRow : global::System.Data.DataRow {
            
            private InsuranceTblDataTable tableInsuranceTbl;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal InsuranceTblRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableInsuranceTbl = ((InsuranceTblDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string PlanID {
                get {
                    try {
                        return ((string)(this[this.tableInsuranceTbl.PlanIDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'PlanID\' in table \'InsuranceTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInsuranceTbl.PlanIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Group_Number {
                get {
                    try {
                        return ((string)(this[this.tableInsuranceTbl.Group_NumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Group Number\' in table \'InsuranceTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInsuranceTbl.Group_NumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Name {
                get {
                    try {
                        return ((string)(this[this.tableInsuranceTbl.NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Name\' in table \'InsuranceTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInsuranceTbl.NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Address_1 {
                get {
                    try {
                        return ((string)(this[this.tableInsuranceTbl.Address_1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Address 1\' in table \'InsuranceTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInsuranceTbl.Address_1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Address_2 {
                get {
                    try {
                        return ((string)(this[this.tableInsuranceTbl.Address_2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Address 2\' in table \'InsuranceTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInsuranceTbl.Address_2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string City {
                get {
                    try {
                        return ((string)(this[this.tableInsuranceTbl.CityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'City\' in table \'InsuranceTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInsuranceTbl.CityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string State {
                get {
                    try {
                        return ((string)(this[this.tableInsuranceTbl.StateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'State\' in table \'InsuranceTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInsuranceTbl.StateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Zip_Code {
                get {
                    try {
                        return ((string)(this[this.tableInsuranceTbl.Zip_CodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Zip Code\' in table \'InsuranceTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInsuranceTbl.Zip_CodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Phone {
                get {
                    try {
                        return ((string)(this[this.tableInsuranceTbl.PhoneColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Phone\' in table \'InsuranceTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInsuranceTbl.PhoneColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Plan_Effective_Date {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableInsuranceTbl.Plan_Effective_DateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Plan Effective Date\' in table \'InsuranceTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInsuranceTbl.Plan_Effective_DateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Plan_Expiration_Date {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableInsuranceTbl.Plan_Expiration_DateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Plan Expiration Date\' in table \'InsuranceTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInsuranceTbl.Plan_Expiration_DateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Code {
                get {
                    return ((string)(this[this.tableInsuranceTbl.CodeColumn]));
                }
                set {
                    this[this.tableInsuranceTbl.CodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Contact {
                get {
                    try {
                        return ((string)(this[this.tableInsuranceTbl.ContactColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Contact\' in table \'InsuranceTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInsuranceTbl.ContactColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Group_Name {
                get {
                    try {
                        return ((string)(this[this.tableInsuranceTbl.Group_NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Group Name\' in table \'InsuranceTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInsuranceTbl.Group_NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Policy_Number {
                get {
                    try {
                        return ((string)(this[this.tableInsuranceTbl.Policy_NumberColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Policy Number\' in table \'InsuranceTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInsuranceTbl.Policy_NumberColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Insured_Last_Name {
                get {
                    try {
                        return ((string)(this[this.tableInsuranceTbl.Insured_Last_NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Insured Last Name\' in table \'InsuranceTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInsuranceTbl.Insured_Last_NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Insured_First_Name {
                get {
                    try {
                        return ((string)(this[this.tableInsuranceTbl.Insured_First_NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Insured First Name\' in table \'InsuranceTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInsuranceTbl.Insured_First_NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Insured_Middle_Initital {
                get {
                    try {
                        return ((string)(this[this.tableInsuranceTbl.Insured_Middle_InititalColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Insured Middle Initital\' in table \'InsuranceTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInsuranceTbl.Insured_Middle_InititalColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Insured_Address_1 {
                get {
                    try {
                        return ((string)(this[this.tableInsuranceTbl.Insured_Address_1Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Insured Address 1\' in table \'InsuranceTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInsuranceTbl.Insured_Address_1Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Insured_Address_2 {
                get {
                    try {
                        return ((string)(this[this.tableInsuranceTbl.Insured_Address_2Column]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Insured Address 2\' in table \'InsuranceTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInsuranceTbl.Insured_Address_2Column] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Insured_City {
                get {
                    try {
                        return ((string)(this[this.tableInsuranceTbl.Insured_CityColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Insured City\' in table \'InsuranceTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInsuranceTbl.Insured_CityColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Insured_State {
                get {
                    try {
                        return ((string)(this[this.tableInsuranceTbl.Insured_StateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Insured State\' in table \'InsuranceTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInsuranceTbl.Insured_StateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Insured_Zip_Code {
                get {
                    try {
                        return ((string)(this[this.tableInsuranceTbl.Insured_Zip_CodeColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Insured Zip Code\' in table \'InsuranceTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInsuranceTbl.Insured_Zip_CodeColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public System.DateTime Insured_Birth_Date {
                get {
                    try {
                        return ((global::System.DateTime)(this[this.tableInsuranceTbl.Insured_Birth_DateColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Insured Birth Date\' in table \'InsuranceTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInsuranceTbl.Insured_Birth_DateColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Insured_Sex {
                get {
                    try {
                        return ((string)(this[this.tableInsuranceTbl.Insured_SexColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Insured Sex\' in table \'InsuranceTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInsuranceTbl.Insured_SexColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Insured_ID {
                get {
                    try {
                        return ((string)(this[this.tableInsuranceTbl.Insured_IDColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Insured ID\' in table \'InsuranceTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableInsuranceTbl.Insured_IDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPlanIDNull() {
                return this.IsNull(this.tableInsuranceTbl.PlanIDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPlanIDNull() {
                this[this.tableInsuranceTbl.PlanIDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGroup_NumberNull() {
                return this.IsNull(this.tableInsuranceTbl.Group_NumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGroup_NumberNull() {
                this[this.tableInsuranceTbl.Group_NumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsNameNull() {
                return this.IsNull(this.tableInsuranceTbl.NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetNameNull() {
                this[this.tableInsuranceTbl.NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAddress_1Null() {
                return this.IsNull(this.tableInsuranceTbl.Address_1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAddress_1Null() {
                this[this.tableInsuranceTbl.Address_1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsAddress_2Null() {
                return this.IsNull(this.tableInsuranceTbl.Address_2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetAddress_2Null() {
                this[this.tableInsuranceTbl.Address_2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCityNull() {
                return this.IsNull(this.tableInsuranceTbl.CityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCityNull() {
                this[this.tableInsuranceTbl.CityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsStateNull() {
                return this.IsNull(this.tableInsuranceTbl.StateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetStateNull() {
                this[this.tableInsuranceTbl.StateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsZip_CodeNull() {
                return this.IsNull(this.tableInsuranceTbl.Zip_CodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetZip_CodeNull() {
                this[this.tableInsuranceTbl.Zip_CodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPhoneNull() {
                return this.IsNull(this.tableInsuranceTbl.PhoneColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPhoneNull() {
                this[this.tableInsuranceTbl.PhoneColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPlan_Effective_DateNull() {
                return this.IsNull(this.tableInsuranceTbl.Plan_Effective_DateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPlan_Effective_DateNull() {
                this[this.tableInsuranceTbl.Plan_Effective_DateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPlan_Expiration_DateNull() {
                return this.IsNull(this.tableInsuranceTbl.Plan_Expiration_DateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPlan_Expiration_DateNull() {
                this[this.tableInsuranceTbl.Plan_Expiration_DateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsContactNull() {
                return this.IsNull(this.tableInsuranceTbl.ContactColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetContactNull() {
                this[this.tableInsuranceTbl.ContactColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsGroup_NameNull() {
                return this.IsNull(this.tableInsuranceTbl.Group_NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetGroup_NameNull() {
                this[this.tableInsuranceTbl.Group_NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsPolicy_NumberNull() {
                return this.IsNull(this.tableInsuranceTbl.Policy_NumberColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetPolicy_NumberNull() {
                this[this.tableInsuranceTbl.Policy_NumberColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInsured_Last_NameNull() {
                return this.IsNull(this.tableInsuranceTbl.Insured_Last_NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInsured_Last_NameNull() {
                this[this.tableInsuranceTbl.Insured_Last_NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInsured_First_NameNull() {
                return this.IsNull(this.tableInsuranceTbl.Insured_First_NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInsured_First_NameNull() {
                this[this.tableInsuranceTbl.Insured_First_NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInsured_Middle_InititalNull() {
                return this.IsNull(this.tableInsuranceTbl.Insured_Middle_InititalColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInsured_Middle_InititalNull() {
                this[this.tableInsuranceTbl.Insured_Middle_InititalColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInsured_Address_1Null() {
                return this.IsNull(this.tableInsuranceTbl.Insured_Address_1Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInsured_Address_1Null() {
                this[this.tableInsuranceTbl.Insured_Address_1Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInsured_Address_2Null() {
                return this.IsNull(this.tableInsuranceTbl.Insured_Address_2Column);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInsured_Address_2Null() {
                this[this.tableInsuranceTbl.Insured_Address_2Column] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInsured_CityNull() {
                return this.IsNull(this.tableInsuranceTbl.Insured_CityColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInsured_CityNull() {
                this[this.tableInsuranceTbl.Insured_CityColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInsured_StateNull() {
                return this.IsNull(this.tableInsuranceTbl.Insured_StateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInsured_StateNull() {
                this[this.tableInsuranceTbl.Insured_StateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInsured_Zip_CodeNull() {
                return this.IsNull(this.tableInsuranceTbl.Insured_Zip_CodeColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInsured_Zip_CodeNull() {
                this[this.tableInsuranceTbl.Insured_Zip_CodeColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInsured_Birth_DateNull() {
                return this.IsNull(this.tableInsuranceTbl.Insured_Birth_DateColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInsured_Birth_DateNull() {
                this[this.tableInsuranceTbl.Insured_Birth_DateColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInsured_SexNull() {
                return this.IsNull(this.tableInsuranceTbl.Insured_SexColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInsured_SexNull() {
                this[this.tableInsuranceTbl.Insured_SexColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsInsured_IDNull() {
                return this.IsNull(this.tableInsuranceTbl.Insured_IDColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetInsured_IDNull() {
                this[this.tableInsuranceTbl.Insured_IDColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PatientTblRow[] GetPatientTblRowsByInsuranceTblPatientTbl() {
                return ((PatientTblRow[])(base.GetChildRows(this.Table.ChildRelations["InsuranceTblPatientTbl"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PatientTblRow[] GetPatientTblRowsByInsuranceTblPatientTbl1() {
                return ((PatientTblRow[])(base.GetChildRows(this.Table.ChildRelations["InsuranceTblPatientTbl1"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PatientTblRow[] GetPatientTblRowsByInsuranceTblPatientTbl2() {
                return ((PatientTblRow[])(base.GetChildRows(this.Table.ChildRelations["InsuranceTblPatientTbl2"])));
            }
        }
        
        /// <summary>
        ///Represents strongly named DataRow class.
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public partial class ProviderTblRow : global::System.Data.DataRow {
            
            private ProviderTblDataTable tableProviderTbl;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal ProviderTblRow(global::System.Data.DataRowBuilder rb) : 
                    base(rb) {
                this.tableProviderTbl = ((ProviderTblDataTable)(this.Table));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string ProviderID {
                get {
                    return ((string)(this[this.tableProviderTbl.ProviderIDColumn]));
                }
                set {
                    this[this.tableProviderTbl.ProviderIDColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Last_Name {
                get {
                    try {
                        return ((string)(this[this.tableProviderTbl.Last_NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Last Name\' in table \'ProviderTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableProviderTbl.Last_NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string First_Name {
                get {
                    try {
                        return ((string)(this[this.tableProviderTbl.First_NameColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'First Name\' in table \'ProviderTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableProviderTbl.First_NameColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Middle_Initial {
                get {
                    try {
                        return ((string)(this[this.tableProviderTbl.Middle_InitialColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Middle Initial\' in table \'ProviderTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableProviderTbl.Middle_InitialColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public string Credentials {
                get {
                    try {
                        return ((string)(this[this.tableProviderTbl.CredentialsColumn]));
                    }
                    catch (global::System.InvalidCastException e) {
                        throw new global::System.Data.StrongTypingException("The value for column \'Credentials\' in table \'ProviderTbl\' is DBNull.", e);
                    }
                }
                set {
                    this[this.tableProviderTbl.CredentialsColumn] = value;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsLast_NameNull() {
                return this.IsNull(this.tableProviderTbl.Last_NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetLast_NameNull() {
                this[this.tableProviderTbl.Last_NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsFirst_NameNull() {
                return this.IsNull(this.tableProviderTbl.First_NameColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetFirst_NameNull() {
                this[this.tableProviderTbl.First_NameColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsMiddle_InitialNull() {
                return this.IsNull(this.tableProviderTbl.Middle_InitialColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetMiddle_InitialNull() {
                this[this.tableProviderTbl.Middle_InitialColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public bool IsCredentialsNull() {
                return this.IsNull(this.tableProviderTbl.CredentialsColumn);
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void SetCredentialsNull() {
                this[this.tableProviderTbl.CredentialsColumn] = global::System.Convert.DBNull;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PatientTblRow[] GetPatientTblRowsByProviderPatient() {
                return ((PatientTblRow[])(base.GetChildRows(this.Table.ChildRelations["ProviderPatient"])));
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PatientTblRow[] GetPatientTblRowsByProviderPatient1() {
                return ((PatientTblRow[])(base.GetChildRows(this.Table.ChildRelations["ProviderPatient1"])));
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class GuarantorTblRowChangeEvent : global::System.EventArgs {
            
            private GuarantorTblRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GuarantorTblRowChangeEvent(GuarantorTblRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public GuarantorTblRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class PatientTblRowChangeEvent : global::System.EventArgs {
            
            private PatientTblRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PatientTblRowChangeEvent(PatientTblRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public PatientTblRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class InsuranceTblRowChangeEvent : global::System.EventArgs {
            
            private InsuranceTblRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InsuranceTblRowChangeEvent(InsuranceTblRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public InsuranceTblRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
        
        /// <summary>
        ///Row event argument class
        ///</summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        public class ProviderTblRowChangeEvent : global::System.EventArgs {
            
            private ProviderTblRow eventRow;

            private global::System.Data.DataRowAction eventAction;

            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProviderTblRowChangeEvent(ProviderTblRow row, global::System.Data.DataRowAction action) {
                this.eventRow = row;
                this.eventAction = action;
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public ProviderTblRow Row {
                get {
                    return this.eventRow;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataRowAction Action {
                get {
                    return this.eventAction;
                }
            }
        }
    }
}

#pragma warning restore 1591
