/*
 * Lets the user choose a printer, a facility, the patients' foils and print options, then builds
 * front labels, lays them onto four-slot pages and prints or previews them. Choosing a facility or
 * print week fills pPatients with one checked-box row per active foil, each row tagged with its
 * Foil. bnPrint_Click runs one of three paths: drug image pages, the
 * shortcourse/Sinemet/Warfarin/S8/Cytotoxic-only path, or the main path. The main path builds
 * FrontLabel objects per checked foil for each of one to four week passes, by facility frequency.
 * It then filters them, numbers pack sequences, places them on pages and prints through
 * pd_PrintPage. The paths share pages, pageNum, shapes, points, _settings and currentFacility, so
 * print setup must follow page building.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using MelriMex;
using NorviDor.Models;
using NorviDor.Objs;
using Common;
using PermissionControl;
using System.Linq;
using NorviDor.Printer;

namespace NorviDor.UserControls
{
    public partial class uPrintFrontLabel : UserControl
    {
        /// <summary>
        /// Limits how many items a weekly unit-dose label holds, and wraps the slot number given to
        /// each FrontLabel: (ftLabels.Count % 4) + 1 yields 1, 2, 3, 4, then 1 again for the fifth
        /// label built.
        /// </summary>
        private const int MAX_ITEM_WEEKLY_UNITDOSE = 4;
        /// <summary>
        /// Index of the next page to draw, shared by both PrintPage handlers. It is set to 0 before
        /// each run and again after the last page, so a preview followed by printing from the
        /// preview window starts from the first page.
        /// </summary>
        private int pageNum;

        // Information about drawed shapes
        private List<ShapeObj> shapes;
        /// <summary>
        /// Filled by loadLayout together with shapes. Both lists go unchanged to every
        /// FrontLabelPage.Print call in pd_PrintPage.
        /// </summary>
        private List<PointObj> points;
        /// <summary>
        /// Built by placeLabelsOntoPages, which clears or creates the list, and read page by page
        /// in pd_PrintPage.
        /// </summary>
        private List<FrontLabelPage> pages;
        /// <summary>
        /// Created fresh by doDrugImageLabel on each run and drawn by print_PatientDrugImageLabels.
        /// </summary>
        private List<PatientDrugImagePage> patientDrugImageLabelPages;
        /// <summary>
        /// Settings used for every print run. They are loaded from the database at construction and
        /// replaced by a fresh PrinterSettings when another printer is picked. The copies, collate
        /// and properties controls then edit them.
        /// </summary>
        private PrinterSettings _settings;
        /// <summary>
        /// The same instance is set as pPatients.ListViewItemSorter, so changing its column or
        /// order and calling Sort re-sorts the list.
        /// </summary>
        private ListViewColumnSorter lvwColumnSorter;
        /// <summary>
        /// Set by bnPrint_Click before any front label page is printed. pd_PrintPage reads its
        /// unit-dose flags to choose the drug name length, so a null value there would fail at
        /// print time.
        /// </summary>
        private Facility currentFacility;
        private bool _popPatient = true; // to determine whether to populate patient in cbFacilities index change

        #region IMPORT DLLs //////////////////////////////////////////////
        /// <summary>
        /// Called twice by OpenPrinterPropertiesDialog: first with mode 0 to get the DEVMODE buffer
        /// size, then to show the driver's properties dialog and write the result into a new
        /// buffer.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "DocumentPropertiesW", ExactSpelling = true, SetLastError = true)]
        private static extern int DocumentProperties(
            IntPtr hwnd, IntPtr hPrinter, [MarshalAs(UnmanagedType.LPWStr)] string pDeviceName,
            IntPtr pDevModeOutput, ref IntPtr pDevModeInput, int fMode);
        /// <summary>
        /// GlobalLock, GlobalUnlock and GlobalFree work on the HGLOBAL DEVMODE handle returned by
        /// PrinterSettings.GetHdevmode.
        /// </summary>
        [DllImport("kernel32.dll")]
        private static extern IntPtr GlobalLock(IntPtr hMem);
        [DllImport("kernel32.dll")]
        private static extern bool GlobalUnlock(IntPtr hMem);
        [DllImport("kernel32.dll")]
        private static extern bool GlobalFree(IntPtr hMem);
        /// <summary>
        /// Host form instance. popFoilsToPrintFoil on it receives the processed foils when Print
        /// Foil is ticked.
        /// </summary>
        private fmPPP fmPPP;

        /// <summary>
        /// Managed copy of the Win32 DEVMODE layout. Field order and sizes must match it for
        /// marshalling, and the two names are held inline as 32-character strings.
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
        #endregion ////////////////////////////////////////////////////////////////

        #region constructor ///////////////////////////////////////////////////////////////
        /// <summary>
        /// The order matters here. The controls must exist before the sorter and settings touch
        /// them. The printer list must be filled before LoadPrinterSettings selects a name from it.
        /// init then loads facilities and dates, which the user needs before printing.
        /// </summary>
        public uPrintFrontLabel(fmPPP _fmPPP)
        {
            InitializeComponent();
            lvwColumnSorter = new ListViewColumnSorter();
            pPatients.ListViewItemSorter = lvwColumnSorter;
            this.fmPPP = _fmPPP;
            // Sets the reversed-heading warning text from user settings; uPrintFrontLabel_Enter
            // repeats this each time the control gains focus.
            setupUI();
            loadPrinters();
            LoadPrinterSettings();
            loadLayout();
            init();
            // Scroll range equals the command panel height (636 at design size), so scrolling to
            // the end moves the panel up by its full height.
            vScrollBar1.Maximum = pnCommand.Height;
        }

        /// <summary>
        /// load and showing printer settings retrieved from the database
        /// </summary>
        private void LoadPrinterSettings()
        {
            // Settings are stored under PrintFormatType.FONTLABEL, the key this control uses for
            // both loading and refreshing.
            PrinterSettings loaded = PrinterSettingsObj.LoadPrinterSettings(PrintFormatType.FONTLABEL);
            // Assigning Text on the drop-down list can select the matching printer and raise
            // cbPrinters_SelectedIndexChanged, which replaces _settings with a blank
            // PrinterSettings. Assigning _settings on the next line therefore keeps the loaded
            // copies, collate and other values.
            cbPrinters.Text = loaded.PrinterName;
            _settings = loaded;
        }

        /// <summary>
        /// populate the printers list in the box
        /// </summary>
        private void loadPrinters()
        {
            // Cleared first so repeated calls do not list a printer twice.
            cbPrinters.Items.Clear();
            try
            {
                // If enumeration throws, the warning is shown and the combo stays empty.
                // bnPrint_Click then refuses to print because the printer text is empty.
                foreach (string o in PrinterSettings.InstalledPrinters)
                    cbPrinters.Items.Add(o);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Please check if any printer installed in this PC", "Warning",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// populate the facilities
        /// </summary>
        private void loadData()
        {
            // cbFacilities is Sorted, so the index of a facility follows display order, not the
            // order FindAll returns. popFoils and popPatient pass indexes in that display order.
            cbFacilities.Items.Clear();
            Facility[] facs = Facility.FindAll();
            foreach (Facility fac in facs)
                cbFacilities.Items.Add(fac);
        }

        /// <summary>
        /// load the layout template from file
        /// </summary>
        private void loadLayout()
        {
            // Reuses or creates the lists, then lets NGraphics.loadLayout fill shapes by reference
            // and supply points as its return value.
            if (shapes == null)
                shapes = new List<ShapeObj>();
            else
                shapes.Clear();
            if (points == null)
                points = new List<PointObj>();
            else
                points.Clear();
            // ckPRN picks between the PRN layout file and the normal layout file. bnPrint_Click
            // calls this again so the layout matches the PRN box at print time.
            if (ckPRN.Checked)
                points = NGraphics.loadLayout("frontlabel_prn.xml", ref shapes);
            else
                points = NGraphics.loadLayout("frontlabel.xml", ref shapes);

        }
        #endregion ////////////////////////////////////////////////////////////////////////

        #region main ///////////////////////////////////////////////////////////////////////
        /// <summary>
        /// print button click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bnPrint_Click(object sender, EventArgs e)
        {
            // An empty printer name stops every path, including drug image printing.
            if ( cbPrinters.Text.Length == 0 )
            {
                System.Windows.Forms.MessageBox.Show("A printer must be selected!", "Warning",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return;
            }
            // The drug image path reads checked rows only and does not require a facility to be
            // selected.
            if (pPrintDrugImageLabel.Checked)
                doDrugImageLabel();
            else
            {
                // With no facility there is nothing to refresh or print, so the click ends without
                // a message.
                if (cbFacilities.SelectedIndex == -1)
                {
                    return;
                }

                // Popup progress runs from 0 to the row count. pop.Value advances once per row,
                // checked or not, so it reaches Max at the end of the loop.
                using (fmPopup pop = new fmPopup("Generating Front Labels", ""))
                {
                    //set patient progress bar
                    pop.Max = pPatients.Items.Count;
                    pop.Show();

                    // Writes the pack start, print and expiry dates to user settings before labels
                    // are built, so setDates can restore the expiry date next time.
                    saveDates();
                    // Stored in the field because pd_PrintPage reads it later, while pages are
                    // drawn.
                    currentFacility = cbFacilities.SelectedItem as Facility;
                    currentFacility.Refresh();
                    // Reloads the layout so the PRN or normal template matches ckPRN at this
                    // moment.
                    loadLayout();

                    // Ticking any of the five Print only boxes sends the whole run down the
                    // restricted path, which prints only labels for those categories.
                    if (printShortcourseSinemetWarfarinOrS8Cytotoxic)
                        doShortcourseSinemetWarfarinOrS8Cytotoxic(currentFacility, pop);
                    else
                    {
                        // Number of week passes per foil, taken from the radio buttons: 1 by
                        // default, otherwise 2, 3 or 4. A value of 3 builds labels for week
                        // indexes 0, 1 and 2.
                        int res = 1;
                        if (pPreprint2.Checked)
                            res = 2;
                        else if (pPreprint3.Checked)
                            res = 3;
                        else if (pPreprint4.Checked)
                            res = 4;
                        List<FrontLabel> ftLabels = new List<FrontLabel>();
                        List<Foil> processedFoils = new List<Foil>();
                        foreach (ListViewItem item in pPatients.Items)
                        {
                            // Keeps the popup painting during a long loop. Other UI events can
                            // also run here.
                            Application.DoEvents();
                            pop.Value++;
                            if (item.Checked)
                            {
                                // Each row's Tag holds the Foil placed there by
                                // cbFacilities_SelectedIndexChanged, popPatient or popFoils.
                                Foil foil = item.Tag as Foil;
                                List<Foil> foils = new List<Foil>();
                                 // Fills the per-foil list from the row's foil. It passes the
                                 // blister limit from pMaxItem, the selected-drugs and PRN flags,
                                 // 4, the pack start date and the week count.
                                 FrontLabelPrinter.prepareFoils(ref foils, foil, currentFacility, Utils.ToI(pMaxItem.Text), pPrintSelectedDrugs.Checked, ckPRN.Checked, 4, pPackStartDate.Value, res);
                                // The picker values are saved so they can be restored after the
                                // week passes below shift them.
                                DateTime tmppPackStartDate = pPackStartDate.Value;
                                DateTime tmppExpiryDate = pExpiryDate.Value;

                                // For each week pass, the labels built read the pickers, so the
                                // pickers are shifted for passes after the first. With res = 3 and
                                // start S and expiry E, passes use S, S+7, S+14 and E, E+7, E+14.
                                for (int i = 0; i < res; i++)
                                {
                                    if (i > 0)
                                    {
                                        // The start date is set before the expiry date because the
                                        // start picker's change handler rewrites expiry to start +
                                        // 56. The next line then sets the intended week-shifted
                                        // expiry.
                                        pPackStartDate.Value = pPackStartDate.Value.AddDays(7);
                                        pExpiryDate.Value = tmppExpiryDate.AddDays(7 * i);
                                    }

                                    // get unpacked drugs
                                    List<Prescription> unpacked = new List<Prescription>();
                                    // Unpacked items are gathered from the original foil. When the
                                    // setting is on, they are attached to the labels built from
                                    // this foil.
                                    foreach (Prescription pres in foil.Prescriptions)
                                        if (pres.PackType == Consts.UNPACKED)
                                            unpacked.Add(pres);

                                    // The popup label shows the patient now being processed.
                                    Patient pat = foil.Patient;
                                    pop.Label = pat.Fullname;

                                    // In PRN mode only PRN prescriptions of the original foil
                                    // become labels; the prepared foils are not used.
                                    if (ckPRN.Checked)
                                        doPRN(ftLabels, foil, pat);
                                    else
                                    {
                                        foreach (var preparedFoil in foils)
                                        {
                                            // Prepared foils flagged as holding restricted
                                            // categories are labelled as weekly multidose. The
                                            // facility frequency is swapped to the P or R weekly
                                            // multidose value just for this call, because
                                            // FrontLabel takes its frequency from
                                            // pat.Facility.Frequency.
                                            if (preparedFoil.hasSinemetOrShourtcourseOrWarfarinOrS8Cytotoxic)
                                            {
                                                string ftrequency = pat.Facility.Frequency;
                                                if (pat.Facility.Frequency.StartsWith(Consts.PPAK))
                                                    pat.Facility.Frequency = Consts.P_WEEKLY_MULTIDOSE;
                                                else
                                                    pat.Facility.Frequency = Consts.R_WEEKLY_MULTIDOSE;
                                                doWeeklyMultidose(ftLabels, preparedFoil, pat, i);
                                                // Restores the facility frequency so later foils and
                                                // the branch checks below see the real value.
                                                pat.Facility.Frequency = ftrequency;
                                            }
                                            else if (pat.Facility.Frequency == Consts.P_WEEKLY_MULTIDOSE || pat.Facility.Frequency == Consts.R_WEEKLY_MULTIDOSE)
                                                doWeeklyMultidose(ftLabels, preparedFoil, pat, i);
                                            else if (pat.Facility.Frequency == Consts.P_MONTHLY_UNITDOSE || pat.Facility.Frequency == Consts.R_MONTHLY_UNITDOSE)
                                                doMonthlyUnitDose(ftLabels, preparedFoil, pat, i);
                                        }

                                        // Weekly unit dose is handled once per week pass, after
                                        // the loop over prepared foils, with the whole prepared
                                        // list. It can therefore fill a label with items from
                                        // several prepared foils.
                                        if (pat.Facility.Frequency == Consts.P_WEEKLY_UNITDOSE || pat.Facility.Frequency == Consts.R_WEEKLY_UNITDOSE)
                                            doWeeklyUnitdose(ftLabels, foils, pat, i);
                                    }

                                    // Sorts the whole list collected so far, across all patients
                                    // and weeks, using FrontLabel's own comparison.
                                    if (pat.Facility.Frequency == Consts.P_WEEKLY_UNITDOSE || pat.Facility.Frequency == Consts.R_WEEKLY_UNITDOSE)
                                        ftLabels.Sort();

                                    // add unpacked to each label
                                    if (NorviDor.fmPPP.userSettings.IsToPrintUnpackedItemInFrontLabel)
                                        foreach (FrontLabel ftLabel in ftLabels)
                                            if (ftLabel.Foil == foil || foils.Contains(ftLabel.Foil))
                                                ftLabel.Unpacked = unpacked;
                                }

                                // Recorded once per foil for the reset below and for the Print
                                // Foil hand-off.
                                processedFoils.Add(foil);
                                // Restoring start first lets its change handler run before expiry
                                // is put back to the saved value. With the reverse order, expiry
                                // would end as start + 56.
                                pPackStartDate.Value = tmppPackStartDate;
                                pExpiryDate.Value = tmppExpiryDate;
                            }
                        }

                        // reset sinemet or shortcourse
                        foreach (Foil f in processedFoils)
                            f.ResetSinemetAndShortcoursePackType();

                        //remove shortcourse or sinemet
                        {
                            // Filters labels by the prescriptions of the label's whole foil, not
                            // by the items on the label. The result replaces ftLabels.
                            List<FrontLabel> tempFtLabels = new List<FrontLabel>();
                            foreach (FrontLabel l in ftLabels)
                            {
                                bool ok = false;
                                foreach (Prescription p in l.Foil.Prescriptions)
                                    if (ckPRN.Checked)
                                    {
                                        // In PRN mode, ok is reset on each prescription and the
                                        // loop stops at the first PRN one. A foil with any PRN
                                        // prescription, or with no prescriptions, leaves ok false,
                                        // and its label is kept. A foil with no PRN prescriptions
                                        // is dropped.
                                        ok = false;
                                        if (p.IsPRN)
                                            break;
                                        else
                                            ok = true;
                                    }
                                    else if (p.Shortcourse || p.Warfarin || p.Sinemet || p.IsS8Drug || p.IsCytotoxic)
                                    {
                                        // Otherwise, any shortcourse, Warfarin, Sinemet, S8 or
                                        // cytotoxic prescription in the foil drops the label;
                                        // those categories print only through the restricted path.
                                        ok = true;
                                        break;
                                    }
                                if (!ok)
                                    tempFtLabels.Add(l);
                            }
                            ftLabels = tempFtLabels;
                        }

                        // Numbers packs per patient within each week pass. For week 0 labels of
                        // patients A, A, B, the sequences are 1, 2, 1. Second front labels are
                        // skipped.
                        int currPatId = -1;
                        for (int i = 0; i < res; i++ )
                        {
                            // Starts at 1 for each week pass, so numbering never continues from
                            // the previous week.
                            int pkSeq = 1;
                            foreach (FrontLabel ft in ftLabels)
                            {
                                // Only labels whose WeekNumber equals this pass count. Labels
                                // built by the by-day passes do not have WeekNumber set in this
                                // control.
                                if (ft.WeekNumber == i && ft.FrontLabelType != Consts.SECOND_FRONT_LABEL)
                                {
                                    if (currPatId != ft.Foil.Patient.Id)
                                    {
                                        currPatId = ft.Foil.Patient.Id;
                                        pkSeq = 1;
                                    }
                                    // The counter is post-incremented, and the full list is passed
                                    // so the label can see its siblings when computing its
                                    // sequence.
                                    ft.ComputePackSequence(i, pkSeq++, ftLabels);
                                }
                            }
                        }

                        // Starting slot comes from nmStart (1 to 4). The photo flag and room
                        // sorting setting are passed along; copies and collation are read inside
                        // the method.
                        placeLabelsOntoPages(ftLabels, ref pages, nmStart.Value, ckSkipPhoto.Checked, NorviDor.fmPPP.userSettings.IsSortPatientByRoom);

                        //update printed qty
                        if (pages.Count > 0)
                        {
                            // Adds the number of labels to QtyPrinted on the item master with this
                            // product code. Extra copies are not included, and the update happens
                            // only when at least one page was built.
                            string PROD_CODE = "FTLB";
                            ItemMaster im = ItemMaster.FindFirst(
                                            NHibernate.Criterion.Restrictions.Eq("ProdCode", PROD_CODE)
                                            );
                            if (im != null)
                            {
                                im.QtyPrinted = im.QtyPrinted + ftLabels.Count;
                                im.Update();
                            }
                        }

                        // The popup is closed before the preview dialog opens or printing starts.
                        pop.Dispose();

                        // When the DAA volume box is ticked, one print log row records the label
                        // count for the facility's community flag.
                        if (pAddToDAAVolData.Checked)
                            PrintLog.AddPrintLog(Consts.PRINT_LOG_FRONTLABEL, ftLabels.Count, Consts.INCLUDE_IN_REPORT, "",
                                Consts.UNKNOWN_PATIENT, currentFacility.ForCommunity);

                        // Resets the page index so pd_PrintPage starts at the first page.
                        pageNum = 0;
                        // A new PrintDocument is created each run, so only one PrintPage handler
                        // is attached. Adding the handler to a reused document would make each
                        // page draw more than once.
                        printDocument1 = new PrintDocument();
                        // Copies are forced to 1 because placeLabelsOntoPages has already repeated
                        // the labels for the requested copies.
                        _settings.Copies = (short)1;
                        printDocument1.PrinterSettings = _settings;
                        printDocument1.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);


                        // The preview dialog is sized and placed over the parent control before it
                        // is shown modally.
                        if (pPreview.Checked)
                        {
                            printPreviewDialog1.Document = printDocument1;
                            printPreviewDialog1.Width = this.Parent.Width;
                            printPreviewDialog1.Height = this.Parent.Height;
                            printPreviewDialog1.Top = this.Parent.Top;
                            printPreviewDialog1.Left = this.Parent.Left;

                            printPreviewDialog1.ShowDialog();
                        }
                        else
                            printDocument1.Print();

                        // Passes the processed foils and the current facility and week indexes to
                        // the host form so the foil printing screen can be filled.
                        if (pPrintFoil.Checked) fmPPP.popFoilsToPrintFoil(processedFoils, cbFacilities.SelectedIndex, pPrintWeek.SelectedIndex);

                        // The selected-drugs-only choice is cleared after each main-path run, so
                        // it must be ticked again for the next run.
                        pPrintSelectedDrugs.Checked = false;
                    }
                } // popup
            }
        }

        /// <summary>
        /// extract out to be used to populate reverse bag labels
        /// </summary>
        /// <param name="fac"></param>
        /// <param name="pop"></param>
        private void doShortcourseSinemetWarfarinOrS8Cytotoxic(Facility fac, fmPopup pop)
        {
            // Follows the same steps as the main path, but builds only weekly multidose labels for
            // flagged prepared foils, then keeps labels that match the ticked categories.
            List<FrontLabel> ftLabels = new List<FrontLabel>();
            List<Foil> processedFoils = new List<Foil>();
            // Same week-pass count as the main path: 1 to 4 from the radio buttons.
            int res = 1;
            if (pPreprint2.Checked)
                res = 2;
            else if (pPreprint3.Checked)
                res = 3;
            else if (pPreprint4.Checked)
                res = 4;
            foreach (ListViewItem item in pPatients.Items)
            {
                Application.DoEvents();
                pop.Value++;
                if (item.Checked)
                {
                    Foil foil = item.Tag as Foil;
                    List<Foil> foils = new List<Foil>();
                    // Uses the restricted-category preparation, which takes no pack start date or
                    // week count.
                    FrontLabelPrinter.prepareFoilsForS8OrWarfarinCytotoxic(ref foils, foil, fac, Utils.ToI(pMaxItem.Text), pPrintSelectedDrugs.Checked, ckPRN.Checked, 4);
                    DateTime tmppPackStartDate = pPackStartDate.Value;
                    DateTime tmppExpiryDate = pExpiryDate.Value;

                    for (int i = 0; i < res; i++)
                    {
                        if (i > 0)
                        {
                            // Same shift as the main path: start moves a week per pass, and expiry
                            // is set afterwards to the saved expiry plus 7 × i.
                            pPackStartDate.Value = pPackStartDate.Value.AddDays(7);
                            pExpiryDate.Value = tmppExpiryDate.AddDays(7 * i);
                        }

                        // get unpacked drugs
                        List<Prescription> unpacked = new List<Prescription>();
                        foreach (Prescription pres in foil.Prescriptions)
                            if (pres.PackType == Consts.UNPACKED)
                                unpacked.Add(pres);

                        // The popup label shows the current patient.
                        Patient pat = foil.Patient;
                        pop.Label = pat.Fullname;
                        {
                            foreach (var preparedFoil in foils)
                            {
                                if (preparedFoil.hasSinemetOrShourtcourseOrWarfarinOrS8Cytotoxic)
                                {
                                    string ftrequency = pat.Facility.Frequency;
                                    // PPAK frequencies become P weekly multidose and RPAK become R
                                    // weekly multidose; any other frequency is left as it is for
                                    // the call.
                                    if (pat.Facility.Frequency.StartsWith(Consts.PPAK))
                                        pat.Facility.Frequency = Consts.P_WEEKLY_MULTIDOSE;
                                    else if (pat.Facility.Frequency.StartsWith(Consts.RPAK))
                                        pat.Facility.Frequency = Consts.R_WEEKLY_MULTIDOSE;
                                    doWeeklyMultidose(ftLabels, preparedFoil, pat, i);
                                    // Puts the facility frequency back after the call.
                                    pat.Facility.Frequency = ftrequency;
                                }
                            }

                        }
                        // This sits inside the week loop, so with res = 3 the same foil is added
                        // three times. Each copy is reset below and handed to popFoilsToPrintFoil.
                        processedFoils.Add(foil);

                        // add unpacked to each label
                        if (NorviDor.fmPPP.userSettings.IsToPrintUnpackedItemInFrontLabel)
                            foreach (FrontLabel ftLabel in ftLabels)
                                if (ftLabel.Foil == foil || foils.Contains(ftLabel.Foil))
                                    ftLabel.Unpacked = unpacked;
                    }
                    // Pickers are restored after all week passes, start first so its handler does
                    // not override the saved expiry.
                    pPackStartDate.Value = tmppPackStartDate;
                    pExpiryDate.Value = tmppExpiryDate;
                }
            }

            // reset sinemet or shortcourse
            foreach (Foil f in processedFoils)
                f.ResetSinemetAndShortcoursePackType();

            //remove shortcourse or sinemet
            {
                // A label is kept when its foil holds at least one prescription of a ticked
                // category. With only Warfarin ticked, a foil with Warfarin and S8 items keeps its
                // labels, and a foil with only S8 items loses them.
                List<FrontLabel> tempFtLabels = new List<FrontLabel>();
                foreach (FrontLabel l in ftLabels)
                    foreach (Prescription p in l.Foil.Prescriptions)
                        if (printShortcourse.Checked && p.Shortcourse ||
                            printWarfarin.Checked && p.Warfarin ||
                            (printSinemet.Checked && p.Sinemet) ||
                            (printS8.Checked && p.IsS8Drug) ||
                            (pCytotoxic.Checked && p.IsCytotoxic)
                            )
                        {
                            tempFtLabels.Add(l);
                            // Stops at the first match so a label is added once even when several
                            // prescriptions match.
                            break;
                        }
                // The filtered list replaces ftLabels for page placement, counting and logging.
                ftLabels = tempFtLabels;
            }


            // Page placement, stock update, logging and printing follow the same steps as the main
            // path.
            placeLabelsOntoPages(ftLabels, ref pages, nmStart.Value, ckSkipPhoto.Checked, NorviDor.fmPPP.userSettings.IsSortPatientByRoom);

            //update printed qty
            if (pages.Count > 0)
            {
                // Increments QtyPrinted on this product code by the label count, when any page
                // exists.
                string PROD_CODE = "FTLB";
                ItemMaster im = ItemMaster.FindFirst(
                                NHibernate.Criterion.Restrictions.Eq("ProdCode", PROD_CODE)
                                );
                if (im != null)
                {
                    im.QtyPrinted = im.QtyPrinted + ftLabels.Count;
                    im.Update();
                }
            }

            pop.Dispose();

            // The log uses the passed facility's community flag.
            if (pAddToDAAVolData.Checked)
                PrintLog.AddPrintLog(Consts.PRINT_LOG_FRONTLABEL, ftLabels.Count, Consts.INCLUDE_IN_REPORT, "",
                    Consts.UNKNOWN_PATIENT, fac.ForCommunity);

            pageNum = 0;
            printDocument1 = new PrintDocument();
            // Copies were already applied during page placement, so the printer is asked for one
            // copy.
            _settings.Copies = (short)1;
            printDocument1.PrinterSettings = _settings;
            printDocument1.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);

            if (pPreview.Checked)
            {
                printPreviewDialog1.Document = printDocument1;
                printPreviewDialog1.Width = this.Parent.Width;
                printPreviewDialog1.Height = this.Parent.Height;
                printPreviewDialog1.Top = this.Parent.Top;
                printPreviewDialog1.Left = this.Parent.Left;

                printPreviewDialog1.ShowDialog();
            }
            else
                printDocument1.Print();

            // Passes processedFoils, including one entry per week pass, to the host form.
            if (pPrintFoil.Checked) fmPPP.popFoilsToPrintFoil(processedFoils, cbFacilities.SelectedIndex, pPrintWeek.SelectedIndex);

            // Clears the selected-drugs-only choice after the run, as the main path does.
            pPrintSelectedDrugs.Checked = false;
        }
        

        /// <summary>
        /// print for page per drug image label
        /// </summary>
        private void doDrugImageLabel()
        {
            // Builds fresh pages on every run from the checked rows, in list order.
            patientDrugImageLabelPages = new List<PatientDrugImagePage>();
            PatientDrugImagePage page = null;
            try
            {
                // The wait cursor is restored in finally even if building throws.
                this.Cursor = Cursors.WaitCursor;
                foreach (ListViewItem item in pPatients.Items)
                {
                    Application.DoEvents();
                    if (item.Checked)
                    {
                        Foil foil = item.Tag as Foil;
                        Patient pat = foil.Patient;
                        // A page is started when none exists or the current one reports
                        // IsPageFull; each new page is added to the list at once.
                        if (page == null || page.IsPageFull)
                        {
                            page = new PatientDrugImagePage();
                            patientDrugImageLabelPages.Add(page);
                        }
                        // Each checked foil starts a new label on the current page.
                        PatientDrugImageLabel l = page.NewLabel;
                        l.Foil = foil;
                        l.CurrPatient = pat;
                        foreach (Prescription p in foil.Prescriptions)
                        {
                            // When the label fills, the page's CurrentLabel is taken and stamped
                            // with the same foil and patient, so a long prescription list runs
                            // over more than one label.
                            if (l.IsLabelFull)
                            {
                                l = page.CurrentLabel;
                                l.Foil = foil;
                                l.CurrPatient = pat;
                            }
                            l.AddPrescription(p);
                        }
                    }
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            // Print setup matches the front label paths, but pages are drawn by
            // print_PatientDrugImageLabels.
            pageNum = 0;
            printDocument1 = new PrintDocument();
            _settings.Copies = (short)1;
            printDocument1.PrinterSettings = _settings;
            printDocument1.PrintPage += new PrintPageEventHandler(this.print_PatientDrugImageLabels);
            if (pPreview.Checked)
            {
                printPreviewDialog1.Document = printDocument1;
                printPreviewDialog1.Width = this.Parent.Width;
                printPreviewDialog1.Height = this.Parent.Height;
                printPreviewDialog1.Top = this.Parent.Top;
                printPreviewDialog1.Left = this.Parent.Left;

                printPreviewDialog1.ShowDialog();
            }
            else
                printDocument1.Print();
        }

        /// <summary>
        /// do front labels for prn
        /// </summary>
        /// <param name="ftLabels"></param>
        /// <param name="foil"></param>
        /// <param name="pat"></param>
        private void doPRN(List<FrontLabel> ftLabels, Foil foil, Patient pat)
        {
            // Called once per week pass, so with res = 2 each PRN prescription gets a label in
            // both passes. WeekNumber is not set on these labels.
            for (int i = 0; i < foil.Prescriptions.Count; i++)
            {
                Prescription pres = foil.Prescriptions[i] as Prescription;
                // Only PRN-packed prescriptions that have not expired or been ceased qualify. With
                // selected-only printing, PrintIt must also be non-zero.
                if (pres.PackType != Consts.PRN)
                    continue;
                if (pres.hasExpiredOrCeased)
                {
                    continue;
                }

                if (pPrintSelectedDrugs.Checked && pres.PrintIt == 0)
                    continue;
                // One label per prescription, with the PRN timeslot and a wrapping slot of Count %
                // 4 + 1. The room flag is true only when the setting string is exactly "True".
                FrontLabel ftLabel = new FrontLabel(foil, (int)FrontLabel.Freq.PRN, 
                    (ftLabels.Count % MAX_ITEM_WEEKLY_UNITDOSE) + 1, pat.Facility.Frequency, 
                    Utils.ToI(nmStart.Value), fmPPP.userSettings.Get(Consts.LIST_PATIENT_BY_ROOM) == "True"
                    , ftLabels.Count
                    );
                // Dates are read from the pickers, which the calling week pass may have shifted.
                ftLabel.PackStartDate = pPackStartDate.Value;
                ftLabel.PackExpiryDate = pExpiryDate.Value;
                ftLabel.AddItem(foil.Prescriptions[i]);
                ftLabels.Add(ftLabel);
            }
        }

        /// <summary>
        /// place prepared ftLabels onto ftLabel pages
        /// </summary>
        /// <param name="ftLabels"></param>
        /// <param name="startPos"></param>
        private void placeLabelsOntoPages(List<FrontLabel> ftLabels, ref List<FrontLabelPage> pages, decimal p, bool bSkipPhoto, bool sortByRoom)
        {
            // Clears or creates the list, so earlier pages never carry over.
            if (pages == null)
                pages = new List<FrontLabelPage>();
            else
                pages.Clear();

            int i, j;
            // Copies come from the numeric box; its minimum of 1 means each label is placed at
            // least once.
            int copies = Utils.ToI(copiesnumericUpDown.Value);

            FrontLabelPage page = null;

            // Converts the 1-based start label into a 0-based slot. Start label 3 gives pos 2, so
            // slots 0 and 1 of the first page stay empty.
            int pos = Convert.ToInt32(p) - 1;

            // Collated placement repeats the whole sequence: labels A and B with 2 copies give A,
            // B, A, B. Starting at label 3 with five labels, slots 2 and 3 fill the first page and
            // slots 0, 1 and 2 fill a second page.
            if (collatedcheckBox.Checked)
            { //Collated
                for (i = 0; i < copies; i++)
                {
                    for (j = 0; j < ftLabels.Count; j++)
                    {
                        // A page starts at every slot 0 or when none exists yet. It takes the
                        // frequency of the first label placed on it.
                        if (pos % 4 == 0 || page == null)
                        {
                            page = new FrontLabelPage(ftLabels[j].Frequency, bSkipPhoto);
                            pages.Add(page);
                        }

                        // pos % 4 gives the slot number 0 to 3 on the current page.
                        int currpos = pos % 4;

                        page.AddLabel(currpos, ftLabels[j]);
                        pos++;
                    }
                }
            }
            else //Not Collated
            {
                // Non-collated placement repeats each label before moving on: A and B with 2
                // copies give A, A, B, B.
                for (j = 0; j < ftLabels.Count; j++)
                {
                    for (i = 0; i < copies; i++)
                    {
                        // The page-break rule is the same as for collated placement: a new page at
                        // slot 0 or when no page exists.
                        if (pos % 4 == 0 || page == null)
                        {
                            page = new FrontLabelPage(ftLabels[j].Frequency, bSkipPhoto);
                            pages.Add(page);
                        }

                        int currpos = pos % 4;

                        page.AddLabel(currpos, ftLabels[j]);
                        pos++;
                    }
                }
            }

            
        }


        private void print_PatientDrugImageLabels(object sender, PrintPageEventArgs ev)
        {
            // Drawing coordinates are in millimetres.
            ev.Graphics.PageUnit = GraphicsUnit.Millimeter;
            int left = ev.MarginBounds.Left;
            int top = ev.MarginBounds.Top;
            Font NormalPrintFont = new Font("Arial", 10);

            // If there is no page to draw, the job ends and resets the index.
            if (pageNum >= patientDrugImageLabelPages.Count)
            {
                pageNum = 0;
                ev.HasMorePages = false;
                return;
            }
            PatientDrugImagePage page = patientDrugImageLabelPages[pageNum];
            // The FrontLabelLeft setting plus 15 and the FrontLabelTop setting plus 5 are passed
            // to page.Print, in that order.
            float y = (float)NorviDor.fmPPP.userSettings.FrontLabelLeft + 15f;
            float x = (float)NorviDor.fmPPP.userSettings.FrontLabelTop + 5f;
            page.Print(ev.Graphics, y, x);
            pageNum++;
            // Further pages are requested until the list is used up; then the index returns to 0
            // for a possible re-run from the preview window.
            if (pageNum < patientDrugImageLabelPages.Count)
            {
                ev.HasMorePages = true;
            }
            else
            {
                pageNum = 0;
                ev.HasMorePages = false;
            }
        }

        private void pd_PrintPage(object sender, PrintPageEventArgs ev)
        {
            // Drawing coordinates are in millimetres, the same as for drug image pages.
            ev.Graphics.PageUnit = GraphicsUnit.Millimeter;
            int left = ev.MarginBounds.Left;
            int top = ev.MarginBounds.Top;
            Font NormalPrintFont = new Font("Arial", 10);

            // If no pages exist, the job ends and the page index returns to 0.
            if (pageNum > pages.Count - 1)
            {
                pageNum = 0;
                ev.HasMorePages = false;
                return;
            }
            FrontLabelPage page = pages[pageNum];

            //////////
            int nameLength = Utils.ToI(fmPPP.userSettings.Get(Consts.FRONT_LABEL_DRUG_NAME_LENGTH), 31);
            // Three drug name length settings are used. A PRN run uses its own setting. Otherwise
            // a unit-dose facility (monthly or weekly) uses its setting, and all others use the
            // general one. The numbers 31, 22 and 50 are passed alongside each key.
            if (currentFacility.IsMonthlyUnitDose || currentFacility.IsWeeklyUnitDose)
                nameLength = Utils.ToI(fmPPP.userSettings.Get(Consts.FRONT_LABEL_UNIT_DOSE_DRUG_NAME_LENGTH), 22);
            if (ckPRN.Checked)
                nameLength = Utils.ToI(fmPPP.userSettings.Get(Consts.FRONT_LABEL_PRN_DRUG_NAME_LENGTH), 50);

            // Each page is drawn with the loaded layout, the print date and the PRN flag, plus the
            // unpacked-items setting and the name length. The pack start date is shown unless its
            // setting is exactly "False".
            page.Print(ev.Graphics, points, shapes, pPrintDate.Value, ckPRN.Checked, 
                NorviDor.fmPPP.userSettings.IsToPrintUnpackedItemInFrontLabel, 
                fmPPP.userSettings.Get(Consts.FRONT_LABEL_SHOW_PACK_START_DATE) != "False", 
                nameLength);
            
            pageNum++;
            // More pages are requested while any remain; after the last, the index resets so
            // printing from the preview starts over.
            if (pageNum < pages.Count)
            {
                ev.HasMorePages = true;
            }
            else
            {
                pageNum = 0;
                ev.HasMorePages = false;
            }
        }

        /// <summary>
        /// prepareFTLabels for monthly unit dose
        /// </summary>
        /// <param name="ftLabels"></param>
        /// <param name="foil"></param>
        /// <param name="pat"></param>
        private void doMonthlyUnitDose(List<FrontLabel> ftLabels, Foil foil, Patient pat, int weekNum)
        {
            // the following goes on new frontlabel
            FrontLabel ftLabel = null;
            // Slot j stands for the dose times in order Breakfast, Lunch, Dinner and Bedtime,
            // matched to Dose1 to Dose4. A prescription with Dose1 and Dose3 set, and all boxes
            // ticked, gives two single-item labels, in slots 0 and 2.
            for (int j = 0; j < 4; j++) // month unitdose, 4 times a day
            {
                ftLabel = null;
                for (int i = 0; i < foil.Prescriptions.Count; i++)
                {
                    Prescription pres = foil.Prescriptions[i] as Prescription;
                    // A prescription with a zero dose for this slot gets no label in this slot.
                    if (j == 0 && pres.Dose1 == 0)
                        continue;
                    if (j == 1 && pres.Dose2 == 0)
                        continue;
                    if (j == 2 && pres.Dose3 == 0)
                        continue;
                    if (j == 3 && pres.Dose4 == 0)
                        continue;
                    // Only packed, current prescriptions qualify. With selected-only printing,
                    // PrintIt must also be non-zero.
                    if (pres.PackType != Consts.PACKED)
                        continue;
                    if (pres.hasExpiredOrCeased)
                    {
                        continue;
                    }
                    if (pPrintSelectedDrugs.Checked && pres.PrintIt == 0)
                        continue;
                    // The slot's dose-time checkbox must be ticked; unticking Lunch drops every
                    // Dose2 label.
                    if (j == 0 && pBreakfast.Checked ||
                        j == 1 && pLunch.Checked ||
                        j == 2 && pDinner.Checked ||
                        j == 3 && pBedtime.Checked)
                    {
                        // A new label is built for each qualifying prescription, so monthly
                        // unit-dose labels hold one item each.
                        ftLabel = new FrontLabel(foil, j, (ftLabels.Count % MAX_ITEM_WEEKLY_UNITDOSE) + 1, pat.Facility.Frequency, Utils.ToI(nmStart.Value),
                            NorviDor.fmPPP.userSettings.Get(Consts.LIST_PATIENT_BY_ROOM) == "True"
                            , ftLabels.Count
                            );
                        // The week pass index is stored so pack sequence numbering can group
                        // labels by week.
                        ftLabel.WeekNumber = weekNum;
                        ftLabel.PackStartDate = pPackStartDate.Value;
                        ftLabel.PackExpiryDate = pExpiryDate.Value;

                        ftLabel.AddItem(foil.Prescriptions[i]);

                        {
                            ftLabels.Add(ftLabel);
                        }
                    }
                }
            }

            // The by-day pass runs only when the specific-day setting is on and the prescription's
            // frequency is not NA, NOT_SET or DAILY. It adds second front labels listing those
            // items.
            ftLabel = null; // no forced changes between timeslots
            for (int i = 0; i < foil.Prescriptions.Count; i++)
            {
                Prescription pres = foil.Prescriptions[i] as Prescription;
                if (pres.PackType != Consts.PACKED)
                    continue;
                if (pres.hasExpiredOrCeased)
                {
                    continue;
                }
                if (pPrintSelectedDrugs.Checked && pres.PrintIt == 0)
                    continue;
                //by days
                if (NorviDor.fmPPP.userSettings.IsToPrintSpecificDayFrontLabel &&
                    AdminFrequency.GetFrequency(pres.Freq) != AdminFrequency.Frequency.NA &&
                    AdminFrequency.GetFrequency(pres.Freq) != AdminFrequency.Frequency.NOT_SET &&
                    AdminFrequency.GetFrequency(pres.Freq) != AdminFrequency.Frequency.DAILY)
                {
                    // A patient's own blister limit replaces the combo value when it is above
                    // zero.
                    int maxItemPerBlister = Utils.ToI(pMaxItem.Text);
                    if (pat.MaxItemPerBlister > 0)
                    {
                        maxItemPerBlister = pat.MaxItemPerBlister;
                    }


                    // A new label starts when none exists or when its MaxItemInAllTimeslot value
                    // is a multiple of the blister limit. With a limit of 4, a value of 4 sends
                    // the next item to a new label.
                    if (ftLabel == null || ftLabel.MaxItemInAllTimeslot % maxItemPerBlister == 0)
                    {
                        ftLabel = new FrontLabel(foil, (int)FrontLabel.Freq.ALL, (ftLabels.Count % MAX_ITEM_WEEKLY_UNITDOSE) + 1,
                            pat.Facility.Frequency, Utils.ToI(nmStart.Value), NorviDor.fmPPP.userSettings.Get(Consts.LIST_PATIENT_BY_ROOM) == "True"
                            , ftLabels.Count
                            );
                        ftLabel.PackStartDate = pPackStartDate.Value;
                        ftLabel.PackExpiryDate = pExpiryDate.Value;

                        // The prescription is cloned, so changing its direction, colour, marking
                        // and shape for the label leaves the foil's record unchanged. Dir holds
                        // the frequency description and Colour holds the week's days from the pack
                        // start date.
                        Prescription bp = ((Prescription)foil.Prescriptions[i]).Clone();
                        ftLabel.FrontLabelType = Consts.SECOND_FRONT_LABEL;
                        // BatchNum is marked only on the first clone of each label; later clones
                        // added to it keep their own value.
                        bp.BatchNum = Consts.SECOND_FRONT_LABEL;
                        bp.Dir = AdminFrequency.GetFrequencyDescription(pres.Freq);
                        bp.Colour = bp.WeekdaysDescription(pPackStartDate.Value); // dates in the week
                        bp.Marking = "";
                        bp.Shape = "";
                        ftLabel.AddItem(bp);

                        {
                            ftLabels.Add(ftLabel);
                        }
                    } else {
                        // Later by-day items are added to the open label as cloned, rewritten
                        // copies.
                        if (ftLabel != null) {
                            Prescription bp = ((Prescription)foil.Prescriptions[i]).Clone();
                            ftLabel.FrontLabelType = Consts.SECOND_FRONT_LABEL;
                            bp.Dir = AdminFrequency.GetFrequencyDescription(pres.Freq);
                            bp.Colour = bp.WeekdaysDescription(pPackStartDate.Value); // dates in the week
                            bp.Marking = "";
                            bp.Shape = "";
                            ftLabel.AddItem(bp);
                        }
                    }
                    
                }
            }
        }

        /// <summary>
        /// prepareFTLabels for weekly multidose
        /// </summary>
        /// <param name="ftLabels"></param>
        /// <param name="foil"></param>
        /// <param name="pat"></param>
        private void doWeeklyMultidose(List<FrontLabel> ftLabels, Foil foil, Patient pat, int weekNum)
        {
            // the following goes on new frontlabel
            FrontLabel ftLabel = null;
            // First pass: prescriptions are grouped into all-timeslot labels up to the blister
            // limit, in foil order.
            for (int i = 0; i < foil.Prescriptions.Count; i++)
            {
                Prescription pres = foil.Prescriptions[i] as Prescription;
                // Non-packed items are skipped unless the unpacked-items setting is on, in which
                // case they can be grouped onto labels too.
                if (!NorviDor.fmPPP.userSettings.IsToPrintUnpackedItemInFrontLabel && pres.PackType != Consts.PACKED)
                    continue;
                // Expired or ceased items, and unselected ones in selected-only mode, are left
                // out.
                if (pres.hasExpiredOrCeased)
                {
                    continue;
                }
                if (pPrintSelectedDrugs.Checked && pres.PrintIt == 0)
                    continue;
                // The patient's own blister limit replaces the combo value when it is above zero.
                int maxItemPerBlister = Utils.ToI(pMaxItem.Text);
                if (pat.MaxItemPerBlister > 0)
                {
                    maxItemPerBlister = pat.MaxItemPerBlister;
                }
                // A new label opens when there is none or when MaxItemInAllTimeslot is a multiple
                // of the limit. Otherwise the item joins the open label.
                if (ftLabel == null
                        || ftLabel.MaxItemInAllTimeslot % maxItemPerBlister == 0)
                {
                    ftLabel = new FrontLabel(foil, (int)FrontLabel.Freq.ALL, (ftLabels.Count % MAX_ITEM_WEEKLY_UNITDOSE) + 1, 
                        pat.Facility.Frequency, Utils.ToI(nmStart.Value), 
                        NorviDor.fmPPP.userSettings.Get(Consts.LIST_PATIENT_BY_ROOM)=="True"
                        , ftLabels.Count
                        );
                    // The week pass index lets ComputePackSequence number this label within its
                    // week.
                    ftLabel.WeekNumber = weekNum;
                    ftLabel.PackStartDate = pPackStartDate.Value;
                    ftLabel.PackExpiryDate = pExpiryDate.Value;
                    ftLabel.PackExpiryDate = pExpiryDate.Value;
                    ftLabel.AddItem(foil.Prescriptions[i]);
                    ftLabel.PackStartDate = pPackStartDate.Value;

                        ftLabels.Add(ftLabel);
                }
                else if (ftLabel != null)
                {
                    ftLabel.AddItem(foil.Prescriptions[i]);
                }
            }

            // Second pass: builds by-day labels from packed items only, with the same qualifying
            // and blister rules as the monthly pass.
            ftLabel = null; // no forced changes between timeslots for weeklymultidose
            for (int i = 0; i < foil.Prescriptions.Count; i++)
            {
                Prescription pres = foil.Prescriptions[i] as Prescription;
                if (pres.PackType != Consts.PACKED)
                    continue;
                if (pres.hasExpiredOrCeased)
                {
                    continue;
                }
                if (pPrintSelectedDrugs.Checked && pres.PrintIt == 0)
                    continue;
                //by days
                if (NorviDor.fmPPP.userSettings.IsToPrintSpecificDayFrontLabel && 
                    AdminFrequency.GetFrequency(pres.Freq) != AdminFrequency.Frequency.NA &&
                    AdminFrequency.GetFrequency(pres.Freq) != AdminFrequency.Frequency.NOT_SET && 
                    AdminFrequency.GetFrequency(pres.Freq) != AdminFrequency.Frequency.DAILY)
                {
                    int maxItemPerBlister = Utils.ToI(pMaxItem.Text);
                    if (pat.MaxItemPerBlister > 0)
                    {
                        maxItemPerBlister = pat.MaxItemPerBlister;
                    }

                    // Same opening rule as the first pass, applied to the by-day items alone,
                    // since ftLabel was cleared above.
                    if (ftLabel == null || ftLabel.MaxItemInAllTimeslot % maxItemPerBlister == 0)
                    {
                        ftLabel =  new FrontLabel(foil, (int)FrontLabel.Freq.ALL, (ftLabels.Count % MAX_ITEM_WEEKLY_UNITDOSE) + 1, 
                            pat.Facility.Frequency, Utils.ToI(nmStart.Value), 
                            NorviDor.fmPPP.userSettings.Get(Consts.LIST_PATIENT_BY_ROOM) == "True"
                            , ftLabels.Count
                            );
                        ftLabel.PackStartDate = pPackStartDate.Value;
                        ftLabel.PackExpiryDate = pExpiryDate.Value;

                        // The clone keeps the stored prescription unchanged while Dir, Colour,
                        // Marking and Shape are rewritten for printing.
                        Prescription bp = ((Prescription)foil.Prescriptions[i]).Clone();
                        ftLabel.FrontLabelType = Consts.SECOND_FRONT_LABEL;
                        bp.BatchNum = Consts.SECOND_FRONT_LABEL;
                        bp.Dir = AdminFrequency.GetFrequencyDescription(pres.Freq);
                        bp.Colour = bp.WeekdaysDescription(pPackStartDate.Value); // dates in the week
                        bp.Marking = "";
                        bp.Shape = "";
                        ftLabel.AddItem(bp);

                            ftLabels.Add(ftLabel);
                    }
                    else if (ftLabel != null)
                    {
                        // Later items join the open by-day label as rewritten clones, without the
                        // BatchNum marker.
                        Prescription bp = ((Prescription)foil.Prescriptions[i]).Clone();
                        ftLabel.FrontLabelType = Consts.SECOND_FRONT_LABEL;
                        bp.Dir = AdminFrequency.GetFrequencyDescription(pres.Freq);
                        bp.Colour = bp.WeekdaysDescription(pPackStartDate.Value); // dates in the week
                        bp.Marking = "";
                        bp.Shape = "";
                        ftLabel.AddItem(bp);
                    }
                }
            }
        }

        /// <summary>
        /// prepareFTLabels for weekly unit dose
        /// </summary>
        /// <param name="ftLabels"></param>
        /// <param name="foils"></param>
        /// <param name="pat"></param>
        private void doWeeklyUnitdose(List<FrontLabel> ftLabels, List<Foil> foils, Patient pat, int weekNum)
        {
            // the following goes on new frontlabel
            FrontLabel ftLabel = null;
            // For each dose slot, qualifying items from all prepared foils are packed four to a
            // label. Six Breakfast items give two labels holding four and two items.
            for (int j = 0; j < 4; j++) // weekly unitdose, 4 times a day
            {
                // count is kept per slot, so each slot starts its own first label.
                int count = 0;
                ftLabel = null;
                foreach (Foil foil in foils)
                    for (int i = 0; i < foil.Prescriptions.Count; i++)
                    {
                        Prescription pres = foil.Prescriptions[i] as Prescription;
                        // Non-packed items count only when the unpacked-items setting is on.
                        if (!NorviDor.fmPPP.userSettings.IsToPrintUnpackedItemInFrontLabel && pres.PackType != Consts.PACKED)
                            continue;
                        // Restricted categories never appear on weekly unit-dose labels; they
                        // print only through the other paths.
                        if (pres.Shortcourse || pres.Warfarin || pres.Sinemet || pres.IsS8Drug || pres.IsCytotoxic)
                            continue;
                        if (pres.hasExpiredOrCeased)
                        {
                            continue;
                        }
                        if (pPrintSelectedDrugs.Checked && pres.PrintIt == 0)
                            continue;
                        // Items with a zero dose for this slot are skipped, as in the monthly
                        // pass.
                        if (j == 0 && pres.Dose1 == 0)
                            continue;
                        if (j == 1 && pres.Dose2 == 0)
                            continue;
                        if (j == 2 && pres.Dose3 == 0)
                            continue;
                        if (j == 3 && pres.Dose4 == 0)
                            continue;

                        // The slot's dose-time checkbox must be ticked for the item to be placed.
                        if (j == 0 && pBreakfast.Checked ||
                            j == 1 && pLunch.Checked ||
                            j == 2 && pDinner.Checked ||
                            j == 3 && pBedtime.Checked)
                        {
                            // Every fourth item opens a new label owned by the current foil. Items
                            // in between join it, even when they come from the next prepared foil.
                            if (count % MAX_ITEM_WEEKLY_UNITDOSE == 0)
                            {
                                // The room flag here comes from IsSortPatientByRoom, where the
                                // other builders compare the setting string with "True".
                                ftLabel = new FrontLabel(foil, j, (ftLabels.Count % MAX_ITEM_WEEKLY_UNITDOSE) + 1, 
                                    pat.Facility.Frequency, Utils.ToI(nmStart.Value),
                                    NorviDor.fmPPP.userSettings.IsSortPatientByRoom
                                    , ftLabels.Count
                                    );
                                ftLabel.WeekNumber = weekNum;
                                ftLabel.PackStartDate = pPackStartDate.Value;
                                ftLabel.PackExpiryDate = pExpiryDate.Value;

                                ftLabel.AddItem(foil.Prescriptions[i]);
                                ftLabels.Add(ftLabel);
                            }
                            else if (ftLabel != null)
                            {
                                ftLabel.AddItem(foil.Prescriptions[i]);
                            }
                            // Only placed items advance count, so skipped items do not cause a
                            // break.
                            count++;
                        }
                    }
            }

            // By-day labels are built across all prepared foils with one running label, so they
            // can mix foils.
            ftLabel = null; // no forced changes between timeslots
            foreach (Foil foil in foils)
                for (int i = 0; i < foil.Prescriptions.Count; i++)
            {
                Prescription pres = foil.Prescriptions[i] as Prescription;
                if (pres.PackType != Consts.PACKED)
                    continue;
                if (pres.hasExpiredOrCeased)
                {
                    continue;
                }
                if (pPrintSelectedDrugs.Checked && pres.PrintIt == 0)
                    continue;
                //by days
                if (NorviDor.fmPPP.userSettings.IsToPrintSpecificDayFrontLabel && 
                    AdminFrequency.GetFrequency(pres.Freq) != AdminFrequency.Frequency.NA &&
                    AdminFrequency.GetFrequency(pres.Freq) != AdminFrequency.Frequency.NOT_SET &&
                    AdminFrequency.GetFrequency(pres.Freq) != AdminFrequency.Frequency.DAILY) 
                {
                    // The patient's own blister limit replaces the combo value when it is above
                    // zero.
                    int maxItemPerBlister = Utils.ToI(pMaxItem.Text);
                    if (pat.MaxItemPerBlister > 0)
                    {
                        maxItemPerBlister = pat.MaxItemPerBlister;
                    }

                    // A new label opens when none exists or when MaxItemInAllTimeslot is a
                    // multiple of the blister limit.
                    if (ftLabel == null ||ftLabel.MaxItemInAllTimeslot % maxItemPerBlister == 0)
                    {
                        ftLabel = new FrontLabel(foil, (int)FrontLabel.Freq.ALL, (ftLabels.Count % MAX_ITEM_WEEKLY_UNITDOSE) + 1, 
                            pat.Facility.Frequency, Utils.ToI(nmStart.Value),
                            NorviDor.fmPPP.userSettings.IsSortPatientByRoom
                            , ftLabels.Count
                            );
                        ftLabel.PackStartDate = pPackStartDate.Value;
                        ftLabel.PackExpiryDate = pExpiryDate.Value;

                        // The clone is rewritten for printing; the stored prescription stays
                        // unchanged.
                        Prescription bp = ((Prescription)foil.Prescriptions[i]).Clone();
                        ftLabel.FrontLabelType = Consts.SECOND_FRONT_LABEL;
                        bp.BatchNum = Consts.SECOND_FRONT_LABEL;
                        bp.Dir = AdminFrequency.GetFrequencyDescription(pres.Freq);
                        bp.Colour = bp.WeekdaysDescription(pPackStartDate.Value); // dates in the week
                        bp.Marking = "";
                        bp.Shape = "";
                        ftLabel.AddItem(bp);

                            ftLabels.Add(ftLabel);
                    }
                    else if (ftLabel != null)
                    {
                        // Later items join the open by-day label as clones, without the BatchNum
                        // marker.
                        Prescription bp = ((Prescription)foil.Prescriptions[i]).Clone();
                        ftLabel.FrontLabelType = Consts.SECOND_FRONT_LABEL;
                        bp.Dir = AdminFrequency.GetFrequencyDescription(pres.Freq);
                        bp.Colour = bp.WeekdaysDescription(pPackStartDate.Value); // dates in the week
                        bp.Marking = "";
                        bp.Shape = "";
                        ftLabel.AddItem(bp);
                    }
                }
            }
        }
        #endregion /////////////////////////////////////////////////////////////////////////

        #region control event ////////////////////////////////////////////
        #region buttons ////////////////////////////////////////////

        /// <summary>
        /// resetting the printer setting 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void bnProperties_Click(object sender, EventArgs e)
        {
            // Nothing happens until a printer is picked from the list.
            if (cbPrinters.SelectedIndex == -1)
                return;
            try
            {
                // The driver dialog edits _settings in place. Copies and collate are then copied
                // to the controls, whose change handlers write the same values back. The copies
                // box accepts 1 to 100, so a value outside that throws and ends in the catch.
                OpenPrinterPropertiesDialog(_settings);
                copiesnumericUpDown.Value = _settings.Copies;
                collatedcheckBox.Checked = _settings.Collate;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Printer settings are incorrect.", "ERROR",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
                // The exception message goes to the console after the error box.
                Console.WriteLine(ex.Message);
            }
        }

        /// <summary>
        /// Also handles pPrintWeek changes, so switching weeks reloads the list. Rows come from
        /// foil.Status alone; the week value is not read here.
        /// </summary>
        private void cbFacilities_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Returns while _popPatient is false, so popPatient can set the facility without this
            // handler clearing its rows.
            if (cbFacilities.SelectedIndex == -1 || !_popPatient )
                return;
            pPatients.Items.Clear();
            Facility fac = cbFacilities.SelectedItem as Facility;
            // The session stays open while patients and their foils are loaded, and the facility
            // is fetched again by id inside it.
            using (new Castle.ActiveRecord.SessionScope(Castle.ActiveRecord.FlushAction.Auto))
            {
                try
                {
                    this.Cursor = Cursors.WaitCursor;

                    fac = Facility.FindById(fac.Id);

                    // The room setting is read twice: once to shape the query and once to sort the
                    // returned array.
                    PatientData[] patients = Patient.FindFacilityPatientData(fac.Id, NorviDor.fmPPP.userSettings.Get(Consts.LIST_PATIENT_BY_ROOM) == "True");
                    if (NorviDor.fmPPP.userSettings.Get(Consts.LIST_PATIENT_BY_ROOM) == "True")
                        Array.Sort(patients);
                    foreach (PatientData pat in patients)
                    {
                        Patient p = Patient.FindById(pat.Id);

                        // Each active foil of each patient becomes a row with first name, last
                        // name, foil label and room. A patient with two active foils appears
                        // twice.
                        foreach (Foil foil in p.Foils)
                        {
                            if (foil.Status)
                            {
                                ListViewItem item = new ListViewItem();
                                item.Text = pat.FirstName;
                                item.SubItems.Add(pat.LastName);
                                item.SubItems.Add(foil.Label);
                                item.SubItems.Add(pat.Room);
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
        /// for reset printer settings
        /// </summary>
        /// <param name="printerSettings"></param>
        private void OpenPrinterPropertiesDialog(System.Drawing.Printing.PrinterSettings printerSettings)
        {
            // GetHdevmode returns a global DEVMODE copy. It is locked for a pointer, sized with
            // mode 0 and then shown in the driver dialog, which writes into devModeData.
            IntPtr hdev = printerSettings.GetHdevmode(printerSettings.DefaultPageSettings);
            IntPtr pDevMode = GlobalLock(hdev);
            int sizeNeeded = DocumentProperties(this.Handle, IntPtr.Zero, printerSettings.PrinterName, pDevMode, ref pDevMode, 0);
            IntPtr devModeData = Marshal.AllocHGlobal(sizeNeeded);
            int i = DocumentProperties(this.Handle, IntPtr.Zero, printerSettings.PrinterName, devModeData, ref pDevMode, (int)(14));
            GlobalUnlock(hdev);
            // Only a return of 1 copies the edited DEVMODE into both the printer settings and
            // their default page settings. Both buffers are released either way.
            if (i == 1)
            {
                printerSettings.SetHdevmode(devModeData);
                printerSettings.DefaultPageSettings.SetHdevmode(devModeData);
            }
            GlobalFree(hdev);
            Marshal.FreeHGlobal(devModeData);
        }

        private void ckSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            // Sets every row's checkbox to match Select All; unticking clears them all.
            foreach (ListViewItem item in pPatients.Items)
                item.Checked = ckSelectAll.Checked;
        }

        private void label10_Click(object sender, EventArgs e)
        {

        }

        private void cbPrinters_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A blank PrinterSettings is created for the chosen name, so copies and collate set
            // earlier are lost until edited again.
            _settings = new PrinterSettings();
            _settings.PrinterName = cbPrinters.Text;
        }

        public void RefreshPrinterSetting()
        {
            // Reloads the stored settings and printer name, replacing any unsaved choices.
            LoadPrinterSettings();
        }
        #endregion //////////////////////////////////////////
        #region check box //////////////////////////////////////////

        private void copiesnumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // Copies are written straight into _settings; the print paths later reset them to 1
            // before printing.
            _settings.Copies = Convert.ToInt16(copiesnumericUpDown.Value);
        }

        private void collatedcheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Collate is written straight into _settings and is also read from collatedcheckBox by
            // placeLabelsOntoPages.
            _settings.Collate = collatedcheckBox.Checked;
        }
        #endregion /////////////////////////////////////////

        #endregion //////////////////////////////////////////////////////////

        #region utils ////////////////////////////////////////////////////
        #region init ///////////////////////////////////////////////////////////

        /// <summary>
        /// Refills facilities, sets the week to the first entry and restores the blister limit,
        /// then clears the rows and Select All. Last, it restores the expiry date.
        /// </summary>
        public void init()
        {
            loadData();
            // Setting the week raises the shared list handler, which returns at once because the
            // cleared facility combo has no selection.
            pPrintWeek.SelectedIndex = 0;

            //load max items in a blister
            string s = fmPPP.userSettings.Get(Consts.FRONT_LABEL_MAX_ITEM_PER_BLISTER);
            // An empty stored limit selects 10; assigning Text can raise
            // pMaxItem_SelectedIndexChanged, which saves the value back.
            if (s == "")
                pMaxItem.Text = "10"; // default
            else
                pMaxItem.Text = s;

            // Old rows are removed, so a fresh facility choice is needed before printing.
            pPatients.Items.Clear();
            ckSelectAll.Checked = false;

            setDates();
        }

        public void setDates()
        {
            // With no stored start date, expiry is set 56 days after the current start picker.
            // Otherwise the stored expiry is used if it parses, and left as it is if not.
            string d0 = fmPPP.userSettings.Get(Consts.PACK_START_DATE);
            if (d0 == "")
                pExpiryDate.Value = pPackStartDate.Value.AddDays(56);
            else
            {
                DateTime date;
                if (DateTime.TryParse(fmPPP.userSettings.Get(Consts.PACK_EXPIRY_DATE), out date))
                    pExpiryDate.Value = date;
            }
        }

        private void saveDates()
        {
            // Dates are stored as yyyy-MM-dd text, then the settings are saved in one call.
            fmPPP.userSettings.Set(Consts.PACK_START_DATE, pPackStartDate.Value.ToString("yyyy-MM-dd"));
            fmPPP.userSettings.Set(Consts.PACK_PRINT_DATE, pPrintDate.Value.ToString("yyyy-MM-dd"));
            fmPPP.userSettings.Set(Consts.PACK_EXPIRY_DATE, pExpiryDate.Value.ToString("yyyy-MM-dd"));

            fmPPP.userSettings.Save();
        }

        /// <summary>
        /// just for double clicking patient in PatientWindow
        /// </summary>
        /// <param name="p"></param>
        internal void popPatient(Patient p)
        {
            // Turns off the list handler so selecting the facility does not clear and refill the
            // rows.
            _popPatient = false;

            // If the facility is not in the combo, IndexOf returns -1 and the selection is
            // cleared.
            int f1 = cbFacilities.Items.IndexOf(p.Facility);
            cbFacilities.SelectedIndex = f1;
            foreach (Foil foil in p.Foils)
            {
                // Only active foils are added: cycle O in the odd week, E in the even week, and A
                // in either. Rows are appended to the list, checked, without a room column.
                if (((foil.Cycle == "O" && pPrintWeek.SelectedIndex == 0) 
                        || (foil.Cycle == "E" && pPrintWeek.SelectedIndex == 1) 
                        || foil.Cycle == "A") && foil.Status)
                {
                    ListViewItem item = new ListViewItem();
                    item.Text = p.Firstname;
                    item.SubItems.Add(p.Lastname);
                    item.SubItems.Add(foil.Label);
                    item.Tag = foil;
                    pPatients.Items.Add(item);
                    item.Checked = true;
                }
            }
            // The list handler is turned back on for later user changes.
            _popPatient = true;
        }

        internal void popFoils(List<Foil> foils, int facilitySelected, int oddEvenWeek)
        {
            // Both assignments can raise the list handler and reload the rows. The clear below
            // must therefore come after them, or the given foils would be mixed with a full
            // facility list.
            cbFacilities.SelectedIndex = facilitySelected;
            pPrintWeek.SelectedIndex = oddEvenWeek;
            pPatients.Items.Clear();
            // Each given foil is listed as a checked row tagged with that foil, ready for
            // printing.
            foreach (Foil foil in foils)
            {
                Patient p = foil.Patient;
                ListViewItem item = new ListViewItem();
                item.Text = p.Firstname;
                item.SubItems.Add(p.Lastname);
                item.SubItems.Add(foil.Label);
                item.Tag = foil;
                pPatients.Items.Add(item);
                item.Checked = true;
            }
        }
        #endregion //////////////////////////////////////////////////////////

        private void uPrintFrontLabel_Enter(object sender, EventArgs e)
        {
            // Runs on every Enter so a change to the heading setting made elsewhere shows up.
            setupUI();
        }

        private void setupUI()
        {
            // Shows the warning text only when the setting is exactly "True"; otherwise the label
            // is blanked.
            if (fmPPP.userSettings.Get(Consts.REVERSE_FRONTLABEL_HEADINGS) == "True")
                lbReverseFrontLabel.Text = "Heading Reversed";
            else
                lbReverseFrontLabel.Text = "";
        }

        /// <summary>
        /// Changing the print date sets expiry to 56 days after it, overwriting any expiry chosen
        /// by hand.
        /// </summary>
        private void pPrintDate_ValueChanged(object sender, EventArgs e)
        {
            pExpiryDate.Value = pPrintDate.Value.AddDays(56);
        }

        /// <summary>
        /// Each change to the blister limit is saved at once, so init restores it next time.
        /// </summary>
        private void pMaxItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            fmPPP.userSettings.Set(Consts.FRONT_LABEL_MAX_ITEM_PER_BLISTER, pMaxItem.Text);
            fmPPP.userSettings.Save();
        }

        /// <summary>
        /// Attached to pnCommand's Paint event; it draws nothing, so the panel paints normally.
        /// </summary>
        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Changing the pack start date sets expiry to 56 days later; the week passes in
        /// bnPrint_Click rely on this order when shifting dates.
        /// </summary>
        private void pPackStartDate_ValueChanged(object sender, EventArgs e)
        {
            pExpiryDate.Value = pPackStartDate.Value.AddDays(56);
        }

        /// <summary>
        /// The warning appears only when the box becomes ticked, not when it is cleared after a
        /// print.
        /// </summary>
        private void pPrintSelectedDrugs_CheckedChanged(object sender, EventArgs e)
        {
            if (pPrintSelectedDrugs.Checked)
                System.Windows.Forms.MessageBox.Show("Only  drugs ticked in each patients profile will be printed",
                    "Warning",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Moves the command panel up by the scroll value; a value of 100 puts its top at -100
        /// inside its container.
        /// </summary>
        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            pnCommand.Location = new System.Drawing.Point(pnCommand.Location.X, vScrollBar1.Value * -1);
        }

        #endregion //////////////////////////////////////////////////

        /// <summary>
        /// True when any of the five Print only boxes is ticked; bnPrint_Click then takes the
        /// restricted path.
        /// </summary>
        private bool printShortcourseSinemetWarfarinOrS8Cytotoxic
        {
            get
            {
                return printShortcourse.Checked || 
                    printSinemet.Checked ||
                    printWarfarin.Checked || 
                    printS8.Checked ||
                    pCytotoxic.Checked;
            }
        }

        /// <summary>
        /// Clicking the same column reverses the order; clicking another column sorts it ascending.
        /// The sorter is the list's ItemSorter, so Sort applies it.
        /// </summary>
        private void pPatients_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is being sorted.
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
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
                // Set the column number that is to be sorted; default to ascending.
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            pPatients.Sort();
        }
    }
}
