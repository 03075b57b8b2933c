/*
 * Drives a report-printing screen. A facility picker fills a tickable patient list, and a task bar
 * of report names, built from the user's permissions, records which report is wanted. The Print
 * button then routes that name to one builder. Most builders collect the ticked patient ids and
 * load each patient inside an ActiveRecord session scope that never flushes. They fill rows of a
 * typed DataSet and hand it to fmPreview. The facility list and photo confirmation reports instead
 * build page objects that pd_PrintPage draws from an XML layout loaded just before printing. The
 * chosen report name, the page list and the page counter are instance state shared by the click
 * handlers and the print callback.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using NextShared;
using FredServices;
using Common;
using Castle.ActiveRecord;
using MelriMex;
using NorviDor.Forms;
using NorviDor.Printer;
using NorviDor.Properties;

using NorviDor.Models.Reports;

using NorviDor.Models;

using CrystalDecisions.CrystalReports.Engine;


namespace NorviDor.UserControls
{
    public partial class uReportInfo : UserControl
    {
        /// <summary>
        /// Class-wide NLog logger. Most report builders write each per-patient exception message
        /// here and then go on with the next patient.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        
        /// <summary>
        /// Index of the next page pd_PrintPage draws. bnPrint_Click sets it to 0, and pd_PrintPage
        /// sets it back to 0 after the last page, so a second run of the same document starts again
        /// at the first page.
        /// </summary>
        int pageNum;
        /// <summary>
        /// Pages built by bnPrint_Click for the facility list and photo confirmation reports. The
        /// list is created on first use and emptied, not replaced, on later prints.
        /// </summary>
        List<ReportInfoPage> pages;

        /// <summary>
        /// Layout shapes and points filled by loadLayout from reportinfo.xml and passed unchanged
        /// to every ReportInfoPage.Print call. Both must be loaded before the print callback runs.
        /// </summary>
        List<ShapeObj> shapes;
        List<PointObj> points;

        /// <summary>
        /// Printer settings loaded once in the constructor. The saved printer name seeds
        /// cbPrinters, and bnProperties_Click edits this object through the driver dialog and reads
        /// copies and collation back from it.
        /// </summary>
        private PrinterSettings _settings;

        /// <summary>
        /// Holds the Name of the last clicked task bar item. Every branch in bnPrint_Click and
        /// several builders test this object to decide what to produce.
        /// </summary>
        private SelectedReport selectedReport = new SelectedReport();

        /// <summary>
        /// Options from the fmParameters dialog, set only when that dialog returns OK for the
        /// Patients report. They stay on the instance, so doPatientMedProfile passes whatever was
        /// last set, possibly null, to every report it builds.
        /// </summary>
        private bool? hideAltBrands;
        private bool? hideIndications;

        /// <summary>
        /// Order matters: the printer list must exist before the saved printer name is put into
        /// cbPrinters. pPrintWeek is set before init, so its change event fires while cbFacilities
        /// is still empty and the shared handler returns without loading patients.
        /// </summary>
        public uReportInfo()
        {
            InitializeComponent();
            loadPrinters();
            // Loads the settings stored for the SIGNINGSHEET print format. Assigning Text to the
            // drop-down list selects the installed printer with that name when one exists.
            _settings = Objs.PrinterSettingsObj.LoadPrinterSettings(Objs.PrintFormatType.SIGNINGSHEET);
            cbPrinters.Text = _settings.PrinterName;

            // cbPrintWeek
            pPrintWeek.SelectedIndex = 0;

            // from
            pFrom.Value = DateTime.Now.AddDays(-30);

            // Loads facilities and resets the patient controls. The pFrom line above makes the
            // psychotropic usage range start 30 days back by default.
            init();

            // The scroll range equals the command panel's full height, 580 with the designer size.
            // vScrollBar1_Scroll moves the panel up by the bar value to reveal its lower controls.
            vScrollBar1.Maximum = pnCommand.Height;

            // Builds a permission object from the two site flags in user settings and loads the
            // permissions. It then calls ApplyPermissions on this control before the report list
            // is rebuilt from the same loaded result.
            var p = new PermissionControl.Permission(this, fmPPP.userSettings.ForBelveNix, fmPPP.userSettings.ForCybeLix);
            var appPermissions = p.LoadPermissions();
            p.ApplyPermissions(this);

            // Replaces the designer items with one task bar item per permitted report, in the
            // order returned. Each item's Name is what xpReports_ItemClick stores and
            // bnPrint_Click compares with strings such as pFacilities, so report names in the
            // permission data must match those strings exactly.
            xpReports.Items.Clear();
            foreach (var item in appPermissions.Reports)
            {
                // this is where the smartfoil removal comes in
                if (fmPPP.userSettings.TurnOffSmartFoil && item.SmartFoil) continue;
                // Each permitted report becomes its own item. Its Indent is applied as left
                // spacing, shifting the entry to the right within the Reports box.
                var i = new Syncfusion.Windows.Forms.Tools.XPTaskBarItem();

                i.Name = item.Name;
                i.Text = item.Text;
                i.Tag = item.Tag;
                i.LeftSpacing = item.Indent;

                xpReports.Items.Add(i);
            }
        }

        /// <summary>
        /// Re-lays out gReports for sites with the ForBelveNix flag; it returns at once when the
        /// flag is off. It hides every report control not tagged CW, renames two reports, then
        /// stacks the wanted options in one column 24 pixels apart. Finally it resizes the group
        /// and moves the copies, date and print controls below it to fit.
        /// </summary>
        private void setupForBelveNix()
        {
            if (!fmPPP.userSettings.ForBelveNix) return;
            pPackingDispensed.Text = "DAA Packing Log T3B-8.1";
            pPatientCheckingSheet.Text = "Patient Medication List T3B-8.1";
            // Radio buttons sharing the gReports container are mutually exclusive, so checking
            // this one clears the others.
            pPackingDispensed.Checked = true;

            // only the controls tagged "CW" stay visible
            foreach (Control c in gReports.Controls)
                if (c.Tag == null || c.Tag != "CW") c.Visible = false;

            // With the designer positions, rows start at pPatientsLandscape.Top = 19. pPatientId
            // through pPRN_MAR land at 19, 43, 67, 91, 115, 139, 163, 187 and 211.
            const int top_increment = 24;

            pPatientId.Top = pPatientsLandscape.Top;

            pPackingDispensed.Top = pPatientId.Top + top_increment;

            pPackingDelivery.Top = pPackingDispensed.Top + top_increment;
            // Options that share a row with their report take only the row's Top and keep their
            // own Left.
            pPackingDeliveryPortrait.Top = pPackingDelivery.Top;

            pPatientCheckingSheet.Top = pPackingDelivery.Top + top_increment;

            pPrintActivePatients.Top = pPatientCheckingSheet.Top + top_increment;
            pIncludeAllActivePatients.Top = pPrintActivePatients.Top;

            pDAACollectionLog.Top = pPrintActivePatients.Top + top_increment;
            // Both DAA entries are hidden in the designer and were hidden again by the loop above,
            // because they carry no tag. They are shown explicitly here.
            pDAACollectionLog.Visible = true;

            pDAACommunicationRecord.Top = pDAACollectionLog.Top + top_increment;
            pDAACommunicationRecord.Visible = true;

            pChecklist.Top = pDAACommunicationRecord.Top + top_increment;
            pDetailPackingChecklist.Top = pChecklist.Top;
            pExcludePRNFromChecklist.Top = pChecklist.Top;

            pPRN_MAR.Top = pChecklist.Top + top_increment;
            // PRN_MAR is moved to pChecklist's left edge so it lines up with the single column.
            pPRN_MAR.Left = pChecklist.Left;

            // With smart foil turned off, only the unpacked record follows PRN_MAR. Otherwise the
            // profile, eye drop and unpacked records follow in that order.
            if (fmPPP.userSettings.TurnOffSmartFoil)
            {
                pPatientMedicationProfileCWH.Visible = false;

                pUnpackedMAR.Visible = true;
                pUnpackedMAR.Top = pPRN_MAR.Top + top_increment;
                pUnpackedMAR.Left = pPRN_MAR.Left;

                // Example: pUnpackedMAR.Top = 211 + 24 = 235, so the group height becomes 235 + 24
                // + 5 = 264.
                gReports.Height = pUnpackedMAR.Top + top_increment + 5;
            }
            else
            {
                pPatientMedicationProfileCWH.Visible = true;
                pPatientMedicationProfileCWH.Top = pPRN_MAR.Top + top_increment;
                pPatientMedicationProfileCWH.Left = pChecklist.Left;

                pEyeDropMedicationRecord.Visible = true;
                pEyeDropMedicationRecord.Top = pPatientMedicationProfileCWH.Top + top_increment;
                pEyeDropMedicationRecord.Left = pPatientMedicationProfileCWH.Left;

                pUnpackedMAR.Visible = true;
                pUnpackedMAR.Top = pEyeDropMedicationRecord.Top + top_increment;
                pUnpackedMAR.Left = pEyeDropMedicationRecord.Left;

                // Example: the three rows land at 235, 259 and 283, giving a group height of 283 +
                // 24 + 5 = 312.
                gReports.Height = pUnpackedMAR.Top + top_increment + 5;
            }

            // Everything below the group is placed from its new height. With gReports.Top = 6 and
            // height 312, gCopies starts at 318 and the print date row sits just under the copies
            // box.
            gCopies.Top = gReports.Top + gReports.Height;

            currentWeek1.Top = gCopies.Top + top_increment;

            lbPrintDate.Top = gCopies.Top + gCopies.Height + 5;
            pPrintDate.Top = lbPrintDate.Top;

            pPreview.Top = pPrintDate.Top + top_increment;
            bnPrint.Top = pPreview.Top;

            // The dose-time option is hidden for these sites. The PRN record, which has no CW tag
            // and was hidden by the loop, is shown again.
            pPatientCheckingSheetByDoseTime.Visible = false;
            pPRN_MAR.Visible = true;
        }

        // call this method when a new user is signing in
        public void init()
        {
            // Reloading facilities leaves cbFacilities with no selection. The pFilter change below
            // therefore fires the shared selection handler without loading anything, and the user
            // must pick a facility again to see patients.
            loadData();
            pPatients.Items.Clear();
            // Unticking Select All fires its handler over the now empty list, so no items change.
            ckSelectAll.Checked = false;

            pFilter.SelectedIndex = 0;
        }


        /// <summary>
        /// Fills the printer combo from the installed printer names. If enumeration throws, a
        /// warning is shown and the combo may stay empty; bnPrint_Click then stops at its
        /// printer-name check for every report past the PDF entries.
        /// </summary>
        private void loadPrinters()
        {
            cbPrinters.Items.Clear();
            try
            {
                foreach (String printer in PrinterSettings.InstalledPrinters)
                {
                    cbPrinters.Items.Add(printer);
                }
            }
            catch
            {
                MessageBox.Show("Please check if any printer installed in this PC", "Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        private void loadData()
        {
            cbFacilities.Items.Clear();
            // Facility objects themselves go into the combo, so SelectedItem can be cast back to
            // Facility elsewhere. Because the combo is Sorted, the order follows each object's
            // display text rather than the order FindAll returns.
            var rows = Facility.FindAll();
            foreach (Facility row in rows) cbFacilities.Items.Add(row);
        }

        /// <summary>
        /// Guard flag that is false only while PopPatient chooses a facility. It keeps the
        /// selection handler from rebuilding the list PopPatient is about to add to.
        /// </summary>
        private bool _popPatient = true;
        /// <summary>
        /// Rebuilds the patient list for the chosen facility. It is also wired to pFilter and
        /// pPrintWeek, so changing the status filter or the week rebuilds the list too. A patient
        /// is listed when it passes the status filter and has at least one active foil whose cycle
        /// fits the chosen week.
        /// </summary>
        private void cbFacilities_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Leaves the list untouched when no facility is selected or while PopPatient is
            // running.
            if (cbFacilities.SelectedIndex == -1 || !_popPatient) return;

            // Clearing first drops every tick, so changing facility, filter or week loses the
            // current selection.
            pPatients.Items.Clear();
            Facility facility = cbFacilities.SelectedItem as Facility;

            using (new SessionScope(FlushAction.Never))
            {
                try
                {
                    Cursor = Cursors.WaitCursor;

                    // The facility is reloaded by id inside this scope, so IsSortPatientByRoom and
                    // the patient query use the stored record.
                    facility = Facility.FindById(facility.Id);
                    var patients = Patient.FindFacilityAllPatientData(facility.Id, facility.IsSortPatientByRoom);
                    // When the facility sorts by room, the array is sorted again with the default
                    // comparer. PatientData must therefore be comparable, or Array.Sort throws.
                    if (facility.IsSortPatientByRoom) Array.Sort(patients);

                    foreach (PatientData patient0 in patients)
                    {
                        // Each entry is loaded as a full Patient to read its status flags and
                        // foils. The list item still stores the lighter PatientData as its Tag.
                        Patient patient = Patient.FindById(patient0.Id);

                        // Index 0 keeps patients whose Status is true, 1 keeps those in hospital
                        // and 2 keeps deceased ones. Any other index, such as -1, keeps everyone.
                        switch (pFilter.SelectedIndex)
                        {
                            case 0: if (!patient.Status) continue; break;
                            case 1: if (!patient.InHospital) continue; break;
                            case 2: if (!patient.Deceased) continue; break;
                        }

                        foreach (Foil foil in patient.Foils)
                        {
                            // Cycle O matches Odd Week (index 0), E matches Even Week (index 1)
                            // and A matches either week. Because && binds tighter than ||, each
                            // pair is tested as a unit. Example: with Odd Week chosen, a patient
                            // whose only active foil has cycle E is not listed.
                            if (foil.Cycle == "O" && pPrintWeek.SelectedIndex == 0 ||
                                foil.Cycle == "E" && pPrintWeek.SelectedIndex == 1 ||
                                foil.Cycle == "A") //EndCycle || No Cycle
                            {
                                if (foil.Status)
                                {
                                    ListViewItem item = new ListViewItem();
                                    item.Text = patient0.FirstName;
                                    item.SubItems.Add(patient0.LastName);
                                    item.Tag = patient0;
                                    pPatients.Items.Add(item);
                                    // Stops at the first matching active foil, so each patient is
                                    // listed once however many foils match.
                                    break;
                                }
                            }
                        }
                    }
                }
                finally
                {
                    // The default cursor is restored in the finally block even when a lookup
                    // throws.
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Ticks or unticks every listed patient to match the box. Items created by a later list
        /// rebuild start unticked, whatever the box shows.
        /// </summary>
        private void ckSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (ListViewItem item in pPatients.Items) item.Checked = ckSelectAll.Checked;
        }

        // method to load the information page layout
        private void loadLayout()
        {
            // The shapes list is created or emptied and then passed by ref, so
            // NGraphics.loadLayout can fill or replace it. The points list is replaced by the
            // method's return value.
            if (shapes == null) shapes = new List<ShapeObj>();
            else shapes.Clear();

            if (points == null) points = new List<PointObj>();
            else points.Clear();

            points = NGraphics.loadLayout("reportinfo.xml", ref shapes);
        }

        /// <summary>
        /// Shows the printer driver's own properties dialog for the given settings. It then copies
        /// the edited device mode back into both the printer settings and their default page
        /// settings. The device mode travels through unmanaged memory, so every handle and buffer
        /// obtained here is released before returning.
        /// </summary>
        void OpenPrinterPropertiesDialog(PrinterSettings printerSettings)
        {
            // GetHdevmode returns a global memory handle holding a copy of the device mode.
            // Locking it gives a pointer the driver call can read.
            IntPtr modeHandle = printerSettings.GetHdevmode(printerSettings.DefaultPageSettings);
            IntPtr devModePtr = GlobalLock(modeHandle);
            // With a mode of 0, DocumentProperties returns the number of bytes the driver's device
            // mode needs. This can exceed the public structure, so the buffer is sized from this
            // answer.
            int neededBytes = DocumentProperties(this.Handle, IntPtr.Zero,
                printerSettings.PrinterName, devModePtr, ref devModePtr, 0);

            IntPtr pDevModeInput = Marshal.AllocHGlobal(neededBytes);
            // The second call passes the new buffer as output and the locked device mode as input.
            // Using the prompt mode makes the driver show its dialog and write the result into
            // pDevModeInput.
            DocumentProperties(this.Handle, IntPtr.Zero, printerSettings.PrinterName,
                pDevModeInput, ref devModePtr, 14 /* Prompt */);

            // The handle is unlocked once the driver has read it, but freed only after the
            // settings have been updated.
            GlobalUnlock(modeHandle);

            // SetHdevmode copies from the buffer, so both the settings and their page settings
            // take the edited values before the buffer is freed.
            printerSettings.SetHdevmode(pDevModeInput);
            printerSettings.DefaultPageSettings.SetHdevmode(pDevModeInput);

            // GlobalFree releases the handle from GetHdevmode and FreeHGlobal releases the
            // AllocHGlobal buffer, so each block goes back to the allocator that created it.
            GlobalFree(modeHandle);
            Marshal.FreeHGlobal(pDevModeInput);
        }
        /// <summary>
        /// Uses the wide-character entry point, matching the LPWStr marshalling of the printer
        /// name.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "DocumentPropertiesW", ExactSpelling = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        static extern int DocumentProperties(IntPtr hwnd, IntPtr hPrinter, [MarshalAs(UnmanagedType.LPWStr)]
