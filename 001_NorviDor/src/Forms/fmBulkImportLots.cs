/*
 * Imports the persons of the picked facility and their script drugs through an OleDb connection
 * opened when the form is built. bImportData_Click loads the persons by facility code, AddPatients
 * saves each new one with a doctor, and ImportDrugsFromScripts then reads that patient's recent
 * scripts, finds or creates each local drug and adds one prescription per drug. Without a Lots
 * link the connection is never opened and the import button stays disabled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using Castle.ActiveRecord;
using Syncfusion.Windows.Forms;
using NorviDor.Models;

namespace NorviDor.Forms
{
    /// <summary>
    /// Bulk import of one facility from Lots, in the shape of fmBulkImportFREDPak: every person of
    /// the Lots institution whose LookupCode is the facility's code and who is not imported yet,
    /// with the drugs of their recent scripts. Unlike fmImportFromLots nobody is asked to pick a
    /// drug: a script drug that matches no local drug is created from the Lots drug.
    /// </summary>
    public partial class fmBulkImportLots : MetroForm
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Opened in the constructor only when Lots is linked and disposed on FormClosing;
        /// otherwise it stays null. Every query method uses it, and they are reached only through
        /// the import button, which is enabled only when it is open.
        /// </summary>
        private OleDbConnection lotsconn;

        public fmBulkImportLots()
        {
            InitializeComponent();

            if (fmPPP.userSettings.IsLinkedToLots)
            {
                // LotsUseSQL picks the stored SQL OleDb string; otherwise Jet opens lots.mdb in
                // the configured folder, so a folder X gives Data Source=X\lots.mdb.
                string connstr = fmPPP.userSettings.LotsUseSQL ? fmPPP.userSettings.LotsSQLConnectionStringOleDB
                    : String.Format(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}\lots.mdb", fmPPP.userSettings.LotsDataBaseFolder);
                lotsconn = new OleDbConnection(connstr);
                // Open runs outside any try, so a failure here escapes the constructor.
                lotsconn.Open();
                bImportData.Enabled = true;
            }
            else
            {
                bImportData.Enabled = false;
                MessageBox.Show("You need to configure path to LOTS in Options before you can use this function!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Facilities are listed even without a Lots link, though the import button then stays
            // disabled.
            foreach (FacilityData f in Facility.FindAllFacilityData())
                pFacility.Items.Add(f);
        }

        private void bImportData_Click(object sender, EventArgs e)
        {
            if (pFacility.SelectedIndex == -1)
            {
                MessageBox.Show("You need to select a facility first!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                this.Cursor = Cursors.WaitCursor;
                FacilityData fd = (FacilityData)pFacility.SelectedItem;
                // A facility without a code is passed as an empty string, so the query parameter
                // is never null.
                DataTable persons = LoadPersons(fd.Code ?? string.Empty);
                // No rows means no person's institution has this LookupCode; the return still
                // passes through finally, which restores the cursor.
                if (persons.Rows.Count == 0)
                {
                    MessageBox.Show("Please make sure the facility code exists in Lots!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The form closes only after a full import; any exception goes to the catch below
                // and leaves the form open for another try.
                int count = AddPatients(persons, Facility.FindById(fd.ID));
                MessageBox.Show(string.Format("Data import complete!\n{0} patient(s) imported.", count), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// OleDb binds the ? parameter by position. The left join keeps persons with no default
        /// doctor, whose doctor columns then come back as DBNull.
        /// </summary>
        private DataTable LoadPersons(string facilityCode)
        {
            OleDbCommand cmd = lotsconn.CreateCommand();
            cmd.CommandText = @"select p.PersonID, p.FirstName, p.LastName, p.BirthDate, p.Gender, p.Address, p.Suburb, p.PostCode,
                p.MedicareNo, p.RoomNumber, d.FirstName as DoctorFirstName, d.LastName as DoctorLastName, d.FaxNumber
                from (person p inner join InstitutionNew b on p.InstitutionID = b.InstitutionID)
                left join doctor d on p.DefaultDoctor = d.DoctorID
                where b.LookupCode = ? order by p.FirstName, p.LastName";
            cmd.Parameters.AddWithValue("?", facilityCode);
            DataTable tb = new DataTable("person");
            new OleDbDataAdapter(cmd).Fill(tb);
            cmd.Dispose();
            return tb;
        }

        /// <summary>
        /// Adds the persons not imported yet and their drugs; returns how many were added. As in
        /// fmBulkImportFREDPak, the first error stops the rest and is logged.
        /// </summary>
        private int AddPatients(DataTable persons, Facility facility)
        {
            int count = 0;
            try
            {
                foreach (DataRow row in persons.Rows)
                {
                    // PersonID is stored as FredPatientId and is what the duplicate check below
                    // looks up, so running the import again for a facility adds only persons not
                    // seen before.
                    int pnumber = Utils.ToI(row, "PersonID");
                    string firstname = Utils.ToZ(row, "FirstName").Trim();
                    string lastname = Utils.ToZ(row, "LastName").Trim();
                    if (firstname.Length == 0 || lastname.Length == 0) continue;
                    Patient[] imported = Patient.FindByFredPatientId(pnumber);
                    if (imported != null && imported.Length > 0) continue;

                    Patient p = new Patient();
                    p.FredPatientId = pnumber;
                    p.Firstname = firstname;
                    p.Lastname = lastname;
                    DateTime dob = Utils.ToDT(row, "BirthDate");
                    // A birth date whose year is not above Consts.NULL_YEAR is treated as missing
                    // and leaves Dob unset.
                    if (dob.Year > Consts.NULL_YEAR) p.Dob = dob;
                    p.Address = Utils.ToZ(row, "Address");
                    p.Suburb = Utils.ToZ(row, "Suburb");
                    p.Postcode = Utils.ToZ(row, "PostCode");
                    string gender = Utils.ToZ(row, "Gender");
                    // Only the first letter counts: Male or M gives M, Female or F gives F, and
                    // anything else, lower case included, leaves Gender unset.
                    if (gender.StartsWith("M")) p.Gender = "M";
                    else if (gender.StartsWith("F")) p.Gender = "F";
                    // Allergies and diagnosis each cost one more call against lotsconn for every
                    // person, with LotsUseSQL passed on.
                    p.Allergies = Utils.GetPatientAllergiesFromLots(lotsconn, pnumber, fmPPP.userSettings.LotsUseSQL);
                    p.Diagnosis = Utils.GetPatientDiagnosisFromLots(lotsconn, pnumber, fmPPP.userSettings.LotsUseSQL);
                    p.Status = true;
                    p.Facility = facility;
                    p.LinkedPharmacyDatabase = Consts.LOTS_DATA;
                    p.MedicareNum = Utils.ToZ(row, "MedicareNo");
                    p.Room = Utils.ToZ(row, "RoomNumber");
                    p.SuspendPackingFromDate = Consts.EmptyDate;
                    p.SuspendPackingToDate = Consts.EmptyDate;

                    string drFirstName = Utils.ToZ(row, "DoctorFirstName");
                    string drLastName = Utils.ToZ(row, "DoctorLastName");
                    // A doctor is linked only when some doctor name is present. The first local
                    // doctor with the same first and last name is reused; otherwise one is
                    // created, with the Lots fax number stored as Phone.
                    if (drFirstName.Length > 0 || drLastName.Length > 0)
                    {
                        Doctor[] docs = Doctor.FindByFirstNameAndLastName(drFirstName, drLastName);
                        if (docs != null && docs.Length > 0)
                            p.Doctor = docs[0];
                        else
                        {
                            Doctor d = new Doctor();
                            d.Firstname = drFirstName;
                            d.Lastname = drLastName;
                            d.Phone = Utils.ToZ(row, "FaxNumber");
                            d.SmartSave();
                            p.Doctor = d;
                        }
                    }

                    // The patient must be saved before ImportDrugsFromScripts, which reloads it by
                    // Id inside its own session scope.
                    p.SmartSave();
                    EventUtils.Add(p, p.Fullname, Consts.CATEGORY_PATIENT, Consts.ACT_ADD);
                    count++;

                    ImportDrugsFromScripts(p.Id);
                }
            }
            catch (Exception ex)
            {
                // Patients saved before the error stay saved; the rethrow hands the message to
                // bImportData_Click, and the count is lost.
                logger.Error(ex.Message);
                throw;
            }
            return count;
        }

        /// <summary>
        /// The drugs of the patient's scripts dispensed within MaxDaysToCheckScript days, matched
        /// as in fmImportFromLots (AUSTR and strength, barcode, saved mapping), each prescribed
        /// once on the patient's last foil.
        /// </summary>
        private void ImportDrugsFromScripts(int patientId)
        {
            // The scope keeps the patient, its Foils and new objects in one NHibernate session for
            // the loop; FlushAction.Never stops it from flushing changes on its own.
            using (new SessionScope(FlushAction.Never))
            {
                // The sig, shape, colour and marking tables are read from Lots again for every
                // patient this method is called for.
                Dictionary<string, string> lotsSigs = LotsUtils.loadLotsSigs(lotsconn);
                Dictionary<int, string> lotsDrugShapes = LotsUtils.loadLotsDrugShape(lotsconn);
                Dictionary<int, string> lotsDrugColours = LotsUtils.loadLotsDrugColour(lotsconn);
                Dictionary<int, string> lotsDrugMarkings = LotsUtils.loadLotsDrugMarking(lotsconn);

                Patient p = Patient.FindById(patientId);
                // codesUsed starts with the patient's drug codes and receives both the Lots code
                // and the matched local code of each script. So if Lots code 123 maps to local
                // code A, later rows with code 123, or with another code that also resolves to A,
                // are skipped.
                List<string> codesUsed = p.AllDrugCodesUsed;

                OleDbCommand cmd = lotsconn.CreateCommand();
                // Rows come in ScriptID order, so the lowest ScriptID of a drug supplies its
                // directions; extra rows from several barcodes or strengths are skipped through
                // codesUsed.
                cmd.CommandText = @"SELECT Script.DrugID as SDRUGCODE, Script.OriginalDrugName as SDRUGDESC, Drug.GenericName as SALTDESC,
                    Script.Instructions as SSIGS, MultiDrug.CPINumber AS AUSTR, Drug.DescColour as Colour, Drug.DescShape as Shape,
                    Drug.DescMarking as Marking, Barcode.Barcode as APNCode, DrugStrength.Strength as Strength
                    FROM ((Script INNER JOIN Drug ON Script.DrugID = Drug.DrugID) LEFT JOIN MultiDrug ON Script.MultiDrugID = MultiDrug.MultiDrugID)
                    left join Barcode on Drug.DrugID = Barcode.StockID left join DrugStrength on Drug.MasterDrugID = DrugStrength.MasterDrugID
                    where Script.PersonID = ? and DateDispensed > ? order by ScriptID";
                cmd.Parameters.AddWithValue("?", p.FredPatientId);
                // The cutoff is a typed date: with MaxDaysToCheckScript 90, only scripts dispensed
                // later than today minus 90 days are read.
                cmd.Parameters.Add("?", OleDbType.Date).Value = DateTime.Today.AddDays(-fmPPP.userSettings.MaxDaysToCheckScript);
                DataTable scripts = new DataTable("T");
                new OleDbDataAdapter(cmd).Fill(scripts);
                cmd.Dispose();

                foreach (DataRow r in scripts.Rows)
                {
                    string lsCode = Utils.ToZ(r, "SDRUGCODE");
                    string lsAustr = Utils.ToZ(r, "AUSTR");
                    string lApnCode = Utils.ToZ(r, "APNCode");
                    string lStrength = Utils.ToZ(r, "Strength");
                    if (codesUsed.Contains(lsCode)) continue;

                    Drug d = Drug.FindByAUSTRAndStrength(lsAustr, lStrength);
                    // An APN code of 0 is taken as no barcode, which leaves only the saved mapping
                    // to match.
                    if (d == null && lApnCode != "0")
                        d = Drug.FindByAPNCode(lApnCode);
                    if (d == null)
                    {
                        LotsDrugMapping mapping = LotsDrugMapping.FindMapping(Utils.ToI(r, "SDRUGCODE"), lsAustr, lApnCode, lStrength);
                        if (mapping != null)
                            d = Drug.FindById(Utils.ToI(mapping.FredDrugCode));
                    }
                    // The matched local drug is already on the patient under its own code, even
                    // though the Lots code was new.
                    if (d != null && codesUsed.Contains(d.Code)) continue;
                    codesUsed.Add(lsCode);

                    // With no match, a local drug is created under the Lots drug code; a shape,
                    // colour or marking id missing from its table leaves that field unset.
                    if (d == null)
                    {
                        d = new Drug();
                        d.Code = lsCode;
                        d.Name = Utils.ToZ(r, "SDRUGDESC");
                        d.Genname = Utils.ToZ(r, "SALTDESC");
                        d.Austr = lsAustr;
                        string s;
                        if (lotsDrugColours.TryGetValue(Utils.ToI(r, "Colour"), out s)) d.Colour = s;
                        if (lotsDrugMarkings.TryGetValue(Utils.ToI(r, "Marking"), out s)) d.Marking = s;
                        if (lotsDrugShapes.TryGetValue(Utils.ToI(r, "Shape"), out s)) d.Shape = s;
                        d.AuthorisedDateTime = Consts.EmptyDate;
                        d.SmartSave();
                    }
                    codesUsed.Add(d.Code);

                    // A patient with no foil gets the default foil first, so the prescription has
                    // a foil to go on.
                    if (p.Foils.Count == 0)
                    {
                        Foil foil1 = Foil.GetDefaultFoil(p);
                        foil1.SmartSave();
                        EventUtils.Add(foil1.Patient, foil1.LogEntry, Consts.CATEGORY_FOIL, Consts.ACT_ADD, foil1);
                    }
                    // Refresh reloads the patient so Foils includes a foil just saved; the
                    // prescription goes on the last foil in the collection.
                    p.Refresh();
                    Foil foil = (Foil)p.Foils[p.Foils.Count - 1];

                    // Each prescription is packed, oral, open-ended and set for all seven
                    // weekdays; only the directions come from the script, through the Lots sig
                    // table.
                    Prescription pre = new Prescription();
                    pre.Foil = foil;
                    pre.DrugCode = d.Code;
                    pre.DrugName = Utils.ToZ(d.Name, 250);
                    pre.PackType = Consts.PACKED;
                    pre.Route = Consts.ORAL;
                    pre.Colour = d.Colour;
                    pre.Shape = d.Shape;
                    pre.Marking = d.Marking;
                    pre.NoStartDate = true;
                    pre.NoEndDate = true;
                    pre.Mon = true;
                    pre.Tue = true;
                    pre.Wed = true;
                    pre.Thur = true;
                    pre.Fri = true;
                    pre.Sat = true;
                    pre.Sun = true;
                    pre.Dir = LotsUtils.translateLotsSig(lotsSigs, Utils.ToZ(r, "SSIGS"));
                    pre.AltName = d.Genname;
                    pre.AltBrands = d.AltBrands;
                    pre.DoNotCrush = d.DoNotCrush;
                    pre.SmartSave();
                    EventUtils.Add(foil.Patient, pre.LogEntry, Consts.CATEGORY_PRESCRIPTION, Consts.ACT_ADD, pre);
                }
            }
        }

        /// <summary>
        /// Shows the selected facility's code, the value bImportData_Click looks up as LookupCode.
        /// </summary>
        private void pFacility_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (pFacility.SelectedIndex == -1)
                return;
            pNurseCode.Text = ((FacilityData)pFacility.SelectedItem).Code;
        }

        private void fmBulkImportLots_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (lotsconn != null)
                lotsconn.Dispose();
        }

        #region Designer

        private Label label1;
        private Label pNurseCodeLabel;
        private Label pNurseCode;
        private ListBox pFacility;
        private Button bImportData;

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.pNurseCodeLabel = new Label();
            this.pNurseCode = new Label();
            this.pFacility = new ListBox();
            this.bImportData = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.label1.Location = new Point(12, 9);
            this.label1.Text = "Select one facility to import";
            this.pFacility.Location = new Point(12, 30);
            this.pFacility.Name = "pFacility";
            this.pFacility.Size = new Size(330, 300);
            this.pFacility.Sorted = true;
            this.pFacility.SelectedIndexChanged += new EventHandler(this.pFacility_SelectedIndexChanged);
            this.pNurseCodeLabel.AutoSize = true;
            this.pNurseCodeLabel.Location = new Point(12, 340);
            this.pNurseCodeLabel.Text = "Code of the Selected Facility";
            this.pNurseCode.AutoSize = true;
            this.pNurseCode.Font = new Font("Arial", 12F, FontStyle.Bold);
            this.pNurseCode.ForeColor = Color.Blue;
            this.pNurseCode.Location = new Point(12, 362);
            this.pNurseCode.Name = "pNurseCode";
            this.pNurseCode.Text = "?";
            this.bImportData.BackColor = Color.OliveDrab;
            this.bImportData.FlatStyle = FlatStyle.Flat;
            this.bImportData.Font = new Font("Arial", 9F, FontStyle.Bold);
            this.bImportData.ForeColor = Color.White;
            this.bImportData.Location = new Point(198, 358);
            this.bImportData.Name = "bImportData";
            this.bImportData.Size = new Size(144, 32);
            this.bImportData.Text = "Begin Import";
            this.bImportData.Click += new EventHandler(this.bImportData_Click);
            this.ClientSize = new Size(356, 400);
            this.Controls.AddRange(new Control[] { this.label1, this.pFacility, this.pNurseCodeLabel, this.pNurseCode, this.bImportData });
            this.Font = new Font("Arial", 9F);
            this.Name = "fmBulkImportLots";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowMaximizeBox = false;
            this.ShowMinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Import Data From Lots";
            this.FormClosing += new FormClosingEventHandler(this.fmBulkImportLots_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
