/*
 * Lists, for one facility, the packed regular prescriptions of each patient with balance and
 * repeat data, and sends the rows the user ticks out as quick dispenses. Init must run first: it
 * applies permissions, fills the facility list and binds an empty DataTable built from qpFields to
 * the grid. A search, from the button or Return in the patient box, clears and refills that same
 * table from patients, prescriptions, VPB_Balance records and ScriptManager repeat data. Quick
 * Dispense reads the ticked rows, saves each one through FredQuickDispense, can build a Word
 * report, then shows a dialog, restores the NORPTPRN_DAT state and runs the search again.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using System.Diagnostics;
using Castle.ActiveRecord;
using FredServices.Manager;
using FredServices.Models;
using NextShared;


namespace NorviDor.UserControls
{
    public partial class uQuickDispense : UserControl
    {
        /// <summary>
        /// Column names for the grid's backing table. They must match the designer columns'
        /// DataPropertyName and every dr["..."] key used below, because a name missing here makes
        /// that indexer throw. DataColumn(name) defaults to string, so every value stored is kept
        /// as text: false becomes "False" and a day count such as 3 becomes "3".
        /// </summary>
        string[] qpFields = new string[] { "PatientName", "Medication", "PatientId", "DrugCode", "CurrBalance", "WeeklyUsage",
            "NewScriptNeeded", "RepeatsLeft", "ToQP", "BalanceId", "Forecast1", "Forecast2", "Forecast3", "Forecast4", "LastDispense" , 
            "FredPatientId", "DaysSinceLastDispense", "GenericCode", "NewScript", "ScriptMedication", "Expired"};

        System.Data.OleDb.OleDbConnection fredconn;
        public uQuickDispense()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must be called before any search or dispense. Both cast the grid's DataSource to
        /// DataTable, and before Init that cast gives null and the next Rows access throws.
        /// </summary>
        public void Init()
        {

            // The role ACL is applied first, then the permission object built from the two
            // user-setting flags.
            Utils.ApplyACL(this, fmPPP.userSettings.CurrentUser.Role);
             PermissionControl.Permission pmsn = new PermissionControl.Permission(this, fmPPP.userSettings.ForBelveNix, fmPPP.userSettings.ForCybeLix);
            pmsn.ApplyPermissions(this);

            // Clearing first means a second call to Init does not list each facility twice.
            pFacilityQP.Items.Clear();

            // The combo box has Sorted set, so the list shows facilities ordered by their display
            // text, not in the order FindAll returns them.
            Facility[] allfac = Facility.FindAll();
            foreach (Facility tmpfac in allfac)
            {
                pFacilityQP.Items.Add(tmpfac);
            }

            DataTable qdt = new DataTable();
            foreach (string aField in qpFields)
            {
                DataColumn dataColumn = new DataColumn(aField);
                qdt.Columns.Add(dataColumn);
            }

            // All later code reaches this table only through DataSource, so this binding is the
            // table shared by search, dispense and formatting.
            this.dgQuickDispense.DataSource = qdt;

           
            // Only the dispense button is hidden by the configuration flag; searching still works.
            btnQuickDispense.Visible = fmPPP.userSettings.CybeLixConfigurations.TurnOnQuickDispense;
        }

        /// <summary>
        /// Rebuilds the grid. It returns without a change or a message when no facility is selected
        /// or when the settings are not linked to Fred.
        /// </summary>
        private void bSearchQP_Click(object sender, EventArgs e)
        {
            if (pFacilityQP.SelectedIndex == -1) return;

            if (!fmPPP.userSettings.IsLinkedToFred) return; 
            Facility fac = pFacilityQP.SelectedItem as Facility;

            // Fred 
            FredServices.Manager.ScriptManager sm = new FredServices.Manager.ScriptManager(fmPPP.userSettings.FredDataBaseFolder);

            // FlushAction.Never keeps ActiveRecord from flushing entity changes automatically
            // during the reads below.
            using (new SessionScope(FlushAction.Never))
            {
                try
                {
                    // The same bound table is emptied and refilled, so each search replaces the
                    // previous results instead of adding to them.
                    DataTable qdt = (DataTable)this.dgQuickDispense.DataSource;
                    qdt.Rows.Clear();

                    this.Cursor = Cursors.WaitCursor;

                    // The selected facility is loaded again inside this session scope before its
                    // patients are queried.
                    fac = Facility.FindById(fac.Id);
                    PatientData[] patientdata = null;

                    // An empty patient box lists every patient of the facility. Otherwise the
                    // trimmed text is used as a filter, and the text box forces it to upper case.
                    // The room-order setting is compared with the string "True".
                    if (pPatientQP.Text.Trim().Length == 0)
                        patientdata = Patient.FindFacilityPatientData(fac.Id, fmPPP.userSettings.Get(Consts.LIST_PATIENT_BY_ROOM) == "True");
                    else
                        patientdata = Patient.FindFacilityPatientData(false, fac.Id, pPatientQP.Text.Trim(), fmPPP.userSettings.Get(Consts.LIST_PATIENT_BY_ROOM) == "True");

                    // Holds the drug codes already listed for the current patient. It is cleared
                    // per patient, so the same drug can appear once for each patient.
                    List<string> usedcodes = new List<string>();

                    List<FredServices.Models.Script> NScripts = new List<FredServices.Models.Script>();

                    foreach (PatientData patdata in patientdata)
                    {
                        Patient pat = Patient.FindById(patdata.Id);
                        if (pat.MasterPatientID > 0) continue;  // master patients are skipped

                        // Patients with a FredPatientId of 0 produce no rows, because repeat data
                        // is looked up by that id.
                        if (pat.FredPatientId != 0)
                        {
                            usedcodes.Clear();   // only want to add a product 1x for each patient
                            foreach (Foil foil in pat.Foils)
                            {
                                foreach (Prescription pres in foil.Prescriptions)
                                {
                                    // Only packed, non-PRN prescriptions that are neither expired
                                    // nor ceased and have a known drug code get a row.
                                    if (!pres.IsUnpacked && !pres.IsPRN && !pres.hasExpiredOrCeased && pres.DrugCode != Consts.UNKNOWN_DRUG_CODE)
                                    {
                                        // When several foils hold the same code, the first
                                        // matching prescription supplies the row's medication
                                        // name.
                                        if (!usedcodes.Contains(pres.DrugCode))
                                        {
                                            Drug aDrugObj = Drug.FindByCode2(pres.DrugCode);
                                            // If the drug is not found the code is not marked as
                                            // used, so a later prescription with the same code
                                            // tries the lookup again.
                                            if (aDrugObj != null)
                                            {
                                                usedcodes.Add(pres.DrugCode);

                                                bool hasexpired = false;

                                                // This value goes to every RepeatManager call for
                                                // the drug: 12 by default, and 6 when
                                                // IsSchedule8OR4D is true.
                                                int minutesPerRepeat = 12;
                                                if (aDrugObj.IsSchedule8OR4D) minutesPerRepeat = 6;

                                                VPB_Balance[] balances = null;

                                                balances = VPB_Balance.FindByPatientNumberDrugCode(patdata.Id, pres.DrugCode);
                                                // Without a balance, CurrBalance, WeeklyUsage,
                                                // BalanceId and NewScriptNeeded stay DBNull and the
                                                // row starts unticked.
                                                if (balances.Length == 0)   // does not exist
                                                {
                                                    DataRow dr = qdt.NewRow();
                                                    dr["PatientName"] = pat.FirstNameLastName;
                                                    dr["Medication"] = string.Format("{0} ({1})", pres.cuiDrugName, pres.DrugCode);
                                                    dr["DrugCode"] = pres.DrugCode;
                                                    dr["GenericCode"] = aDrugObj.GenericCode;
                                                    dr["PatientId"] = pat.Id;
                                                    dr["FredPatientId"] = pat.FredPatientId;
                                                    dr["ToQP"] = false;
                                                    dr["NewScript"] = "";

                                                    // Stays blank unless the repeat data is valid and
                                                    // not expired.
                                                    dr["RepeatsLeft"] = "";
                                                    RepeatManager rm = sm.GetRrepeatsLeft(pat.FredPatientId, pres.DrugCode, pat.DateImported, aDrugObj.GenericCode);
                                                    
                                                    int RepeatsLeft = rm.RepeatsLeft(minutesPerRepeat);

                                                    hasexpired = rm.HasExpired(minutesPerRepeat);
                                                    dr["Expired"] = hasexpired;
                                                    if (rm.IsValid)
                                                    {
                                                        if (!hasexpired)
                                                            dr["RepeatsLeft"] = RepeatsLeft.ToZ();
                                                        dr["LastDispense"] = rm.DateDispensed.ToString("dd/MM/yyyy");
                                                        // Both dates are cut to the start of the day first,
                                                        // so a dispense at 23:00 yesterday seen at 08:00
                                                        // today counts as 1 day, not 0.
                                                        dr["DaysSinceLastDispense"] = (Utils.ToStartOfDay(DateTime.Now) - Utils.ToStartOfDay(rm.DateDispensed)).Days;
                                                    }
                                                    // ScriptMedication is filled only when the oldest
                                                    // repeat's drug code differs from the prescription's
                                                    // code; otherwise it stays empty.
                                                    if (!rm.OldestRepeat(minutesPerRepeat).DrugCode.Equals(pres.DrugCode))
                                                    {
                                                        dr["ScriptMedication"] = rm.cuiDrugName(minutesPerRepeat);
                                                    }
                                                    qdt.Rows.Add(dr);
                                                }
                                                else  // balance exists
                                                {
                                                    // Only the first balance returned for the patient
                                                    // and drug is used.
                                                    VPB_Balance balance = balances[0];

                                                    DataRow dr = qdt.NewRow();
                                                    dr["PatientName"] = pat.FirstNameLastName;
                                                    dr["Medication"] = string.Format("{0} ({1})", pres.cuiDrugName, pres.DrugCode);
                                                    dr["DrugCode"] = pres.DrugCode;
                                                    dr["GenericCode"] = aDrugObj.GenericCode;
                                                    dr["PatientId"] = pat.Id;
                                                    dr["FredPatientId"] = pat.FredPatientId;
                                                    dr["BalanceId"] = balance.Id;

                                                    dr["CurrBalance"] = balance.Balance;
                                                    dr["WeeklyUsage"] = balance.WeeklyQty;
                                                    // Every row that has a balance is marked "Y" here.
                                                    dr["NewScriptNeeded"] = "Y";
                                                    dr["NewScript"] = "";

                                                    // A negative balance pre-ticks the row for
                                                    // dispensing: -4 gives true, while 0 or 2 gives
                                                    // false.
                                                    bool tdr = balance.Balance < 0;

                                                    dr["RepeatsLeft"] = "";
                                                    RepeatManager rm = sm.GetRrepeatsLeft(pat.FredPatientId, pres.DrugCode, pat.DateImported, aDrugObj.GenericCode);

                                                    int RepeatsLeft = rm.RepeatsLeft(minutesPerRepeat);

                                                    hasexpired = rm.HasExpired(minutesPerRepeat);
                                                    dr["Expired"] = hasexpired;
                                                    if (rm.IsValid)
                                                    {
                                                        if (!hasexpired)
                                                            dr["RepeatsLeft"] = RepeatsLeft.ToZ();
                                                        dr["LastDispense"] = rm.DateDispensed.ToString("dd/MM/yyyy");
                                                        dr["DaysSinceLastDispense"] = (Utils.ToStartOfDay(DateTime.Now) - Utils.ToStartOfDay(rm.DateDispensed)).Days;
                                                    }
                                                    if (!rm.OldestRepeat(minutesPerRepeat).DrugCode.Equals(pres.DrugCode))
                                                    {
                                                        dr["ScriptMedication"] = rm.cuiDrugName(minutesPerRepeat);
                                                    }
                                                    
                                                    dr["ToQP"] = tdr;
                                                    qdt.Rows.Add(dr);
                                                }


                                            }
                                        }

                                    }
                                }
                            }
                        }
                    }


                    // Called after every patient's rows are in the table and before sorting, so it
                    // receives the complete result set.
                    sm.CheckNewScriptsWithSameGeneric(NScripts, qdt);

                    // The sort changes only the view the grid shows. dt.Rows keeps insertion
                    // order, and that is the order the dispense loop walks.
                    qdt.DefaultView.Sort = "PatientName ASC, GenericCode ASC, NewScript ASC";
                    this.dgQuickDispense.DataSource = qdt;
                   
                }
                finally
                {
                    // The cursor is reset even if a lookup throws.
                    this.Cursor = Cursors.Default;
                }
            }

            sm.Dispose();
            this.dgQuickDispense.Refresh();
        }


        /// <summary>
        /// Requires the DORPTS folder and a selected facility. The facility's name titles the
        /// report.
        /// </summary>
        private void btnQuickDispense_Click(object sender, EventArgs e)
        {
            if (!System.IO.Directory.Exists(fmPPP.userSettings.CybeLixConfigurations.PathForDORPTS))
            {
                
                MessageBox.Show("Please go to the CybeLix tab in Options and set the Path to create DORPTS.DBF", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Facility fac = pFacilityQP.SelectedItem as Facility;
            if (fac == null) return;

            Patient p = null;
            // Built with -1 and empty strings; it is used only to check and later restore the
            // NORPTPRN_DAT file.
            NorviDor.Models.FredQuickDispense fqd = new Models.FredQuickDispense(-1, "", fmPPP.userSettings.FredDataBaseFolder, fmPPP.userSettings.CybeLixConfigurations.PathForDORPTS, "");
            // Taken before any rows are saved, so the state can be put back after the dialog
            // closes.
            bool isPrnDatthere = fqd.IsNORPTPRN_DATPresent();
            try
            {
                this.Cursor = Cursors.WaitCursor;

                using (new SessionScope(FlushAction.Never))
                {
                    DataTable dt = (DataTable)this.dgQuickDispense.DataSource;


                    NorviDor.WordReport.QuickDispenseReport qdr = new WordReport.QuickDispenseReport(fmPPP.userSettings, fac.Name);

                    foreach (DataRow dr in dt.Rows)
                    {
                        // Every field is read before the tick check, including for rows that will
                        // be skipped.
                        int patId = dr.ToI("PatientId");
                        int fredpatId = dr.ToI("FredPatientId");
                        string drugCode = dr.ToZ("DrugCode");
                        string Medication = dr.ToZ("Medication");
                        string ScriptMedication = dr.ToZ("ScriptMedication");
                        double balance = dr.ToD("CurrBalance");
                        string repeatsLeft = dr.ToZ("RepeatsLeft");
                        string newScript = dr.ToZ("NewScript");
                        bool expired = dr.ToBool("Expired");

                        if (dr["ToQP"].ToBool())
                        {
                            // Each ticked patient is reloaded by id and refreshed, so the ceased
                            // check below uses stored data rather than cached data.
                            p = Patient.FindById(patId);
                            p.Refresh();

                            // A row with NewScript "Y" is dispensed even if the drug has ceased
                            // for the patient.
                            if (newScript == "Y" || !(p.HasDrugCeased(drugCode)))
                            {
                                Drug aDrugObj = Drug.FindByCode2(drugCode);

                                // When the drug code is not found, the row is skipped without a
                                // message and stays ticked.
                                if (aDrugObj != null)
                                {
                                    NorviDor.Models.FredQuickDispense fd = new Models.FredQuickDispense(fredpatId, drugCode, fmPPP.userSettings.FredDataBaseFolder, fmPPP.userSettings.CybeLixConfigurations.PathForDORPTS, Medication);
                                    fd.Save(pSwitchOffPrinting.Checked, p.DateImported, expired, aDrugObj);

                                    // The tick is cleared once the row is saved. Only saved rows
                                    // are added to the report.
                                    dr["ToQP"] = false;
                                    if (pProductQuickDispenseReport.Checked)
                                        qdr.AddRow(p, drugCode, Medication, balance, repeatsLeft, ScriptMedication);
                                }
                            }
                        }
                    }
                    if(pProductQuickDispenseReport.Checked)
                    {
                        // An empty filename means no document is opened.
                        string filename = qdr.Run();
                        if (!string.IsNullOrEmpty(filename))
                        {
                            System.Diagnostics.Process p1 = new System.Diagnostics.Process();
                            p1.StartInfo.FileName = filename;
                            p1.Start();
                        }
                    }

                }
            }
            finally
            {
                 this.Cursor = Cursors.Default;   
            }

            // Reached only when the loop and the report finish without an exception. The dialog
            // then shows even if no row was ticked.
            using (NorviDor.Forms.fmQuickDispense fqd1 = new Forms.fmQuickDispense())
            {
                fqd1.ShowDialog();
                p = null; 

                // Puts NORPTPRN_DAT back to the state recorded before the saves.
                if (isPrnDatthere)
                    fqd.makeSureNORPTPRN_DATExists();
                else
                    fqd.makeSureNORPTPRN_DATNotPresent();

                // Runs the search again so the grid shows fresh balances and dispense dates for
                // the same facility and patient filter.
                bSearchQP_Click(null, null);
            }
        }



        private void dgQuickDispense_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Index -1 is the header row, which has no data row behind it.
            if (e.RowIndex == -1) return;
            // The row's values are read from the bound DataRow, so hidden columns such as
            // NewScript are available here.
            DataRow dr = (dgQuickDispense.Rows[e.RowIndex].DataBoundItem as DataRowView).Row;

            if (!dr.IsNull("LastDispense"))
            {
                DateTime dtTmp = dr.ToDT("LastDispense");
                if (dtTmp.Year > 0)
                {
                    // This matches the 20-day legend in the header panel: a dispense 20 days ago
                    // is coloured LightSalmon, while one 21 days ago is not.
                    if ((Utils.ToStartOfDay(DateTime.Now)-Utils.ToStartOfDay(dtTmp)).Days <= 20)
                    {
                        e.CellStyle.BackColor = Color.LightSalmon;
                    }
                }
            }

            string newscript = dr.ToZ("NewScript");
            // Checked after the date rule, so Gold replaces LightSalmon on a row where both apply.
            if (newscript == "Y")
            {
                e.CellStyle.BackColor = Color.Gold;
            }

        }
 
        /// <summary>
        /// Pressing Return in the patient box runs the same search as the Search button.
        /// </summary>
        private void pPatientQP_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                bSearchQP_Click(null, null);
            }
        }
    }
}
