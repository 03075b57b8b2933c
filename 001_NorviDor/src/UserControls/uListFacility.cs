using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using NorviDor.Models;

namespace NorviDor.UserControls
{
    /// <summary>
    /// The facilities of the pharmacy, in the shape of uListUser. The list comes from
    /// Facility.FindAllFacilityData; code, name, address and suburb are edited in the grid and each
    /// edit is saved through Facility.SmartSave. New adds an empty row that is created on its first
    /// edit. The packing is chosen from the pack frequencies, shown with Facility's texts for them. A
    /// facility that still has patients is not deleted.
    /// </summary>
    public partial class uListFacility : uListEditor<FacilityData>
    {
        fmPPP _fm;

        /// <summary>The pack frequencies a facility packs in, and Spak (sachets).</summary>
        private static readonly string[] Packings = {
            Consts.P_WEEKLY_UNITDOSE, Consts.P_WEEKLY_MULTIDOSE, Consts.P_MONTHLY_UNITDOSE,
            Consts.R_WEEKLY_UNITDOSE, Consts.R_WEEKLY_MULTIDOSE, Consts.R_MONTHLY_UNITDOSE, Consts.SPAK };

        public uListFacility(fmPPP fm)
            : base("Facility", "Name", "facilities",
                Column("CODE", "Code", 100, 32),
                Column("NAME", "Name", 250, 250),
                Column("ADDRESS", "Address", 250, 250),
                Column("SUBURB", "Suburb", 150, 120),
                PackingColumn())
        {
            _fm = fm;
            ListAll();
        }

        /// <summary>The packing column, bound to FREQ, a choice of the packings' texts.</summary>
        private static DataGridViewComboBoxColumn PackingColumn()
        {
            DataGridViewComboBoxColumn c = new DataGridViewComboBoxColumn();
            c.DataPropertyName = "FREQ";
            c.HeaderText = "Packing";
            c.Name = "cl_FREQ";
            c.Width = 180;
            c.Items.Add("");
            c.Items.AddRange(Packings.Select(Facility._freq).ToArray());
            return c;
        }

        protected override IEnumerable<FacilityData> FindAll()
        {
            return Facility.FindAllFacilityData();
        }

        protected override IEnumerable<FacilityData> Find(string name)
        {
            return Facility.FindAllFacilityData().Where(f => f.Name.IndexOf(name, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        protected override object[] Values(FacilityData f)
        {
            return new object[] { f.ID, f.Code, f.Name, f.Address, f.Suburb, f.Freq };
        }

        protected override void SaveRow(DataGridViewRow row, int id)
        {
            Facility f;
            using (new SessionScope())
            {
                f = id == 0 ? new Facility() : Facility.FindById(id);
                f.Code = CellText(row, "CODE");
                f.Name = CellText(row, "NAME");
                f.Address = CellText(row, "ADDRESS");
                f.Suburb = CellText(row, "SUBURB");
                string packing = Packings.FirstOrDefault(p => Facility._freq(p) == CellText(row, "FREQ"));
                if (packing != null)
                {
                    f.Frequency = packing;
                }
                row.Cells[cl_ID.Index].Value = f.SmartSave();
            }
            EventUtils.Add(f, f.Name, Consts.CATEGORY_FACILITY, id == 0 ? Consts.ACT_ADD : Consts.ACT_UPDATE);
            _fm.RefreshPatientListing();
        }

        protected override bool DeleteRecord(int id)
        {
            Facility f;
            using (new SessionScope())
            {
                f = Facility.FindById(id);
                if (f.Patients.Count > 0)
                {
                    MessageBox.Show(string.Format("{0} has patients and cannot be deleted.", f.Name),
                        "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                f.Delete();
            }
            EventUtils.Add(f, f.Name, Consts.CATEGORY_FACILITY, Consts.ACT_DELETE);
            return true;
        }
    }
}
