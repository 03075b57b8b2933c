using System.Collections.Generic;
using System.Windows.Forms;

namespace NorviDor.UserControls
{
    /// <summary>
    /// The warnings a drug can carry, in the shape of uListUser. Rows are edited in the grid and
    /// each edit is saved through Warning.Save; New adds an empty row that is created on its first
    /// edit.
    /// </summary>
    public partial class uListWarning : uListEditor<Warning>
    {
        public uListWarning()
            : base("Warning", "Code", "warnings",
                Column("CODE", "Code", 100, 32),
                Column("DESCRIPTION", "Description", 600, 250))
        {
            ListAll();
        }

        protected override IEnumerable<Warning> FindAll()
        {
            return Warning.FindAll();
        }

        protected override IEnumerable<Warning> Find(string code)
        {
            return Warning.FindByCode(code);
        }

        protected override object[] Values(Warning w)
        {
            return new object[] { w.Id, w.Code, w.Description };
        }

        protected override void SaveRow(DataGridViewRow row, int id)
        {
            Warning w = id == 0 ? new Warning() : Warning.FindById(id);
            w.Code = CellText(row, "CODE");
            w.Description = CellText(row, "DESCRIPTION");
            w.Save();
            row.Cells[cl_ID.Index].Value = w.Id;
        }

        protected override bool DeleteRecord(int id)
        {
            Warning.FindById(id).Delete();
            return true;
        }
    }
}
