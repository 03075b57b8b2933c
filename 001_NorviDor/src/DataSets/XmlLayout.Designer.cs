// Typed DataSet XmlLayout, written by hand in the style of the designer-generated code from its
// callers: NGraphics (loadLayout, SetMargin, GetMargin) reads layouts\*.xml with ReadXml, reaches
// the tables groupElm, pointElm and shapeElm by name and writes back with WriteXml; the readers
// of the columns are MelriMex GroupObj, PointObj and ShapeObj. The three tables are declared up
// front so that a layout file without one of them still loads. uTorlarixCount's designer creates
// one as a component (DataSetName, SchemaSerializationMode, ISupportInitialize).
#pragma warning disable 1591

namespace NorviDor {
    using System.ComponentModel;
    using System.Data;

    [DesignerCategory("code")]
    [ToolboxItem(true)]
    [System.Xml.Serialization.XmlRoot("XmlLayout")]
    public partial class XmlLayout : DataSet {

        private SchemaSerializationMode _schemaSerializationMode = SchemaSerializationMode.IncludeSchema;

        public XmlLayout() {
            this.BeginInit();
            this.InitClass();
            this.EndInit();
        }

        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override SchemaSerializationMode SchemaSerializationMode {
            get { return this._schemaSerializationMode; }
            set { this._schemaSerializationMode = value; }
        }

        public override DataSet Clone() {
            XmlLayout cln = ((XmlLayout)(base.Clone()));
            cln.SchemaSerializationMode = this.SchemaSerializationMode;
            return cln;
        }

        private void InitClass() {
            this.DataSetName = "XmlLayout";
            this.Prefix = "";
            this.Namespace = "http://tempuri.org/XmlLayout.xsd";
            this.EnforceConstraints = true;
            this.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            AddTable("groupElm", "group_name", "posx", "posy");
            AddTable("pointElm", "point_name", "font_size", "group_name", "posx", "posy", "gapx", "gapy", "colour", "length");
            AddTable("shapeElm", "shape_name", "group_name", "x", "y", "width", "height");
        }

        private void AddTable(string name, params string[] columns) {
            DataTable table = new DataTable(name);
            foreach (string column in columns) {
                table.Columns.Add(new DataColumn(column, typeof(string), null, MappingType.Element));
            }
            base.Tables.Add(table);
        }
    }
}
