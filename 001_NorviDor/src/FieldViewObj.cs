/*
 * Holds one field's view settings: name, display text, width and visibility, read from a DataRow
 * through the Utils converters.
 */
using System.Data;

namespace NorviDor
{
    class FieldViewObj
    {
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string display;

        public string Display
        {
            get { return display; }
            set { display = value; }
        }
        private int width;

        public int Width
        {
            get { return width; }
            set { width = value; }
        }
        private bool visible;

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        /// <summary>
        /// Reads the four columns by name. A row lacking any of these columns makes the DataRow
        /// indexer throw.
        /// </summary>
        public FieldViewObj(DataRow r)
        {
            name = Utils.ToZ(r["FieldName"]);
            display = Utils.ToZ(r["DisplayName"]);
            width = Utils.ToI(r["FieldWidth"]);
            visible = Utils.ToBool(r["FieldVisible"]);
        }
    }
}
