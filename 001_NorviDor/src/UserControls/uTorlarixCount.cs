/*
 * Lets a user track patients' tablet balances, facility by facility, across several tabs. The
 * Patient tab lists one row per patient and drug code, taken from each patient's packed,
 * not-ceased prescriptions, with the stored VPB_Balance, the repeats left and Blue/Red flags. The
 * forecast tab merges VPB_History entries from all patients into one row per drug code. Both grids
 * are bound to DataTables built from the fields array, so the row keys, the designer
 * DataPropertyName values and the print copy all depend on those names. checkIfScriptsAreRequired
 * must run after every refill of the patient table, because it alone sets the flags that drive
 * cell colours and printing. Balances go out to and come back from Excel workbooks through
 * Syncfusion XlsIO, and an import writes VPB_Balance and VPB_History records.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Syncfusion.XlsIO;
using Syncfusion.Windows.Forms;

using NHibernate.Criterion;

using Castle.ActiveRecord;

using NorviDor;
using HealthDataModel;
using Newtonsoft.Json;
using NorviDor.Forms;
using NorviDor.Models;
using FredServices.Manager;
using FredServices;
using System.Data.OleDb;

using VPB4.UserControls;

namespace NorviDor.UserControls
{
    /// <summary>
    /// The Patient and forecast tabs both read the same pPatName text box, so a name typed for one
    /// search also filters the other.
    /// </summary>
    public class uTorlarixCount : UserControl
    {
        /// <summary>
        /// Holds the BalanceId values of balances listed only because "Show ceased and deleted
        /// medications" was ticked. pPatients_CellFormatting paints those rows in red text.
        /// bSearchPatient_Click empties the list before each search.
        /// </summary>
        private List<int> ceasedIdList = new List<int>();
        /// <summary>
        /// These names become the column names of both grid tables, the string keys in every
        /// row[...] access and the copy list in bPrint_Click. A renamed entry must also be renamed
        /// in the designer's DataPropertyName values, or the bound column stays empty.
        /// </summary>
        private string[] fields = new string[] { 
            "PatientName", "Medication", "PatientId", "FullName", "DrugCode", "CurrBalance", "WeeklyUsage",
            "NewScriptNeeded", "RepeatsLeft", "History", "BalanceId", "Foil", "PrescriptionId", "Blue", "Red",
            "TotalPacked", "PackedToday", "DrugName", "AltName", "PackStartDate", 
            "Forecast1", "Forecast2", "Forecast3", "Forecast4",
            "ImportSource"
        };

        private OleDbConnection fredconn;
        /// <summary>
        /// The connection is created and opened on first use by getRrepeatsLeftForLots, then kept
        /// open and reused for later rows and later searches.
        /// </summary>
        private OleDbConnection lotsconn;
        /// <summary>
        /// This is the host form. Only btnImportFromiCare_Click uses it here.
        /// </summary>
        private fmPPP fmMain;
        private List<int> forecastUsedPatient = new List<int>();

        /// <summary>
        /// The order matters: designer controls must exist before loadPrinters and init fill them,
        /// and ApplyACL and ApplyPermissions must walk a fully built control tree so they reach
        /// every control.
        /// </summary>
        public uTorlarixCount(fmPPP _fmMain)
        {
            InitializeComponent();
            this.fmMain = _fmMain;

            // The tab control is docked Fill next to panel1, which is docked Top. Bringing it to
            // the front puts it first in the z-order, so it is laid out last and fills only the
            // space below the top panel.
            tabTorlarixCount.BringToFront();

            loadPrinters();
            init();

            Utils.ApplyACL(this, fmPPP.userSettings.CurrentUser.Role);

            PermissionControl.Permission permission = new PermissionControl.Permission(this, fmPPP.userSettings.ForBelveNix, fmPPP.userSettings.ForCybeLix);
            permission.ApplyPermissions(this);

            ((Control)this.xpDispense.Header).Visible = false;
            // The embedded controls on the Quick Dispense and Packing & Checking tabs are
            // initialised here. uImportScript1 and uScanPacked1 are initialised at the end of
            // init.
            this.uQuickDispense1.Init();
            this.uPackingList1.Init();
        }

        ///# Practicount
        private void loadPrinters()
        {
            cbPrinters.Items.Clear();
            try
            {
                foreach (string printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    cbPrinters.Items.Add(printer);
                }
            }
            catch
            {
                MessageBox.Show("Please check if any printer installed in this PC", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Both facility combo boxes get the same Facility instances. They are Sorted, so the
        /// display order follows each Facility's string form, not the order FindAll returns.
        /// </summary>
        private void init()
        {
            cbFacilities.Items.Clear();
            bulkFacilities.Items.Clear();

            Facility[] facilities = Facility.FindAll();
            foreach (Facility facility in facilities)
            {
                cbFacilities.Items.Add(facility);
                bulkFacilities.Items.Add(facility);
            }

            // Each grid gets its own table with identical columns, so clearing the Patient rows
            // never touches the forecast rows, and the other way round.
            DataTable tb = new DataTable();
            DataTable tb2 = new DataTable();
            foreach (string field in fields)  // create structure for datagid
            {
                DataColumn col = new DataColumn(field);
                tb.Columns.Add(col);

                DataColumn col2 = new DataColumn(field);
                tb2.Columns.Add(col2);
            }

            // The table must be bound before SelectedIndex is set further down. Setting it to 0
            // raises pWeeklyForecast_SelectedIndexChanged, which casts pPatients.DataSource to a
            // DataTable and loops over its rows, and it would fail on a null source. With the
            // empty table the loop does nothing.
            pPatients.DataSource = tb;
            bulkView.DataSource = tb2;

            uImportScript1.Init();
            uScanPacked1.Init();

            // Index 0 is "1 week". checkIfScriptsAreRequired multiplies weekly usage by
            // SelectedIndex + 1, so this default compares balances against one week of packing.
            pWeeklyForecast.SelectedIndex = 0;
        }

        private void cbFacilities_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The grid's Select column is ReadOnly, so the grid never toggles the box itself; this
        /// handler flips it. Column clicks are told apart by HeaderText, which the designer sets to
        /// "History" and "Select".
        /// </summary>
        private void pPatients_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            if (pPatients.Columns[e.ColumnIndex].HeaderText == "History")
            {
                DataGridViewRow row = pPatients.Rows[e.RowIndex];
                DataRowView dataRowView = (DataRowView)row.DataBoundItem;

                if (pPatients.Columns[e.ColumnIndex].HeaderText == "History")
                {
                    int patId = Utils.ToI(dataRowView.Row, "PatientId");
                    int balId = Utils.ToI(dataRowView.Row, "BalanceId");

                    // A BalanceId of -1 is the marker bSearchPatient_Click writes when a
                    // prescription has no stored balance. A zero balance record is created from
                    // the prescription's drug details, and its new Id is written back into the
                    // row, so a second click reuses that record instead of creating another one.
                    if (balId == -1)
                    {
                        int prescriptionId = Utils.ToI(dataRowView.Row, "PrescriptionId");

                        Prescription prescription = Prescription.FindById(prescriptionId);

                        VPB_Balance bal = new VPB_Balance();
                        bal.Balance = 0;
                        bal.DrugCode = prescription.DrugCode;
                        bal.DrugName = prescription.DrugName;
                        bal.GenericName = prescription.AltName;
                        bal.NewScriptNeeded = 0;
                        bal.PatientNumber = patId;
                        bal.WeeklyQty = 0;
                        bal.SmartSave();

                        balId = bal.Id;
                        dataRowView.Row["BalanceId"] = balId;
                    }

                    // Only a positive id opens the dialog. Any other id leaves the row unchanged.
                    if (balId > 0)
                    {
                        Patient patient = Patient.FindById(patId);
                        VPB_Balance balance = VPB_Balance.FindById(balId);

                        fmHistory dlg = new fmHistory();
                        dlg.Init(patient, balance);
                        dlg.ShowDialog();
                        dlg.Dispose();

                        // After the dialog closes, the row takes the balance and script-needed
                        // values from the balance object passed to fmHistory. Blue, Red and the
                        // cell colours are not recomputed here; they change on the next search or
                        // forecast change.
                        dataRowView.Row["CurrBalance"] = balance.Balance;
                        if (balance.NewScriptNeeded == 1)
                            dataRowView.Row["NewScriptNeeded"] = "Y";
                        else
                            dataRowView.Row["NewScriptNeeded"] = "N";
                    }
                }
            }
            else if (pPatients.Columns[e.ColumnIndex].HeaderText == "Select")
            {
                DataGridViewCheckBoxCell cell = pPatients.Rows[e.RowIndex].Cells[e.ColumnIndex] as DataGridViewCheckBoxCell;
                // A box never clicked holds null, so the first click sets it to true; after that
                // each click inverts the stored bool.
                if (cell.Value == null)
                    cell.Value = true;
                else
                    cell.Value = !(bool)cell.Value;
            }
        }

        /// <summary>
        /// Rebuilds the Patient grid for the chosen facility, optionally filtered by pPatName.
        /// Nothing happens when no facility is selected. ceasedIdList is cleared before that check,
        /// so a search without a facility still drops earlier red-text markings.
        /// </summary>
        private void bSearchPatient_Click(object sender, EventArgs e)
        {
            ceasedIdList.Clear();
            if (cbFacilities.SelectedIndex == -1) return;

            Facility f = cbFacilities.SelectedItem as Facility;

            var ScriptManager = new FredServices.Manager.ScriptManager(fmPPP.userSettings.FredDataBaseFolder);

            // All reads share one ActiveRecord session. FlushAction.Never stops that session from
            // writing back any changes to the entities it loads.
            using (new SessionScope(FlushAction.Never))
            {
                try
                {
                    DataTable tb = pPatients.DataSource as DataTable;
                    tb.Rows.Clear();
                    string previousPatName = "";
                    this.Cursor = Cursors.WaitCursor;

                    // The selected item is reloaded by Id so that it belongs to the session opened
                    // above.
                    f = Facility.FindById(f.Id);

                    PatientData[] pd = null;
                    if (pPatName.Text.Trim().Length == 0)
                        pd = Patient.FindFacilityPatientData(f.Id, fmPPP.userSettings.Get(Consts.LIST_PATIENT_BY_ROOM) == "True");
                    else
                        pd = Patient.FindFacilityPatientData(false, f.Id, pPatName.Text.Trim(), fmPPP.userSettings.Get(Consts.LIST_PATIENT_BY_ROOM) == "True");

                    // The list is emptied per patient and stops a second prescription with the
                    // same drug code from adding another row for that patient. A code counts as
                    // seen even when Drug.FindByCode2 finds no drug and no row is added.
                    List<string> listOfExistedDrug = new List<string>();
                    foreach (PatientData patient in pd)
                    {
                        listOfExistedDrug.Clear();

                        // Each balance matched to a prescription is removed from this list below.
                        // Whatever is left afterwards is what the ceased/deleted section lists.
                        List<VPB_Balance> listOfPatientBalance = new List<VPB_Balance>();
                        listOfPatientBalance.AddRange(VPB_Balance.FindByPatientNumber(patient.Id));

                        Patient p = Patient.FindById(patient.Id);
                        // Only patients with MasterPatientID of zero or less get rows; any other
                        // patient is passed over entirely.
                        if (p.MasterPatientID <= 0)
                        {
                            foreach (Foil foil in p.Foils)
                            {
                                foreach (Prescription pp in foil.Prescriptions)
                                {
                                    if (!pp.IsUnpacked && !pp.IsCeased && !listOfExistedDrug.Contains(pp.DrugCode))
                                    {
                                        listOfExistedDrug.Add(pp.DrugCode);

                                        VPB_Balance[] bals = null;
                                        // For the UNKNOWN_DRUG_CODE placeholder, the drug code
                                        // alone cannot tell balances apart, so the drug name is
                                        // also given to the lookup.
                                        if (pp.DrugCode == Consts.UNKNOWN_DRUG_CODE)
                                            bals = VPB_Balance.FindByPatientNumberDrugCode(patient.Id, pp.DrugCode, pp.DrugName);
                                        else
                                            bals = VPB_Balance.FindByPatientNumberDrugCode(patient.Id, pp.DrugCode);


                                        Drug drug = Drug.FindByCode2(pp.DrugCode);

                                        if (drug != null)
                                        {
                                            DataRow row = tb.NewRow();

                                            row["PrescriptionId"] = pp.Id;

                                            row["PatientName"] = p.FirstNameLastName;
                                            row["Foil"] = foil.Label;
                                            row["Medication"] = pp.cuiDrugName;
                                            row["DrugCode"] = pp.DrugCode;
                                            row["FullName"] = p.Fullname;
                                            row["PatientId"] = p.Id;

                                            // When balances exist only the first one is used.
                                            // Without one the row gets BalanceId -1, which
                                            // pPatients_CellClick turns into a new balance record
                                            // when History is clicked.
                                            if (bals.Length > 0)
                                            {
                                                row["BalanceId"] = bals[0].Id;
                                                row["CurrBalance"] = bals[0].Balance;
                                                row["WeeklyUsage"] = bals[0].WeeklyQty;
                                                row["ImportSource"] = Utils.ToZ(bals[0].ImportSource);
                                                if (bals[0].NewScriptNeeded == 1)
                                                    row["NewScriptNeeded"] = "Y";
                                                else
                                                    row["NewScriptNeeded"] = "N";
                                                row["History"] = "History";

                                                listOfPatientBalance.Remove(bals[0]);
                                            }
                                            else
                                            {
                                                row["BalanceId"] = -1;
                                                row["CurrBalance"] = 0;
                                                row["History"] = "History";
                                                row["ImportSource"] = "";
                                            }

                                            row["RepeatsLeft"] = "";
                                            // This is the day threshold passed to ScriptManager's
                                            // expiry and repeats calls: 12 days by default, and 6
                                            // days when the drug is flagged IsSchedule8OR4D.
                                            int minDaysToExpire = 12;
                                            if (drug.IsSchedule8OR4D)
                                            {
                                                minDaysToExpire = 6;
                                            }

                                            var repeatsManager = ScriptManager.GetRrepeatsLeft(p.FredPatientId, pp.DrugCode, p.DateImported, drug.GenericCode);
                                            // The expiry test uses ScriptManager for every row,
                                            // whichever database the patient is linked to. So an
                                            // expired result also hides the LOTS repeats below.
                                            bool isRepeatsExpired = repeatsManager.HasExpired(minDaysToExpire);

                                            // The two branches test different
                                            // LinkedPharmacyDatabase values. When neither applies,
                                            // RepeatsLeft stays "", and checkIfScriptsAreRequired
                                            // reads that as -1.
                                            if (fmPPP.userSettings.IsLinkedToFred && p.FredPatientId > 0 && p.LinkedPharmacyDatabase == Consts.FRED_DATA && !isRepeatsExpired)
                                            {
                                                var repeatsLeft = repeatsManager.RepeatsLeft(minDaysToExpire);
                                                row["RepeatsLeft"] = Utils.ToZ(repeatsLeft);
                                            }

                                            if (fmPPP.userSettings.IsLinkedToLots && p.FredPatientId > 0 && p.LinkedPharmacyDatabase == Consts.LOTS_DATA)
                                            {
                                                int repeatLeft = getRrepeatsLeftForLots(p, pp.DrugCode);
                                                if (repeatLeft >= 0 && !isRepeatsExpired)
                                                {
                                                    row["RepeatsLeft"] = Utils.ToZ(repeatLeft);
                                                }
                                            }

                                            tb.Rows.Add(row);
                                        }
                                    }
                                } // foreach prescription
                            } // foreach foil

                            // The leftover balances are shown only when the checkbox is ticked.
                            // Their ids go into ceasedIdList so the rows are drawn in red text,
                            // and they have no PrescriptionId or Foil.
                            if (this.cbShowDeletedMed.Checked)
                            {
                                if (listOfPatientBalance.Count > 0)
                                {
                                    foreach (var bal in listOfPatientBalance)
                                    {
                                        DataRow row = tb.NewRow();

                                        row["DrugCode"] = bal.DrugCode;
                                        row["FullName"] = p.Fullname;
                                        row["PatientName"] = p.FirstNameLastName;
                                        row["Medication"] = bal.DrugName;
                                        row["PatientId"] = p.Id;

                                        row["BalanceId"] = bal.Id;
                                        row["CurrBalance"] = bal.Balance;
                                        row["WeeklyUsage"] = bal.WeeklyQty;
                                        row["ImportSource"] = Utils.ToZ(bal.ImportSource);
                                        if (bal.NewScriptNeeded == 1)
                                            row["NewScriptNeeded"] = "Y";
                                        else
                                            row["NewScriptNeeded"] = "N";
                                        row["History"] = "History";

                                        tb.Rows.Add(row);
                                        ceasedIdList.Add(bal.Id);
                                    }
                                }
                            }

                            if (previousPatName != p.Fullname)
                            {
                                previousPatName = p.Fullname;
                            }
                        }
                    } // foreach patient

                    pPatients.DataSource = tb;
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }

            // This runs after the grid table is refilled, so the NewScriptNeeded, Blue and Red
            // values it writes replace the ones set from the stored balances above.
            checkIfScriptsAreRequired();
            pPatients.Refresh();
        }

        /// <summary>
        /// Returns the RepeatsLeft of the patient's most recently dispensed script for the drug in
        /// the LOTS database. It returns 0 when no script matches and when a drug with no Austr has
        /// a code that does not convert to a number. The Jet file lots.mdb in LotsDataBaseFolder is
        /// used unless LotsUseSQL selects the configured OleDb connection string.
        /// </summary>
        private int getRrepeatsLeftForLots(Patient patient, string drugCode)
        {
            int repeatsLeft = 0;

            if (lotsconn == null)
            {
                var mdbFile = string.Format(@"{0}\lots.mdb", fmPPP.userSettings.LotsDataBaseFolder);
                var connectionString = $@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={mdbFile}";
                if (fmPPP.userSettings.LotsUseSQL)
                    connectionString = fmPPP.userSettings.LotsSQLConnectionStringOleDB;
                lotsconn = new OleDbConnection(connectionString);
            }

            if (lotsconn.State != ConnectionState.Open)
                lotsconn.Open();


            string searchCmd = "";

            Drug d = Drug.FindByCode2(drugCode);
            // Without a Drug record or an Austr value, the numeric drug code itself is used as the
            // LOTS DrugID. For example, a code of "abc" gives 0 and the method returns 0 without
            // querying.
            if (d == null || string.IsNullOrEmpty(d.Austr))
            {
                if (Utils.ToI(drugCode) == 0) return repeatsLeft;
                searchCmd = string.Format(@"select s.RepeatsLeft
                    from Script s where s.PersonID = {0} and s.DrugID = {1} order by s.DateDispensed desc ", patient.FredPatientId, Utils.ToI(drugCode));
            }
            else
            {
                int lotsDrugID = Utils.ToI(d.Code);
                // An Austr of "0" keeps the numeric drug code. Any other Austr is mapped to a
                // DrugID through the MultiDrug table.
                if (d.Austr != null && d.Austr != "0")
                {
                    lotsDrugID = getLotsDrugID(lotsconn, d.Austr);
                }
                searchCmd = string.Format(@"select s.RepeatsLeft
                    from Script s where s.PersonID = {0} and s.DrugID = {1} order by s.DateDispensed desc ", patient.FredPatientId, lotsDrugID);
            }

            OleDbCommand searchDrug = lotsconn.CreateCommand();
            searchDrug.CommandText = searchCmd;
            OleDbDataAdapter oda = new OleDbDataAdapter(searchDrug);

            DataSet ds = new DataSet();
            oda.Fill(ds, "T");

            // ORDER BY DateDispensed DESC puts the newest script first, so row 0 holds the latest
            // repeats count.
            var tb = ds.Tables[0];
            if (tb.Rows.Count > 0)
            {
                repeatsLeft = Utils.ToI(tb.Rows[0], "RepeatsLeft");
            }

            ds.Dispose();

            searchDrug.Dispose();
            oda.Dispose();

            return repeatsLeft;
        }

        /// <summary>
        /// Looks up the DrugID whose CPINumber equals austr. It returns 0 when nothing matches or
        /// when the query throws; a throw also shows a message box. OleDb binds "?" placeholders by
        /// position, so the parameter name is only a label.
        /// </summary>
        private int getLotsDrugID(OleDbConnection lotsconn, string austr)
        {
            int lDrugID = 0;
            try
            {
                string sqlSearchCommand = @"select DrugID from MultiDrug where CPINumber  = ?";

                OleDbCommand searchDrug = lotsconn.CreateCommand();
                searchDrug.CommandText = sqlSearchCommand;
                searchDrug.Parameters.AddWithValue("@CPINumber", austr);
                OleDbDataReader rd = searchDrug.ExecuteReader();

                if (rd.Read())
                {
                    lDrugID = rd.GetInt32(0);
                }

                rd.Close();
                rd.Dispose();
                searchDrug.Dispose();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            return lDrugID;
        }

        /// <summary>
        /// Sets NewScriptNeeded, Blue and Red on every row from balance, weekly usage, the number
        /// of weeks chosen (wf) and the repeats left ("" becomes -1). Example with wf = 2, balance
        /// 10 and weekly usage 7: 10 &lt; 14 is short. With repeats "3": NewScriptNeeded Y, Blue Y,
        /// Red "". With repeats "": nRepeat is -1, giving NewScriptNeeded Y, Blue "", Red Y. With
        /// balance 20 and repeats "0": not short, so NewScriptNeeded Y with no colour.
        /// </summary>
        private void checkIfScriptsAreRequired()
        {
            var tb = (DataTable)(pPatients.DataSource);

            foreach (DataRow row in tb.Rows)
            {
                double currBalance = Utils.ToD(row, "currBalance");
                double weeklyUsage = Utils.ToD(row, "WeeklyUsage");
                string repeatsLeft = Utils.ToZ(row, "RepeatsLeft");

                int nRepeat = -1;
                if (repeatsLeft != "") nRepeat = Utils.ToI(repeatsLeft);

                int wf = pWeeklyForecast.SelectedIndex + 1;

                if (currBalance < (weeklyUsage * wf) || nRepeat == 0)
                    row["NewScriptNeeded"] = "Y";
                else
                    row["NewScriptNeeded"] = "N";


                // Blue and Red are both set only when the balance is short, and they split on
                // whether repeats remain, so a row is never both. NewScriptNeeded additionally
                // turns Y when repeats are exactly 0 but the balance still covers the period.
                if (currBalance < (weeklyUsage * wf) && nRepeat > 0)
                    row["Blue"] = "Y";
                else
                    row["Blue"] = "";

                if ((currBalance < (weeklyUsage * wf) && nRepeat <= 0))
                    row["Red"] = "Y";
                else
                    row["Red"] = "";
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
        {
        }

        /// <summary>
        /// Pressing Enter in the name box runs the same search as the button, with null sender and
        /// args, which the handler does not read.
        /// </summary>
        private void pPatName_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                bSearchPatient_Click(null, null);
            }
        }

        /// <summary>
        /// Blue wins over Red, then Yellow marks rows whose DrugCode is empty or "Z", and all other
        /// rows are white. The red text for leftover balances is applied on top of whichever
        /// background was chosen. The header row (index -1) is skipped because it has no bound row.
        /// </summary>
        private void pPatients_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex == -1) return;
            DataRow row = ((DataRowView)(pPatients.Rows[e.RowIndex].DataBoundItem)).Row;

            string blue = Utils.ToZ(row, "Blue");
            string red = Utils.ToZ(row, "Red");

            int drugFacilityId = Utils.ToI(row, "BalanceId");

            if (blue == "Y")
                e.CellStyle.BackColor = Color.LightBlue;
            else if (red == "Y")
                e.CellStyle.BackColor = Color.LightPink;
            else
            {
                string drugCode = Utils.ToZ(row, "DrugCode");
                if (drugCode == "" || drugCode == "Z")
                {
                    e.CellStyle.BackColor = Color.Yellow;
                }
                else
                {
                    e.CellStyle.BackColor = Color.White;
                }
            }

            if (ceasedIdList.Contains(drugFacilityId))
            {
                e.CellStyle.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// The table is not reloaded when the forecast weeks change; only the flags are recomputed,
        /// and Refresh repaints so the cell colours follow.
        /// </summary>
        private void pWeeklyForecast_SelectedIndexChanged(object sender, EventArgs e)
        {
            checkIfScriptsAreRequired();
            pPatients.Refresh();
        }

        /// <summary>
        /// Only ticked rows whose Blue or Red flag matches a ticked print option are sent, and only
        /// Red starts ticked. Each field present in both the grid table and the VirtualPillBox
        /// table is copied, and the facility name is added. The preview gets the chosen printer
        /// name and the forecast text, such as "2 weeks".
        /// </summary>
        private void bPrint_Click(object sender, EventArgs e)
        {
            if (cbFacilities.SelectedIndex == -1 || pPatients.DataSource == null) return;

            Facility f = cbFacilities.SelectedItem as Facility;

            dsMedProfile ds = new dsMedProfile();
            DataTable dt = ds.Tables["VirtualPillBox"];

            DataTable source = (DataTable)pPatients.DataSource;

            foreach (DataGridViewRow gridRow in pPatients.Rows)
            {
                DataGridViewCheckBoxCell cell = gridRow.Cells["Select"] as DataGridViewCheckBoxCell;
                // An unclicked Select cell holds null, so it is checked before the cast to bool.
                if (cell.Value != null && (bool)cell.Value)
                {
                    DataRow row = ((DataRowView)(gridRow.DataBoundItem)).Row;

                    string blue = Utils.ToZ(row, "Blue");
                    string red = Utils.ToZ(row, "Red");

                    if ((blue == "Y" && pPrintBlue.Checked) || (red == "Y" && pPrintRed.Checked))
                    {
                        DataRow newRow = dt.NewRow();
                        foreach (string field in fields)
                        {
                            if (dt.Columns.Contains(field) && source.Columns.Contains(field))
                            {
                                newRow[field] = row[field];
                            }
                        }
                        newRow["Blue"] = blue;
                        newRow["Red"] = red;
                        newRow["FacilityName"] = f.Name;

                        dt.Rows.Add(newRow);
                    }
                }
            }
            var config = new ReportConfig();
            config.WeeklyPackingForecast = pWeeklyForecast.Text;
            fmPreview frm = new fmPreview(dt, cbPrinters.Text, Printer.REPORT_INFO_TYPE.PRACTICOUNT_VPB, config);
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// Opens fmScanPacked as a modal dialog and disposes it after it closes.
        /// </summary>
        private void bTouch_Click(object sender, EventArgs e)
        {
            fmScanPacked dlg = new fmScanPacked();
            dlg.Init();
            dlg.ShowDialog();
            dlg.Dispose();
        }

        ///# Net Short Report
        private void bulkFacilities_SelectedIndexChanged(object sender, EventArgs e)
        {
            bnRefresh_Click(null, null);
        }

        /// <summary>
        /// Merges VPB_History entries from every patient in the facility into one
        /// StockPackingForecast per drug code and writes one row per code. The first history seen
        /// for a code creates the forecast object with the chosen date, and each later history for
        /// that code is added to it. Rows follow the dictionary's enumeration order; they are not
        /// sorted.
        /// </summary>
        private void showBulkTorlarixCount()
        {
            Facility f = bulkFacilities.SelectedItem as Facility;

            forecastUsedPatient.Clear();

            using (new SessionScope(FlushAction.Never))
            {
                try
                {
                    DataTable tb = bulkView.DataSource as DataTable;
                    tb.Rows.Clear();

                    DrugUsageForecast usageForecast = new DrugUsageForecast();

                    this.Cursor = Cursors.WaitCursor;

                    f = Facility.FindById(f.Id);

                    PatientData[] pd = null;
                    // With no name, FindFacilityPatients is called instead of the
                    // FindFacilityPatientData used on the Patient tab, so the two tabs may list
                    // different patients for the same facility.
                    if (pPatName.Text.Trim().Length == 0)
                        pd = Patient.FindFacilityPatients(true, f.Id, fmPPP.userSettings.Get(Consts.LIST_PATIENT_BY_ROOM) == "True");
                    else
                        pd = Patient.FindFacilityPatientData(false, f.Id, pPatName.Text.Trim(), fmPPP.userSettings.Get(Consts.LIST_PATIENT_BY_ROOM) == "True");

                    Dictionary<string, StockPackingForecast> dictionary = new Dictionary<string, StockPackingForecast>();

                    foreach (PatientData patient in pd)
                    {
                        Patient p = Patient.FindById(patient.Id);

                        if (p.MasterPatientID <= 0)
                        {
                            if (!forecastUsedPatient.Contains(p.Id))
                            {
                                forecastUsedPatient.Add(p.Id);
                            }

                            VPB_History[] vpb_histories = VPB_History.FindByPatientNumber(patient.Id);

                            // Only the date part of the picker is used, so the time of day on the
                            // control does not affect the forecast.
                            DateTime packStart = pPackStartDate.Value.Date;
                            foreach (VPB_History history in vpb_histories)
                            {
                                if (dictionary.ContainsKey(history.DrugCode))
                                {
                                    StockPackingForecast stock = dictionary[history.DrugCode];
                                    stock.AddHistory(p, history);
                                }
                                else
                                {
                                    StockPackingForecast stock = new StockPackingForecast(history, packStart);
                                    stock.AddHistory(p, history);

                                    dictionary.Add(history.DrugCode, stock);
                                }
                            } // foreach history
                        }  // if p.MastePatinet
                    } // foreach patient

                    foreach (string drugcode in dictionary.Keys)
                    {
                        StockPackingForecast stock = dictionary[drugcode];

                        DataRow newRow = tb.NewRow();
                        // The row is added to the table before its fields are set; DataRow values
                        // can still be changed once the row is in a table.
                        tb.Rows.Add(newRow);

                        newRow["PatientId"] = stock.PatientID;
                        newRow["Medication"] = stock.cuiDrugName;
                        newRow["DrugCode"] = stock.DrugCode;
                        newRow["DrugName"] = stock.DrugName;
                        newRow["AltName"] = stock.GenericName;
                        newRow["History"] = "History";
                        newRow["CurrBalance"] = stock.Balance;
                        newRow["TotalPacked"] = stock.PackedTotal;
                        newRow["PackedToday"] = stock.PackedToday;

                        // Each cell reads "week quantity/running total". For example, Week2 = 3
                        // and RunningTotal2 = 8 display as "3/8".
                        newRow["Forecast1"] = string.Format("{0}/{1}", stock.Week1, stock.RunningTotal1);
                        newRow["Forecast2"] = string.Format("{0}/{1}", stock.Week2, stock.RunningTotal2);
                        newRow["Forecast3"] = string.Format("{0}/{1}", stock.Week3, stock.RunningTotal3);
                        newRow["Forecast4"] = string.Format("{0}/{1}", stock.Week4, stock.RunningTotal4);
                    } // foreach drugcode

                    bulkView.DataSource = tb;
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            } // SessionScope
        }

        private DataRow getDrug(Prescription p, DataTable tb)
        {
            DataRow row = null;
            foreach (DataRow r in tb.Rows)
            {
                string c = Utils.ToZ(r, "DrugCode");
                if (p.DrugCode == c)
                {
                    row = r;
                    break;
                }
            }
            return row;
        }

        private DataRow locateDrugInDataTable(string drugcode, DataTable tb)
        {
            DataRow row = null;
            foreach (DataRow r in tb.Rows)
            {
                string c = Utils.ToZ(r, "DrugCode");
                if (drugcode == c)
                {
                    row = r;
                    break;
                }
            }
            return row;
        }

        /// <summary>
        /// Opens the history for a whole drug code at the facility, not for one patient. When the
        /// dialog reports RecordReverted &gt; 0, the forecast is rebuilt so the totals reflect the
        /// reverted records.
        /// </summary>
        private void bulkView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            if (bulkView.Columns[e.ColumnIndex].HeaderText == "History")
            {
                if (bulkFacilities.SelectedIndex == -1) return;
                Facility f = bulkFacilities.SelectedItem as Facility;

                DataGridViewRow row = bulkView.Rows[e.RowIndex];
                DataRowView dataRowView = (DataRowView)row.DataBoundItem;
                if (bulkView.Columns[e.ColumnIndex].HeaderText == "History")
                {
                    Utils.ToZ(dataRowView.Row, "PatientId");
                    string drugCode = Utils.ToZ(dataRowView.Row, "DrugCode");
                    string drugName = Utils.ToZ(dataRowView.Row, "DrugName");
                    string genName = Utils.ToZ(dataRowView.Row, "AltName");
                    double currBalance = Utils.ToD(dataRowView.Row, "CurrBalance");
                    {
                        fmHistory dlg = new fmHistory();
                        dlg.InitForBulk(f.Id, drugCode, drugName, genName, currBalance);
                        dlg.ShowDialog();

                        if (dlg.RecordReverted > 0)
                            showBulkTorlarixCount();

                        dlg.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Writes the ticked patient rows to TorlarixCount-&lt;facility&gt;.xlsx in the user's
        /// documents folder. The column layout, A to H, is the one bImport_Click reads back.
        /// </summary>
        private void bExport_Click(object sender, EventArgs e)
        {
            // Export needs a facility; its Name is used in both the file name and the worksheet
            // name.
            if (cbFacilities.SelectedIndex == -1)
            {
                MessageBox.Show("Before you can export, you need to search for some patients!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Facility f = cbFacilities.SelectedItem as Facility;
            if (pPatients.Rows.Count == 0)
            {
                MessageBox.Show("Before you can export, you need to have some patients in the view.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The file goes to the user's Personal (Documents) folder. Any existing file of that
            // name must be confirmed and deleted first, and a failed delete stops the export.
            var fileName = string.Format(@"{0}\TorlarixCount-{1}.xlsx", Environment.GetFolderPath(Environment.SpecialFolder.Personal), f.Name);
            if (File.Exists(fileName))
            {
                DialogResult result = MessageBox.Show(string.Format("File {0} already exists.\nTo proceed, this file must be deleted first.\n\nAre you sure you want to proceed?", fileName), "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.No) return;

                try
                {
                    File.Delete(fileName);
                }
                catch (Exception ce)
                {
                    MessageBox.Show(ce.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            try
            {
                this.Cursor = Cursors.WaitCursor;
                ExcelEngine excelEngine = new ExcelEngine();
                IApplication application = excelEngine.Excel;
                application.DefaultVersion = ExcelVersion.Excel2010;

                IWorkbook workbook = application.Workbooks.Create(1);
                IWorksheet worksheet = workbook.Worksheets[0];

                worksheet.Name = f.Name;

                worksheet.Range["A1"].Text = "Patient ID";
                worksheet.Range["B1"].Text = "Patient Name";
                worksheet.Range["C1"].Text = "Foil";
                worksheet.Range["D1"].Text = "Drug Code";
                worksheet.Range["E1"].Text = "Medication";
                worksheet.Range["F1"].Text = "Current Balance";
                worksheet.Range["G1"].Text = "Tablet Packed Weekly";
                worksheet.Range["H1"].Text = "New Script of Repeat Needed";

                // Row 1 holds the headers, so data starts at row 2, and only ticked rows are
                // written, one after another with no gaps.
                int i = 2;
                foreach (DataGridViewRow gridRow in pPatients.Rows)
                {
                    DataGridViewCheckBoxCell cell = gridRow.Cells["Select"] as DataGridViewCheckBoxCell;
                    if (cell.Value != null && (bool)cell.Value)
                    {
                        DataRow row = ((DataRowView)(gridRow.DataBoundItem)).Row;
                        worksheet.Range[string.Format("A{0}", i)].Value2 = row["PatientId"];
                        worksheet.Range[string.Format("B{0}", i)].Value2 = row["FullName"];
                        worksheet.Range[string.Format("C{0}", i)].Value2 = row["Foil"];
                        // The drug code is written with a leading apostrophe, the spreadsheet
                        // convention for keeping a value as text.
                        worksheet.Range[string.Format("D{0}", i)].Value2 = string.Format("'{0}", row["DrugCode"]);
                        worksheet.Range[string.Format("E{0}", i)].Value2 = row["Medication"];
                        worksheet.Range[string.Format("F{0}", i)].Value2 = row["CurrBalance"];
                        worksheet.Range[string.Format("G{0}", i)].Value2 = row["WeeklyUsage"];
                        worksheet.Range[string.Format("H{0}", i)].Value2 = row["NewScriptNeeded"];

                        i++;
                    }
                }

                workbook.SaveAs(fileName);
                excelEngine.Dispose();
                this.Cursor = Cursors.Default;

                DialogResult d = MessageBox.Show(string.Format("Data export is succesful.\nFile: {0}.\n\nWould you like to open it now?", fileName), "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (d == DialogResult.Yes)
                {
                    Process.Start(fileName);
                }

            }
            catch (Exception ee)
            {
                this.Cursor = Cursors.Default;
                MessageBox.Show(string.Format("Microsoft Excel must be installed in this PC for this function to work properly.\nError: {0}", ee.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads the active sheet from row 2 to the last row, taking patient id (column 1), drug
        /// code (4), balance (6), weekly quantity (7) and script flag (8). Only "Y", in any case,
        /// sets NewScriptNeeded to 1; anything else gives 0. A row whose drug code does not resolve
        /// through Drug.FindByCode2 is skipped.
        /// </summary>
        private void bImport_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;

            string fileName = openFileDialog1.FileName;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                ExcelEngine excelEngine = new ExcelEngine();
                IWorkbook workbook = excelEngine.Excel.Workbooks.Open(fileName);
                IWorksheet worksheet = workbook.ActiveSheet;

                for (int i = 2; i <= worksheet.Rows.Length; i++)
                {
                    int patId = Utils.ToI(worksheet.GetValueRowCol(i, 1));
                    string drugCode = Utils.ToZ(worksheet.GetValueRowCol(i, 4));
                    double currBalance = Utils.toD(worksheet.GetValueRowCol(i, 6));
                    double weeklyQty = Utils.toD(worksheet.GetValueRowCol(i, 7));
                    string sScriptNeeded = Utils.ToZ(worksheet.GetValueRowCol(i, 8)).ToUpper();
                    short newScriptNeeded = 0;

                    if (sScriptNeeded == "Y") newScriptNeeded = 1;

                    Drug drug = Drug.FindByCode2(drugCode);
                    if (drug != null)
                    {
                        // Only the first stored balance is compared. It is saved, and a history
                        // record written, only when balance, weekly quantity or flag differs. For
                        // example, a stored 30 against a sheet value of 28 saves 28 and logs an
                        // adjustment with quantity 28.
                        VPB_Balance[] balances = VPB_Balance.FindByPatientNumberDrugCode(patId, drugCode);
                        if (balances != null && balances.Length > 0)
                        {
                            VPB_Balance balance = balances[0];
                            if (balance.Balance != currBalance || balance.WeeklyQty != weeklyQty || balance.NewScriptNeeded != newScriptNeeded)
                            {
                                balance.Balance = currBalance;
                                balance.WeeklyQty = weeklyQty;
                                balance.NewScriptNeeded = newScriptNeeded;

                                balance.SmartSave();

                                addHistory(patId, drug, currBalance);
                            }
                        }
                        else
                        {
                            // With no stored balance, a new one is created from the Drug record's
                            // code and names and the sheet's values, and a history record is
                            // always written.
                            VPB_Balance balance = new VPB_Balance();
                            balance.DrugCode = drug.Code;
                            balance.DrugName = drug.Name;
                            balance.GenericName = drug.Genname;
                            balance.PatientNumber = patId;
                            balance.Balance = currBalance;
                            balance.WeeklyQty = weeklyQty;
                            balance.NewScriptNeeded = newScriptNeeded;

                            balance.SmartSave();

                            addHistory(patId, drug, currBalance);
                        }
                    }
                }

                workbook.Close();
                excelEngine.Dispose();

                this.Cursor = Cursors.Default;

                MessageBox.Show("Data from Excel file has been imported successfully!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                // The search is rerun only when a facility is chosen and the grid already has
                // rows, so the visible grid shows the imported values.
                if (cbFacilities.SelectedIndex != -1 && pPatients.Rows.Count > 0)
                {
                    bSearchPatient_Click(null, null);
                }
            }
            catch (Exception ee)
            {
                this.Cursor = Cursors.Default;

                MessageBox.Show(string.Format("Microsoft Excel must be installed in this PC for this function to work properly.\nError: {0}", ee.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Writes one VPB_ADJUST history entry whose Qty is the new balance, not the difference
        /// from the old one. Nothing is written when no patient has that id.
        /// </summary>
        private void addHistory(int patientId, Drug drug, double currBalance)
        {
            var pt = Patient.FindById(patientId);
            if (pt != null)
            {
                VPB_History h = new VPB_History();
                h.PatientNumber = patientId;
                h.DrugCode = drug.Code;
                h.FirstName = pt.Firstname;
                h.LastName = pt.Lastname;
                h.DrugName = drug.Name;
                h.GenericName = drug.Genname;
                h.TransactionDate = DateTime.Now;
                h.RecordedDate = DateTime.Now;
                h.FredPatientNumber = pt.FredPatientId;
                h.TransType = Consts.VPB_ADJUST;
                h.Note = "Import from Excel";
                h.Qty = currBalance;

                h.SmartSave();
            }
        }

        /// <summary>
        /// This runs on every forecast facility change and on the Refresh button. It returns early
        /// when no facility is selected, which showBulkTorlarixCount needs because it reads the
        /// selected facility's Id without a null check.
        /// </summary>
        private void bnRefresh_Click(object sender, EventArgs e)
        {
            if (bulkFacilities.SelectedIndex == -1) return;
            showBulkTorlarixCount();
        }

        private void btnImportFromiCare_Click(object sender, EventArgs e)
        {
            fmMain.showImportICarePillBalance();
        }

        /// <summary>
        /// Sets every row's Select box to the checkbox state, so unticking it also clears all rows.
        /// </summary>
        private void cbPatientSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow gridRow in pPatients.Rows)
            {
                DataGridViewCheckBoxCell cell = gridRow.Cells["Select"] as DataGridViewCheckBoxCell;
                if (cell != null)
                {
                    cell.Value = cbPatientSelectAll.Checked;
                }
            }
        }

        /// <summary>
        /// Switches the task pane to the Changes Scripts page before calling Init on the tracking
        /// control.
        /// </summary>
        private void btnCheckScriptsChanged_Click(object sender, EventArgs e)
        {
            xpDispense.SelectedPage = xpChangedScripts;
            uScriptTracking1.Init();
        }

        private void uScriptTracking1_Load(object sender, EventArgs e)
        {

        }

        private void btnBackToImport_Click(object sender, EventArgs e)
        {
            xpDispense.SelectedPage = xpImportScripts;
        }

        /// <summary>
        /// components holds only what the designer registered in that container. Controls in the
        /// Controls tree are disposed by base.Dispose.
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
        /// Builds the seven tabs, both grids and the top panel. Each grid column binds to a fields
        /// name through DataPropertyName. The "Select" and "History" header texts, and the "Select"
        /// column name, are the strings the click, print and export handlers look for. The
        /// pWeeklyForecast items are in week order, which the SelectedIndex + 1 arithmetic relies
        /// on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabTorlarixCount = new System.Windows.Forms.TabControl();
            this.tabPatient = new System.Windows.Forms.TabPage();
            this.pPatients = new System.Windows.Forms.DataGridView();
            this.Select = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.PatientName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Foil = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Medication = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PatientId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FullName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DrugCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CurrBalance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TabletPackedWeekly = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NewScriptNeeded = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RepeatsLeft = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.History = new System.Windows.Forms.DataGridViewButtonColumn();
            this.BalanceId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PrescriptionId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Blue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Red = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalPacked1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PackedToday1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DrugName1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AltName1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PSD = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FC1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FC2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FC3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FC4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ImportSource = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cbShowDeletedMed = new System.Windows.Forms.CheckBox();
            this.cbPatientSelectAll = new System.Windows.Forms.CheckBox();
            this.bImport = new System.Windows.Forms.Button();
            this.bExport = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pPrintRed = new System.Windows.Forms.CheckBox();
            this.pPrintBlue = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.bPrint = new System.Windows.Forms.Button();
            this.pWeeklyForecast = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.bSearchPatient = new System.Windows.Forms.Button();
            this.pPatName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbFacilities = new System.Windows.Forms.ComboBox();
            this.tabQuickDispense = new System.Windows.Forms.TabPage();
            this.uQuickDispense1 = new uQuickDispense();
            this.tabDispense = new System.Windows.Forms.TabPage();
            this.xpDispense = new Syncfusion.Windows.Forms.Tools.XPTaskPane();
            this.wizardContainer1 = new Syncfusion.Windows.Forms.Tools.WizardContainer();
            this.xpImportScripts = new Syncfusion.Windows.Forms.Tools.XPTaskPage();
            this.btnCheckScriptsChanged = new Syncfusion.Windows.Forms.ButtonAdv();
            this.uImportScript1 = new uImportScript();
            this.xpChangedScripts = new Syncfusion.Windows.Forms.Tools.XPTaskPage();
            this.btnBackToImport = new Syncfusion.Windows.Forms.ButtonAdv();
            this.uScriptTracking1 = new uScriptTracking();
            this.tabPacking = new System.Windows.Forms.TabPage();
            this.uScanPacked1 = new uScanPacked();
            this.tabForecast = new System.Windows.Forms.TabPage();
            this.bulkView = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TotalPacked = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PackedToday = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewButtonColumn1 = new System.Windows.Forms.DataGridViewButtonColumn();
            this.dataGridViewTextBoxColumn11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DrugName2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AltName2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PackStartDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Forecast1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Forecast2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Forecast3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Forecast4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label17 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.bnRefresh = new System.Windows.Forms.Button();
            this.pPackStartDate = new System.Windows.Forms.DateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.bulkFacilities = new System.Windows.Forms.ComboBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.uPackingList1 = new uPackingList();
            this.label7 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnImportFromiCare = new Syncfusion.Windows.Forms.ButtonAdv();
            this.bTouch = new System.Windows.Forms.Button();
            this.bnProperties = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.cbPrinters = new System.Windows.Forms.ComboBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.drugTableAdapter1 = new FredServices.dbFREDTableAdapters.drugTableAdapter();
            this.xmlLayout1 = new XmlLayout();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.uPacking1 = new uPacking();
            this.tabTorlarixCount.SuspendLayout();
            this.tabPatient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pPatients)).BeginInit();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabQuickDispense.SuspendLayout();
            this.tabDispense.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xpDispense)).BeginInit();
            this.xpDispense.SuspendLayout();
            this.wizardContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xpImportScripts)).BeginInit();
            this.xpImportScripts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xpChangedScripts)).BeginInit();
            this.xpChangedScripts.SuspendLayout();
            this.tabPacking.SuspendLayout();
            this.tabForecast.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bulkView)).BeginInit();
            this.panel4.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xmlLayout1)).BeginInit();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabTorlarixCount
            // 
            this.tabTorlarixCount.Controls.Add(this.tabPatient);
            this.tabTorlarixCount.Controls.Add(this.tabQuickDispense);
            this.tabTorlarixCount.Controls.Add(this.tabDispense);
            this.tabTorlarixCount.Controls.Add(this.tabPacking);
            this.tabTorlarixCount.Controls.Add(this.tabForecast);
            this.tabTorlarixCount.Controls.Add(this.tabPage1);
            this.tabTorlarixCount.Controls.Add(this.tabPage2);
            this.tabTorlarixCount.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabTorlarixCount.Location = new System.Drawing.Point(0, 63);
            this.tabTorlarixCount.Name = "tabTorlarixCount";
            this.tabTorlarixCount.SelectedIndex = 0;
            this.tabTorlarixCount.Size = new System.Drawing.Size(1218, 609);
            this.tabTorlarixCount.TabIndex = 79;
            this.tabTorlarixCount.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            this.tabTorlarixCount.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            // 
            // tabPatient
            // 
            this.tabPatient.Controls.Add(this.pPatients);
            this.tabPatient.Controls.Add(this.panel2);
            this.tabPatient.Location = new System.Drawing.Point(4, 24);
            this.tabPatient.Name = "tabPatient";
            this.tabPatient.Padding = new System.Windows.Forms.Padding(3);
            this.tabPatient.Size = new System.Drawing.Size(1210, 581);
            this.tabPatient.TabIndex = 0;
            this.tabPatient.Text = "Patient";
            this.tabPatient.UseVisualStyleBackColor = true;
            // 
            // pPatients
            // 
            this.pPatients.AllowUserToAddRows = false;
            this.pPatients.AllowUserToDeleteRows = false;
            this.pPatients.AllowUserToResizeRows = false;
            this.pPatients.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.pPatients.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.pPatients.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Select,
            this.PatientName,
            this.Foil,
            this.Medication,
            this.PatientId,
            this.FullName,
            this.DrugCode,
            this.CurrBalance,
            this.TabletPackedWeekly,
            this.NewScriptNeeded,
            this.RepeatsLeft,
            this.History,
            this.BalanceId,
            this.PrescriptionId,
            this.Blue,
            this.Red,
            this.TotalPacked1,
            this.PackedToday1,
            this.DrugName1,
            this.AltName1,
            this.PSD,
            this.FC1,
            this.FC2,
            this.FC3,
            this.FC4,
            this.ImportSource});
            this.pPatients.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pPatients.Location = new System.Drawing.Point(3, 93);
            this.pPatients.MultiSelect = false;
            this.pPatients.Name = "pPatients";
            this.pPatients.RowHeadersVisible = false;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.pPatients.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.pPatients.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.pPatients.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.pPatients.Size = new System.Drawing.Size(1204, 485);
            this.pPatients.TabIndex = 77;
            this.pPatients.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.pPatients_CellClick);
            this.pPatients.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.pPatients_CellFormatting);
            // 
            // Select
            // 
            this.Select.HeaderText = "Select";
            this.Select.Name = "Select";
            this.Select.ReadOnly = true;
            this.Select.Width = 50;
            // 
            // PatientName
            // 
            this.PatientName.DataPropertyName = "PatientName";
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.PatientName.DefaultCellStyle = dataGridViewCellStyle2;
            this.PatientName.HeaderText = "Patient Name";
            this.PatientName.Name = "PatientName";
            this.PatientName.ReadOnly = true;
            this.PatientName.Width = 180;
            // 
            // Foil
            // 
            this.Foil.DataPropertyName = "Foil";
            this.Foil.HeaderText = "Foil";
            this.Foil.Name = "Foil";
            this.Foil.ReadOnly = true;
            this.Foil.Width = 60;
            // 
            // Medication
            // 
            this.Medication.DataPropertyName = "Medication";
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Medication.DefaultCellStyle = dataGridViewCellStyle3;
            this.Medication.HeaderText = "Medication";
            this.Medication.Name = "Medication";
            this.Medication.ReadOnly = true;
            this.Medication.Width = 280;
            // 
            // PatientId
            // 
            this.PatientId.DataPropertyName = "PatientId";
            this.PatientId.HeaderText = "Patient #";
            this.PatientId.Name = "PatientId";
            this.PatientId.ReadOnly = true;
            this.PatientId.Visible = false;
            // 
            // FullName
            // 
            this.FullName.DataPropertyName = "FullName";
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.FullName.DefaultCellStyle = dataGridViewCellStyle4;
            this.FullName.HeaderText = "Full Name";
            this.FullName.Name = "FullName";
            this.FullName.ReadOnly = true;
            this.FullName.Visible = false;
            // 
            // DrugCode
            // 
            this.DrugCode.DataPropertyName = "DrugCode";
            this.DrugCode.HeaderText = "Drug Code";
            this.DrugCode.Name = "DrugCode";
            this.DrugCode.ReadOnly = true;
            this.DrugCode.Visible = false;
            // 
            // CurrBalance
            // 
            this.CurrBalance.DataPropertyName = "CurrBalance";
            this.CurrBalance.HeaderText = "Current Balance";
            this.CurrBalance.Name = "CurrBalance";
            this.CurrBalance.ReadOnly = true;
            this.CurrBalance.Width = 80;
            // 
            // TabletPackedWeekly
            // 
            this.TabletPackedWeekly.DataPropertyName = "WeeklyUsage";
            this.TabletPackedWeekly.HeaderText = "Tablet Packed Weekly";
            this.TabletPackedWeekly.Name = "TabletPackedWeekly";
            this.TabletPackedWeekly.ReadOnly = true;
            this.TabletPackedWeekly.Width = 110;
            // 
            // NewScriptNeeded
            // 
            this.NewScriptNeeded.DataPropertyName = "NewScriptNeeded";
            this.NewScriptNeeded.HeaderText = "New Script or Repeat needed";
            this.NewScriptNeeded.Name = "NewScriptNeeded";
            this.NewScriptNeeded.ReadOnly = true;
            this.NewScriptNeeded.Width = 120;
            // 
            // RepeatsLeft
            // 
            this.RepeatsLeft.DataPropertyName = "RepeatsLeft";
            this.RepeatsLeft.HeaderText = "Repeats Left";
            this.RepeatsLeft.Name = "RepeatsLeft";
            this.RepeatsLeft.ReadOnly = true;
            this.RepeatsLeft.Width = 60;
            // 
            // History
            // 
            this.History.DataPropertyName = "History";
            this.History.HeaderText = "History";
            this.History.Name = "History";
            this.History.ReadOnly = true;
            // 
            // BalanceId
            // 
            this.BalanceId.DataPropertyName = "BalanceId";
            this.BalanceId.HeaderText = "BalanceId";
            this.BalanceId.Name = "BalanceId";
            this.BalanceId.ReadOnly = true;
            this.BalanceId.Visible = false;
            // 
            // PrescriptionId
            // 
            this.PrescriptionId.DataPropertyName = "PrescriptionId";
            this.PrescriptionId.HeaderText = "PrescriptionId";
            this.PrescriptionId.Name = "PrescriptionId";
            this.PrescriptionId.ReadOnly = true;
            this.PrescriptionId.Visible = false;
            // 
            // Blue
            // 
            this.Blue.DataPropertyName = "Blue";
            this.Blue.HeaderText = "Blue";
            this.Blue.Name = "Blue";
            this.Blue.ReadOnly = true;
            this.Blue.Visible = false;
            // 
            // Red
            // 
            this.Red.DataPropertyName = "Red";
            this.Red.HeaderText = "Red";
            this.Red.Name = "Red";
            this.Red.ReadOnly = true;
            this.Red.Visible = false;
            // 
            // TotalPacked1
            // 
            this.TotalPacked1.DataPropertyName = "TotalPacked";
            this.TotalPacked1.HeaderText = "Total Packed";
            this.TotalPacked1.Name = "TotalPacked1";
            this.TotalPacked1.ReadOnly = true;
            this.TotalPacked1.Visible = false;
            // 
            // PackedToday1
            // 
            this.PackedToday1.DataPropertyName = "PackedToday";
            this.PackedToday1.HeaderText = "Packed Today";
            this.PackedToday1.Name = "PackedToday1";
            this.PackedToday1.ReadOnly = true;
            this.PackedToday1.Visible = false;
            // 
            // DrugName1
            // 
            this.DrugName1.DataPropertyName = "DrugName";
            this.DrugName1.HeaderText = "Drug Name";
            this.DrugName1.Name = "DrugName1";
            this.DrugName1.ReadOnly = true;
            this.DrugName1.Visible = false;
            // 
            // AltName1
            // 
            this.AltName1.DataPropertyName = "AltName";
            this.AltName1.HeaderText = "AltName";
            this.AltName1.Name = "AltName1";
            this.AltName1.ReadOnly = true;
            this.AltName1.Visible = false;
            // 
            // PSD
            // 
            this.PSD.DataPropertyName = "PackStartDate";
            this.PSD.HeaderText = "Pack Start Date";
            this.PSD.Name = "PSD";
            this.PSD.ReadOnly = true;
            this.PSD.Visible = false;
            // 
            // FC1
            // 
            this.FC1.DataPropertyName = "Forecast1";
            this.FC1.HeaderText = "Forecast1";
            this.FC1.Name = "FC1";
            this.FC1.ReadOnly = true;
            this.FC1.Visible = false;
            // 
            // FC2
            // 
            this.FC2.DataPropertyName = "Forecast2";
            this.FC2.HeaderText = "Forecast2";
            this.FC2.Name = "FC2";
            this.FC2.ReadOnly = true;
            this.FC2.Visible = false;
            // 
            // FC3
            // 
            this.FC3.DataPropertyName = "Forecast3";
            this.FC3.HeaderText = "Forecast3";
            this.FC3.Name = "FC3";
            this.FC3.ReadOnly = true;
            this.FC3.Visible = false;
            // 
            // FC4
            // 
            this.FC4.DataPropertyName = "Forecast4";
            this.FC4.HeaderText = "Forecast4";
            this.FC4.Name = "FC4";
            this.FC4.ReadOnly = true;
            this.FC4.Visible = false;
            // 
            // ImportSource
            // 
            this.ImportSource.DataPropertyName = "ImportSource";
            this.ImportSource.HeaderText = "Source";
            this.ImportSource.Name = "ImportSource";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.cbShowDeletedMed);
            this.panel2.Controls.Add(this.cbPatientSelectAll);
            this.panel2.Controls.Add(this.bImport);
            this.panel2.Controls.Add(this.bExport);
            this.panel2.Controls.Add(this.panel3);
            this.panel2.Controls.Add(this.bPrint);
            this.panel2.Controls.Add(this.pWeeklyForecast);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.bSearchPatient);
            this.panel2.Controls.Add(this.pPatName);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.cbFacilities);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1204, 90);
            this.panel2.TabIndex = 76;
            // 
            // cbShowDeletedMed
            // 
            this.cbShowDeletedMed.Location = new System.Drawing.Point(87, 41);
            this.cbShowDeletedMed.Name = "cbShowDeletedMed";
            this.cbShowDeletedMed.Size = new System.Drawing.Size(142, 36);
            this.cbShowDeletedMed.TabIndex = 73;
            this.cbShowDeletedMed.Text = "Show ceased and deleted medications";
            this.cbShowDeletedMed.UseVisualStyleBackColor = true;
            // 
            // cbPatientSelectAll
            // 
            this.cbPatientSelectAll.AutoSize = true;
            this.cbPatientSelectAll.Location = new System.Drawing.Point(6, 50);
            this.cbPatientSelectAll.Name = "cbPatientSelectAll";
            this.cbPatientSelectAll.Size = new System.Drawing.Size(75, 19);
            this.cbPatientSelectAll.TabIndex = 72;
            this.cbPatientSelectAll.Text = "Select All";
            this.cbPatientSelectAll.UseVisualStyleBackColor = true;
            this.cbPatientSelectAll.CheckedChanged += new System.EventHandler(this.cbPatientSelectAll_CheckedChanged);
            // 
            // bImport
            // 
            this.bImport.Location = new System.Drawing.Point(894, 46);
            this.bImport.Name = "bImport";
            this.bImport.Size = new System.Drawing.Size(113, 27);
            this.bImport.TabIndex = 69;
            this.bImport.Text = "Import from Excel";
            this.bImport.UseVisualStyleBackColor = true;
            this.bImport.Click += new System.EventHandler(this.bImport_Click);
            // 
            // bExport
            // 
            this.bExport.Location = new System.Drawing.Point(782, 45);
            this.bExport.Name = "bExport";
            this.bExport.Size = new System.Drawing.Size(106, 27);
            this.bExport.TabIndex = 68;
            this.bExport.Text = "Export to Excel";
            this.bExport.UseVisualStyleBackColor = true;
            this.bExport.Click += new System.EventHandler(this.bExport_Click);
            // 
            // panel3
            // 
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel3.Controls.Add(this.pPrintRed);
            this.panel3.Controls.Add(this.pPrintBlue);
            this.panel3.Controls.Add(this.label9);
            this.panel3.Controls.Add(this.label8);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Location = new System.Drawing.Point(235, 41);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(446, 39);
            this.panel3.TabIndex = 67;
            // 
            // pPrintRed
            // 
            this.pPrintRed.AutoSize = true;
            this.pPrintRed.Checked = true;
            this.pPrintRed.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pPrintRed.Location = new System.Drawing.Point(221, 12);
            this.pPrintRed.Name = "pPrintRed";
            this.pPrintRed.Size = new System.Drawing.Size(15, 14);
            this.pPrintRed.TabIndex = 5;
            this.pPrintRed.UseVisualStyleBackColor = true;
            // 
            // pPrintBlue
            // 
            this.pPrintBlue.AutoSize = true;
            this.pPrintBlue.Location = new System.Drawing.Point(11, 11);
            this.pPrintBlue.Name = "pPrintBlue";
            this.pPrintBlue.Size = new System.Drawing.Size(15, 14);
            this.pPrintBlue.TabIndex = 4;
            this.pPrintBlue.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(265, 11);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(168, 15);
            this.label9.TabIndex = 3;
            this.label9.Text = "drugs = Dispense New Script";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Red;
            this.label8.Location = new System.Drawing.Point(237, 11);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(29, 15);
            this.label8.TabIndex = 2;
            this.label8.Text = "Red";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(56, 11);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(149, 15);
            this.label6.TabIndex = 1;
            this.label6.Text = "drugs = Dispense Repeat";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.Blue;
            this.label5.Location = new System.Drawing.Point(27, 11);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 15);
            this.label5.TabIndex = 0;
            this.label5.Text = "Blue";
            // 
            // bPrint
            // 
            this.bPrint.Location = new System.Drawing.Point(687, 45);
            this.bPrint.Name = "bPrint";
            this.bPrint.Size = new System.Drawing.Size(89, 27);
            this.bPrint.TabIndex = 66;
            this.bPrint.Text = "Print";
            this.bPrint.UseVisualStyleBackColor = true;
            this.bPrint.Click += new System.EventHandler(this.bPrint_Click);
            // 
            // pWeeklyForecast
            // 
            this.pWeeklyForecast.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pWeeklyForecast.FormattingEnabled = true;
            this.pWeeklyForecast.Items.AddRange(new object[] {
            "1 week",
            "2 weeks",
            "3 weeks",
            "4 weeks"});
            this.pWeeklyForecast.Location = new System.Drawing.Point(849, 10);
            this.pWeeklyForecast.Name = "pWeeklyForecast";
            this.pWeeklyForecast.Size = new System.Drawing.Size(70, 23);
            this.pWeeklyForecast.TabIndex = 65;
            this.pWeeklyForecast.SelectedIndexChanged += new System.EventHandler(this.pWeeklyForecast_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(704, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(139, 15);
            this.label3.TabIndex = 64;
            this.label3.Text = "Weekly packing forecast";
            // 
            // bSearchPatient
            // 
            this.bSearchPatient.Location = new System.Drawing.Point(623, 9);
            this.bSearchPatient.Name = "bSearchPatient";
            this.bSearchPatient.Size = new System.Drawing.Size(75, 23);
            this.bSearchPatient.TabIndex = 63;
            this.bSearchPatient.Text = "Search";
            this.bSearchPatient.UseVisualStyleBackColor = true;
            this.bSearchPatient.Click += new System.EventHandler(this.bSearchPatient_Click);
            // 
            // pPatName
            // 
            this.pPatName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.pPatName.Location = new System.Drawing.Point(486, 9);
            this.pPatName.Name = "pPatName";
            this.pPatName.Size = new System.Drawing.Size(131, 21);
            this.pPatName.TabIndex = 62;
            this.pPatName.KeyUp += new System.Windows.Forms.KeyEventHandler(this.pPatName_KeyUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(435, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(45, 15);
            this.label2.TabIndex = 61;
            this.label2.Text = "Patient";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(3, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Facility";
            // 
            // cbFacilities
            // 
            this.cbFacilities.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFacilities.FormattingEnabled = true;
            this.cbFacilities.Location = new System.Drawing.Point(53, 9);
            this.cbFacilities.Name = "cbFacilities";
            this.cbFacilities.Size = new System.Drawing.Size(367, 23);
            this.cbFacilities.Sorted = true;
            this.cbFacilities.TabIndex = 60;
            this.cbFacilities.SelectedIndexChanged += new System.EventHandler(this.cbFacilities_SelectedIndexChanged);
            // 
            // tabQuickDispense
            // 
            this.tabQuickDispense.Controls.Add(this.uQuickDispense1);
            this.tabQuickDispense.Location = new System.Drawing.Point(4, 24);
            this.tabQuickDispense.Name = "tabQuickDispense";
            this.tabQuickDispense.Padding = new System.Windows.Forms.Padding(3);
            this.tabQuickDispense.Size = new System.Drawing.Size(1210, 581);
            this.tabQuickDispense.TabIndex = 6;
            this.tabQuickDispense.Text = "Quick Dispense";
            this.tabQuickDispense.UseVisualStyleBackColor = true;
            // 
            // uQuickDispense1
            // 
            this.uQuickDispense1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uQuickDispense1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uQuickDispense1.Location = new System.Drawing.Point(3, 3);
            this.uQuickDispense1.Name = "uQuickDispense1";
            this.uQuickDispense1.Size = new System.Drawing.Size(1204, 575);
            this.uQuickDispense1.TabIndex = 0;
            // 
            // tabDispense
            // 
            this.tabDispense.Controls.Add(this.xpDispense);
            this.tabDispense.Location = new System.Drawing.Point(4, 24);
            this.tabDispense.Name = "tabDispense";
            this.tabDispense.Padding = new System.Windows.Forms.Padding(3);
            this.tabDispense.Size = new System.Drawing.Size(1210, 581);
            this.tabDispense.TabIndex = 2;
            this.tabDispense.Text = "Dispense";
            this.tabDispense.UseVisualStyleBackColor = true;
            // 
            // xpDispense
            // 
            this.xpDispense.Controls.Add(this.wizardContainer1);
            this.xpDispense.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xpDispense.HeaderLabel.Location = new System.Drawing.Point(45, 0);
            this.xpDispense.HeaderLabel.Name = "titleLabel";
            this.xpDispense.HeaderLabel.Size = new System.Drawing.Size(1114, 22);
            this.xpDispense.HeaderLabel.TabIndex = 0;
            this.xpDispense.HeaderLabel.Text = "Changes Scripts";
            this.xpDispense.HeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.xpDispense.Location = new System.Drawing.Point(3, 3);
            this.xpDispense.MetroColor = System.Drawing.Color.White;
            this.xpDispense.Name = "xpDispense";
            this.xpDispense.SelectedPage = this.xpImportScripts;
            this.xpDispense.Size = new System.Drawing.Size(1204, 575);
            this.xpDispense.TabIndex = 2;
            this.xpDispense.TaskPages = new Syncfusion.Windows.Forms.Tools.XPTaskPage[] {
            this.xpImportScripts,
            this.xpChangedScripts};
            this.xpDispense.TaskPanePageContainer = this.wizardContainer1;
            // 
            // wizardContainer1
            // 
            this.wizardContainer1.Controls.Add(this.xpImportScripts);
            this.wizardContainer1.Controls.Add(this.xpChangedScripts);
            this.wizardContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardContainer1.Location = new System.Drawing.Point(0, 22);
            this.wizardContainer1.Name = "wizardContainer1";
            this.wizardContainer1.Size = new System.Drawing.Size(1204, 553);
            this.wizardContainer1.TabIndex = 6;
            // 
            // xpImportScripts
            // 
            this.xpImportScripts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.xpImportScripts.Controls.Add(this.btnCheckScriptsChanged);
            this.xpImportScripts.Controls.Add(this.uImportScript1);
            this.xpImportScripts.LayoutName = "Card1";
            this.xpImportScripts.Location = new System.Drawing.Point(0, 0);
            this.xpImportScripts.Name = "xpImportScripts";
            this.xpImportScripts.NextPage = null;
            this.xpImportScripts.PreviousPage = null;
            this.xpImportScripts.Size = new System.Drawing.Size(1204, 553);
            this.xpImportScripts.TabIndex = 0;
            this.xpImportScripts.Title = "Import Scripts";
            // 
            // btnCheckScriptsChanged
            // 
            this.btnCheckScriptsChanged.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.btnCheckScriptsChanged.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnCheckScriptsChanged.BeforeTouchSize = new System.Drawing.Size(146, 25);
            this.btnCheckScriptsChanged.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCheckScriptsChanged.ForeColor = System.Drawing.Color.White;
            this.btnCheckScriptsChanged.IsBackStageButton = false;
            this.btnCheckScriptsChanged.Location = new System.Drawing.Point(219, 6);
            this.btnCheckScriptsChanged.Name = "btnCheckScriptsChanged";
            this.btnCheckScriptsChanged.Size = new System.Drawing.Size(146, 25);
            this.btnCheckScriptsChanged.TabIndex = 1;
            this.btnCheckScriptsChanged.Text = "Script Tracker";
            this.btnCheckScriptsChanged.Click += new System.EventHandler(this.btnCheckScriptsChanged_Click);
            // 
            // uImportScript1
            // 
            this.uImportScript1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uImportScript1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uImportScript1.Location = new System.Drawing.Point(0, 0);
            this.uImportScript1.Name = "uImportScript1";
            this.uImportScript1.Size = new System.Drawing.Size(1204, 553);
            this.uImportScript1.TabIndex = 0;
            // 
            // xpChangedScripts
            // 
            this.xpChangedScripts.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.xpChangedScripts.Controls.Add(this.btnBackToImport);
            this.xpChangedScripts.Controls.Add(this.uScriptTracking1);
            this.xpChangedScripts.LayoutName = "Card2";
            this.xpChangedScripts.Location = new System.Drawing.Point(0, 0);
            this.xpChangedScripts.Name = "xpChangedScripts";
            this.xpChangedScripts.NextPage = null;
            this.xpChangedScripts.PreviousPage = null;
            this.xpChangedScripts.Size = new System.Drawing.Size(1204, 553);
            this.xpChangedScripts.TabIndex = 1;
            this.xpChangedScripts.Title = "Changes Scripts";
            // 
            // btnBackToImport
            // 
            this.btnBackToImport.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.btnBackToImport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.btnBackToImport.BeforeTouchSize = new System.Drawing.Size(147, 38);
            this.btnBackToImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBackToImport.ForeColor = System.Drawing.Color.White;
            this.btnBackToImport.IsBackStageButton = false;
            this.btnBackToImport.Location = new System.Drawing.Point(950, 3);
            this.btnBackToImport.Name = "btnBackToImport";
            this.btnBackToImport.Size = new System.Drawing.Size(147, 38);
            this.btnBackToImport.TabIndex = 7;
            this.btnBackToImport.Text = "Return to Import Scripts";
            this.btnBackToImport.Click += new System.EventHandler(this.btnBackToImport_Click);
            // 
            // uScriptTracking1
            // 
            this.uScriptTracking1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uScriptTracking1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uScriptTracking1.Location = new System.Drawing.Point(0, 0);
            this.uScriptTracking1.Name = "uScriptTracking1";
            this.uScriptTracking1.Size = new System.Drawing.Size(1204, 553);
            this.uScriptTracking1.TabIndex = 1;
            this.uScriptTracking1.Load += new System.EventHandler(this.uScriptTracking1_Load);
            // 
            // tabPacking
            // 
            this.tabPacking.Controls.Add(this.uScanPacked1);
            this.tabPacking.Location = new System.Drawing.Point(4, 24);
            this.tabPacking.Name = "tabPacking";
            this.tabPacking.Padding = new System.Windows.Forms.Padding(3);
            this.tabPacking.Size = new System.Drawing.Size(1210, 581);
            this.tabPacking.TabIndex = 3;
            this.tabPacking.Text = "Packing";
            this.tabPacking.UseVisualStyleBackColor = true;
            // 
            // uScanPacked1
            // 
            this.uScanPacked1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uScanPacked1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uScanPacked1.Location = new System.Drawing.Point(3, 3);
            this.uScanPacked1.Name = "uScanPacked1";
            this.uScanPacked1.Size = new System.Drawing.Size(1204, 575);
            this.uScanPacked1.TabIndex = 0;
            // 
            // tabForecast
            // 
            this.tabForecast.Controls.Add(this.bulkView);
            this.tabForecast.Controls.Add(this.panel4);
            this.tabForecast.Location = new System.Drawing.Point(4, 24);
            this.tabForecast.Name = "tabForecast";
            this.tabForecast.Padding = new System.Windows.Forms.Padding(3);
            this.tabForecast.Size = new System.Drawing.Size(1210, 581);
            this.tabForecast.TabIndex = 4;
            this.tabForecast.Text = "Stock Packing Forecast";
            this.tabForecast.UseVisualStyleBackColor = true;
            // 
            // bulkView
            // 
            this.bulkView.AllowUserToAddRows = false;
            this.bulkView.AllowUserToDeleteRows = false;
            this.bulkView.AllowUserToResizeRows = false;
            this.bulkView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.bulkView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.bulkView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.dataGridViewTextBoxColumn2,
            this.dataGridViewTextBoxColumn3,
            this.dataGridViewTextBoxColumn4,
            this.dataGridViewTextBoxColumn5,
            this.dataGridViewTextBoxColumn6,
            this.dataGridViewTextBoxColumn7,
            this.dataGridViewTextBoxColumn8,
            this.TotalPacked,
            this.PackedToday,
            this.dataGridViewTextBoxColumn9,
            this.dataGridViewTextBoxColumn10,
            this.dataGridViewButtonColumn1,
            this.dataGridViewTextBoxColumn11,
            this.dataGridViewTextBoxColumn12,
            this.dataGridViewTextBoxColumn13,
            this.dataGridViewTextBoxColumn14,
            this.DrugName2,
            this.AltName2,
            this.PackStartDate,
            this.Forecast1,
            this.Forecast2,
            this.Forecast3,
            this.Forecast4});
            this.bulkView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bulkView.Location = new System.Drawing.Point(3, 68);
            this.bulkView.MultiSelect = false;
            this.bulkView.Name = "bulkView";
            this.bulkView.ReadOnly = true;
            this.bulkView.RowHeadersVisible = false;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.bulkView.RowsDefaultCellStyle = dataGridViewCellStyle5;
            this.bulkView.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.bulkView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.bulkView.Size = new System.Drawing.Size(1204, 510);
            this.bulkView.TabIndex = 78;
            this.bulkView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.bulkView_CellClick);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.DataPropertyName = "PatientName";
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle6;
            this.dataGridViewTextBoxColumn1.HeaderText = "Patient Name";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            this.dataGridViewTextBoxColumn1.Visible = false;
            this.dataGridViewTextBoxColumn1.Width = 180;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.DataPropertyName = "Foil";
            this.dataGridViewTextBoxColumn2.HeaderText = "Foil";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            this.dataGridViewTextBoxColumn2.Visible = false;
            this.dataGridViewTextBoxColumn2.Width = 60;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.DataPropertyName = "Medication";
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn3.DefaultCellStyle = dataGridViewCellStyle7;
            this.dataGridViewTextBoxColumn3.HeaderText = "Medication";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            this.dataGridViewTextBoxColumn3.Width = 320;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.DataPropertyName = "PatientId";
            this.dataGridViewTextBoxColumn4.HeaderText = "Patient #";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Visible = false;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.DataPropertyName = "FullName";
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewTextBoxColumn5.DefaultCellStyle = dataGridViewCellStyle8;
            this.dataGridViewTextBoxColumn5.HeaderText = "Full Name";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Visible = false;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.DataPropertyName = "DrugCode";
            this.dataGridViewTextBoxColumn6.HeaderText = "Drug Code";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.ReadOnly = true;
            this.dataGridViewTextBoxColumn6.Visible = false;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.DataPropertyName = "CurrBalance";
            this.dataGridViewTextBoxColumn7.HeaderText = "Current Balance";
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.ReadOnly = true;
            this.dataGridViewTextBoxColumn7.Width = 120;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.DataPropertyName = "WeeklyUsage";
            this.dataGridViewTextBoxColumn8.HeaderText = "Weekly Usage";
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.ReadOnly = true;
            this.dataGridViewTextBoxColumn8.Visible = false;
            this.dataGridViewTextBoxColumn8.Width = 110;
            // 
            // TotalPacked
            // 
            this.TotalPacked.DataPropertyName = "TotalPacked";
            this.TotalPacked.HeaderText = "Total Packed";
            this.TotalPacked.Name = "TotalPacked";
            this.TotalPacked.ReadOnly = true;
            this.TotalPacked.Width = 110;
            // 
            // PackedToday
            // 
            this.PackedToday.DataPropertyName = "PackedToday";
            this.PackedToday.HeaderText = "Packed Today";
            this.PackedToday.Name = "PackedToday";
            this.PackedToday.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.DataPropertyName = "NewScriptNeeded";
            this.dataGridViewTextBoxColumn9.HeaderText = "New Script or Repeat needed";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.ReadOnly = true;
            this.dataGridViewTextBoxColumn9.Visible = false;
            this.dataGridViewTextBoxColumn9.Width = 120;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.DataPropertyName = "RepeatsLeft";
            this.dataGridViewTextBoxColumn10.HeaderText = "Repeats Left";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.ReadOnly = true;
            this.dataGridViewTextBoxColumn10.Visible = false;
            this.dataGridViewTextBoxColumn10.Width = 60;
            // 
            // dataGridViewButtonColumn1
            // 
            this.dataGridViewButtonColumn1.DataPropertyName = "History";
            this.dataGridViewButtonColumn1.HeaderText = "History";
            this.dataGridViewButtonColumn1.Name = "dataGridViewButtonColumn1";
            this.dataGridViewButtonColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn11
            // 
            this.dataGridViewTextBoxColumn11.DataPropertyName = "BalanceId";
            this.dataGridViewTextBoxColumn11.HeaderText = "BalanceId";
            this.dataGridViewTextBoxColumn11.Name = "dataGridViewTextBoxColumn11";
            this.dataGridViewTextBoxColumn11.ReadOnly = true;
            this.dataGridViewTextBoxColumn11.Visible = false;
            // 
            // dataGridViewTextBoxColumn12
            // 
            this.dataGridViewTextBoxColumn12.DataPropertyName = "PrescriptionId";
            this.dataGridViewTextBoxColumn12.HeaderText = "PrescriptionId";
            this.dataGridViewTextBoxColumn12.Name = "dataGridViewTextBoxColumn12";
            this.dataGridViewTextBoxColumn12.ReadOnly = true;
            this.dataGridViewTextBoxColumn12.Visible = false;
            // 
            // dataGridViewTextBoxColumn13
            // 
            this.dataGridViewTextBoxColumn13.DataPropertyName = "Blue";
            this.dataGridViewTextBoxColumn13.HeaderText = "Blue";
            this.dataGridViewTextBoxColumn13.Name = "dataGridViewTextBoxColumn13";
            this.dataGridViewTextBoxColumn13.ReadOnly = true;
            this.dataGridViewTextBoxColumn13.Visible = false;
            // 
            // dataGridViewTextBoxColumn14
            // 
            this.dataGridViewTextBoxColumn14.DataPropertyName = "Red";
            this.dataGridViewTextBoxColumn14.HeaderText = "Red";
            this.dataGridViewTextBoxColumn14.Name = "dataGridViewTextBoxColumn14";
            this.dataGridViewTextBoxColumn14.ReadOnly = true;
            this.dataGridViewTextBoxColumn14.Visible = false;
            // 
            // DrugName2
            // 
            this.DrugName2.DataPropertyName = "DrugName";
            this.DrugName2.HeaderText = "Drug Name";
            this.DrugName2.Name = "DrugName2";
            this.DrugName2.ReadOnly = true;
            this.DrugName2.Visible = false;
            // 
            // AltName2
            // 
            this.AltName2.DataPropertyName = "AltName";
            this.AltName2.HeaderText = "Alt Name";
            this.AltName2.Name = "AltName2";
            this.AltName2.ReadOnly = true;
            this.AltName2.Visible = false;
            // 
            // PackStartDate
            // 
            this.PackStartDate.DataPropertyName = "PackStartDate";
            this.PackStartDate.HeaderText = "Pack Start Date";
            this.PackStartDate.Name = "PackStartDate";
            this.PackStartDate.ReadOnly = true;
            this.PackStartDate.Visible = false;
            // 
            // Forecast1
            // 
            this.Forecast1.DataPropertyName = "Forecast1";
            this.Forecast1.HeaderText = "1 Week Forecast";
            this.Forecast1.Name = "Forecast1";
            this.Forecast1.ReadOnly = true;
            // 
            // Forecast2
            // 
            this.Forecast2.DataPropertyName = "Forecast2";
            this.Forecast2.HeaderText = "2 Weeks Forecast";
            this.Forecast2.Name = "Forecast2";
            this.Forecast2.ReadOnly = true;
            // 
            // Forecast3
            // 
            this.Forecast3.DataPropertyName = "Forecast3";
            this.Forecast3.HeaderText = "3 Weeks Forecast";
            this.Forecast3.Name = "Forecast3";
            this.Forecast3.ReadOnly = true;
            // 
            // Forecast4
            // 
            this.Forecast4.DataPropertyName = "Forecast4";
            this.Forecast4.HeaderText = "4 Weeks Forecast";
            this.Forecast4.Name = "Forecast4";
            this.Forecast4.ReadOnly = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label17);
            this.panel4.Controls.Add(this.label11);
            this.panel4.Controls.Add(this.bnRefresh);
            this.panel4.Controls.Add(this.pPackStartDate);
            this.panel4.Controls.Add(this.label10);
            this.panel4.Controls.Add(this.label16);
            this.panel4.Controls.Add(this.bulkFacilities);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(3, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(1204, 65);
            this.panel4.TabIndex = 77;
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.Transparent;
            this.label17.ForeColor = System.Drawing.Color.Blue;
            this.label17.Location = new System.Drawing.Point(431, 35);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(309, 34);
            this.label17.TabIndex = 65;
            this.label17.Text = "Forecast is calculated based on dosages required from the Transaction Date";
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            this.label11.Location = new System.Drawing.Point(834, 9);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(367, 34);
            this.label11.TabIndex = 64;
            this.label11.Text = "In weekly forecast, the first number is quantity required for that week. The second number is running total.";
            // 
            // bnRefresh
            // 
            this.bnRefresh.Location = new System.Drawing.Point(744, 9);
            this.bnRefresh.Name = "bnRefresh";
            this.bnRefresh.Size = new System.Drawing.Size(84, 39);
            this.bnRefresh.TabIndex = 63;
            this.bnRefresh.Text = "Refresh";
            this.bnRefresh.UseVisualStyleBackColor = true;
            this.bnRefresh.Click += new System.EventHandler(this.bnRefresh_Click);
            // 
            // pPackStartDate
            // 
            this.pPackStartDate.Location = new System.Drawing.Point(538, 11);
            this.pPackStartDate.Name = "pPackStartDate";
            this.pPackStartDate.Size = new System.Drawing.Size(200, 21);
            this.pPackStartDate.TabIndex = 62;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = System.Drawing.Color.Transparent;
            this.label10.Location = new System.Drawing.Point(431, 12);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(101, 15);
            this.label10.TabIndex = 61;
            this.label10.Text = "Transaction Date";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = System.Drawing.Color.Transparent;
            this.label16.Location = new System.Drawing.Point(3, 12);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(44, 15);
            this.label16.TabIndex = 0;
            this.label16.Text = "Facility";
            // 
            // bulkFacilities
            // 
            this.bulkFacilities.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.bulkFacilities.FormattingEnabled = true;
            this.bulkFacilities.Location = new System.Drawing.Point(53, 9);
            this.bulkFacilities.Name = "bulkFacilities";
            this.bulkFacilities.Size = new System.Drawing.Size(367, 23);
            this.bulkFacilities.Sorted = true;
            this.bulkFacilities.TabIndex = 60;
            this.bulkFacilities.SelectedIndexChanged += new System.EventHandler(this.bulkFacilities_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.uPackingList1);
            this.tabPage1.Location = new System.Drawing.Point(4, 24);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(1210, 581);
            this.tabPage1.TabIndex = 7;
            this.tabPage1.Text = "Packing & Checking ";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // uPackingList1
            // 
            this.uPackingList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uPackingList1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uPackingList1.Location = new System.Drawing.Point(3, 3);
            this.uPackingList1.Name = "uPackingList1";
            this.uPackingList1.Size = new System.Drawing.Size(1204, 575);
            this.uPackingList1.TabIndex = 0;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Blue;
            this.label7.Location = new System.Drawing.Point(3, 6);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(138, 27);
            this.label7.TabIndex = 62;
            this.label7.Text = "TorlarixCount";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.btnImportFromiCare);
            this.panel1.Controls.Add(this.bTouch);
            this.panel1.Controls.Add(this.bnProperties);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.cbPrinters);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1218, 63);
            this.panel1.TabIndex = 77;
            // 
            // btnImportFromiCare
            // 
            this.btnImportFromiCare.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.btnImportFromiCare.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            this.btnImportFromiCare.BeforeTouchSize = new System.Drawing.Size(136, 41);
            this.btnImportFromiCare.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImportFromiCare.ForeColor = System.Drawing.Color.White;
            this.btnImportFromiCare.IsBackStageButton = false;
            this.btnImportFromiCare.Location = new System.Drawing.Point(872, 11);
            this.btnImportFromiCare.Name = "btnImportFromiCare";
            this.btnImportFromiCare.Size = new System.Drawing.Size(136, 41);
            this.btnImportFromiCare.TabIndex = 69;
            this.btnImportFromiCare.Text = "Import Pill Balance from iCare";
            this.btnImportFromiCare.Click += new System.EventHandler(this.btnImportFromiCare_Click);
            // 
            // bTouch
            // 
            this.bTouch.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bTouch.Location = new System.Drawing.Point(214, 11);
            this.bTouch.Name = "bTouch";
            this.bTouch.Size = new System.Drawing.Size(102, 46);
            this.bTouch.TabIndex = 68;
            this.bTouch.Text = "Touch";
            this.bTouch.UseVisualStyleBackColor = true;
            this.bTouch.Click += new System.EventHandler(this.bTouch_Click);
            // 
            // bnProperties
            // 
            this.bnProperties.Location = new System.Drawing.Point(714, 24);
            this.bnProperties.Name = "bnProperties";
            this.bnProperties.Size = new System.Drawing.Size(75, 23);
            this.bnProperties.TabIndex = 67;
            this.bnProperties.Text = "Properties";
            this.bnProperties.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(322, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(50, 15);
            this.label4.TabIndex = 66;
            this.label4.Text = "Printers";
            // 
            // cbPrinters
            // 
            this.cbPrinters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrinters.FormattingEnabled = true;
            this.cbPrinters.Location = new System.Drawing.Point(378, 25);
            this.cbPrinters.Name = "cbPrinters";
            this.cbPrinters.Size = new System.Drawing.Size(315, 23);
            this.cbPrinters.TabIndex = 65;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "pdf";
            this.saveFileDialog1.Filter = "PDF files|*.pdf";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.DefaultExt = "xlsx";
            this.openFileDialog1.Filter = "Excel files|*.xlsx|All files|*.*";
            // 
            // drugTableAdapter1
            // 
            this.drugTableAdapter1.ClearBeforeFill = true;
            // 
            // xmlLayout1
            // 
            this.xmlLayout1.DataSetName = "XmlLayout";
            this.xmlLayout1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.uPacking1);
            this.tabPage2.Location = new System.Drawing.Point(4, 24);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(1210, 581);
            this.tabPage2.TabIndex = 8;
            this.tabPage2.Text = "Scan & Packing";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // uPacking1
            // 
            this.uPacking1.BackColor = System.Drawing.Color.White;
            this.uPacking1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uPacking1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.uPacking1.Location = new System.Drawing.Point(3, 3);
            this.uPacking1.Name = "uPacking1";
            this.uPacking1.Size = new System.Drawing.Size(1204, 575);
            this.uPacking1.TabIndex = 0;
            // 
            // uTorlarixCount
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabTorlarixCount);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "uTorlarixCount";
            this.Size = new System.Drawing.Size(1218, 672);
            this.tabTorlarixCount.ResumeLayout(false);
            this.tabPatient.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pPatients)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.tabQuickDispense.ResumeLayout(false);
            this.tabDispense.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xpDispense)).EndInit();
            this.xpDispense.ResumeLayout(false);
            this.wizardContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xpImportScripts)).EndInit();
            this.xpImportScripts.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xpChangedScripts)).EndInit();
            this.xpChangedScripts.ResumeLayout(false);
            this.tabPacking.ResumeLayout(false);
            this.tabForecast.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bulkView)).EndInit();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xmlLayout1)).EndInit();
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabPage tabPatient;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbFacilities;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private uImportScript uImportScript1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button bSearchPatient;
        private System.Windows.Forms.TextBox pPatName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabPage tabPacking;
        private uScanPacked uScanPacked1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox pWeeklyForecast;
        private System.Windows.Forms.Button bPrint;
        private System.Windows.Forms.ComboBox cbPrinters;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button bnProperties;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox pPrintRed;
        private System.Windows.Forms.CheckBox pPrintBlue;
        private System.Windows.Forms.Button bTouch;
        private System.Windows.Forms.TabPage tabForecast;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.ComboBox bulkFacilities;
        private System.Windows.Forms.DataGridView bulkView;
        private System.Windows.Forms.Button bExport;
        private System.Windows.Forms.Button bImport;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.DateTimePicker pPackStartDate;
        private System.Windows.Forms.Button bnRefresh;
        private System.Windows.Forms.Label label11;
        private Syncfusion.Windows.Forms.ButtonAdv btnImportFromiCare;
        private System.Windows.Forms.CheckBox cbPatientSelectAll;
        private XmlLayout xmlLayout1;
        private System.Windows.Forms.DataGridView pPatients;
        private System.Windows.Forms.CheckBox cbShowDeletedMed;
        /// <summary>
        /// This is internal rather than private, so other classes in the same assembly can reach
        /// it.
        /// </summary>
        internal System.Windows.Forms.TabControl tabTorlarixCount;
        internal System.Windows.Forms.TabPage tabDispense;
        /// <summary>
        /// Its Name "Select" is the key used in gridRow.Cells["Select"] by print, export and Select
        /// All; its HeaderText "Select" is what pPatients_CellClick tests.
        /// </summary>
        private System.Windows.Forms.DataGridViewCheckBoxColumn Select;
        private System.Windows.Forms.DataGridViewTextBoxColumn PatientName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Foil;
        private System.Windows.Forms.DataGridViewTextBoxColumn Medication;
        private System.Windows.Forms.DataGridViewTextBoxColumn PatientId;
        private System.Windows.Forms.DataGridViewTextBoxColumn FullName;
        private System.Windows.Forms.DataGridViewTextBoxColumn DrugCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn CurrBalance;
        /// <summary>
        /// This column is named TabletPackedWeekly but binds to the WeeklyUsage field.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn TabletPackedWeekly;
        private System.Windows.Forms.DataGridViewTextBoxColumn NewScriptNeeded;
        private System.Windows.Forms.DataGridViewTextBoxColumn RepeatsLeft;
        private System.Windows.Forms.DataGridViewButtonColumn History;
        private System.Windows.Forms.DataGridViewTextBoxColumn BalanceId;
        private System.Windows.Forms.DataGridViewTextBoxColumn PrescriptionId;
        private System.Windows.Forms.DataGridViewTextBoxColumn Blue;
        private System.Windows.Forms.DataGridViewTextBoxColumn Red;
        private System.Windows.Forms.DataGridViewTextBoxColumn TotalPacked1;
        private System.Windows.Forms.DataGridViewTextBoxColumn PackedToday1;
        private System.Windows.Forms.DataGridViewTextBoxColumn DrugName1;
        private System.Windows.Forms.DataGridViewTextBoxColumn AltName1;
        private System.Windows.Forms.DataGridViewTextBoxColumn PSD;
        private System.Windows.Forms.DataGridViewTextBoxColumn FC1;
        private System.Windows.Forms.DataGridViewTextBoxColumn FC2;
        private System.Windows.Forms.DataGridViewTextBoxColumn FC3;
        private System.Windows.Forms.DataGridViewTextBoxColumn FC4;
        private System.Windows.Forms.DataGridViewTextBoxColumn ImportSource;
        private uScriptTracking uScriptTracking1;
        private FredServices.dbFREDTableAdapters.drugTableAdapter drugTableAdapter1;
        /// <summary>
        /// The constructor hides this pane's header. The two task pages are switched in code by
        /// btnCheckScriptsChanged_Click and btnBackToImport_Click.
        /// </summary>
        private Syncfusion.Windows.Forms.Tools.XPTaskPane xpDispense;
        private Syncfusion.Windows.Forms.Tools.WizardContainer wizardContainer1;
        private Syncfusion.Windows.Forms.Tools.XPTaskPage xpImportScripts;
        private Syncfusion.Windows.Forms.Tools.XPTaskPage xpChangedScripts;
        private Syncfusion.Windows.Forms.ButtonAdv btnCheckScriptsChanged;
        private Syncfusion.Windows.Forms.ButtonAdv btnBackToImport;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn TotalPacked;
        private System.Windows.Forms.DataGridViewTextBoxColumn PackedToday;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewButtonColumn dataGridViewButtonColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
        private System.Windows.Forms.DataGridViewTextBoxColumn DrugName2;
        private System.Windows.Forms.DataGridViewTextBoxColumn AltName2;
        /// <summary>
        /// The forecast rows never set PackStartDate, so this hidden column stays empty.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn PackStartDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn Forecast1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Forecast2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Forecast3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Forecast4;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TabPage tabQuickDispense;
        private uQuickDispense uQuickDispense1;
        private System.Windows.Forms.TabPage tabPage1;
        private uPackingList uPackingList1;
        private System.Windows.Forms.TabPage tabPage2;
        private uPacking uPacking1;
    }
}
