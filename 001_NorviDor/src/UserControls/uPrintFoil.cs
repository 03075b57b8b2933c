/*
 * Builds and prints medication foil labels for the foils a user ticks in a patient list, by one of
 * three routes. Picking a facility fills the list with one row per active foil, and the row's Tag
 * holds the Foil that the print routines read back. For most facilities, prescriptions are laid
 * out as FoilPage objects in the shared pages list, which pd_PrintPage draws with the shapes and
 * points loaded from an XML layout; when any of the five "print only" boxes is ticked, a separate
 * pass keeps only those drug groups. SPAK facilities instead fill a dsMedProfile data set with
 * patient, medicine, week-label and foil rows, which pd_PrintSpak prints one Foil row per page.
 * The pack start and expiry pickers act as shared state: multi-week runs move them forward seven
 * days per week and put them back afterwards, and pageNum is reset before each print and after the
 * last page.
 */
namespace NorviDor.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;
    using Castle.ActiveRecord;
    using NHibernate.Criterion;
    using MelriMex;
    using NorviDor.Objs;
    using NorviDor.Printer;
    using NorviDor.Properties;
    using NLog;
    using NorviDor.Forms;

    public partial class uPrintFoil : UserControl
    {
        /// <summary>
        /// Data set behind SPAK printing; doSpak replaces it with the one it has just built, right
        /// before printing, so pd_PrintSpak reads the current run's rows.
        /// </summary>
        private dsMedProfile dsSpak = new dsMedProfile();
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Index of the next page to draw, shared by pd_PrintPage and pd_PrintSpak. It is set to 0
        /// before each print and after the last page, so a preview and a later print from it both
        /// start at the first page.
        /// </summary>
        private int pageNum;
        /// <summary>
        /// Filled by loadLayout together with points from foil_ppak.xml or foil_rpak.xml, and
        /// passed to each FoilPage.Print.
        /// </summary>
        private List<ShapeObj> shapes;
        private List<PointObj> points;
        /// <summary>
        /// Pages built by the non-SPAK routes; pd_PrintPage draws them in list order.
        /// </summary>
        private List<FoilPage> pages;
        /// <summary>
        /// Printer settings used for every print: loaded from the stored FOIL settings, replaced
        /// when the printer choice changes, and given copies and collate from the controls just
        /// before printing.
        /// </summary>
        private PrinterSettings _settings;
        private fmPPP fmPPP;
        /// <summary>
        /// While false, cbFacilities_SelectedIndexChanged returns at once; popPatient clears it
        /// while it selects a facility so that its own rows are not wiped by a reload.
        /// </summary>
        private bool _popPatient = true;
        private ListViewColumnSorter lvwColumnSorter;
        /// <summary>
        /// Receives doSpak's return value.
        /// </summary>
        private List<VPB_History> tabletPacked = new List<VPB_History>();

        /// <summary>
        /// Win32 DocumentProperties (wide-character form) from winspool.
        /// OpenPrinterPropertiesDialog uses it twice: once to ask the size of the driver's DEVMODE
        /// buffer, and once to show the driver's properties dialog.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("winspool.Drv", EntryPoint = "DocumentPropertiesW", SetLastError = true, ExactSpelling = true, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        static extern int DocumentProperties(IntPtr hwnd, IntPtr hPrinter, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPWStr)] string pDeviceName, IntPtr pDevModeOutput, ref IntPtr pDevModeInput, int fMode);

        /// <summary>
        /// GlobalLock, GlobalUnlock and GlobalFree handle the global memory handle that
        /// PrinterSettings.GetHdevmode returns.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        static extern IntPtr GlobalLock(IntPtr hMem);
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        static extern bool GlobalUnlock(IntPtr hMem);
        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        static extern bool GlobalFree(IntPtr hMem);

        /// <summary>
        /// Managed mirror of the Win32 DEVMODE layout. Struct fields marshal in declaration order,
        /// so the field order and the two 32-character name fields must match the native structure.
        /// </summary>
        public struct DEVMODE
        {
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 32)]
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
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValTStr, SizeConst = 32)]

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

        /// <summary>
        /// Order matters. The sorter is attached before anything fills the list. fmPPP is stored
        /// before init, because init and its helpers read fmPPP.userSettings. LoadPrinterSettings
        /// runs after loadPrinters, so its stored printer name can match an entry in the filled
        /// combo.
        /// </summary>
        public uPrintFoil(fmPPP _fmPPP)
        {
            this.InitializeComponent();
            this.lvwColumnSorter = new ListViewColumnSorter();
            this.pPatients.ListViewItemSorter = this.lvwColumnSorter;

            this.fmPPP = _fmPPP;
            this.loadPrinters();
            LoadPrinterSettings();
            init();
            // The DAA volume box starts hidden and unticked; cbFacilities_SelectedIndexChanged
            // shows and ticks it only for SPAK facilities.
            pAddToDAAVolData.Visible = false;
            pAddToDAAVolData.Checked = false;
            // The scroll range is set to the command panel's height, which bounds how far
            // vScrollBar1_Scroll can move the panel up.
            vScrollBar1.Maximum = pnCommand.Height;
        }

        /// <summary>
        /// Setting cbPrinters.Text on a drop-down list selects the matching printer. That raises
        /// cbPrinters_SelectedIndexChanged, which gives _settings a fresh PrinterSettings.
        /// Assigning the loaded settings afterwards makes the stored ones win.
        /// </summary>
        private void LoadPrinterSettings()
        {
            PrinterSettings loaded = PrinterSettingsObj.LoadPrinterSettings(PrintFormatType.FOIL);
            cbPrinters.Text = loaded.PrinterName;
            _settings = loaded;
        }

        /// <summary>
        /// Empties both lists, then reads a layout file. NGraphics.loadLayout fills shapes through
        /// the ref argument and returns the points, so the points list cleared above is replaced by
        /// the returned one.
        /// </summary>
        private void loadLayout(string fname)
        {
            if (shapes == null)
            {
                shapes = new List<ShapeObj>();
            }
            else
            {
                shapes.Clear();
            }
            if (points == null)
            {
                points = new List<PointObj>();
            }
            else
            {
                points.Clear();
            }
            points = NGraphics.loadLayout(fname, ref shapes);
        }

        /// <summary>
        /// Fills the facility combo with every Facility record. The combo is sorted, and each item
        /// is the Facility object itself, which later handlers cast back with "as Facility".
        /// </summary>
        private void loadData()
        {
            this.cbFacilities.Items.Clear();
            Facility[] fs = Facility.FindAll();
            foreach (Facility f in fs)
            {
                cbFacilities.Items.Add((Object)f);
            }
        }

        /// <summary>
        /// Lists the installed printer names. If enumeration throws, a warning is shown and the
        /// combo keeps whatever was added before the exception.
        /// </summary>
        private void loadPrinters()
        {
            cbPrinters.Items.Clear();
            try
            {
                foreach (String sPrinter in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                {
                    cbPrinters.Items.Add(sPrinter);
                }
            }
            catch
            {

                MessageBox.Show("Please check if any printer installed in this PC", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Needs a selected printer. After the driver dialog, copies and collate are copied back
        /// into the controls, whose change handlers write the same values into _settings again. Any
        /// exception shows a generic error box.
        /// </summary>
        private void bnProperties_Click(object sender, EventArgs e)
        {
            if (cbPrinters.SelectedIndex == -1) { return; }
            try
            {
                OpenPrinterPropertiesDialog(_settings);
                copiesnumericUpDown.Value = _settings.Copies;
                collatedcheckBox.Checked = _settings.Collate;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                MessageBox.Show("Printer settings are incorrect.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Calls DocumentProperties twice. With mode 0 it returns the byte size the driver needs
        /// for its DEVMODE, which sizes the new buffer. With mode 14 (DM_IN_BUFFER, DM_IN_PROMPT
        /// and DM_OUT_BUFFER together) it shows the properties dialog, seeded from the current
        /// DEVMODE, and writes the result into the new buffer.
        /// </summary>
        private void OpenPrinterPropertiesDialog(PrinterSettings printerSettings)
        {
            IntPtr hDevMode = printerSettings.GetHdevmode(printerSettings.DefaultPageSettings);

            IntPtr pDevMode = GlobalLock(hDevMode);
            int cbNeeded = DocumentProperties(
                  this.Handle,
                  IntPtr.Zero,
                  printerSettings.PrinterName,
                  pDevMode,
                  ref pDevMode,
                  0); // Get the size of the DevMode structre.
            // Allocate memory for the DevMode structure.
            IntPtr hDevModeNew = System.Runtime.InteropServices.Marshal.AllocHGlobal(cbNeeded);
            int nRet = DocumentProperties(
                  this.Handle,
                  IntPtr.Zero,
                  printerSettings.PrinterName,
                  hDevModeNew,
                  ref pDevMode,
                  14);
            GlobalUnlock(hDevMode);
            // A return of 1 (IDOK) means the user confirmed, so the new DEVMODE is applied to both
            // the printer settings and their default page settings. On cancel, the settings stay
            // as they were.
            if (nRet == 1)
            {
                printerSettings.SetHdevmode(hDevModeNew);
                printerSettings.DefaultPageSettings.SetHdevmode(hDevModeNew); // Update page settings too
            }
            // Both the handle from GetHdevmode and the buffer allocated above are released,
            // whether or not the dialog was confirmed.
            GlobalFree(hDevMode);

            System.Runtime.InteropServices.Marshal.FreeHGlobal(hDevModeNew);
        }

        /// <summary>
        /// Also wired to pPrintWeek's SelectedIndexChanged, so changing the odd/even week reloads
        /// the list too; the week choice does not filter foils in this handler. Returns early when
        /// no facility is chosen or when popPatient has cleared _popPatient.
        /// </summary>
        private void cbFacilities_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((cbFacilities.SelectedIndex == -1) || !_popPatient)
            {
                return;
            }
            // Any reload of the list hides the record button.
            bRecordIntoPrctiCount.Visible = false;
            pPatients.Items.Clear();
            Facility fac = cbFacilities.SelectedItem as Facility;

            // Only SPAK facilities show and tick the DAA volume box. For other facilities it is
            // hidden and unticked, so the DAA logging steps in the print paths are skipped.
            if (fac.Frequency == Consts.SPAK)
            {
                pAddToDAAVolData.Visible = true;
                pAddToDAAVolData.Checked = true;
            }
            else
            {
                pAddToDAAVolData.Visible = false;
                pAddToDAAVolData.Checked = false;
            }

            // The facility and each patient are read again by id inside one SessionScope, and each
            // patient's Foils are walked within that same scope.
            using (new SessionScope(FlushAction.Auto))
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    fac = Facility.FindById(fac.Id);
                    // The by-room setting is read as the string "True". It is passed to the finder
                    // and also decides whether the returned array is sorted with PatientData's own
                    // comparison.
                    var ps = Patient.FindFacilityPatientData(fac.Id, fmPPP.userSettings.Get(Consts.LIST_PATIENT_BY_ROOM) == "True");
                    if (fmPPP.userSettings.Get(Consts.LIST_PATIENT_BY_ROOM) == "True")
                    {
                        Array.Sort(ps);
                    }

                    // Each patient adds one row per foil whose Status is true, with columns first
                    // name, last name, foil label and room. The Foil itself goes in Tag for the
                    // print routines.
                    foreach (PatientData refP in ps)
                    {
                        Patient p = Patient.FindById(refP.Id);
                        foreach (Foil d in p.Foils)
                        {
                            if (d.Status == true)
                            {
                                ListViewItem item = new ListViewItem();
                                item.Text = p.Firstname;
                                item.SubItems.Add(p.Lastname);
                                item.SubItems.Add(d.Label);
                                item.SubItems.Add(p.Room);
                                item.Tag = d;
                                pPatients.Items.Add(item);
                            }

                        }
                    }
                }
                finally
                {
                    // The default cursor is restored in finally, even if a lookup throws.
                    Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Ticks or unticks every current row to match Select All; rows added later are not
        /// changed.
        /// </summary>
        private void ckSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (ListViewItem item in pPatients.Items)
            {
                item.Checked = ckSelectAll.Checked;
            }
        }

        /// <summary>
        /// Requires a printer name and a selected facility. The dates are saved before any week
        /// loop shifts the pickers. The facility is refreshed, and the run then takes one of three
        /// routes: the "print only" pass for special drugs, the SPAK data-set route, or the
        /// FoilPage route below.
        /// </summary>
        private void bnPrint_Click(object sender, EventArgs e)
        {
            if (cbPrinters.Text.Length == 0)
            {
                MessageBox.Show("A printer must be selected!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (cbFacilities.SelectedIndex == -1) { return; }
            saveDates();

            Facility fac = cbFacilities.SelectedItem as Facility;
            fac.Refresh();
            // Any of the five "print only" boxes sends the whole run to the special-drug pass,
            // whatever the facility type.
            if (printShortcourseSinemetWarfarinOrS8Cytotoxic)
            {
                doShortcourseSinemetWarfarinOrS8Cytotoxic(fac);

            }
            else
            {
                if (fac.Frequency == Consts.SPAK)
                {
                    // The SPAK route prints inside doSpak and returns here, so the front-label and
                    // pack-type reset steps of the FoilPage route do not run for it.
                    tabletPacked = doSpak();
                    pPrintSelectedDrugs.Checked = false;
                    return;
                }
                else
                {
                    // pages is reused across runs and emptied at the start of each.
                    if (pages == null)
                    {
                        pages = new List<FoilPage>();
                    }
                    else
                    {
                        pages.Clear();
                    }
                    // The layout is chosen by frequency prefix: PPAK frequencies use foil_ppak.xml
                    // and every other frequency uses foil_rpak.xml.
                    if (fac.Frequency.StartsWith(Consts.PPAK))
                    {
                        loadLayout("foil_ppak.xml");
                    }
                    else
                    {
                        loadLayout("foil_rpak.xml");
                    }

                    // The progress popup steps once for every row, ticked or not, so its maximum
                    // is the list length.
                    fmPopup pop = new fmPopup("Generating Foils", "");
                    pop.Max = pPatients.Items.Count;
                    pop.Show();

                    // Number of consecutive weekly packs, taken from the four radio buttons. They
                    // share one container, so only one is checked, and 1 is the default.
                    int packNo = 1;
                    if (pPreprint2.Checked)
                    {
                        packNo = 2;
                    }
                    if (pPreprint3.Checked)
                    {
                        packNo = 3;
                    }
                    if (pPreprint4.Checked)
                    {
                        packNo = 4;
                    }

                    List<Foil> foils = new List<Foil>();
                    foreach (ListViewItem item in pPatients.Items)
                    {
                        // DoEvents keeps the popup painted during the long loop, and it also lets
                        // other UI events run mid-loop.
                        Application.DoEvents();
                        pop.Value++;
                        if (item.Checked)
                        {
                            Foil foil = item.Tag as Foil;
                            List<Foil> newfoils = new List<Foil>();
                            // prepareFoils splits the ticked foil into newfoils, using the
                            // max-items combo and the selected-drugs flag. The layout code below
                            // works on these pieces, while the original foil is the one that goes
                            // into the front-label list.
                            Models.FoilPrinter.prepareFoils(ref newfoils, foil, fac, Utils.ToI(pMaxItem.Text), pPrintSelectedDrugs.Checked);

                            // The helpers read pPackStartDate.Value and pExpiryDate.Value
                            // directly, so the pickers carry each week's dates into them. Their
                            // values are saved here and restored after the weeks.
                            DateTime oldPackStart = pPackStartDate.Value;
                            DateTime oldExpiryDate = pExpiryDate.Value;
                            for (int i = 0; i < packNo; i++)
                            {
                                // Each later week moves start and expiry on by 7 days. For
                                // example, with 3 packs the weeks start on the chosen day, 7 days
                                // later and 14 days later.
                                if (i > 0)
                                {
                                    pPackStartDate.Value = pPackStartDate.Value.AddDays(7);
                                    pExpiryDate.Value = pExpiryDate.Value.AddDays(7);
                                }
                                Patient pat = foil.Patient;
                                pop.Label = pat.Fullname;

                                // PRN mode ignores the frequency and builds pages only for
                                // PRN-type prescriptions.
                                if (ckPRN.Checked)
                                {
                                    doPRN(foil, pat);
                                }
                                else
                                {
                                    if ((pat.Facility.Frequency == Consts.P_WEEKLY_UNITDOSE) || (pat.Facility.Frequency == Consts.R_WEEKLY_UNITDOSE))
                                    {
                                        #region weekly unit dose
                                        List<Prescription>[] dosetime = new List<Prescription>[4]; //0: breakfast, 1: lunch, 2: dinner ; 3: bedtime

                                        foreach (Foil f in newfoils)
                                        {
                                            // A split foil holding Sinemet, shortcourse, warfarin,
                                            // S8 or cytotoxic drugs is laid out as weekly
                                            // multi-dose. The facility frequency is switched to
                                            // the matching P or R multi-dose value for the call,
                                            // because doWeeklyMultiDose stamps the current
                                            // frequency on its pages, and is then put back.
                                            if (f.hasSinemetOrShourtcourseOrWarfarinOrS8Cytotoxic)
                                            {
                                                string oldFreq = pat.Facility.Frequency;
                                                if (pat.Facility.Frequency.StartsWith(Consts.PPAK))
                                                {
                                                    pat.Facility.Frequency = Consts.P_WEEKLY_MULTIDOSE;
                                                }
                                                else
                                                {
                                                    pat.Facility.Frequency = Consts.R_WEEKLY_MULTIDOSE;
                                                }
                                                doWeeklyMultiDose(f, pat, i);
                                                pat.Facility.Frequency = oldFreq;
                                            }
                                            else
                                            {
                                                doWeeklyUnitDose(f, pat, dosetime, i);
                                            }
                                        }

                                        FoilPage p = null;
                                        // For each dose time k, prescriptions fill pages four at a
                                        // time, one per column m % 4, under heading k. For
                                        // example, 6 breakfast prescriptions give one page using
                                        // columns 0 to 3 and a second page using columns 0 and 1.
                                        for (int k = 0; k < dosetime.Length; k++)
                                        {
                                            if (dosetime[k] != null)
                                            {
                                                for (int m = 0; m < dosetime[k].Count; m++)
                                                {
                                                    Foil newFoil = dosetime[k][m].Foil;
                                                    string[] heading = new string[4] { newFoil.Heading1, newFoil.Heading2, newFoil.Heading3, newFoil.Heading4 };
                                                    // A new page starts at m = 0, 4, 8 and so on. Since
                                                    // m = 0 always comes first for each k, p is set
                                                    // before it is used, and each page takes its foil
                                                    // from the first prescription placed on it.
                                                    if (m % 4 == 0)
                                                    {
                                                        // The page carries the facility frequency and the
                                                        // room-sort setting, and is dated from the pickers
                                                        // as shifted for this week.
                                                        p = new FoilPage(newFoil, pat.Facility.Frequency, fmPPP.userSettings.IsSortPatientByRoom);
                                                        p.PackStartDate = pPackStartDate.Value;
                                                        p.PackExpiryDate = pExpiryDate.Value;
                                                        pages.Add(p);
                                                    }

                                                    Prescription prescription = dosetime[k][m];
                                                    p.AddPrescription(prescription);
                                                    // Column m % 4, the heading of dose time k, dose
                                                    // slot k, and the current pack start date.
                                                    p.AddRxToColumn(m % 4, prescription, heading[k], k, pPackStartDate.Value);
                                                }
                                            }
                                        }
                                        // Sorts with FoilPage's own ordering, over every page
                                        // built so far in this run, for all patients.
                                        pages.Sort();
                                        #endregion
                                    }
                                    else
                                    {
                                        #region others
                                        // Other frequencies: special-drug foils go through the
                                        // multi-dose switch as above, weekly multi-dose facilities
                                        // use doWeeklyMultiDose, and monthly unit-dose facilities
                                        // use doMonthlyUnitDose; any other frequency produces no
                                        // pages here.
                                        foreach (Foil f in newfoils)
                                        {
                                            if (f.hasSinemetOrShourtcourseOrWarfarinOrS8Cytotoxic)
                                            {
                                                string oldFreq = pat.Facility.Frequency;
                                                if (pat.Facility.Frequency.StartsWith(Consts.PPAK))
                                                {
                                                    pat.Facility.Frequency = Consts.P_WEEKLY_MULTIDOSE;
                                                }
                                                else
                                                {
                                                    pat.Facility.Frequency = Consts.R_WEEKLY_MULTIDOSE;
                                                }
                                                doWeeklyMultiDose(f, pat, i);
                                                pat.Facility.Frequency = oldFreq;
                                            }
                                            else if ((pat.Facility.Frequency == Consts.P_WEEKLY_MULTIDOSE) || (pat.Facility.Frequency == Consts.R_WEEKLY_MULTIDOSE))
                                            {
                                                doWeeklyMultiDose(f, pat, i);
                                            }
                                            else if ((pat.Facility.Frequency == Consts.P_MONTHLY_UNITDOSE) || (pat.Facility.Frequency == Consts.R_MONTHLY_UNITDOSE))
                                            {
                                                doMonthlyUnitDose(f, pat, i);
                                            }
                                        }
                                        #endregion
                                    }
                                    // Monthly unit-dose pages are sorted again after each week's
                                    // pass.
                                    if ((pat.Facility.Frequency == Consts.P_MONTHLY_UNITDOSE) || (pat.Facility.Frequency == Consts.R_MONTHLY_UNITDOSE))
                                        pages.Sort();
                                }
                            }
                            // Start is restored before expiry because setting the start raises
                            // pPackStartDate_ValueChanged, which resets expiry to start plus 56
                            // days; restoring expiry second keeps its saved value.
                            pPackStartDate.Value = oldPackStart;
                            pExpiryDate.Value = oldExpiryDate;
                            // The room-sort setting is copied onto the foil, and each ticked foil
                            // is added once to the list used for the pack-type reset and front
                            // labels.
                            foil.SortByRoom = fmPPP.userSettings.IsSortPatientByRoom;
                            foils.Add(foil);
                        }
                    }

                    // In PRN mode, the page count is added to QtyPrinted of the stock item whose
                    // product code is the pack prefix followed by "PRN". If no such item is found,
                    // nothing is counted.
                    if (ckPRN.Checked && pages.Count > 0)
                    {
                        string prodcode = "";
                        if (fac.Frequency.StartsWith(Consts.PPAK))
                        {
                            prodcode = Consts.PPAK + "PRN";
                        }
                        else if (fac.Frequency.StartsWith(Consts.RPAK))
                        {
                            prodcode = Consts.RPAK + "PRN";
                        }
                        ItemMaster itm = ItemMaster.FindFirst(Expression.Eq("ProdCode", prodcode));
                        if (itm != null)
                        {
                            itm.QtyPrinted = itm.QtyPrinted + pages.Count;
                            itm.Update();
                        }
                    }
                    else
                    {
                        //if it is not for printing prn, unflag some of the drugs that should not be printed by this routine.
                        foreach (FoilPage p in pages)
                        {
                            // The flag is set both on the page's own prescription list and on
                            // every prescription held in each column's blisters, so both views
                            // agree.
                            foreach (Prescription prescription in p.med.Prescriptions)
                            {
                                prescription.PrintInFoil = !prescription.Shortcourse && !prescription.Sinemet && !prescription.Warfarin && !prescription.IsS8Drug && !prescription.IsCytotoxic;
                            }

                            foreach (FoilColumn col in p.columns)
                            {
                                foreach (FoilBlister blister in col.blisters)
                                {
                                    foreach (Prescription prescription in blister.rxs)
                                    {
                                        prescription.PrintInFoil = !prescription.Shortcourse && !prescription.Sinemet && !prescription.Warfarin && !prescription.IsS8Drug && !prescription.IsCytotoxic;
                                    }
                                }
                            }
                        }
                        // A page is kept when any prescription in its med list is printable; the
                        // inner loop stops at the first one. Pages with no printable prescription,
                        // or with none at all, are dropped. p.PrintInFoil ends as the last value
                        // checked.
                        List<FoilPage> newPages = new List<FoilPage>();
                        foreach (FoilPage p in pages)
                        {
                            foreach (Prescription prescription in p.med.Prescriptions)
                            {
                                p.PrintInFoil = prescription.PrintInFoil;
                                if (p.PrintInFoil == true)
                                {
                                    newPages.Add(p);
                                    break;
                                }
                            }
                        }
                        pages = newPages;
                    }

                    pop.Dispose();

                    // Pack sequence numbers per week. The counter restarts at 1 whenever a page's
                    // patient differs from the previously numbered page; for example, pages for
                    // patients A, A and B in week 0 get 1, 2 and 1. ComputePackSequence also
                    // receives the full page list.
                    int newPatId = -1;
                    for (int weekNum = 0; weekNum < packNo; weekNum++)
                    {
                        int patOrderInWeek = 1;
                        foreach (FoilPage p in pages)
                        {
                            if (p.WeekNumber == weekNum)
                            {
                                if (newPatId != p.Patient.Id)
                                {
                                    newPatId = p.Patient.Id;
                                    patOrderInWeek = 1;
                                }
                                p.ComputePackSequence(weekNum, patOrderInWeek++, pages);
                            }
                        }
                    }

                    // Logs the page count, marked for inclusion in reports, with no patient
                    // attached.
                    if (pAddToDAAVolData.Checked)
                    {
                        Models.PrintLog.AddPrintLog(Consts.PRINT_LOG_FOIL, pages.Count, Consts.INCLUDE_IN_REPORT, "", Consts.UNKNOWN_PATIENT, fac.ForCommunity);
                    }

                    this.pageNum = 0;
                    // A new PrintDocument each run keeps exactly one PrintPage handler attached.
                    // Copies and collate are taken from the controls at this moment.
                    this.printDocument1 = new PrintDocument();
                    this._settings.Copies = (Int16)this.copiesnumericUpDown.Value;
                    this._settings.Collate = this.collatedcheckBox.Checked;
                    printDocument1.PrinterSettings = _settings;
                    printDocument1.PrintPage += new PrintPageEventHandler(this.pd_PrintPage);
                    // The preview dialog is sized and placed over the parent. In both branches
                    // pd_PrintPage walks the pages from pageNum 0.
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
                    {
                        printDocument1.Print();
                    }

                    // After printing, each foil's Sinemet and shortcourse pack types are reset. If
                    // front labels are wanted, the foils go to the main form together with the
                    // current facility and week choices.
                    foreach (Foil f in foils)
                    {
                        f.ResetSinemetAndShortcoursePackType();
                    }
                    if (pPrintFoil.Checked)
                    {
                        this.fmPPP.popFoilsToPrintFrontLabel(foils, cbFacilities.SelectedIndex, pPrintWeek.SelectedIndex);
                    }
                    // Clearing the selected-drugs box shows no warning, because its handler warns
                    // only when the box is ticked.
                    pPrintSelectedDrugs.Checked = false;
                }
            }

        }

        /// <summary>
        /// Prints only the drug groups whose boxes are ticked. Each ticked foil is split by
        /// prepareFoilsForS8WarfarinCytotoxic, and each piece holding a special drug is laid out as
        /// weekly multi-dose for every week. Each prescription is then flagged printable only if it
        /// belongs to a ticked group, and pages with nothing printable are dropped. Logging,
        /// printing and front labels follow the same steps as the main route.
        /// </summary>
        private void doShortcourseSinemetWarfarinOrS8Cytotoxic(Facility fac)
        {
            if (pages == null)
            {
                pages = new List<FoilPage>();
            }
            else
            {
                pages.Clear();
            }
            // Here the layout is chosen by IsRPak rather than by the frequency prefix.
            if (fac.IsRPak)
            {
                loadLayout("foil_rpak.xml");
            }
            else
            {
                loadLayout("foil_ppak.xml");
            }
            fmPopup pop = new fmPopup("Generating Foils", "");
            pop.Max = pPatients.Items.Count;
            pop.Show();

            int packNo = 1;
            if (pPreprint2.Checked)
            {
                packNo = 2;
            }
            if (pPreprint3.Checked)
            {
                packNo = 3;
            }
            if (pPreprint4.Checked)
            {
                packNo = 4;
            }

            List<Foil> foils = new List<Foil>();
            foreach (ListViewItem item in pPatients.Items)
            {
                Application.DoEvents();
                pop.Value++;
                if (item.Checked)
                {
                    Foil foil = item.Tag as Foil;
                    List<Foil> newfoils = new List<Foil>();
                    Models.FoilPrinter.prepareFoilsForS8WarfarinCytotoxic(ref newfoils, foil, fac, Utils.ToI(pMaxItem.Text), pPrintSelectedDrugs.Checked);
                    Patient pat = foil.Patient;
                    pop.Label = pat.Fullname;
                    DateTime oldPackStart = pPackStartDate.Value;
                    DateTime oldExpiryDate = pExpiryDate.Value;
                    for (int i = 0; i < packNo; i++)
                    {
                        if (i > 0)
                        {
                            pPackStartDate.Value = pPackStartDate.Value.AddDays(7);
                            pExpiryDate.Value = pExpiryDate.Value.AddDays(7);
                        }
                        foreach (Foil f in newfoils)
                        {
                            if (f.hasSinemetOrShourtcourseOrWarfarinOrS8Cytotoxic)
                            {
                                // The frequency is switched to the multi-dose value for the call
                                // and then restored. If it starts with neither prefix, it is left
                                // as it is.
                                string oldFreq = pat.Facility.Frequency;
                                if (pat.Facility.Frequency.StartsWith(Consts.PPAK))
                                {
                                    pat.Facility.Frequency = Consts.P_WEEKLY_MULTIDOSE;
                                }
                                else if (pat.Facility.Frequency.StartsWith(Consts.RPAK))
                                {
                                    pat.Facility.Frequency = Consts.R_WEEKLY_MULTIDOSE;
                                }
                                doWeeklyMultiDose(f, pat, i);
                                pat.Facility.Frequency = oldFreq;
                            }
                        }


                        foil.SortByRoom = fmPPP.userSettings.IsSortPatientByRoom;
                        foils.Add(foil);
                    }
                    // Same restore order as the main route: start first, then expiry, so the start
                    // handler's reset of the expiry does not stick.
                    pPackStartDate.Value = oldPackStart;
                    pExpiryDate.Value = oldExpiryDate;
                }
            }

            foreach (FoilPage p in pages)
            {
                foreach (Prescription prescription in p.med.Prescriptions)
                {
                    // For example, with only Warfarin and S8 ticked, a warfarin prescription is
                    // printable and a Sinemet-only one is not.
                    prescription.PrintInFoil = (printShortcourse.Checked && prescription.Shortcourse)
                                                || (printSinemet.Checked && prescription.Sinemet)
                                                || (printWarfarin.Checked && prescription.Warfarin)
                                                || (printS8.Checked && prescription.IsS8Drug)
                                                || (pCytotoxic.Checked && prescription.IsCytotoxic);
                }

                foreach (FoilColumn col in p.columns)
                {
                    foreach (FoilBlister blister in col.blisters)
                    {
                        foreach (Prescription prescription in blister.rxs)
                        {
                            prescription.PrintInFoil = (printShortcourse.Checked && prescription.Shortcourse)
                                                    || (printSinemet.Checked && prescription.Sinemet)
                                                    || (printWarfarin.Checked && prescription.Warfarin)
                                                    || (printS8.Checked && prescription.IsS8Drug)
                                                    || (pCytotoxic.Checked && prescription.IsCytotoxic);
                        }
                    }
                }
            }
            // Same page filter as the main route: a page is kept when any prescription in its med
            // list is printable.
            List<FoilPage> newPages = new List<FoilPage>();
            foreach (FoilPage p in pages)
            {
                foreach (Prescription prescription in p.med.Prescriptions)
                {
                    p.PrintInFoil = prescription.PrintInFoil;
                    if (p.PrintInFoil == true)
                    {
                        newPages.Add(p);
                        break;
                    }
                }
            }
            pages = newPages;

            pop.Dispose();

            // The DAA log counts only the pages that survived the filter.
            if (pAddToDAAVolData.Checked)
            {
                Models.PrintLog.AddPrintLog(Consts.PRINT_LOG_FOIL, pages.Count, Consts.INCLUDE_IN_REPORT, "", Consts.UNKNOWN_PATIENT, fac.ForCommunity);
            }

            this.pageNum = 0;
            this.printDocument1 = new PrintDocument();
            this._settings.Copies = (Int16)this.copiesnumericUpDown.Value;
            this._settings.Collate = this.collatedcheckBox.Checked;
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
            {
                printDocument1.Print();
            }

            foreach (Foil f in foils)
            {
                f.ResetSinemetAndShortcoursePackType();
            }
            if (pPrintFoil.Checked)
            {
                fmPPP.popFoilsToPrintFrontLabel(foils, cbFacilities.SelectedIndex, pPrintWeek.SelectedIndex);
            }
            pPrintSelectedDrugs.Checked = false;
        }

        /// <summary>
        /// Sets the expiry picker from user settings. When the stored pack start date is empty,
        /// expiry becomes the current start plus 56 days. Otherwise the stored expiry is used if it
        /// parses, and the picker is left unchanged if it does not.
        /// </summary>
        public void setDates()
        {
            string s = fmPPP.userSettings.Get(Consts.PACK_START_DATE);
            DateTime dt;
            if (s == "")
            {
                pExpiryDate.Value = pPackStartDate.Value.AddDays(56);
            }
            else
            {
                if (DateTime.TryParse(fmPPP.userSettings.Get(Consts.PACK_EXPIRY_DATE), out dt))
                {
                    pExpiryDate.Value = dt;
                }
            }
        }

        /// <summary>
        /// Stores the three dates as yyyy-MM-dd text and saves the settings. It is called before
        /// printing, so the user's choices are stored rather than the shifted weekly values.
        /// </summary>
        private void saveDates()
        {
            fmPPP.userSettings.Set(Consts.PACK_START_DATE, pPackStartDate.Value.ToString("yyyy-MM-dd"));
            fmPPP.userSettings.Set(Consts.PACK_PRINT_DATE, pPrintDate.Value.ToString("yyyy-MM-dd"));
            fmPPP.userSettings.Set(Consts.PACK_EXPIRY_DATE, pExpiryDate.Value.ToString("yyyy-MM-dd"));
            fmPPP.userSettings.Save();
        }

        /// <summary>
        /// SPAK route. It first collects the ticked foils as keys of the form "-patientId-foilId-"
        /// (patient 12, foil 3 gives "-12-3-") and the distinct patient ids in list order. For each
        /// week and patient it then adds a week-label row, a patient row the first time, medicine
        /// rows, and one Foil row per pack (or per PRN drug). The finished data set becomes dsSpak
        /// and is printed by pd_PrintSpak.
        /// </summary>
        private List<VPB_History> doSpak()
        {
            List<VPB_History> packing_histories = new List<VPB_History>();

            fmPopup pop = new fmPopup("Generating reports", "Generating reports...");
            pop.Show();
            Facility fac = null;
            List<string> dbStrings = new List<string>();
            List<int> patindexes = new List<int>();
            foreach (ListViewItem item in pPatients.Items)
            {
                if (item.Checked)
                {
                    Foil foil = item.Tag as Foil;
                    // The dashes on both sides keep the keys distinct: "-1-23-" and "-12-3-"
                    // differ, while the bare joined digits would be the same.
                    dbStrings.Add(String.Format("-{0}-{1}-", foil.Patient.Id, foil.Id));
                    // fac is set for each newly seen patient, so it ends as the facility of the
                    // last distinct patient. It stays null when nothing is ticked, which skips the
                    // DAA logging.
                    if (!patindexes.Contains(foil.Patient.Id))
                    {
                        patindexes.Add(foil.Patient.Id);
                        fac = foil.Patient.Facility;
                    }
                }
            }

            dsMedProfile ds = new dsMedProfile();
            using (new SessionScope(FlushAction.Auto))
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    // The tables are fetched by name from the typed dsMedProfile, and the column
                    // names used below must exist in them.
                    DataTable tbPat = ds.Tables["Patient"];
                    DataTable tbMed = ds.Tables["MedProfile"];
                    DataTable tbFoil = ds.Tables["Foil"];
                    DataTable tbWeekLabel = ds.Tables["SpakWeekLabel"];
                    int packNo = 1;
                    if (pPreprint2.Checked)
                    {
                        packNo = 2;
                    }
                    if (pPreprint3.Checked)
                    {
                        packNo = 3;
                    }
                    if (pPreprint4.Checked)
                    {
                        packNo = 4;
                    }
                    DateTime oldPackStart = pPackStartDate.Value;
                    DateTime oldExpiryDate = pExpiryDate.Value;
                    for (int i = 0; i < packNo; i++)
                    {
                        if (i > 0)
                        {
                            // Same 7-day shift per later week as the main route;
                            // pPackStartDate_ValueChanged also fires here.
                            pPackStartDate.Value = pPackStartDate.Value.AddDays(7);
                            pExpiryDate.Value = pExpiryDate.Value.AddDays(7);
                        }
                        foreach (int patIndex in patindexes)
                        {
                            // An error for one patient and week is logged and shown, and the loop
                            // moves on to the next patient.
                            try
                            {
                                DateTime startDate = pPackStartDate.Value;
                                // The week-label row is keyed by currWeek = patient * 100 + week
                                // index. The foil rows below use the same formula, which links the
                                // two.
                                SpakPrepareWeekLabel(tbWeekLabel, patIndex, startDate, i);
                                Patient pat = SpakPreparePatientHeader(tbPat, patIndex);
                                // Items per blister come from the combo unless the patient has a
                                // positive value of their own.
                                int itemPerBlister = Utils.ToI(pMaxItem.Text);
                                if (pat.MaxItemPerBlister > 0)
                                {
                                    itemPerBlister = pat.MaxItemPerBlister;
                                }
                                // drugcount is passed as SpakPrepareMedHeader's rowId and keeps
                                // counting across all of this patient's foils for the week.
                                int drugcount = 1;
                                foreach (Foil foil in pat.Foils)
                                {
                                    // Only this patient's foils that were ticked in the list are
                                    // printed, matched through the same key format.
                                    string textPninfo = String.Format("-{0}-{1}-", foil.Patient.Id, foil.Id);
                                    if (dbStrings.Contains(textPninfo))
                                    {
                                        List<SpakFoil> newPacks = new List<SpakFoil>();
                                        // The first pack is created before any prescription is
                                        // looked at, so every processed foil has at least pack 1.
                                        SpakFoil newpack = new SpakFoil(pat, foil.Id, 1);
                                        newpack.Foil = foil;
                                        newPacks.Add(newpack);
                                        foreach (Prescription p in foil.Prescriptions)
                                        {
                                            // Filters: skip expired or ceased prescriptions; in
                                            // PRN mode keep only the PRN pack type, otherwise only
                                            // PACKED; with selected-drugs only, skip drugs not
                                            // ticked in the profile.
                                            if (p.hasExpiredOrCeased)
                                                continue;
                                            if (ckPRN.Checked && p.PackType != Consts.PRN)
                                                continue;
                                            if (!ckPRN.Checked && p.PackType != Consts.PACKED)
                                                continue;
                                            if (pPrintSelectedDrugs.Checked && p.PrintIt == 0)
                                                continue;

                                            // Shortcourse, warfarin, Sinemet, insulin, S8 and
                                            // cytotoxic drugs are never put into SPAK packs.
                                            if (!p.Shortcourse && !p.Warfarin && !p.Sinemet && !p.Insulin && !p.IsS8Drug && !p.IsCytotoxic)
                                            {
                                                // A new pack starts when the current one has
                                                // prescriptions and its MaxItemInAllTimeslot is a
                                                // positive multiple of the items-per-blister limit.
                                                // For example, with a limit of 4, reaching 4 starts
                                                // pack 2, numbered newPacks.Count + 1.
                                                if ((newpack.Prescriptions.Count > 0) && (newpack.MaxItemInAllTimeslot > 0) && (newpack.MaxItemInAllTimeslot % itemPerBlister == 0))
                                                {
                                                    newpack = new SpakFoil(pat, foil.Id, newPacks.Count + 1);
                                                    newpack.Foil = foil;
                                                    newPacks.Add(newpack);
                                                }
                                                newpack.Prescriptions.Add(p);
                                            }
                                        }

                                        string text1 = "";
                                        string text2 = "";
                                        string text3 = "";
                                        string text4 = "";
                                        // totalDrugs counts the medicine rows actually added for
                                        // this foil. It is passed as SpakPrepareMedHeader's
                                        // drugcount, so it also numbers PRN keys, and a foil with
                                        // no rows added gets no foil rows.
                                        int totalDrugs = 0;
                                        try
                                        {
                                            foreach (SpakFoil sp in newPacks)
                                            {
                                                foreach (Prescription p in sp.Prescriptions)
                                                {
                                                    // The week is passed 1-based, as i + 1.
                                                    SpakPrepareMedHeader(tbMed, pat, sp, p, ref drugcount, ref totalDrugs, i + 1);
                                                }
                                            }
                                        }
                                        catch (Exception ex)
                                        {
                                            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        }
                                        // Console trace of every medicine row in the table so far,
                                        // not only this foil's rows.
                                        foreach (DataRow dr in tbMed.Rows)
                                        {
                                            Console.WriteLine(String.Format("PatientID={0}; FoilID={1}; Week={2}", pat.Id, Utils.ToI(dr, "FoilId"), i));
                                        }

                                        if (totalDrugs > 0)
                                        {
                                            // PRN mode makes one foil row per PRN drug instead of
                                            // one per pack.
                                            if (ckPRN.Checked)
                                            {
                                                SpakPreparePRNBlisters(tbFoil, pat, foil, i);
                                            }
                                            else
                                            {
                                                try
                                                {
                                                    foreach (SpakFoil sp in newPacks)
                                                    {
                                                        // Non-PRN key: the pack's FoilId * 10 + the 1-based
                                                        // week; for example, FoilId 3 with week index 0
                                                        // gives 31. If a row with that key is already in the
                                                        // table, this pack adds no row.
                                                        int FoilId = sp.FoilId * 10 + i + 1;
                                                        if (ckPRN.Checked)
                                                        {
                                                            FoilId = (pat.Id * 10000 + sp.FoilId * 100 + totalDrugs) * 10 + i + 1;
                                                        }
                                                        foreach (DataRow dr in tbFoil.Rows)
                                                        {
                                                            if (Utils.ToI(dr, "FoilId") == FoilId)
                                                            {
                                                                FoilId = -1;
                                                                break;
                                                            }
                                                        }
                                                        if (FoilId != -1)
                                                        {

                                                            DataRow foilRow = tbFoil.NewRow();
                                                            // Ties the row to this patient's week labels; for
                                                            // example, patient 12 with week index 1 gives 1201.
                                                            foilRow["currWeek"] = patIndex * 100 + i;
                                                            // Label of the form "Pack 2 of 3".
                                                            if (newPacks.Count > 0)
                                                            {
                                                                foilRow["PackLabel"] = String.Format("Pack {0} of {1}", sp.PackNumber, newPacks.Count);
                                                            }
                                                            // For each of the 7 days from the start, each of the
                                                            // four dose slots gets one line per drug taken that
                                                            // day, written as name, "x", dose, with lines joined
                                                            // by newlines. Columns are named Bubble{day}{slot},
                                                            // so Bubble31 is day 3, slot 1.
                                                            for (int a = 1; a <= 7; a++)
                                                            {
                                                                string RowCaption1 = String.Format("Bubble{0}1", a);
                                                                string RowCaption2 = String.Format("Bubble{0}2", a);
                                                                string RowCaption3 = String.Format("Bubble{0}3", a);
                                                                string RowCaption4 = String.Format("Bubble{0}4", a);

                                                                text1 = "";
                                                                text2 = "";
                                                                text3 = "";
                                                                text4 = "";
                                                                foreach (Prescription p in sp.Prescriptions)
                                                                {
                                                                    // These checks repeat the pack-type and
                                                                    // selected-drug filters, so only drugs of this run's
                                                                    // pack type appear in the bubbles.
                                                                    if (ckPRN.Checked && (p.PackType == Consts.PACKED || p.PackType == Consts.UNPACKED))
                                                                        continue;
                                                                    if (!ckPRN.Checked && (p.PackType == Consts.UNPACKED || p.PackType == Consts.PRN))
                                                                        continue;
                                                                    if (pPrintSelectedDrugs.Checked && p.PrintIt == 0)
                                                                        continue;

                                                                    if (p.IsOnThisDay(pPackStartDate.Value.AddDays(a - 1)))
                                                                    {
                                                                        // Name choice: the PrintGenericName app setting
                                                                        // wins, then generic-before-trade, then generic name
                                                                        // with strength and form, else the trade name; names
                                                                        // are cut by capLength.
                                                                        string drugname = p.DrugName;
                                                                        if (Settings.Default.PrintGenericName)
                                                                            drugname = p.zDrugName;
                                                                        else if (fmPPP.userSettings.IsToPrintGenericNameFirst)
                                                                            drugname = p.GenericBeforeTradeName;
                                                                        else if (fmPPP.userSettings.IsToPrintGenericNameStrengthFormOnly)
                                                                            drugname = p.GenericFullName;

                                                                        if (p.Dose1 > 0)
                                                                        {
                                                                            if (text1 == "")
                                                                                text1 = String.Format("{0}x{1}", capLength(drugname), p.Dose1z);
                                                                            else
                                                                                text1 = String.Format("{0}\n{1}x{2}", text1, capLength(drugname), p.Dose1z);
                                                                        }
                                                                        if (p.Dose2 > 0)
                                                                        {
                                                                            if (text2 == "")
                                                                                text2 = String.Format("{0}x{1}", capLength(drugname), p.Dose2z);
                                                                            else
                                                                                text2 = String.Format("{0}\n{1}x{2}", text2, capLength(drugname), p.Dose2z);
                                                                        }
                                                                        if (p.Dose3 > 0)
                                                                        {
                                                                            if (text3 == "")
                                                                                text3 = String.Format("{0}x{1}", capLength(drugname), p.Dose3z);
                                                                            else
                                                                                text3 = String.Format("{0}\n{1}x{2}", text3, capLength(drugname), p.Dose3z);
                                                                        }
                                                                        if (p.Dose4 > 0)
                                                                        {
                                                                            if (text4 == "")
                                                                                text4 = String.Format("{0}x{1}", capLength(drugname), p.Dose4z);
                                                                            else
                                                                                text4 = String.Format("{0}\n{1}x{2}", text4, capLength(drugname), p.Dose4z);
                                                                        }
                                                                    }
                                                                }

                                                                foilRow[RowCaption1] = text1;
                                                                foilRow[RowCaption2] = text2;
                                                                foilRow[RowCaption3] = text3;
                                                                foilRow[RowCaption4] = text4;
                                                            }
                                                            foilRow["PatId"] = pat.Id;
                                                            foilRow["FoilId"] = FoilId;
                                                            foilRow["FoilName"] = sp.Foil.Label;
                                                            foilRow["Heading1"] = sp.Foil.Heading1;
                                                            foilRow["Heading2"] = sp.Foil.Heading2;
                                                            foilRow["Heading3"] = sp.Foil.Heading3;
                                                            foilRow["Heading4"] = sp.Foil.Heading4;
                                                            // Meds1 to Meds4 take the texts as they stand after
                                                            // the last day of the loop.
                                                            foilRow["Meds1"] = text1.ToString();
                                                            foilRow["Meds2"] = text2.ToString();
                                                            foilRow["Meds3"] = text3.ToString();
                                                            foilRow["Meds4"] = text4.ToString();
                                                            foilRow["PackStartDate"] = pPackStartDate.Value;
                                                            foilRow["PackExpiryDate"] = pExpiryDate.Value;
                                                            tbFoil.Rows.Add(foilRow);
                                                        }
                                                    }
                                                }
                                                catch (Exception ex)
                                                {
                                                    MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                logger.Error(ex.Message);
                                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                        }
                    }
                    // Start is restored before expiry for the same reason as in the main route.
                    pPackStartDate.Value = oldPackStart;
                    pExpiryDate.Value = oldExpiryDate;
                }
                finally
                {
                    Cursor = Cursors.Default;
                    pop.Dispose();
                }
            }

            // Logs the number of ticked foils, not a page count.
            if (pAddToDAAVolData.Checked && fac != null)
            {
                Models.PrintLog.AddPrintLog(Consts.PRINT_LOG_FOIL, dbStrings.Count, Consts.INCLUDE_IN_REPORT, "", Consts.UNKNOWN_PATIENT, fac.ForCommunity);
            }

            dbStrings.Clear();
            dbStrings = null;

            dsSpak = ds;
            this.pageNum = 0;
            this.printDocument1 = new PrintDocument();
            this._settings.Copies = (Int16)this.copiesnumericUpDown.Value;
            this._settings.Collate = this.collatedcheckBox.Checked;
            // SPAK paper size comes from settings, defaulting to 790 by 1250. PaperSize takes
            // hundredths of an inch, and the size is applied only when the user has not chosen the
            // printer's own paper size.
            int PaperWidth = Utils.ToI(fmPPP.userSettings.Get(Consts.SPAK_PAPER_WIDTH), 790);
            int PaperHeight = Utils.ToI(fmPPP.userSettings.Get(Consts.SPAK_PAPER_HEIGHT), 1250);
            printDocument1.PrinterSettings = _settings;
            if (!fmPPP.userSettings.UsePrinterPaperSizeForSpak)
            {
                printDocument1.DefaultPageSettings.PaperSize = new PaperSize("Spak", PaperWidth, PaperHeight);
            }
            printDocument1.PrintPage += new PrintPageEventHandler(this.pd_PrintSpak);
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
            {
                printDocument1.Print();
            }

            // Returns the list created at the start of this method.
            return packing_histories;
        }

        /// <summary>
        /// Adds a row of day labels for one patient and week. day1 to day7 hold the dates from
        /// startDate as dd/MM/yy, and weekday1 to weekday7 hold names from calcWeekName. In PRN
        /// mode the dates are blank and every weekday reads "PRN". The new row is added in every
        /// call.
        /// </summary>
        private void SpakPrepareWeekLabel(DataTable tbWeekLabel, int patId, DateTime startDate, int currWeek)
        {
            DataRow newRow = null;
            foreach (DataRow dr in tbWeekLabel.Rows)
            {
                if (Utils.ToI(dr, "PatId") == patId)
                {
                    newRow = dr;
                    break;
                }
            }
            newRow = tbWeekLabel.NewRow();
            newRow["PatId"] = patId;
            newRow["currWeek"] = patId * 100 + currWeek;
            // Weekday names follow the start picker's day of the week, which the caller keeps
            // equal to startDate.
            DayOfWeek newDayOfWeek = pPackStartDate.Value.DayOfWeek;
            for (int i = 1; i <= 7; i++)
            {
                string dayi = String.Format("day{0}", i);
                string weekdayi = String.Format("weekday{0}", i);
                newRow[dayi] = startDate.AddDays(i - 1).ToString("dd/MM/yy");
                if (ckPRN.Checked)
                {
                    newRow[dayi] = "";
                    newRow[weekdayi] = "PRN";
                }
                else
                {
                    newRow[weekdayi] = calcWeekName(newDayOfWeek, i);
                }
            }

            tbWeekLabel.Rows.Add(newRow);
        }

        /// <summary>
        /// Returns the patient, and adds its header row only the first time that patient appears in
        /// the table. Later weeks reuse that row, including the first week's start and expiry
        /// dates.
        /// </summary>
        private Patient SpakPreparePatientHeader(DataTable tbPat, int patId)
        {
            Patient pat = Patient.FindById(patId);
            DataRow newRow = null;
            foreach (DataRow dr in tbPat.Rows)
            {
                if (Utils.ToI(dr, "PatId") == patId)
                {
                    newRow = dr;
                    break;
                }
            }
            if (newRow == null)
            {
                newRow = tbPat.NewRow();
                newRow["PatId"] = pat.Id;
                newRow["FirstName"] = pat.Firstname;
                newRow["LastName"] = pat.Lastname;
                newRow["FullName"] = pat.Fullname;
                newRow["SortField"] = pat.Lastname + pat.Firstname;
                newRow["FacilityName"] = pat.Facility.Name;
                // Address: community patients get their full address; others get the facility name
                // followed by " Room: " and the room when the room is not blank, otherwise just
                // the facility name.
                if (pat.Facility.ForCommunity == Consts.FOR_COMMUNITY_PATIENT)
                {
                    newRow["Address"] = pat.FullAddress;
                }
                else if (pat.Room.Trim().Length > 0)
                {
                    newRow["Address"] = String.Format("{0} Room: {1}", pat.Facility.Name, pat.Room);
                }
                else
                {
                    newRow["Address"] = String.Format("{0}", pat.Facility.Name);
                }
                newRow["Allergies"] = pat.Allergies;
                newRow["RoomNo"] = pat.Room;
                // DOB is written only when it is present and its year is after 1900; otherwise the
                // column stays unset.
                if (pat.Dob != null)
                {
                    if (pat.Dob.Value.Year > 1900)
                    {
                        newRow["DOB"] = pat.Dob;
                    }
                }
                newRow["DoctorName"] = pat.DoctorFullname;
                newRow["PhoneNum"] = pat.Telephone;
                // Photos go through ConvertToSquareImage, at 500 for the patient and 200 for
                // drugs.
                newRow["PatientPhoto"] = Utils.ConvertToSquareImage(pat.Photo, 500);
                newRow["PharmName"] = fmPPP.userSettings.PharmacyName;
                // Carriage returns become spaces and line feeds are dropped, so the pharmacy
                // address fits on one line.
                newRow["PharmAddress"] = fmPPP.userSettings.PharmacyAddress.Replace("\r", " ").Replace("\n", "");
                newRow["PharmPhone"] = fmPPP.userSettings.PharmacyPhone;
                newRow["PrintDate"] = pPrintDate.Value;
                newRow["StartDate"] = pPackStartDate.Value;
                newRow["ExpiryDate"] = pExpiryDate.Value;
                tbPat.Rows.Add(newRow);
            }
            return pat;
        }

        /// <summary>
        /// Adds one medicine row and returns 1. It returns 0 with no change when the prescription
        /// is filtered out or is taken on none of the 7 days from the start picker. rowId and
        /// drugcount go up only when a row is added, and numOfWeek is 1-based.
        /// </summary>
        private int SpakPrepareMedHeader(DataTable tbMed, Patient pat, SpakFoil foil, Prescription p, ref int rowId, ref int drugcount, int numOfWeek)
        {
            Drug drug = null;
            // The drug lookup runs before the filters, so it also runs for prescriptions that are
            // then skipped.
            if (p.DrugCode != "")
            {
                drug = Drug.FindByCode2(p.DrugCode);
            }
            if (p.hasExpiredOrCeased) return 0;
            if (ckPRN.Checked && p.PackType != Consts.PRN) return 0;
            if (!ckPRN.Checked && p.PackType != Consts.PACKED) return 0;
            if (pPrintSelectedDrugs.Checked && p.PrintIt == 0) return 0;

            bool isEmpty = true;
            // The prescription counts only if it falls on at least one of the 7 days from the
            // start picker.
            for (int i = 1; i <= 7; i++)
            {
                if (p.IsOnThisDay(pPackStartDate.Value.AddDays(i - 1)))
                {
                    isEmpty = false;
                    break;
                }
            }
            // Uses the same keys as the foil rows: the pack's FoilId * 10 + week, or in PRN mode
            // the per-drug key that SpakPreparePRNBlisters builds from the same running count.
            int FoilId = foil.FoilId * 10 + numOfWeek;
            if (ckPRN.Checked)
            {
                FoilId = (pat.Id * 10000 + foil.Foil.Id * 100 + drugcount) * 10 + numOfWeek;
            }
            if (isEmpty) return 0;

            DataRow medRow = tbMed.NewRow();
            medRow["PatId"] = pat.Id;
            medRow["FoilId"] = FoilId;
            // RowId = week * 100 + row * 10; for example, week 1 and row 3 give 130. The rows of
            // one week stay grouped while row is below 10.
            medRow["RowId"] = numOfWeek * 100 + ((rowId++) * 10);
            medRow["FoilName"] = foil.Foil.Label;
            medRow["DrugCode"] = p.DrugCode;
            string newdrugname2 = p.DrugName;
            if (Settings.Default.PrintGenericName)
                newdrugname2 = p.zDrugName;
            else if (fmPPP.userSettings.IsToPrintGenericNameFirst)
                newdrugname2 = p.GenericBeforeTradeName;
            else if (fmPPP.userSettings.IsToPrintGenericNameStrengthFormOnly)
                newdrugname2 = p.GenericFullName;

            medRow["DrugName"] = newdrugname2;
            medRow["AltName"] = Utils.ToZ(p.AltName);
            medRow["Marking"] = p.Marking;
            medRow["Shape"] = p.Shape;
            medRow["Colour"] = p.Colour;
            medRow["timeslot1"] = p.Dose1z;
            medRow["timeslot2"] = p.Dose2z;
            medRow["timeslot3"] = p.Dose3z;
            medRow["timeslot4"] = p.Dose4z;
            medRow["direction"] = p.Dir;
            medRow["packtype"] = p.zPackType;
            // PRN rows label every slot "PRN"; other rows take the foil's four headings.
            if (ckPRN.Checked)
            {
                medRow["SlotLabel1"] = "PRN";
                medRow["SlotLabel2"] = "PRN";
                medRow["SlotLabel3"] = "PRN";
                medRow["SlotLabel4"] = "PRN";
            }
            else
            {
                medRow["SlotLabel1"] = foil.Foil.Heading1;
                medRow["SlotLabel2"] = foil.Foil.Heading2;
                medRow["SlotLabel3"] = foil.Foil.Heading3;
                medRow["SlotLabel4"] = foil.Foil.Heading4;
            }
            // Shortcourse start and end dates are written only when present and in a year later
            // than AdminFrequency.NULL_YEAR.
            if (p.ShortcourseStart != null)
            {
                if (p.ShortcourseStart.Value.Year > Models.AdminFrequency.NULL_YEAR)
                {
                    medRow["StartDate"] = p.ShortcourseStart.Value;
                }
            }

            if (p.ShortcourseEnd != null)
            {
                if (p.ShortcourseEnd.Value.Year > Models.AdminFrequency.NULL_YEAR)
                {
                    medRow["EndDate"] = p.ShortcourseEnd.Value;
                }
            }
            // Details come from the drug record. hasPhoto is true only when the drug has an image,
            // false when no drug is found, and left unset for a found drug without an image.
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


            tbMed.Rows.Add(medRow);
            drugcount++;
            return 1;
        }

        /// <summary>
        /// Adds one foil row per current, selected PRN drug of this foil that falls on a day of the
        /// week. The drug name, cut to 17 characters, goes in all 28 bubbles and every heading
        /// reads "PRN". text2 to text4 stay empty, so only Meds1 has text.
        /// </summary>
        private void SpakPreparePRNBlisters(DataTable tbFoil, Patient pat, Foil foil, int week)
        {
            string text1 = "";
            string text2 = "";
            string text3 = "";
            string text4 = "";
            int drugcount = 0;
            foreach (Prescription p in foil.Prescriptions)
            {
                if (p.hasExpiredOrCeased) continue;
                if (p.PackType != Consts.PRN) continue;
                if (pPrintSelectedDrugs.Checked && p.PrintIt == 0)
                    continue;
                // As in doSpak and SpakPrepareMedHeader, special drugs and drugs with no day in
                // the week get no medicine row, so they get no blister either.
                if (p.Shortcourse || p.Warfarin || p.Sinemet || p.Insulin || p.IsS8Drug || p.IsCytotoxic)
                    continue;
                bool isEmpty = true;
                for (int d = 1; d <= 7; d++)
                {
                    if (p.IsOnThisDay(pPackStartDate.Value.AddDays(d - 1))) isEmpty = false;
                }
                if (isEmpty) continue;

                string drugname = p.DrugName;
                if (Settings.Default.PrintGenericName)
                    drugname = p.zDrugName;
                else if (fmPPP.userSettings.IsToPrintGenericNameFirst)
                    drugname = p.GenericBeforeTradeName;
                else if (fmPPP.userSettings.IsToPrintGenericNameStrengthFormOnly)
                    drugname = p.GenericFullName;

                DataRow foilRow = tbFoil.NewRow();
                for (int a = 1; a <= 7; a++)
                {
                    string RowCaption1 = String.Format("Bubble{0}1", a);
                    string RowCaption2 = String.Format("Bubble{0}2", a);
                    string RowCaption3 = String.Format("Bubble{0}3", a);
                    string RowCaption4 = String.Format("Bubble{0}4", a);

                    text1 = String.Format("{0}", capLength(drugname));

                    foilRow[RowCaption1] = text1;
                    foilRow[RowCaption2] = text1;
                    foilRow[RowCaption3] = text1;
                    foilRow[RowCaption4] = text1;
                }
                foilRow["PatId"] = pat.Id;
                // The PRN foil key is the one SpakPrepareMedHeader gives this drug's medicine row:
                // (patient * 10000 + foil * 100 + the drug's place in the foil) * 10 + the 1-based
                // week. For example, patient 12, foil 3, the first drug and week index 0 give
                // 1203001. currWeek ties the row to its day labels, as in doSpak.
                foilRow["FoilId"] = (pat.Id * 10000 + foil.Id * 100 + drugcount++) * 10 + week + 1;
                foilRow["currWeek"] = pat.Id * 100 + week;
                foilRow["FoilName"] = foil.Label;
                foilRow["Heading1"] = "PRN";
                foilRow["Heading2"] = "PRN";
                foilRow["Heading3"] = "PRN";
                foilRow["Heading4"] = "PRN";
                foilRow["Meds1"] = text1.ToString();
                foilRow["Meds2"] = text2.ToString();
                foilRow["Meds3"] = text3.ToString();
                foilRow["Meds4"] = text4.ToString();
                tbFoil.Rows.Add(foilRow);
            }
        }

        /// <summary>
        /// Sums Qty per drug code over all histories (for example, two histories of 7 for one drug
        /// give 14), then saves each history and updates its balance using that total.
        /// </summary>
        private void recordPackingDataIntoTorlarixCount(List<VPB_History> packing_histories)
        {
            //Record already calculated packing histories
            Dictionary<string, double> weeklyUsage = new Dictionary<string, double>();
            foreach (VPB_History h in packing_histories)
            {
                if (weeklyUsage.ContainsKey(h.DrugCode))
                {
                    weeklyUsage[h.DrugCode] = h.Qty + weeklyUsage[h.DrugCode];
                }
                else
                {
                    weeklyUsage.Add(h.DrugCode, h.Qty);
                }

            }
            foreach (VPB_History h in packing_histories)
            {
                h.SmartSave();
                updateBalance(h, weeklyUsage);
            }
            MessageBox.Show("Packing data has been recorded into TorlarixCount successfully!", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Balances are looked up by patient number, drug code and drug name. A new balance starts
        /// at the history's Qty, and an existing one adds it. WeeklyQty is the absolute drug total,
        /// and NewScriptNeeded is set to 1 when the balance is at or below it: for example, 20 plus
        /// a Qty of -7 gives 13, which is under a weekly 14, so it is flagged.
        /// </summary>
        private void updateBalance(VPB_History h, Dictionary<string, double> weeklyUsage)
        {
            VPB_Balance[] bs = VPB_Balance.FindByPatientNumberDrugCode(h.PatientNumber, h.DrugCode, h.DrugName);
            if (bs.Length == 0)
            {
                VPB_Balance b = new VPB_Balance();
                b.PatientNumber = h.PatientNumber;
                b.DrugCode = h.DrugCode;
                b.DrugName = h.DrugName;
                b.GenericName = h.GenericName;
                b.Balance = h.Qty;
                b.NewScriptNeeded = 0;
                if (weeklyUsage.ContainsKey(h.DrugCode))
                {
                    b.WeeklyQty = Math.Abs(weeklyUsage[h.DrugCode]);
                    if (b.Balance <= b.WeeklyQty)
                    {
                        b.NewScriptNeeded = 1;
                    }
                }
                else
                {
                    b.WeeklyQty = 0;
                }
                b.SmartSave();
            }
            else
            {
                VPB_Balance b = bs[0];
                b.Balance = b.Balance + h.Qty;
                if (weeklyUsage.ContainsKey(h.DrugCode))
                {
                    b.WeeklyQty = Math.Abs(weeklyUsage[h.DrugCode]);
                    if (b.Balance <= b.WeeklyQty)
                    {
                        b.NewScriptNeeded = 1;
                    }
                }
                b.SmartSave();
            }
        }

        /// <summary>
        /// Draws one row of the Foil table per page through FoilSpak, in millimetres. Bubble top,
        /// left, width, height and gap come from user settings, with the defaults shown.
        /// </summary>
        private void pd_PrintSpak(Object sender, PrintPageEventArgs ev)
        {
            ev.Graphics.PageUnit = GraphicsUnit.Millimeter;

            DataTable tableFoil = dsSpak.Tables["Foil"];
            Rectangle rm = ev.MarginBounds;
            int x = rm.Left;
            int y = ev.MarginBounds.Top;

            Font linesFont = new Font("Arial", 10);

            // Guard for an empty table or an out-of-range index: ends the job without drawing.
            if (pageNum > tableFoil.Rows.Count - 1)
            {
                pageNum = 0;
                ev.HasMorePages = false;
                return;
            }
            bool useColdSeal = Settings.Default.UseColdSeal;

            // Margins are read as integers and default to 0.
            float spakTopMargin = Utils.ToI(fmPPP.userSettings.Get(Consts.SPAK_TOP_MARGIN), 0);
            float spakLeftMargin = Utils.ToI(fmPPP.userSettings.Get(Consts.SPAK_LEFT_MARGIN), 0);

            bool spakPrintDrugPhoto = fmPPP.userSettings.Get(Consts.SPAK_PRINT_DRUG_PHOTO) == "True";
            string spakBubbleFont = fmPPP.userSettings.Get(Consts.SPAK_BUBBLE_FONT).ToLower();

            SpakConfig cfg = new SpakConfig();
            cfg.BubbleTop = Utils.ToI(fmPPP.userSettings.Get(Consts.SPAK_BUBBLE_TOP), 284);
            cfg.BubbleLeft = Utils.ToI(fmPPP.userSettings.Get(Consts.SPAK_BUBBLE_LEFT), 148);
            cfg.BubbleWidth = Utils.ToI(fmPPP.userSettings.Get(Consts.SPAK_BUBBLE_WIDTH), 40);
            cfg.BubbleHeight = Utils.ToI(fmPPP.userSettings.Get(Consts.SPAK_BUBBLE_HEIGHT), 24);
            cfg.BubbleGap = Utils.ToI(fmPPP.userSettings.Get(Consts.SPAK_BUBBLE_GAP), 30);

            // FoilSpak receives the whole data set, this row, the PRN flag, the print date, the
            // drug-photo choice and the reverse flag.
            FoilSpak spak = new FoilSpak(dsSpak, tableFoil.Rows[pageNum], ev.Graphics, ckPRN.Checked, pPrintDate.Value, spakPrintDrugPhoto, fmPPP.userSettings.IsPrintSpakFoilInReverse);
            // Margins are passed as stored when printing in reverse, and negated otherwise.
            if (fmPPP.userSettings.IsPrintSpakFoilInReverse)
                spak.Print(spakTopMargin, spakLeftMargin, spakBubbleFont, cfg);
            else
                spak.Print(spakTopMargin * -1, spakLeftMargin * -1, spakBubbleFont, cfg);
            // After the last row, pageNum goes back to 0 so a later print starts from the first
            // row.
            pageNum++;
            if (pageNum >= tableFoil.Rows.Count)
            {
                pageNum = 0;
                ev.HasMorePages = false;
                return;
            }

            ev.HasMorePages = true;
        }

        /// <summary>
        /// Names longer than 17 characters are cut to their first 17; shorter names are returned
        /// unchanged.
        /// </summary>
        private string capLength(string p)
        {
            int maxLen = 17;
            if (p.Length > maxLen)
            {
                return p.Substring(0, maxLen);
            }
            else
                return p;
        }

        /// <summary>
        /// Returns the name of the day pos - 1 days after the start day. The 13-entry array lets
        /// the index reach 12 without wrapping: a Wednesday start (index 2) with pos 7 gives index
        /// 8, "Tuesday". pos must be between 1 and 7.
        /// </summary>
        private string calcWeekName(DayOfWeek startDayOfWeek, int pos)
        {
            string[] WeekName = new string[13] { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday", "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday" };
            int startIdx = 0;

            if (startDayOfWeek == DayOfWeek.Monday)
                startIdx = 0;
            else if (startDayOfWeek == DayOfWeek.Tuesday)
                startIdx = 1;
            else if (startDayOfWeek == DayOfWeek.Wednesday)
                startIdx = 2;
            else if (startDayOfWeek == DayOfWeek.Thursday)
                startIdx = 3;
            else if (startDayOfWeek == DayOfWeek.Friday)
                startIdx = 4;
            else if (startDayOfWeek == DayOfWeek.Saturday)
                startIdx = 5;
            else if (startDayOfWeek == DayOfWeek.Sunday)
                startIdx = 6;
            return WeekName[pos + startIdx - 1];
        }

        /// <summary>
        /// For each packed, current, selected prescription, builds one page per ticked dose time
        /// with a positive dose. Each page holds that prescription across four weekly columns and
        /// carries the week index.
        /// </summary>
        private void doMonthlyUnitDose(Foil foil, Patient pat, int weekNum)
        {
            string[] dosetime = new string[4] { "", "", "", "" };  //0: breakfast, 1: lunch, 2: dinner ; 3: bedtime
            for (int j = 0; j < dosetime.Length; j++)
            {
                dosetime[j] = "";
            }

            foreach (Prescription p in foil.Prescriptions)
            {
                if (p.PackType != Consts.PACKED) //prn or monitored
                    continue;
                if (p.hasExpiredOrCeased)
                    continue;
                if (pPrintSelectedDrugs.Checked && p.PrintIt == 0)
                    continue;

                FoilPage page = null;
                if (p.Dose1 > 0 && pBreakfast.Checked)
                {
                    Prescription newP = p.Clone();
                    page = addMonthlyUnitDosePage(foil, pat, newP, (p.PackType == Consts.PRN) ? "PRN" : foil.Heading1, 0);
                    page.WeekNumber = weekNum;
                    _addPage(pages, page);
                }
                if (p.Dose2 > 0 && pLunch.Checked)
                {
                    Prescription newP = p.Clone();
                    page = addMonthlyUnitDosePage(foil, pat, newP, (p.PackType == Consts.PRN) ? "PRN" : foil.Heading2, 1);
                    page.WeekNumber = weekNum;
                    _addPage(pages, page);
                }
                if (p.Dose3 > 0 && pDinner.Checked)
                {
                    Prescription newP = p.Clone();
                    page = addMonthlyUnitDosePage(foil, pat, newP, (p.PackType == Consts.PRN) ? "PRN" : foil.Heading3, 2);
                    page.WeekNumber = weekNum;
                    _addPage(pages, page);
                }
                if (p.Dose4 > 0 && pBedtime.Checked)
                {
                    Prescription newP = p.Clone();
                    page = addMonthlyUnitDosePage(foil, pat, newP, (p.PackType == Consts.PRN) ? "PRN" : foil.Heading4, 3);
                    page.WeekNumber = weekNum;
                    _addPage(pages, page);
                }
            }
        }

        /// <summary>
        /// Adds the page only when it is not null.
        /// </summary>
        private void _addPage(List<FoilPage> pages, FoilPage page)
        {
            if (page != null)
            {
                pages.Add(page);
            }
        }

        /// <summary>
        /// Builds a page with the prescription in columns 0 to 3, one per week. Each column is
        /// headed "Week n - " plus the dose-time heading (or "PRN" for PRN pack type) and dated
        /// pack start plus 7 days per column; column 2, for example, reads "Week 3 - ..." and is
        /// dated start plus 14 days. nDoseTime gives the dose slot.
        /// </summary>
        private FoilPage addMonthlyUnitDosePage(Foil foil, Patient pat, Prescription p, string dosetime, int nDoseTime)
        {
            FoilPage page = new FoilPage(foil, pat.Facility.Frequency, fmPPP.userSettings.IsSortPatientByRoom);
            page.PackStartDate = pPackStartDate.Value;
            page.PackExpiryDate = pExpiryDate.Value;
            page.AddPrescription(p);
            for (int i = 0; i < 4; i++)
            {
                page.AddRxToColumn(i, p, (p.PackType != Consts.PRN) ? String.Format("Week {0} - {1}", i + 1, dosetime) : "PRN", nDoseTime, pPackStartDate.Value.AddDays(i * 7));
            }
            return page;
        }


        /// <summary>
        /// Lays out packed, current, selected prescriptions on pages that start anew after every
        /// maxItem prescriptions. Each dose time goes in its own column, 0 to 3, under its heading,
        /// all dated from the pack start.
        /// </summary>
        private void doWeeklyMultiDose(Foil foil, Patient pat, int weekNum)
        {
            FoilPage page = null;
            // maxItem is the combo value, or the UseSmallerFontIfMaxItemIsOver setting when the
            // combo gives 0. A patient value from 1 to 14 overrides it, and larger patient values
            // are capped at 14.
            int maxItem = Utils.ToI(pMaxItem.Text);
            if (maxItem == 0)
            {
                maxItem = fmPPP.userSettings.UseSmallerFontIfMaxItemIsOver;
            }
            if ((pat.MaxItemPerBlister > 0) && (pat.MaxItemPerBlister <= 14))
            {
                maxItem = pat.MaxItemPerBlister;
            }
            else if (pat.MaxItemPerBlister > 14)
            {
                maxItem = 14;  //limit max to 14
            }
            // A patient with no limit of their own is given the one worked out here, so later
            // calls for that patient use it.
            if (pat.MaxItemPerBlister == 0)
            {
                pat.MaxItemPerBlister = Convert.ToInt16(maxItem);
            }
            foreach (Prescription p in foil.Prescriptions)
            {
                if (p.PackType != Consts.PACKED) //prn or monitored
                    continue;
                if (p.hasExpiredOrCeased)
                    continue;
                if (pPrintSelectedDrugs.Checked && p.PrintIt == 0)
                    continue;

                // A new page starts when none exists yet or when the page's own Count is a
                // multiple of maxItem; with 4, for example, after the fourth.
                if (page == null || ((page.Count % maxItem) == 0))
                {
                    page = new FoilPage(foil, pat.Facility.Frequency, fmPPP.userSettings.IsSortPatientByRoom);

                    page.WeekNumber = weekNum;
                    page.PackStartDate = pPackStartDate.Value;
                    page.PackExpiryDate = pExpiryDate.Value;
                    pages.Add(page);
                }
                // Each positive dose adds a separate clone to the page and to that dose's column.
                if (p.Dose1 > 0)
                {
                    Prescription newP1 = p.Clone();
                    page.AddPrescription(newP1);
                    page.AddRxToColumn(0, newP1, (p.PackType != Consts.PRN) ? foil.Heading1 : "PRN", 0, pPackStartDate.Value);
                }
                if (p.Dose2 > 0)
                {
                    Prescription newP2 = p.Clone();
                    page.AddPrescription(newP2);
                    page.AddRxToColumn(1, newP2, (p.PackType != Consts.PRN) ? foil.Heading2 : "PRN", 1, pPackStartDate.Value);
                }
                if (p.Dose3 > 0)
                {
                    Prescription newP3 = p.Clone();
                    page.AddPrescription(newP3);
                    page.AddRxToColumn(2, newP3, (p.PackType != Consts.PRN) ? foil.Heading3 : "PRN", 2, pPackStartDate.Value);
                }
                if (p.Dose4 > 0)
                {
                    Prescription newP4 = p.Clone();
                    page.AddPrescription(newP4);
                    page.AddRxToColumn(3, newP4, (p.PackType != Consts.PRN) ? foil.Heading4 : "PRN", 3, pPackStartDate.Value);
                }
            }
        }

        /// <summary>
        /// Adds clones of packed, current, selected prescriptions to the caller's four lists, one
        /// clone per ticked dose time with a positive dose, and tags each clone's SpecificDoseTime.
        /// Lists that already exist are kept, so calls for several foils of one patient accumulate.
        /// </summary>
        private void doWeeklyUnitDose(Foil foil, Patient pat, List<Prescription>[] dosetime, int weekNum)
        {
            for (int j = 0; j < dosetime.Length; j++)
            {
                if (dosetime[j] == null)
                    dosetime[j] = new List<Prescription>();
            }
            string head1 = foil.Heading1;
            string head2 = foil.Heading2;
            string head3 = foil.Heading3;
            string head4 = foil.Heading4;
            foreach (Prescription p in foil.Prescriptions)
            {
                if (p.PackType != Consts.PACKED) //prn or monitored
                    continue;
                if (p.hasExpiredOrCeased)
                    continue;
                if (pPrintSelectedDrugs.Checked && p.PrintIt == 0)
                    continue;

                if (p.Dose1 > 0 && pBreakfast.Checked)
                {
                    Prescription newP = p.Clone();
                    newP.SpecificDoseTime = 0; //dose1
                    dosetime[0].Add(newP);
                }
                if (p.Dose2 > 0 && pLunch.Checked)
                {
                    Prescription newP = p.Clone();
                    newP.SpecificDoseTime = 1; //dose2
                    dosetime[1].Add(newP);
                }
                if (p.Dose3 > 0 && pDinner.Checked)
                {
                    Prescription newP = p.Clone();
                    newP.SpecificDoseTime = 2; //dose3
                    dosetime[2].Add(newP);
                }
                if (p.Dose4 > 0 && pBedtime.Checked)
                {
                    Prescription newP = p.Clone();
                    newP.SpecificDoseTime = 3; //dose4
                    dosetime[3].Add(newP);
                }
            }
        }

        /// <summary>
        /// Adds pages for this foil's current, selected PRN-type prescriptions, using the
        /// four-column layout of addMonthlyUnitDosePage, where every column reads "PRN".
        /// </summary>
        private void doPRN(Foil foil, Patient pat)
        {
            string[] dosetime = new string[4] { "", "", "", "" };  //0: breakfast, 1: lunch, 2: dinner ; 3: bedtime
            for (int j = 0; j < dosetime.Length; j++)
            {
                dosetime[j] = "";
            }
            foreach (Prescription p in foil.Prescriptions)
            {
                if (p.PackType != Consts.PRN)
                    continue;
                if (p.hasExpiredOrCeased)
                    continue;
                if (pPrintSelectedDrugs.Checked && p.PrintIt == 0)
                    continue;

                FoilPage page = null;

                if (p.Dose1 > 0)
                {
                    page = addMonthlyUnitDosePage(foil, pat, p, foil.Heading1, 0);
                }
                if (p.Dose2 > 0)
                {
                    page = addMonthlyUnitDosePage(foil, pat, p, foil.Heading2, 1);
                }
                if (p.Dose3 > 0)
                {
                    page = addMonthlyUnitDosePage(foil, pat, p, foil.Heading3, 2);
                }
                if (p.Dose4 > 0)
                {
                    page = addMonthlyUnitDosePage(foil, pat, p, foil.Heading4, 3);
                }
                if (page != null)
                {
                    pages.Add(page);
                }
            }
        }

        /// <summary>
        /// Draws pages[pageNum] through FoilPage.Print with the layout points and shapes, in
        /// millimetres, then advances pageNum.
        /// </summary>
        private void pd_PrintPage(Object sender, PrintPageEventArgs ev)
        {
            ev.Graphics.PageUnit = GraphicsUnit.Millimeter;

            Rectangle rm = ev.MarginBounds;
            int x = rm.Left;
            int y = ev.MarginBounds.Top;

            Font linesFont = new Font("Arial", 10);

            if (pageNum > pages.Count - 1)
            {
                pageNum = 0;
                ev.HasMorePages = false;
                return;
            }
            FoilPage p = pages[pageNum];
            // useColdSeal passed to Print is true exactly when the UseColdSeal setting is false.
            bool useColdSeal = false;

            if (!Settings.Default.UseColdSeal)
            {
                useColdSeal = true;
            }
            // The drug name length comes from the FOIL_DRUG_NAME_LENGTH setting or defaults to 15;
            // it is raised to 28 when either of the two user-setting flags checked here is on.
            int maxDrugName = Utils.ToI(fmPPP.userSettings.Get(Consts.FOIL_DRUG_NAME_LENGTH), 15);
            if (fmPPP.userSettings.ForBelveNix || fmPPP.userSettings.ForCybeLix)
            {
                maxDrugName = 28;
            }
            // The print date reaches the page only when the show-print-date setting is "True" and
            // one of those two flags is on; otherwise Consts.EmptyDate is passed.
            if (fmPPP.userSettings.Get(Consts.SETTING_SHOW_PRINT_DATE_ON_FOIL) == "True")
            {
                if (fmPPP.userSettings.ForBelveNix || fmPPP.userSettings.ForCybeLix)
                {
                    p.Print(ev.Graphics, points, shapes, useColdSeal, pPrintDate.Value, ckPRN.Checked, maxDrugName);
                }
                else
                {
                    p.Print(ev.Graphics, points, shapes, useColdSeal, Consts.EmptyDate, ckPRN.Checked, maxDrugName);
                }
            }
            else
            {
                p.Print(ev.Graphics, points, shapes, useColdSeal, Consts.EmptyDate, ckPRN.Checked, maxDrugName);
            }

            pageNum++;
            if (pageNum >= pages.Count)
            {
                pageNum = 0;
                ev.HasMorePages = false;
                return;
            }
            ev.HasMorePages = true;
        }

        /// <summary>
        /// Reloads the stored FOIL printer settings into _settings and the printer combo.
        /// </summary>
        public void RefreshPrinterSetting()
        {
            LoadPrinterSettings();
        }
        /// <summary>
        /// Keeps _settings in step with the control; the value is cast to Int16 because Copies is a
        /// short, and the control's minimum is 1.
        /// </summary>
        private void copiesnumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            this._settings.Copies = (Int16)this.copiesnumericUpDown.Value;
        }

        private void collatedcheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this._settings.Collate = this.collatedcheckBox.Checked;
        }

        /// <summary>
        /// A new printer choice starts from fresh PrinterSettings for that printer, dropping
        /// changes made through Properties; copies and collate are applied again at print time.
        /// </summary>
        private void cbPrinters_SelectedIndexChanged(object sender, EventArgs e)
        {
            _settings = new PrinterSettings();
            _settings.PrinterName = cbPrinters.Text;
        }

        /// <summary>
        /// Resets the control: reloads facilities, picks the first week entry, restores the stored
        /// max-items choice (or the UseSmallerFontIfMaxItemIsOver value when none is stored),
        /// empties the list and sets the dates. Selecting the week raises
        /// cbFacilities_SelectedIndexChanged, which returns because the facility combo was just
        /// cleared.
        /// </summary>
        public void init()
        {
            loadData();
            pPrintWeek.SelectedIndex = 0;
            string o2 = fmPPP.userSettings.Get(Consts.FOIL_MAX_ITEM_PER_BLISTER);
            if (o2 == "")
            {
                pMaxItem.Text = Convert.ToString(fmPPP.userSettings.UseSmallerFontIfMaxItemIsOver);
            }
            else
            {
                // Setting Text on the drop-down list selects the matching entry, and
                // pMaxItem_SelectedIndexChanged saves it again.
                pMaxItem.Text = o2;
            }
            pPatients.Items.Clear();
            ckSelectAll.Checked = false;
            setDates();

        }

        /// <summary>
        /// Adds one patient's active foils as ticked rows: with _popPatient off, selecting the
        /// facility does not reload the list. A foil is added for cycle "O" when the first week
        /// entry is chosen, "E" with the second, and "A" always. Existing rows stay, and the room
        /// column is not filled.
        /// </summary>
        public void popPatient(Patient p)
        {
            _popPatient = false;
            int idx = cbFacilities.Items.IndexOf(p.Facility);
            cbFacilities.SelectedIndex = idx;
            foreach (Foil f in p.Foils)
            {
                if (((f.Cycle == "O") && (pPrintWeek.SelectedIndex == 0)) || ((f.Cycle == "E") && (pPrintWeek.SelectedIndex == 1)) || ((f.Cycle == "A")))
                {
                    if (f.Status == true)
                    {
                        ListViewItem item = new ListViewItem();
                        item.Text = p.Firstname;
                        item.SubItems.Add(p.Lastname);
                        item.SubItems.Add(f.Label);
                        item.Tag = f;
                        pPatients.Items.Add(item);
                        item.Checked = true;
                    }

                }
            }
            _popPatient = true;
        }

        /// <summary>
        /// Selecting the facility runs the normal list reload; the list is then cleared and
        /// replaced by exactly the given foils, all ticked.
        /// </summary>
        internal void popFoils(List<Foil> foils, int facilitySelected, int oddEvenWeek)
        {
            cbFacilities.SelectedIndex = facilitySelected;
            pPrintWeek.SelectedIndex = oddEvenWeek;
            pPatients.Items.Clear();
            foreach (Foil f in foils)
            {
                Patient p = f.Patient;
                ListViewItem item = new ListViewItem();
                item.Text = p.Firstname;
                item.SubItems.Add(p.Lastname);
                item.SubItems.Add(f.Label);
                item.Tag = f;
                pPatients.Items.Add(item);
                item.Checked = true;
            }
        }

        private void pPrintDate_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every start change sets expiry to start plus 56 days, including the weekly shifts and
        /// restores made during printing.
        /// </summary>
        private void pPackStartDate_ValueChanged(object sender, EventArgs e)
        {
            pExpiryDate.Value = pPackStartDate.Value.AddDays(56);
        }

        /// <summary>
        /// Opens fmPacking modally and disposes it once it closes.
        /// </summary>
        private void bPacking_Click(object sender, EventArgs e)
        {
            fmPacking f = new fmPacking();
            f.ShowDialog();
            f.Dispose();
        }

        private void bRecordIntoPrctiCount_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Saves the chosen max items per blister at once.
        /// </summary>
        private void pMaxItem_SelectedIndexChanged(object sender, EventArgs e)
        {
            fmPPP.userSettings.Set(Consts.FOIL_MAX_ITEM_PER_BLISTER, pMaxItem.Text);
            fmPPP.userSettings.Save();
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Warns only when the box becomes ticked.
        /// </summary>
        private void pPrintSelectedDrugs_CheckedChanged(object sender, EventArgs e)
        {
            if (pPrintSelectedDrugs.Checked)
            {
                MessageBox.Show("Only  drugs ticked in each patients profile will be printed", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #region control search bar
        /// <summary>
        /// Moves the command panel up by the scroll value; a value of 100 places its top 100 pixels
        /// above the container's top.
        /// </summary>
        private void vScrollBar1_Scroll(object sender, ScrollEventArgs e)
        {
            pnCommand.Location = new Point(pnCommand.Location.X, vScrollBar1.Value * -1);
        }
        #endregion

        /// <summary>
        /// True when any of the five "print only" boxes is ticked; bnPrint_Click then takes the
        /// special-drug pass.
        /// </summary>
        private bool printShortcourseSinemetWarfarinOrS8Cytotoxic
        {
            get
            {
                return printShortcourse.Checked || printSinemet.Checked || printWarfarin.Checked || printS8.Checked || pCytotoxic.Checked;
            }
        }

        private void pPatients_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // Determine if clicked column is already the column that is being sorted.
            if (e.Column == this.lvwColumnSorter.SortColumn)
            {
                // Reverse the current sort direction for this column.
                if (this.lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    this.lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    this.lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                // Set the column number that is to be sorted; default to ascending.
                this.lvwColumnSorter.SortColumn = e.Column;
                this.lvwColumnSorter.Order = SortOrder.Ascending;
            }

            // Perform the sort with these new sort options.
            this.pPatients.Sort();
        }
    }
}
