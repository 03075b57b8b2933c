/*
 * Lets a user pick a facility, tick patient foils (optionally filtered by ward), set a pack start
 * and end date and choose which separately packed drug categories to include, then either export
 * sachet order files or preview manual sachet labels. Choosing a facility fills the patient and
 * ward lists, and both action buttons go through processData, which fills seven SmartmedDATFile
 * buckets, one per pack type, with a line per day and timeslot. When ForCybeLix is set, dates come
 * from a packing configuration dialog that must be accepted before the buttons are enabled, and
 * orders are built once per checked ward after a round of exception checks that the user can
 * cancel. After exporting, the VPB_History entries gathered during processData are summed per
 * patient and drug and written through VPB_Balance, and an order XML listing the exported file
 * names is written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

using Castle.ActiveRecord;

using Alert = NorviDor.Models.Alert;
using PatientOrderLog = NorviDor.Models.PatientOrderLog;
using SachetOrder = NorviDor.Models.SachetOrder;
using SachetBag = NorviDor.Models.SachetBag;
using SmartmedDATFile = NorviDor.Models.SmartmedDATFile;
using SmartmedDATLine = NorviDor.Models.SmartmedDATLine;
using PatientSachetBag = NorviDor.Models.PatientSachetBag;
using uGeneratePackingCheckingSheet = NorviDor.UserControls.uGeneratePackingCheckingSheet;
using System.Drawing.Printing;
using NorviDor.Objs;

namespace NorviDor.UserControls
{
    public partial class uSendSachetOrders : UserControl
    {
        /// <summary>
        /// Ward list text that pWards_ItemCheck maps back to an empty ward, so ticking it targets
        /// patients whose Ward is empty.
        /// </summary>
        private const string NO_WARD = "_Not Assigned";
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Owning form; its userSettings drive every mode switch, folder and pharmacy value used
        /// here, and its UploadSachetOrders is called after an export.
        /// </summary>
        private fmPPP fmPPP;
        /// <summary>
        /// Attached as the patient list's ListViewItemSorter in the constructor, so the list orders
        /// its rows through it.
        /// </summary>
        private ListViewColumnSorter lvwColumnSorter;

        /// <summary>
        /// Label printer settings for the FONTLABEL format; only PrinterName is read here, to
        /// preselect the printer drop-down.
        /// </summary>
        private PrinterSettings _settings;

        /// <summary>
        /// Filled by trackVPB while DAT lines are written, cleared at the start of every
        /// processData call and read by updateVPBBalance, so it only ever holds the current call's
        /// entries.
        /// </summary>
        private List<VPB_History> vpbList = new List<VPB_History>();

        /// <summary>
        /// Set whenever a facility is selected; hasOrderPastDeadline, updateVPBBalance and
        /// exportDATFile read it rather than the combo box.
        /// </summary>
        private Facility currFacility = null;

        // flag for checking if a packing is regular (scheduled) or just on and out of cycle packing
        private bool IsRegularPacking = false;

        /// <summary>
        /// While false, pPatients_ItemCheck lets any check through; bulk tick loops set it false
        /// first and true again afterwards so rows outside the checked wards can still be ticked.
        /// </summary>
        private bool checkIfInSelectedWard = true;

        /// <summary>
        /// InitializeComponent must run first so the controls exist; printers are listed before the
        /// saved settings load so cbPrinters.Text can match an entry. Patient data is only loaded
        /// once facilities are chosen, starting from loadData here.
        /// </summary>
        public uSendSachetOrders(fmPPP _fmPPP)
        {
            InitializeComponent();

            // The packing configuration button is only offered in CybeLix mode, where dates must
            // come from that dialog.
            btnPackingConfigraution.Visible = fmPPP.userSettings.ForCybeLix;

            loadPrinters();
            LoadPrinterSettings();

            lvwColumnSorter = new ListViewColumnSorter();
            pPatients.ListViewItemSorter = lvwColumnSorter;
            this.fmPPP = _fmPPP;

            // A six-day offset gives a seven-day inclusive range, which matches pPreprint1,
            // checked by default in the designer; for example a start on the 1st gives an end on
            // the 7th.
            pEndDate.Value = pPackStartDate.Value.AddDays(6);

            pFolder.Text = fmPPP.userSettings.SachetDATFileExportFolder;

            // The scroll bar range is set to the command panel's height.
            vScrollBar1.Maximum = pnCommand.Height;

            // Defaults to the first choice, "4"; printLabel later reads pMaxItem.Text as the
            // maximum items per sachet bag.
            pMaxItem.SelectedIndex = 0;

            loadData();

            // The system user must type a name, so the box is shown empty; every other user has it
            // hidden and prefilled with their own name, which satisfies the non-empty check in
            // processData.
            if (fmPPP.userSettings.CurrentUser.UserName == Consts.SYSTEM_USER)
            {
                lbUserName.Visible = true;
                pUsername.Visible = true;
            }
            else
            {
                lbUserName.Visible = false;
                pUsername.Visible = false;
                pUsername.Text = fmPPP.userSettings.CurrentUser.UserName;
            }

            // In CybeLix mode the week radios are hidden, the date pickers locked and both action
            // buttons disabled until confirmPackingConfig accepts a packing dialog; S8 and
            // Warfarin are always included.
            if (fmPPP.userSettings.ForCybeLix)
            {
                pPreprint1.Visible = false;
                pPreprint2.Visible = false;
                pPreprint3.Visible = false;
                pPreprint4.Visible = false;

                btnSendOrder.Enabled = false;
                btnPrintLabels.Enabled = false;

                pPackStartDate.Enabled = false;
                pEndDate.Enabled = false;
                printS8.Checked = true;
                printWarfarin.Checked = true;
            }

            // Permissions and the role ACL run last, after all the mode-specific visibility and
            // enabled states have been set above.
            var perm = new PermissionControl.Permission(this, fmPPP.userSettings.ForBelveNix, fmPPP.userSettings.ForCybeLix);
            perm.ApplyPermissions(this);

            Utils.ApplyACL(this, fmPPP.userSettings.CurrentUser.Role);
        }

        /// <summary>
        /// Any exception while enumerating installed printers shows a warning and leaves only the
        /// names added before the failure.
        /// </summary>
        private void loadPrinters()
        {
            cbPrinters.Items.Clear();

            try
            {
                foreach (string prtr in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    cbPrinters.Items.Add(prtr);
                }
            }
            catch
            {
                MessageBox.Show("Please check if any printer installed in this PC", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Setting Text on a drop-down list selects the entry whose text matches the saved printer
        /// name.
        /// </summary>
        private void LoadPrinterSettings()
        {
            this._settings = PrinterSettingsObj.LoadPrinterSettings(PrintFormatType.FONTLABEL);
            cbPrinters.Text = _settings.PrinterName;
        }

        /// <summary>
        /// In CybeLix mode only facilities with IsAnyPackType or IsSachet are offered; otherwise
        /// every facility is listed. The combo is Sorted, so entries appear in the order of their
        /// display text.
        /// </summary>
        private void loadData()
        {
            cbFacilities.Items.Clear();

            var facilities = Facility.FindAll();

            foreach (var f in facilities)
            {
                if (fmPPP.userSettings.ForCybeLix)
                {
                    if (f.IsAnyPackType || f.IsSachet)
                    {
                        cbFacilities.Items.Add(f);
                    }
                }
                else
                {
                    cbFacilities.Items.Add(f);
                }
            }
        }

        /// <summary>
        /// Rebuilds both lists for the newly selected facility: one row per active smart foil, with
        /// the Foil kept in the row's Tag for every later step, plus the distinct non-empty wards.
        /// Every ward is then ticked, which ticks that ward's rows, and finally the packing
        /// configuration is confirmed.
        /// </summary>
        private void cbFacilities_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbFacilities.SelectedIndex == -1)
                return;

            pPatients.Items.Clear();

            var facility = cbFacilities.SelectedItem as Facility;
            // The selected instance is refreshed and stored before the lookup below replaces the
            // local variable with a freshly loaded copy.
            facility.Refresh();
            currFacility = facility;

            //clear all wards
            pWards.Items.Clear();

            //patients in wards
            PatientData[] data = null;
            Patient p;

            // FlushAction.Never keeps this session read-only; patients and their Foils collections
            // are loaded and read while the scope is still open.
            using (SessionScope scope = new SessionScope(FlushAction.Never))
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;

                    facility = Facility.FindById(facility.Id);

                    // The same LIST_PATIENT_BY_ROOM setting is passed to the query and decides
                    // whether the results are sorted with PatientData's own comparison.
                    data = Patient.FindFacilityPatientData(facility.Id, fmPPP.userSettings.Get(Consts.LIST_PATIENT_BY_ROOM) == "True");

                    if (fmPPP.userSettings.Get(Consts.LIST_PATIENT_BY_ROOM) == "True")
                        System.Array.Sort(data);

                    foreach (var d in data)
                    {
                        p = Patient.FindById(d.Id);

                        // Patients without a ward add nothing to the ward list; the Contains check
                        // keeps each ward name once, and the list box sorts them.
                        if (!string.IsNullOrEmpty(p.Ward))
                        {
                            if (!pWards.Items.Contains(p.Ward))
                                pWards.Items.Add(p.Ward);
                        }

                        foreach (Foil f in p.Foils)
                        {
                            // Only foils with Status set and IsSmartFoil become rows, so a patient
                            // with two such foils appears twice and a patient with none does not
                            // appear.
                            if (f.Status && f.IsSmartFoil)
                            {
                                var item = new ListViewItem();
                                item.Text = p.Firstname;
                                item.SubItems.Add(p.Lastname);
                                item.SubItems.Add(f.Label);
                                item.SubItems.Add(p.Room);
                                item.SubItems.Add(p.Ward);
                                item.Tag = f;
                                pPatients.Items.Add(item);
                            }
                        }
                    }
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }

            //check all wards
            for (int i = 0; i < pWards.Items.Count; i++)
            {
                // Each checked ward raises pWards_ItemCheck, which ticks the rows of patients in
                // that ward; rows of patients with no ward stay unticked here.
                pWards.SetItemCheckState(i, CheckState.Checked);
            }

            // Runs after the lists are filled, using the freshly loaded facility; in CybeLix mode
            // this opens the packing dialog on every facility change.
            confirmPackingConfig(facility);
        }

        /// <summary>
        /// Ticking turns the ward filter off for the loop so every row is ticked, even those
        /// outside the checked wards; unticking clears every row and needs no bypass because the
        /// filter only ever forces rows off.
        /// </summary>
        private void ckSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            if (ckSelectAll.Checked)
            {
                checkIfInSelectedWard = false;
                foreach (ListViewItem item in pPatients.Items)
                {
                    item.Checked = true;
                }
                checkIfInSelectedWard = true;
            }
            else
            {
                foreach (ListViewItem item in pPatients.Items)
                {
                    item.Checked = false;
                }
            }
        }

        /// <summary>
        /// Both modes end in processData with send mode on. In CybeLix mode the alerts for all
        /// checked wards are gathered before anything is sent and shown together in one dialog,
        /// then each ward is processed by its own call, each with its own batch number.
        /// </summary>
        private void bnPrint_Click(object sender, EventArgs e)
        {
            bool isContinue = true;

            // for cybelix we need to send one order per ward
            if (fmPPP.userSettings.ForCybeLix)
            {
                if (pWards.CheckedItems.Count == 0)
                {
                    // CybeLix orders are built per ward, so at least one ward must be ticked.
                    MessageBox.Show("You need to at least select a ward!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                List<Alert> exs = new List<Alert>();
                foreach (string ward in pWards.CheckedItems)
                {
                    // This pass can also untick rows of suspended patients, which changes what
                    // processData sends afterwards.
                    var _exs = checkExceptionsForCybeLix(ward);
                    if (_exs.Count > 0)
                        exs.AddRange(_exs);
                }

                if (exs.Count > 0)
                {
                    // Only a Yes result continues; any other result from the exception dialog
                    // stops every ward.
                    var fm = new Forms.fmCybeLixException(exs, currFacility);
                    var result = fm.ShowDialog();
                    if (result == DialogResult.Yes)
                    {
                        isContinue = true;
                    }
                    else
                    {
                        isContinue = false;
                    }

                    fm.Dispose();
                }

                if (isContinue)
                {
                    foreach (string ward in pWards.CheckedItems)
                    {
                        processData(true, ward);
                    }
                }
            }
            else
            {
                processData(true, "");
            }

        }

        /// <summary>
        /// Runs the checks for each ticked row whose patient is in this ward or has no ward and
        /// whose foil is a smart automatic pack. Deadline, already-sent, medicine file and upload
        /// path checks do not depend on the patient, so they run again for every such row.
        /// </summary>
        private List<Alert> checkExceptionsForCybeLix(string ward)
        {
            var fromDate = pPackStartDate.Value;
            var toDate = pEndDate.Value;

            var alerts = new List<Alert>();

            var fac = cbFacilities.SelectedItem as Facility;
            Foil foil;
            foreach (ListViewItem item in pPatients.Items)
            {
                if (item.Checked)
                {
                    foil = item.Tag as Foil;

                    // workaround for patients with no ward set, we still need to consider them when mass packing
                    if (string.IsNullOrEmpty(foil.Patient.Ward) || foil.Patient.Ward == ward)
                    {

                        if (foil.IsSmartFoil && foil.IsSmartAutomaticPack)
                        {
                            if (hasOrderPastDeadline())
                            {
                                popAlert(alerts, fac, ward, null, null, Alert.ExceptionType.PAST_SUBMISSION_TIME, Alert.ExceptionCriticility.WARNING);
                            }
                            checkForSuspendedPatient(alerts, item, fac, foil, fromDate, toDate);
                            checkForUnauthorisedMedicinet(alerts, fac, foil);
                            checkIfOrderSent(alerts, fac, ward, fromDate, toDate);
                            checkIfMedicineFileObsolete(alerts);
                            checkIfMedicineWillExceedShelfLife(alerts, fac, foil, toDate);
                            checkIfPatientHasOrderSent(alerts, fac, foil, fromDate, toDate);
                            checkIfUnexpectedDose(alerts, fac, foil);
                            checkIfUploadPathSet(alerts, fmPPP.userSettings.CybeLixConfigurations);
                        }

                    }
                }
            }


            return alerts;
        }

        /// <summary>
        /// Adds one CRITICAL alert per prescription flagged UnexpectedDose, whether or not the
        /// prescription has expired.
        /// </summary>
        private void checkIfUnexpectedDose(List<Alert> alerts, Facility fac, Foil foil)
        {
            foreach (Prescription p in foil.Prescriptions)
            {
                if (p.UnexpectedDose)
                {
                    popAlert(alerts, fac, null, foil, p, Alert.ExceptionType.UNEXPECTED_DOSE, Alert.ExceptionCriticility.CRITICAL);
                }
            }
        }

        /// <summary>
        /// Either empty or null upload path is enough for a CRITICAL alert, which carries the
        /// explanatory message.
        /// </summary>
        private void checkIfUploadPathSet(List<Alert> alerts, Common.CybeLixConfig cybeLixConfig)
        {
            if (string.IsNullOrEmpty(cybeLixConfig.UploadRegularPath) || string.IsNullOrEmpty(cybeLixConfig.UploadOutOfCyclePath))
            {
                var alert = popAlert(alerts, null, null, null, null, Alert.ExceptionType.UPLOAD_PATH_NOT_SET, Alert.ExceptionCriticility.CRITICAL);
                alert.AddMessage("Upload path must be set");
            }
        }

        /// <summary>
        /// Adds a single WARNING per foil when any order log exists for the patient in the date
        /// range, with one message per distinct pack type: R as Packed, CT Cytotoxic, PR PRN, S8,
        /// SC Shortcourse, SN Sinemet, WF Warfarin. Any other pack type is deduplicated but adds no
        /// message.
        /// </summary>
        private void checkIfPatientHasOrderSent(List<Alert> alerts, Facility fac, Foil foil, DateTime fromDate, DateTime toDate)
        {
            List<string> sent = new List<string>();

            var logs = PatientOrderLog.FindOrderLogs(fac, foil.Patient, fromDate, toDate);

            if (logs != null && logs.Length > 0)
            {
                var alert = popAlert(alerts, fac, null, foil, null, Alert.ExceptionType.PATIENT_ORDER_SENT, Alert.ExceptionCriticility.WARNING);
                foreach (var log in logs)
                {
                    if (!sent.Contains(log.PackType))
                    {
                        sent.Add(log.PackType);

                        if (log.PackType == "R")
                        {
                            alert.AddMessage("Packed");
                        }
                        else if (log.PackType == "CT")
                        {
                            alert.AddMessage("Cytotoxic");
                        }
                        else if (log.PackType == "PR")
                        {
                            alert.AddMessage("PRN");
                        }
                        else if (log.PackType == "S8")
                        {
                            alert.AddMessage("S8");
                        }
                        else if (log.PackType == "SC")
                        {
                            alert.AddMessage("Shortcourse");
                        }
                        else if (log.PackType == "SN")
                        {
                            alert.AddMessage("Sinemet");
                        }
                        else if (log.PackType == "WF")
                        {
                            alert.AddMessage("Warfarin");
                        }
                    }
                }
            }

            sent.Clear();
            sent = null;
        }

        /// <summary>
        /// Checks live prescriptions only. diff counts days from today to the end date inclusive:
        /// today the 10th and end date the 16th gives 6 + 1 = 7, so a drug with ShelfLife 5 raises
        /// a warning. It also flags mismatches between the drug's Schedule 8 status and the
        /// prescription's S8 flag; no alert comes from here when the drug code is not found.
        /// </summary>
        private void checkIfMedicineWillExceedShelfLife(List<Alert> alerts, Facility fac, Foil foil, DateTime toDate)
        {
            Drug drug;
            int diff;
            foreach (Prescription p in foil.Prescriptions)
            {
                if (!p.hasExpiredOrCeased && !p.IsUnpacked)
                {
                    drug = Drug.FindByCode2(p.DrugCode);
                    if (drug != null && drug.AuthorisedMedicine && drug.ShelfLife > 0)
                    {
                        diff = (int)(toDate.ToStartOfDay() - DateTime.Now.ToStartOfDay()).TotalDays + 1;
                        if (diff > drug.ShelfLife)
                        {
                            popAlert(alerts, fac, null, foil, p, Alert.ExceptionType.SHELF_LIFE_EXCEEDED, Alert.ExceptionCriticility.WARNING);
                        }
                    }

                    if (drug != null && drug.IsSchedule8 && !p.IsS8Drug)
                    {
                        popAlert(alerts, fac, null, foil, p, Alert.ExceptionType.S8_NOT_FLAGGED_AS_PACK_SEPARATELY, Alert.ExceptionCriticility.CRITICAL);
                    }

                    if (drug != null && !drug.IsSchedule8 && p.IsS8Drug)
                    {
                        popAlert(alerts, fac, null, foil, p, Alert.ExceptionType.NON_S8_BUT_FLAGGED_AS_S8, Alert.ExceptionCriticility.WARNING);
                    }
                }
            }
        }

        /// <summary>
        /// Compares only the calendar date of the first authorised medicine's AuthorisedDateTime
        /// with today; any other day raises CRITICAL, and no authorised medicine at all raises
        /// nothing.
        /// </summary>
        private void checkIfMedicineFileObsolete(List<Alert> alerts)
        {
            var drug = Drug.FindFirstAuthorisedMedicine();
            if (drug == null)
                return;

            if (drug.AuthorisedDateTime.Year != DateTime.Now.Year || drug.AuthorisedDateTime.Month != DateTime.Now.Month || drug.AuthorisedDateTime.Day != DateTime.Now.Day)
            {
                popAlert(alerts, null, null, null, null, Alert.ExceptionType.MEDICINE_FILE_OBSOLETE, Alert.ExceptionCriticility.CRITICAL);
            }
        }

        /// <summary>
        /// Looks up SachetOrder records for this facility, ward and range and tests an order whose
        /// facility and ward match and whose state is not REVERSED; the break limits this check to
        /// one FILE_ALREADY_SENT warning per call.
        /// </summary>
        private void checkIfOrderSent(List<Alert> alerts, Facility fac, string ward, DateTime fromDate, DateTime toDate)
        {
            List<string> sent = new List<string>();

            var orders = SachetOrder.FindOrders(fac, ward, fromDate, toDate);
            string key;
            foreach (var order in orders)
            {
                key = string.Format("-{0}-{1}", fac.Id, ward);
                if (!sent.Contains(key))
                {
                    sent.Add(key);
                    if (order.Facility.Id == fac.Id && order.Ward == ward && order.OrderState != SachetOrder.REVERSED)
                    {
                        popAlert(alerts, fac, ward, null, null, Alert.ExceptionType.FILE_ALREADY_SENT, Alert.ExceptionCriticility.WARNING);
                        break;
                    }
                }
            }

            sent.Clear();
            sent = null;
        }

        /// <summary>
        /// The nested conditions repeat the category filters processData uses: a flagged category
        /// is only considered when its checkbox is ticked, and the prescription must be active in
        /// the chosen range. Only a found drug that is not authorised gives a CRITICAL alert.
        /// </summary>
        private void checkForUnauthorisedMedicinet(List<Alert> alerts, Facility fac, Foil foil)
        {
            Drug drug;
            foreach (Prescription p in foil.Prescriptions)
            {
                if (!p.hasExpiredOrCeased && !p.IsUnpacked)
                {
                    if (!p.IsPRN || printPRN.Checked)
                    {
                        if (!p.Shortcourse || printShortcourse.Checked)
                        {
                            if (!p.Warfarin || printWarfarin.Checked)
                            {
                                if (!p.Sinemet || printSinemet.Checked)
                                {
                                    if (!p.IsS8Drug || printS8.Checked)
                                    {
                                        if (!p.IsCytotoxic || printCytotoxic.Checked)
                                        {
                                            if (isActivePrescription(p, pPackStartDate.Value, pEndDate.Value))
                                            {
                                                drug = Drug.FindByCode2(p.DrugCode);
                                                if (drug != null && !drug.AuthorisedMedicine)
                                                {
                                                    popAlert(alerts, fac, null, foil, p, Alert.ExceptionType.NOT_AUTHORISED_MEDICINE, Alert.ExceptionCriticility.CRITICAL);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts as active and turns inactive when the start falls after the range or the end
        /// falls before it, comparing whole days. With a range of the 1st to the 7th, a start on
        /// the 8th or an end on the last day of the previous month makes it inactive; a start on
        /// the 5th keeps it active. NoStartDate skips both tests and NoEndDate skips the end test.
        /// </summary>
        private bool isActivePrescription(Prescription p, DateTime fromDate, DateTime toDate)
        {
            bool isActive = true;

            if (!p.NoStartDate && p.ShortcourseStart != null)
            {
                if ((p.ShortcourseStart.Value).ToStartOfDay() > toDate.ToStartOfDay())
                    isActive = false;
            }

            if (!p.NoStartDate && !p.NoEndDate)
            {
                if (p.ShortcourseEnd != null)
                {
                    if ((p.ShortcourseEnd.Value).ToStartOfDay() < fromDate.ToStartOfDay())
                        isActive = false;
                }
            }

            return isActive;
        }

        /// <summary>
        /// A year above NULL_YEAR means a suspension is set. The three conditions catch a
        /// suspension already running at the start, one beginning inside the range, and an
        /// open-ended one begun by the start; with a range of the 1st to the 7th, a suspension from
        /// the 3rd to the 10th matches the second. A match raises a warning and unticks the row.
        /// </summary>
        private void checkForSuspendedPatient(List<Alert> alerts, ListViewItem item, Facility fac, Foil foil, DateTime fromDate, DateTime toDate)
        {
            DateTime suspendFrom = foil.Patient.SuspendPackingFromDate;
            DateTime suspendTo = foil.Patient.SuspendPackingToDate;
            if (suspendFrom.Year > Consts.NULL_YEAR)
            {
                if (suspendFrom <= fromDate && suspendTo > fromDate
                    || suspendFrom >= fromDate && suspendFrom <= toDate
                    || (suspendFrom <= fromDate && suspendTo.Year <= Consts.NULL_YEAR))
                {
                    popAlert(alerts, fac, null, foil, null, Alert.ExceptionType.PATIENT_PACKING_SUSPENDED, Alert.ExceptionCriticility.WARNING);
                    item.Checked = false;
                }
            }
        }

        /// <summary>
        /// Builds the alert, appends it to the shared list and returns it so callers can attach
        /// messages; the patient is taken from the foil when one is given.
        /// </summary>
        private Alert popAlert(List<Alert> alerts, Facility fac, string ward, Foil foil, Prescription p, Alert.ExceptionType exceptionType, Alert.ExceptionCriticility exceptionCriticility)
        {
            var ex = new Alert();
            ex.Facility = fac;
            ex.Ward = ward;
            ex.Patient = foil == null ? null : foil.Patient;
            ex.Foil = foil;
            ex.Prescription = p;
            ex.AlertType = exceptionType;
            ex.Criticility = exceptionCriticility;

            alerts.Add(ex);

            return ex;
        }

        /// <summary>
        /// Always false when the facility has no packing cycle set up. For regular packing, fewer
        /// whole days between today and the start than LeadTime means late; on exactly LeadTime
        /// days the clock times are compared as HHMM numbers, so with RegularSendTime 14:30 (1430)
        /// a check at 15:05 (1505) is late. Out of cycle packing compares only today's time with
        /// OutOfCycleSendTime.
        /// </summary>
        private bool hasOrderPastDeadline()
        {
            bool result = false;

            if (!currFacility.IsPackingCycleSetup)
                return result;

            if (IsRegularPacking)
            {
                var today = DateTime.Now.ToStartOfDay();
                var startDate = pPackStartDate.Value.ToStartOfDay();

                TimeSpan diff = startDate - today;
                if (diff.Days < currFacility.LeadTime)
                {
                    result = true;
                }
                else if (diff.Days == currFacility.LeadTime)
                {
                    int nowTime = DateTime.Now.Hour * 100 + DateTime.Now.Minute;
                    int submitTime = currFacility.RegularSendTime.Hour * 100 + currFacility.RegularSendTime.Minute;
                    if (submitTime < nowTime)
                    {
                        result = true;
                    }
                }
            }
            else
            {
                int nowTime = DateTime.Now.Hour * 100 + DateTime.Now.Minute;
                int outOfCyleSubmitTime = currFacility.OutOfCycleSendTime.Hour * 100 + currFacility.OutOfCycleSendTime.Minute;
                if (outOfCyleSubmitTime < nowTime)
                {
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Validates the user name and facility, builds seven empty DAT files sharing one batch
        /// number, then walks the ticked rows writing lines into them. Send mode exports the files,
        /// updates VPB balances, uploads and writes the order XML; label mode turns the same lines
        /// into sachet bags and previews them.
        /// </summary>
        private void processData(bool IsSendSachetOrder, string ward)
        {
            if (pUsername.Text.Trim().Length == 0)
            {
                MessageBox.Show("You must enter a user name before sending the order!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                pUsername.Focus();
                return;
            }

            var fac = cbFacilities.SelectedItem as Facility;
            if (fac == null)
                return;

            showStatus("Setting up...");

            fac.Refresh();

            DateTime sdate = pPackStartDate.Value;

            // Rebuilding the dates from year, month and day drops the pickers' time of day, so the
            // day count below is exact.
            DateTime adminDate = new DateTime(sdate.Year, pPackStartDate.Value.Month, pPackStartDate.Value.Day);
            DateTime edate = pEndDate.Value;
            DateTime orderDate = new DateTime(edate.Year, pEndDate.Value.Month, pEndDate.Value.Day);

            int days = (int)(orderDate - adminDate).TotalDays + 1; // if packing from 1st to 5th then there will be 5 days of packing - need to add 1

            // One batch number per call is shared by all seven files, their SachetOrder records
            // and the Order XML file name.
            int batchNumber = Utils.GetNextID(Consts.KEY_SACHET_BATCH);
            bool isForCybeLix = fmPPP.userSettings.ForCybeLix;

            SmartmedDATFile sData
                = new SmartmedDATFile("S8", fac, fmPPP.userSettings.PharmacyID, adminDate, IsRegularPacking, ward, days, isForCybeLix, batchNumber);
            SmartmedDATFile scData
                = new SmartmedDATFile("SC", fac, fmPPP.userSettings.PharmacyID, adminDate, IsRegularPacking, ward, days, isForCybeLix, batchNumber);
            SmartmedDATFile snData
                = new SmartmedDATFile("SN", fac, fmPPP.userSettings.PharmacyID, adminDate, IsRegularPacking, ward, days, isForCybeLix, batchNumber);
            SmartmedDATFile wfData
                = new SmartmedDATFile("WF", fac, fmPPP.userSettings.PharmacyID, adminDate, IsRegularPacking, ward, days, isForCybeLix, batchNumber);
            SmartmedDATFile cData
                = new SmartmedDATFile("CT", fac, fmPPP.userSettings.PharmacyID, adminDate, IsRegularPacking, ward, days, isForCybeLix, batchNumber);
            SmartmedDATFile pData
                = new SmartmedDATFile("PR", fac, fmPPP.userSettings.PharmacyID, adminDate, IsRegularPacking, ward, days, isForCybeLix, batchNumber);
            SmartmedDATFile rData
                = new SmartmedDATFile("R", fac, fmPPP.userSettings.PharmacyID, adminDate, IsRegularPacking, ward, days, isForCybeLix, batchNumber);

            try
            {
                this.Cursor = Cursors.WaitCursor;

                vpbList.Clear();

                foreach (ListViewItem item in pPatients.Items)
                {
                    // Pending UI messages are processed for every row, so status text repaints
                    // during a long run.
                    Application.DoEvents();

                    if (item.Checked)
                    {
                        var foil = item.Tag as Foil;

                        showStatus(string.Format("Processing patient {0}, foil {1}", foil.Patient.FirstNameLastName, foil.Label));

                        // Outside CybeLix mode the ward is ignored; in CybeLix mode patients
                        // without a ward are included in every ward's run.
                        if ((!fmPPP.userSettings.ForCybeLix) || string.IsNullOrEmpty(foil.Patient.Ward) || foil.Patient.Ward == ward)
                        {
                            // The foil is reloaded so the prescriptions read below are current;
                            // send mode needs an automatic pack foil and label mode a manual pack
                            // foil.
                            foil.Refresh();

                            if (foil.IsSmartFoil && ((IsSendSachetOrder == true && foil.IsSmartAutomaticPack) || (IsSendSachetOrder == false && foil.IsSmartManualPack)))
                            {
                                //loop through the drugs
                                foreach (Prescription p in foil.Prescriptions)
                                {
                                    showStatus(string.Format("Processing patient {0}, foil {1}, drug {2}", foil.Patient.FirstNameLastName, foil.Label, p.cuiDrugName));
                                    if (!p.hasExpiredOrCeased && !p.IsUnpacked)
                                    {
                                        // When either checkbox is ticked, every prescription that
                                        // is neither shortcourse nor sinemet is skipped outright,
                                        // so with only Sinemet ticked a regular prescription
                                        // writes nothing. Shortcourse and sinemet prescriptions
                                        // still fall through to the PRN and packed steps below.
                                        if (printShortcourse.Checked || printSinemet.Checked)
                                        {
                                            if (p.Shortcourse || p.Sinemet)
                                            {
                                                if (printShortcourse.Checked && p.Shortcourse)
                                                {
                                                    writeShortcourseSinemetToSmartmedDATLine(days, adminDate, p, foil, fac, scData);
                                                }
                                                if (printSinemet.Checked && p.Sinemet)
                                                {
                                                    writeShortcourseSinemetToSmartmedDATLine(days, adminDate, p, foil, fac, snData);
                                                }
                                            }
                                            else
                                            {
                                                continue;
                                            }
                                        }

                                        // PRN lines go only into the first heading slot with
                                        // Dose1, once for each day the prescription is on, and
                                        // only when the foil has Heading1.
                                        if (printPRN.Checked && p.IsPRN)
                                        {
                                            //loop through days of supply
                                            for (int i = 0; i < days; i++)
                                            {
                                                DateTime currDate = adminDate.AddDays(i);
                                                showStatus(string.Format("Processing PRN patient {0}, foil {1}, drug {2}, date {3}", foil.Patient.FirstNameLastName, foil.Label, p.cuiDrugName, currDate.ToString()));
                                                if (p.IsOnThisDay(currDate))
                                                {
                                                    if (!string.IsNullOrEmpty(foil.Heading1))
                                                    {
                                                        pData.AddLine(new SmartmedDATLine(fac, foil.Patient, p, p.Dose1, currDate, foil.Heading1, 1));
                                                        trackVPB(VPB_History.Subtract(foil.Patient, p, currDate, foil.Heading1, 1, p.Dose1, pData, true));
                                                    }
                                                }
                                            }
                                        }

                                        // The Warfarin, S8 and Cytotoxic files are tested
                                        // independently, so a prescription flagged both warfarin
                                        // and S8 goes into both when both are ticked. The R file
                                        // takes only prescriptions with none of the special flags,
                                        // so a flagged prescription whose box is unticked is
                                        // written nowhere.
                                        if (p.IsPacked)
                                        {
                                            //put into Warfarin File
                                            if (printWarfarin.Checked && p.Warfarin)
                                            {
                                                writeRegularPackedToSmartmedDATLine(days, adminDate, p, foil, fac, wfData);
                                            }

                                            //put into S8 File
                                            if (printS8.Checked && p.IsS8Drug)
                                            {
                                                writeRegularPackedToSmartmedDATLine(days, adminDate, p, foil, fac, sData);
                                            }

                                            //put into Cytotoxic File
                                            if (printCytotoxic.Checked && p.IsCytotoxic)
                                            {
                                                writeRegularPackedToSmartmedDATLine(days, adminDate, p, foil, fac, cData);
                                            }

                                            //put into R File if not shortcourse or sinemet or warfarin or cytotoxic or S8
                                            if (!p.IsShortcourseSinemetS8WarfarinCytotoxic)
                                            {
                                                writeRegularPackedToSmartmedDATLine(days, adminDate, p, foil, fac, rData);
                                            }
                                        }
                                    }
                                }
                            }
                        }


                    }
                }

                // Send mode exports only when at least one file has lines; each file is exported,
                // then VPB balances updated, then the upload runs and the order XML is written
                // last.
                if (IsSendSachetOrder)
                {
                    showStatus("Exporting order file...");

                    if (rData.HasContent || pData.HasContent || scData.HasContent || wfData.HasContent || snData.HasContent || cData.HasContent || sData.HasContent)
                    {
                        List<string> orderFiles = new List<string>();

                        exportDATFile(rData, orderFiles, batchNumber);
                        exportDATFile(pData, orderFiles, batchNumber);
                        exportDATFile(scData, orderFiles, batchNumber);
                        exportDATFile(wfData, orderFiles, batchNumber);
                        exportDATFile(snData, orderFiles, batchNumber);
                        exportDATFile(cData, orderFiles, batchNumber);
                        exportDATFile(sData, orderFiles, batchNumber);

                        showStatus("Updating VPB...");

                        updateVPBBalance();

                        // Called once all files have been written and recorded as SachetOrder
                        // rows.
                        this.fmPPP.UploadSachetOrders();

                        generateOrderXml(orderFiles, batchNumber);

                        showStatus("Order processed!");

                        MessageBox.Show("Order(s) generated successfully!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("There is no order generated!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    showStatus("");
                }
                else
                {
                    // Label mode writes no files or order records; bags from all seven files are
                    // concatenated in the fixed order R, PR, SC, WF, SN, CT, S8 and previewed on
                    // the selected printer.
                    List<SachetBag> bags = new List<SachetBag>();

                    prepareDataForLabels(rData, ref bags);

                    prepareDataForLabels(pData, ref bags);

                    prepareDataForLabels(scData, ref bags);

                    prepareDataForLabels(wfData, ref bags);

                    prepareDataForLabels(snData, ref bags);

                    prepareDataForLabels(cData, ref bags);

                    prepareDataForLabels(sData, ref bags);


                    if (bags.Count > 0)
                    {
                        var fm = new Forms.fmPreview(bags, cbPrinters.Text);
                        fm.ShowDialog();
                        fm.Dispose();
                    }
                    else
                    {
                        MessageBox.Show("No data found for labels", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            finally
            {
                // Runs even after an exception, so the cursor is always restored; in send mode
                // this status text is the last one set.
                this.Cursor = Cursors.Default;
                if (IsSendSachetOrder)
                {
                    showStatus("Sachet orders exported!");
                }
            }
        }

        /// <summary>
        /// Writes one line and one VPB entry per non-empty prescription timeslot, using
        /// ShortCourseDose and slot numbers 1 to 8, for each day the prescription is on. Over seven
        /// days with slots 1 and 3 set and the drug given daily, that makes 14 lines.
        /// </summary>
        private void writeShortcourseSinemetToSmartmedDATLine(int days, DateTime adminDate, Prescription p, Foil foil, Facility fac, SmartmedDATFile datfile)
        {
            //loop through days of supply
            for (int i = 0; i < days; i++)
            {
                DateTime currDate = adminDate.AddDays(i);
                showStatus(string.Format("Processing shortcourse/sinemet patient {0}, foil {1}, drug {2}, date {3}", foil.Patient.FirstNameLastName, foil.Label, p.cuiDrugName, currDate.ToString()));
                if (p.IsOnThisDay(currDate))
                {
                    if (!string.IsNullOrEmpty(p.Timeslot1))
                    {
                        datfile.AddLine(new SmartmedDATLine(fac, foil.Patient, p, p.ShortCourseDose, currDate, p.Timeslot1, 1));
                        trackVPB(VPB_History.Subtract(foil.Patient, p, currDate, p.Timeslot1, 1, p.ShortCourseDose, datfile, true));
                    }

                    if (!string.IsNullOrEmpty(p.Timeslot2))
                    {
                        datfile.AddLine(new SmartmedDATLine(fac, foil.Patient, p, p.ShortCourseDose, currDate, p.Timeslot2, 2));
                        trackVPB(VPB_History.Subtract(foil.Patient, p, currDate, p.Timeslot2, 2, p.ShortCourseDose, datfile, true));
                    }

                    if (!string.IsNullOrEmpty(p.Timeslot3))
                    {
                        datfile.AddLine(new SmartmedDATLine(fac, foil.Patient, p, p.ShortCourseDose, currDate, p.Timeslot3, 3));
                        trackVPB(VPB_History.Subtract(foil.Patient, p, currDate, p.Timeslot3, 3, p.ShortCourseDose, datfile, true));
                    }

                    if (!string.IsNullOrEmpty(p.Timeslot4))
                    {
                        datfile.AddLine(new SmartmedDATLine(fac, foil.Patient, p, p.ShortCourseDose, currDate, p.Timeslot4, 4));
                        trackVPB(VPB_History.Subtract(foil.Patient, p, currDate, p.Timeslot4, 4, p.ShortCourseDose, datfile, true));
                    }

                    if (!string.IsNullOrEmpty(p.Timeslot5))
                    {
                        datfile.AddLine(new SmartmedDATLine(fac, foil.Patient, p, p.ShortCourseDose, currDate, p.Timeslot5, 5));
                        trackVPB(VPB_History.Subtract(foil.Patient, p, currDate, p.Timeslot5, 5, p.ShortCourseDose, datfile, true));
                    }

                    if (!string.IsNullOrEmpty(p.Timeslot6))
                    {
                        datfile.AddLine(new SmartmedDATLine(fac, foil.Patient, p, p.ShortCourseDose, currDate, p.Timeslot6, 6));
                        trackVPB(VPB_History.Subtract(foil.Patient, p, currDate, p.Timeslot6, 6, p.ShortCourseDose, datfile, true));
                    }

                    if (!string.IsNullOrEmpty(p.Timeslot7))
                    {
                        datfile.AddLine(new SmartmedDATLine(fac, foil.Patient, p, p.ShortCourseDose, currDate, p.Timeslot7, 7));
                        trackVPB(VPB_History.Subtract(foil.Patient, p, currDate, p.Timeslot7, 7, p.ShortCourseDose, datfile, true));
                    }

                    if (!string.IsNullOrEmpty(p.Timeslot8))
                    {
                        datfile.AddLine(new SmartmedDATLine(fac, foil.Patient, p, p.ShortCourseDose, currDate, p.Timeslot8, 8));
                        trackVPB(VPB_History.Subtract(foil.Patient, p, currDate, p.Timeslot8, 8, p.ShortCourseDose, datfile, true));
                    }
                }
            }
        }

        /// <summary>
        /// Slot headings come from the foil and doses from the matching Dose1 to Dose8 of the
        /// prescription; a line is written for every slot with a heading. Own bag doses add further
        /// lines using the prescription's own timeslot text.
        /// </summary>
        private void writeRegularPackedToSmartmedDATLine(int days, DateTime adminDate, Prescription p, Foil foil, Facility fac, SmartmedDATFile datfile)
        {
            //loop through days of supply
            for (int i = 0; i < days; i++)
            {
                DateTime currDate = adminDate.AddDays(i);

                showStatus(string.Format("Processing patient {0}, foil {1}, drug {2}, date {3}", foil.Patient.FirstNameLastName, foil.Label, p.cuiDrugName, currDate.ToString()));

                if (p.IsOnThisDay(currDate))
                {
                    if (!string.IsNullOrEmpty(foil.Heading1))
                    {
                        datfile.AddLine(new SmartmedDATLine(fac, foil.Patient, p, p.Dose1, currDate, foil.Heading1, 1));
                        trackVPB(VPB_History.Subtract(foil.Patient, p, currDate, foil.Heading1, 1, p.Dose1, datfile, true));
                    }

                    if (!string.IsNullOrEmpty(foil.Heading2))
                    {
                        datfile.AddLine(new SmartmedDATLine(fac, foil.Patient, p, p.Dose2, currDate, foil.Heading2, 2));
                        trackVPB(VPB_History.Subtract(foil.Patient, p, currDate, foil.Heading2, 2, p.Dose2, datfile, true));
                    }

                    if (!string.IsNullOrEmpty(foil.Heading3))
                    {
                        datfile.AddLine(new SmartmedDATLine(fac, foil.Patient, p, p.Dose3, currDate, foil.Heading3, 3));
                        trackVPB(VPB_History.Subtract(foil.Patient, p, currDate, foil.Heading3, 3, p.Dose3, datfile, true));
                    }

                    if (!string.IsNullOrEmpty(foil.Heading4))
                    {
                        datfile.AddLine(new SmartmedDATLine(fac, foil.Patient, p, p.Dose4, currDate, foil.Heading4, 4));
                        trackVPB(VPB_History.Subtract(foil.Patient, p, currDate, foil.Heading4, 4, p.Dose4, datfile, true));
                    }

                    if (!string.IsNullOrEmpty(foil.Heading5))
                    {
                        datfile.AddLine(new SmartmedDATLine(fac, foil.Patient, p, p.Dose5, currDate, foil.Heading5, 5));
                        trackVPB(VPB_History.Subtract(foil.Patient, p, currDate, foil.Heading5, 5, p.Dose5, datfile, true));
                    }

                    if (!string.IsNullOrEmpty(foil.Heading6))
                    {
                        datfile.AddLine(new SmartmedDATLine(fac, foil.Patient, p, p.Dose6, currDate, foil.Heading6, 6));
                        trackVPB(VPB_History.Subtract(foil.Patient, p, currDate, foil.Heading6, 6, p.Dose6, datfile, true));
                    }

                    if (!string.IsNullOrEmpty(foil.Heading7))
                    {
                        datfile.AddLine(new SmartmedDATLine(fac, foil.Patient, p, p.Dose7, currDate, foil.Heading7, 7));
                        trackVPB(VPB_History.Subtract(foil.Patient, p, currDate, foil.Heading7, 7, p.Dose7, datfile, true));
                    }

                    if (!string.IsNullOrEmpty(foil.Heading8))
                    {
                        datfile.AddLine(new SmartmedDATLine(fac, foil.Patient, p, p.Dose8, currDate, foil.Heading8, 8));
                        trackVPB(VPB_History.Subtract(foil.Patient, p, currDate, foil.Heading8, 8, p.Dose8, datfile, true));
                    }

                    // Own bag lines are only written when that dose is positive.
                    if (p.OwnBagDose1 > 0)
                    {
                        datfile.AddLine(new SmartmedDATLine(fac, foil.Patient, p, p.OwnBagDose1, currDate, p.OwnBagTimeslot1, 5));
                        trackVPB(VPB_History.Subtract(foil.Patient, p, currDate, p.OwnBagTimeslot1, 6, p.OwnBagDose1, datfile, true));
                    }

                    if (p.OwnBagDose2 > 0)
                    {
                        datfile.AddLine(new SmartmedDATLine(fac, foil.Patient, p, p.OwnBagDose2, currDate, p.OwnBagTimeslot2, 6));
                        trackVPB(VPB_History.Subtract(foil.Patient, p, currDate, p.OwnBagTimeslot2, 6, p.OwnBagDose2, datfile, true));
                    }
                }
            }
        }

        /// <summary>
        /// Writes Order followed by the batch number as an XML file in the export folder,
        /// overwriting any existing one, with one file element per name collected by exportDATFile.
        /// </summary>
        private void generateOrderXml(List<string> orderFiles, int batchNumber)
        {
            string orderFilepath = string.Format(@"{0}\Order{1}.xml", fmPPP.userSettings.SachetDATFileExportFolder, batchNumber);

            StringBuilder sbContent = new StringBuilder();
            sbContent.AppendLine(@"<?xml version=""1.0"" standalone=""yes"" encoding=""utf-8""?>");
            sbContent.AppendLine("<order>");
            sbContent.AppendFormat("<id>{0}</id>\r\n", batchNumber);
            sbContent.AppendLine("<files>");
            foreach (var orderFile in orderFiles)
            {
                sbContent.AppendFormat("<file>{0}</file>\r\n", orderFile);
            }
            sbContent.AppendLine("</files>");
            sbContent.AppendLine("</order>");

            File.WriteAllText(orderFilepath, sbContent.ToString());
        }

        /// <summary>
        /// VPB_History.Subtract can return null; such results are not tracked.
        /// </summary>
        private void trackVPB(VPB_History v)
        {
            if (v != null)
            {
                vpbList.Add(v);
            }
        }

        /// <summary>
        /// First pass sums Qty per patient and drug code; second pass calls UpdateVPBBalanceToDB
        /// once per history entry with that summed total divided by the cycle. Three entries of 2
        /// for one patient and drug with the 2 week radio gives q = 6, vpbQty = 3, written three
        /// times. In CybeLix mode, cycle "F" halves the total, "M" quarters it and any other value
        /// leaves it whole.
        /// </summary>
        private void updateVPBBalance()
        {
            var vpbDic = new Dictionary<string, double>();

            //prepare the dictionary object
            string k;
            foreach (VPB_History v in vpbList)
            {
                k = string.Format("-{0}-{1}-", v.PatientNumber, v.DrugCode);
                if (vpbDic.ContainsKey(k))
                {
                    vpbDic[k] += v.Qty;
                }
                else
                {
                    vpbDic.Add(k, v.Qty);
                }
            }

            foreach (VPB_History v in vpbList)
            {
                k = string.Format("-{0}-{1}-", v.PatientNumber, v.DrugCode);
                var q = vpbDic[k];
                var vpbQty = q;

                if (fmPPP.userSettings.ForCybeLix)
                {
                    if (currFacility.PackingCycle == "F")
                    {
                        vpbQty = q / 2;
                    }
                    else if (currFacility.PackingCycle == "M")
                    {
                        vpbQty = q / 4;
                    }
                }
                else
                {
                    if (pPreprint2.Checked) vpbQty = q / 2;
                    if (pPreprint3.Checked) vpbQty = q / 3;
                    if (pPreprint4.Checked) vpbQty = q / 4;
                }

                VPB_Balance.UpdateVPBBalanceToDB(v, v.PatientNumber, vpbQty, fmPPP.userSettings.FredDataBaseFolder);
            }
        }

        /// <summary>
        /// Sorts the file in place, groups its lines into per-patient bags and appends their bags
        /// to the shared list; an empty file adds nothing. The returned list is the same list that
        /// was passed in.
        /// </summary>
        private List<SachetBag> prepareDataForLabels(SmartmedDATFile data, ref List<SachetBag> bags)
        {
            if (data.HasContent)
            {
                data.Sort();

                var patientBags = printLabel(data);

                foreach (var patientBag in patientBags)
                {
                    bags.AddRange(patientBag.bags);
                }

                patientBags = null;
            }

            return bags;
        }

        /// <summary>
        /// Groups consecutive lines by patient Id, so it depends on the preceding Sort keeping each
        /// patient's lines together; a patient whose lines were split would get two bag sets. Each
        /// group is closed with AddStartAndEndBag when the next patient starts, and the last group
        /// after the loop.
        /// </summary>
        private List<PatientSachetBag> printLabel(SmartmedDATFile sfile)
        {
            List<PatientSachetBag> patientBags = new List<PatientSachetBag>();

            PatientSachetBag patientBag = null;

            int patientId = -1;

            foreach (var line in sfile.Lines)
            {
                if (patientId != line.patient.Id)
                {
                    if (patientBag != null)
                    {
                        patientBag.AddStartAndEndBag();
                    }

                    patientBag = new PatientSachetBag(line.facility, line.patient, fmPPP.userSettings.PharmacyName, Utils.ToI(pMaxItem.Text));

                    patientBags.Add(patientBag);

                    patientId = line.patient.Id;
                }

                if (patientBag != null)
                {
                    patientBag.AddDrug(line);
                }
            }

            if (patientBag != null)
            {
                patientBag.AddStartAndEndBag();
            }

            return patientBags;
        }

        /// <summary>
        /// Sorts by timeslot before the empty check, so a file with no lines is skipped without
        /// being written or recorded. Answering No to the overwrite prompt returns before the file
        /// is written and before any SachetOrder is saved or checking sheet generated.
        /// </summary>
        private void exportDATFile(SmartmedDATFile datfile, List<string> orderFiles, int batchNumber)
        {
            datfile.SortByTimeslotAndSortedLine();

            if (datfile.HasContent)
            {
                datfile.BatchNumber = batchNumber;


                // The CybeLix file name is the one listed in the order XML in both modes.
                orderFiles.Add(datfile.DefaultCybeLixFileName);

                string defFilename = datfile.DefaultFileName;

                if (fmPPP.userSettings.ForCybeLix)
                {
                    defFilename = datfile.DefaultCybeLixFileName;
                }

                string fullFilepath = string.Format(@"{0}\{1}", fmPPP.userSettings.SachetDATFileExportFolder, defFilename);

                // Outside CybeLix mode the file is always written, after an overwrite prompt when
                // it exists; in CybeLix mode it is only written locally when
                // SaveSachetOrderLocally is set, without a prompt.
                if (!fmPPP.userSettings.ForCybeLix)
                {
                    if (File.Exists(fullFilepath))
                    {
                        if (MessageBox.Show(string.Format("File {0} exists!\nAre you sure you want to overwrite it?", defFilename), "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                    }

                    File.WriteAllText(fullFilepath, datfile.DATFileContent);
                }
                else
                {
                    if (fmPPP.userSettings.CybeLixConfigurations.SaveSachetOrderLocally)
                    {
                        File.WriteAllText(fullFilepath, datfile.DATFileContent);
                    }
                }

                showStatus("Saving data into order history");

                string content = datfile.ToJson();


                // The history record stores the full line data as JSON. Its end date is the start
                // plus the day count minus one, so a start on the 1st with 7 days gives the 7th;
                // order and upload states both begin as NEW_ORDER.
                var so = new SachetOrder();
                so.BatchID = datfile.BatchNumber;
                so.OrderState = SachetOrder.NEW_ORDER;
                so.PackType = datfile.PackType;
                so.Facility = currFacility;
                so.PackStartDate = datfile.PackStartDate;
                so.PackEndDate = datfile.PackStartDate.AddDays(datfile.DaysToPack - 1);
                so.DaysToPack = datfile.DaysToPack;
                so.TrayNo = (short)datfile.TrayNo;
                so.UploadState = SachetOrder.NEW_ORDER;
                so.FileName = defFilename;
                so.Content = content;
                so.Sender = fmPPP.userSettings.CurrentUser;
                so.DateSent = DateTime.Now;
                so.Ward = datfile.Ward;

                so.SmartSave();

                // The checking sheet control is hidden, but a report is generated for every saved
                // order.
                uGeneratePackingCheckingSheet1.GenerateReport(datfile, so);
            }
        }

        /// <summary>
        /// Applies the same ward rule as sending but runs no exception checks before building
        /// labels for each checked ward.
        /// </summary>
        private void bPrintManualSachetLabels_Click(object sender, EventArgs e)
        {
            if (fmPPP.userSettings.ForCybeLix)
            {
                if (pWards.CheckedItems.Count == 0)
                {
                    MessageBox.Show("You need to select a ward!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                foreach (string ward in pWards.CheckedItems)
                {
                    processData(false, ward);
                }
            }
            else
            {
                processData(false, "");
            }
        }

        /// <summary>
        /// Runs whenever this radio changes, whether checked or unchecked, and does not read
        /// Checked; six days gives one week inclusive.
        /// </summary>
        private void pPreprint1_CheckedChanged(object sender, EventArgs e)
        {
            pEndDate.Value = pPackStartDate.Value.AddDays(6);
        }

        /// <summary>
        /// Thirteen days gives two inclusive weeks, matching the divisor of 2 used by
        /// updateVPBBalance.
        /// </summary>
        private void pPreprint2_CheckedChanged(object sender, EventArgs e)
        {
            pEndDate.Value = pPackStartDate.Value.AddDays(13);
        }

        /// <summary>
        /// Twenty days gives three inclusive weeks, matching the divisor of 3 used by
        /// updateVPBBalance.
        /// </summary>
        private void pPreprint3_CheckedChanged(object sender, EventArgs e)
        {
            pEndDate.Value = pPackStartDate.Value.AddDays(20);
        }

        /// <summary>
        /// Twenty-seven days gives four inclusive weeks, matching the divisor of 4 used by
        /// updateVPBBalance.
        /// </summary>
        private void pPreprint4_CheckedChanged(object sender, EventArgs e)
        {
            pEndDate.Value = pPackStartDate.Value.AddDays(27);
        }

        /// <summary>
        /// Keeps the selected span when the start moves. In CybeLix mode pPreprint1 stays checked
        /// though hidden, so a new start from the packing dialog first resets the end to start plus
        /// six.
        /// </summary>
        private void pPackStartDate_ValueChanged(object sender, EventArgs e)
        {
            if (pPreprint1.Checked)
            {
                pEndDate.Value = pPackStartDate.Value.AddDays(6);
            }
            else if (pPreprint2.Checked)
            {
                pEndDate.Value = pPackStartDate.Value.AddDays(13);
            }
            else if (pPreprint3.Checked)
            {
                pEndDate.Value = pPackStartDate.Value.AddDays(20);
            }
            else if (pPreprint4.Checked)
            {
                pEndDate.Value = pPackStartDate.Value.AddDays(27);
            }
        }

        /// <summary>
        /// Only CybeLix mode does anything beyond reapplying the ACL: buttons stay disabled unless
        /// the facility has a packing cycle and the dialog returns OK. The start date is set before
        /// the end date because changing the start rewrites the end through
        /// pPackStartDate_ValueChanged.
        /// </summary>
        private void confirmPackingConfig(Facility fac)
        {
            if (fac == null)
                return;

            if (fmPPP.userSettings.ForCybeLix)
            {
                btnSendOrder.Enabled = false;
                btnPrintLabels.Enabled = false;

                if (!fac.IsPackingCycleSetup)
                {
                    MessageBox.Show("You need to setup the packing cycle for this facility first!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                var fm = new Forms.fmPackingConfig(fac);
                fm.ShowDialog();

                if (fm.DialogResult == DialogResult.OK)
                {
                    pPackStartDate.Value = fm.PackingFromDate;
                    pEndDate.Value = fm.PackingToDate;
                    IsRegularPacking = fm.IsRegularPacking;

                    btnSendOrder.Enabled = true;
                    btnPrintLabels.Enabled = true;
                }

                fm.Dispose();
            }

            // Reapplied because the buttons may have just been enabled.
            Utils.ApplyACL(this, fmPPP.userSettings.CurrentUser.Role);
        }

        /// <summary>
        /// Lets the user reopen the packing dialog for the selected facility, for example after
        /// cancelling it on selection.
        /// </summary>
        private void btnPackingConfigraution_Click(object sender, EventArgs e)
        {
            if (cbFacilities.SelectedIndex == -1)
                return;

            var facility = cbFacilities.SelectedItem as Facility;
            confirmPackingConfig(facility);
        }

        /// <summary>
        /// Processing pending UI messages lets the status label repaint while long loops keep the
        /// UI thread busy.
        /// </summary>
        private void showStatus(string msg)
        {
            pStatus.Text = msg;
            Application.DoEvents();
        }

        /// <summary>
        /// ItemCheck fires before the ward's state changes, so e.NewValue is used and CheckedItems
        /// does not yet include this ward; the filter is therefore switched off while ticking its
        /// rows. Unticking needs no bypass because pPatients_ItemCheck only forces rows off.
        /// </summary>
        private void pWards_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            string w;
            Foil foil;

            if (e.NewValue == CheckState.Checked)
            {
                checkIfInSelectedWard = false;
                w = (string)pWards.Items[e.Index];
                if (w == NO_WARD)
                    w = "";

                foreach (ListViewItem item in pPatients.Items)
                {
                    foil = (Foil)item.Tag;
                    if (foil.Patient.Ward == w)
                        item.Checked = true;

                }
                checkIfInSelectedWard = true;
            }
            else
            {
                w = (string)pWards.Items[e.Index];
                if (w == NO_WARD)
                    w = "";

                foreach (ListViewItem item in pPatients.Items)
                {
                    foil = (Foil)item.Tag;
                    if (foil.Patient.Ward == w)
                        item.Checked = false;
                }
            }
        }

        /// <summary>
        /// Opens Explorer on the export folder using the WINDIR path; a missing folder does
        /// nothing.
        /// </summary>
        private void btnOpenExportFolder_Click(object sender, EventArgs e)
        {
            if (!Directory.Exists(fmPPP.userSettings.SachetDATFileExportFolder))
                return;

            var windir = System.Environment.GetEnvironmentVariable("WINDIR");

            System.Diagnostics.Process prc = new System.Diagnostics.Process();
            prc.StartInfo.FileName = windir + @"\explorer.exe";
            string selectedPath = string.Format(@"{0}", fmPPP.userSettings.SachetDATFileExportFolder);
            prc.StartInfo.Arguments = selectedPath;
            prc.Start();

        }

        /// <summary>
        /// Skipped during bulk ticking. Otherwise a row whose patient is not in a checked ward is
        /// forced unticked unless ForBelveNix is set, so patients without a ward can only be ticked
        /// by the bulk loops in other modes.
        /// </summary>
        private void pPatients_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (!checkIfInSelectedWard)
                return;

            var foil = (Foil)pPatients.Items[e.Index].Tag;

            if (!IsInSelectedWards(foil.Patient))
            {
                if (!fmPPP.userSettings.ForBelveNix)
                    e.NewValue = CheckState.Unchecked;
            }
        }

        /// <summary>
        /// Exact, case-sensitive match of the patient's Ward against each ticked ward name; an
        /// empty ward matches only a ticked entry with that same text.
        /// </summary>
        private bool IsInSelectedWards(Patient patient)
        {
            bool result = false;

            foreach (string item in pWards.CheckedItems)
            {
                if (item == patient.Ward)
                {
                    result = true;
                    break;
                }

            }

            return result;

        }
    }
}
