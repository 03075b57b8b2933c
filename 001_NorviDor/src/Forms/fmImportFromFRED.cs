/*
 * Lets a user copy patient records from Visual FoxPro tables, read over OLE DB, into the local
 * Patient store under a chosen facility. The constructor opens the shared connection and fills the
 * facility list. Choosing a facility enables the import buttons and shows whether its code exists
 * in the NURSING table. Search loads matching patient rows into the grid and flags those whose
 * number already belongs to a stored patient. Import then walks the selected rows, resolving
 * doctor, allergies and concession fields, and updates the matched patient or adds a new one. The
 * connection is closed when the form closes.
 */
namespace NorviDor.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    using Models;
    using NorviDor.Controller;

    using PermissionControl;
    using System.Text.RegularExpressions;
    using System.Data.OleDb;

    public class fmImportFromFRED : Form
    {
        /// <summary>
        /// Main connection, opened in the constructor and shared by search, the nursing-code check,
        /// doctor import, allergy loading and script import; it is closed and disposed in
        /// FormClosing.
        /// </summary>
        OleDbConnection fredconn = null;
        /// <summary>
        /// Created and opened only when IsLinkedToFredPak is set, using FredPakPath as the data
        /// source.
        /// </summary>
        OleDbConnection fredPakConn = null;

        /// <summary>
        /// Set to true only after FredController.ImportDoctors returns without throwing;
        /// bImport_Click reads it to decide whether to show the success message.
        /// </summary>
        private bool importedDoctor = false;

        private IContainer components = null;
        private Panel panel1;
        private Panel panel2;
        private Button bClose;
        private DataGridView pResult;
        private TextBox pName;
        private Label label1;
        private Button bSearch;
        private Button bImport;
        private NumericUpDown pMax;
        private Label label2;
        private Label label3;
        private ComboBox cbFacilities;
        private Button bImportAllPatients;
        private Label pNurseCode;
        private Label pNurseCodeLabel;
        private CheckBox pImportDrugAsWell;
        private NumericUpDown pCheckScriptMaxDays;
        private Label label4;
        private DataGridViewTextBoxColumn pnumber;
        private DataGridViewTextBoxColumn _ptitle;
        private DataGridViewTextBoxColumn pfirstname;
        private DataGridViewTextBoxColumn psurname;
        private DataGridViewTextBoxColumn _proomno;
        private DataGridViewTextBoxColumn psex;
        private DataGridViewTextBoxColumn AlreadyImported;
        private DataGridViewTextBoxColumn pbirthdate;
        private DataGridViewTextBoxColumn paddress;
        private DataGridViewTextBoxColumn psuburb;
        private DataGridViewTextBoxColumn _pnursecode;
        private DataGridViewTextBoxColumn _ppostcode;
        private DataGridViewTextBoxColumn _pphoneno;
        private DataGridViewTextBoxColumn _pmedicare;
        private DataGridViewTextBoxColumn _pallergy;
        private DataGridViewTextBoxColumn PCONCTYPE;
        private DataGridViewTextBoxColumn PCONCNO;
        private DataGridViewTextBoxColumn PSAFENTNO;
        private DataGridViewTextBoxColumn PWARDNO;
        private DataGridViewTextBoxColumn PTYPE;
        private DataGridViewTextBoxColumn PREPATNO;

        /// <summary>
        /// Connections are opened only when settings mark the data as linked; otherwise Search is
        /// disabled and a warning shown, but the facility list and settings are still loaded. A
        /// failing Open throws out of the constructor.
        /// </summary>
        public fmImportFromFRED()
        {
            this.InitializeComponent();

            if (fmPPP.userSettings.IsLinkedToFred)
            {
                this.bSearch.Enabled = true;

                if (fredconn == null)
                {
                    // The data source is the folder stored in settings under FRED_DBFS_FOLDER,
                    // with the machine collating sequence passed to the provider.
                    string constr = string.Format("Provider=VFPOLEDB.1;Data Source={0};Collating Sequence=machine;", fmPPP.userSettings.Get(Consts.FRED_DBFS_FOLDER));
                    this.fredconn = new OleDbConnection(constr);
                }

                if (this.fredconn.State != System.Data.ConnectionState.Open)
                {
                    this.fredconn.Open();
                }
                if (fmPPP.userSettings.IsLinkedToFredPak)
                {
                    if (this.fredPakConn == null)
                    {
                        string constrPak = string.Format("Provider=VFPOLEDB.1;Data Source={0};Collating Sequence=machine;", fmPPP.userSettings.FredPakPath);
                        this.fredPakConn = new OleDbConnection(constrPak);
                    }
                    if (this.fredPakConn.State != System.Data.ConnectionState.Open)
                    {
                        this.fredPakConn.Open();
                    }
                }
            }
            else
            {
                this.bSearch.Enabled = false;

                string msg = "You need to configure path to FRED before you can use this function!";

                MessageBox.Show(msg, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Facilities come from the local store, not the external tables; the combo box is
            // Sorted, so display order follows item text rather than FindAll order.
            this.cbFacilities.Items.Clear();
            NorviDor.Facility[] list = NorviDor.Facility.FindAll();
            foreach (NorviDor.Facility f in list)
            {
                this.cbFacilities.Items.Add(f);
            }

            // Assigning Value raises ValueChanged when it differs from the designer default of 60,
            // which writes it back to settings; a stored value outside 1..9999 makes this
            // assignment throw.
            this.pCheckScriptMaxDays.Value = fmPPP.userSettings.MaxDaysToCheckScript;
            // CheckedChanged fires only if this changes the box from unchecked, and that handler
            // saves the settings.
            this.pImportDrugAsWell.Checked = fmPPP.userSettings.WantToImportNewDrugsFromFRED;

            // Applied after the Enabled flags above are set, so whatever it sets is what remains
            // in effect.
            Utils.ApplyACL(this, fmPPP.userSettings.CurrentUser.Role);
        }

        /// <summary>
        /// Copies doctors over the shared connection and returns silently if it is not open. A
        /// failure is shown in a message box and leaves importedDoctor false; the caller still goes
        /// on to import patients.
        /// </summary>
        private void ImportDoctors()
        {
            if (this.fredconn == null || this.fredconn.State != ConnectionState.Open)
            {
                return;
            }

            try
            {
                this.Cursor = Cursors.WaitCursor;

                // Reset before the call so that success from an earlier run is not reported after
                // a failure.
                this.importedDoctor = false;

                FredController.ImportDoctors(this.fredconn);
                this.importedDoctor = true;

                this.Cursor = Cursors.Default;
            }
            catch (Exception e)
            {
                this.Cursor = Cursors.Default;

                string msg = string.Format("Error occurred while importing doctors.\n{0}", e.Message);
                MessageBox.Show(msg, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return;
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Needs a selected facility and a created connection. The facility filter is added only
        /// when the facility's code exists in NURSING; otherwise patients of every nursing code are
        /// listed.
        /// </summary>
        private void bSearch_Click(object sender, EventArgs e)
        {
            if (this.cbFacilities.SelectedIndex == -1 || this.fredconn == null) return;

            try
            {
                bool hasNursing = false;
                string wStat = "";
                string nurseCode = "";
                // Always true here because of the early return above.
                if (this.cbFacilities.SelectedIndex != -1)
                {
                    Facility facility = (Facility)this.cbFacilities.SelectedItem;
                    hasNursing = this.checkNursingCode(facility);
                    if (hasNursing)
                    {
                        nurseCode = facility.Code ?? "";
                        // The facility code is bound to this positional placeholder by the
                        // parameter added below.
                        wStat = " and PNURSECODE=? ";
                    }
                }

                this.Cursor = Cursors.WaitCursor;

                // pMax runs 10–999 in steps of 10 (default 50) and becomes the TOP count.
                int max = Convert.ToInt32(this.pMax.Value);

                // Single quotes are doubled so the typed text can sit inside a SQL string literal;
                // the text box already upper-cases input. For example, O'NEIL becomes O''NEIL and
                // matches first names or surnames starting with O'NEIL.
                string name = pName.Text.Trim().Replace("'", "''");

                // "0 as alreadyImported" gives the result table a column that the loop below fills
                // and that the hidden grid column and cell painting read.
                String SQL = String.Format(
                    @"select top {0}   PNUMBER, PSURNAME, PFIRSTNAME, PADDRESS, PSUBURB, PSEX, 
                PNURSECODE, PALLERGY, PTITLE, PPOSTCODE, PPHONENO, PBIRTHDATE, PROOMNO, PMEDICARE, 0 as alreadyImported, PCONCTYPE, PCONCNO, PSAFENTNO, PWARDNO, PTYPE, PREPATNO, PNOTES
                    from patient where pstatus  in ('A', 'P') {1} order by pfirstname, psurname", max, wStat);

                // With a name typed, a row must have its first name or surname starting with it;
                // both queries sort by first name, then surname.
                if (name.Length > 0)
                {
                    SQL = String.Format(
                        @"select top {0}   PNUMBER, PSURNAME, PFIRSTNAME, PADDRESS, PSUBURB, PSEX, 
                PNURSECODE, PALLERGY, PTITLE, PPOSTCODE, PPHONENO, PBIRTHDATE, PROOMNO, PMEDICARE, 0 as alreadyImported, PCONCTYPE, PCONCNO, PSAFENTNO, PWARDNO, PTYPE, PREPATNO, PNOTES
                    from patient where pstatus  in ('A', 'P') and (pfirstname like '{1}%' or psurname like '{1}%') {2} order by pfirstname, psurname", max, name, wStat);
                }
                OleDbCommand oconn = fredconn.CreateCommand();
                oconn.CommandText = SQL;
                if (hasNursing)
                {
                    // Added only when the query holds the placeholder; OLE DB parameters bind by
                    // position, so the "?" name itself has no effect.
                    oconn.Parameters.AddWithValue("?", nurseCode);
                }

                OleDbDataAdapter da = new OleDbDataAdapter(oconn);

                DataSet ds = new DataSet();
                // Filling a DataSet lets the rows be rewritten below before they are bound to the
                // grid.
                da.Fill(ds, "T");

                foreach(DataRow r in ds.Tables[0].Rows)
                {
                    // Raw M/F codes become display words and anything else, blank included,
                    // becomes Unknown. addPatient later reads the first letter of this text back,
                    // so Male gives M, Female gives F and Unknown leaves gender unset.
                    var c = Convert.ToString(r["psex"]).Trim();
                    if (c == "M")
                    {
                        r["psex"] = "Male";
                    }
                    else if (c == "F")
                    {
                        r["psex"] = "Female";
                    }
                    else
                    {
                        r["psex"] = "Unknown";
                    }

                    // One local lookup per row; a flag of 1 means a stored patient already carries
                    // this number, so import will update rather than add.
                    int pnum = Convert.ToInt32(r["pnumber"]);
                    if (this.hasImported(pnum))
                    {
                        r["alreadyImported"] = 1;
                    }
                    else
                    {
                        r["alreadyImported"] = 0;
                    }
                }

                // Binding replaces any earlier results shown in the grid.
                this.pResult.DataSource = ds.Tables[0];
            }
            finally
            {
                // Exceptions from the query are not caught here and reach the caller; only the
                // cursor is restored.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// True when NURSING has at least one row whose NCODE equals the facility code, with a null
        /// code sent as an empty string. Returns false without querying when the connection is not
        /// open. Only the existence of a row matters; the selected columns are never read.
        /// </summary>
        private bool checkNursingCode(Facility facility)
        {
            bool result = false;

            if (this.fredconn == null || this.fredconn.State != ConnectionState.Open)
            {
                return result;
            }

            String SQL = "SELECT NCODE, NNAME, NADDRESS, NSUBURB, NPHONE, NFAX, NTIMESLOT1, NTIMESLOT2, NTIMESLOT3, NTIMESLOT4 from NURSING WHERE NCODE = ?";
            OleDbCommand oconn = fredconn.CreateCommand();
            oconn.CommandText = SQL;
            oconn.Parameters.AddWithValue("?", facility.Code ?? "");

            OleDbDataReader rs = oconn.ExecuteReader();
            if (rs.Read())
            {
                result = true;
            }
            rs.Close();
            rs.Dispose();
            oconn.Dispose();

            return result;
        }

        /// <summary>
        /// True when at least one local patient carries this external number; null and empty
        /// results both count as not imported.
        /// </summary>
        private Boolean hasImported(int pnumber)
        {
            Patient[] patients = Patient.FindByFredPatientId(pnumber);
            if (patients == null || patients.Length == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Releases the main connection when the form closes.
        /// </summary>
        private void fmImportFromFRED_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.fredconn != null)
            {
                if (this.fredconn.State == System.Data.ConnectionState.Open)
                {
                    this.fredconn.Close();
                }
                this.fredconn.Dispose();
            }
        }

        /// <summary>
        /// For each selected grid row, gathers the field values, resolves doctor and allergies, and
        /// updates or adds the patient. An exception stops the remaining rows, and rows already
        /// saved stay saved.
        /// </summary>
        private void bImport_Click(object sender, EventArgs e)
        {
            // Answering Yes runs the doctor import even if the patient import below then ends
            // early.
            if (MessageBox.Show("Would you like to import doctors first?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.ImportDoctors();
                if (this.importedDoctor)
                {
                    MessageBox.Show("Doctors imported.\nPress OK to continue importing patients.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }

            try
            {
                // A closed connection ends the click without any message.
                if (fredconn.State != System.Data.ConnectionState.Open)
                {
                    return;
                }

                // The allergy lookup is loaded once per click and shared by every row.
                Dictionary<string, string> allergies = Utils.LoadAllergies(this.fredconn);

                foreach (DataGridViewRow r in this.pResult.SelectedRows)
                {
                    // Reads the bound DataRow, so values are those rewritten by the search: psex
                    // as Male/Female/Unknown and the alreadyImported flag as it was computed at
                    // search time.
                    DataRow d = ((DataRowView)r.DataBoundItem).Row;

                    var pnumber = d.ToI("pnumber");
                    var already = d.ToI("alreadyImported");
                    var firstname = d.ToZ("pfirstname");
                    var lastname = d.ToZ("psurname");
                    var gender = d.ToZ("psex");
                    var address = d.ToZ("paddress");
                    var suburb = d.ToZ("psuburb");
                    var room = d.ToZ("proomno");
                    var title = d.ToZ("ptitle");
                    var notes = d.ToZ("pnotes");

                    if (!string.IsNullOrEmpty(notes))
                    {
                        var regex = new Regex("^*DC\\[(.*)\\]$");
                        var match = regex.Match(notes);
                        if (match != null && match.Groups.Count > 1)
                        {
                            notes = match.Groups[1].Value.Trim();
                        }
                    }
                    // Looks the doctor up by external code using the notes text left by the step
                    // above; the first match wins, and no match leaves doc null.
                    Doctor[] aD = Doctor.FindByExternalCode(notes);
                    Doctor doc = null;
                    if(aD.Length > 0)
                    {
                        doc = aD[0];
                    }

                    // Resolves the PALLERGY text against the loaded lookup; the service is
                    // disposed right after its result is read.
                    AllergiesDataService aDS = new AllergiesDataService(allergies, d.ToZ("PALLERGY"));
                    var allergy = aDS.Allergies;
                    aDS.Dispose();

                    var phoneno = d.ToZ("pphoneno");
                    var medicare = d.ToZ("pmedicare");
                    var postcode = d.ToZ("ppostcode");
                    // A birth date in 1900 or earlier is later left unstored by both addPatient
                    // and updatePatient.
                    DateTime dob = d.ToDT("pbirthdate");

                    // Bundles the concession, safety net, ward and repeat fields so they pass as
                    // one argument.
                    FredPatient fp = new FredPatient()
                    {
                        ConcessionType = d.ToZ("PCONCTYPE"),
                        ConcessionNumber = d.ToZ("PCONCNO"),
                        SafeNetNumber = d.ToZ("PSAFENTNO"),
                        WardNumber = d.ToZ("PWARDNO"),
                        RepeatType = d.ToZ("PTYPE"),
                        RepeatNumber = d.ToZ("PREPATNO")
                    };
                    // Uses the flag from the search; if the matching patient has since gone,
                    // updatePatient finds nothing and that row saves nothing.
                    if(already == 1)
                    {
                        this.updatePatient(pnumber, firstname, lastname, gender, dob, address, suburb, room, title, allergy, phoneno, medicare, postcode, doc, fp);

                    }
                    else
                    {
                        this.addPatient(pnumber, firstname, lastname, gender, dob, address, suburb, room, title, allergy, phoneno, medicare, postcode, doc, fp);
                    }
                }

                // The summary is shown whenever any row was selected, with a note added when
                // script import is switched off.
                if (this.pResult.SelectedRows.Count > 0)
                {
                    string msg1 = "Patients imported!";
                    if (!this.pImportDrugAsWell.Checked)
                    {
                        msg1 += String.Format("\nYou have chosen not to import scripts so no scripts were imported.");
                    }
                    MessageBox.Show(msg1, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ee)
            {
                // Rows processed before the failure remain saved.
                MessageBox.Show(ee.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Splits the first ten characters of the value's text on '/' as day/month/year; for
        /// example "25/12/1950 00:00:00" gives 25 Dec 1950. Text that is too short, non-numeric or
        /// an impossible date falls back to 30 Dec 1899.
        /// </summary>
        private DateTime toDateTime(object p)
        {
            DateTime dt = new DateTime(1899, 12, 30);
            try
            {
                String[] x = Convert.ToString(p).Substring(0, 10).Split('/');
                if (x.Length >= 3)
                {
                    dt = new DateTime(Convert.ToInt32(x[2]), Convert.ToInt32(x[1]), Convert.ToInt32(x[0]));
                }
            }
            catch
            {

            }

            return dt;
        }

        /// <summary>
        /// Builds and saves a new Patient from one grid row. Gender Unknown leaves Gender unset,
        /// and the doctor is set only when one was found with a non-empty last name.
        /// </summary>
        private void addPatient(Int32 pnumber, String firstname, String lastname, String gender, DateTime dob, String address, String suburb, String room, String title, string allergy, string phoneno, string medicare, string postcode, Doctor doctor, FredPatient fp)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                Patient patient = new Patient();
                patient.FredPatientId = pnumber;
                patient.Firstname = firstname;
                patient.Lastname = lastname;

                // Treating 1900 and earlier as "no date" also covers the 1899 fallback date.
                if (dob.Year > 1900)
                {
                    patient.Dob = dob;
                }

                patient.Address = address;
                patient.Suburb = suburb;
                if (gender.StartsWith("M"))
                {
                    patient.Gender = "M";
                }
                else if (gender.StartsWith("F"))
                {
                    patient.Gender = "F";
                }
                patient.Status = true;
                // The as-cast gives null when nothing is selected, but the import buttons are
                // disabled in that case.
                patient.Facility = cbFacilities.SelectedItem as Facility;
                patient.LinkedPharmacyDatabase = Consts.FRED_DATA;
                patient.Room = room;
                patient.Title = title;
                // The allergy text is passed through Utils.Left with a length of 250 before it is
                // stored.
                patient.Allergies = Utils.Left(allergy, 250);
                patient.Telephone = phoneno;
                patient.MedicareNum = medicare;
                patient.Postcode = postcode;

                if (doctor != null && doctor.Lastname != "")
                {
                    patient.Doctor = doctor;
                }

                patient.Concession = fp.ConcessionType;
                patient.ConcessionNum = fp.ConcessionNumber;
                patient.RepatNum = fp.RepeatNumber;
                patient.SafetyNetNum = fp.SafeNetNumber;
                patient.Ward = fp.WardNumber;
                     
                // New patients start with both suspend-packing dates set to Consts.EmptyDate and
                // DateImported set to now; updatePatient touches none of these, nor Status.
                patient.SuspendPackingFromDate = Consts.EmptyDate;
                patient.SuspendPackingToDate = Consts.EmptyDate;
                patient.DateImported = DateTime.Now;
                // Saving first gives the patient an Id before the event log entry and the script
                // import use it.
                patient.SmartSave();

                EventUtils.Add(patient, patient.Fullname, Consts.CATEGORY_PATIENT, Consts.ACT_ADD);

                // Reads the setting, which the checkbox handler keeps in step with the checkbox;
                // the two empty lists are passed in fresh for each patient.
                if (fmPPP.userSettings.WantToImportNewDrugsFromFRED)
                {
                    FredController.ImportDrugsFromScripts(this.fredconn, patient.Id, patient.Facility, false, new List<Prescription>(),new List<Prescription>());
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Overwrites the first local patient with this external number; with no match nothing is
        /// saved or logged. Facility moves to the one currently selected, and the doctor is
        /// replaced only when a usable one was found.
        /// </summary>
        private void updatePatient(Int32 pnumber, String firstname, String lastname, String gender, DateTime dob, String address, String suburb, String room, String title, string allergy, string phoneno, string medicare, string postcode, Doctor doctor, FredPatient fp)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                Patient[] patients = Patient.FindByFredPatientId(pnumber);
                if (patients != null && patients.Length > 0)
                {
                    Patient patient = patients[0];

                    patient.Firstname = firstname;
                    patient.Lastname = lastname;

                    if (dob.Year > 1900)
                    {
                        patient.Dob = dob;
                    }

                    patient.Address = address;
                    patient.Suburb = suburb;
                    if (gender.StartsWith("M"))
                    {
                        patient.Gender = "M";
                    }
                    else if (gender.StartsWith("F"))
                    {
                        patient.Gender = "F";
                    }
                    patient.Facility = cbFacilities.SelectedItem as Facility;
                    patient.LinkedPharmacyDatabase = Consts.FRED_DATA;
                    patient.Room = room;
                    patient.Title = title;
                    patient.Allergies = Utils.Left(allergy, 250);
                    patient.Telephone = phoneno;
                    patient.MedicareNum = medicare;
                    patient.Postcode = postcode;
                    if (doctor != null && doctor.Lastname != "")
                    {
                        patient.Doctor = doctor;
                    }

                    patient.Concession = fp.ConcessionType;
                    patient.ConcessionNum = fp.ConcessionNumber;
                    patient.RepatNum = fp.RepeatNumber;
                    patient.SafetyNetNum = fp.SafeNetNumber;
                    patient.Ward = fp.WardNumber;
                    patient.SmartSave();

                    EventUtils.Add(patient, patient.Fullname, Consts.CATEGORY_PATIENT, Consts.ACT_UPDATE);

                    if (fmPPP.userSettings.WantToImportNewDrugsFromFRED)
                    {
                        FredController.ImportDrugsFromScripts(this.fredconn, patient.Id, patient.Facility, false, new List<Prescription>(), new List<Prescription>());
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Both import buttons are enabled exactly when a facility is selected, and the label shows
        /// the trimmed code together with whether NURSING contains it.
        /// </summary>
        private void cbFacilities_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.bImport.Enabled = !(this.cbFacilities.SelectedIndex == -1);
            this.bImportAllPatients.Enabled = !(this.cbFacilities.SelectedIndex == -1);

            if (this.cbFacilities.SelectedIndex == -1) return;

            Facility f = (Facility)this.cbFacilities.SelectedItem;

            bool hasValue = this.checkNursingCode(f);
            if (hasValue)
            {
                this.pNurseCode.Text = string.Format("{0} (in Fred)", f.Code.Trim());
            }
            else
            {
                this.pNurseCode.Text = string.Format("{0} (not in Fred)", f.Code.Trim());
            }

            // Reapplied after the Enabled changes above, so its settings are the last to take
            // effect.
            Utils.ApplyACL(this, fmPPP.userSettings.CurrentUser.Role);

            return;
        }

        private void pResult_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {

        }

        /// <summary>
        /// Skips the header row (index -1); every cell of a row flagged 1 is painted light blue and
        /// the others white, read from the hidden AlreadyImported column.
        /// </summary>
        private void pResult_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1) return;

            DataGridViewRow row = this.pResult.Rows[e.RowIndex];
            int already = Convert.ToInt32(row.Cells["alreadyImported"].Value);
            if (already == 1)
            {
                e.CellStyle.BackColor = Color.LightBlue;
            }
            else
            {
                e.CellStyle.BackColor = Color.White;
            }
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Enter in the name box runs the search with null sender and args, which the handler does
        /// not use.
        /// </summary>
        private void pName_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.bSearch_Click(null, null);
            }
        }

        /// <summary>
        /// Reuses the current name text, top-N count and facility filter, so "all" means at most
        /// pMax rows matching what is typed. If the search throws, the import does not run. The
        /// import step still asks whether to import doctors first.
        /// </summary>
        private void bImportAllPatients_Click(object sender, EventArgs e)
        {
            if (this.cbFacilities.SelectedIndex == -1)
            {
                return;
            }

            bSearch_Click(null, null);
            this.pResult.SelectAll();
            bImport_Click(null, null);
        }

        /// <summary>
        /// Updates the setting in memory only; it is not saved here.
        /// </summary>
        private void pCheckScriptMaxDays_ValueChanged(object sender, EventArgs e)
        {
            fmPPP.userSettings.MaxDaysToCheckScript = Convert.ToInt32(this.pCheckScriptMaxDays.Value);
        }

        private void pImportDrugAsWell_CheckedChanged(object sender, EventArgs e)
        {
            // Saved immediately, together with any other pending changes to the settings.
            fmPPP.userSettings.WantToImportNewDrugsFromFRED = this.pImportDrugAsWell.Checked;
            fmPPP.userSettings.Save();
        }

        private void fmImportFromFRED_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Disposes the designer container when there is one, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the top panel with the search and import controls, the bottom panel with Close
        /// and the facility code label, and the grid filling the rest. The grid's DataPropertyNames
        /// must match the query's column names for binding to work, and several of those columns
        /// are hidden. pMax runs 10–999, pCheckScriptMaxDays runs 1–9999 with a default of 60, and
        /// both import buttons start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.pNurseCode = new Label();
            this.pNurseCodeLabel = new Label();
            this.bClose = new Button();
            this.panel2 = new Panel();
            this.label4 = new Label();
            this.pCheckScriptMaxDays = new NumericUpDown();
            this.pImportDrugAsWell = new CheckBox();
            this.bImportAllPatients = new Button();
            this.cbFacilities = new ComboBox();
            this.label3 = new Label();
            this.pMax = new NumericUpDown();
            this.label2 = new Label();
            this.bImport = new Button();
            this.bSearch = new Button();
            this.pName = new TextBox();
            this.label1 = new Label();
            this.pResult = new DataGridView();
            this.pnumber = new DataGridViewTextBoxColumn();
            this._ptitle = new DataGridViewTextBoxColumn();
            this.pfirstname = new DataGridViewTextBoxColumn();
            this.psurname = new DataGridViewTextBoxColumn();
            this._proomno = new DataGridViewTextBoxColumn();
            this.psex = new DataGridViewTextBoxColumn();
            this.AlreadyImported = new DataGridViewTextBoxColumn();
            this.pbirthdate = new DataGridViewTextBoxColumn();
            this.paddress = new DataGridViewTextBoxColumn();
            this.psuburb = new DataGridViewTextBoxColumn();
            this._pnursecode = new DataGridViewTextBoxColumn();
            this._ppostcode = new DataGridViewTextBoxColumn();
            this._pphoneno = new DataGridViewTextBoxColumn();
            this._pmedicare = new DataGridViewTextBoxColumn();
            this._pallergy = new DataGridViewTextBoxColumn();
            this.PCONCTYPE = new DataGridViewTextBoxColumn();
            this.PCONCNO = new DataGridViewTextBoxColumn();
            this.PSAFENTNO = new DataGridViewTextBoxColumn();
            this.PWARDNO = new DataGridViewTextBoxColumn();
            this.PTYPE = new DataGridViewTextBoxColumn();
            this.PREPATNO = new DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.pCheckScriptMaxDays)).BeginInit();
            ((ISupportInitialize)(this.pMax)).BeginInit();
            ((ISupportInitialize)(this.pResult)).BeginInit();
            this.SuspendLayout();

            // panel1
            this.panel1.Controls.Add(this.pNurseCode);
            this.panel1.Controls.Add(this.pNurseCodeLabel);
            this.panel1.Controls.Add(this.bClose);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 408);
            this.panel1.Margin = new Padding(3, 4, 3, 4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(784, 54);
            this.panel1.TabIndex = 0;

            // pNurseCode
            this.pNurseCode.AutoSize = true;
            this.pNurseCode.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.pNurseCode.ForeColor = Color.Blue;
            this.pNurseCode.Location = new Point(11, 29);
            this.pNurseCode.Name = "pNurseCode";
            this.pNurseCode.Size = new Size(19, 19);
            this.pNurseCode.TabIndex = 18;
            this.pNurseCode.Text = "?";

            // pNurseCodeLabel
            this.pNurseCodeLabel.AutoSize = true;
            this.pNurseCodeLabel.Location = new Point(12, 11);
            this.pNurseCodeLabel.Name = "pNurseCodeLabel";
            this.pNurseCodeLabel.Size = new Size(161, 15);
            this.pNurseCodeLabel.TabIndex = 17;
            this.pNurseCodeLabel.Text = "Code of the Selected Facility";

            // bClose
            this.bClose.Location = new Point(342, 16);
            this.bClose.Margin = new Padding(3, 4, 3, 4);
            this.bClose.Name = "bClose";
            this.bClose.Size = new Size(87, 26);
            this.bClose.TabIndex = 0;
            this.bClose.Text = "Close";
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new EventHandler(this.bClose_Click);

            // panel2
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.pCheckScriptMaxDays);
            this.panel2.Controls.Add(this.pImportDrugAsWell);
            this.panel2.Controls.Add(this.bImportAllPatients);
            this.panel2.Controls.Add(this.cbFacilities);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.pMax);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.bImport);
            this.panel2.Controls.Add(this.bSearch);
            this.panel2.Controls.Add(this.pName);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Margin = new Padding(3, 4, 3, 4);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(784, 88);
            this.panel2.TabIndex = 1;
            this.panel2.Paint += new PaintEventHandler(this.panel2_Paint);

            // label4
            this.label4.AutoSize = true;
            this.label4.Location = new Point(471, 64);
            this.label4.Name = "label4";
            this.label4.Size = new Size(136, 15);
            this.label4.TabIndex = 11;
            this.label4.Text = "days.  (max. 9999 days)";

            // pCheckScriptMaxDays
            this.pCheckScriptMaxDays.Location = new Point(414, 62);
            this.pCheckScriptMaxDays.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.pCheckScriptMaxDays.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.pCheckScriptMaxDays.Name = "pCheckScriptMaxDays";
            this.pCheckScriptMaxDays.Size = new Size(51, 21);
            this.pCheckScriptMaxDays.TabIndex = 10;
            this.pCheckScriptMaxDays.Value = new decimal(new int[] { 60, 0, 0, 0 });
            this.pCheckScriptMaxDays.ValueChanged += new EventHandler(this.pCheckScriptMaxDays_ValueChanged);

            // pImportDrugAsWell
            this.pImportDrugAsWell.AutoSize = true;
            this.pImportDrugAsWell.Location = new Point(100, 63);
            this.pImportDrugAsWell.Name = "pImportDrugAsWell";
            this.pImportDrugAsWell.Size = new Size(308, 19);
            this.pImportDrugAsWell.TabIndex = 9;
            this.pImportDrugAsWell.Text = "Import new drugs from scripts dispensed in the last";
            this.pImportDrugAsWell.UseVisualStyleBackColor = true;
            this.pImportDrugAsWell.CheckedChanged += new EventHandler(this.pImportDrugAsWell_CheckedChanged);

            // bImportAllPatients
            this.bImportAllPatients.Enabled = false;
            this.bImportAllPatients.Location = new Point(538, 9);
            this.bImportAllPatients.Name = "bImportAllPatients";
            this.bImportAllPatients.Size = new Size(98, 44);
            this.bImportAllPatients.TabIndex = 8;
            this.bImportAllPatients.Text = "Import All Patients";
            this.bImportAllPatients.UseVisualStyleBackColor = true;
            this.bImportAllPatients.Click += new EventHandler(this.bImportAllPatients_Click);

            // cbFacilities
            this.cbFacilities.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFacilities.FormattingEnabled = true;
            this.cbFacilities.Location = new Point(100, 9);
            this.cbFacilities.Name = "cbFacilities";
            this.cbFacilities.Size = new Size(432, 23);
            this.cbFacilities.Sorted = true;
            this.cbFacilities.TabIndex = 7;
            this.cbFacilities.SelectedIndexChanged += new EventHandler(this.cbFacilities_SelectedIndexChanged);

            // label3
            this.label3.AutoSize = true;
            this.label3.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new Point(50, 12);
            this.label3.Name = "label3";
            this.label3.Size = new Size(44, 15);
            this.label3.TabIndex = 6;
            this.label3.Text = "Facility";

            // pMax
            this.pMax.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.pMax.Location = new Point(456, 39);
            this.pMax.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.pMax.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.pMax.Name = "pMax";
            this.pMax.Size = new Size(67, 21);
            this.pMax.TabIndex = 5;
            this.pMax.Value = new decimal(new int[] { 50, 0, 0, 0 });

            // label2
            this.label2.AutoSize = true;
            this.label2.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new Point(382, 41);
            this.label2.Name = "label2";
            this.label2.Size = new Size(68, 15);
            this.label2.TabIndex = 4;
            this.label2.Text = "Display top";

            // bImport
            this.bImport.Enabled = false;
            this.bImport.Location = new Point(642, 12);
            this.bImport.Name = "bImport";
            this.bImport.Size = new Size(119, 41);
            this.bImport.TabIndex = 3;
            this.bImport.Text = "Import Selected Patient(s)";
            this.bImport.UseVisualStyleBackColor = true;
            this.bImport.Click += new EventHandler(this.bImport_Click);

            // bSearch
            this.bSearch.Location = new Point(280, 37);
            this.bSearch.Name = "bSearch";
            this.bSearch.Size = new Size(87, 22);
            this.bSearch.TabIndex = 2;
            this.bSearch.Text = "Search";
            this.bSearch.UseVisualStyleBackColor = true;
            this.bSearch.Click += new EventHandler(this.bSearch_Click);

            // pName
            this.pName.CharacterCasing = CharacterCasing.Upper;
            this.pName.Location = new Point(100, 38);
            this.pName.Name = "pName";
            this.pName.Size = new Size(161, 21);
            this.pName.TabIndex = 1;
            this.pName.KeyUp += new KeyEventHandler(this.pName_KeyUp);

            // label1
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new Point(12, 41);
            this.label1.Name = "label1";
            this.label1.Size = new Size(82, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Patient Name";

            // pResult
            this.pResult.AllowUserToAddRows = false;
            this.pResult.AllowUserToDeleteRows = false;
            this.pResult.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.pResult.Columns.AddRange(new DataGridViewColumn[] {
                this.pnumber,
                this._ptitle,
                this.pfirstname,
                this.psurname,
                this._proomno,
                this.psex,
                this.AlreadyImported,
                this.pbirthdate,
                this.paddress,
                this.psuburb,
                this._pnursecode,
                this._ppostcode,
                this._pphoneno,
                this._pmedicare,
                this._pallergy,
                this.PCONCTYPE,
                this.PCONCNO,
                this.PSAFENTNO,
                this.PWARDNO,
                this.PTYPE,
                this.PREPATNO});
            this.pResult.Dock = DockStyle.Fill;
            this.pResult.Location = new Point(0, 88);
            this.pResult.Name = "pResult";
            this.pResult.ReadOnly = true;
            this.pResult.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.pResult.Size = new Size(784, 320);
            this.pResult.TabIndex = 2;
            this.pResult.CellPainting += new DataGridViewCellPaintingEventHandler(this.pResult_CellPainting);
            this.pResult.RowPrePaint += new DataGridViewRowPrePaintEventHandler(this.pResult_RowPrePaint);

            // pnumber
            this.pnumber.DataPropertyName = "pnumber";
            this.pnumber.HeaderText = "Patient #";
            this.pnumber.Name = "pnumber";
            this.pnumber.ReadOnly = true;
            this.pnumber.Width = 80;

            // _ptitle
            this._ptitle.DataPropertyName = "ptitle";
            this._ptitle.HeaderText = "Title";
            this._ptitle.Name = "_ptitle";
            this._ptitle.ReadOnly = true;
            this._ptitle.Width = 80;

            // pfirstname
            this.pfirstname.DataPropertyName = "pfirstname";
            this.pfirstname.HeaderText = "First Name";
            this.pfirstname.Name = "pfirstname";
            this.pfirstname.ReadOnly = true;
            this.pfirstname.Width = 200;

            // psurname
            this.psurname.DataPropertyName = "psurname";
            this.psurname.HeaderText = "Last Name";
            this.psurname.Name = "psurname";
            this.psurname.ReadOnly = true;
            this.psurname.Width = 200;

            // _proomno
            this._proomno.DataPropertyName = "proomno";
            this._proomno.HeaderText = "Room";
            this._proomno.Name = "_proomno";
            this._proomno.ReadOnly = true;
            this._proomno.Width = 60;

            // psex
            this.psex.DataPropertyName = "psex";
            this.psex.HeaderText = "Gender";
            this.psex.Name = "psex";
            this.psex.ReadOnly = true;
            this.psex.Width = 80;

            // AlreadyImported
            this.AlreadyImported.DataPropertyName = "alreadyImported";
            this.AlreadyImported.HeaderText = "AlreadyImported";
            this.AlreadyImported.Name = "AlreadyImported";
            this.AlreadyImported.ReadOnly = true;
            this.AlreadyImported.Visible = false;

            // pbirthdate
            this.pbirthdate.DataPropertyName = "pbirthdate";
            this.pbirthdate.HeaderText = "Date of Birth";
            this.pbirthdate.Name = "pbirthdate";
            this.pbirthdate.ReadOnly = true;

            // paddress
            this.paddress.DataPropertyName = "paddress";
            this.paddress.HeaderText = "Address";
            this.paddress.Name = "paddress";
            this.paddress.ReadOnly = true;
            this.paddress.Width = 300;

            // psuburb
            this.psuburb.DataPropertyName = "psuburb";
            this.psuburb.HeaderText = "Suburb";
            this.psuburb.Name = "psuburb";
            this.psuburb.ReadOnly = true;

            // _pnursecode
            this._pnursecode.DataPropertyName = "pnursecode";
            this._pnursecode.HeaderText = "pnursecode";
            this._pnursecode.Name = "_pnursecode";
            this._pnursecode.ReadOnly = true;
            this._pnursecode.Visible = false;

            // _ppostcode
            this._ppostcode.DataPropertyName = "ppostcode";
            this._ppostcode.HeaderText = "ppostcode";
            this._ppostcode.Name = "_ppostcode";
            this._ppostcode.ReadOnly = true;
            this._ppostcode.Visible = false;

            // _pphoneno
            this._pphoneno.DataPropertyName = "pphoneno";
            this._pphoneno.HeaderText = "phoneno";
            this._pphoneno.Name = "_pphoneno";
            this._pphoneno.ReadOnly = true;
            this._pphoneno.Visible = false;

            // _pmedicare
            this._pmedicare.DataPropertyName = "pmedicare";
            this._pmedicare.HeaderText = "medicare";
            this._pmedicare.Name = "_pmedicare";
            this._pmedicare.ReadOnly = true;
            this._pmedicare.Visible = false;

            // _pallergy
            this._pallergy.DataPropertyName = "pallergy";
            this._pallergy.HeaderText = "Allergy";
            this._pallergy.Name = "_pallergy";
            this._pallergy.ReadOnly = true;
            this._pallergy.Visible = false;

            // PCONCTYPE
            this.PCONCTYPE.DataPropertyName = "PCONCTYPE";
            this.PCONCTYPE.HeaderText = "PCONCTYPE";
            this.PCONCTYPE.Name = "PCONCTYPE";
            this.PCONCTYPE.ReadOnly = true;
            this.PCONCTYPE.Visible = false;

            // PCONCNO
            this.PCONCNO.DataPropertyName = "PCONCNO";
            this.PCONCNO.HeaderText = "PCONCNO";
            this.PCONCNO.Name = "PCONCNO";
            this.PCONCNO.ReadOnly = true;
            this.PCONCNO.Visible = false;

            // PSAFENTNO
            this.PSAFENTNO.DataPropertyName = "PSAFENTNO";
            this.PSAFENTNO.HeaderText = "PSAFENTNO";
            this.PSAFENTNO.Name = "PSAFENTNO";
            this.PSAFENTNO.ReadOnly = true;
            this.PSAFENTNO.Visible = false;

            // PWARDNO
            this.PWARDNO.DataPropertyName = "PWARDNO";
            this.PWARDNO.HeaderText = "PWARDNO";
            this.PWARDNO.Name = "PWARDNO";
            this.PWARDNO.ReadOnly = true;
            this.PWARDNO.Visible = false;

            // PTYPE
            this.PTYPE.DataPropertyName = "PTYPE";
            this.PTYPE.HeaderText = "PTYPE";
            this.PTYPE.Name = "PTYPE";
            this.PTYPE.ReadOnly = true;
            this.PTYPE.Visible = false;

            // PREPATNO
            this.PREPATNO.DataPropertyName = "PREPATNO";
            this.PREPATNO.HeaderText = "PREPATNO";
            this.PREPATNO.Name = "PREPATNO";
            this.PREPATNO.ReadOnly = true;
            this.PREPATNO.Visible = false;

            // fmImportFromFRED
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(784, 462);
            this.Controls.Add(this.pResult);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "fmImportFromFRED";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Import Patient From FRED";
            this.FormClosing += new FormClosingEventHandler(this.fmImportFromFRED_FormClosing);
            this.Load += new EventHandler(this.fmImportFromFRED_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize)(this.pCheckScriptMaxDays)).EndInit();
            ((ISupportInitialize)(this.pMax)).EndInit();
            ((ISupportInitialize)(this.pResult)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
