/*
 * Turns unprocessed script tracking records into a checkable grid and, on request, posts them into
 * patient pill balances. loadData filters the records and builds view rows, and btnRefresh_Click
 * feeds them to the grid; the validator's ScriptsValidated event reloads them the same way. Import
 * dispatches each selected new, cancelled or quantity-changed row to updatePillBalance, which
 * adjusts or creates a balance record and writes a history entry. The tracking record is then
 * saved as Active or Ceased. Both action buttons end with a refresh, so the grid is rebuilt from
 * the saved statuses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NorviDor.Models;
using FredServices;

namespace NorviDor.UserControls
{
    public partial class uScriptTracking : UserControl
    {
        /// <summary>
        /// Tells updatePillBalance which quantity rule, note and transaction type to use.
        /// </summary>
        private enum CurrentScriptStatus
        {
            NEW = 0,
            CANCELLED = 1,
            CHANGED = 2
        }

        public uScriptTracking()
        {
            InitializeComponent();
            pInfo.Text = "";
            // Subscribing here lets a validation run reload the grid even when the refresh button
            // did not start it.
            uScriptTrackingValidator1.ScriptsValidated += new EventHandler(uScriptTrackingValidator1_ScriptsValidated);
        }

        private void btnRefresh_Click(Object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;

                // The validator runs with the shared user settings before the grid is rebuilt. Any
                // error from validation or loading shows as a message box, and the cursor is
                // restored either way.
                uScriptTrackingValidator1.ValidateScripts(fmPPP.userSettings);
                List<ScriptTrackingViewRow> rows = loadData();
                pResult.DataSource = rows;
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }       

        public void Init()
        {
            // Initial loading goes through the same path as a click on the refresh button.
            btnRefresh_Click(null, null);
        }

        /// <summary>
        /// Builds a fresh list on every call, so rows that were selected before a reload come back
        /// unselected.
        /// </summary>
        private List<ScriptTrackingViewRow> loadData()
        {
            Dictionary<int, Patient> patients = new Dictionary<int, Patient>();
            List<ScriptTrackingViewRow> rows = new List<ScriptTrackingViewRow>();
            // All tracking records are fetched first, and the lookups below run inside a session
            // scope that never flushes automatically.
            ScriptTracking[] arr = ScriptTracking.FindAll();
            using (new Castle.ActiveRecord.SessionScope(Castle.ActiveRecord.FlushAction.Never))
            {
                foreach (ScriptTracking a in arr)
                {
                    // Active records are already imported, so they never appear; this is why an
                    // imported row drops out of the grid after a refresh.
                    if (a.Status == ScriptTrackingStatus.Active)
                        continue;

                    Patient p = null;
                    if (patients.ContainsKey(a.PatientID))
                    {
                        p = patients[a.PatientID];
                    }
                    else
                    {
                        p = Patient.FindById(a.PatientID);
                    }

                    if (p == null)
                        continue;

                    // The drug code is trimmed before lookup, and a record whose patient or drug
                    // cannot be found is skipped rather than shown with blanks.
                    var d = Drug.FindByCode2(a.DrugCode.Trim());
                    if (d == null)
                        continue;

                    // With the filter on, a row survives if the drug is active and packed for the
                    // patient, or if a generic equivalent is in the patient's profile.
                    if (pShowOnlyActiveMed.Checked && !p.IsDrugActiveAndPacked(d.Code) && !p.IsGenericInProfile(d))
                        continue;

                    if (!pShowCeasedScripts.Checked && a.Status == ScriptTrackingStatus.Ceased)
                        continue;

                    // Owing and deferred scripts are left out whatever the check boxes say.
                    if (a.Status == ScriptTrackingStatus.ScriptOwing || a.Status == ScriptTrackingStatus.ScriptDeferred)
                        continue;

                    // Each row gets its own script manager to fetch the direction text from the
                    // external database folder; without a FRED link the direction stays blank.
                    using (FredServices.Manager.ScriptManager mgr = fmPPP.userSettings.IsLinkedToFred ? new FredServices.Manager.ScriptManager(fmPPP.userSettings.FredDataBaseFolder) : null)
                    {
                        ScriptTrackingViewRow row = new ScriptTrackingViewRow();
                        row.TrackingID = a.ID;
                        row.Patient = p;
                        row.ScriptNumber = a.ScriptNumber;
                        row.Status = a.Status;
                        row.Drug = d;
                        row.DateDispensed = a.DateDispensed;
                        row.DateModified = a.DateModified;
                        row.Quantity = a.Quantity;
                        row.NewQuantity = a.NewQuantity;
                        row.Selected = false;
                        // Fetched direction text is passed through Utils.RemoveRACFIDAndNoises
                        // before it is stored.
                        row.Direction = mgr == null ? "" : Utils.RemoveRACFIDAndNoises(mgr.GetScriptDirection(a.ScriptNumber));
                        // Computed once here and stored on the row, so the row painter can read it
                        // without another lookup.
                        row.IsActiveMedOnSameGeneric = row.HasActiveMedOnSameGeneric();

                        rows.Add(row);
                    }
                }// foreach
            }

            return rows;
        }
        
        /// <summary>
        /// Only rows in one of the three actionable states follow the check box; every other row is
        /// cleared, so Select All never ticks rows that Import would ignore.
        /// </summary>
        private void pSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            List<ScriptTrackingViewRow> rows = (List<ScriptTrackingViewRow>)pResult.DataSource;
            if (rows == null)
                return;
            foreach (ScriptTrackingViewRow row in rows)
            {
                if (row.IsNewCancelledOrChanged())
                    row.Selected = pSelectAll.Checked;
                else
                    row.Selected = false;
            }
            // The grid is bound to a plain List, which raises no change notifications, so it must
            // be refreshed to show the new check values.
            pResult.Refresh();
        }

        /// <summary>
        /// The sender is expected to be the list of scripts the validator handled. The time stamp
        /// is updated on every run, but the grid is reloaded only when that list is not empty. Any
        /// exception here is caught and ignored.
        /// </summary>
        private void uScriptTrackingValidator1_ScriptsValidated(object sender, EventArgs e)
        {
            try
            {
                List<ScriptTracking> rows = (List<ScriptTracking>)sender;
                pInfo.Text = String.Format("Last check at {0}", DateTime.Now.ToString());
                if (rows.Count > 0)
                {
                    try
                    {
                        this.Cursor = Cursors.WaitCursor;
                        List<ScriptTrackingViewRow> rows2 = loadData();
                        pResult.DataSource = rows2;
                    }
                    finally
                    {
                        this.Cursor = Cursors.Default;
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Colour priority is new, then cancelled, then quantity changed, so a row matching several
        /// tests shows the first colour. Rows with an active medicine on the same generic are drawn
        /// in bold.
        /// </summary>
        private void pResult_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            ScriptTrackingViewRow row = (ScriptTrackingViewRow)pResult.Rows[e.RowIndex].DataBoundItem;

            if (row.IsNew())
                pResult.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.LimeGreen;
            else if (row.IsCancelled())
                pResult.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Pink;
            else if (row.IsQuantityChanged())
                pResult.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.Gold;

            if (row.IsActiveMedOnSameGeneric)
                pResult.Rows[e.RowIndex].DefaultCellStyle.Font = new Font(FontFamily.GenericSansSerif, 9.0F, FontStyle.Bold);
        }

        /// <summary>
        /// Only selected rows in an actionable state are processed, and each one is reloaded by ID
        /// so the stored record is what gets changed.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            if (pResult.DataSource == null)
            {
                MessageBox.Show("Refresh the list first!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            try
            {
                this.Cursor = Cursors.WaitCursor;
                List<ScriptTrackingViewRow> rows = (List<ScriptTrackingViewRow>)pResult.DataSource;
                foreach (ScriptTrackingViewRow row in rows)
                {
                    if (!row.Selected || !row.IsNewCancelledOrChanged())
                        continue;

                    ScriptTracking st = ScriptTracking.FindByID(row.TrackingID);

                    if (row.IsNew())
                    {
                        Prescription prescriptionSubFound = null;
                        var drugInPatientProfile = Drug.FindByCode2(st.DrugCode.Trim());
                        // With substitution on, the patient is refreshed and searched for a
                        // generic equivalent of the script's drug; a new row whose drug is unknown
                        // is skipped.
                        if (pApplyBalanceToGenericSub.Checked)
                        {
                            if (drugInPatientProfile == null)
                                continue;
                            var p = Patient.FindById(st.PatientID);
                            if (p == null) return;
                            using (new Castle.ActiveRecord.SessionScope(Castle.ActiveRecord.FlushAction.Never))
                            {
                                p.Refresh();
                                prescriptionSubFound = p.GetGenericInProfile(drugInPatientProfile);
                            }
                        }

                        // With no equivalent, the balance goes to the script's own drug code.
                        if (prescriptionSubFound == null)
                        {
                            updatePillBalance(st, CurrentScriptStatus.NEW);
                            row.Status = ScriptTrackingStatus.Active;
                            st.Status = ScriptTrackingStatus.Active;
                            st.SmartSave();
                        }
                        else
                        {   // so will subsitute.
                            row.Status = ScriptTrackingStatus.Active;
                            // The substitute code must be saved on the record before
                            // updatePillBalance runs, because that method switches the record's
                            // drug code to the substitute, so the balance lands on the profile's
                            // drug. The note records the prescribed drug.
                            st.SubstitutedByDrugCode = prescriptionSubFound.DrugCode;
                            st.Status = ScriptTrackingStatus.Active;
                            st.SmartSave();
                            string note = String.Format("{0} - {1} ({2})", drugInPatientProfile.Name, drugInPatientProfile.Genname, drugInPatientProfile.Code);
                            updatePillBalance(st, CurrentScriptStatus.NEW, note);
                        }
                    }
                    else if (row.IsCancelled())
                    {
                        // A cancelled or changed record is saved with its new status only when the
                        // balance update reports success.
                        if (updatePillBalance(st, CurrentScriptStatus.CANCELLED))
                        {
                            row.Status = ScriptTrackingStatus.Ceased;
                            st.Status = ScriptTrackingStatus.Ceased;
                            st.SmartSave();
                        }
                    }
                    else if (row.IsQuantityChanged())
                    {
                        if (updatePillBalance(st, CurrentScriptStatus.CHANGED))
                        {
                            row.Status = ScriptTrackingStatus.Active;
                            st.Status = ScriptTrackingStatus.Active;
                            st.SmartSave();
                        }
                    }
                }

                // Reloading removes rows that are now Active, and hides ceased ones unless ceased
                // scripts are shown.
                btnRefresh_Click(null, null);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
        
        /// <summary>
        /// Returns false without writing anything when the patient or drug cannot be found;
        /// otherwise it updates one balance, adds one history entry and returns true.
        /// </summary>
        private bool updatePillBalance(ScriptTracking st, CurrentScriptStatus status, String additionalNote = "")
        {
            bool result = false;

            // its has Substituded Drug
            if (!String.IsNullOrEmpty(st.SubstitutedByDrugCode) && st.SubstitutedByDrugCode != Consts.BLANK_SUBSTITUTED_DRUG_CODE)
            {
                // The tracking object's drug code is overwritten in memory, so the balance lookup,
                // the new balance and the history all use the substitute code.
                st.DrugCode = st.SubstitutedByDrugCode;
            }

            VPB_Balance[] arr = VPB_Balance.FindByPatientNumberDrugCode(st.PatientID, st.DrugCode);

            var p = Patient.FindById(st.PatientID);
            if (p == null)
                return result;
            var d = Drug.FindByCode2(st.DrugCode);
            if (d == null)
                return result;

            string transactionNote = "";
            string transType = "";
            double qty = 0;
            if (status == CurrentScriptStatus.NEW)
            {
                qty = st.Quantity;
                if (String.IsNullOrEmpty(additionalNote))
                {
                    transactionNote = String.Format("New script #{0}", st.ScriptNumber);
                }
                else
                {
                    transactionNote = String.Format("New script #{0}; {1}", st.ScriptNumber, additionalNote);
                }
                transType = Consts.VPB_DISPENSING;
            }
            else if (status == CurrentScriptStatus.CHANGED)
            {
                // The adjustment is the difference, e.g. Quantity 28 and NewQuantity 56 give +28.
                // Quantity is then set to 56 and saved, so a repeat run would add 0.
                qty = st.NewQuantity - st.Quantity;
                transactionNote = String.Format("Quantity changed. Script #{0}", st.ScriptNumber);
                transType = Consts.VPB_ADJUST;
                st.Quantity = st.NewQuantity;
                st.SmartSave();
            }
            else if (status == CurrentScriptStatus.CANCELLED)
            {
                // A cancelled script removes the latest known quantity: NewQuantity 14 gives -14,
                // while NewQuantity 0 falls back to Quantity, so 28 gives -28.
                if (st.NewQuantity > 0)
                {
                    qty = st.NewQuantity * -1;
                }
                else
                {
                    qty = st.Quantity * -1;
                }
                transactionNote = String.Format("Script cancelled. Script #{0}", st.ScriptNumber);
                transType = Consts.VPB_ADJUST;
            }

            // Only the first matching balance record is adjusted; when none exists, a new record
            // starts at qty, which may be negative for a cancellation.
            if (arr.Length > 0)
            {
                VPB_Balance b = arr[0];
                b.Balance = b.Balance + qty;
                b.SmartSave();
            }
            else
            {
                VPB_Balance b = new VPB_Balance();
                b.PatientNumber = st.PatientID;
                b.DrugCode = st.DrugCode;
                b.DrugName = d.Name;
                b.GenericName = d.Genname;
                b.Balance = qty;
                b.SmartSave();
            }

            VPB_History h = new VPB_History();
            h.TransType = transType;
            h.ScriptNumber = Utils.ToZ(st.ScriptNumber);
            // Without a dispense date, the history's transaction date is left unset.
            if (st.DateDispensed != null)
                h.TransactionDate = st.DateDispensed.Value;
            h.RecordedDate = DateTime.Now;
            h.PatientNumber = st.PatientID;
            h.FredPatientNumber = st.ExternalPatientID;
            h.FirstName = p.Firstname;
            h.LastName = p.Lastname;
            h.DrugCode = st.DrugCode;
            h.DrugName = d.Name;
            h.GenericName = d.Genname;
            h.Qty = qty;
            h.Note = transactionNote;
            h.SmartSave();
            result = true;

            return result;
        }

        /// <summary>
        /// After confirmation, every selected row is marked Ceased whatever its state, and no
        /// balance or history record is written.
        /// </summary>
        private void btnMarkAsCeased_Click(object sender, EventArgs e)
        {
            if (pResult.DataSource == null)
            {
                MessageBox.Show("Refresh the list first!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (MessageBox.Show("Are you sure you don't want to import selected scripts?", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                List<ScriptTrackingViewRow> rows = (List<ScriptTrackingViewRow>)pResult.DataSource;
                foreach (ScriptTrackingViewRow row in rows)
                {
                    if (!row.Selected)
                        continue;

                    ScriptTracking st = ScriptTracking.FindByID(row.TrackingID);

                    row.Status = ScriptTrackingStatus.Ceased;
                    st.Status = ScriptTrackingStatus.Ceased;
                    st.SmartSave();
                }

                btnRefresh_Click(null, null);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
    }
}
