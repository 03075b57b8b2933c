// Typed DataSet dsDrugScript, written by hand in the style of the designer-generated code from its
// callers (uScanPacked, fmPreview). The code sets every History column typed.
#pragma warning disable 1591

namespace NorviDor {
    using System;
    using System.ComponentModel;
    using System.Data;

    [DesignerCategory("code")]
    [ToolboxItem(true)]
    [System.Xml.Serialization.XmlRoot("dsDrugScript")]
    public partial class dsDrugScript : DataSet {

        private HistoryDataTable tableHistory;

        private SchemaSerializationMode _schemaSerializationMode = SchemaSerializationMode.IncludeSchema;

        public dsDrugScript() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public HistoryDataTable History {
            get { return this.tableHistory; }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override SchemaSerializationMode SchemaSerializationMode {
            get { return this._schemaSerializationMode; }
            set { this._schemaSerializationMode = value; }
        }

        public override DataSet Clone() {
            dsDrugScript cln = ((dsDrugScript)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }

        internal void InitVars() {
            this.tableHistory = ((HistoryDataTable)(base.Tables["History"]));
            if ((this.tableHistory != null)) {
                this.tableHistory.InitVars();
            }
        }

        private void InitClass() {
            this.DataSetName = "dsDrugScript";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/dsDrugScript.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            this.tableHistory = new HistoryDataTable();
            base.Tables.Add(this.tableHistory);
        }

        public partial class HistoryDataTable : TypedTableBase<HistoryRow> {
            private DataColumn columnDrugCode;

            private DataColumn columnDrugName;

            private DataColumn columnFacilityName;

            private DataColumn columnFirstName;

            private DataColumn columnLastName;

            private DataColumn columnFullName;

            private DataColumn columnTransDate;

            public HistoryDataTable() {
                this.TableName = "History";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn DrugCodeColumn {
                get { return this.columnDrugCode; }
            }

            public DataColumn DrugNameColumn {
                get { return this.columnDrugName; }
            }

            public DataColumn FacilityNameColumn {
                get { return this.columnFacilityName; }
            }

            public DataColumn FirstNameColumn {
                get { return this.columnFirstName; }
            }

            public DataColumn LastNameColumn {
                get { return this.columnLastName; }
            }

            public DataColumn FullNameColumn {
                get { return this.columnFullName; }
            }

            public DataColumn TransDateColumn {
                get { return this.columnTransDate; }
            }

            public void AddHistoryRow(HistoryRow row) {
                this.Rows.Add(row);
            }

            public HistoryRow NewHistoryRow() {
                return ((HistoryRow)(this.NewRow()));
            }

            public override DataTable Clone() {
                HistoryDataTable cln = ((HistoryDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new HistoryDataTable();
            }

            internal void InitVars() {
                this.columnDrugCode = base.Columns["DrugCode"];
                this.columnDrugName = base.Columns["DrugName"];
                this.columnFacilityName = base.Columns["FacilityName"];
                this.columnFirstName = base.Columns["FirstName"];
                this.columnLastName = base.Columns["LastName"];
                this.columnFullName = base.Columns["FullName"];
                this.columnTransDate = base.Columns["TransDate"];
            }

            private void InitClass() {
                this.columnDrugCode = new DataColumn("DrugCode", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnDrugCode);
                this.columnDrugName = new DataColumn("DrugName", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnDrugName);
                this.columnFacilityName = new DataColumn("FacilityName", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnFacilityName);
                this.columnFirstName = new DataColumn("FirstName", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnFirstName);
                this.columnLastName = new DataColumn("LastName", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLastName);
                this.columnFullName = new DataColumn("FullName", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnFullName);
                this.columnTransDate = new DataColumn("TransDate", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnTransDate);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new HistoryRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(HistoryRow);
            }
        }

        public partial class HistoryRow : DataRow {

            private HistoryDataTable tableHistory;

            internal HistoryRow(DataRowBuilder rb) :
                    base(rb) {
                this.tableHistory = ((HistoryDataTable)(this.Table));
            }

            public string DrugCode {
                get {
                    try {
                        return ((string)(this[this.tableHistory.DrugCodeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DrugCode\' in table \'History\' is DBNull.", e);
                    }
                }
                set { this[this.tableHistory.DrugCodeColumn] = value; }
            }

            public string DrugName {
                get {
                    try {
                        return ((string)(this[this.tableHistory.DrugNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DrugName\' in table \'History\' is DBNull.", e);
                    }
                }
                set { this[this.tableHistory.DrugNameColumn] = value; }
            }

            public string FacilityName {
                get {
                    try {
                        return ((string)(this[this.tableHistory.FacilityNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FacilityName\' in table \'History\' is DBNull.", e);
                    }
                }
                set { this[this.tableHistory.FacilityNameColumn] = value; }
            }

            public string FirstName {
                get {
                    try {
                        return ((string)(this[this.tableHistory.FirstNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FirstName\' in table \'History\' is DBNull.", e);
                    }
                }
                set { this[this.tableHistory.FirstNameColumn] = value; }
            }

            public string LastName {
                get {
                    try {
                        return ((string)(this[this.tableHistory.LastNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'LastName\' in table \'History\' is DBNull.", e);
                    }
                }
                set { this[this.tableHistory.LastNameColumn] = value; }
            }

            public string FullName {
                get {
                    try {
                        return ((string)(this[this.tableHistory.FullNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FullName\' in table \'History\' is DBNull.", e);
                    }
                }
                set { this[this.tableHistory.FullNameColumn] = value; }
            }

            public string TransDate {
                get {
                    try {
                        return ((string)(this[this.tableHistory.TransDateColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'TransDate\' in table \'History\' is DBNull.", e);
                    }
                }
                set { this[this.tableHistory.TransDateColumn] = value; }
            }
        }
    }
}
