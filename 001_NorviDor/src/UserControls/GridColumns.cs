using System.Windows.Forms;

namespace NorviDor.UserControls
{
    /// <summary>
    /// The columns of the report screens' grids.
    /// </summary>
    internal static class GridColumns
    {
        /// <summary>A text column bound to the property and named after it.</summary>
        internal static DataGridViewTextBoxColumn Text(string property, string header)
        {
            return new DataGridViewTextBoxColumn { DataPropertyName = property, HeaderText = header, Name = property };
        }
    }
}
