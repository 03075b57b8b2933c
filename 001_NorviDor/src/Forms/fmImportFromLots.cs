/*
 * Imports patients and their recent dispensed scripts from a LOTS pharmacy database into the local
 * ActiveRecord model. The constructor opens a single OLE DB connection that every later query
 * shares. Search lists LOTS people, optionally limited to the chosen facility, and flags those
 * already imported. Import then adds or updates each selected patient and, once a patient is
 * saved, copies that patient's recent scripts into prescriptions on the patient's last foil.
 * Searching and importing both need a facility selected in the combo box, since its code filters
 * the search and becomes the patient's facility.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using NorviDor.Models;
using Castle.ActiveRecord;
using System.Data.OleDb;
using NLog;

namespace NorviDor.Forms
{
    /// <summary>
    /// Form that searches LOTS and imports the selected people; it keeps one open connection from
    /// construction until the form closes.
    /// </summary>
    public class fmImportFromLots : MetroForm
    {
        /// <summary>
        /// Shared LOTS connection used by search, facility check, patient add/update and script
        /// import; it stays null when LOTS is not configured, and checkNursingCode then returns
        /// false.
        /// </summary>
        private OleDbConnection lotsconn;
        private IContainer components;
        private Panel panel2;
        private ComboBox cbFacilities;
        private Label label3;
        private NumericUpDown pMax;
        private Label label2;
        private Button bImport;
        private TextBox pName;
        private Label label1;
        private Panel panel1;
        private DataGridView pResult;
        private Label lbInfo;
        private DataGridViewTextBoxColumn pnumber;
        private DataGridViewTextBoxColumn pfirstname;
        private DataGridViewTextBoxColumn psurname;
        private DataGridViewTextBoxColumn psex;
        private DataGridViewTextBoxColumn AlreadyImported;
        private DataGridViewTextBoxColumn pbirthdate;
        private DataGridViewTextBoxColumn paddress;
        private DataGridViewTextBoxColumn psuburb;
        private DataGridViewTextBoxColumn Postcode;
        private DataGridViewTextBoxColumn MedicareNo;
        private DataGridViewTextBoxColumn RoomNumber;
        private ButtonAdv bClose;
        private ButtonAdv bSearch;

        public fmImportFromLots()
        {
            InitializeComponent();
            lbInfo.Text = "";

            // When LOTS is not linked, no connection is made and Search stays disabled, so the
            // search query is never run.
            if (fmPPP.userSettings.IsLinkedToLots)
            {
                if (lotsconn == null)
                {
                    // Default Jet source is lots.mdb inside the configured folder, e.g. folder
                    // C:\Lots gives Data Source=C:\Lots\lots.mdb.
                    string pathToLotsFolder = String.Format("{0}\\lots.mdb", fmPPP.userSettings.LotsDataBaseFolder);
                    string connstr = String.Format(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}", pathToLotsFolder);

                    // With SQL mode on, the configured OLE DB string replaces the Jet one
                    // entirely.
                    if (fmPPP.userSettings.LotsUseSQL)
                    {
                        connstr = fmPPP.userSettings.LotsSQLConnectionStringOleDB;
                    }

                    lotsconn = new OleDbConnection(connstr);
                }
                if (lotsconn.State != ConnectionState.Open)
                {
                    lotsconn.Open();
                }
                bSearch.Enabled = true;
            }
            else
            {
                bSearch.Enabled = false;
                MessageBox.Show("You need to configure path to LOTS in Options before you can use this function!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            
            // Facilities fill the combo as objects, so handlers can cast SelectedItem back to
            // Facility; the combo is Sorted.
            cbFacilities.Items.Clear();
            Facility[] fs = Facility.FindAll();
            foreach (Facility f in fs)
            {
                cbFacilities.Items.Add(f);
            }

            // Applies the current user's role to the form's controls after they are all built.
            Utils.ApplyACL(this, fmPPP.userSettings.CurrentUser.Role);
        }

        private void bSearch_Click(object sender, EventArgs e)
        {
            // Nothing is searched until a facility is picked.
            if (cbFacilities.SelectedIndex == -1) return;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                Facility f = (Facility)cbFacilities.SelectedItem;
                // A facility counts as a nursing home here only when its code is found as a
                // LookupCode in LOTS; that decides whether results are limited to that
                // institution.
                bool isNursingHome = checkNursingCode(f);
                // pMax runs from 10 to 999 in steps of 10 (default 50) and is put straight into
                // TOP, so at most that many rows return.
                int maxRows = Convert.ToInt32(pMax.Value);
                string name = pName.Text.Trim();
                string sql = String.Format(
                    @"select top {0} p.personid as pnumber, p.firstname as pfirstname, p.lastname as psurname, 
                    p.birthdate as pbirthdate, p.gender as psex, 0 as alreadyImported , p.address as paddress, p.suburb as psuburb
                    , p.MedicareNo, p.RoomNumber, d.FirstName as DoctorFirstName, d.LastName as DoctorLastName, d.FaxNumber
                    , p.PostCode
                    from (person p inner join InstitutionNew b on p.InstitutionID = b.InstitutionID ) 
                    left join doctor d on p.DefaultDoctor = d.DoctorID
                    where b.LookupCode = ? 
                    order by p.firstname, p.lastname", maxRows);

                // Four query shapes: with the facility in LOTS, join InstitutionNew and filter by
                // LookupCode, with or without a name filter; otherwise search all people, with or
                // without a name filter. Every path overwrites the first query.
                if (isNursingHome)
                {
                    if (name.Length > 0)
                    {
                        sql = String.Format(
                        @"select top {0} p.personid as pnumber, p.firstname as pfirstname, p.lastname as psurname, 
                    p.birthdate as pbirthdate, p.gender as psex, 0 as alreadyImported , p.address as paddress, p.suburb as psuburb
                    , p.MedicareNo, p.RoomNumber, d.FirstName as DoctorFirstName, d.LastName as DoctorLastName, d.FaxNumber
                    , p.PostCode
                    from (person p inner join InstitutionNew b on p.InstitutionID = b.InstitutionID) 
                    left join doctor d on p.DefaultDoctor = d.DoctorID  where  (p.firstname like ? or p.lastname like ?) 
                    and b.LookupCode = ? 
                    order by p.firstname, p.lastname", maxRows);
                    }
                    else
                    {
                        sql = String.Format(
                        @"select top {0} p.personid as pnumber, p.firstname as pfirstname, p.lastname as psurname, 
                    p.birthdate as pbirthdate, p.gender as psex, 0 as alreadyImported , p.address as paddress, p.suburb as psuburb
                    , p.MedicareNo, p.RoomNumber, d.FirstName as DoctorFirstName, d.LastName as DoctorLastName, d.FaxNumber
                    , p.PostCode
                    from (person p inner join InstitutionNew b on p.InstitutionID = b.InstitutionID) 
                    left join doctor d on p.DefaultDoctor = d.DoctorID  where  b.LookupCode = ? 
                    order by p.firstname, p.lastname", maxRows);
                    }
                }
                else
                {
                    if (name.Length > 0)
                    {
                        sql = String.Format(
                    @"select top {0} p.personid as pnumber, p.firstname as pfirstname, p.lastname as psurname, 
                    p.birthdate as pbirthdate, p.gender as psex, 0 as alreadyImported , p.address as paddress, p.suburb as psuburb
                    , p.MedicareNo, p.RoomNumber, d.FirstName as DoctorFirstName, d.LastName as DoctorLastName, d.FaxNumber
                    , p.PostCode
                    from person p left join doctor d on p.DefaultDoctor = d.DoctorID  where  (p.firstname like ? or p.lastname like ?) 
                    order by p.firstname, p.lastname", maxRows);
                    }
                    else
                    {
                        sql = String.Format(
                    @"select top {0} p.personid as pnumber, p.firstname as pfirstname, p.lastname as psurname, 
                    p.birthdate as pbirthdate, p.gender as psex, 0 as alreadyImported , p.address as paddress, p.suburb as psuburb
                    , p.MedicareNo, p.RoomNumber, d.FirstName as DoctorFirstName, d.LastName as DoctorLastName, d.FaxNumber
                    , p.PostCode
                    from person p left join doctor d on p.DefaultDoctor = d.DoctorID   
                    order by p.firstname, p.lastname", maxRows);
                    }
                }
                // OLE DB placeholders are positional, so parameters are added in query order: the
                // two name patterns first, then the facility code.
                OleDbCommand cmd = lotsconn.CreateCommand();
                cmd.CommandText = sql;
                if (name.Length > 0)
                {
                    // Name becomes a prefix pattern, e.g. SMI gives SMI%, matching first or last
                    // names that start with SMI; the text box forces upper case.
                    cmd.Parameters.AddWithValue("?", name + "%");
                    cmd.Parameters.AddWithValue("?", name + "%");
                }
                if (isNursingHome)
                {
                    cmd.Parameters.AddWithValue("?", f.Code ?? "");
                }
                OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
                DataSet ds = new DataSet();
                adapter.Fill(ds, "T");
                
                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    // Gender codes are turned into display words: M gives Male, F gives Female,
                    // and anything else, including blank, gives Unknown.
                    string psex = Convert.ToString(r["psex"]).Trim();
                    if (psex == "M")
                    {
                        r["psex"] = "Male";
                    }
                    else if (psex == "F")
                    {
                        r["psex"] = "Female";
                    }
                    else
                    {
                        r["psex"] = "Unknown";
                    }
                    // The hidden alreadyImported column drives both the row colour and the
                    // add-or-update choice on import.
                    int pnumber = Convert.ToInt32(r["pnumber"]);
                    if (hasImported(pnumber))
                    {
                        r["alreadyImported"] = 1;
                    }
                    else
                    {
                        r["alreadyImported"] = 0;
                    }
                }
                // Binding replaces any previous result; DataPropertyName links the designer
                // columns to the query aliases.
                this.pResult.DataSource = ds.Tables[0];
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// A LOTS person counts as imported when any local Patient carries its id as FredPatientId.
        /// </summary>
        private bool hasImported(int pnumber)
        {
            Patient[] ps = Patient.FindByFredPatientId(pnumber);
            if (ps == null || ps.Length == 0)
            {
                return false;
            }
            // imported before
            return true;
        }

        /// <summary>
        /// Header cells have RowIndex -1 and are skipped; imported rows are painted light blue,
        /// others white.
        /// </summary>
        private void pResult_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex == -1) return;
            DataGridViewRow row = pResult.Rows[e.RowIndex];
            int alreadyImported = Convert.ToInt32(row.Cells["alreadyImported"].Value);
            if (alreadyImported == 1)
            {
                e.CellStyle.BackColor = Color.LightBlue;
            }
            else
            {
                e.CellStyle.BackColor = Color.White;
            }
        }

        private void cbFacilities_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Import is enabled only while a facility is selected.
            bImport.Enabled = cbFacilities.SelectedIndex != -1;

            Facility f = (Facility)cbFacilities.SelectedItem;
            bool isNursingHome = checkNursingCode(f);
            if (isNursingHome)
            {
                // The info label shows whether the chosen facility code exists in LOTS, e.g. ABC
                // (in Lots).
                lbInfo.Text = String.Format("{0} (in Lots)", f.Code.Trim());
            }
            else
            {
                lbInfo.Text = String.Format("{0} (not in Lots)", f.Code.Trim());
            }
        }

        /// <summary>
        /// Returns true when at least one InstitutionNew row has the facility's code as LookupCode;
        /// a null code is searched as an empty string.
        /// </summary>
        private bool checkNursingCode(Facility facility)
        {
            bool checkNursingCode = false;
            if (lotsconn == null)
            {
                return checkNursingCode;
            }
            String sqlString =
                "SELECT InstitutionID, LookupCode, InstitutionName, ADDRESS, SUBURB, PHONE \r\n" +
                    "                    from InstitutionNew WHERE LookupCode = ?";

            OleDbCommand cmd = lotsconn.CreateCommand();
            cmd.CommandText = sqlString;
            cmd.Parameters.AddWithValue("?", facility.Code ?? "");

            // Only the first row is read; finding any match is enough.
            OleDbDataReader reader = cmd.ExecuteReader();
            if (reader.Read())
            {
                checkNursingCode = true;
            }

            reader.Close();
            reader.Dispose();
            cmd.Dispose();

            return checkNursingCode;
        }

        /// <summary>
        /// Releases the shared connection when the form closes; every query in the form depends on
        /// it staying open until then.
        /// </summary>
        private void fmImportFromLots_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (lotsconn != null)
            {
                if (lotsconn.State == ConnectionState.Open)
                {
                    lotsconn.Close();
                }
                lotsconn.Dispose();
            }
        }

        private void bClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Processes every selected grid row: adds or updates the patient, then imports that
        /// patient's scripts.
        /// </summary>
        private void bImport_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                foreach (DataGridViewRow row in pResult.SelectedRows)
                {
                    // Doctor and postcode cells have no designer column; they come from the bound
                    // table's other query columns.
                    int pnumber = Convert.ToInt32(row.Cells["pnumber"].Value);
                    int alreadyImported = Convert.ToInt32(row.Cells["alreadyImported"].Value);
                    String firstname = Utils.ToZ(row.Cells["pfirstname"].Value);
                    String lastname = Utils.ToZ(row.Cells["psurname"].Value);
                    // psex holds the display word set during search, e.g. Male, which add/update
                    // reduce back to M through StartsWith.
                    String psex = Utils.ToZ(row.Cells["psex"].Value);
                    String address = Utils.ToZ(row.Cells["paddress"].Value);
                    String suburb = Convert.ToString(row.Cells["psuburb"].Value);
                    String postcode = Convert.ToString(row.Cells["postcode"].Value);
                    String medicareNo = Utils.ToZ(row.Cells["MedicareNo"].Value);
                    String room = Utils.ToZ(row.Cells["RoomNumber"].Value);
                    DateTime birthdate = toDateTime(row.Cells["pbirthdate"].Value);
                    
                    String drFirstName = Utils.ToZ( row.Cells["DoctorFirstName"].Value);
                    String drLastName = Utils.ToZ(row.Cells["DoctorLastName"].Value);
                    String drFaxNumber = Utils.ToZ( row.Cells["FaxNumber"].Value);

                    // Rows with a blank first or last name are skipped without a message.
                    if (firstname.Trim().Length == 0 || lastname.Trim().Length == 0)
                    {
                        // just for safety ...
                        continue;
                    }
                    Patient p = null;

                    // The flag set at search time picks update for existing patients and add for
                    // new ones.
                    if (alreadyImported == 1)
                    {
                        // update
                        p = updatePatient(pnumber, firstname, lastname, psex, birthdate, address, suburb, medicareNo, room, drFirstName, drLastName, drFaxNumber, postcode);
                    }
                    else
                    {
                        // add
                        p = addPatient(pnumber, firstname, lastname, psex, birthdate, address, suburb, medicareNo, room, drFirstName, drLastName, drFaxNumber, postcode);
                    }

                    // Scripts are imported only when a patient was saved; updatePatient returns
                    // null when no local match exists.
                    if (p != null)
                    {
                        importDrugsFromScripts(p.Id, fmPPP.userSettings.LotsUseSQL);
                    }
                }
                this.Cursor = Cursors.Default;
                // The success message appears when any row was selected, even if every row was
                // skipped.
                if (pResult.SelectedRows.Count > 0)
                {
                    MessageBox.Show("Patients imported!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The cursor is reset here whether the import succeeds or fails.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Copies the patient's LOTS scripts dispensed within the configured day window into new
        /// prescriptions, resolving each LOTS drug to a local Drug and asking the user when no
        /// match or saved mapping exists.
        /// </summary>
        private void importDrugsFromScripts(int patientId, bool isSQLServer)
        {
            // Runs inside an ActiveRecord session scope with FlushAction.Never while the saves and
            // lookups below are made.
            using (var cycleScope = new SessionScope(FlushAction.Never))
            {
                // LOTS lookup tables are loaded once per patient and used below to translate
                // directions and map colour, shape and marking codes to text.
                Dictionary<String, String> lotsSigs = LotsUtils.loadLotsSigs(lotsconn);
                Dictionary<int, String> lotsDrugShapes = LotsUtils.loadLotsDrugShape(lotsconn);
                Dictionary<int, String> lotsDrugColours = LotsUtils.loadLotsDrugColour(lotsconn);
                Dictionary<int, String> lotsDrugMarkings = LotsUtils.loadLotsDrugMarking(lotsconn);

                Patient p = Patient.FindById(patientId);
                // Drug codes already on the patient; the loop adds to it so a drug matched by
                // AUSTR or APN is prescribed only once.
                List<String> codesOriginallyUsed = p.AllDrugCodesUsed;

                String sqlString =
                    "\r\nSELECT Script.DrugID as SDRUGCODE, Script.OriginalDrugName as SDRUGDESC, Drug.GenericName as SALTDESC\r\n" +
                        ",Script.Instructions as SSIGS\r\n" +
                        ", MultiDrug.CPINumber AS AUSTR, Drug.DescColour as Colour, Drug.DescShape as Shape, Drug.DescMarking as Marking\r\n" +
                        ", Barcode.Barcode as APNCode, DrugStrength.Strength as Strength\r\n" +
                        "FROM ((Script INNER JOIN Drug ON Script.DrugID = Drug.DrugID) LEFT JOIN MultiDrug ON \r\n" +
                        "Script.MultiDrugID = MultiDrug.MultiDrugID) left join Barcode on Drug.DrugID = Barcode.StockID\r\n" +
                        "left join DrugStrength on Drug.MasterDrugID = DrugStrength.MasterDrugID\r\n" +
                        " where script.PersonID = {0} and DateDispensed > ?\r\n" +
                        "order by ScriptID";
                // PersonID is formatted into the text, and DateDispensed stays a placeholder that
                // the Jet branch fills.
                sqlString = String.Format(sqlString, p.FredPatientId);

                OleDbCommand cmd = lotsconn.CreateCommand();
                if (isSQLServer)
                {
                    // For SQL Server the cutoff is written as a yyyy-MM-dd literal, e.g.
                    // MaxDaysToCheckScript 30 on 2020-03-31 gives '2020-03-01'.
                    sqlString =
                "\r\nSELECT Script.DrugID as SDRUGCODE, Script.OriginalDrugName as SDRUGDESC, Drug.GenericName as SALTDESC\r\n" +
                    ",Script.Instructions as SSIGS\r\n" +
                    ", MultiDrug.CPINumber AS AUSTR, Drug.DescColour as Colour, Drug.DescShape as Shape, Drug.DescMarking as Marking\r\n" +
                    ", Barcode.Barcode as APNCode, DrugStrength.Strength as Strength\r\n" +
                    "FROM ((Script INNER JOIN Drug ON Script.DrugID = Drug.DrugID) LEFT JOIN MultiDrug ON \r\n" +
                    "Script.MultiDrugID = MultiDrug.MultiDrugID) left join Barcode on Drug.DrugID = Barcode.StockID\r\n" +
                    "left join DrugStrength on Drug.MasterDrugID = DrugStrength.MasterDrugID\r\n" +
                    " where script.PersonID = {0} and DateDispensed > '" + DateTime.Now.AddDays(fmPPP.userSettings.MaxDaysToCheckScript * -1).ToString("yyyy-MM-dd") + "' order by ScriptID";

                    sqlString = String.Format(sqlString, p.FredPatientId);
                    cmd.CommandText = sqlString;
                }
                else
                {
                    cmd.CommandText = sqlString;
                    // For Jet the cutoff is passed as a typed Date parameter: now minus
                    // MaxDaysToCheckScript days.
                    cmd.Parameters.Add("", OleDbType.Date).Value = DateTime.Now.AddDays(fmPPP.userSettings.MaxDaysToCheckScript * -1);
                }


                OleDbDataAdapter adapter = new OleDbDataAdapter(cmd);
                DataSet ds = new DataSet();
                adapter.Fill(ds, "T");
                foreach (DataRow r in ds.Tables[0].Rows)
                {
                    String lsCode = Utils.ToZ(r, "SDRUGCODE"); ;
                    String lsAustr = Utils.ToZ(r, "AUSTR");
                    String lApnCode = Utils.ToZ(r, "APNCode");
                    String lStrength = Utils.ToZ(r, "Strength");

                    // Drug matching order: AUSTR with strength, then APN barcode, then a saved
                    // LOTS mapping, then the user's choice in a dialog.
                    Drug d = Drug.FindByAUSTRAndStrength(lsAustr, lStrength);
                    if (d == null)
                    {
                        // An APN code of "0" is not used for barcode lookup.
                        if (lApnCode != "0")
                        {
                            d = Drug.FindByAPNCode(lApnCode);
                        }

                        if (d == null)
                        {
                            LotsDrugMapping mapping = LotsDrugMapping.FindMapping(Convert.ToInt32(lsCode), lsAustr, lApnCode, lStrength);
                            if (mapping != null)
                            {
                                // A saved mapping gives the local drug id directly as its primary
                                // key.
                                d = (Drug)ActiveRecordBase.FindByPrimaryKey(typeof(Drug), Convert.ToInt32(mapping.FredDrugCode), false);
                            }
                            if (mapping == null)
                            {
                                String drugName = Utils.ToZ(r, "SDRUGDESC");
                                String drugGenName = Utils.ToZ(r, "SALTDESC");

                                // Modal dialog; whatever drug the user picks is saved as a new
                                // mapping so the same LOTS drug is matched without asking next
                                // time.
                                fmSelectDrug fms = new fmSelectDrug(drugName, drugGenName, lsAustr, lApnCode, lStrength);
                                fms.ShowDialog();
                                d = fms.SelectedDrug;
                                if (d != null)
                                {
                                    mapping = new LotsDrugMapping();
                                    mapping.APNCode = lApnCode;
                                    mapping.LotsDrugID = Convert.ToInt32(lsCode);
                                    mapping.AUSTR = lsAustr;
                                    mapping.Strength = lStrength;
                                    mapping.FredDrugCode = d.Id.ToString();
                                    mapping.SmartSave();
                                }
                            }
                        }
                        else
                        {
                            // Duplicate check for drugs found by APN: a code already used skips
                            // the script.
                            if (codesOriginallyUsed.Contains(d.Code))
                            {
                                continue;
                            }
                            codesOriginallyUsed.Add(d.Code);
                        }
                    }
                    else
                    {
                        if (codesOriginallyUsed.Contains(d.Code))
                        {
                            continue;
                        }
                        else
                        {
                            codesOriginallyUsed.Add(d.Code);
                        }
                    }

                    // LOTS directions are translated through the loaded sig table into the
                    // prescription's direction text.
                    String pd_note = LotsUtils.translateLotsSig(lotsSigs, Utils.ToZ(r, "SSIGS"));

                    codesOriginallyUsed.Add(lsCode);

                    // When no local drug was found or chosen, a new Drug is created from the LOTS
                    // row, using the LOTS drug id as its code.
                    if (d == null)
                    {
                        int colourcode = Utils.ToI(r, "Colour");
                        int markingcode = Utils.ToI(r, "Marking");
                        int shapecode = Utils.ToI(r, "Shape");

                        d = new Drug();
                        d.Code = lsCode;
                        d.Name = Utils.ToZ(r, "SDRUGDESC"); ;
                        d.Genname = Utils.ToZ(r, "SALTDESC"); ;
                        d.Austr = lsAustr;
                        // Colour, marking and shape codes missing from the lookup tables leave
                        // those drug fields unset.
                        if (lotsDrugColours.ContainsKey(colourcode))
                        {
                            d.Colour = lotsDrugColours[colourcode];
                        }
                        if (lotsDrugMarkings.ContainsKey(markingcode))
                        {
                            d.Marking = lotsDrugMarkings[markingcode];
                        }

                        if (lotsDrugShapes.ContainsKey(shapecode))
                        {
                            d.Shape = lotsDrugShapes[shapecode];
                        }

                        d.AuthorisedDateTime = Consts.EmptyDate;
                        d.SmartSave();
                    }
                    // A patient with no foils gets a first foil, cycle A; sachet facilities take
                    // their eight default timeslots as headings and smart robotic pack settings,
                    // others a normal foil.
                    if (p.Foils.Count == 0)
                    {
                        Foil foil1 = new Foil();
                        foil1.Label = "Foil 1";
                        foil1.Heading1 = p.Heading1;
                        foil1.Heading2 = p.Heading2;
                        foil1.Heading3 = p.Heading3;
                        foil1.Heading4 = p.Heading4;
                        foil1.Patient = p;

                        if (p.Facility.IsSachet)
                        {
                            foil1.Heading1 = p.Facility.DefaultTimeslot1;
                            foil1.Heading2 = p.Facility.DefaultTimeslot2;
                            foil1.Heading3 = p.Facility.DefaultTimeslot3;
                            foil1.Heading4 = p.Facility.DefaultTimeslot4;
                            foil1.Heading5 = p.Facility.DefaultTimeslot5;
                            foil1.Heading6 = p.Facility.DefaultTimeslot6;
                            foil1.Heading7 = p.Facility.DefaultTimeslot7;
                            foil1.Heading8 = p.Facility.DefaultTimeslot8;

                            foil1.SetAsSmartFoil();
                            foil1.SetSmartRoboticPack();

                        }
                        else
                        {
                            foil1.SetAsNormalFoil();
                        }
                        foil1.Cycle = "A";
                        foil1.SmartSave();

                        EventUtils.Add(foil1.Patient, foil1.LogEntry, Consts.CATEGORY_FOIL, Consts.ACT_ADD, foil1);
                    }
                    // Refresh reloads the patient so Foils includes a foil just saved; the
                    // prescription always goes onto the last foil in the list.
                    p.Refresh();
                    Foil foil2 = (Foil)p.Foils[p.Foils.Count - 1];

                    Prescription preDrug = new Prescription();
                    preDrug.Foil = foil2;
                    preDrug.DrugCode = d.Code;
                    preDrug.DrugName = Utils.ToZ(d.Name, 250);
                    preDrug.PackType = Consts.PACKED;
                    preDrug.Route = Consts.ORAL;
                    preDrug.Colour = d.Colour;
                    preDrug.Shape = d.Shape;
                    preDrug.Marking = d.Marking;
                    // default
                    preDrug.NoStartDate = true;
                    preDrug.NoEndDate = true;
                    preDrug.Mon = true;
                    preDrug.Tue = true;
                    preDrug.Wed = true;
                    preDrug.Thur = true;
                    preDrug.Fri = true;
                    preDrug.Sat = true;
                    preDrug.Sun = true;
                    preDrug.Dir = pd_note;
                    preDrug.AltName = d.Genname;
                    preDrug.AltBrands = d.AltBrands;
                    preDrug.DoNotCrush = d.DoNotCrush;
                    preDrug.SmartSave();
                    // Each prescription is logged as an add event against the foil's patient.
                    EventUtils.Add(foil2.Patient, preDrug.LogEntry, Consts.CATEGORY_PRESCRIPTION, Consts.ACT_ADD, preDrug);
                }
            }
        }

        /// <summary>
        /// Parses the first ten characters of the value's text as day/month/year, e.g. "25/12/1950
        /// 00:00:00" gives 25 Dec 1950.
        /// </summary>
        private DateTime toDateTime(object p)
        {
            // Fallback date, returned when the text is under ten characters, not numeric or not a
            // valid date; its year fails the Year > 1900 check, so no birth date is stored.
            DateTime d = new DateTime(1899, 12, 30);
            try
            {
                String[] ps = Convert.ToString(p).Substring(0, 10).Split('/');
                if (ps.Length >= 3)
                {
                    d = new DateTime(Convert.ToInt32(ps[2]), Convert.ToInt32(ps[1]), Convert.ToInt32(ps[0]));
                }
            }
            catch
            {
                // no need to do anything
            }
            return d;
        }

        /// <summary>
        /// Builds and saves a new local patient linked to the LOTS id, pulling allergies and
        /// diagnosis from LOTS and taking the facility from the combo box.
        /// </summary>
        private Patient addPatient(int pnumber, String firstname, String lastname, String gender, DateTime dob, String address, String suburb, String medicareNo, 
                                    String room, String drFirstName, String drLastName, String drFaxNumber, String postcode)
        {
            Patient p = new Patient();
            p.FredPatientId = pnumber;
            p.Firstname = firstname;
            p.Lastname = lastname;
            
            // Birth dates in 1900 or earlier, including the parse fallback, are not stored.
            if (dob.Year > 1900)
            {
                p.Dob = dob;
            }
            p.Address = address;
            p.Suburb = suburb;
            p.Postcode = postcode;

            // Only values starting with M or F set a gender; Unknown leaves it unset.
            if (gender.StartsWith("M"))
            {
                p.Gender = "M";
            }
            else if (gender.StartsWith("F"))
            {
                p.Gender = "F";
            }

            p.Allergies = Utils.GetPatientAllergiesFromLots(lotsconn, pnumber, fmPPP.userSettings.LotsUseSQL);
            p.Diagnosis = Utils.GetPatientDiagnosisFromLots(lotsconn, pnumber, fmPPP.userSettings.LotsUseSQL);
            p.Status = true;
            p.Facility = this.cbFacilities.SelectedItem as Facility;
            p.LinkedPharmacyDatabase = Consts.LOTS_DATA;

            p.MedicareNum = medicareNo;
            p.Room = room;
            // Id 0 marks the record as new before SmartSave.
            p.Id = 0;
            p.SuspendPackingFromDate = Consts.EmptyDate;
            p.SuspendPackingToDate = Consts.EmptyDate;

            p.SmartSave();

            EventUtils.Add(p, p.Fullname, Consts.CATEGORY_PATIENT, Consts.ACT_ADD);

            // The doctor is linked only after the patient is saved, and only when LOTS gave a
            // doctor first or last name.
            if (drFirstName.Length > 0 || drLastName.Length > 0)
            {
                updatePatientDoctor(p, drFirstName, drLastName, drFaxNumber);

            }
            return p;
        }

        /// <summary>
        /// Links the patient to the first local doctor with the same first and last name, or
        /// creates one; the LOTS fax number is stored in the doctor's Phone field.
        /// </summary>
        private void updatePatientDoctor(Patient p, String drFirstName, String drLastName, String drFaxNumber)
        {
            if (drFirstName.Length > 0 || drLastName.Length > 0)
            {
                Doctor[] ds = Doctor.FindByFirstNameAndLastName(drFirstName, drLastName);
                if (ds != null && ds.Length > 0)
                {
                    p.Doctor = ds[0];
                    p.SmartSave();
                }
                else
                {
                    // create new doctor 
                    Doctor d = new Doctor();
                    d.Firstname = drFirstName;
                    d.Lastname = drLastName;
                    d.Phone = drFaxNumber;
                    d.SmartSave();

                    p.Doctor = d;
                    p.SmartSave();
                }
            }
        }

        /// <summary>
        /// Overwrites the first local patient with this LOTS id using the row's current values and
        /// refreshed allergies and diagnosis; returns null when none is found.
        /// </summary>
        private Patient updatePatient(int pnumber, String firstname, String lastname, String gender, DateTime dob, String address, String suburb, String medicareNo,
                                    String room, String drFirstName, String drLastName, String drFaxNumber, String postcode)
        {
            Patient[] ps = Patient.FindByFredPatientId(pnumber);
            if (ps != null && ps.Length > 0)
            {
                Patient p = ps[0];
                p.Firstname = firstname;
                p.Lastname = lastname;
                // As in addPatient, an unparsed or pre-1901 date leaves the stored birth date
                // unchanged.
                if (dob.Year > 1900)
                {
                    p.Dob = dob;
                }
                p.Address = address;
                p.Suburb = suburb;
                p.Postcode = postcode;

                if (gender.StartsWith("M"))
                {
                    p.Gender = "M";
                }
                else if (gender.StartsWith("F"))
                {
                    p.Gender = "F";
                }
                // The patient moves to the facility selected now, even if it was imported under
                // another one.
                p.Facility = this.cbFacilities.SelectedItem as Facility;
                p.LinkedPharmacyDatabase = Consts.LOTS_DATA;

                p.MedicareNum = medicareNo;
                p.Room = room;

                p.Allergies = Utils.GetPatientAllergiesFromLots(lotsconn, pnumber, fmPPP.userSettings.LotsUseSQL);
                p.Diagnosis = Utils.GetPatientDiagnosisFromLots(lotsconn, pnumber, fmPPP.userSettings.LotsUseSQL);
                p.SmartSave();

                EventUtils.Add(p, p.Fullname, Consts.CATEGORY_PATIENT, Consts.ACT_UPDATE);

                if (drFirstName.Length > 0 || drLastName.Length > 0)
                {
                    updatePatientDoctor(p, drFirstName, drLastName, drFaxNumber);

                }
                return p;
            }
            // should not be here!
            return null;
        }

        /// <summary>
        /// Enter in the name box runs the same search as the button; the handler ignores sender and
        /// args, so nulls are passed.
        /// </summary>
        private void pName_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && bSearch.Enabled)
            {
                bSearch_Click(null, null);
            }
        }

        /// <summary>
        /// Disposes designer components; the LOTS connection is released in the closing handler
        /// instead.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: facility, name and row limit at the top, the result grid filling the
        /// middle, and info label and Close at the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cbFacilities = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pMax = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.bImport = new System.Windows.Forms.Button();
            this.bSearch = new Syncfusion.Windows.Forms.ButtonAdv();
            this.pName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bClose = new Syncfusion.Windows.Forms.ButtonAdv();
            this.lbInfo = new System.Windows.Forms.Label();
            this.pResult = new System.Windows.Forms.DataGridView();
            this.pnumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pfirstname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.psurname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.psex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AlreadyImported = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pbirthdate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.paddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.psuburb = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Postcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MedicareNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RoomNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pMax)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pResult)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            this.panel2.Controls.Add(this.cbFacilities);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.pMax);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.bImport);
            this.panel2.Controls.Add(this.bSearch);
            this.panel2.Controls.Add(this.pName);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Margin = new System.Windows.Forms.Padding(0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(848, 64);
            this.panel2.TabIndex = 2;
            // 
            // cbFacilities
            // 
            this.cbFacilities.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFacilities.FormattingEnabled = true;
            this.cbFacilities.Location = new System.Drawing.Point(117, 8);
            this.cbFacilities.Name = "cbFacilities";
            this.cbFacilities.Size = new System.Drawing.Size(503, 23);
            this.cbFacilities.Sorted = true;
            this.cbFacilities.TabIndex = 7;
            this.cbFacilities.SelectedIndexChanged += new System.EventHandler(this.cbFacilities_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(58, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 15);
            this.label3.TabIndex = 6;
            this.label3.Text = "Facility";
            // 
            // pMax
            // 
            this.pMax.Increment = new decimal(new int[] { 10, 0, 0, 0 });
            this.pMax.Location = new System.Drawing.Point(532, 37);
            this.pMax.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.pMax.Minimum = new decimal(new int[] { 10, 0, 0, 0 });
            this.pMax.Name = "pMax";
            this.pMax.Size = new System.Drawing.Size(78, 21);
            this.pMax.TabIndex = 5;
            this.pMax.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(446, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(68, 15);
            this.label2.TabIndex = 4;
            this.label2.Text = "Display top";
            // 
            // bImport
            // 
            this.bImport.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            this.bImport.Enabled = false;
            this.bImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bImport.Location = new System.Drawing.Point(660, 24);
            this.bImport.Name = "bImport";
            this.bImport.Size = new System.Drawing.Size(184, 31);
            this.bImport.TabIndex = 3;
            this.bImport.Text = "Import Selected Patient(s)";
            this.bImport.UseVisualStyleBackColor = false;
            this.bImport.Click += new System.EventHandler(this.bImport_Click);
            // 
            // bSearch
            // 
            this.bSearch.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            this.bSearch.BeforeTouchSize = new System.Drawing.Size(101, 26);
            this.bSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bSearch.Font = new System.Drawing.Font("Arial", 9F);
            this.bSearch.IsBackStageButton = false;
            this.bSearch.Location = new System.Drawing.Point(328, 33);
            this.bSearch.Name = "bSearch";
            this.bSearch.Size = new System.Drawing.Size(101, 26);
            this.bSearch.TabIndex = 2;
            this.bSearch.Text = "Search";
            this.bSearch.UseVisualStyleBackColor = true;
            this.bSearch.Click += new System.EventHandler(this.bSearch_Click);
            // 
            // pName
            // 
            this.pName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.pName.Location = new System.Drawing.Point(117, 36);
            this.pName.Name = "pName";
            this.pName.Size = new System.Drawing.Size(187, 21);
            this.pName.TabIndex = 1;
            this.pName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.pName_KeyUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(14, 38);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Patient Name";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.bClose);
            this.panel1.Controls.Add(this.lbInfo);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 410);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(848, 54);
            this.panel1.TabIndex = 3;
            // 
            // bClose
            // 
            this.bClose.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            this.bClose.BeforeTouchSize = new System.Drawing.Size(121, 33);
            this.bClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bClose.IsBackStageButton = false;
            this.bClose.Location = new System.Drawing.Point(369, 9);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(121, 33);
            this.bClose.TabIndex = 2;
            this.bClose.Text = "Close";
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // lbInfo
            // 
            this.lbInfo.AutoSize = true;
            this.lbInfo.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbInfo.Location = new System.Drawing.Point(14, 16);
            this.lbInfo.Name = "lbInfo";
            this.lbInfo.Size = new System.Drawing.Size(48, 18);
            this.lbInfo.TabIndex = 1;
            this.lbInfo.Text = "lbInfo";
            // 
            // pResult
            // 
            this.pResult.AllowUserToAddRows = false;
            this.pResult.AllowUserToDeleteRows = false;
            this.pResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.pResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.pnumber,
            this.pfirstname,
            this.psurname,
            this.psex,
            this.AlreadyImported,
            this.pbirthdate,
            this.paddress,
            this.psuburb,
            this.Postcode,
            this.MedicareNo,
            this.RoomNumber});
            this.pResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pResult.Location = new System.Drawing.Point(0, 64);
            this.pResult.Name = "pResult";
            this.pResult.ReadOnly = true;
            this.pResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.pResult.Size = new System.Drawing.Size(848, 346);
            this.pResult.TabIndex = 4;
            this.pResult.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.pResult_CellPainting);
            // 
            // pnumber
            // 
            this.pnumber.DataPropertyName = "pnumber";
            this.pnumber.HeaderText = "Patient #";
            this.pnumber.Name = "pnumber";
            this.pnumber.ReadOnly = true;
            this.pnumber.Width = 80;
            // 
            // pfirstname
            // 
            this.pfirstname.DataPropertyName = "pfirstname";
            this.pfirstname.HeaderText = "First Name";
            this.pfirstname.Name = "pfirstname";
            this.pfirstname.ReadOnly = true;
            this.pfirstname.Width = 200;
            // 
            // psurname
            // 
            this.psurname.DataPropertyName = "psurname";
            this.psurname.HeaderText = "Last Name";
            this.psurname.Name = "psurname";
            this.psurname.ReadOnly = true;
            this.psurname.Width = 200;
            // 
            // psex
            // 
            this.psex.DataPropertyName = "psex";
            this.psex.HeaderText = "Gender";
            this.psex.Name = "psex";
            this.psex.ReadOnly = true;
            this.psex.Width = 80;
            // 
            // AlreadyImported
            // 
            this.AlreadyImported.DataPropertyName = "alreadyImported";
            this.AlreadyImported.HeaderText = "AlreadyImported";
            this.AlreadyImported.Name = "AlreadyImported";
            this.AlreadyImported.ReadOnly = true;
            this.AlreadyImported.Visible = false;
            // 
            // pbirthdate
            // 
            this.pbirthdate.DataPropertyName = "pbirthdate";
            this.pbirthdate.HeaderText = "Date of Birth";
            this.pbirthdate.Name = "pbirthdate";
            this.pbirthdate.ReadOnly = true;
            // 
            // paddress
            // 
            this.paddress.DataPropertyName = "paddress";
            this.paddress.HeaderText = "Address";
            this.paddress.Name = "paddress";
            this.paddress.ReadOnly = true;
            this.paddress.Width = 300;
            // 
            // psuburb
            // 
            this.psuburb.DataPropertyName = "psuburb";
            this.psuburb.HeaderText = "Suburb";
            this.psuburb.Name = "psuburb";
            this.psuburb.ReadOnly = true;
            // 
            // Postcode
            // 
            this.Postcode.DataPropertyName = "Postcode";
            this.Postcode.HeaderText = "Postcode";
            this.Postcode.Name = "Postcode";
            this.Postcode.ReadOnly = true;
            this.Postcode.Width = 60;
            // 
            // MedicareNo
            // 
            this.MedicareNo.DataPropertyName = "MedicareNo";
            this.MedicareNo.HeaderText = "MedicareNo";
            this.MedicareNo.Name = "MedicareNo";
            this.MedicareNo.ReadOnly = true;
            // 
            // RoomNumber
            // 
            this.RoomNumber.DataPropertyName = "RoomNumber";
            this.RoomNumber.HeaderText = "Room";
            this.RoomNumber.Name = "RoomNumber";
            this.RoomNumber.ReadOnly = true;
            // 
            // fmImportFromLots
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(22, 165, 220);
            this.BorderColor = System.Drawing.Color.FromArgb(22, 165, 220);
            this.BorderThickness = 2;
            this.CaptionBarColor = System.Drawing.Color.FromArgb(22, 165, 220);
            this.CaptionButtonColor = System.Drawing.Color.White;
            this.CaptionForeColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(848, 464);
            this.Controls.Add(this.pResult);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "fmImportFromLots";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import From Lots";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fmImportFromLots_FormClosing);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pMax)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pResult)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
