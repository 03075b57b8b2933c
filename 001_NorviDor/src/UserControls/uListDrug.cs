using System.Collections.Generic;
using System.Windows.Forms;
using NorviDor.Models;

namespace NorviDor.UserControls
{
    /// <summary>
    /// The drugs of the drug file, in the shape of uListUser. The list comes from
    /// Drug.FindAllDrugData; code, name, generic name and supplier are edited in the grid and each
    /// edit is saved through Drug.SmartSave. New adds an empty row that is created on its first
    /// edit. A drug still prescribed is not deleted.
    /// </summary>
    public partial class uListDrug : uListEditor<DrugData>
    {
        public uListDrug()
            : base("Drug", "Name", "drugs",
                Column("CODE", "Code", 100, 255),
                Column("NAME", "Name", 250, 250),
                Column("GENNAME", "Generic Name", 250, 255),
                Column("SUPPLIER", "Supplier", 150, 255),
                Column("PACK_SIZE", "Pack Size", 80, 0, typeof(int)),
                Column("SHELF_LIFE", "Shelf Life", 80, 0, typeof(int)))
        {
            ListAll();
        }

        protected override IEnumerable<DrugData> FindAll()
        {
            return Drug.FindAllDrugData();
        }

        /// <summary>
        /// Finds drugs whose name, generic name or code contains the text.
        /// </summary>
        protected override IEnumerable<DrugData> Find(string text)
        {
            return Drug.FindByName(string.Format("%{0}%", text));
        }

        protected override object[] Values(DrugData d)
        {
            return new object[] { d.Id, d.Code, d.Name, d.Genname, d.Supplier, d.PackSize, d.ShelfLife };
        }

        protected override void SaveRow(DataGridViewRow row, int id)
        {
            // A new drug is one of the drugs fmAddDrug's search lists, as its own new drugs are.
            Drug d = id == 0 ? new Drug { Status = Consts.FRED_DATA } : Drug.FindById(id);
            d.Code = CellText(row, "CODE");
            d.Name = CellText(row, "NAME");
            d.Genname = CellText(row, "GENNAME");
            d.Supplier = CellText(row, "SUPPLIER");
            row.Cells[cl_ID.Index].Value = d.SmartSave();
            EventUtils.Add(d.Name, Consts.CATEGORY_DRUG, id == 0 ? Consts.ACT_ADD : Consts.ACT_UPDATE);
        }

        protected override bool DeleteRecord(int id)
        {
            Drug d = Drug.FindById(id);
            if (Prescription.FindByDrugCode(d.Code).Length > 0)
            {
                MessageBox.Show(string.Format("{0} is prescribed and cannot be deleted.", d.Name),
                    "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            d.Delete();
            EventUtils.Add(d.Name, Consts.CATEGORY_DRUG, Consts.ACT_DELETE);
            return true;
        }
    }
}
