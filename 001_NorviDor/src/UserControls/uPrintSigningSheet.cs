/*
 * Builds and previews medication signing sheets, doctor order charts and related reports for the
 * active foils a user checks in a facility patient list. The constructor fills the printer list,
 * restores the saved signing-sheet printer settings, applies permissions to the task bar of report
 * items and loads the facilities. Picking a facility or print week lists each patient's active
 * foils, with the foil stored as the row's tag. Clicking a task bar item only records its name;
 * Print maps that name to a REPORT_INFO_TYPE and a builder, which opens an ActiveRecord session
 * that never flushes, fills a new dsMedProfile from the checked foils and shows it in fmPreview. A
 * few items instead open a PDF from the StaticFiles folder beside the executable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Castle.ActiveRecord;
using NLog;
using Syncfusion.Windows.Forms.Tools;
using NorviDor.Printer;
using NorviDor.Objs;
using NorviDor.Models;
using NorviDor.Forms;

namespace NorviDor.UserControls
{
    /// <summary>
    /// A user control with a printer banner at the top, a checkable list of patient foils in the
    /// middle and a scrollable command column on the right holding the report task bar, copies,
    /// start date and Print button. One PrinterSettings object in _settings is edited by the
    /// printer combo, the copies box, the collate box and the driver properties dialog, while the
    /// builders only pass the printer name from cbPrinters to fmPreview. Report choice and printing
    /// are two separate steps: an item click sets selectedReport, and bnPrint_Click reads it.
    /// </summary>
    public class uPrintSigningSheet : UserControl
    {
        /// <summary>
        /// NLog logger; the report builders write the message of each failing foil or prescription
        /// here and then move on to the next one.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Settings edited by the printer combo, copies and collate controls and the driver dialog.
        /// The constructor sets it through LoadPrinterSettings, and cbPrinters_SelectedIndexChanged
        /// replaces it as a whole whenever another printer is picked.
        /// </summary>
        private PrinterSettings _settings;
        /// <summary>
        /// Comparer installed as the list view's ListViewItemSorter; pPatients_ColumnClick changes
        /// its column and order and then asks the list to sort again.
        /// </summary>
        private ListViewColumnSorter lvwColumnSorter;
        /// <summary>
        /// While false, cbFacilities_SelectedIndexChanged returns at once. popPatient clears it so
        /// it can select a facility without that handler emptying and refilling the list it is
        /// building, and sets it back when done.
        /// </summary>
        private bool _popPatient = true;
        /// <summary>
        /// Holds the name of the last task bar item clicked in any of the three boxes;
        /// bnPrint_Click and several builders check this name to choose the report type and its
        /// variants.
        /// </summary>
        private SelectedReport selectedReport = new SelectedReport();

        private System.ComponentModel.IContainer components;
        private Panel pnBanner;
        private Label label1;
        private ComboBox cbPrinters;
        private Button bnProperties;
        private Panel pnCommand;
        private CheckBox pPreview;
        private Button bnPrint;
        private DateTimePicker pPrintDate;
        private Label lbStartDate;
        private GroupBox gCopies;
        private NumericUpDown copiesnumericUpDown;
        private Label label4;
        private CheckBox collatedcheckBox;
        private Panel pnList;
        private GroupBox groupBox1;
        private Panel panel5;
        private ListView pPatients;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private Panel panel4;
        private Label label14;
        private ComboBox cbFacilities;
        private ComboBox pPrintWeek;
        private CheckBox ckSelectAll;
        private Label label2;
        private PrintPreviewDialog printPreviewDialog1;
        private PrintDocument printDocument1;
        private Label label7;
        private NorviDor.Reports.CurrentWeek currentWeek1;
        private CheckBox ckSkipDates;
        private ColumnHeader Room;
        private Panel pnCommandContainer;
        private Panel pnScroll;
        private VScrollBar vScrollBar1;
        private XPTaskBar xpSigningSheets;
        private XPTaskBarBox xpStandard;
        private XPTaskBarBox xpCWH;
        private XPTaskBarBox xpCybeLix;
        private Panel panel1;

        /// <summary>
        /// Win32 DocumentProperties from the print spooler, bound to its wide-character entry point
        /// so the printer name is marshalled as a UTF-16 string. OpenPrinterPropertiesDialog calls
        /// it twice, first for the buffer size and then to show the driver's own settings dialog.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "DocumentPropertiesW", ExactSpelling = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        private static extern int DocumentProperties(IntPtr hwnd, IntPtr hPrinter, [MarshalAs(UnmanagedType.LPWStr)] string pDeviceName, IntPtr pDevModeOutput, ref IntPtr pDevModeInput, int fMode);

        /// <summary>
        /// Locks the global memory block behind a DEVMODE handle and returns a pointer to its
        /// contents, which DocumentProperties reads as the input settings.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GlobalLock")]
        private static extern IntPtr GlobalLock(IntPtr hMem);

        /// <summary>
        /// Releases the lock taken by GlobalLock once the driver has finished reading the input
        /// settings.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GlobalUnlock")]
        private static extern bool GlobalUnlock(IntPtr hMem);

        /// <summary>
        /// Frees the DEVMODE handle returned by PrinterSettings.GetHdevmode; that handle belongs to
        /// the caller, so OpenPrinterPropertiesDialog releases it after use.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GlobalFree")]
        private static extern bool GlobalFree(IntPtr hMem);

        // Constructor
        public uPrintSigningSheet()
        {
            // Every control used below, from the list view to the task bar and scroll bar, is
            // created here, so nothing else in the constructor may run before it.
            InitializeComponent();  // essential

            // The sorter is installed before any rows exist, so every later insert and column
            // click goes through it.
            lvwColumnSorter = new ListViewColumnSorter();
            pPatients.ListViewItemSorter = lvwColumnSorter;

            // Printers are listed before the saved settings are loaded, because
            // LoadPrinterSettings selects the saved printer by setting the combo's text, which can
            // only match an item that is already in the list.
            loadPrinters();
            LoadPrinterSettings();

            // Builds a permission object from two user setting flags and applies it to the report
            // task bar; setupUI runs afterwards and may take one more item out of xpCWH.
            PermissionControl.Permission permission = new PermissionControl.Permission(this, fmPPP.userSettings.ForBelveNix, fmPPP.userSettings.ForCybeLix);
            permission.ApplyPermissions(xpSigningSheets);

            setupUI();
            // Selecting the first week fires cbFacilities_SelectedIndexChanged, which both combos
            // share; no facilities are loaded yet, so the handler sees index -1 and returns
            // without listing anything.
            pPrintWeek.SelectedIndex = 0;
            // Loads the facilities and leaves the foil list empty until the user picks one.
            init();
            // The scroll range equals the command panel's height in pixels, 630 as laid out, so
            // the largest value moves the panel that far up; see vScrollBar1_Scroll.
            vScrollBar1.Maximum = pnCommand.Height;
        }

        /// <summary>
        /// Removes the smart foil signing sheet when smart foils are switched off
        /// </summary>
        private void setupUI()
        {
            // The loop stops right after the removal, so it does not go on enumerating a
            // collection it has just changed; only the first xpCWH item with that name is removed,
            // and the similarly named item in xpCybeLix is left in place.
            if (fmPPP.userSettings.TurnOffSmartFoil)
            {
                foreach (XPTaskBarItem item in xpCWH.Items)
                {
                    if (item.Name == "wpPackedSigningSheetSF")
                    {
                        xpCWH.Items.Remove(item);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Public so the host can reset the control: reloads the facility combo, empties the foil
        /// list and unticks Select All. Clearing the facility items drops the selection, so the
        /// list stays empty until a facility is picked again.
        /// </summary>
        public void init()
        {
            loadData();
            pPatients.Items.Clear();
            ckSelectAll.Checked = false;
        }

        private void loadPrinters()
        {
            // Cleared first so repeated calls do not duplicate entries.
            cbPrinters.Items.Clear();
            try
            {
                // Enumerating the installed printers sits inside the try; any exception turns into
                // a warning and leaves the combo with whatever names were added before it.
                foreach (string printer in PrinterSettings.InstalledPrinters)
                {
                    cbPrinters.Items.Add(printer);
                }
            }
            catch
            {
                MessageBox.Show("Please check if any printer installed in this PC", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Lists every facility returned by Facility.FindAll. The combo is sorted, so item
        /// positions follow each facility's display text rather than the order returned, and
        /// popPatient finds a facility by IndexOf instead of by position.
        /// </summary>
        private void loadData()
        {
            cbFacilities.Items.Clear();
            Facility[] facilities = Facility.FindAll();
            foreach (Facility facility in facilities)
            {
                cbFacilities.Items.Add(facility);
            }
        }

        private void LoadPrinterSettings()
        {
            PrinterSettings loaded = PrinterSettingsObj.LoadPrinterSettings(PrintFormatType.SIGNINGSHEET);
            // The text is set before _settings is assigned on purpose: matching the text can
            // select a combo item and raise cbPrinters_SelectedIndexChanged, which replaces
            // _settings with fresh settings, and the assignment afterwards puts the loaded ones
            // back.
            cbPrinters.Text = loaded.PrinterName;
            _settings = loaded;
        }

        private void bnProperties_Click(object sender, EventArgs e)
        {
            // Without a selected printer there is no driver dialog to open, so the click does
            // nothing.
            if (cbPrinters.SelectedIndex == -1)
            {
                return;
            }

            try
            {
                // After the driver dialog, its copies and collate choices are copied back to the
                // controls; their change handlers then write the same values into _settings again.
                OpenPrinterPropertiesDialog(_settings);
                copiesnumericUpDown.Value = _settings.Copies;
                collatedcheckBox.Checked = _settings.Collate;
            }
            catch (Exception ex)
            {
                // Any failure in the native calls or in applying the values ends in this message,
                // and the settings keep whatever state they reached.
                Console.WriteLine(ex.Message);
                MessageBox.Show("Printer settings are incorrect.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Lists the active foils of every patient of the selected facility
        /// </summary>
        private void cbFacilities_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shared by the facility and print week combos. It returns when no facility is chosen
            // or while popPatient is filling the list itself.
            if (cbFacilities.SelectedIndex == -1 || !_popPatient)
            {
                return;
            }

            // The list is rebuilt from scratch on each change, so checks made earlier are lost.
            pPatients.Items.Clear();
            Facility facility = cbFacilities.SelectedItem as Facility;

            // The session stays open while patients and their foil collections are read and is
            // never flushed, so nothing touched during the listing is written back.
            using (new SessionScope(FlushAction.Never))
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    // The facility is reloaded by id inside the session rather than using the
                    // object loadData put in the combo.
                    facility = Facility.FindById(facility.Id);
                    // The user setting is stored as text, so only the exact string True turns on
                    // ordering by room.
                    bool byRoom = fmPPP.userSettings.Get(Consts.LIST_PATIENT_BY_ROOM) == "True";
                    PatientData[] patients = Patient.FindFacilityPatientData(facility.Id, byRoom);
                    if (byRoom)
                    {
                        // Only the room ordering sorts here, through PatientData's own comparison;
                        // otherwise the order returned by FindFacilityPatientData is kept.
                        Array.Sort<PatientData>(patients);
                    }

                    foreach (PatientData patientData in patients)
                    {
                        // Each patient is loaded in full to reach its foils; one row is added per
                        // foil whose Status is set, so a patient with three active foils appears
                        // on three rows.
                        Patient patient = Patient.FindById(patientData.Id);
                        foreach (Foil foil in patient.Foils)
                        {
                            if (foil.Status)
                            {
                                ListViewItem item = new ListViewItem();
                                item.Text = patientData.FirstName;
                                item.SubItems.Add(patientData.LastName);
                                item.SubItems.Add(foil.Label);
                                item.SubItems.Add(patientData.Room);
                                // The foil stored in the tag is what the print builders read back
                                // from checked rows.
                                item.Tag = foil;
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
        }

        /// <summary>
        /// Shows the driver's own properties dialog for the given printer
        /// </summary>
        private void OpenPrinterPropertiesDialog(PrinterSettings printerSettings)
        {
            // GetHdevmode returns a global memory copy of the printer settings merged with the
            // default page settings, which this method must free.
            IntPtr hDevMode = printerSettings.GetHdevmode(printerSettings.DefaultPageSettings);
            IntPtr pDevMode = GlobalLock(hDevMode);
            // With a mode of zero DocumentProperties only reports how many bytes the driver's
            // settings block needs; that count sizes the unmanaged output buffer.
            int sizeNeeded = DocumentProperties(this.Handle, IntPtr.Zero, printerSettings.PrinterName, pDevMode, ref pDevMode, 0);
            IntPtr devModeData = Marshal.AllocHGlobal(sizeNeeded);
            // The second call shows the driver's dialog with this control as owner, reading the
            // locked input settings and writing the user's result into devModeData.
            int result = DocumentProperties(this.Handle, IntPtr.Zero, printerSettings.PrinterName, devModeData, ref pDevMode, 14);
            GlobalUnlock(hDevMode);
            // A result of 1 is the OK answer from the prompted dialog; only then are the printer
            // and its default page settings both replaced, so a cancelled dialog leaves the
            // settings as they were.
            if (result == 1)
            {
                printerSettings.SetHdevmode(devModeData);
                printerSettings.DefaultPageSettings.SetHdevmode(devModeData);
            }
            // The global handle and the unmanaged output buffer are both released before
            // returning, whichever way the dialog ended.
            GlobalFree(hDevMode);
            Marshal.FreeHGlobal(devModeData);
        }

        private void ckSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Sets every listed row's check to match Select All, including rows added by
            // popPatient.
            foreach (ListViewItem item in pPatients.Items)
            {
                item.Checked = ckSelectAll.Checked;
            }
        }

        /// <summary>
        /// Prints the report that was picked in the task bar
        /// </summary>
        private void bnPrint_Click(object sender, EventArgs e)
        {
            // The PDF items are handled before the printer check, so they open even with no
            // printer chosen. The file is opened by the program the shell associates with it, and
            // a missing file is skipped without a message.
            if (selectedReport.Or("wpPhoneOrder", "wpPhoneOrder_DA"))
            {
                string phoneOrderFile = string.Format("{0}\\StaticFiles\\Phone-NurseOrders-Stat.pdf", Application.StartupPath);
                if (File.Exists(phoneOrderFile))
                {
                    Process.Start(phoneOrderFile);
                }
                return;
            }

            if (selectedReport.Or("wpInterimSigningSheet", "wpInterimSigningSheet_DA"))
            {
                string interimFile = string.Format("{0}\\StaticFiles\\Short-Course-Interim-Signing-Sheet.pdf", Application.StartupPath);
                if (File.Exists(interimFile))
                {
                    Process.Start(interimFile);
                }
                return;
            }

            // Every builder below passes cbPrinters.Text to fmPreview, so an empty printer name
            // stops here.
            if (cbPrinters.Text.Length == 0)
            {
                MessageBox.Show("A printer must be selected!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // FACILITY is only a starting value; each branch below sets its own type before
            // calling a builder.
            REPORT_INFO_TYPE reportType = REPORT_INFO_TYPE.FACILITY;

            // Branches are tried in order and each returns after its builder, so the first match
            // wins. Items of the three task bar boxes map onto five builders: doDoctorOrder,
            // doPatientMedProfile with one row per prescription, doPatientMedProfileByTime with
            // rows per dose time, doRecordOfPrescribedMed and doInterimSigningSheet.
            if (selectedReport.Is("wpDoctorOrder_CW"))
            {
                reportType = REPORT_INFO_TYPE.PATIENT_MED_CHART_DOCTOR_ORDERS;
                doDoctorOrder(reportType);
                return;
            }
            // Warfarin and short course items from two boxes share one report type each with the
            // standard box's xdWarfarin and xdShortcourse, which reach the same builder further
            // down.
            if (selectedReport.Or("wpWarfarinSigningSheet_CW", "wpWarfarinSigningSheet_DA"))
            {
                reportType = REPORT_INFO_TYPE.WARFARIN_SIGNING;
                doPatientMedProfileByTime(reportType);
                return;
            }
            if (selectedReport.Or("wpShortcourseSigningSheet_CW", "wpShortcourseSigningSheet_DA"))
            {
                reportType = REPORT_INFO_TYPE.SHORTCOURSE_SIGNING;
                doPatientMedProfileByTime(reportType);
                return;
            }
            // PRN goes to doPatientMedProfile, which for this type keeps only PRN prescriptions
            // that are flagged to print.
            if (selectedReport.Or("wpPRNSigningSheet_CW", "wpPRNSigningSheet_DA"))
            {
                reportType = REPORT_INFO_TYPE.PRN_SIGNING_HIGHCARE;
                doPatientMedProfile(reportType);
                return;
            }
            if (selectedReport.Is("wpPackedRegularSigningSheet_CW"))
            {
                reportType = REPORT_INFO_TYPE.PACKED_REGULAR_SIGNING_SHEET;
                doPatientMedProfileByTime(reportType);
                return;
            }
            if (selectedReport.Or("wpUnpackedRegularSigningSheet_CW", "wpUnpackedRegularSigningSheet_DA"))
            {
                reportType = REPORT_INFO_TYPE.UNPACKED_REGULAR_SIGNING_SHEET;
                doPatientMedProfileByTime(reportType);
                return;
            }
            // Only for the smart foil sheet does doPatientMedProfileByTime drop checked foils that
            // are not smart foils.
            if (selectedReport.Or("wpPackedSigningSheetSF", "wpPackedSigningSheetSF_DA"))
            {
                reportType = REPORT_INFO_TYPE.PACKED_SIGNING_SHEET_SF;
                doPatientMedProfileByTime(reportType);
                return;
            }
            if (selectedReport.Is("xdPackHC"))
            {
                reportType = REPORT_INFO_TYPE.PACKED_SIGNING_HIGHCARE;
                doPatientMedProfile(reportType);
                return;
            }
            // The blank doctor order chart shares the report type with the filled one;
            // doDoctorOrder tells them apart by checking the item name again.
            if (selectedReport.Or("xpDoctorOrders", "xpBlankDoctorOrder"))
            {
                reportType = REPORT_INFO_TYPE.PATIENT_MED_CHART_DOCTOR_ORDERS;
                doDoctorOrder(reportType);
                return;
            }
            if (selectedReport.Is("xpRecordOfPrescribedMeds"))
            {
                reportType = REPORT_INFO_TYPE.PRESCRIBED_MEDS_ADMIN_RECORD;
                doRecordOfPrescribedMed(reportType);
                return;
            }
            if (selectedReport.Is("xpTwoHourlySigningSheet"))
            {
                reportType = REPORT_INFO_TYPE.TWO_HOURLY_SIGNING_SHEET;
                doPatientMedProfile(reportType);
                return;
            }
            if (selectedReport.Is("xdShortcourse"))
            {
                reportType = REPORT_INFO_TYPE.SHORTCOURSE_SIGNING;
                doPatientMedProfileByTime(reportType);
                return;
            }
            if (selectedReport.Is("xdSinemet"))
            {
                reportType = REPORT_INFO_TYPE.SINEMET_SIGNING;
                doPatientMedProfileByTime(reportType);
                return;
            }
            if (selectedReport.Is("xdWarfarin"))
            {
                reportType = REPORT_INFO_TYPE.WARFARIN_SIGNING;
                doPatientMedProfileByTime(reportType);
                return;
            }
            if (selectedReport.Is("xdInsulin"))
            {
                reportType = REPORT_INFO_TYPE.INSULIN_SIGNING;
                doPatientMedProfileByTime(reportType);
                return;
            }
            if (selectedReport.Is("xdInsulin2"))
            {
                reportType = REPORT_INFO_TYPE.INSULIN_TYPE_2_SIGNING;
                doPatientMedProfileByTime(reportType);
                return;
            }
            // Several items share one builder and the nested checks pick the type: xdPackLC gives
            // PACKED_SIGNING_LOWCARE, either mixed chart gives PACKED_MIXED_SIGNING. For
            // xpMixedMedChartBlank the builder later emits blank rows because it checks that same
            // item name.
            if (selectedReport.Or("xdPackLC", "xpMixedMedChart", "xpPackedRegularSigningSheet") || selectedReport.Is("xpMixedMedChartBlank"))
            {
                if (selectedReport.Is("xdPackLC"))
                {
                    reportType = REPORT_INFO_TYPE.PACKED_SIGNING_LOWCARE;
                }
                if (selectedReport.Or("xpMixedMedChart", "xpMixedMedChartBlank"))
                {
                    reportType = REPORT_INFO_TYPE.PACKED_MIXED_SIGNING;
                }
                if (selectedReport.Is("xpPackedRegularSigningSheet"))
                {
                    reportType = REPORT_INFO_TYPE.PACKED_REGULAR_SIGNING_SHEET;
                }
                doPatientMedProfileByTime(reportType);
                return;
            }
            // The low care unpacked sheet and the unpacked medication chart share the time-based
            // builder with different types.
            if (selectedReport.Or("xdUnpackLC", "xpMixedMedChartUnpacked"))
            {
                if (selectedReport.Is("xdUnpackLC"))
                {
                    reportType = REPORT_INFO_TYPE.UNPACKED_SIGNING_LOWCARE;
                }
                if (selectedReport.Is("xpMixedMedChartUnpacked"))
                {
                    reportType = REPORT_INFO_TYPE.UNPACKED_MIXED_SIGNING;
                }
                doPatientMedProfileByTime(reportType);
                return;
            }
            if (selectedReport.Is("xdUnpackHC"))
            {
                reportType = REPORT_INFO_TYPE.UNPACKED_SIGNING_HIGHCARE;
                doPatientMedProfile(reportType);
                return;
            }
            if (selectedReport.Is("xdPRN"))
            {
                reportType = REPORT_INFO_TYPE.PRN_SIGNING_HIGHCARE;
                doPatientMedProfile(reportType);
                return;
            }
            // All three MRS variants use MRS_SHEET; doPatientMedProfile reads the item name again
            // to choose which pack type moves into the note and to set the landscape and
            // unpacked-only flags for the preview.
            if (selectedReport.Or("xdMRS", "xmrsUnpack", "xpLandscape"))
            {
                reportType = REPORT_INFO_TYPE.MRS_SHEET;
                doPatientMedProfile(reportType);
                return;
            }
            if (selectedReport.Is("xdMRS2"))
            {
                reportType = REPORT_INFO_TYPE.MRS_MULTI_PATIENT;
                doPatientMedProfile(reportType);
                return;
            }
            if (selectedReport.Is("xpPackedRegularSigningSheet") || selectedReport.Is("xpUnpackedRegularSigningSheet"))
            {
                if (selectedReport.Is("xpPackedRegularSigningSheet"))
                {
                    reportType = REPORT_INFO_TYPE.PACKED_REGULAR_SIGNING_SHEET;
                }
                else if (selectedReport.Is("xpUnpackedRegularSigningSheet"))
                {
                    reportType = REPORT_INFO_TYPE.UNPACKED_REGULAR_SIGNING_SHEET;
                }
                doPatientMedProfileByTime(reportType);
                return;
            }
            // The blank interim chart opens a fixed PDF and returns; the other interim item goes
            // to doInterimSigningSheet, which asks for the drugs first.
            if (selectedReport.Or("xpInterimSigningSheetRadioButton", "xpBlankInterimSigningSheetCheckBox"))
            {
                if (selectedReport.Is("xpBlankInterimSigningSheetCheckBox"))
                {
                    string filename = string.Format("{0}\\StaticFiles\\Blank Interim Signing Sheet.pdf", Application.StartupPath);
                    if (File.Exists(filename))
                    {
                        Process.Start(filename);
                    }
                    return;
                }
                doInterimSigningSheet();
            }
        }

        /// <summary>
        /// Builds the doctor order chart (or a blank one) for the checked foils
        /// </summary>
        private void doDoctorOrder(REPORT_INFO_TYPE rType)
        {
            // The popup is shown and DoEvents lets it paint before the long build blocks the UI
            // thread; the finally block disposes it.
            fmPopup popup = new fmPopup("Generating reports", "Generating reports...");
            popup.Show();
            Application.DoEvents();

            // Foil ids come from the rows of pPatients through GetFoilsUsed.
            List<int> foilIds = SigningSheetPrinter.GetFoilsUsed(pPatients);
            dsMedProfile ds = new dsMedProfile();
            List<int> patientIds = new List<int>();

            // Entities are read inside one never-flushing session so lazy collections such as
            // patient.Foils and Prescriptions can load, and no change is written back.
            using (new SessionScope(FlushAction.Never))
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    DataTable patientTable = ds.Tables["Patient"];
                    DataTable medTable = ds.Tables["MedProfile"];

                    foreach (int foilId in foilIds)
                    {
                        try
                        {
                            Foil foil = Foil.FindById(foilId);
                            if (foil == null)
                            {
                                return;
                            }

                            Patient patient = foil.Patient;
                            // For the filled chart a patient is written once, however many of
                            // their foils are checked, because the inner loop walks all of that
                            // patient's foils. The blank chart skips this check, so each checked
                            // foil adds another patient section.
                            if (!selectedReport.Is("xpBlankDoctorOrder") && patientIds.Contains(patient.Id))
                            {
                                continue;
                            }
                            patientIds.Add(patient.Id);
                            DataRow patientRow = patientTable.NewRow();
                            patientRow["PatId"] = patient.Id;
                            patientRow["FirstName"] = patient.Firstname;
                            patientRow["LastName"] = patient.Lastname;
                            patientRow["FullName"] = patient.Fullname;
                            // SortField joins last and first name with no separator in between.
                            patientRow["SortField"] = patient.Lastname + patient.Firstname;
                            patientRow["FacilityName"] = patient.Facility.Name;
                            patientRow["Address"] = patient.FullAddress;
                            patientRow["Allergies"] = patient.Allergies;
                            patientRow["RoomNo"] = patient.Room;
                            patientRow["MedicareNum"] = patient.MedicareNum;
                            // Dates of birth in 1900 or earlier are left as DBNull and do not
                            // print.
                            if (patient.Dob.HasValue && patient.Dob.Value.Year > 1900)
                            {
                                patientRow["DOB"] = patient.Dob.Value;
                            }
                            patientRow["DoctorName"] = patient.DoctorFullname;
                            patientRow["PhoneNum"] = patient.Telephone;
                            // Patient photos are squared at a size of 500 by ConvertToSquareImage,
                            // drug photos further down at 200.
                            patientRow["PatientPhoto"] = Utils.ConvertToSquareImage(patient.Photo, 500);
                            patientRow["PharmName"] = fmPPP.userSettings.PharmacyName;
                            // Line breaks are flattened: carriage returns become spaces and line
                            // feeds disappear, so a CR LF pair between two address lines leaves a
                            // single space.
                            patientRow["PharmAddress"] = fmPPP.userSettings.PharmacyAddress.Replace("\r", " ").Replace("\n", "");
                            patientRow["PharmPhone"] = fmPPP.userSettings.PharmacyPhone;
                            patientRow["Diagnosis"] = patient.Diagnosis;
                            // Any gender code other than M or F, null included, prints as Unknown.
                            if (patient.Gender == "M")
                            {
                                patientRow["Gender"] = "Male";
                            }
                            else if (patient.Gender == "F")
                            {
                                patientRow["Gender"] = "Female";
                            }
                            else
                            {
                                patientRow["Gender"] = "Unknown";
                            }
                            patientTable.Rows.Add(patientRow);

                            // rowId restarts at 1 for each patient and numbers prescription rows
                            // and blank rows in one run.
                            int rowId = 1;
                            int prescriptionCount = 0;

                            if (selectedReport.Is("xpBlankDoctorOrder"))
                            {
                                // The blank chart gets exactly 12 empty rows per checked foil, all
                                // with FoilId 1 and no photo.
                                for (int k = 0; k < 12; k++)
                                {
                                    DataRow blankRow = medTable.NewRow();
                                    blankRow["PatId"] = patient.Id;
                                    blankRow["FoilId"] = 1;
                                    blankRow["RowId"] = rowId++;
                                    blankRow["FoilName"] = "";
                                    blankRow["DrugCode"] = "";
                                    blankRow["DrugName"] = "";
                                    blankRow["AltName"] = "";
                                    blankRow["hasPhoto"] = false;
                                    medTable.Rows.Add(blankRow);
                                }
                            }
                            else
                            {
                                foreach (Foil patientFoil in patient.Foils)
                                {
                                    foreach (Prescription prescription in patientFoil.Prescriptions)
                                    {
                                        prescriptionCount++;
                                        if (prescription.hasExpiredOrCeased)
                                        {
                                            continue;
                                        }

                                        Drug drug = null;
                                        // An empty drug code leaves drug null, which yields a row
                                        // with hasPhoto false and no indications or warnings.
                                        if (prescription.DrugCode != "")
                                        {
                                            drug = Drug.FindByCode2(prescription.DrugCode);
                                        }

                                        DataRow medRow = medTable.NewRow();
                                        medRow["PatId"] = patient.Id;
                                        medRow["FoilId"] = patientFoil.Id;
                                        medRow["RowId"] = rowId++;
                                        medRow["FoilName"] = patientFoil.Label;
                                        medRow["DrugCode"] = prescription.DrugCode;
                                        medRow["DrugName"] = prescription.DrugName;
                                        medRow["AltName"] = Utils.ToZ(prescription.AltName);
                                        medRow["Marking"] = prescription.Marking;
                                        medRow["Shape"] = prescription.Shape;
                                        medRow["Colour"] = prescription.Colour;
                                        medRow["timeslot1"] = prescription.Dose1z;
                                        medRow["timeslot2"] = prescription.Dose2z;
                                        medRow["timeslot3"] = prescription.Dose3z;
                                        medRow["timeslot4"] = prescription.Dose4z;
                                        medRow["direction"] = prescription.Dir;
                                        medRow["packtype"] = prescription.zPackType;
                                        medRow["SlotLabel1"] = patientFoil.Heading1;
                                        medRow["SlotLabel2"] = patientFoil.Heading2;
                                        medRow["SlotLabel3"] = patientFoil.Heading3;
                                        medRow["SlotLabel4"] = patientFoil.Heading4;
                                        // Start and end dates are written only when present and
                                        // later than AdminFrequency.NULL_YEAR; otherwise the
                                        // columns stay DBNull.
                                        if (prescription.ShortcourseStart.HasValue && prescription.ShortcourseStart.Value.Year > AdminFrequency.NULL_YEAR)
                                        {
                                            medRow["StartDate"] = prescription.ShortcourseStart.Value;
                                        }
                                        if (prescription.ShortcourseEnd.HasValue && prescription.ShortcourseEnd.Value.Year > AdminFrequency.NULL_YEAR)
                                        {
                                            medRow["EndDate"] = prescription.ShortcourseEnd.Value;
                                        }
                                        medRow["Route"] = prescription.RouteDescription;
                                        medRow["DoNotCrush"] = prescription.DoNotCrush;
                                        // hasPhoto is set true for a found drug with an image and
                                        // false when no drug was found.
                                        if (drug != null)
                                        {
                                            medRow["indications"] = drug.Presentation;
                                            medRow["AdverseReactions"] = drug.Warning;
                                            if (drug.Image != null)
                                            {
                                                medRow["DrugPhoto"] = Utils.ConvertToSquareImage(drug.Image, 200);
                                                medRow["hasPhoto"] = true;
                                            }
                                        }
                                        else
                                        {
                                            medRow["hasPhoto"] = false;
                                        }
                                        medTable.Rows.Add(medRow);
                                    }
                                }

                                // fill up the page with blank rows
                                int blankRows = 12 - prescriptionCount % 12;
                                // The count is 12 minus the remainder: 5 counted prescriptions
                                // give 7 blank rows, 17 also give 7, and 24 give a full 12 rather
                                // than none.
                                for (int k = 0; k < blankRows; k++)
                                {
                                    DataRow blankRow = medTable.NewRow();
                                    blankRow["PatId"] = patient.Id;
                                    blankRow["FoilId"] = 1;
                                    blankRow["RowId"] = rowId++;
                                    blankRow["FoilName"] = "";
                                    blankRow["DrugCode"] = "";
                                    blankRow["DrugName"] = "";
                                    blankRow["AltName"] = "";
                                    blankRow["hasPhoto"] = false;
                                    medTable.Rows.Add(blankRow);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failing foil is logged, shown and skipped, so the other patients
                            // still print.
                            logger.Error(ex.Message);
                            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }
                finally
                {
                    // The finally block restores the cursor and closes the popup however the loop
                    // ends.
                    this.Cursor = Cursors.Default;
                    popup.Dispose();
                }
            }

            // The preview gets the print week index chosen in the combo. A form already disposed
            // while it was being constructed is not shown, since ShowDialog on a disposed form
            // throws.
            fmPreview preview = new fmPreview(ds, cbPrinters.Text, rType, pPrintWeek.SelectedIndex, false, false);
            if (!preview.IsDisposed)
            {
                preview.ShowDialog();
                preview.Dispose();
            }
        }

        /// <summary>
        /// Builds the record of prescribed medications, one packed and one unpacked row per patient
        /// </summary>
        private void doRecordOfPrescribedMed(REPORT_INFO_TYPE rtype)
        {
            // Popup and DoEvents as in doDoctorOrder, so the message paints before work starts.
            fmPopup popup = new fmPopup("Generating reports", "Generating reports...");
            popup.Show();
            Application.DoEvents();

            List<int> foilIds = SigningSheetPrinter.GetFoilsUsed(pPatients);
            dsMedProfile ds = new dsMedProfile();
            // Two accumulators per patient, one for packed and one for unpacked prescriptions,
            // keyed by patient id. Both are always added together, so a key in packedTables means
            // the same key exists in unpackedTables.
            Dictionary<int, oTableMAR> packedTables = new Dictionary<int, oTableMAR>();
            Dictionary<int, oTableMAR> unpackedTables = new Dictionary<int, oTableMAR>();

            using (new SessionScope(FlushAction.Never))
            {
                this.Cursor = Cursors.WaitCursor;
                DataTable marTable = ds.Tables["TableMAR"];

                using (new SessionScope(FlushAction.Never))
                {
                    foreach (int foilId in foilIds)
                    {
                        try
                        {
                            Foil foil = Foil.FindById(foilId);
                            if (foil == null)
                            {
                                return;
                            }

                            Patient patient = foil.Patient;
                            oTableMAR packed = null;
                            oTableMAR unpacked = null;
                            if (packedTables.ContainsKey(patient.Id))
                            {
                                packed = packedTables[patient.Id];
                                unpacked = unpackedTables[patient.Id];
                            }
                            else
                            {
                                packed = new oTableMAR();
                                unpacked = new oTableMAR();
                                packed.Patient = patient;
                                unpacked.Patient = patient;
                                packedTables.Add(patient.Id, packed);
                                unpackedTables.Add(patient.Id, unpacked);
                            }

                            // Each checked foil of a patient is passed to the same two
                            // accumulators, so a patient with two checked foils has both foils
                            // processed into one packed and one unpacked object.
                            packed.ProcessFoil(foil, Consts.PACKED);
                            unpacked.ProcessFoil(foil, Consts.UNPACKED);

                            // After every foil the patient's packed and unpacked rows are looked
                            // up in the MAR table and passed to SetupDataRow, so the last call for
                            // a patient sees all of that patient's foils.
                            DataRow packedRow = SigningSheetPrinter.LocatePatientDataRow(marTable, patient, Consts.PACKED);
                            packedRow["PackType"] = Consts.PACKED;
                            packed.SetupDataRow(packedRow);

                            DataRow unpackedRow = SigningSheetPrinter.LocatePatientDataRow(marTable, patient, Consts.UNPACKED);
                            unpackedRow["PackType"] = Consts.UNPACKED;
                            unpacked.SetupDataRow(unpackedRow);
                        }
                        catch (Exception ex)
                        {
                            // A failing foil shows its message and the loop goes on with the next
                            // foil.
                            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }

                this.Cursor = Cursors.Default;
                popup.Dispose();
            }

            // The second data set is an explicitly typed null; the cast picks this fmPreview
            // constructor overload, which a bare null could not choose between overloads.
            fmPreview preview = new fmPreview(ds, (dsMedProfile)null, cbPrinters.Text, rtype);
            if (!preview.IsDisposed)
            {
                preview.ShowDialog();
                preview.Dispose();
            }
        }

        private void cbPrinters_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Picking a printer starts from fresh settings carrying only the new printer name, so
            // driver dialog changes made for the previous printer do not carry over.
            _settings = new PrinterSettings();
            _settings.PrinterName = cbPrinters.Text;
        }

        private void copiesnumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // The control's minimum is 1, and the value is cast to short because
            // PrinterSettings.Copies is a short.
            _settings.Copies = (short)copiesnumericUpDown.Value;
        }

        private void collatedcheckBox_CheckedChanged(object sender, EventArgs e)
        {
            _settings.Collate = collatedcheckBox.Checked;
        }

        /// <summary>
        /// Public entry for the host to re-read the saved signing-sheet printer settings and
        /// reselect that printer.
        /// </summary>
        public void RefreshPrinterSetting()
        {
            LoadPrinterSettings();
        }

        /// <summary>
        /// Builds the medication profile of the checked foils for the high care, PRN and MRS sheets
        /// </summary>
        private void doPatientMedProfile(REPORT_INFO_TYPE rType)
        {
            fmPopup popup = new fmPopup("Generating reports", "Generating reports...");
            popup.Show();
            Application.DoEvents();

            List<int> foilIds = SigningSheetPrinter.GetFoilsUsed(pPatients);
            dsMedProfile ds = new dsMedProfile();
            List<int> patientIds = new List<int>();
            // Only the unpacked MRS item flips which pack type is moved into the note instead of
            // getting a row.
            bool unpackedMrs = selectedReport.Is("xmrsUnpack");
            bool isMrs = rType == REPORT_INFO_TYPE.MRS_SHEET || rType == REPORT_INFO_TYPE.MRS_MULTI_PATIENT;
            // For these types a prescription whose PrintIt flag is 0 is left out entirely.
            bool printFlaggedOnly = rType == REPORT_INFO_TYPE.WARFARIN_SIGNING
                || rType == REPORT_INFO_TYPE.SHORTCOURSE_SIGNING
                || rType == REPORT_INFO_TYPE.PRN_SIGNING_HIGHCARE
                || rType == REPORT_INFO_TYPE.PACKED_REGULAR_SIGNING_SHEET
                || rType == REPORT_INFO_TYPE.UNPACKED_REGULAR_SIGNING_SHEET;

            using (new SessionScope(FlushAction.Never))
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    DataTable patientTable = ds.Tables["Patient"];
                    DataTable medTable = ds.Tables["MedProfile"];

                    foreach (int foilId in foilIds)
                    {
                        try
                        {
                            Foil foil = Foil.FindById(foilId);
                            if (foil == null)
                            {
                                return;
                            }

                            Patient patient = foil.Patient;
                            // The patient row and admin date row are added once per patient, on
                            // the first checked foil seen for them; later foils of the same
                            // patient only add medication rows.
                            if (!patientIds.Contains(patient.Id))
                            {
                                patientIds.Add(patient.Id);
                                // Dates run from the chosen start date over 35 days; see
                                // addAdminTimes.
                                addAdminTimes(patient.Id, pPrintDate.Value, ds.Tables["adminDates"], pPrintDate.Value.AddDays(35d));
                                patientTable.Rows.Add(SigningSheetPrinter.NewPatientDataRow(patientTable, patient, fmPPP.userSettings.PrintNurseNamesInititalsInSigningSheets));
                            }

                            // rowId and medCount restart for every foil, not for every patient.
                            int rowId = 1;
                            StringBuilder note = new StringBuilder();
                            int medCount = 0;

                            foreach (Prescription prescription in foil.Prescriptions)
                            {
                                if (prescription.hasExpiredOrCeased)
                                {
                                    continue;
                                }
                                if (printFlaggedOnly && prescription.PrintIt == 0)
                                {
                                    continue;
                                }

                                bool isSpecial = prescription.Shortcourse || prescription.Sinemet || prescription.Warfarin || prescription.Insulin || prescription.IsCytotoxic;

                                // Packed high care keeps only packed prescriptions that are not
                                // special; unpacked high care keeps unpacked ones except insulin;
                                // PRN keeps only PRN prescriptions.
                                if (rType == REPORT_INFO_TYPE.PACKED_SIGNING_HIGHCARE && (prescription.PackType != Consts.PACKED || isSpecial))
                                {
                                    continue;
                                }
                                if (rType == REPORT_INFO_TYPE.UNPACKED_SIGNING_HIGHCARE && (prescription.PackType != Consts.UNPACKED || prescription.Insulin))
                                {
                                    continue;
                                }
                                if (rType == REPORT_INFO_TYPE.PRN_SIGNING_HIGHCARE && prescription.PackType != Consts.PRN)
                                {
                                    continue;
                                }
                                // MRS sheets drop special packed prescriptions and every PRN one;
                                // the other types also drop PRN prescriptions that are special.
                                if ((isMrs && prescription.PackType == Consts.PACKED && isSpecial)
                                    || (prescription.PackType == Consts.PRN && (isMrs || isSpecial)))
                                {
                                    continue;
                                }

                                // the other pack type is only listed in the additional note
                                var notedPackType = unpackedMrs ? Consts.PACKED : Consts.UNPACKED;
                                // The noted pack type goes to the note only on MRS sheets or for
                                // special prescriptions; on xmrsUnpack a packed prescription is
                                // named in the note instead of getting a row, otherwise an
                                // unpacked one is.
                                if (prescription.PackType == notedPackType && (isMrs || isSpecial))
                                {
                                    note.Append(prescription.DrugName);
                                    if (prescription.AltName != null && prescription.AltName != "")
                                    {
                                        note.Append(" (" + prescription.AltName + ")");
                                    }
                                    // Every note entry ends with a comma and two spaces, which the
                                    // trimming below relies on.
                                    note.Append(",  ");
                                    continue;
                                }

                                // medCount counts only rows actually written, for the padding
                                // further down.
                                medCount++;
                                medTable.Rows.Add(SigningSheetPrinter.NewMedDataRow(medTable, patient, foil, prescription, rowId++));
                            }

                            if (patientTable.Rows.Count > 0)
                            {
                                // Trim removes the trailing spaces and Substring drops the final
                                // comma: entries A and B with alt name b build "A,  B (b),  ",
                                // which becomes "A,  B (b)". A note of one character or less is
                                // ignored.
                                string noteText = note.ToString().Trim();
                                if (noteText.Length > 1)
                                {
                                    // The row of the current patient is located by its id and
                                    // updated.
                                    DataRow currentPatientRow = patientTable.Rows[patientTable.Rows.Count - 1];
                                    foreach (DataRow row in patientTable.Rows)
                                    {
                                        if (Convert.ToString(row["PatId"]) == patient.Id.ToString())
                                        {
                                            currentPatientRow = row;
                                        }
                                    }
                                    // A note left by an earlier foil of the same patient is kept
                                    // and the new text is appended after a comma and a space.
                                    if (currentPatientRow["additionalNote"] != DBNull.Value)
                                    {
                                        string additionalNote = (string)currentPatientRow["additionalNote"];
                                        additionalNote = string.Format("{0}, {1}", additionalNote, noteText.Substring(0, noteText.Length - 1));
                                        currentPatientRow["additionalNote"] = additionalNote;
                                    }
                                    else
                                    {
                                        currentPatientRow["additionalNote"] = noteText.Substring(0, noteText.Length - 1);
                                    }
                                }
                            }

                            if (rType == REPORT_INFO_TYPE.DOCTOR_ORDER_SHEET)
                            {
                                // Pads each foil to 12 medication rows: 5 rows written gives 7
                                // blank rows numbered 6 to 12, while 12 or more written gives
                                // none.
                                for (int k = medCount; k < 12; k++)
                                {
                                    DataRow blankRow = medTable.NewRow();
                                    blankRow["PatId"] = patient.Id;
                                    blankRow["FoilId"] = foil.Id;
                                    blankRow["RowId"] = rowId++;
                                    blankRow["FoilName"] = foil.Label;
                                    blankRow["DrugCode"] = "";
                                    blankRow["DrugName"] = "";
                                    blankRow["AltName"] = "";
                                    blankRow["hasPhoto"] = false;
                                    medTable.Rows.Add(blankRow);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failing foil is logged and shown, and the next foil is still
                            // processed.
                            logger.Error(ex.Message);
                            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                    popup.Dispose();
                }
            }

            bool unpackedOnly = false;
            // unpackedOnly ends up true exactly when the xmrsUnpack item is selected.
            if (selectedReport.IsNot("xdMRS") && selectedReport.Is("xmrsUnpack"))
            {
                unpackedOnly = true;
            }

            // Week index -1 is passed here, unlike doDoctorOrder; the flag after it is false only
            // for the landscape MRS item.
            fmPreview preview = new fmPreview(ds, cbPrinters.Text, rType, -1, selectedReport.IsNot("xpLandscape"), unpackedOnly);
            if (!preview.IsDisposed)
            {
                preview.ShowDialog();
                preview.Dispose();
            }
        }

        /// <summary>
        /// Builds the signing sheet rows per dose time for the checked foils
        /// </summary>
        private void doPatientMedProfileByTime(REPORT_INFO_TYPE rType)
        {
            fmPopup popup = new fmPopup("Generating reports", "Generating reports...");
            popup.Show();
            Application.DoEvents();

            // Foil ids are collected here rather than through GetFoilsUsed so that, for the smart
            // foil sheet, checked foils that are not smart foils can be dropped; duplicate ids are
            // skipped.
            List<int> foilIds = new List<int>();
            foreach (ListViewItem item in pPatients.Items)
            {
                if (item.Checked)
                {
                    Foil checkedFoil = item.Tag as Foil;
                    if (!foilIds.Contains(checkedFoil.Id))
                    {
                        if (rType != REPORT_INFO_TYPE.PACKED_SIGNING_SHEET_SF || checkedFoil.IsSmartFoil)
                        {
                            foilIds.Add(checkedFoil.Id);
                        }
                    }
                }
            }

            dsMedProfile ds = new dsMedProfile();
            List<int> patientIds = new List<int>();
            // Keys of drug photos already added, so each combination of patient, foil and drug
            // name gets one photo row.
            List<string> photoKeys = new List<string>();
            // Patients that already received the four blank rows of the blank medication chart.
            List<int> blankChartPatientIds = new List<int>();

            bool isMrs = rType == REPORT_INFO_TYPE.MRS_SHEET || rType == REPORT_INFO_TYPE.MRS_MULTI_PATIENT;
            bool printFlaggedOnly = rType == REPORT_INFO_TYPE.WARFARIN_SIGNING
                || rType == REPORT_INFO_TYPE.SHORTCOURSE_SIGNING
                || rType == REPORT_INFO_TYPE.PRN_SIGNING_HIGHCARE
                || rType == REPORT_INFO_TYPE.PACKED_REGULAR_SIGNING_SHEET
                || rType == REPORT_INFO_TYPE.PACKED_SIGNING_SHEET_SF
                || rType == REPORT_INFO_TYPE.UNPACKED_REGULAR_SIGNING_SHEET;
            // These three groupings restrict rows by pack type or by the insulin flag in the
            // filters below.
            bool unpackedReport = rType == REPORT_INFO_TYPE.UNPACKED_SIGNING_LOWCARE
                || rType == REPORT_INFO_TYPE.UNPACKED_MIXED_SIGNING
                || rType == REPORT_INFO_TYPE.UNPACKED_REGULAR_SIGNING_SHEET;
            bool packedReport = rType == REPORT_INFO_TYPE.PACKED_SIGNING_LOWCARE
                || rType == REPORT_INFO_TYPE.PACKED_MIXED_SIGNING;
            bool insulinReport = rType == REPORT_INFO_TYPE.INSULIN_SIGNING
                || rType == REPORT_INFO_TYPE.INSULIN_TYPE_2_SIGNING;

            using (new SessionScope(FlushAction.Never))
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    DataTable patientTable = ds.Tables["Patient"];
                    DataTable medTable = ds.Tables["MRSMed"];
                    DataTable photoTable = ds.Tables["DrugPhoto"];

                    foreach (int foilId in foilIds)
                    {
                        try
                        {
                            Foil foil = Foil.FindById(foilId);
                            if (foil == null)
                            {
                                return;
                            }

                            Patient patient = foil.Patient;
                            if (!patientIds.Contains(patient.Id))
                            {
                                patientIds.Add(patient.Id);
                                addAdminTimes(patient.Id, pPrintDate.Value, ds.Tables["adminDates"], pPrintDate.Value.AddDays(35d));
                                patientTable.Rows.Add(SigningSheetPrinter.NewPatientDataRow(patientTable, patient, fmPPP.userSettings.PrintNurseNamesInititalsInSigningSheets));
                            }

                            StringBuilder note = new StringBuilder();

                            foreach (Prescription prescription in foil.Prescriptions)
                            {
                                // PRN prescriptions never appear on these time-based sheets,
                                // whatever the report type.
                                if (prescription.hasExpiredOrCeased || prescription.PackType == Consts.PRN)
                                {
                                    continue;
                                }
                                if (printFlaggedOnly && prescription.PrintIt == 0)
                                {
                                    continue;
                                }
                                // The packed regular sheet drops warfarin, short course and
                                // Sinemet prescriptions here and unpacked ones two checks further
                                // on.
                                if (rType == REPORT_INFO_TYPE.PACKED_REGULAR_SIGNING_SHEET && (prescription.Warfarin || prescription.Shortcourse || prescription.Sinemet))
                                {
                                    continue;
                                }
                                // Unpacked reports keep only unpacked prescriptions that are not
                                // insulin.
                                if ((prescription.PackType != Consts.UNPACKED || prescription.Insulin) && unpackedReport)
                                {
                                    continue;
                                }
                                if (rType == REPORT_INFO_TYPE.PACKED_REGULAR_SIGNING_SHEET && prescription.PackType == Consts.UNPACKED)
                                {
                                    continue;
                                }

                                // On MRS types an unpacked prescription is also named in the note,
                                // separated by two spaces, and unlike doPatientMedProfile it still
                                // continues to the row checks below.
                                if (prescription.PackType == Consts.UNPACKED && isMrs)
                                {
                                    note.Append(prescription.DrugName);
                                    if (prescription.AltName != null && prescription.AltName != "")
                                    {
                                        note.Append(" (" + prescription.AltName + ")");
                                    }
                                    note.Append("  ");
                                }

                                bool isSpecial = prescription.Shortcourse || prescription.Sinemet || prescription.Warfarin || prescription.Insulin || prescription.IsCytotoxic;
                                // Packed reports keep only packed prescriptions that are not
                                // special.
                                if ((prescription.PackType != Consts.PACKED || isSpecial) && packedReport)
                                {
                                    continue;
                                }
                                // Each single-drug sheet keeps only prescriptions carrying its own
                                // flag.
                                if (!prescription.Shortcourse && rType == REPORT_INFO_TYPE.SHORTCOURSE_SIGNING)
                                {
                                    continue;
                                }
                                if (!prescription.Sinemet && rType == REPORT_INFO_TYPE.SINEMET_SIGNING)
                                {
                                    continue;
                                }
                                if (!prescription.Warfarin && rType == REPORT_INFO_TYPE.WARFARIN_SIGNING)
                                {
                                    continue;
                                }
                                if (!prescription.Insulin && insulinReport)
                                {
                                    continue;
                                }

                                Drug drug = null;
                                if (prescription.DrugCode != "")
                                {
                                    drug = Drug.FindByCode2(prescription.DrugCode);
                                }

                                if (rType == REPORT_INFO_TYPE.SHORTCOURSE_SIGNING && prescription.Shortcourse)
                                {
                                    if (prescription.ShortcourseStart.Value <= DateTime.Now || Utils.ToStartOfDay(prescription.ShortcourseEnd.Value) >= DateTime.Now)
                                    {
                                        // Short course and Sinemet prescriptions each get one row,
                                        // passed dose time 1 and the foil's first heading.
                                        medTable.Rows.Add(SigningSheetPrinter.addRow(medTable, prescription, drug, patient, 1, foil.Heading1, rType, pPrintDate.Value));
                                    }
                                }
                                else if (rType == REPORT_INFO_TYPE.SINEMET_SIGNING && prescription.Sinemet)
                                {
                                    medTable.Rows.Add(SigningSheetPrinter.addRow(medTable, prescription, drug, patient, 1, foil.Heading1, rType, pPrintDate.Value));
                                }
                                else if (rType == REPORT_INFO_TYPE.WARFARIN_SIGNING && prescription.Warfarin)
                                {
                                    // Warfarin gets five rows, numbered 1 to 5 in the dose time
                                    // argument, all labelled with the foil's first heading.
                                    medTable.Rows.Add(SigningSheetPrinter.addRow(medTable, prescription, drug, patient, 1, foil.Heading1, rType, pPrintDate.Value));
                                    medTable.Rows.Add(SigningSheetPrinter.addRow(medTable, prescription, drug, patient, 2, foil.Heading1, rType, pPrintDate.Value));
                                    medTable.Rows.Add(SigningSheetPrinter.addRow(medTable, prescription, drug, patient, 3, foil.Heading1, rType, pPrintDate.Value));
                                    medTable.Rows.Add(SigningSheetPrinter.addRow(medTable, prescription, drug, patient, 4, foil.Heading1, rType, pPrintDate.Value));
                                    medTable.Rows.Add(SigningSheetPrinter.addRow(medTable, prescription, drug, patient, 5, foil.Heading1, rType, pPrintDate.Value));
                                }
                                else if (insulinReport && prescription.Insulin)
                                {
                                    // The 8-week insulin sheet gets four rows and the 4-week one
                                    // two: INSULIN_TYPE_2_SIGNING writes rows for dose times 1 and
                                    // 2 only.
                                    medTable.Rows.Add(SigningSheetPrinter.addRow(medTable, prescription, drug, patient, 1, foil.Heading1, rType, pPrintDate.Value));
                                    medTable.Rows.Add(SigningSheetPrinter.addRow(medTable, prescription, drug, patient, 2, foil.Heading1, rType, pPrintDate.Value));
                                    if (rType != REPORT_INFO_TYPE.INSULIN_TYPE_2_SIGNING)
                                    {
                                        medTable.Rows.Add(SigningSheetPrinter.addRow(medTable, prescription, drug, patient, 3, foil.Heading1, rType, pPrintDate.Value));
                                        medTable.Rows.Add(SigningSheetPrinter.addRow(medTable, prescription, drug, patient, 4, foil.Heading1, rType, pPrintDate.Value));
                                    }
                                }
                                else if (rType == REPORT_INFO_TYPE.PACKED_MIXED_SIGNING || rType == REPORT_INFO_TYPE.UNPACKED_MIXED_SIGNING)
                                {
                                    // For the blank chart only the first qualifying prescription
                                    // of each patient is used, cloned and cleared through
                                    // SetFieldsBlank so the loaded prescription keeps its own
                                    // values; four identical rows result, and later prescriptions
                                    // of that patient add nothing.
                                    if (selectedReport.Is("xpMixedMedChartBlank"))
                                    {
                                        if (!blankChartPatientIds.Contains(foil.Patient.Id))
                                        {
                                            blankChartPatientIds.Add(foil.Patient.Id);
                                            Prescription blank = prescription.Clone();
                                            blank.DoNotCrush = 0;
                                            blank.SetFieldsBlank();
                                            medTable.Rows.Add(SigningSheetPrinter.addRow(medTable, blank, drug, patient, 1, foil.Heading1, rType, pPrintDate.Value));
                                            medTable.Rows.Add(SigningSheetPrinter.addRow(medTable, blank, drug, patient, 1, foil.Heading1, rType, pPrintDate.Value));
                                            medTable.Rows.Add(SigningSheetPrinter.addRow(medTable, blank, drug, patient, 1, foil.Heading1, rType, pPrintDate.Value));
                                            medTable.Rows.Add(SigningSheetPrinter.addRow(medTable, blank, drug, patient, 1, foil.Heading1, rType, pPrintDate.Value));
                                        }
                                    }
                                    else
                                    {
                                        medTable.Rows.Add(SigningSheetPrinter.addRow(medTable, prescription, drug, patient, 1, foil.Heading1, rType, pPrintDate.Value));
                                    }
                                }
                                else
                                {
                                    // Other types get one row per dose slot with a positive dose,
                                    // paired with that slot's foil heading: doses 1, 0 and 0.5 in
                                    // slots 1 to 3 give rows for slots 1 and 3 under Heading1 and
                                    // Heading3.
                                    if (prescription.Dose1 > 0d)
                                    {
                                        medTable.Rows.Add(SigningSheetPrinter.addRow(medTable, prescription, drug, patient, 1, foil.Heading1, rType, pPrintDate.Value));
                                    }
                                    if (prescription.Dose2 > 0d)
                                    {
                                        medTable.Rows.Add(SigningSheetPrinter.addRow(medTable, prescription, drug, patient, 2, foil.Heading2, rType, pPrintDate.Value));
                                    }
                                    if (prescription.Dose3 > 0d)
                                    {
                                        medTable.Rows.Add(SigningSheetPrinter.addRow(medTable, prescription, drug, patient, 3, foil.Heading3, rType, pPrintDate.Value));
                                    }
                                    if (prescription.Dose4 > 0d)
                                    {
                                        medTable.Rows.Add(SigningSheetPrinter.addRow(medTable, prescription, drug, patient, 4, foil.Heading4, rType, pPrintDate.Value));
                                    }
                                    if (prescription.Dose5 > 0d)
                                    {
                                        medTable.Rows.Add(SigningSheetPrinter.addRow(medTable, prescription, drug, patient, 5, foil.Heading5, rType, pPrintDate.Value));
                                    }
                                    if (prescription.Dose6 > 0d)
                                    {
                                        medTable.Rows.Add(SigningSheetPrinter.addRow(medTable, prescription, drug, patient, 6, foil.Heading6, rType, pPrintDate.Value));
                                    }
                                    if (prescription.Dose7 > 0d)
                                    {
                                        medTable.Rows.Add(SigningSheetPrinter.addRow(medTable, prescription, drug, patient, 7, foil.Heading7, rType, pPrintDate.Value));
                                    }
                                    if (prescription.Dose8 > 0d)
                                    {
                                        medTable.Rows.Add(SigningSheetPrinter.addRow(medTable, prescription, drug, patient, 8, foil.Heading8, rType, pPrintDate.Value));
                                    }

                                    // A drug photo row is added only when a drug with an image was
                                    // found and at least one slot has a dose.
                                    if (drug != null && drug.Image != null)
                                    {
                                        if (prescription.Dose1 > 0d || prescription.Dose2 > 0d || prescription.Dose3 > 0d || prescription.Dose4 > 0d
                                            || prescription.Dose5 > 0d || prescription.Dose6 > 0d || prescription.Dose7 > 0d || prescription.Dose8 > 0d)
                                        {
                                            // Patient 12 and foil 34 give a key starting 12-34-
                                            // followed by the drug name, so a second prescription
                                            // of the same drug on that foil adds no photo.
                                            string photoKey = string.Format("{0}-{1}-{2}", prescription.Foil.Patient.Id, prescription.Foil.Id, drug.Name);
                                            if (!photoKeys.Contains(photoKey))
                                            {
                                                photoKeys.Add(photoKey);
                                                DataRow photoRow = photoTable.NewRow();
                                                photoRow["PatId"] = prescription.Foil.Patient.Id;
                                                photoRow["FoilId"] = prescription.Foil.Id;
                                                photoRow["DrugCode"] = drug.Code;
                                                photoRow["DrugName"] = drug.Name;
                                                photoRow["AltName"] = drug.Genname;
                                                photoRow["DrugPhoto"] = drug.Image;
                                                photoTable.Rows.Add(photoRow);
                                            }
                                        }
                                    }
                                }

                                if (patientTable.Rows.Count > 0)
                                {
                                    // Overwritten after every prescription. The current patient's
                                    // row, found by its id, ends up with the note text built so
                                    // far for the current foil.
                                    foreach (DataRow row in patientTable.Rows)
                                        if (Convert.ToString(row["PatId"]) == patient.Id.ToString())
                                            row["additionalNote"] = note.ToString();
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failing foil is logged and shown, and the next foil is still
                            // processed.
                            logger.Error(ex.Message);
                            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                    popup.Dispose();
                }
            }

            // When filtering leaves no medication rows, the user is told instead of getting an
            // empty preview.
            if (ds.Tables["MRSMed"].Rows.Count == 0)
            {
                MessageBox.Show("There is no record to print!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            fmPreview preview = new fmPreview(ds, cbPrinters.Text, rType, -1);
            if (!preview.IsDisposed)
            {
                preview.ShowDialog();
                preview.Dispose();
            }
        }

        /// <summary>
        /// Lets the user pick the drugs of the checked foils and prints the interim signing sheet
        /// </summary>
        private void doInterimSigningSheet()
        {
            // DoEvents lets pending paint messages run before the selection dialog opens; no popup
            // is shown here.
            Application.DoEvents();

            // Checked foils are gathered without duplicates, as in doPatientMedProfileByTime but
            // with no smart foil filter.
            List<int> foilIds = new List<int>();
            foreach (ListViewItem item in pPatients.Items)
            {
                if (item.Checked)
                {
                    Foil foil = item.Tag as Foil;
                    if (!foilIds.Contains(foil.Id))
                    {
                        foilIds.Add(foil.Id);
                    }
                }
            }

            // The dialog receives the foil ids and NextPatient is called before it is shown;
            // PrescriptionIds is read only when it closes with any result other than Cancel.
            fmInterimSigningSheetDrugSelection drugSelection = new fmInterimSigningSheetDrugSelection();
            drugSelection.FoilIds = foilIds;
            drugSelection.NextPatient();
            DialogResult result = drugSelection.ShowDialog();
            if (result == DialogResult.Cancel)
            {
                return;
            }

            List<int> prescriptionIds = drugSelection.PrescriptionIds;
            dsMedProfile ds = new dsMedProfile();
            List<int> patientIds = new List<int>();
            List<string> drugCodes = new List<string>();

            using (new SessionScope(FlushAction.Never))
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;
                    DataTable patientTable = ds.Tables["Patient"];
                    DataTable medTable = ds.Tables["MRSMed"];
                    DataTable photoTable = ds.Tables["DrugPhoto"];
                    // rowId runs on across all patients in this report rather than restarting per
                    // patient or foil.
                    int rowId = 1;

                    foreach (int prescriptionId in prescriptionIds)
                    {
                        try
                        {
                            Prescription prescription = Prescription.FindById(prescriptionId);
                            if (prescription == null)
                            {
                                // A prescription id that no longer resolves is skipped and the
                                // rest still print.
                                continue;
                            }

                            // The patient row is added once, on the first selected prescription of
                            // that patient.
                            if (!patientIds.Contains(prescription.Foil.Patient.Id))
                            {
                                patientIds.Add(prescription.Foil.Patient.Id);
                                patientTable.Rows.Add(SigningSheetPrinter.NewPatientDataRow(patientTable, prescription.Foil.Patient, fmPPP.userSettings.PrintNurseNamesInititalsInSigningSheets));
                            }

                            Drug drug = null;
                            if (prescription.DrugCode != "")
                            {
                                drug = Drug.FindByCode2(prescription.DrugCode);
                            }

                            DataRow medRow = medTable.NewRow();
                            medRow["PatId"] = prescription.Foil.Patient.Id;
                            medRow["FoilId"] = prescription.Foil.Id;
                            medRow["RowId"] = rowId++;
                            // Every interim row is given dose time 1.
                            medRow["Dosetime"] = 1;
                            medRow["DrugCode"] = prescription.DrugCode;
                            medRow["DrugName"] = prescription.DrugName;
                            medRow["AltName"] = Utils.ToZ(prescription.AltName);
                            medRow["direction"] = prescription.Dir;
                            // StartDate falls back to the print date when the prescription has no
                            // start date, and a short course start later than NULL_YEAR overrides
                            // both.
                            if (prescription.NoStartDate)
                            {
                                medRow["StartDate"] = pPrintDate.Value;
                            }
                            if (prescription.ShortcourseStart.HasValue && prescription.ShortcourseStart.Value.Year > AdminFrequency.NULL_YEAR)
                            {
                                medRow["StartDate"] = prescription.ShortcourseStart.Value;
                            }
                            medRow["Route"] = prescription.RouteDescription;
                            medTable.Rows.Add(medRow);

                            string drugCode = drug.Code;
                            // One photo row per drug code across the whole report, however many
                            // patients use that drug.
                            if (!drugCodes.Contains(drugCode))
                            {
                                drugCodes.Add(drugCode);
                                DataRow photoRow = photoTable.NewRow();
                                photoRow["DrugCode"] = drug.Code;
                                photoRow["DrugPhoto"] = drug.Image;
                                photoTable.Rows.Add(photoRow);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Failures here are only logged, with no message box, and the next
                            // prescription is tried.
                            logger.Error(ex.Message);
                        }
                    }
                }
                finally
                {
                    this.Cursor = Cursors.Default;
                }
            }

            if (ds.Tables["MRSMed"].Rows.Count == 0)
            {
                MessageBox.Show("There is no record to print!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The preview gets week index -1, as in the time-based builder.
            fmPreview preview = new fmPreview(ds, cbPrinters.Text, REPORT_INFO_TYPE.INTERIM_SINGING_SHEET, -1);
            if (!preview.IsDisposed)
            {
                preview.ShowDialog();
                preview.Dispose();
            }
        }

        /// <summary>
        /// Adds a row of up to 35 administration dates for the patient
        /// </summary>
        private void addAdminTimes(int patientId, DateTime startDate, DataTable dataTable, DateTime endDate)
        {
            DataRow row = dataTable.NewRow();
            // PatId is stored as text; the builders also compare ids as strings when matching
            // patient rows.
            row["PatId"] = patientId.ToString();
            // Columns d1 to d35 hold consecutive dates from startDate. With the callers' end of
            // start plus 35 days, day 35 falls on start plus 34 days, so every one of the 35
            // columns is filled for them.
            for (int day = 1; day <= 35; day++)
            {
                if (startDate.AddDays(day - 1) > endDate)
                {
                    break;
                }

                // With skipping on, the row is still added but every date column is DBNull, so the
                // sheet prints without dates.
                if (ckSkipDates.Checked)
                {
                    row["d" + day] = DBNull.Value;
                }
                else
                {
                    row["d" + day] = startDate.AddDays(day - 1);
                }
            }
            dataTable.Rows.Add(row);
        }

        /// <summary>
        /// Selects the patient's facility and lists the patient's active foils of the chosen week
        /// </summary>
        internal void popPatient(Patient p)
        {
            // Clearing the guard stops the facility handler from emptying and refilling the list
            // when the selection changes below; it is set again at the end.
            _popPatient = false;
            // IndexOf matches through Equals on Facility; an unmatched facility gives -1, which
            // clears the selection.
            int index = cbFacilities.Items.IndexOf(p.Facility);
            cbFacilities.SelectedIndex = index;

            // Existing rows are kept, and each active foil matching the chosen week is appended
            // and checked. Cycle O matches Odd Week at index 0, E matches Even Week at index 1,
            // and A matches either week.
            foreach (Foil foil in p.Foils)
            {
                if ((foil.Cycle == "O" && pPrintWeek.SelectedIndex == 0)
                    || (foil.Cycle == "E" && pPrintWeek.SelectedIndex == 1)
                    || foil.Cycle == "A")
                {
                    if (foil.Status)
                    {
                        ListViewItem item = new ListViewItem();
                        // Unlike the facility listing, no room column is filled for these rows.
                        item.Text = p.Firstname;
                        item.SubItems.Add(p.Lastname);
                        item.SubItems.Add(foil.Label);
                        item.Tag = foil;
                        pPatients.Items.Add(item);
                        item.Checked = true;
                    }
                }
            }
            _popPatient = true;
        }

        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            // Moving the panel up by the scroll value scrolls the command area by hand: a value of
            // 100 puts its top 100 pixels above the container's top.
            pnCommand.Location = new Point(pnCommand.Location.X, vScrollBar1.Value * -1);
        }

        private void pPatients_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Clicking the column already sorted flips the order; clicking another column sorts it
            // ascending. Two clicks on Last Name give ascending, then descending.
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }
            pPatients.Sort();
        }

        private void xpStandard_ItemClick(object sender, XPTaskBarItemClickArgs e)
        {
            // Shared by all three task bar boxes. Only the item name is kept; nothing is built
            // until Print is clicked.
            selectedReport.Name = e.XPTaskBarItem.Name;
        }

        /// <summary>
        /// Disposes the designer container's components when called from code, then lets the base
        /// control release the rest.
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
        /// Designer-built layout. The Name of each task bar item is the key bnPrint_Click and the
        /// builders match, so renaming an item here stops its print branch from matching. The print
        /// week combo is wired to the facility handler, so changing the week rebuilds the list.
        /// Controls are added list first and banner last; WinForms docks later-added controls
        /// first, so the banner and the right-hand panels take their edges and the list fills what
        /// remains.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(uPrintSigningSheet));
            this.pnBanner = new Panel();
            this.label7 = new Label();
            this.label1 = new Label();
            this.cbPrinters = new ComboBox();
            this.bnProperties = new Button();
            this.pnCommand = new Panel();
            this.panel1 = new Panel();
            this.xpSigningSheets = new XPTaskBar();
            this.xpStandard = new XPTaskBarBox();
            this.xpCWH = new XPTaskBarBox();
            this.xpCybeLix = new XPTaskBarBox();
            this.ckSkipDates = new CheckBox();
            this.currentWeek1 = new NorviDor.Reports.CurrentWeek();
            this.pPreview = new CheckBox();
            this.bnPrint = new Button();
            this.pPrintDate = new DateTimePicker();
            this.lbStartDate = new Label();
            this.gCopies = new GroupBox();
            this.copiesnumericUpDown = new NumericUpDown();
            this.label4 = new Label();
            this.collatedcheckBox = new CheckBox();
            this.pnList = new Panel();
            this.groupBox1 = new GroupBox();
            this.panel5 = new Panel();
            this.pPatients = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.Room = new ColumnHeader();
            this.panel4 = new Panel();
            this.label14 = new Label();
            this.cbFacilities = new ComboBox();
            this.pPrintWeek = new ComboBox();
            this.ckSelectAll = new CheckBox();
            this.label2 = new Label();
            this.printPreviewDialog1 = new PrintPreviewDialog();
            this.printDocument1 = new PrintDocument();
            this.pnCommandContainer = new Panel();
            this.pnScroll = new Panel();
            this.vScrollBar1 = new VScrollBar();
            this.pnBanner.SuspendLayout();
            this.pnCommand.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xpSigningSheets)).BeginInit();
            this.xpSigningSheets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xpStandard)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCWH)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCybeLix)).BeginInit();
            this.gCopies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.copiesnumericUpDown)).BeginInit();
            this.pnList.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.pnCommandContainer.SuspendLayout();
            this.pnScroll.SuspendLayout();
            this.SuspendLayout();
            //
            // pnBanner
            //
            this.pnBanner.BackColor = Color.Transparent;
            this.pnBanner.Controls.Add(this.label7);
            this.pnBanner.Controls.Add(this.label1);
            this.pnBanner.Controls.Add(this.cbPrinters);
            this.pnBanner.Controls.Add(this.bnProperties);
            this.pnBanner.Dock = DockStyle.Top;
            this.pnBanner.Location = new Point(0, 0);
            this.pnBanner.Name = "pnBanner";
            this.pnBanner.Size = new Size(964, 73);
            this.pnBanner.TabIndex = 71;
            //
            // label7
            //
            this.label7.AutoSize = true;
            this.label7.Font = new Font("Arial", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = Color.Blue;
            this.label7.Location = new Point(3, 10);
            this.label7.Name = "label7";
            this.label7.Size = new Size(176, 27);
            this.label7.TabIndex = 63;
            this.label7.Text = "Signing Sheets";
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Location = new Point(16, 43);
            this.label1.Name = "label1";
            this.label1.Size = new Size(50, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Printers";
            //
            // cbPrinters
            //
            this.cbPrinters.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPrinters.FormattingEnabled = true;
            this.cbPrinters.Location = new Point(75, 40);
            this.cbPrinters.Name = "cbPrinters";
            this.cbPrinters.Size = new Size(315, 23);
            this.cbPrinters.TabIndex = 60;
            this.cbPrinters.SelectedIndexChanged += new EventHandler(this.cbPrinters_SelectedIndexChanged);
            //
            // bnProperties
            //
            this.bnProperties.Location = new Point(412, 40);
            this.bnProperties.Name = "bnProperties";
            this.bnProperties.Size = new Size(75, 23);
            this.bnProperties.TabIndex = 61;
            this.bnProperties.Text = "Properties";
            this.bnProperties.UseVisualStyleBackColor = true;
            this.bnProperties.Click += new EventHandler(this.bnProperties_Click);
            //
            // pnCommand
            //
            this.pnCommand.BackColor = Color.Transparent;
            this.pnCommand.Controls.Add(this.panel1);
            this.pnCommand.Controls.Add(this.ckSkipDates);
            this.pnCommand.Controls.Add(this.currentWeek1);
            this.pnCommand.Controls.Add(this.pPreview);
            this.pnCommand.Controls.Add(this.bnPrint);
            this.pnCommand.Controls.Add(this.pPrintDate);
            this.pnCommand.Controls.Add(this.lbStartDate);
            this.pnCommand.Controls.Add(this.gCopies);
            this.pnCommand.Location = new Point(0, 0);
            this.pnCommand.Name = "pnCommand";
            this.pnCommand.Size = new Size(261, 630);
            this.pnCommand.TabIndex = 72;
            //
            // panel1
            //
            this.panel1.Controls.Add(this.xpSigningSheets);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(261, 389);
            this.panel1.TabIndex = 79;
            //
            // xpSigningSheets
            //
            this.xpSigningSheets.AutoScroll = true;
            this.xpSigningSheets.BeforeTouchSize = new Size(261, 389);
            this.xpSigningSheets.BorderColor = Color.Black;
            this.xpSigningSheets.BorderStyle = BorderStyle.FixedSingle;
            this.xpSigningSheets.Controls.Add(this.xpStandard);
            this.xpSigningSheets.Controls.Add(this.xpCWH);
            this.xpSigningSheets.Controls.Add(this.xpCybeLix);
            this.xpSigningSheets.Dock = DockStyle.Fill;
            this.xpSigningSheets.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.xpSigningSheets.Location = new Point(0, 0);
            this.xpSigningSheets.MetroColor = Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            this.xpSigningSheets.MinimumSize = new Size(0, 0);
            this.xpSigningSheets.Name = "xpSigningSheets";
            this.xpSigningSheets.PADY = 2;
            this.xpSigningSheets.Size = new Size(261, 389);
            this.xpSigningSheets.Style = XPTaskBarStyle.Metro;
            this.xpSigningSheets.TabIndex = 61;
            //
            // xpStandard
            //
            this.xpStandard.HeaderBackColor = Color.FromArgb(((int)(((byte)(184)))), ((int)(((byte)(206)))), ((int)(((byte)(231)))));
            this.xpStandard.HeaderForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xpStandard.HeaderImageIndex = -1;
            this.xpStandard.HitTaskBoxArea = false;
            this.xpStandard.HotTrackColor = Color.Blue;
            this.xpStandard.Items.AddRange(new XPTaskBarItem[] {
                new XPTaskBarItem("Doctor Orders", Color.Empty, -1, null, "", true, true, "xpDoctorOrders", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Doctor Orders (Blank Chart)", Color.Empty, -1, null, "", true, true, "xpBlankDoctorOrder", new Font("Arial", 9F), 15),
                new XPTaskBarItem("Packed signing sheet (high care)", Color.Empty, -1, null, "", true, true, "xdPackHC", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Unpacked signing sheet (high care)", Color.Empty, -1, null, "", true, true, "xdUnpackHC", new Font("Arial", 9F), 0),
                new XPTaskBarItem("2 Hourly signing sheet", Color.Empty, -1, null, "", true, true, "xpTwoHourlySigningSheet", new Font("Arial", 9F), 0),
                new XPTaskBarItem("PRN signing sheet", Color.Empty, -1, null, "", true, true, "xdPRN", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Packed signing sheet (low care)", Color.Empty, -1, null, "", true, true, "xdPackLC", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Unpacked signing sheet (low care)", Color.Empty, -1, null, "", true, true, "xdUnpackLC", new Font("Arial", 9F), 0),
                new XPTaskBarItem("MRS sheet (low care)", Color.Empty, -1, null, "", true, true, "xdMRS", new Font("Arial", 9F), 0),
                new XPTaskBarItem("MRS sheet (low care) - Unpacked", Color.Empty, -1, null, "", true, true, "xmrsUnpack", new Font("Arial", 9F), 15),
                new XPTaskBarItem("MRS sheet (low care) - Landscape", Color.Empty, -1, null, "", true, true, "xpLandscape", new Font("Arial", 9F), 15),
                new XPTaskBarItem("MRS sheet (Multiple Patients)", Color.Empty, -1, null, "", true, true, "xdMRS2", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Short course signing sheet", Color.Empty, -1, null, "", true, true, "xdShortcourse", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Sinemet signing sheet", Color.Empty, -1, null, "", true, true, "xdSinemet", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Warfarin signing sheet", Color.Empty, -1, null, "", true, true, "xdWarfarin", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Insulin signing sheet (8 weeks)", Color.Empty, -1, null, "", true, true, "xdInsulin", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Insulin signing sheet (4 weeks)", Color.Empty, -1, null, "", true, true, "xdInsulin2", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Medication Chart", Color.Empty, -1, null, "", true, true, "xpMixedMedChart", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Medication Chart - Unpacked", Color.Empty, -1, null, "", true, true, "xpMixedMedChartUnpacked", new Font("Arial", 9F), 15),
                new XPTaskBarItem("Medication Chart - Blank", Color.Empty, -1, null, "", true, true, "xpMixedMedChartBlank", new Font("Arial", 9F), 15),
                new XPTaskBarItem("Record of prescried meds", Color.Empty, -1, null, "", true, true, "xpRecordOfPrescribedMeds", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Packed regular signing sheet", Color.Empty, -1, null, "", true, true, "xpPackedRegularSigningSheet", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Unpacked regular signing sheet", Color.Empty, -1, null, "", true, true, "xpUnpackedRegularSigningSheet", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Interim signing sheet", Color.Empty, -1, null, "", true, true, "xpInterimSigningSheetRadioButton", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Interim signing sheet - Blank Chart", Color.Empty, -1, null, "", true, true, "xpBlankInterimSigningSheetCheckBox", new Font("Arial", 9F), 15)});
            this.xpStandard.Location = new Point(0, 0);
            this.xpStandard.Name = "xpStandard";
            this.xpStandard.PADY = 2;
            this.xpStandard.ShowCollapseButton = false;
            this.xpStandard.Size = new Size(242, 446);
            this.xpStandard.TabIndex = 0;
            this.xpStandard.Text = "Signing Sheets";
            this.xpStandard.ItemClick += new XPTaskBarItemClickHandler(this.xpStandard_ItemClick);
            //
            // xpCWH
            //
            this.xpCWH.HeaderBackColor = Color.FromArgb(((int)(((byte)(184)))), ((int)(((byte)(206)))), ((int)(((byte)(231)))));
            this.xpCWH.HeaderForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xpCWH.HeaderImageIndex = -1;
            this.xpCWH.HitTaskBoxArea = false;
            this.xpCWH.HotTrackColor = Color.Blue;
            this.xpCWH.Items.AddRange(new XPTaskBarItem[] {
                new XPTaskBarItem("Doctor Orders", Color.Empty, -1, null, "", true, true, "wpDoctorOrder_CW", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Packed regular signing sheet", Color.Empty, -1, null, "", true, true, "wpPackedRegularSigningSheet_CW", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Unpacked regular signing sheet", Color.Empty, -1, null, "", true, true, "wpUnpackedRegularSigningSheet_CW", new Font("Arial", 9F), 0),
                new XPTaskBarItem("PRN signing sheet", Color.Empty, -1, null, "", true, true, "wpPRNSigningSheet_CW", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Warfarin signing sheet", Color.Empty, -1, null, "", true, true, "wpWarfarinSigningSheet_CW", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Short course signing sheet", Color.Empty, -1, null, "", true, true, "wpShortcourseSigningSheet_CW", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Packed Signing sheet SF", Color.Empty, -1, null, "", true, true, "wpPackedSigningSheetSF", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Phone, Nurse Orders, Stat Dose (PDF)", Color.Empty, -1, null, "", true, true, "wpPhoneOrder", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Short Course, Interim Signing Sheet (PDF)", Color.Empty, -1, null, "", true, true, "wpInterimSigningSheet", new Font("Arial", 9F), 0)});
            this.xpCWH.Location = new Point(0, 447);
            this.xpCWH.Name = "xpCWH";
            this.xpCWH.PADY = 2;
            this.xpCWH.ShowCollapseButton = false;
            this.xpCWH.Size = new Size(242, 189);
            this.xpCWH.TabIndex = 1;
            this.xpCWH.Text = "Signing Sheets";
            this.xpCWH.WrapText = true;
            this.xpCWH.ItemClick += new XPTaskBarItemClickHandler(this.xpStandard_ItemClick);
            //
            // xpCybeLix
            //
            this.xpCybeLix.HeaderBackColor = Color.FromArgb(((int)(((byte)(184)))), ((int)(((byte)(206)))), ((int)(((byte)(231)))));
            this.xpCybeLix.HeaderForeColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.xpCybeLix.HeaderImageIndex = -1;
            this.xpCybeLix.HitTaskBoxArea = false;
            this.xpCybeLix.HotTrackColor = Color.Blue;
            this.xpCybeLix.Items.AddRange(new XPTaskBarItem[] {
                new XPTaskBarItem("Doctor Orders", Color.Empty, -1, null, "", true, true, "xpDoctorOrders", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Doctor Orders (Blank Chart)", Color.Empty, -1, null, "", true, true, "xpBlankDoctorOrder", new Font("Arial", 9F), 15),
                new XPTaskBarItem("Sinemet signing sheet", Color.Empty, -1, null, "", true, true, "xdSinemet", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Insulin signing sheet (8 weeks)", Color.Empty, -1, null, "", true, true, "xdInsulin", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Insulin signing sheet (4 weeks)", Color.Empty, -1, null, "", true, true, "xdInsulin2", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Packed signing sheet SF", Color.Empty, -1, null, "", true, true, "wpPackedSigningSheetSF_DA", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Unpacked regular signing sheet", Color.Empty, -1, null, "", true, true, "wpUnpackedRegularSigningSheet_DA", new Font("Arial", 9F), 0),
                new XPTaskBarItem("PRN signing sheet", Color.Empty, -1, null, "", true, true, "wpPRNSigningSheet_DA", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Warfarin signing sheet", Color.Empty, -1, null, "", true, true, "wpWarfarinSigningSheet_DA", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Short course signing sheet", Color.Empty, -1, null, "", true, true, "wpShortcourseSigningSheet_DA", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Phone, Nurse Orders, Stat Dose (PDF)", Color.Empty, -1, null, "", true, true, "wpPhoneOrder_DA", new Font("Arial", 9F), 0),
                new XPTaskBarItem("Interim signing sheet", Color.Empty, -1, null, "", true, true, "wpInterimSigningSheet_DA", new Font("Arial", 9F), 0)});
            this.xpCybeLix.Location = new Point(0, 637);
            this.xpCybeLix.Name = "xpCybeLix";
            this.xpCybeLix.PADY = 2;
            this.xpCybeLix.ShowCollapseButton = false;
            this.xpCybeLix.Size = new Size(242, 225);
            this.xpCybeLix.TabIndex = 2;
            this.xpCybeLix.Text = "Signing Sheets";
            this.xpCybeLix.ItemClick += new XPTaskBarItemClickHandler(this.xpStandard_ItemClick);
            //
            // ckSkipDates
            //
            this.ckSkipDates.AutoSize = true;
            this.ckSkipDates.Location = new Point(16, 519);
            this.ckSkipDates.Name = "ckSkipDates";
            this.ckSkipDates.Size = new Size(171, 19);
            this.ckSkipDates.TabIndex = 78;
            this.ckSkipDates.Text = "Not Printing Signing Dates";
            this.ckSkipDates.UseVisualStyleBackColor = true;
            //
            // currentWeek1
            //
            this.currentWeek1.BackColor = Color.White;
            this.currentWeek1.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.currentWeek1.Location = new Point(94, 472);
            this.currentWeek1.Name = "currentWeek1";
            this.currentWeek1.Size = new Size(123, 18);
            this.currentWeek1.TabIndex = 77;
            //
            // pPreview
            //
            this.pPreview.AutoSize = true;
            this.pPreview.Checked = true;
            this.pPreview.CheckState = CheckState.Checked;
            this.pPreview.Location = new Point(128, 584);
            this.pPreview.Name = "pPreview";
            this.pPreview.Size = new Size(69, 19);
            this.pPreview.TabIndex = 73;
            this.pPreview.Text = "Preview";
            this.pPreview.UseVisualStyleBackColor = true;
            //
            // bnPrint
            //
            this.bnPrint.Image = global::NorviDor.Properties.Resources.Print24;
            this.bnPrint.Location = new Point(125, 540);
            this.bnPrint.Name = "bnPrint";
            this.bnPrint.Size = new Size(102, 38);
            this.bnPrint.TabIndex = 69;
            this.bnPrint.Text = "Print";
            this.bnPrint.TextImageRelation = TextImageRelation.ImageBeforeText;
            this.bnPrint.UseVisualStyleBackColor = true;
            this.bnPrint.Click += new EventHandler(this.bnPrint_Click);
            //
            // pPrintDate
            //
            this.pPrintDate.Location = new Point(16, 494);
            this.pPrintDate.Name = "pPrintDate";
            this.pPrintDate.Size = new Size(214, 21);
            this.pPrintDate.TabIndex = 67;
            //
            // lbStartDate
            //
            this.lbStartDate.AutoSize = true;
            this.lbStartDate.BackColor = Color.Transparent;
            this.lbStartDate.Location = new Point(13, 476);
            this.lbStartDate.Name = "lbStartDate";
            this.lbStartDate.Size = new Size(61, 15);
            this.lbStartDate.TabIndex = 66;
            this.lbStartDate.Text = "Start Date";
            //
            // gCopies
            //
            this.gCopies.BackColor = Color.Transparent;
            this.gCopies.Controls.Add(this.copiesnumericUpDown);
            this.gCopies.Controls.Add(this.label4);
            this.gCopies.Controls.Add(this.collatedcheckBox);
            this.gCopies.Location = new Point(17, 395);
            this.gCopies.Name = "gCopies";
            this.gCopies.Size = new Size(217, 70);
            this.gCopies.TabIndex = 65;
            this.gCopies.TabStop = false;
            this.gCopies.Text = "Copies";
            //
            // copiesnumericUpDown
            //
            this.copiesnumericUpDown.Location = new Point(121, 16);
            this.copiesnumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.copiesnumericUpDown.Name = "copiesnumericUpDown";
            this.copiesnumericUpDown.Size = new Size(53, 21);
            this.copiesnumericUpDown.TabIndex = 66;
            this.copiesnumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.copiesnumericUpDown.ValueChanged += new EventHandler(this.copiesnumericUpDown_ValueChanged);
            //
            // label4
            //
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Location = new Point(6, 18);
            this.label4.Name = "label4";
            this.label4.Size = new Size(105, 15);
            this.label4.TabIndex = 65;
            this.label4.Text = "Number of copies";
            //
            // collatedcheckBox
            //
            this.collatedcheckBox.AutoSize = true;
            this.collatedcheckBox.Checked = true;
            this.collatedcheckBox.CheckState = CheckState.Checked;
            this.collatedcheckBox.Location = new Point(9, 43);
            this.collatedcheckBox.Name = "collatedcheckBox";
            this.collatedcheckBox.Size = new Size(115, 19);
            this.collatedcheckBox.TabIndex = 3;
            this.collatedcheckBox.Text = "Collated Copies";
            this.collatedcheckBox.UseVisualStyleBackColor = true;
            this.collatedcheckBox.CheckedChanged += new EventHandler(this.collatedcheckBox_CheckedChanged);
            //
            // pnList
            //
            this.pnList.BackColor = Color.Transparent;
            this.pnList.Controls.Add(this.groupBox1);
            this.pnList.Dock = DockStyle.Fill;
            this.pnList.Location = new Point(0, 73);
            this.pnList.Name = "pnList";
            this.pnList.Size = new Size(684, 636);
            this.pnList.TabIndex = 73;
            //
            // groupBox1
            //
            this.groupBox1.BackColor = Color.Transparent;
            this.groupBox1.Controls.Add(this.panel5);
            this.groupBox1.Controls.Add(this.panel4);
            this.groupBox1.Dock = DockStyle.Fill;
            this.groupBox1.Location = new Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(684, 636);
            this.groupBox1.TabIndex = 62;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Patients";
            //
            // panel5
            //
            this.panel5.Controls.Add(this.pPatients);
            this.panel5.Dock = DockStyle.Fill;
            this.panel5.Location = new Point(3, 85);
            this.panel5.Name = "panel5";
            this.panel5.Size = new Size(678, 548);
            this.panel5.TabIndex = 63;
            //
            // pPatients
            //
            this.pPatients.CheckBoxes = true;
            this.pPatients.Columns.AddRange(new ColumnHeader[] {
                this.columnHeader1,
                this.columnHeader2,
                this.columnHeader3,
                this.Room});
            this.pPatients.Dock = DockStyle.Fill;
            this.pPatients.FullRowSelect = true;
            this.pPatients.Location = new Point(0, 0);
            this.pPatients.Name = "pPatients";
            this.pPatients.Size = new Size(678, 548);
            this.pPatients.TabIndex = 60;
            this.pPatients.UseCompatibleStateImageBehavior = false;
            this.pPatients.View = View.Details;
            this.pPatients.ColumnClick += new ColumnClickEventHandler(this.pPatients_ColumnClick);
            //
            // columnHeader1
            //
            this.columnHeader1.Text = "First Name";
            this.columnHeader1.Width = 150;
            //
            // columnHeader2
            //
            this.columnHeader2.Text = "Last Name";
            this.columnHeader2.Width = 150;
            //
            // columnHeader3
            //
            this.columnHeader3.Text = "Foil";
            this.columnHeader3.Width = 80;
            //
            // Room
            //
            this.Room.Text = "Room";
            //
            // panel4
            //
            this.panel4.Controls.Add(this.label14);
            this.panel4.Controls.Add(this.cbFacilities);
            this.panel4.Controls.Add(this.pPrintWeek);
            this.panel4.Controls.Add(this.ckSelectAll);
            this.panel4.Controls.Add(this.label2);
            this.panel4.Dock = DockStyle.Top;
            this.panel4.Location = new Point(3, 17);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(678, 68);
            this.panel4.TabIndex = 59;
            //
            // label14
            //
            this.label14.AutoSize = true;
            this.label14.BackColor = Color.Transparent;
            this.label14.Location = new Point(16, 11);
            this.label14.Name = "label14";
            this.label14.Size = new Size(44, 15);
            this.label14.TabIndex = 54;
            this.label14.Text = "Facility";
            //
            // cbFacilities
            //
            this.cbFacilities.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFacilities.FormattingEnabled = true;
            this.cbFacilities.Location = new Point(66, 8);
            this.cbFacilities.Name = "cbFacilities";
            this.cbFacilities.Size = new Size(294, 23);
            this.cbFacilities.Sorted = true;
            this.cbFacilities.TabIndex = 55;
            this.cbFacilities.SelectedIndexChanged += new EventHandler(this.cbFacilities_SelectedIndexChanged);
            //
            // pPrintWeek
            //
            this.pPrintWeek.DropDownStyle = ComboBoxStyle.DropDownList;
            this.pPrintWeek.FormattingEnabled = true;
            this.pPrintWeek.Items.AddRange(new object[] {
                "Odd Week",
                "Even Week"});
            this.pPrintWeek.Location = new Point(96, 35);
            this.pPrintWeek.Name = "pPrintWeek";
            this.pPrintWeek.Size = new Size(121, 23);
            this.pPrintWeek.TabIndex = 3;
            this.pPrintWeek.SelectedIndexChanged += new EventHandler(this.cbFacilities_SelectedIndexChanged);
            //
            // ckSelectAll
            //
            this.ckSelectAll.AutoSize = true;
            this.ckSelectAll.Location = new Point(232, 34);
            this.ckSelectAll.Name = "ckSelectAll";
            this.ckSelectAll.Size = new Size(75, 19);
            this.ckSelectAll.TabIndex = 57;
            this.ckSelectAll.Text = "Select All";
            this.ckSelectAll.UseVisualStyleBackColor = true;
            this.ckSelectAll.CheckedChanged += new EventHandler(this.ckSelectAll_CheckedChanged);
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Location = new Point(17, 35);
            this.label2.Name = "label2";
            this.label2.Size = new Size(66, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "Print Week";
            //
            // printPreviewDialog1
            //
            this.printPreviewDialog1.AutoScrollMargin = new Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new Size(0, 0);
            this.printPreviewDialog1.ClientSize = new Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.ShowIcon = false;
            this.printPreviewDialog1.Visible = false;
            //
            // pnCommandContainer
            //
            this.pnCommandContainer.Controls.Add(this.pnCommand);
            this.pnCommandContainer.Dock = DockStyle.Right;
            this.pnCommandContainer.Location = new Point(684, 73);
            this.pnCommandContainer.Name = "pnCommandContainer";
            this.pnCommandContainer.Size = new Size(263, 636);
            this.pnCommandContainer.TabIndex = 61;
            //
            // pnScroll
            //
            this.pnScroll.Controls.Add(this.vScrollBar1);
            this.pnScroll.Dock = DockStyle.Right;
            this.pnScroll.Location = new Point(947, 73);
            this.pnScroll.Name = "pnScroll";
            this.pnScroll.Size = new Size(17, 636);
            this.pnScroll.TabIndex = 62;
            //
            // vScrollBar1
            //
            this.vScrollBar1.Dock = DockStyle.Fill;
            this.vScrollBar1.Location = new Point(0, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new Size(17, 636);
            this.vScrollBar1.TabIndex = 0;
            this.vScrollBar1.Scroll += new ScrollEventHandler(this.vScrollBar1_Scroll);
            //
            // uPrintSigningSheet
            //
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.pnList);
            this.Controls.Add(this.pnCommandContainer);
            this.Controls.Add(this.pnScroll);
            this.Controls.Add(this.pnBanner);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "uPrintSigningSheet";
            this.Size = new Size(964, 709);
            this.pnBanner.ResumeLayout(false);
            this.pnBanner.PerformLayout();
            this.pnCommand.ResumeLayout(false);
            this.pnCommand.PerformLayout();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xpSigningSheets)).EndInit();
            this.xpSigningSheets.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xpStandard)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCWH)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpCybeLix)).EndInit();
            this.gCopies.ResumeLayout(false);
            this.gCopies.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.copiesnumericUpDown)).EndInit();
            this.pnList.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.pnCommandContainer.ResumeLayout(false);
            this.pnScroll.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Managed mirror of the Win32 DEVMODE printer settings layout, with the device and form
        /// names marshalled inline as 32-character strings.
        /// </summary>
        public struct DEVMODE
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string dmDeviceName;
            public short dmSpecVersion;
            public short dmDriverVersion;
            public short dmSize;
            public short dmDriverExtra;
            public int dmFields;
            public short dmOrientation;
            public short dmPaperSize;
            public short dmPaperLength;
            public short dmPaperWidth;
            public short dmScale;
            /// <summary>
            /// Holds the copy count and, further down, the collate setting, the two driver values
            /// this control also shows in copiesnumericUpDown and collatedcheckBox.
            /// </summary>
            public short dmCopies;
            public short dmDefaultSource;
            public short dmPrintQuality;
            public short dmColor;
            public short dmDuplex;
            public short dmYResolution;
            public short dmTTOption;
            public short dmCollate;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string dmFormName;
            public short dmLogPixels;
            public short dmBitsPerPel;
            public int dmPelsWidth;
            public int dmPelsHeight;
            public int dmDisplayFlags;
            public int dmDisplayFrequency;
            public int dmICMMethod;
            public int dmICMIntent;
            public int dmMediaType;
            public int dmDitherType;
            public int dmReserved1;
            public int dmReserved2;
            public int dmPanningWidth;
            public int dmPanningHeight;
        }
    }
}
