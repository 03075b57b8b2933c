using System.Collections.Generic;
using System.Windows.Forms;
using NorviDor.Models;

namespace NorviDor.UserControls
{
    /// <summary>
    /// The directions a prescription can carry, in the shape of uListUser. Rows are edited in the
    /// grid and each edit is saved through Direction.SmartSave; New adds an empty row that is
    /// created on its first edit.
    /// </summary>
    public partial class uListDirection : uListEditor<Direction>
    {
        public uListDirection()
            : base("Direction", "Code", "directions",
                Column("CODE", "Code", 100, 32),
                Column("INSTRUCTION", "Instruction", 400, 250),
                Column("DESCRIPTION", "Description", 400, 250))
        {
            ListAll();
        }

        protected override IEnumerable<Direction> FindAll()
        {
            return Direction.FindAll();
        }

        protected override IEnumerable<Direction> Find(string code)
        {
            return Direction.FindByCode(code);
        }

        protected override object[] Values(Direction d)
        {
            return new object[] { d.Id, d.Code, d.Instruction, d.Description };
        }

        protected override void SaveRow(DataGridViewRow row, int id)
        {
            Direction d = id == 0 ? new Direction() : Direction.FindById(id);
            d.Code = CellText(row, "CODE");
            d.Instruction = CellText(row, "INSTRUCTION");
            d.Description = CellText(row, "DESCRIPTION");
            row.Cells[cl_ID.Index].Value = d.SmartSave();
            EventUtils.Add(d.Code, Consts.CATEGORY_DIRECTION, id == 0 ? Consts.ACT_ADD : Consts.ACT_UPDATE);
        }

        protected override bool DeleteRecord(int id)
        {
            Direction d = Direction.FindById(id);
            d.Delete();
            EventUtils.Add(d.Code, Consts.CATEGORY_DIRECTION, Consts.ACT_DELETE);
            return true;
        }
    }
}