string pDeviceName, IntPtr pDevModeOutput, ref IntPtr pDevModeInput, int fMode);

        /// <summary>
        /// kernel32 global-memory functions used to lock, unlock and free the handle returned by
        /// GetHdevmode.
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern IntPtr GlobalLock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        static extern bool GlobalUnlock(IntPtr hMem);

        [DllImport("kernel32.dll")]
        static extern bool GlobalFree(IntPtr hMem);
        /// <summary>
        /// Empty paint handler wired to the banner panel, so the banner uses default painting only.
        /// </summary>
        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Routes the chosen report name to its builder, with checks in a fixed order. A facility
        /// is always required. The DAA and nurse-initiated entries come before the printer check
        /// because they open PDF files rather than print. Everything after needs a printer name.
        /// Each recognised name ends in a return; only the facility list, the default when no name
        /// matches, and photo confirmation continue to the page-building code at the bottom.
        /// </summary>
        private void bnPrint_Click(object sender, EventArgs e)
        {
            if (cbFacilities.SelectedIndex < 0)
            {
                MessageBox.Show("A Facility must be selected!", "Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Which DAA PDF opens depends on the radio buttons' Checked state, not on
            // selectedReport.
            if (selectedReport.Or("pDAACollectionLog", "pDAACommunicationRecord")) {
                doStaticRepors();
                return;    
            }

            if (selectedReport.Is("pNurseInitiatedMedicationOrders"))
            {
                // The PDF sits under the application's StartupPath and opens with the program
                // associated with its file type. A missing file does nothing and shows no message.
                var path = string.Format("{0}\\StaticFiles\\Nurse Initiated Medication Orders.pdf", Application.StartupPath);
                if (File.Exists(path))
                    System.Diagnostics.Process.Start(path);
                return;
            }

            // Every report from here on prints or previews, so a printer name must be chosen.
            if (cbPrinters.Text.Length == 0)
            {
                MessageBox.Show("A printer must be selected!", "Warning",
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Blank forms need only a printer and a report type; no patient data is passed.
            if (selectedReport.Or("pNewResidentForm", "pPharmacyOrderForm", "pReturnedMedicationsForm")) {
                if (selectedReport.Is("pNewResidentForm")) {
                    doBlankForm(Printer.REPORT_INFO_TYPE.NEW_RESIDENT_FORM); return;}

                if (selectedReport.Is("pPharmacyOrderForm")) {
                    doBlankForm(Printer.REPORT_INFO_TYPE.PHARMACY_ORDER_FORM); return;}

                if (selectedReport.Is("pReturnedMedicationsForm")) {
                    doBlankForm(Printer.REPORT_INFO_TYPE.RETURNED_MEDICATIONS_FORM);}

                return;
            }

            if (selectedReport.Is("pFacilityMedicationUsage")) {
                doFacilityMedicationUsage(Printer.REPORT_INFO_TYPE.FACILITY_MEDICATION_USAGE);
                return;
            }

            // flow through to info pages
            var facility = (Facility)cbFacilities.SelectedItem;
            // The layout is loaded before all the remaining branches, although pd_PrintPage is the
            // only reader of shapes and points.
            loadLayout();

            // Page capacities come from application settings. FacilityPerPage and PhotoPerPage
            // must be above zero, because they are used as divisors in the page-building code.
            var defaultBoxesPerPage = Settings.Default.FacilityPerPage;
            var defaultPhotosPerPage = Settings.Default.PhotoPerPage;
            var defaultPatientProfilePerPage = 1;

            Printer.REPORT_INFO_TYPE rtype = Printer.REPORT_INFO_TYPE.FACILITY;

            if (selectedReport.Is("pPRN_MAR"))
            {
                rtype = REPORT_INFO_TYPE.PRN_MEDICATION_ADMINISTRATION_RECORD;
                doPRNMedicationAdministationRecord(rtype);
                return;
            }


            if (selectedReport.Or("pPrintActivePatients", "pIncludeAllActivePatients"))
            {
                rtype = Printer.REPORT_INFO_TYPE.ACTIVE_PATIENT_LIST;
                doPatientId(rtype);
                return;
            }

            if (selectedReport.Or("pPatientsLandscape", "pPatientsPortrait"))
            {
                rtype = Printer.REPORT_INFO_TYPE.PATIENT_PROFILE;

                // The Patients report first asks for display options. Cancelling the dialog aborts
                // the print and leaves the stored options unchanged.
                var fm = new fmParameters(fmParameters.ParameterFor.PatientMedication);
                if (fm.ShowDialog() == DialogResult.OK)
                {
                    hideAltBrands = fm.HideAltBrands;
                    hideIndications = fm.HideIndications;
                }
                else
                    return;

                doPatientMedProfile(rtype);
                return;
            }

            if (selectedReport.Is("pPatientMedSummary"))
            {
                rtype = Printer.REPORT_INFO_TYPE.PATIENT_MED_SUMMARY;
                doPatientMedProfile(rtype);
                return;
            }

            if (selectedReport.Is("pPatMedSumByType"))
            {
                rtype = Printer.REPORT_INFO_TYPE.PATIENT_MED_SUMMARY_BY_TYPE;
                doPatientMedProfile(rtype);
                return;
            }

            // Photo confirmation only sets the type and drops to the page-building code. Every
            // other name in this block calls its builder and returns.
            if (selectedReport.Is("pPhotoConfirmation"))
                rtype = Printer.REPORT_INFO_TYPE.PHOTO_CONFIRMATION;
            else
            {
                // Packing dispensed and its blank-chart option share one builder, which tests for
                // the blank option itself.
                if (selectedReport.Or("pPackingDispensed", "pPrintBlankPackingDispensed")) {
                    rtype = Printer.REPORT_INFO_TYPE.PACKING_DISPENED;
                    doPackingDispensedReport();
                    return;
                }

                if (selectedReport.Is("pPatientId"))
                {
                    rtype = Printer.REPORT_INFO_TYPE.PATIENT_ID;
                    doPatientId(rtype);
                    return;
                }

                if (selectedReport.Or("pDoctorOrders", "pBlankDoctorOrder"))
                {
                    rtype = Printer.REPORT_INFO_TYPE.DOCTOR_ORDER_SHEET;
                    doDoctorOrder(rtype);
                    return;
                }

                // The detailed checklist uses the medication profile builder, with its unpacked
                // and PRN filtering. The plain checklist uses the builder that produces patient
                // rows only.
                if (selectedReport.Or("pChecklist", "pDetailPackingChecklist"))
                {
                    if (selectedReport.Is("pDetailPackingChecklist"))
                    {
                        rtype = REPORT_INFO_TYPE.DETAIL_PACKING_CHECKLIST;
                        doPatientMedProfile(rtype);
                        return;
                    }

                    rtype = REPORT_INFO_TYPE.PACKING_CHECKLIST;
                    doPatientId(rtype);
                    return;
                }

                if (selectedReport.Or("pPackingDelivery", "pPackingDeliveryPortrait"))
                {
                    rtype = Printer.REPORT_INFO_TYPE.PACKING_DELIVERY;
                    doPackingDelivery(rtype);
                    return;
                }
                if (selectedReport.Or("pPatientCheckingSheet", "pPatientCheckingSheetByDoseTime"))
                {
                    rtype = Printer.REPORT_INFO_TYPE.PATIENT_CHECKING_SHEET;
                    doPatientCheckingSheet(rtype);
                    return;
                }

                if (selectedReport.Is("pPatientMedicationProfileCWH"))
                {
                    rtype = REPORT_INFO_TYPE.PATIENT_MEDICATION_PROFILE_CWH;
                    doMedicationProfileCWH(rtype);
                    return;
                }
                if (selectedReport.Is("pEyeDropMedicationRecord") ||
                    selectedReport.Is("pUnpackedMAR"))
                {
                    if (selectedReport.Is("pEyeDropMedicationRecord")) rtype = REPORT_INFO_TYPE.EYE_DROP_MEDIATION_RECORD;
                    if (selectedReport.Is("pUnpackedMAR")) rtype = REPORT_INFO_TYPE.UNPACKED_MEDICATION_RECORD;

                    // Eye drop and unpacked records share EyeDropUnpackedMARProcessor. It receives
                    // the ticked list view itself, the print date and the printer name rather than
                    // prepared ids.
                    var emd = new EyeDropUnpackedMARProcessor(rtype, facility);
                    emd.Run(pPatients, this.pPrintDate.Value, this.cbPrinters.Text);
                    return;
                }
                if (selectedReport.Is("pPsychtropicDrugUsage"))
                {
                    rtype = Printer.REPORT_INFO_TYPE.PSYCHOTROPIC_DRUG_USAGE;
                    doPsychtropicDrugUsage(rtype);
                    return;
                }
            }

            // The page list is reused between prints. It is created on first use and emptied
            // afterwards, so the print callback reads only this print's pages.
            ReportInfoPage page = null;
            if (pages != null)
            {
                pages.Clear();
            }
            else
            {
                pages = new List<ReportInfoPage>();
            }

            // The facility list prints every facility FindAll returns, not only the selected one,
            // starting a new page every FacilityPerPage entries. Example: 7 facilities with
            // FacilityPerPage 3 start pages at i = 0, 3 and 6, giving pages of 3, 3 and 1.
            if (rtype == Printer.REPORT_INFO_TYPE.FACILITY)
            {
                using (new SessionScope(FlushAction.Never))
                {
                    var facilities = Facility.FindAll();

                    for (var i = 0; i < facilities.Length; i++)
                    {
                        if (i % defaultBoxesPerPage == 0)
                        {
                            page = new ReportInfoPage(rtype);
                            pages.Add(page);
                        }

                        page.AddSection(facilities[i]);
                    }
                }
            }
            else
            {
                // Ids already seen are skipped, so a patient listed twice is placed once.
                var tickedPatients = new List<int>();
                int num = 0;

                // Photo confirmation takes PhotoPerPage patients per page; the other types give 1.
                int patientsPerPage =
                    (rtype == Printer.REPORT_INFO_TYPE.PHOTO_CONFIRMATION) ?
                    defaultPhotosPerPage :
                    ((rtype == Printer.REPORT_INFO_TYPE.PATIENT_PROFILE) ? defaultPatientProfilePerPage : 1);

                using (new SessionScope(FlushAction.Never))
                {
                    foreach (ListViewItem item in pPatients.Items)
                        if (item.Checked)
                        {
                            var pd = item.Tag as PatientData;
                            if (!tickedPatients.Contains(pd.Id)) {
                                tickedPatients.Add(pd.Id);

                                var patient = Patient.FindById(pd.Id);
                                var fc = patient.Foils.Count;

                                // A new page starts each time the count of placed patients is a
                                // multiple of the per-page value. Example: 10 ticked patients with
                                // PhotoPerPage 4 start pages at num 0, 4 and 8, giving 4, 4 and 2
                                // photos.
                                if ((rtype == Printer.REPORT_INFO_TYPE.PHOTO_CONFIRMATION &&
                                     num % defaultPhotosPerPage == 0) ||
                                    (rtype == Printer.REPORT_INFO_TYPE.PATIENT_PROFILE &&
                                     num % patientsPerPage == 0)) {
                                    page = new ReportInfoPage(rtype);
                                    pages.Add(page);
                                }

                                page.AddSection(patient);
                                num++;
                            }
                        }
                }
            }

            // Resets the page counter and makes a fresh PrintDocument for each print, so the
            // PrintPage handler is attached to this document only once.
            pageNum = 0;
            printDocument1 = new PrintDocument();
            printDocument1.PrinterSettings.PrinterName = cbPrinters.Text;
            printDocument1.PrintPage += pd_PrintPage; ;

            // The preview renders by running the same PrintPage callback. Printing from the
            // preview runs it again from page 0, because the callback resets the counter after its
            // last page.
            if (pPreview.Checked)
            {
                printPreviewDialog1.Document = printDocument1;
                printPreviewDialog1.Width = 800;
                printPreviewDialog1.Height = 600;
                printPreviewDialog1.ShowDialog();
            }
            else
            {
                // Without preview, the document goes straight to the printer named in cbPrinters.
                // When no patient was ticked, the callback ends the job after one empty page.
                printDocument1.Print();
            }
        }

        /// <summary>
        /// Builds one Patient row per ticked patient and one MedProfile row per current PRN
        /// prescription on each active foil, then hands the DataSet to fmPreview. The progress
        /// popup and wait cursor are removed in the finally block even if the loop throws.
        /// </summary>
        private void doPRNMedicationAdministationRecord(REPORT_INFO_TYPE rType)
        {
            var progress = new fmPopup("Generating reports", "Generating reports...");
            progress.Show();
            // DoEvents lets the popup paint before the blocking database work starts.
            Application.DoEvents();

            // Ticked ids are collected once and duplicates dropped, so each patient gets a single
            // Patient row.
            var tickedPatients = new List<int>();

            foreach (ListViewItem item in pPatients.Items)
                if (item.Checked)
                {
                    var pd = item.Tag as PatientData;
                    if (!tickedPatients.Contains(pd.Id))
                        tickedPatients.Add(pd.Id);
                }

            dsMedProfile data = new dsMedProfile();

            using (new SessionScope(FlushAction.Never))
            {
                try
                {
                    Cursor = Cursors.WaitCursor;

                    var patientTable = data.Tables["Patient"];
                    var medProfileTable = data.Tables["MedProfile"];


                    // Each patient has its own try/catch, so a failure is logged and the next
                    // patient is processed. Rows already added for the failed patient stay in the
                    // tables.
                    foreach (var patId in tickedPatients)
                    {
                        try
                        {
                            var patient = Patient.FindById(patId);

                            DataRow row = patientTable.NewRow();
                            row["PatId"] = patient.Id;
                            row["FullName"] = patient.Fullname;
                            row["SortField"] = patient.Lastname + patient.Firstname;
                            row["FacilityName"] = patient.Facility.Name;
                            row["RoomNo"] = patient.Room;
                            patientTable.Rows.Add(row);

                            // prn's
                            var num = 1;
                            // RowId counts from 1 per patient across all foils. Example: two PRN
                            // items on the first active foil and one on the second get RowIds 1, 2
                            // and 3.
                            foreach (Foil foil in patient.Foils)
                            {
                                if (foil.Status)
                                {
                                    var items = 0;
                                    foreach (Prescription prescription in foil.Prescriptions)
                                    {
                                        // Keeps only PRN prescriptions that have neither expired
                                        // nor ceased.
                                        if (!prescription.IsPRN || prescription.hasExpiredOrCeased) continue;
                                        items++;

                                        var rowprn = medProfileTable.NewRow();
                                        rowprn["PatId"] = patient.Id;
                                        rowprn["FoilId"] = foil.Id;
                                        rowprn["RowId"] = num++;
                                        rowprn["FoilName"] = foil.Label;
                                        rowprn["DrugCode"] = prescription.DrugCode;
                                        rowprn["DrugName"] = prescription.DrugName;
                                        rowprn["AltName"] = prescription.AltName.ToZ();
                                        rowprn["Route"] = prescription.RouteDescription;
                                        medProfileTable.Rows.Add(rowprn);
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            logger.Error(e.Message);
                        }
                    }
                }
                finally
                {
                    Cursor = Cursors.Default;
                    progress.Dispose();
                }

                // fmPreview is shown only if it is not already disposed after construction, and it
                // is disposed once its dialog closes.
                fmPreview fm = new fmPreview(data, cbPrinters.Text, rType, pPrintWeek.SelectedIndex, pPatientsPortrait.Checked);
                if (fm.IsDisposed == false)
                {
                    fm.ShowDialog();
                    fm.Dispose();
                }
            }

        }

        /// <summary>
        /// Opens the T3B 8.1 PDFs from the StaticFiles folder with the program associated with PDF
        /// files. Both radio buttons sit in gReports, so at most one is checked and at most one
        /// file opens. A missing file is skipped without a message.
        /// </summary>
        private void doStaticRepors()
        {
            var path = string.Format("{0}\\StaticFiles\\T3B 8.1 - DAA Collection Log.pdf", Application.StartupPath);

            if (pDAACollectionLog.Checked && File.Exists(path))
                System.Diagnostics.Process.Start(path);

            path = string.Format("{0}\\StaticFiles\\T3B 8.1 - DAA Communication Record.pdf", Application.StartupPath);

            if (pDAACommunicationRecord.Checked && File.Exists(path))
                System.Diagnostics.Process.Start(path);
        }

        /// <summary>
        /// Lists, for each ticked patient, each drug name once across all active foils, with its
        /// marking, shape and colour. Expired or ceased prescriptions are skipped.
        /// </summary>
        private void doFacilityMedicationUsage(REPORT_INFO_TYPE rType) {

            var progress = new fmPopup("Generating reports", "Generating reports...");
            progress.Show();
            Application.DoEvents();

            var tickedPatients = new List<int>();

            foreach (ListViewItem item in pPatients.Items)
                if (item.Checked)
                {
                    var pd = item.Tag as PatientData;
                    if (!tickedPatients.Contains(pd.Id))
                        tickedPatients.Add(pd.Id);
                }

            dsMedProfile data = new dsMedProfile();

            using (new SessionScope(FlushAction.Never))
            {
                try
                {
                    Cursor = Cursors.WaitCursor;

                    var patientTable = data.Tables["Patient"];
                    var medProfileTable = data.Tables["MedProfile"];

                    // Holds the drug names already listed for the current patient. It is cleared
                    // per patient, so a drug appears once per patient, not once per facility.
                    // Example: the same drug name on two active foils yields one row.
                    var drucodes = new List<string>();

                    foreach (var patId in tickedPatients)
                    {
                        try
                        {
                            drucodes.Clear();
                            var patient = Patient.FindById(patId);

                            DataRow row = patientTable.NewRow();
                            row["PatId"] = patient.Id;
                            row["SortField"] = patient.Lastname + patient.Firstname;
                            row["FacilityName"] = patient.Facility.Name;
                            patientTable.Rows.Add(row);

                            var num = 1;
                            foreach (Foil foil in patient.Foils)
                            {
                                if (foil.Status)
                                {
                                    var items = 0;
                                    foreach (Prescription prescription in foil.Prescriptions)
                                    {
                                        items++;
                                        if (prescription.DrugCode != "")
                                        {
                                            var drug = Drug.FindByCode2(prescription.DrugCode);
                                        }
                                        // The expiry test runs before the name is recorded, so an
                                        // expired entry does not block a later current entry with
                                        // the same name.
                                        if (prescription.hasExpiredOrCeased || drucodes.Contains(prescription.DrugName)) continue;
                                        drucodes.Add(prescription.DrugName);

                                        var rowprn = medProfileTable.NewRow();
                                        rowprn["PatId"] = patient.Id;
                                        rowprn["FoilId"] = foil.Id;
                                        rowprn["RowId"] = num++;
                                        rowprn["FoilName"] = foil.Label;
                                        rowprn["DrugCode"] = prescription.DrugCode;
                                        rowprn["DrugName"] = prescription.DrugName;
                                        rowprn["AltName"] = prescription.AltName.ToZ();
                                        rowprn["Marking"] = prescription.Marking;
                                        rowprn["Shape"] = prescription.Shape;
                                        rowprn["Colour"] = prescription.Colour;
                                        medProfileTable.Rows.Add(rowprn);
                                    }
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            logger.Error(e.Message);
                        }
                    }
                }
                finally
                {
                    Cursor = Cursors.Default;
                    progress.Dispose();
                }

                // The same fmPreview overload as the PRN record, given this report type, the print
                // week index and the Patients portrait box state.
                fmPreview fm = new fmPreview(data, cbPrinters.Text, rType, pPrintWeek.SelectedIndex, pPatientsPortrait.Checked);
                if (fm.IsDisposed == false)
                {
                    fm.ShowDialog();
                    fm.Dispose();
                }
            }
        }

        /// <summary>
        /// Shows a form built only from the printer name and report type, with no DataSet.
        /// </summary>
        private void doBlankForm(REPORT_INFO_TYPE rType) {
            fmPreview fm = new fmPreview(cbPrinters.Text, rType);
            if (fm.IsDisposed == false) {
                fm.ShowDialog();
                fm.Dispose();
            }
        }

        /// <summary>
        /// Counts, per drug group, the current prescriptions of the ticked patients whose short
        /// course overlaps the From to To range. It produces one usage row per group for fmPreview,
        /// with the range printed as text.
        /// </summary>
        private void doPsychtropicDrugUsage(REPORT_INFO_TYPE rtype) {

            var progress = new fmPopup("Generating reports", "Generating reports...");
            progress.Show();
            Application.DoEvents();



            // work out which patients are selected 
            var tickedPatients = new List<int>();

            foreach (ListViewItem item in pPatients.Items)
                if (item.Checked)
                {
                    var pd = item.Tag as PatientData;
                    if (!tickedPatients.Contains(pd.Id))
                        tickedPatients.Add(pd.Id);
                }

            // usage is counted per drug group over the selected patients

            // DrugGroup
            IDbConnection conn = Utils.GetConnection();

            var drugGroups = new List<DrugGroup>();

            // Group ids are read through the connection and new group objects are built on every
            // call, so usage counts do not carry over between prints.
            var ids = DrugGroup.GetGroupIds(conn);
            foreach (var id in ids)
            {
                DrugGroup dg = new DrugGroup(conn, id);
                drugGroups.Add(dg);
            }

            dsMedProfile data = new dsMedProfile();

            using (new SessionScope(FlushAction.Never))
            {
                try
                {
                    Cursor = Cursors.WaitCursor;

                    var facilityName = "";

                    foreach (var patId in tickedPatients)
                    {
                        try
                        {
                            var patient = Patient.FindById(patId);
                            facilityName = patient.Facility.Name;
                            // Every foil is scanned here, active or not.
                            foreach (Foil foil in patient.Foils)
                            {
                                var items = 0;
                                foreach (Prescription prescription in foil.Prescriptions)
                                {
                                    items++;

                                    Drug drug = null;
                                    if (prescription.DrugCode != "") drug = Drug.FindByCode2(prescription.DrugCode);


                                    // A bound whose year is at or below AdminFrequency.NULL_YEAR
                                    // counts as no date, so it never excludes a prescription.
                                    if (prescription.hasExpiredOrCeased) continue;
                                    // A course ending before the start of the From day, or
                                    // starting after the end of the To day, is skipped. Courses
                                    // with open dates or overlapping the range are counted.
                                    // Example: a course that ended the day before From is skipped;
                                    // one starting inside the range counts even if it ends after
                                    // To.
                                    if (prescription.ShortcourseEnd != null)
                                        if (prescription.ShortcourseEnd.Value.Year > AdminFrequency.NULL_YEAR)  // greater than NULL DATE year
                                            if (prescription.ShortcourseEnd.Value < pFrom.Value.ToStartOfDay()) continue;

                                    if (prescription.ShortcourseStart != null)
                                        if (prescription.ShortcourseStart.Value.Year > AdminFrequency.NULL_YEAR)  // greater than NULL DATE year
                                            if (prescription.ShortcourseStart.Value > pTo.Value.ToEndOfDay()) continue;

                                    var code = prescription.DrugCode;

                                    // A code found in several groups adds one to each of them.
                                    foreach (DrugGroup dg in drugGroups) {
                                        if (dg.HasDrugCode(code))
                                            dg.Usage += 1;
                                    }
                                }
                            }

                        }
                        catch (Exception e)
                        {
                            logger.Error(e.Message);
                        }
                    }

                    // A single Patient row carries the facility name of the last patient
                    // processed, empty when none was, with an empty PatId.
                    var row = data.Patient.NewPatientRow();
                    row.FacilityName = facilityName;
                    row.PatId = "";
                    data.Patient.Rows.Add(row);

                    // Every group gets a row, including groups with a total of zero.
                    foreach (var m in drugGroups)
                    {

                        var row2 = data.DrugGroupUsage.NewDrugGroupUsageRow();
                        row2.GroupName = m.GroupName;
                        row2.Total = m.Usage;
                        data.DrugGroupUsage.Rows.Add(row2);
                    }

                }
                finally
                {
                    Cursor = Cursors.Default;
                    progress.Dispose();
                }

                // Both dates use the short date format of the current culture.
                var dText = string.Format("From {0} to {1}", pFrom.Value.ToShortDateString(), pTo.Value.ToShortDateString());

                fmPreview fm = new fmPreview(data, cbPrinters.Text, rtype, pPrintWeek.SelectedIndex, pPatientsPortrait.Checked, dText);

                if (fm.IsDisposed == false)
                {
                    fm.ShowDialog();
                    fm.Dispose();
                }
            }

        }

        /// <summary>
        /// Builds patient-only rows for the active patient list, the patient id report and the
        /// plain packing checklist. Each row holds details, a photo and the pharmacy contact. The
        /// Patient table is passed with a new ReportConfig to fmPreview.
        /// </summary>
        private void doPatientId(REPORT_INFO_TYPE rtype) {
            var progress = new fmPopup("Generating reports", "Generating reports...");
            progress.Show();
            Application.DoEvents();

            var tickedPatients = new List<int>();

            // get all the patient ids
            if (selectedReport.And("pPrintActivePatients", "pIncludeAllActivePatients"))
            {
                // When selectedReport.And matches both active-patient names, every patient from
                // Patient.FindAllPatientData(false, true) is used and the ticked list is ignored.
                var patientData = Patient.FindAllPatientData(false, true);
                foreach (var patdata in patientData)
                {
                    tickedPatients.Add(patdata.Id);
                }
            }
            else {
                foreach (ListViewItem item in pPatients.Items)
                    if (item.Checked) {
                        var pd = item.Tag as PatientData;
                        if (!tickedPatients.Contains(pd.Id))
                            tickedPatients.Add(pd.Id);
                    }
            }

            dsMedProfile data = new dsMedProfile();

            using (new SessionScope(FlushAction.Never))
            {
                try
                {
                    Cursor = Cursors.WaitCursor;

                    var patientTable = data.Tables["Patient"];
                    var medProfileTable = data.Tables["MedProfile"];

                    // The pharmacy is read once and repeated on every patient row.
                    var pharmacy = Utils.GetPharmacy();

                    foreach (var patId in tickedPatients)
                    {
                        try
                        {
                            var patient = Patient.FindById(patId);

                            DataRow row = patientTable.NewRow();
                            row["PatId"] = patient.Id;
                            row["FirstName"] = patient.Firstname;
                            row["LastName"] = patient.Lastname;
                            row["SortField"] = patient.Lastname + patient.Firstname;
                            row["FacilityName"] = patient.Facility.Name;
                            row["FullName"] = patient.Fullname;
                            row["Address"] = patient.FullAddress;
                            row["Allergies"] = patient.Allergies;
                            row["RoomNo"] = patient.Room;
                            // Dates of birth in 1900 or earlier count as unset, and the column is
                            // left empty.
                            if (patient.Dob != null) {
                                if (patient.Dob.Value.Year > 1900)
                                    row["DOB"] = patient.Dob;
                            }
                            row["DoctorName"] = patient.DoctorFullname;
                            row["PhoneNum"] = patient.Telephone;
                            row["MedicareNum"] = patient.MedicareNum;
                            row["ConcessionNum"] = patient.ConcessionNum;
                            row["RepatNum"] = patient.RepatNum;
                            row["SafetyNetNum"] = patient.SafetyNetNum;
                            row["DiabeticNum"] = patient.DiabeticNum;
                            row["Diagnosis"] = patient.Diagnosis;
                            // The patient photo is stored as a square image at size 500.
                            row["PatientPhoto"] = Utils.ConvertToSquareImage(patient.Photo, 500);
                            row["PharmName"] = pharmacy.Name;
                            // Carriage returns become spaces and line feeds are dropped, so an
                            // address stored as line1\r\nline2 prints as line1 line2 on one line.
                            row["PharmAddress"] = pharmacy.Address.Replace("\r", " ").Replace("\n", "");
                            row["PharmPhone"] = pharmacy.Phone;
                            // The row is added last, so a patient whose lookup throws gets no row.
                            // The empty catch below drops the error without logging it.
                            patientTable.Rows.Add(row);
                        }
                        catch { }
                    }
                }
                finally
                {
                    Cursor = Cursors.Default;
                    progress.Dispose();
                }

                var reportConfig = new ReportConfig();
                
                // Only the Patient table is passed, together with a default ReportConfig.
                fmPreview fm = new fmPreview(data.Tables["Patient"], cbPrinters.Text, rtype, reportConfig);
                if (fm.IsDisposed == false)
                {
                    fm.ShowDialog();
                    fm.Dispose();
                }
            }

        }

        /// <summary>
        /// Builds doctor order sheets. Each patient gets a row with gender spelled out, then one
        /// MedProfile row per current prescription on every foil and four empty rows. With the
        /// blank-chart option, each patient gets twelve empty rows instead.
        /// </summary>
        private void doDoctorOrder(REPORT_INFO_TYPE rType) {
            var progress = new fmPopup("Generating reports", "Generating reports...");
            progress.Show();
            Application.DoEvents();

            var tickedPatients = new List<int>();

            foreach (ListViewItem item in pPatients.Items)
                if (item.Checked)
                {
                    var pd = item.Tag as PatientData;
                    if (!tickedPatients.Contains(pd.Id))
                        tickedPatients.Add(pd.Id);
                }

            dsMedProfile data = new dsMedProfile();

            using (new SessionScope(FlushAction.Never))
            {
                try
                {
                    Cursor = Cursors.WaitCursor;

                    var patientTable = data.Tables["Patient"];
                    var medProfileTable = data.Tables["MedProfile"];

                    var pharmacy = Utils.GetPharmacy();

                    foreach (var patId in tickedPatients)
                    {
                        try
                        {
                            var patient = Patient.FindById(patId);

                            DataRow row = patientTable.NewRow();
                            row["PatId"] = patient.Id;
                            row["FirstName"] = patient.Firstname;
                            row["LastName"] = patient.Lastname;
                            row["FullName"] = patient.Fullname;
                            row["SortField"] = patient.Lastname + patient.Firstname;
                            row["FacilityName"] = patient.Facility.Name;
                            row["Address"] = patient.FullAddress;
                            row["Allergies"] = patient.Allergies;
                            row["RoomNo"] = patient.Room;
                            row["MedicareNum"] = patient.MedicareNum;
                            if (patient.Dob != null) {
                                if (patient.Dob.Value.Year > 1900)
                                    row["DOB"] = patient.Dob;
                            }
                            row["DoctorName"] = patient.DoctorFullname;
                            row["PhoneNum"] = patient.Telephone;
                            row["PatientPhoto"] = Utils.ConvertToSquareImage(patient.Photo, 500);
                            row["PharmName"] = pharmacy.Name;
                            row["PharmAddress"] = pharmacy.Address.Replace("\r", " ").Replace("\n", "");
                            row["PharmPhone"] = pharmacy.Phone;
                            row["Diagnosis"] = patient.Diagnosis;
                            // Gender codes M and F map to words; anything else, including an empty
                            // code, prints as Unknown.
                            if (patient.Gender == "M") row["Gender"] = "Male";
                            else if (patient.Gender == "F") row["Gender"] = "Female";
                            else row["Gender"] = "Unknown";
                            patientTable.Rows.Add(row);

                            var num = 1;
                            var patternNum = 0;

                            // Blank chart: twelve empty rows with FoilId 1, then continue skips
                            // both the prescription rows and the four trailing blanks.
                            if (selectedReport.Is("pBlankDoctorOrder")) {
                                for (var j = 0; j < 12; j++) {
                                    DataRow rowD = medProfileTable.NewRow();
                                    rowD["PatId"] = patient.Id;
                                    rowD["FoilId"] = 1;
                                    rowD["RowId"] = num++;
                                    rowD["FoilName"] = "";
                                    rowD["DrugCode"] = "";
                                    rowD["DrugName"] = "";
                                    rowD["AltName"] = "";
                                    rowD["hasPhoto"] = false;
                                    medProfileTable.Rows.Add(rowD);
                                }
                                continue;
                            }

                        
                            // Every foil is read, active or not; only expired or ceased
                            // prescriptions are left out.
                            foreach (Foil foil in patient.Foils)
                            {
                                foreach (Prescription prescription in foil.Prescriptions)
                                {
                                    patternNum++;
                                    if (prescription.hasExpiredOrCeased) continue;

                                    Drug drug = null;
                                    if (prescription.DrugCode != "") drug = Drug.FindByCode2(prescription.DrugCode);

                                    DataRow rowD = medProfileTable.NewRow();
                                    rowD["PatId"] = patient.Id;
                                    rowD["FoilId"] = foil.Id;
                                    rowD["RowId"] = num++;
                                    rowD["FoilName"] = foil.Label;
                                    rowD["DrugCode"] = prescription.DrugCode;
                                    rowD["DrugName"] = prescription.DrugName;
                                    rowD["AltName"] = prescription.AltName.ToZ();
                                    rowD["Marking"] = prescription.Marking;
                                    rowD["Shape"] = prescription.Shape;
                                    rowD["Colour"] = prescription.Colour;
                                    rowD["timeslot1"] = prescription.Dose1z;
                                    rowD["timeslot2"] = prescription.Dose2z;
                                    rowD["timeslot3"] = prescription.Dose3z;
                                    rowD["timeslot4"] = prescription.Dose4z;
                                    rowD["direction"] = prescription.Dir;
                                    rowD["packtype"] = prescription.zPackType;
                                    rowD["SlotLabel1"] = foil.Heading1;
                                    rowD["SlotLabel2"] = foil.Heading2;
                                    rowD["SlotLabel3"] = foil.Heading3;
                                    rowD["SlotLabel4"] = foil.Heading4;
                                    // Short-course dates are copied only when their year is above
                                    // NULL_YEAR; otherwise StartDate and EndDate stay empty.
                                    if (prescription.ShortcourseStart != null)
                                        if (prescription.ShortcourseStart.Value.Year > AdminFrequency.NULL_YEAR)  // greater than NULL DATE year
                                            rowD["StartDate"] = prescription.ShortcourseStart.Value;
                                    if (prescription.ShortcourseEnd != null)
                                        if (prescription.ShortcourseEnd.Value.Year > AdminFrequency.NULL_YEAR)  // greater than NULL DATE year
                                            rowD["EndDate"] = prescription.ShortcourseEnd.Value;
                                    rowD["Route"] = prescription.RouteDescription;
                                    rowD["DoNotCrush"] = prescription.DoNotCrush;

                                    // Indications come from the drug's Presentation and adverse
                                    // reactions from its Warning. hasPhoto becomes true only when
                                    // the drug has an image.
                                    if (drug != null) {
                                        rowD["indications"] = drug.Presentation;
                                        rowD["AdverseReactions"] = drug.Warning;
                                        if (drug.Image != null) {
                                            rowD["DrugPhoto"] = Utils.ConvertToSquareImage(drug.Image, 200);
                                            rowD["hasPhoto"] = true;
                                        }
                                    }
                                    else { rowD["hasPhoto"] = false; }
                                    medProfileTable.Rows.Add(rowD);
                                }
                            }
                            // Four empty rows follow the prescriptions. Example: three current
                            // prescriptions get RowIds 1 to 3 and the blanks get 4 to 7.
                            for (var j = 0; j < 4; j++)
                            {
                                DataRow rowD = medProfileTable.NewRow();
                                rowD["PatId"] = patient.Id;
                                rowD["FoilId"] = 1;
                                rowD["RowId"] = num++;
                                rowD["FoilName"] = "";
                                rowD["DrugCode"] = "";
                                rowD["DrugName"] = "";
                                rowD["AltName"] = "";
                                rowD["hasPhoto"] = false;
                                medProfileTable.Rows.Add(rowD);
                            }
                        }
                        catch (Exception e)
                        {
                            logger.Error(e.Message);
                        }
                    }
                }
                finally
                {
                    Cursor = Cursors.Default;
                    progress.Dispose();
                }

                fmPreview fm = new fmPreview(data, cbPrinters.Text, rType, pPrintWeek.SelectedIndex, pPatientsPortrait.Checked);
                if (fm.IsDisposed == false)
                {
                    fm.ShowDialog();
                    fm.Dispose();
                }
            }
        }

        /// <summary>
        /// Shared builder for the patient profile, both med summaries and the detailed packing
        /// checklist. It adds a patient row plus one MedProfile row per current prescription on
        /// active foils, applying report-specific filters. The fmParameters options are passed to
        /// fmPreview.
        /// </summary>
        private void doPatientMedProfile(REPORT_INFO_TYPE rType) {

            var progress = new fmPopup("Generating reports", "Generating reports...");
            progress.Show();
            Application.DoEvents();

            var tickedPatients = new List<int>();

            foreach (ListViewItem item in pPatients.Items)
                if (item.Checked)
                {
                    var pd = item.Tag as PatientData;
                    if (!tickedPatients.Contains(pd.Id))
                        tickedPatients.Add(pd.Id);
                }

            dsMedProfile data = new dsMedProfile();

            using (new SessionScope(FlushAction.Never))
            {
                try
                {
                    Cursor = Cursors.WaitCursor;

                    var patientTable = data.Tables["Patient"];
                    var medProfileTable = data.Tables["MedProfile"];

                    var pharmacy = Utils.GetPharmacy();

                    foreach (var patId in tickedPatients)
                    {
                        try
                        {
                            var patient = Patient.FindById(patId);

                            DataRow row = patientTable.NewRow();
                            row["PatId"] = patient.Id;
                            row["FirstName"] = patient.Firstname;
                            row["LastName"] = patient.Lastname;
                            row["FullName"] = patient.Fullname;
                            row["SortField"] = patient.Lastname + patient.Firstname;
                            row["FacilityName"] = patient.Facility.Name;
                            row["Address"] = patient.FullAddress;
                            row["Diagnosis"] = patient.Diagnosis;
                            row["Allergies"] = patient.Allergies;
                            row["RoomNo"] = patient.Room;
                            if (patient.Dob != null) {
                                if (patient.Dob.Value.Year > 1900)
                                    row["DOB"] = patient.Dob;
                            }
                            row["DoctorName"] = patient.DoctorFullname;
                            row["PhoneNum"] = patient.Telephone;
                            row["PatientPhoto"] = Utils.ConvertToSquareImage(patient.Photo, 500);
                            row["PharmName"] = pharmacy.Name;
                            row["PharmAddress"] = pharmacy.Address.Replace("\r", " ").Replace("\n", "");
                            row["PharmPhone"] = pharmacy.Phone;
                            patientTable.Rows.Add(row);

                            var num = 1;
                            foreach (Foil foil in patient.Foils)
                            {
                                if (foil.Status) {

                                    var items = 0;
                                    foreach (Prescription prescription in foil.Prescriptions)
                                    {
                                        if (prescription.hasExpiredOrCeased) continue;
                                        // The detailed checklist leaves out unpacked items. While
                                        // Exclude PRN is ticked, which is its designer default, it
                                        // also leaves out PRN items.
                                        if (rType == REPORT_INFO_TYPE.DETAIL_PACKING_CHECKLIST && prescription.PackType == Consts.UNPACKED) continue;
                                        if (rType == REPORT_INFO_TYPE.DETAIL_PACKING_CHECKLIST && pExcludePRNFromChecklist.Checked && prescription.PackType == Consts.PRN) continue;
                                        // items counts only prescriptions that passed the filters,
                                        // and the blank padding below is based on that count.
                                        items++;

                                        Drug drug = null;
                                        if (prescription.DrugCode != "") drug = Drug.FindByCode2(prescription.DrugCode);

                                        if (!prescription.hasExpiredOrCeased) {
                                            DataRow rowD = medProfileTable.NewRow();
                                            rowD["PatId"] = patient.Id;
                                            rowD["FoilId"] = foil.Id;
                                            rowD["RowId"] = num++;
                                            rowD["FoilName"] = foil.Label;
                                            rowD["DrugCode"] = prescription.DrugCode;
                                            rowD["DrugName"] = prescription.DrugName;
                                            rowD["AltName"] = prescription.AltName.ToZ();
                                            rowD["Marking"] = prescription.Marking;
                                            rowD["Shape"] = prescription.Shape;
                                            rowD["Colour"] = prescription.Colour;
                                            rowD["timeslot1"] = prescription.Dose1z;
                                            rowD["timeslot2"] = prescription.Dose2z;
                                            rowD["timeslot3"] = prescription.Dose3z;
                                            rowD["timeslot4"] = prescription.Dose4z;
                                            rowD["direction"] = prescription.Dir;
                                            rowD["packtype"] = prescription.zPackType;
                                            // Prescriptions whose
                                            // IsShortcourseSinemetS8WarfarinCytotoxic is true show
                                            // Separately Packed instead of their pack type.
                                            if (prescription.IsShortcourseSinemetS8WarfarinCytotoxic)
                                                rowD["packtype"] = "Separately Packed";
                                            rowD["SlotLabel1"] = foil.Heading1;
                                            rowD["SlotLabel2"] = foil.Heading2;
                                            rowD["SlotLabel3"] = foil.Heading3;
                                            rowD["SlotLabel4"] = foil.Heading4;
                                            rowD["FontColor"] = prescription.FontColor;
                                            rowD["FontBlue"] = prescription.FontBlue;
                                            rowD["FontGreen"] = prescription.FontGreen;
                                            rowD["FontRed"] = prescription.FontRed;
                                            rowD["altbrands"] = prescription.AltBrands;
                                            rowD["prescriber"] = prescription.Prescriber;
                                            rowD["Route"] = prescription.Route;
                                            if (prescription.ShortcourseStart != null)
                                                if (prescription.ShortcourseStart.Value.Year > AdminFrequency.NULL_YEAR)  // greater than NULL DATE year
                                                    rowD["StartDate"] = prescription.ShortcourseStart.Value;
                                            if (prescription.ShortcourseEnd != null)
                                                if (prescription.ShortcourseEnd.Value.Year > AdminFrequency.NULL_YEAR)  // greater than NULL DATE year
                                                    rowD["EndDate"] = prescription.ShortcourseEnd.Value;

                                            if (drug != null) {
                                                // For the two summary reports, the Don't print
                                                // indications box blanks the indications. Other
                                                // report types always get the drug's Presentation.
                                                if (rType == REPORT_INFO_TYPE.PATIENT_MED_SUMMARY ||
                                                    rType == REPORT_INFO_TYPE.PATIENT_MED_SUMMARY_BY_TYPE) {
                                                    if (pNoIndication.Checked) {
                                                        rowD["indications"] = "";
                                                    }
                                                    else {
                                                        rowD["indications"] = drug.Presentation;

                                                    }
                                                }
                                                else
                                                    rowD["indications"] = drug.Presentation;

                                                rowD["AdverseReactions"] = drug.Warning;
                                                if (drug.Image != null) {
                                                    rowD["DrugPhoto"] = Utils.ConvertToSquareImage(drug.Image, 200);
                                                    rowD["hasPhoto"] = true;
                                                }
                                            }
                                            else { rowD["hasPhoto"] = false; }

                                            medProfileTable.Rows.Add(rowD);
                                        }
                                    }

                                    // add blank rows for the blank template 
                                    if (rType == REPORT_INFO_TYPE.DOCTOR_ORDER_SHEET) {
                                        // When called with DOCTOR_ORDER_SHEET, each active foil is
                                        // padded to 12 rows. Example: 5 included prescriptions add
                                        // 7 blank rows; 12 or more add none.
                                        for (var x = items; x < 12; x++) {
                                            DataRow rowD = medProfileTable.NewRow();
                                            rowD["PatId"] = patient.Id;
                                            rowD["FoilId"] = foil.Id;
                                            rowD["RowId"] = num++;
                                            rowD["FoilName"] = foil.Label;
                                            rowD["DrugCode"] = "";
                                            rowD["DrugName"] = "";
                                            rowD["AltName"] = "";
                                            rowD["hasPhoto"] = false;
                                            medProfileTable.Rows.Add(rowD);
                                        }
                                    }
                                }
                            }

                        }
                        catch (Exception e)
                        {
                            logger.Error(e.Message);
                        }
                    }
                }
                finally
                {
                    Cursor = Cursors.Default;
                    progress.Dispose();
                }

                // Portrait comes from selectedReport, so it is true only when the Portrait item
                // itself was clicked.
                bool print_in_portrait = selectedReport.Is("pPatientsPortrait"); 

                // hideAltBrands and hideIndications are passed as last set, which may be from an
                // earlier Patients print or still null.
                fmPreview fm = new fmPreview(data, 
                    cbPrinters.Text, 
                    rType, 
                    pPrintWeek.SelectedIndex, 
                    print_in_portrait,
                    false, 
                    hideAltBrands, 
                    hideIndications);

                if (fm.IsDisposed == false)
                {
                    fm.ShowDialog();
                    fm.Dispose();
                }
            }
        }

        /// <summary>
        /// Builds the medication profile from smart foil prescriptions. Patient rows carry facility
        /// and doctor details. Medication rows are grouped as regular or PRN, with Schedule 8 items
        /// marked. Everything reaches fmPreview through a ReportConfig.
        /// </summary>
        private void doMedicationProfileCWH(REPORT_INFO_TYPE rType)
        {
            var facility = (Facility)cbFacilities.SelectedItem;
            var progress = new fmPopup("Generating reports", "Generating reports...");
            progress.Show();
            Application.DoEvents();

            var tickedPatients = new List<int>();

            foreach (ListViewItem item in pPatients.Items)
                if (item.Checked)
                {
                    var pd = item.Tag as PatientData;
                    if (!tickedPatients.Contains(pd.Id))
                        tickedPatients.Add(pd.Id);
                }

            dsMedProfile data = new dsMedProfile();

            using (new SessionScope(FlushAction.Never))
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                     
                    // ... or the first pharmacy
                    Pharmacy pharmacy = Utils.GetPharmacy();

                    // When any pharmacy records exist, the first one FindAll returns replaces the
                    // one from Utils.GetPharmacy. That one is kept only when FindAll returns null
                    // or an empty array.
                    Pharmacy[] pharmacies = Pharmacy.FindAll();
                    if (pharmacies != null && pharmacies.Length > 0)
                    {
                        pharmacy = pharmacies[0];
                    }                    

                    var patientTable = data.Tables["Patient"];
                    var medProfileTable = data.Tables["MedProfile"];

                    foreach (var patId in tickedPatients)
                    {
                        try
                        {
                            var patient = Patient.FindById(patId);

                            DataRow row = patientTable.NewRow();
                            row["PatId"] = patient.Id;
                            row["FirstName"] = patient.Firstname;
                            row["LastName"] = patient.Lastname;
                            row["FullName"] = patient.Fullname;
                            row["SortField"] = patient.Lastname + patient.Firstname;
                            row["FacilityName"] = patient.Facility.Name;
                            row["FacilityAddress"] = patient.Facility.FullAddress;
                            row["FacilityPhone"] = patient.Facility.Telephone;
                            row["FacilityFax"] = patient.Facility.Fax;
                            row["Address"] = patient.FullAddress;
                            row["Diagnosis"] = patient.Diagnosis;
                            // Allergies that are blank or whitespace only print as NO KNOWN
                            // ALLERGIES.
                            if (patient.Allergies.Trim().Length == 0)
                                row["Allergies"] = "NO KNOWN ALLERGIES";
                            else
                                row["Allergies"] = patient.Allergies;
                            row["RoomNo"] = patient.Room;
                            if (patient.Dob != null)
                            {
                                if (patient.Dob.Value.Year > 1900)
                                    row["DOB"] = patient.Dob;
                            }
                            if (patient.PhotoTakenDate.HasValue)
                                row["PhotoTakenDate"] = patient.PhotoTakenDate;
                                
                            row["Notes"] = patient.Notes;
                            row["DoctorName"] = patient.DoctorFullname;
                            // Doctor phone, mobile and address are filled only when a doctor is
                            // linked. The doctor name comes from the patient either way.
                            if (patient.Doctor != null)
                            {
                                row["DoctorPhone"] = patient.Doctor.Phone;
                                row["DoctorMobile"] = patient.Doctor.Mobile;
                                row["DoctorAddress"] = patient.Doctor.Address;
                            }
                            
                            row["PatientPhoto"] = Utils.ConvertToSquareImage(patient.Photo, 500);
                            row["PharmName"] = pharmacy.Name;
                            // Unlike doPatientId, doDoctorOrder and doPatientMedProfile, this
                            // builder keeps the pharmacy address's line breaks.
                            row["PharmAddress"] = pharmacy.Address;
                            
                            row["PharmPhone"] = pharmacy.Phone;
                            
                            patientTable.Rows.Add(row);

                            var num = 1;
                            foreach (Foil foil in patient.Foils)
                            {
                                // Only foils that are both active and smart foils contribute rows.
                                if (foil.Status && foil.IsSmartFoil) {

                                    var items = 0;
                                    foreach (Prescription prescription in foil.Prescriptions)
                                    {
                                        items++;
                                        // Prescriptions with PrintIt equal to 0 are left out along
                                        // with expired or ceased ones.
                                        if (prescription.hasExpiredOrCeased || prescription.PrintIt == 0) continue;

                                        Drug drug = null;
                                        if (prescription.DrugCode != "") drug = Drug.FindByCode2(prescription.DrugCode);

                                        if (!prescription.hasExpiredOrCeased) {
                                            DataRow rowD = medProfileTable.NewRow();
                                            rowD["PatId"] = patient.Id;
                                            rowD["FoilId"] = foil.Id;
                                            rowD["RowId"] = num++;
                                            rowD["FoilName"] = foil.Label;
                                            rowD["DrugCode"] = prescription.DrugCode;
                                            rowD["DrugName"] = prescription.DrugName;
                                            rowD["AltName"] = prescription.AltName.ToZ();
                                            rowD["Marking"] = prescription.Marking;
                                            rowD["Shape"] = prescription.Shape;
                                            rowD["Colour"] = prescription.Colour;
                                            rowD["timeslot1"] = prescription.Dose1z;
                                            rowD["timeslot2"] = prescription.Dose2z;
                                            rowD["timeslot3"] = prescription.Dose3z;
                                            rowD["timeslot4"] = prescription.Dose4z;
                                            rowD["direction"] = prescription.Dir;
                                            rowD["packtype"] = prescription.zPackType;
                                            // SortOrder starts as the pack type text and is
                                            // changed to Z for regular Schedule 8 items below.
                                            rowD["SortOrder"] = prescription.zPackType;
                                            // PRN items go under WHEN REQUIRED (PRN) and all
                                            // others under REGULAR MEDICATIONS. An S8 drug's
                                            // packtype becomes PRN Schedule 8 or Schedule 8 to
                                            // match its group.
                                            if (prescription.IsPRN) {
                                                rowD["GroupName"] = "WHEN REQUIRED (PRN)";
                                                if (prescription.IsS8Drug)
                                                    rowD["packtype"] = "PRN Schedule 8";
                                            }
                                            else {
                                                rowD["GroupName"] = "REGULAR MEDICATIONS";
                                                if (prescription.IsS8Drug) {
                                                    rowD["packtype"] = "Schedule 8";
                                                    rowD["SortOrder"] = "Z";
                                                }
                                            }
                                            rowD["SlotLabel1"] = foil.Heading1;
                                            rowD["SlotLabel2"] = foil.Heading2;
                                            rowD["SlotLabel3"] = foil.Heading3;
                                            rowD["SlotLabel4"] = foil.Heading4;
                                            rowD["FontColor"] = prescription.FontColor;
                                            rowD["FontBlue"] = prescription.FontBlue;
                                            rowD["FontGreen"] = prescription.FontGreen;
                                            rowD["FontRed"] = prescription.FontRed;
                                            rowD["altbrands"] = prescription.AltBrands;
                                            rowD["prescriber"] = prescription.Prescriber;
                                            rowD["Route"] = prescription.RouteShortDescription;
                                            rowD["s8"] = prescription.IsS8Drug;
                                            if (prescription.ShortcourseStart != null)
                                                if (prescription.ShortcourseStart.Value.Year > AdminFrequency.NULL_YEAR)  // greater than NULL DATE year
                                                    rowD["StartDate"] = prescription.ShortcourseStart.Value;
                                            if (prescription.ShortcourseEnd != null)
                                                if (prescription.ShortcourseEnd.Value.Year > AdminFrequency.NULL_YEAR)  // greater than NULL DATE year
                                                    rowD["EndDate"] = prescription.ShortcourseEnd.Value;

                                            // hasPhoto is set false first so every row carries a
                                            // value, and becomes true only when the drug has an
                                            // image.
                                            rowD["hasPhoto"] = false;

                                            if (drug != null) {
                                                rowD["indications"] = drug.Presentation;
                                                rowD["AdverseReactions"] = drug.Warning;
                                                if (drug.Image != null) {
                                                    rowD["DrugPhoto"] = Utils.ConvertToSquareImage(drug.Image, 200);
                                                    rowD["hasPhoto"] = true;
                                                }
                                            }
                                            medProfileTable.Rows.Add(rowD);
                                        }
                                    }

                                }
                            }

                        }
                        catch (Exception e)
                        {
                            logger.Error(e.Message);
                        }
                    }
                }
                finally
                {
                    Cursor = Cursors.Default;
                    progress.Dispose();
                }

                // The ReportConfig carries facility, data, printer and report type. The dose-time
                // flag is read from selectedReport.
                var config = new ReportConfig();
                config.Facility = facility;
                config.DataSource = data;
                config.PrinterName = cbPrinters.Text;
                config.ReportType = rType;
                config.PrintPatientCheckSheetByDoseTime = selectedReport.Is("pPatientCheckingSheetByDoseTime");
                
                fmPreview fm = new fmPreview(config);

                if (fm.IsDisposed == false)
                {
                    fm.ShowDialog();
                    fm.Dispose();
                }
            }

        }

        /// <summary>
        /// Delegates row building to PackingDeliveryData for the ticked ids and shows its
        /// DataSource. The empty dsMedProfile created first is replaced by that result.
        /// </summary>
        private void doPackingDelivery(REPORT_INFO_TYPE rType) {
            var progress = new fmPopup("Generating reports", "Generating reports...");
            progress.Show();
            Application.DoEvents();

            var tickedPatients = new List<int>();

            foreach (ListViewItem item in pPatients.Items)
                if (item.Checked)
                {
                    var pd = item.Tag as PatientData;
                    if (!tickedPatients.Contains(pd.Id))
                        tickedPatients.Add(pd.Id);
                }

            dsMedProfile data = new dsMedProfile();

            using (new SessionScope(FlushAction.Never))
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    var packingDeliveryData = new PackingDeliveryData(tickedPatients, rType);
                    data = packingDeliveryData.DataSource;
                }
                finally
                {
                    Cursor = Cursors.Default;
                    progress.Dispose();
                }

                // Portrait comes from selectedReport, so it is true only when the Portrait item
                // was clicked.
                bool printInPortrait = selectedReport.Is("pPackingDeliveryPortrait");
                fmPreview fm = new fmPreview(data, cbPrinters.Text, rType, pPrintWeek.SelectedIndex, printInPortrait);
                if (fm.IsDisposed == false)
                {
                    fm.ShowDialog();
                    fm.Dispose();
                }
            }
        }

        /// <summary>
        /// Delegates to PatientCheckingSheetData with the ticked ids, the dose-time flag, the print
        /// date and the no-indications option. The result and the selected facility reach fmPreview
        /// through a ReportConfig.
        /// </summary>
        private void doPatientCheckingSheet(REPORT_INFO_TYPE rType) {
            var facility = (Facility)cbFacilities.SelectedItem;
            var progress = new fmPopup("Generating reports", "Generating reports...");
            progress.Show();
            Application.DoEvents();


            var tickedPatients = new List<int>();

            foreach (ListViewItem item in pPatients.Items)
                if (item.Checked)
                {
                    var pd = item.Tag as PatientData;
                    if (!tickedPatients.Contains(pd.Id))
                        tickedPatients.Add(pd.Id);
                }

            // data stays null if building throws. The exception then leaves the method after the
            // finally block, so no preview is shown.
            dsMedProfile data = null;

            using (new SessionScope(FlushAction.Never))
            {
                // The dose-time choice is read once and used both for building the data and for
                // the report config, so the two agree.
                var printByDoseTime = selectedReport.Is("pPatientCheckingSheetByDoseTime");

                try
                {
                    Cursor = Cursors.WaitCursor;
                    var checkingSheetReportData = new PatientCheckingSheetData(tickedPatients, printByDoseTime, rType, pPrintDate.Value, pNoIndication.Checked);
                    data = checkingSheetReportData.DataSource;
                }
                finally
                {
                    Cursor = Cursors.Default;
                    progress.Dispose();
                }

                var config = new ReportConfig();
                config.Facility = facility;
                config.DataSource = data;
                config.PrinterName = cbPrinters.Text;
                config.ReportType = rType;
                config.PrintPatientCheckSheetByDoseTime = printByDoseTime;
                fmPreview fm = new fmPreview(config);

                if (fm.IsDisposed == false)
                {
                    fm.ShowDialog();
                    fm.Dispose();
                }
            }
        }

        /// <summary>
        /// Builds the packing dispensed log: one Prescription row per listed prescription of each
        /// ticked patient, with patient, carer and foil details. Unless the blank chart is chosen,
        /// dispensing details are added, and the Lots database overrides them when linked. There is
        /// no progress popup and no per-patient error handling, so an exception for one patient
        /// ends the whole report.
        /// </summary>
        private void doPackingDispensedReport() {
            var tickedPatients = new List<int>();

            foreach (ListViewItem item in pPatients.Items)
                if (item.Checked)
                {
                    var pd = item.Tag as PatientData;
                    if (!tickedPatients.Contains(pd.Id))
                        tickedPatients.Add(pd.Id);
                }

            dsPackingDispensed data = new dsPackingDispensed();
            DataTable prescriptionTable = data.Tables["Prescription"];

            using (new SessionScope(FlushAction.Never))
            {
                // The Jet OLEDB string points at lots.mdb in the configured folder. When
                // LotsUseSQL is set, the configured SQL OLE DB string is used instead.
                string LotsDBPath = fmPPP.userSettings.LotsDataBaseFolder + "\\lots.mdb";
                string connStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + LotsDBPath;

                if (fmPPP.userSettings.LotsUseSQL)
                {
                    connStr = fmPPP.userSettings.LotsSQLConnectionStringOleDB;
                }
                OleDbConnection accessCon = null;

                // The connection is opened only for sites linked to Lots, and before the try
                // block. If Open throws, the exception leaves the method before the wait cursor is
                // set.
                if (fmPPP.userSettings.IsLinkedToLots)
                {
                    accessCon = new OleDbConnection(connStr);
                    accessCon.Open();
                }
            
                try
                {
                    Cursor = Cursors.WaitCursor;
                    foreach (var patId in tickedPatients)
                    {
                        var patient = Patient.FindById(patId);

                        PatientLotsScripts plot = null;
                        if (fmPPP.userSettings.IsLinkedToLots && accessCon != null)
                        {
                            // PatientLotsScripts is built per patient from the open connection and
                            // the patient's FredPatientId.
                            plot = new PatientLotsScripts(accessCon, patient.FredPatientId);
                        }

                        foreach (Foil foil in patient.Foils) {
                            foreach (Prescription prescription in foil.Prescriptions) {
                                // For ForBelveNix or ForCybeLix sites, unpacked prescriptions are
                                // left out of the packing log. For other sites, every prescription
                                // that has not expired or ceased is listed.
                                if (!prescription.hasExpiredOrCeased &&
                                    !(
                                        (fmPPP.userSettings.ForBelveNix || fmPPP.userSettings.ForCybeLix) &&
                                        prescription.PackType == Consts.UNPACKED)) {
                                    DataRow row22Prescr = prescriptionTable.NewRow();
                                    row22Prescr["PatId"] = patient.Id;
                                    row22Prescr["FirstName"] = patient.Firstname;
                                    row22Prescr["LastName"] = patient.Lastname;
                                    row22Prescr["Allergies"] = patient.Allergies;
                                    row22Prescr["DoctorName"] = patient.DoctorFullname;
                                    row22Prescr["DoctorPhone"] = patient.DoctorPhone;
                                    row22Prescr["Address"] = patient.Address;
                                    row22Prescr["FacilityName"] = patient.Facility.Name;

                                    row22Prescr["DrugName"] = prescription.DrugName;
                                    row22Prescr["Direction"] = prescription.Dir;
                                    row22Prescr["PackingInstructions"] = prescription.PackingDays;
                                    row22Prescr["AltName"] = prescription.AltName.ToZ();

                                    row22Prescr["CarerName"] = patient.CarerName;
                                    row22Prescr["CarerPhone"] = patient.CarerPhone;

                                    // The blank chart keeps the patient, drug and foil columns but
                                    // leaves the dispensing columns empty.
                                    if (selectedReport.IsNot("pPrintBlankPackingDispensed")) {
                                        if (prescription.DateDispensed != null)
                                            row22Prescr["DateDisp"] = prescription.DateDispensed;
                                        row22Prescr["ScriptNum"] = prescription.ScriptNum;
                                        row22Prescr["QtyDisp"] = prescription.QtyDispensed;
                                        row22Prescr["BatchNum"] = prescription.BatchNum;

                                        // Expiry is shown only when both dates exist and fall on
                                        // different calendar days; the time of day is ignored.
                                        // Example: dispensed and expiring on the same day leaves
                                        // the expiry blank.
                                        if (prescription.DateExpiry != null &&
                                            prescription.DateDispensed != null &&
                                            !(prescription.DateDispensed.Value.Year ==
                                              prescription.DateExpiry.Value.Year &&
                                              prescription.DateDispensed.Value.Month ==
                                              prescription.DateExpiry.Value.Month &&
                                              prescription.DateDispensed.Value.Day ==
                                              prescription.DateExpiry.Value.Day))
                                            row22Prescr["DateExpiry"] = prescription.DateExpiry;


                                        // When Lots has a last script for the drug code, its
                                        // dispensed date, script number, quantity and expiry
                                        // replace the local values. The batch number stays local.
                                        if (plot != null) {
                                            var drug = plot.FindLastScript(prescription.DrugCode);
                                            if (drug != null) {
                                                row22Prescr["DateDisp"] = drug.DateDispensed;
                                                row22Prescr["ScriptNum"] = drug.ScriptNumber;
                                                row22Prescr["QtyDisp"] = drug.Quantity;
                                                row22Prescr["DateExpiry"] = drug.ExpiryDate;
                                            }
                                        }
                                    }

                                    row22Prescr["FoilLabel"] = foil.Label;

                                    prescriptionTable.Rows.Add(row22Prescr);
                                }
                            }
                        }

                    }

                }
                finally
                {
                    Cursor = Cursors.Default;
                    // The connection is disposed even when row building throws.
                    if (accessCon != null) accessCon.Dispose();
                }

                // This fmPreview overload takes only the DataSet and the printer name.
                fmPreview fm = new fmPreview(data, cbPrinters.Text);
                if (fm.IsDisposed == false)
                {
                    fm.ShowDialog();
                    fm.Dispose();
                }
            }

        }

        /// <summary>
        /// Print callback for the page-drawn reports. It draws pages[pageNum] with the shared
        /// layout, then tells the printing system whether another page follows.
        /// </summary>
        private void pd_PrintPage(object sender, PrintPageEventArgs ev) {
            // Sets millimetres as the unit for the drawing page.Print does with points and shapes.
            ev.Graphics.PageUnit = GraphicsUnit.Millimeter;

            Rectangle m = ev.MarginBounds;
            var x = m.Left;
            var y = m.Top;

            // Guard for an empty or exhausted list: it ends the job with a blank page and resets
            // the counter.
            if (pageNum > pages.Count - 1) {
                pageNum = 0;
                ev.HasMorePages = false;
                return;
            }

            ReportInfoPage page = pages[pageNum];
            page.Print(ev.Graphics, points, shapes);
            pageNum++;

            // Example: with 3 pages, the first two calls leave HasMorePages true. The third raises
            // pageNum to 3, which resets it to 0 and ends the job, ready for a reprint.
            if (pageNum >= pages.Count) {
                pageNum = 0;
                ev.HasMorePages = false;
                return;
            }
            ev.HasMorePages = true;
        }

        private void bnProperties_Click(object sender, EventArgs e)
        {
            // Does nothing until a printer is selected in the combo. The dialog then edits
            // _settings, and its copies and collation are copied into the Copies box.
            if (cbPrinters.SelectedIndex == -1) return;
            try
            {
                OpenPrinterPropertiesDialog(_settings);
                nmCopy.Value = _settings.Copies;
                ckCollated.Checked = _settings.Collate;
            }
            catch(Exception ex)
            {
                // Errors from the device-mode calls are written to the console and reported as
                // incorrect printer settings.
                Console.WriteLine(ex.Message);
                MessageBox.Show("Printer settings are incorrect.", "ERROR",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Empty handler for print date changes; the date is read directly where it is needed.
        /// </summary>
        private void pPrintDate_ValueChanged(object sender, EventArgs e) {

        }

        /// <summary>
        /// Moves the command panel up by the bar value inside its container. Example: a value of
        /// 120 puts the panel's top at -120. Dragging reaches at most Maximum minus LargeChange
        /// plus 1.
        /// </summary>
        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e) {
            pnCommand.Location = new Point(pnCommand.Location.X, vScrollBar1.Value * -1);
        }

        /// <summary>
        /// Empty handler; the include-all choice is read through selectedReport when printing.
        /// </summary>
        private void pIncludeAllActivePatients_CheckedChanged(object sender, EventArgs e) {

        }

        /// <summary>
        /// Shows one given patient. It selects the patient's facility in the combo without
        /// rebuilding the list, then appends that patient as a ticked item when PatientData is
        /// found.
        /// </summary>
        internal void PopPatient(Patient patient)
        {
            _popPatient = false;

            // IndexOf relies on Facility equality to find the combo item. It returns -1 when none
            // matches, which leaves no facility selected.
            var i = cbFacilities.Items.IndexOf(patient.Facility);
            cbFacilities.SelectedIndex = i;

            var pd = Patient.FindPatientData(patient.Id);
            if (pd != null)
            {
                var item = new ListViewItem();
                item.Text = patient.Firstname;
                item.SubItems.Add(patient.Lastname);
                item.Tag = pd;
                // Items already in the list are kept; the new item is appended and then ticked.
                pPatients.Items.Add(item);
                item.Checked = true;
            }
            // Restoring the flag makes later facility, filter or week changes rebuild the list
            // again.
            _popPatient = true;
        }

        /// <summary>
        /// Stores the clicked item's Name, which bnPrint_Click and the builders read as the chosen
        /// report.
        /// </summary>
        private void xpReports_ItemClick(object sender, Syncfusion.Windows.Forms.Tools.XPTaskBarItemClickArgs e) {
            selectedReport.Name = e.XPTaskBarItem.Name;
        }
    }
}
