// Typed DataSet dsPatientOrderLog, written by hand in the style of the designer-generated code from its
// callers (uPatientReport, fmPreview). The code sets every column typed and sorts Patient with LINQ (TypedTableBase).
#pragma warning disable 1591

namespace NorviDor {
    using System;
    using System.ComponentModel;
    using System.Data;

    [DesignerCategory("code")]
    [ToolboxItem(true)]
    [System.Xml.Serialization.XmlRoot("dsPatientOrderLog")]
    public partial class dsPatientOrderLog : DataSet {

        private PatientDataTable tablePatient;

        private PatientOrderLogDataTable tablePatientOrderLog;

        private SchemaSerializationMode _schemaSerializationMode = SchemaSerializationMode.IncludeSchema;

        public dsPatientOrderLog() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PatientDataTable Patient {
            get { return this.tablePatient; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PatientOrderLogDataTable PatientOrderLog {
            get { return this.tablePatientOrderLog; }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override SchemaSerializationMode SchemaSerializationMode {
            get { return this._schemaSerializationMode; }
            set { this._schemaSerializationMode = value; }
        }

        public override DataSet Clone() {
            dsPatientOrderLog cln = ((dsPatientOrderLog)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }

        internal void InitVars() {
            this.tablePatient = ((PatientDataTable)(base.Tables["Patient"]));
            if ((this.tablePatient != null)) {
                this.tablePatient.InitVars();
            }
            this.tablePatientOrderLog = ((PatientOrderLogDataTable)(base.Tables["PatientOrderLog"]));
            if ((this.tablePatientOrderLog != null)) {
                this.tablePatientOrderLog.InitVars();
            }
        }

        private void InitClass() {
            this.DataSetName = "dsPatientOrderLog";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/dsPatientOrderLog.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            this.tablePatient = new PatientDataTable();
            base.Tables.Add(this.tablePatient);
            this.tablePatientOrderLog = new PatientOrderLogDataTable();
            base.Tables.Add(this.tablePatientOrderLog);
        }

        public partial class PatientDataTable : TypedTableBase<PatientRow> {
            private DataColumn columnpatId;

            private DataColumn columnFirstName;

            private DataColumn columnLastName;

            private DataColumn columnRoom;

            private DataColumn columnPackState;

            public PatientDataTable() {
                this.TableName = "Patient";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn patIdColumn {
                get { return this.columnpatId; }
            }

            public DataColumn FirstNameColumn {
                get { return this.columnFirstName; }
            }

            public DataColumn LastNameColumn {
                get { return this.columnLastName; }
            }

            public DataColumn RoomColumn {
                get { return this.columnRoom; }
            }

            public DataColumn PackStateColumn {
                get { return this.columnPackState; }
            }

            public void AddPatientRow(PatientRow row) {
                this.Rows.Add(row);
            }

            public PatientRow NewPatientRow() {
                return ((PatientRow)(this.NewRow()));
            }

            public override DataTable Clone() {
                PatientDataTable cln = ((PatientDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new PatientDataTable();
            }

            internal void InitVars() {
                this.columnpatId = base.Columns["patId"];
                this.columnFirstName = base.Columns["FirstName"];
                this.columnLastName = base.Columns["LastName"];
                this.columnRoom = base.Columns["Room"];
                this.columnPackState = base.Columns["PackState"];
            }

            private void InitClass() {
                this.columnpatId = new DataColumn("patId", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnpatId);
                this.columnFirstName = new DataColumn("FirstName", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnFirstName);
                this.columnLastName = new DataColumn("LastName", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLastName);
                this.columnRoom = new DataColumn("Room", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnRoom);
                this.columnPackState = new DataColumn("PackState", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnPackState);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new PatientRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(PatientRow);
            }
        }

        public partial class PatientOrderLogDataTable : TypedTableBase<PatientOrderLogRow> {
            private DataColumn columnPATIENT_ID;

            private DataColumn columnLog_ID;

            private DataColumn columnEventDate;

            public PatientOrderLogDataTable() {
                this.TableName = "PatientOrderLog";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn PATIENT_IDColumn {
                get { return this.columnPATIENT_ID; }
            }

            public DataColumn Log_IDColumn {
                get { return this.columnLog_ID; }
            }

            public DataColumn EventDateColumn {
                get { return this.columnEventDate; }
            }

            public void AddPatientOrderLogRow(PatientOrderLogRow row) {
                this.Rows.Add(row);
            }

            public PatientOrderLogRow NewPatientOrderLogRow() {
                return ((PatientOrderLogRow)(this.NewRow()));
            }

            public override DataTable Clone() {
                PatientOrderLogDataTable cln = ((PatientOrderLogDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new PatientOrderLogDataTable();
            }

            internal void InitVars() {
                this.columnPATIENT_ID = base.Columns["PATIENT_ID"];
                this.columnLog_ID = base.Columns["Log_ID"];
                this.columnEventDate = base.Columns["EventDate"];
            }

            private void InitClass() {
                this.columnPATIENT_ID = new DataColumn("PATIENT_ID", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnPATIENT_ID);
                this.columnLog_ID = new DataColumn("Log_ID", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLog_ID);
                this.columnEventDate = new DataColumn("EventDate", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnEventDate);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new PatientOrderLogRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(PatientOrderLogRow);
            }
        }

        public partial class PatientRow : DataRow {

            private PatientDataTable tablePatient;

            internal PatientRow(DataRowBuilder rb) :
                    base(rb) {
                this.tablePatient = ((PatientDataTable)(this.Table));
            }

            public string patId {
                get {
                    try {
                        return ((string)(this[this.tablePatient.patIdColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'patId\' in table \'Patient\' is DBNull.", e);
                    }
                }
                set { this[this.tablePatient.patIdColumn] = value; }
            }

            public string FirstName {
                get {
                    try {
                        return ((string)(this[this.tablePatient.FirstNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FirstName\' in table \'Patient\' is DBNull.", e);
                    }
                }
                set { this[this.tablePatient.FirstNameColumn] = value; }
            }

            public string LastName {
                get {
                    try {
                        return ((string)(this[this.tablePatient.LastNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'LastName\' in table \'Patient\' is DBNull.", e);
                    }
                }
                set { this[this.tablePatient.LastNameColumn] = value; }
            }

            public string Room {
                get {
                    try {
                        return ((string)(this[this.tablePatient.RoomColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Room\' in table \'Patient\' is DBNull.", e);
                    }
                }
                set { this[this.tablePatient.RoomColumn] = value; }
            }

            public string PackState {
                get {
                    try {
                        return ((string)(this[this.tablePatient.PackStateColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PackState\' in table \'Patient\' is DBNull.", e);
                    }
                }
                set { this[this.tablePatient.PackStateColumn] = value; }
            }
        }

        public partial class PatientOrderLogRow : DataRow {

            private PatientOrderLogDataTable tablePatientOrderLog;

            internal PatientOrderLogRow(DataRowBuilder rb) :
                    base(rb) {
                this.tablePatientOrderLog = ((PatientOrderLogDataTable)(this.Table));
            }

            public string PATIENT_ID {
                get {
                    try {
                        return ((string)(this[this.tablePatientOrderLog.PATIENT_IDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PATIENT_ID\' in table \'PatientOrderLog\' is DBNull.", e);
                    }
                }
                set { this[this.tablePatientOrderLog.PATIENT_IDColumn] = value; }
            }

            public string Log_ID {
                get {
                    try {
                        return ((string)(this[this.tablePatientOrderLog.Log_IDColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Log_ID\' in table \'PatientOrderLog\' is DBNull.", e);
                    }
                }
                set { this[this.tablePatientOrderLog.Log_IDColumn] = value; }
            }

            public string EventDate {
                get {
                    try {
                        return ((string)(this[this.tablePatientOrderLog.EventDateColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'EventDate\' in table \'PatientOrderLog\' is DBNull.", e);
                    }
                }
                set { this[this.tablePatientOrderLog.EventDateColumn] = value; }
            }
        }
    }
}
