// Typed DataSet dsMedProfile, written by hand in the style of the designer-generated code from
// its callers. Typed members exist only where the code uses them typed (uDrugUsageReport,
// uReportInfo); every other table and column is a plain DataColumn reached by name. The XML of
// this DataSet is stored in pmp.pmpxml (GetXml) and read back (ReadXml), so the DataSetName,
// namespace, table and column names must stay as they are.
#pragma warning disable 1591

namespace NorviDor {
    using System;
    using System.ComponentModel;
    using System.Data;

    [DesignerCategory("code")]
    [ToolboxItem(true)]
    [System.Xml.Serialization.XmlRoot("dsMedProfile")]
    public partial class dsMedProfile : DataSet {

        private PatientDataTable tablePatient;

        private MedProfileDataTable tableMedProfile;

        private DrugGroupUsageDataTable tableDrugGroupUsage;

        private SchemaSerializationMode _schemaSerializationMode = SchemaSerializationMode.IncludeSchema;

        public dsMedProfile() {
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
        public MedProfileDataTable MedProfile {
            get { return this.tableMedProfile; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DrugGroupUsageDataTable DrugGroupUsage {
            get { return this.tableDrugGroupUsage; }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override SchemaSerializationMode SchemaSerializationMode {
            get { return this._schemaSerializationMode; }
            set { this._schemaSerializationMode = value; }
        }

        public override DataSet Clone() {
            dsMedProfile cln = ((dsMedProfile)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }

        internal void InitVars() {
            this.tablePatient = ((PatientDataTable)(base.Tables["Patient"]));
            if ((this.tablePatient != null)) {
                this.tablePatient.InitVars();
            }
            this.tableMedProfile = ((MedProfileDataTable)(base.Tables["MedProfile"]));
            if ((this.tableMedProfile != null)) {
                this.tableMedProfile.InitVars();
            }
            this.tableDrugGroupUsage = ((DrugGroupUsageDataTable)(base.Tables["DrugGroupUsage"]));
            if ((this.tableDrugGroupUsage != null)) {
                this.tableDrugGroupUsage.InitVars();
            }
        }

        private void InitClass() {
            this.DataSetName = "dsMedProfile";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/dsMedProfile.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            this.tablePatient = new PatientDataTable();
            base.Tables.Add(this.tablePatient);
            this.tableMedProfile = new MedProfileDataTable();
            base.Tables.Add(this.tableMedProfile);
            this.tableDrugGroupUsage = new DrugGroupUsageDataTable();
            base.Tables.Add(this.tableDrugGroupUsage);

            DataTable table = new DataTable("MRSMed");
            AddColumns(table, typeof(string), "PatId", "FoilId");
            AddColumns(table, typeof(int), "RowId");
            AddColumns(table, typeof(string), "FoilName", "DrugCode", "DrugName", "AltName", "Marking", "Shape", "Colour",
                "direction", "dosetime", "dosage", "dDose", "Route");
            AddColumns(table, typeof(DateTime), "StartDate", "EndDate");
            AddColumns(table, typeof(string), Numbered("SlotLabel", 1, 8));
            AddColumns(table, typeof(string), Numbered("timeslot", 1, 8));
            AddColumns(table, typeof(string), "packtype", "s8", "sinemet", "warfarin", "insulin", "DoNotCrush");
            AddColumns(table, typeof(byte[]), "DrugPhoto");
            AddColumns(table, typeof(bool), "hasPhoto");
            AddColumns(table, typeof(string), "FontColor", "FontRed", "FontGreen", "FontBlue");
            AddColumns(table, typeof(string), Numbered("d", 1, 31));
            base.Tables.Add(table);

            table = new DataTable("DrugPhoto");
            AddColumns(table, typeof(string), "PatId", "FoilId", "DrugCode", "DrugName", "AltName");
            AddColumns(table, typeof(byte[]), "DrugPhoto");
            base.Tables.Add(table);

            table = new DataTable("adminDates");
            AddColumns(table, typeof(string), "PatId");
            AddColumns(table, typeof(DateTime), Numbered("d", 1, 35));
            base.Tables.Add(table);

            table = new DataTable("TableMAR");
            AddColumns(table, typeof(string), "PatientID", "Table", "FirstName", "LastName", "PackType");
            AddColumns(table, typeof(string), Numbered("Heading", 1, 8));
            AddColumns(table, typeof(string), Numbered("Timeslot", 1, 8));
            base.Tables.Add(table);

            table = new DataTable("Foil");
            AddColumns(table, typeof(string), "PatId", "FoilId", "FoilName", "currWeek", "PackLabel");
            AddColumns(table, typeof(string), Numbered("Heading", 1, 4));
            AddColumns(table, typeof(string), Numbered("Meds", 1, 4));
            AddColumns(table, typeof(DateTime), "PackStartDate", "PackExpiryDate");
            for (int day = 1; day <= 7; day++) {
                AddColumns(table, typeof(string), Numbered("Bubble" + day, 1, 4));
            }
            base.Tables.Add(table);

            table = new DataTable("SpakWeekLabel");
            AddColumns(table, typeof(string), "PatId", "currWeek");
            AddColumns(table, typeof(string), Numbered("day", 1, 7));
            AddColumns(table, typeof(string), Numbered("weekday", 1, 7));
            base.Tables.Add(table);

            table = new DataTable("VirtualPillBox");
            AddColumns(table, typeof(string), "FacilityName", "Blue", "Red", "PatientName", "Medication", "PatientId",
                "FullName", "DrugCode", "CurrBalance", "WeeklyUsage", "NewScriptNeeded", "RepeatsLeft", "History",
                "BalanceId", "Foil", "PrescriptionId", "TotalPacked", "PackedToday", "DrugName", "AltName",
                "PackStartDate", "Forecast1", "Forecast2", "Forecast3", "Forecast4", "ImportSource");
            base.Tables.Add(table);
        }

        internal static void AddColumns(DataTable table, Type type, params string[] names) {
            foreach (string name in names) {
                table.Columns.Add(new DataColumn(name, type, null, MappingType.Element));
            }
        }

        internal static string[] Numbered(string prefix, int first, int last) {
            string[] names = new string[last - first + 1];
            for (int i = first; i <= last; i++) {
                names[i - first] = prefix + i;
            }
            return names;
        }

        public partial class PatientDataTable : TypedTableBase<PatientRow> {

            private DataColumn columnPatId;

            private DataColumn columnFirstName;

            private DataColumn columnLastName;

            private DataColumn columnFullName;

            private DataColumn columnFacilityName;

            public PatientDataTable() {
                this.TableName = "Patient";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn PatIdColumn {
                get { return this.columnPatId; }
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

            public DataColumn FacilityNameColumn {
                get { return this.columnFacilityName; }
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
                this.columnPatId = base.Columns["PatId"];
                this.columnFirstName = base.Columns["FirstName"];
                this.columnLastName = base.Columns["LastName"];
                this.columnFullName = base.Columns["FullName"];
                this.columnFacilityName = base.Columns["FacilityName"];
            }

            private void InitClass() {
                this.columnPatId = new DataColumn("PatId", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnPatId);
                this.columnFirstName = new DataColumn("FirstName", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnFirstName);
                this.columnLastName = new DataColumn("LastName", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnLastName);
                this.columnFullName = new DataColumn("FullName", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnFullName);
                AddColumns(this, typeof(string), "SortField");
                this.columnFacilityName = new DataColumn("FacilityName", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnFacilityName);
                AddColumns(this, typeof(string), "FacilityAddress", "FacilityPhone", "FacilityFax", "Address", "Allergies",
                    "RoomNo");
                AddColumns(this, typeof(DateTime), "DOB");
                AddColumns(this, typeof(string), "DoctorName", "DoctorPhone", "DoctorMobile", "DoctorAddress", "PhoneNum");
                AddColumns(this, typeof(byte[]), "PatientPhoto");
                AddColumns(this, typeof(string), "PharmName", "PharmAddress", "PharmPhone");
                AddColumns(this, typeof(DateTime), "PrintDate", "StartDate", "ExpiryDate");
                AddColumns(this, typeof(string), "Diagnosis", "Gender", "MedicareNum", "ConcessionNum", "DiabeticNum",
                    "RepatNum", "SafetyNetNum", "Notes");
                AddColumns(this, typeof(DateTime), "PhotoTakenDate");
                AddColumns(this, typeof(string), "additionalNote", "AdverseReactions", "CarerName", "CarerPhone",
                    "HideDoctorSignature");
                AddColumns(this, typeof(DateTime), "LastMedChange");
                AddColumns(this, typeof(bool), "hasPhoto");
                AddColumns(this, typeof(string), "PrintNursesNameInititalTable");
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new PatientRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(PatientRow);
            }
        }

        public partial class MedProfileDataTable : TypedTableBase<MedProfileRow> {

            private DataColumn columnPatId;

            private DataColumn columnFoilId;

            private DataColumn columnRowId;

            private DataColumn columnDrugCode;

            private DataColumn columnDrugName;

            private DataColumn columnAltName;

            private DataColumn columnDirection;

            private DataColumn columnGroupName;

            private DataColumn columnStartDate;

            public MedProfileDataTable() {
                this.TableName = "MedProfile";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn PatIdColumn {
                get { return this.columnPatId; }
            }

            public DataColumn FoilIdColumn {
                get { return this.columnFoilId; }
            }

            public DataColumn RowIdColumn {
                get { return this.columnRowId; }
            }

            public DataColumn DrugCodeColumn {
                get { return this.columnDrugCode; }
            }

            public DataColumn DrugNameColumn {
                get { return this.columnDrugName; }
            }

            public DataColumn AltNameColumn {
                get { return this.columnAltName; }
            }

            public DataColumn DirectionColumn {
                get { return this.columnDirection; }
            }

            public DataColumn GroupNameColumn {
                get { return this.columnGroupName; }
            }

            public DataColumn StartDateColumn {
                get { return this.columnStartDate; }
            }

            public void AddMedProfileRow(MedProfileRow row) {
                this.Rows.Add(row);
            }

            public MedProfileRow NewMedProfileRow() {
                return ((MedProfileRow)(this.NewRow()));
            }

            public override DataTable Clone() {
                MedProfileDataTable cln = ((MedProfileDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new MedProfileDataTable();
            }

            internal void InitVars() {
                this.columnPatId = base.Columns["PatId"];
                this.columnFoilId = base.Columns["FoilId"];
                this.columnRowId = base.Columns["RowId"];
                this.columnDrugCode = base.Columns["DrugCode"];
                this.columnDrugName = base.Columns["DrugName"];
                this.columnAltName = base.Columns["AltName"];
                this.columnDirection = base.Columns["Direction"];
                this.columnGroupName = base.Columns["GroupName"];
                this.columnStartDate = base.Columns["StartDate"];
            }

            private void InitClass() {
                this.columnPatId = new DataColumn("PatId", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnPatId);
                this.columnFoilId = new DataColumn("FoilId", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnFoilId);
                this.columnRowId = new DataColumn("RowId", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnRowId);
                AddColumns(this, typeof(string), "FoilName");
                this.columnDrugCode = new DataColumn("DrugCode", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnDrugCode);
                this.columnDrugName = new DataColumn("DrugName", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnDrugName);
                this.columnAltName = new DataColumn("AltName", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnAltName);
                AddColumns(this, typeof(string), "Marking", "Shape", "Colour");
                AddColumns(this, typeof(string), Numbered("timeslot", 1, 8));
                AddColumns(this, typeof(string), Numbered("dz", 1, 8));
                AddColumns(this, typeof(string), Numbered("SlotLabel", 1, 8));
                this.columnDirection = new DataColumn("Direction", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnDirection);
                AddColumns(this, typeof(string), "packtype", "PackTypeOrder", "SortOrder");
                this.columnGroupName = new DataColumn("GroupName", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnGroupName);
                AddColumns(this, typeof(string), "indications", "AdverseReactions");
                AddColumns(this, typeof(byte[]), "DrugPhoto");
                AddColumns(this, typeof(bool), "hasPhoto");
                this.columnStartDate = new DataColumn("StartDate", typeof(DateTime), null, MappingType.Element);
                base.Columns.Add(this.columnStartDate);
                AddColumns(this, typeof(DateTime), "EndDate");
                AddColumns(this, typeof(string), "DoNotCrush", "FontColor", "FontRed", "FontGreen", "FontBlue", "Route",
                    "altbrands", "prescriber", "s8", "Frequency", "OtherMedName", "SmartFoil", "timeslotorder", "pmp_num");
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new MedProfileRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(MedProfileRow);
            }
        }

        public partial class DrugGroupUsageDataTable : TypedTableBase<DrugGroupUsageRow> {

            private DataColumn columnGroupName;

            private DataColumn columnTotal;

            public DrugGroupUsageDataTable() {
                this.TableName = "DrugGroupUsage";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public DataColumn GroupNameColumn {
                get { return this.columnGroupName; }
            }

            public DataColumn TotalColumn {
                get { return this.columnTotal; }
            }

            public void AddDrugGroupUsageRow(DrugGroupUsageRow row) {
                this.Rows.Add(row);
            }

            public DrugGroupUsageRow NewDrugGroupUsageRow() {
                return ((DrugGroupUsageRow)(this.NewRow()));
            }

            public override DataTable Clone() {
                DrugGroupUsageDataTable cln = ((DrugGroupUsageDataTable)(base.Clone()));
                cln.InitVars();
                return cln;
            }

            protected override DataTable CreateInstance() {
                return new DrugGroupUsageDataTable();
            }

            internal void InitVars() {
                this.columnGroupName = base.Columns["GroupName"];
                this.columnTotal = base.Columns["Total"];
            }

            private void InitClass() {
                this.columnGroupName = new DataColumn("GroupName", typeof(string), null, MappingType.Element);
                base.Columns.Add(this.columnGroupName);
                this.columnTotal = new DataColumn("Total", typeof(int), null, MappingType.Element);
                base.Columns.Add(this.columnTotal);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new DrugGroupUsageRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(DrugGroupUsageRow);
            }
        }

        public partial class PatientRow : DataRow {

            private PatientDataTable tablePatient;

            internal PatientRow(DataRowBuilder rb) :
                    base(rb) {
                this.tablePatient = ((PatientDataTable)(this.Table));
            }

            public string PatId {
                get {
                    try {
                        return ((string)(this[this.tablePatient.PatIdColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PatId\' in table \'Patient\' is DBNull.", e);
                    }
                }
                set { this[this.tablePatient.PatIdColumn] = value; }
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

            public string FullName {
                get {
                    try {
                        return ((string)(this[this.tablePatient.FullNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FullName\' in table \'Patient\' is DBNull.", e);
                    }
                }
                set { this[this.tablePatient.FullNameColumn] = value; }
            }

            public string FacilityName {
                get {
                    try {
                        return ((string)(this[this.tablePatient.FacilityNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FacilityName\' in table \'Patient\' is DBNull.", e);
                    }
                }
                set { this[this.tablePatient.FacilityNameColumn] = value; }
            }
        }

        public partial class MedProfileRow : DataRow {

            private MedProfileDataTable tableMedProfile;

            internal MedProfileRow(DataRowBuilder rb) :
                    base(rb) {
                this.tableMedProfile = ((MedProfileDataTable)(this.Table));
            }

            public string PatId {
                get {
                    try {
                        return ((string)(this[this.tableMedProfile.PatIdColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'PatId\' in table \'MedProfile\' is DBNull.", e);
                    }
                }
                set { this[this.tableMedProfile.PatIdColumn] = value; }
            }

            public string FoilId {
                get {
                    try {
                        return ((string)(this[this.tableMedProfile.FoilIdColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'FoilId\' in table \'MedProfile\' is DBNull.", e);
                    }
                }
                set { this[this.tableMedProfile.FoilIdColumn] = value; }
            }

            public int RowId {
                get {
                    try {
                        return ((int)(this[this.tableMedProfile.RowIdColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'RowId\' in table \'MedProfile\' is DBNull.", e);
                    }
                }
                set { this[this.tableMedProfile.RowIdColumn] = value; }
            }

            public string DrugCode {
                get {
                    try {
                        return ((string)(this[this.tableMedProfile.DrugCodeColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DrugCode\' in table \'MedProfile\' is DBNull.", e);
                    }
                }
                set { this[this.tableMedProfile.DrugCodeColumn] = value; }
            }

            public string DrugName {
                get {
                    try {
                        return ((string)(this[this.tableMedProfile.DrugNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'DrugName\' in table \'MedProfile\' is DBNull.", e);
                    }
                }
                set { this[this.tableMedProfile.DrugNameColumn] = value; }
            }

            public string AltName {
                get {
                    try {
                        return ((string)(this[this.tableMedProfile.AltNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'AltName\' in table \'MedProfile\' is DBNull.", e);
                    }
                }
                set { this[this.tableMedProfile.AltNameColumn] = value; }
            }

            public string Direction {
                get {
                    try {
                        return ((string)(this[this.tableMedProfile.DirectionColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Direction\' in table \'MedProfile\' is DBNull.", e);
                    }
                }
                set { this[this.tableMedProfile.DirectionColumn] = value; }
            }

            public string GroupName {
                get {
                    try {
                        return ((string)(this[this.tableMedProfile.GroupNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'GroupName\' in table \'MedProfile\' is DBNull.", e);
                    }
                }
                set { this[this.tableMedProfile.GroupNameColumn] = value; }
            }

            public DateTime StartDate {
                get {
                    try {
                        return ((DateTime)(this[this.tableMedProfile.StartDateColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'StartDate\' in table \'MedProfile\' is DBNull.", e);
                    }
                }
                set { this[this.tableMedProfile.StartDateColumn] = value; }
            }
        }

        public partial class DrugGroupUsageRow : DataRow {

            private DrugGroupUsageDataTable tableDrugGroupUsage;

            internal DrugGroupUsageRow(DataRowBuilder rb) :
                    base(rb) {
                this.tableDrugGroupUsage = ((DrugGroupUsageDataTable)(this.Table));
            }

            public string GroupName {
                get {
                    try {
                        return ((string)(this[this.tableDrugGroupUsage.GroupNameColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'GroupName\' in table \'DrugGroupUsage\' is DBNull.", e);
                    }
                }
                set { this[this.tableDrugGroupUsage.GroupNameColumn] = value; }
            }

            public int Total {
                get {
                    try {
                        return ((int)(this[this.tableDrugGroupUsage.TotalColumn]));
                    }
                    catch (InvalidCastException e) {
                        throw new StrongTypingException("The value for column \'Total\' in table \'DrugGroupUsage\' is DBNull.", e);
                    }
                }
                set { this[this.tableDrugGroupUsage.TotalColumn] = value; }
            }
        }
    }
}
