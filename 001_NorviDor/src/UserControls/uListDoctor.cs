/*
 * Adapts uListEditor to Doctor records: the base class drives the grid, and these overrides supply
 * the listing, the search by name, the row values, saving and deleting. Every save also reloads
 * the main form's patient listing.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using NorviDor.Models;

namespace NorviDor.UserControls
{
    /// <summary>
    /// The doctors, in the shape of uListUser. Rows are edited in the grid and each edit is saved
    /// through Doctor.SmartSave; New adds an empty row that is created on its first edit. A doctor
    /// who still has patients is not deleted.
    /// </summary>
    public partial class uListDoctor : uListEditor<Doctor>
    {
        /// <summary>
        /// The main form, used only to reload its patient listing after a save.
        /// </summary>
        fmPPP _fm;

        /// <summary>
        /// Nothing is loaded here; the grid stays empty until ListAllDoctors is called.
        /// </summary>
        public uListDoctor(fmPPP fm)
            : base("Doctor", "Name", "doctors",
                Column("LASTNAME", "Last Name", 150, 255),
                Column("FIRSTNAME", "First Name", 150, 255),
                Column("PHONE", "Phone", 100, 255),
                Column("MOBILE", "Mobile", 100, 255),
                Column("ADDRESS", "Address", 250, 255),
                Column("EXTERNAL_CODE", "External Code", 100, 255))
        {
            _fm = fm;
        }

        public void ListAllDoctors()
        {
            ListAll();
        }

        protected override IEnumerable<Doctor> FindAll()
        {
            return Doctor.FindAll();
        }

        protected override IEnumerable<Doctor> Find(string name)
        {
            return Doctor.FindByFirstNameOrLastName(name);
        }

        protected override object[] Values(Doctor d)
        {
            // The Id comes first, then values in the same order as the columns given to the base
            // constructor.
            return new object[] { d.Id, d.Lastname, d.Firstname, d.Phone, d.Mobile, d.Address, d.ExternalCode };
        }

        protected override void SaveRow(DataGridViewRow row, int id)
        {
            // An id of 0 marks a row not yet saved, so a new Doctor is made instead of looked up.
            Doctor d = id == 0 ? new Doctor() : Doctor.FindByID(id);
            d.Lastname = CellText(row, "LASTNAME");
            d.Firstname = CellText(row, "FIRSTNAME");
            d.Phone = CellText(row, "PHONE");
            d.Mobile = CellText(row, "MOBILE");
            d.Address = CellText(row, "ADDRESS");
            d.ExternalCode = CellText(row, "EXTERNAL_CODE");
            // The value SmartSave returns is kept in the row's ID cell, so the row carries the
            // saved record's id.
            row.Cells[cl_ID.Index].Value = d.SmartSave();
            EventUtils.Add(d.ToString(), Consts.CATEGORY_DOCTOR, id == 0 ? Consts.ACT_ADD : Consts.ACT_UPDATE);
            _fm.RefreshPatientListing();
        }

        protected override bool DeleteRecord(int id)
        {
            Doctor d = Doctor.FindByID(id);
            if (d != null)
            {
                // A doctor with any patient is refused and false is returned; true is returned
                // otherwise, also when no doctor has this id and nothing is deleted.
                if (Patient.FindByDoctor(d).Length > 0)
                {
                    MessageBox.Show(string.Format("{0} has patients and cannot be deleted.", d),
                        "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
                d.Delete();
                EventUtils.Add(d.ToString(), Consts.CATEGORY_DOCTOR, Consts.ACT_DELETE);
            }
            return true;
        }
    }
}
