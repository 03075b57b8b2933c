// Typed DataSet dsPackingDispensed, written by hand in the style of the designer-generated code
// from its callers (uReportInfo, OrderPDFFile, fmPreview). The code uses only NewDATFileRow and
// NewDATLinesRow typed; every column, and the Prescription table, is reached by name. The table
// names DATFile and DATLines double as mail-merge group names.
#pragma warning disable 1591

namespace NorviDor {
    using System;
    using System.ComponentModel;
    using System.Data;

    [DesignerCategory("code")]
    [ToolboxItem(true)]
    [System.Xml.Serialization.XmlRoot("dsPackingDispensed")]
    public partial class dsPackingDispensed : DataSet {

        private DATFileDataTable tableDATFile;

        private DATLinesDataTable tableDATLines;

        private SchemaSerializationMode _schemaSerializationMode = SchemaSerializationMode.IncludeSchema;

        public dsPackingDispensed() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DATFileDataTable DATFile {
            get { return this.tableDATFile; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public DATLinesDataTable DATLines {
            get { return this.tableDATLines; }
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override SchemaSerializationMode SchemaSerializationMode {
            get { return this._schemaSerializationMode; }
            set { this._schemaSerializationMode = value; }
        }

        public override DataSet Clone() {
            dsPackingDispensed cln = ((dsPackingDispensed)(base.Clone()));
            cln.InitVars();
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }

        internal void InitVars() {
            this.tableDATFile = ((DATFileDataTable)(base.Tables["DATFile"]));
            this.tableDATLines = ((DATLinesDataTable)(base.Tables["DATLines"]));
        }

        private void InitClass() {
            this.DataSetName = "dsPackingDispensed";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/dsPackingDispensed.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            this.tableDATFile = new DATFileDataTable();
            base.Tables.Add(this.tableDATFile);
            this.tableDATLines = new DATLinesDataTable();
            base.Tables.Add(this.tableDATLines);
            DataTable tablePrescription = new DataTable("Prescription");
            foreach (string column in new string[] {
                    "PatId", "FirstName", "LastName", "Allergies", "DoctorName", "DoctorPhone", "Address",
                    "FacilityName", "DrugName", "Direction", "PackingInstructions", "AltName", "CarerName",
                    "CarerPhone", "ScriptNum", "QtyDisp", "BatchNum", "FoilLabel" }) {
                tablePrescription.Columns.Add(new DataColumn(column, typeof(string), null, MappingType.Element));
            }
            tablePrescription.Columns.Add(new DataColumn("DateDisp", typeof(DateTime), null, MappingType.Element));
            tablePrescription.Columns.Add(new DataColumn("DateExpiry", typeof(DateTime), null, MappingType.Element));
            base.Tables.Add(tablePrescription);
        }

        public partial class DATFileDataTable : TypedTableBase<DATFileRow> {

            public DATFileDataTable() {
                this.TableName = "DATFile";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public void AddDATFileRow(DATFileRow row) {
                this.Rows.Add(row);
            }

            public DATFileRow NewDATFileRow() {
                return ((DATFileRow)(this.NewRow()));
            }

            protected override DataTable CreateInstance() {
                return new DATFileDataTable();
            }

            private void InitClass() {
                foreach (string column in new string[] {
                        "BatchNumber", "PharmacyName", "FacilityName", "Ward", "TrayNum", "PurchaseOrder", "BrandName" }) {
                    base.Columns.Add(new DataColumn(column, typeof(string), null, MappingType.Element));
                }
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new DATFileRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(DATFileRow);
            }
        }

        public partial class DATLinesDataTable : TypedTableBase<DATLinesRow> {

            public DATLinesDataTable() {
                this.TableName = "DATLines";
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }

            public void AddDATLinesRow(DATLinesRow row) {
                this.Rows.Add(row);
            }

            public DATLinesRow NewDATLinesRow() {
                return ((DATLinesRow)(this.NewRow()));
            }

            protected override DataTable CreateInstance() {
                return new DATLinesDataTable();
            }

            private void InitClass() {
                foreach (string column in new string[] { "BatchNumber", "FirstName", "LastName" }) {
                    base.Columns.Add(new DataColumn(column, typeof(string), null, MappingType.Element));
                }
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder) {
                return new DATLinesRow(builder);
            }

            protected override Type GetRowType() {
                return typeof(DATLinesRow);
            }
        }

        public partial class DATFileRow : DataRow {

            internal DATFileRow(DataRowBuilder rb) :
                    base(rb) {
            }
        }

        public partial class DATLinesRow : DataRow {

            internal DATLinesRow(DataRowBuilder rb) :
                    base(rb) {
            }
        }
    }
}
