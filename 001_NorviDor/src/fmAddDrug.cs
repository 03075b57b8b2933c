/*
 * Edits one Prescription that belongs to a Foil, using a wizard of task pages. LoadData clears
 * every input, refills the doctor, packing, route and direction lists, and then takes one of two
 * paths. With no prescription it creates a new one and opens the search page, listing the master
 * patient's scripts to pick from. With an existing prescription it calls popData to copy the
 * stored fields into the controls, using the Drug record for schedule 8, cytotoxic and photo
 * details. The foil and ps fields set there are the state that the save handler later uses to
 * persist the patient.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Castle.ActiveRecord;
using NLog;
using NorviDor.Models;
using NorviDor.Reports;
using Syncfusion.Windows.Forms.Tools;

namespace NorviDor
{
    /// <summary>
    /// Add Drug screen
    /// </summary>
    public partial class fmAddDrug : Syncfusion.Windows.Forms.MetroForm
    {
        #region variables
        /// <summary>
        /// True when LoadData was given no prescription and created a fresh one. False when an
        /// existing prescription is being edited.
        /// </summary>
        private bool isNew;
        /// <summary>
        /// Parent foil passed to LoadData. Its Patient supplies the name, the doctor and the import
        /// links, and that patient is saved after a successful save.
        /// </summary>
        private Foil foil;
        /// <summary>
        /// Prescription being edited. It is null until LoadData runs, then holds either the object
        /// passed in or a new Prescription.
        /// </summary>
        private Prescription ps;
        /// <summary>
        /// Snapshot taken by LoadData before any control changes. It is a clone of the incoming
        /// prescription, or a blank Prescription when adding.
        /// </summary>
        private Prescription old_ps;
        #endregion

        #region controls
        private System.ComponentModel.IContainer components;
        private TextBox pWarning;
        private TextBox pMarking;
        private TextBox pShape;
        private TextBox pColour;
        private Label label12;
        private Label label5;
        private Label label7;
        private Label label8;
        private Label label1;
        private Button bnCancel;
        private Button bnSave;
        private Label lbInfo;
        private Label label6;
        private ComboBox pPacking;
        private Label label10;
        private ComboBox pDirection;
        private PictureBox pPhoto;
        private GroupBox pSchedule;
        private CheckBox pMon;
        private TextBox pDose4;
        private TextBox pDose3;
        private TextBox pDose2;
        private TextBox pDose1;
        private CheckBox pSun;
        private CheckBox pSat;
        private CheckBox pFri;
        private CheckBox pThur;
        private CheckBox pWed;
        private CheckBox pTue;
        private Label pTime4;
        private Label pTime3;
        private Label pTime2;
        private Label pTime1;
        private ListView lvDrugs;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private TextBox pDrug;
        private ColumnHeader columnHeader3;
        private TextBox pKey;
        private Label label2;
        private TextBox pCode;
        private TextBox pGeneric;
        private Label label3;
        private DateTimePicker pDateDisp;
        private Label label11;
        private DateTimePicker pDateExpiry;
        private Label label13;
        private Label label15;
        private Label label14;
        private TextBox pScript;
        private TextBox pBatch;
        private TextBox pQtyDisp;
        private Label label16;
        private ComboBox pRoute;
        private Label label17;
        private ComboBox pDoctor;
        private TextBox pAltBrands;
        private TextBox pDrugType;
        private Label label19;
        private Label label22;
        private Label label21;
        private Label label20;
        private TextBox ptslot1;
        private TextBox ptslot4;
        private TextBox ptslot3;
        private TextBox ptslot6;
        private TextBox ptslot2;
        private TextBox ptslot5;
        private Label label23;
        private Label label25;
        private Label label24;
        private TextBox ptslot8;
        private TextBox ptslot7;
        private Label label27;
        private Label label26;
        private RadioButton pShortcourse;
        private RadioButton pWarfarin;
        private RadioButton pSinemet;
        private RadioButton pInsulin;
        private DateTimePicker pStartDate;
        private DateTimePicker pEndDate;
        private Label label29;
        private Label label28;
        private RadioButton pNone;
        private ComboBox pFrequency;
        private Label label30;
        private CheckBox pNoEndDate;
        private CheckBox pNoStartDate;
        private CheckBox pDoNotCrush;
        private Label label31;
        private Label label9;
        private Label label32;
        private ColorDialog colorDialog1;
        private Button bChangeColour;
        private Label label33;
        private Button bImportFromFred;
        private TextBox pSameAs;
        private Label label34;
        private RadioButton pS8Drug;
        private Button bImportFromLots;
        private TextBox pShortcourseDose;
        private TextBox pSinemetDose;
        private RadioButton pCytotoxic;
        private Button bnSaveAdd;
        private Label label35;
        private ComboBox cbHeading1;
        private ComboBox cbHeading2;
        private ComboBox cbHeading8;
        private ComboBox cbHeading7;
        private ComboBox cbHeading6;
        private ComboBox cbHeading5;
        private ComboBox cbHeading4;
        private ComboBox cbHeading3;
        private ComboBox pOwnBagTime1;
        private ComboBox pOwnBagTime2;
        private TextBox pOwnBagDose1;
        private TextBox pOwnBagDose2;
        private Label pOwnBag;
        private TextBox smDose8;
        private TextBox smDose7;
        private TextBox smDose6;
        private TextBox smDose5;
        private Panel pnFrequency;
        private XPTaskPane xpMain;
        private WizardContainer wizardContainer1;
        private XPTaskPage xpSearchDrug;
        private XPTaskPage xpPrescription;
        private TableLayoutPanel tableLayoutPanel1;
        private XPTaskPage xpDoses;
        private TableLayoutPanel tp4TimeslotsPanel;
        private XPTaskPage xpAdditionalPack;
        private TableLayoutPanel tp8TimeslotsPanel;
        private TableLayoutPanel tpOwnBagPanel;
        private TableLayoutPanel tableLayoutPanel5;
        private Label label18;
        private Panel tpSmartfoilPanel;
        private Panel tpBlisterfoilPanel;
        private Syncfusion.Windows.Forms.ButtonAdv bSearchDrugNext;
        private Syncfusion.Windows.Forms.ButtonAdv bPrescriptionPrev;
        private Syncfusion.Windows.Forms.ButtonAdv bPrescriptionNext;
        private Syncfusion.Windows.Forms.ButtonAdv bDosesPrev;
        private Syncfusion.Windows.Forms.ButtonAdv bDosesNext;
        private Syncfusion.Windows.Forms.ButtonAdv bAdditionalPackPrev;
        private TextBox smDose4;
        private TextBox smDose3;
        private TextBox smDose2;
        private TextBox smDose1;
        private Label label36;
        private CachedcrManualSachetLabels cachedcrManualSachetLabels1;
        private Syncfusion.Windows.Forms.ButtonAdv bCease;
        private CheckBox pCeased;
        private Label lbCeasedMedication;
        private Syncfusion.Windows.Forms.ButtonAdv bnSave2;
        private TableLayoutPanel tpPackedSeparately;
        private ListView listPreferredBrands;
        private ColumnHeader pDrugCode;
        private ColumnHeader pDrugName;
        private Label label38;
        private Label label37;
        private ComboBox cbTime1;
        private ComboBox cbTime8;
        private ComboBox cbTime7;
        private ComboBox cbTime6;
        private ComboBox cbTime5;
        private ComboBox cbTime4;
        private ComboBox cbTime3;
        private ComboBox cbTime2;
        private CheckBox pNoSubstitution;
        private Label pSchedule48;
        private Panel pnCybeLixLegend;
        private Label label4;
        private Panel panel2;
        private Button bnDelete;
        private GroupBox pBulkSubInfo;
        private CheckBox pTemporarySubstitute;
        private Label label39;
        private Label label40;
        private TableLayoutPanel tableLayoutPanel2;
        private TextBox pOriginalDrug;
        private TextBox pBulkSubStartDate;
        private ColumnHeader pPackSize;
        private ColumnHeader colDateDispensed;
        private ColumnHeader pbPackSize;
        private Label label41;
        private Panel panel1;
        #endregion

        /// <summary>
        /// Public flag for callers. It is initialised to false when the form is built.
        /// </summary>
        public bool hasMedicationProfileUpdated { get; set; }

        /// <summary>
        /// The logger for this form
        /// </summary>
        private static Logger log = LogManager.GetCurrentClassLogger();

        #region Properties
        /// <summary>
        /// Returns the live ps reference rather than a copy, so callers see the same object the
        /// controls were loaded from.
        /// </summary>
        public Prescription Prescription { get { return ps; } }
        #endregion

        public fmAddDrug()
        {
            InitializeComponent();
            // Hides the task pane header. Page changes then come from the code and the wizard
            // buttons rather than the pane's own header.
            xpMain.Header.Visible = false;
            hasMedicationProfileUpdated = false;

            pPacking.SelectedIndex = 0;
            pKey.Focus();
            log.Trace("fmAddDrug");
            // A zero width keeps the date-dispensed column in the list view but hides it. LoadData
            // repeats this on every load.
            colDateDispensed.Width = 0;
            loadTimes();
            xpSearchDrug.BackColor = Color.Gainsboro;
            xpPrescription.BackColor = Color.Gainsboro;
            xpDoses.BackColor = Color.Gainsboro;
            xpAdditionalPack.BackColor = Color.Gainsboro;

            // Builds a Permission from the two user setting flags and applies it to this form's
            // controls, once per form instance.
            var perm = new PermissionControl.Permission(this, fmPPP.userSettings.ForBelveNix, fmPPP.userSettings.ForCybeLix);
            perm.ApplyPermissions(this);

            //--Bulk substitution information --
            pTemporarySubstitute.Checked = false;
            // Bulk substitution fields start empty. popData fills them only when the prescription
            // records an original drug.
            pOriginalDrug.Text = "";
            pBulkSubStartDate.Text = "";
        }

        /// <summary>
        /// Clears pDoctor and refills it with every Doctor record as an item. LoadData later sets
        /// the combo's Text directly, so the displayed doctor need not match an item.
        /// </summary>
        private void loadDoctors()
        {
            pDoctor.Items.Clear();
            Doctor[] list = Doctor.FindAll();
            foreach (Doctor d in list)
            {
                pDoctor.Items.Add(d);
            }
        }

        /// <summary>
        /// True until the first LoadData call. Only that first call forces the packing combo to its
        /// first entry after the pack types are reloaded.
        /// </summary>
        private bool isOpeningForm = true;
        /// <summary>
        /// The order here matters: snapshot, then list reloads, then control defaults, then the
        /// new-or-existing branch. The finally block restores the cursor even if loading throws.
        /// ApplyACL and the focus call run only when loading completes without an exception.
        /// </summary>
        public void LoadData(Foil _foil, Prescription _ps)
        {
            try
            {
                //--Bulk substitution information --
                pTemporarySubstitute.Checked = false;
                pOriginalDrug.Text = "";
                pBulkSubStartDate.Text = "";

                //--old
                if (_ps == null)
                {
                    // A new prescription gets an empty Prescription as its snapshot, so code
                    // comparing old and new values always has an object to read.
                    old_ps = new Prescription();
                }
                else
                {
                    // The clone is taken before any control is reset, so it reflects the
                    // prescription exactly as it was passed in.
                    old_ps = _ps.Clone();
                }


                colDateDispensed.Width = 0;

                log.Info("start loading data");
                // Lists are reloaded on every call, so a form reused for several prescriptions
                // picks up current doctors, pack types, routes and directions.
                loadDoctors();

                pKey.Text = "";
                lvDrugs.Items.Clear();
                this.Cursor = Cursors.WaitCursor;

                pCode.Text = "";
                loadPackTypes();
                loadRoute();
                if (isOpeningForm)
                {
                    pPacking.SelectedIndex = 0;
                    isOpeningForm = false;
                }

                // _foil must not be null, because its Patient is read on the next line.
                foil = _foil;
                ps = _ps;
                lbInfo.Text = foil.Patient.Fullname;

                //--FRED script import--
                bImportFromFred.Enabled = false;
                bImportFromLots.Enabled = false;
                if (foil.Patient.FredPatientId > 0)
                {
                    if (foil.Patient.LinkedPharmacyDatabase == Consts.LOTS_DATA)
                    {
                        bImportFromLots.Enabled = true;
                    }
                    else
                    {
                        bImportFromFred.Enabled = true;
                    }
                }


                if (ps != null)
                {
                    pCode.Text = ps.DrugCode;
                    pDrug.Text = ps.DrugName;
                    // For an existing prescription, FontColor must hold a value; it is read as an
                    // ARGB integer to colour the button. New prescriptions default to black.
                    bChangeColour.BackColor = Color.FromArgb(ps.FontColor.Value);
                }
                else
                {
                    bChangeColour.BackColor = Color.Black;
                }

                // Resets every input to its default. All seven days are ticked and pNone selected.
                // Six time slots get 0800, 1100, 1600, 1800, 2000 and 2200, and slots seven and
                // eight are left blank. No start or end date is set. popData overwrites these when
                // editing.
                pDirection.SelectedIndex = -1;
                pDrug.Text = "";
                pDirection.Text = "";
                pColour.Text = "";
                pMarking.Text = "";
                pShape.Text = "";
                pWarning.Text = "";
                pGeneric.Text = "";

                pDose1.Text = "";
                pDose2.Text = "";
                pDose3.Text = "";
                pDose4.Text = "";

                smDose1.Text = "";
                smDose2.Text = "";
                smDose3.Text = "";
                smDose4.Text = "";
                smDose5.Text = "";
                smDose6.Text = "";
                smDose7.Text = "";
                smDose8.Text = "";

                pMon.Checked = true;
                pTue.Checked = true;
                pWed.Checked = true;
                pThur.Checked = true;
                pFri.Checked = true;
                pSat.Checked = true;
                pSun.Checked = true;
                pNone.Checked = true;
                pShortcourse.Checked = false;
                pSinemet.Checked = false;
                pWarfarin.Checked = false;
                pCytotoxic.Checked = false;

                pPhoto.Image = null;
                pQtyDisp.Text = "";
                pBatch.Text = "";
                pScript.Text = "";
                // Index 0 is Oral, because loadRoute always adds Oral first.
                pRoute.SelectedIndex = 0;
                pAltBrands.Text = "";
                // Shows the patient's doctor name as text, whether or not that name is one of the
                // loaded Doctor items.
                pDoctor.Text = foil.Patient.DoctorFullname;
                pDrugType.Text = "";
                ptslot1.Text = "0800";
                ptslot2.Text = "1100";
                ptslot3.Text = "1600";
                ptslot4.Text = "1800";
                ptslot5.Text = "2000";
                ptslot6.Text = "2200";
                ptslot7.Text = "";
                ptslot8.Text = "";
                pFrequency.SelectedIndex = -1;
                pNoStartDate.Checked = true;
                pNoEndDate.Checked = true;
                pDoNotCrush.Checked = false;
                pS8Drug.Checked = false;
                pSameAs.Text = "";
                pCeased.Checked = false;
                pNoSubstitution.Checked = false;

                loadDirections();
                // Both pickers are set to the date built from AdminFrequency's NULL_YEAR,
                // NULL_MONTH and NULL_DAY constants. popData replaces them only when the
                // prescription has short course dates.
                pStartDate.Value = new DateTime(AdminFrequency.NULL_YEAR, AdminFrequency.NULL_MONTH, AdminFrequency.NULL_DAY);
                pEndDate.Value = new DateTime(AdminFrequency.NULL_YEAR, AdminFrequency.NULL_MONTH, AdminFrequency.NULL_DAY);

                if (ps == null)
                {
                    // New prescription path: a fresh object, the drug search page, today's
                    // dispense and expiry dates, and a dose of 1 for both short course and
                    // Sinemet.
                    ps = new Prescription();
                    isNew = true;
                    xpMain.SelectedPage = xpSearchDrug;

                    pDateDisp.Value = DateTime.Now;
                    pDateExpiry.Value = DateTime.Now;

                    pShortcourseDose.Text = "1";
                    pSinemetDose.Text = "1";
                    // When the patient has a master patient, every prescription on every foil of
                    // that master is listed in lvDrugs. The session uses FlushAction.Never, so
                    // these reads run in one ActiveRecord session that is not flushed to the
                    // database when disposed.
                    if (foil.Patient.MasterPatientID > 0)
                    {
                        using (SessionScope s = new SessionScope(FlushAction.Never))
                        {
                            Patient p = Patient.FindById(foil.Patient.MasterPatientID);
                            if (p.Foils.Count > 0)
                            {
                                lvDrugs.Items.Clear();
                                foreach (Foil f in p.Foils)
                                {
                                    // Each listed row shows the name, AltName as the generic name,
                                    // and the code. The row's Tag holds a DrugData marked
                                    // IsFredScript, which carries the code, names and directions
                                    // of the source prescription.
                                    int n = f.Prescriptions.Count;
                                    for (int i = 0; i < n; i++)
                                    {
                                        Prescription pf = (Prescription)f.Prescriptions[i];
                                        DrugData dd = new DrugData();
                                        dd.IsFredScript = true;
                                        dd.Code = pf.DrugCode;
                                        dd.Name = pf.DrugName;
                                        dd.Genname = pf.AltName;
                                        dd.Sigs = pf.Dir;
                                        ListViewItem lvi = new ListViewItem();
                                        lvi.Text = dd.Name;
                                        lvi.SubItems.Add(dd.Genname);
                                        lvi.SubItems.Add(dd.Code);
                                        lvi.Tag = dd;
                                        lvDrugs.Items.Add(lvi);
                                    }
                                }

                            }
                        }
                    }
                }
                else
                {
                    isNew = false;
                    // Existing prescription path: it opens straight on the prescription page, and
                    // popData copies the stored values over the defaults set above.
                    xpMain.SelectedPage = xpPrescription;
                    popData();
                }

                //--save ref to it's parent foil--
                ps.Foil = foil;
                setupUI(ps);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }

            // Role-based access is applied after the cursor is restored, and only when the load
            // above did not throw.
            Utils.ApplyACL(this, fmPPP.userSettings.CurrentUser.Role);
            pKey.Focus();
        }

        /// <summary>
        /// Hides the own bag label together with its two dose boxes and two time combos, so the set
        /// is never partly visible.
        /// </summary>
        private void hideOwnBagControls()
        {
            pOwnBag.Visible = false;
            pOwnBagDose1.Visible = false;
            pOwnBagDose2.Visible = false;
            pOwnBagTime1.Visible = false;
            pOwnBagTime2.Visible = false;
        }

        /// <summary>
        /// Shows the same five own bag controls that hideOwnBagControls hides.
        /// </summary>
        private void showOwnBagControls()
        {
            pOwnBag.Visible = true;
            pOwnBagDose1.Visible = true;
            pOwnBagDose2.Visible = true;
            pOwnBagTime1.Visible = true;
            pOwnBagTime2.Visible = true;
        }

        /// <summary>
        /// Places a heading combo over a time slot text box. The box's Left and Top are treated as
        /// relative to tpPackedSeparately, so that panel's origin is added. For example, a panel
        /// Left of 10 and a box Left of 25 give a combo Left of 35.
        /// </summary>
        private void align_control(TextBox ptslot, ComboBox cbHeading)
        {
            cbHeading.Left = tpPackedSeparately.Left + ptslot.Left;
            cbHeading.Top = tpPackedSeparately.Top + ptslot.Top;
        }
        /// <summary>
        /// Adds three entries in the order Packed, PRN, Unpacked. popData selects by index, so this
        /// order must stay in step with its mapping.
        /// </summary>
        private void loadPackTypes()
        {
            pPacking.Items.Clear();
            PackType pt = new PackType(Consts.PACKED, "Packed");
            pPacking.Items.Add(pt);

            pt = new PackType(Consts.PRN, "PRN (When Required)");
            pPacking.Items.Add(pt);

            pt = new PackType(Consts.UNPACKED, "Unpacked");
            pPacking.Items.Add(pt);
        }

        /// <summary>
        /// Adds thirteen routes. setRoute selects them by fixed indexes 0 to 12, so any reordering
        /// here must be mirrored there.
        /// </summary>
        private void loadRoute()
        {
            pRoute.Items.Clear();
            PackType pt = new PackType(Consts.ORAL, "Oral");
            pRoute.Items.Add(pt);

            pt = new PackType(Consts.INJECTION, "Injection");
            pRoute.Items.Add(pt);

            pt = new PackType(Consts.NASAL, "Nasal");
            pRoute.Items.Add(pt);

            pt = new PackType(Consts.EAR, "Ear");
            pRoute.Items.Add(pt);

            pt = new PackType(Consts.EYE, "Eye");
            pRoute.Items.Add(pt);

            pt = new PackType(Consts.SKIN, "Skin Application");
            pRoute.Items.Add(pt);

            pt = new PackType(Consts.RECTUM, "Rectum");
            pRoute.Items.Add(pt);

            pt = new PackType(Consts.VAGINAL, "Vaginal");
            pRoute.Items.Add(pt);

            pt = new PackType(Consts.INTRAMUSCULAR, "Intramuscular");
            pRoute.Items.Add(pt);

            pt = new PackType(Consts.INTRAVENOUS, "Intravenous");
            pRoute.Items.Add(pt);

            pt = new PackType(Consts.SUBLINGUAL, "Sublingual");
            pRoute.Items.Add(pt);

            pt = new PackType(Consts.INHALED, "Inhaled");
            pRoute.Items.Add(pt);

            pt = new PackType(Consts.SUBCUTANEOUS, "Subcutaneous");
            pRoute.Items.Add(pt);
        }

        /// <summary>
        /// Maps a stored route code to its combo index; for example, Consts.EYE selects index 4.
        /// The RECTUM_ICARE and VAGINAL_ICARE codes share the Rectum and Vaginal entries. An
        /// unknown code leaves the current selection unchanged, and any exception is swallowed.
        /// </summary>
        private void setRoute(string p)
        {
            try
            {
                if (p == Consts.ORAL)
                {
                    pRoute.SelectedIndex = 0;
                }
                else if (p == Consts.INJECTION)
                {
                    pRoute.SelectedIndex = 1;
                }
                else if (p == Consts.NASAL)
                {
                    pRoute.SelectedIndex = 2;
                }
                else if (p == Consts.EAR)
                {
                    pRoute.SelectedIndex = 3;
                }
                else if (p == Consts.EYE)
                {
                    pRoute.SelectedIndex = 4;
                }
                else if (p == Consts.SKIN)
                {
                    pRoute.SelectedIndex = 5;
                }
                else if (p == Consts.RECTUM || p == Consts.RECTUM_ICARE)
                {
                    pRoute.SelectedIndex = 6;
                }
                else if (p == Consts.VAGINAL || p == Consts.VAGINAL_ICARE)
                {
                    pRoute.SelectedIndex = 7;
                }
                else if (p == Consts.INTRAMUSCULAR)
                {
                    pRoute.SelectedIndex = 8;
                }
                else if (p == Consts.INTRAVENOUS)
                {
                    pRoute.SelectedIndex = 9;
                }
                else if (p == Consts.SUBLINGUAL)
                {
                    pRoute.SelectedIndex = 10;
                }
                else if (p == Consts.INHALED)
                {
                    pRoute.SelectedIndex = 11;
                }
                else if (p == Consts.SUBCUTANEOUS)
                {
                    pRoute.SelectedIndex = 12;
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Clears the selection, then selects the first item whose text, taken through Utils.ToZ or
        /// Utils.removeColon, equals dosetime. If nothing matches, the combo is left with no
        /// selection.
        /// </summary>
        private int selectDosetime(ComboBox headings, string dosetime)
        {
            headings.SelectedIndex = -1;
            int result = -1;
            for (int i = 0; i < headings.Items.Count; i++)
            {
                if (Utils.ToZ(headings.Items[i]) == dosetime || Utils.removeColon(headings.Items[i]) == dosetime)
                {
                    headings.SelectedIndex = i;
                    break;
                }
            }
            return result;
        }
        /// <summary>
        /// Copies ps into the controls. It relies on ps being set and on the packing, route and
        /// direction lists already being loaded, which LoadData does first.
        /// </summary>
        private void popData()
        {
            // Stored pack codes map to combo indexes: PRN to 1, Unpacked to 2, "S" to 3, and any
            // other code to 0 (Packed).
            if (ps.PackType == Consts.PRN)
            {
                pPacking.SelectedIndex = 1;
            }
            else if (ps.PackType == Consts.UNPACKED)
            {
                pPacking.SelectedIndex = 2;
            }
            else if (ps.PackType == "S")
            {
                pPacking.SelectedIndex = 3;
            }
            else
            {
                pPacking.SelectedIndex = 0;
            }

            setRoute(ps.Route);
            pCode.Text = ps.DrugCode;
            pDrug.Text = ps.DrugName;
            pDirection.Text = ps.Dir;
            pColour.Text = ps.Colour;
            pShape.Text = ps.Shape;
            pMarking.Text = ps.Marking;
            pWarning.Text = ps.Warning;
            pGeneric.Text = ps.AltName;

            // Doses 1 to 4 go into both the four-slot pDose boxes and the first four of the eight
            // smDose boxes. Doses 5 to 8 appear only in the smDose boxes.
            pDose1.Text = string.Format("{0}", ps.Dose1);
            pDose2.Text = string.Format("{0}", ps.Dose2);
            pDose3.Text = string.Format("{0}", ps.Dose3);
            pDose4.Text = string.Format("{0}", ps.Dose4);

            smDose1.Text = string.Format("{0}", ps.Dose1);
            smDose2.Text = string.Format("{0}", ps.Dose2);
            smDose3.Text = string.Format("{0}", ps.Dose3);
            smDose4.Text = string.Format("{0}", ps.Dose4);
            smDose5.Text = string.Format("{0}", ps.Dose5);
            smDose6.Text = string.Format("{0}", ps.Dose6);
            smDose7.Text = string.Format("{0}", ps.Dose7);
            smDose8.Text = string.Format("{0}", ps.Dose8);

            pMon.Checked = ps.Mon;
            pTue.Checked = ps.Tue;
            pWed.Checked = ps.Wed;
            pThur.Checked = ps.Thur;
            pFri.Checked = ps.Fri;
            pSat.Checked = ps.Sat;
            pSun.Checked = ps.Sun;
            pShortcourse.Checked = ps.Shortcourse;
            pSinemet.Checked = ps.Sinemet;
            pWarfarin.Checked = ps.Warfarin;
            pInsulin.Checked = ps.Insulin;
            pCytotoxic.Checked = ps.IsCytotoxic;
            pDoctor.Text = ps.Prescriber;
            pAltBrands.Text = ps.AltBrands;
            pDrugType.Text = ps.DrugType;

            // The value from AdminFrequency.GetFrequency is used directly as the combo index, so
            // its numbering must match the order of pFrequency's items.
            pFrequency.SelectedIndex = (int)AdminFrequency.GetFrequency(ps.Freq);
            pNoStartDate.Checked = ps.NoStartDate;
            pNoEndDate.Checked = ps.NoEndDate;
            // Nullable dates are copied only when present. Otherwise the picker keeps the value it
            // already holds.
            if (ps.DateDispensed != null)
            {
                pDateDisp.Value = (DateTime)ps.DateDispensed;
            }
            pScript.Text = ps.ScriptNum;
            pQtyDisp.Text = Utils.ToZ(ps.QtyDispensed);
            pBatch.Text = ps.BatchNum;
            if (ps.DateExpiry != null)
            {
                pDateExpiry.Value = (DateTime)ps.DateExpiry;
            }
            if (ps.ShortcourseStart != null)
            {
                pStartDate.Value = (DateTime)ps.ShortcourseStart;
            }
            if (ps.ShortcourseEnd != null)
            {
                pEndDate.Value = (DateTime)ps.ShortcourseEnd;
            }

            // These integer flags show as checked only when they equal 1. Any other value leaves
            // the box unticked.
            pDoNotCrush.Checked = ps.DoNotCrush == 1 ? true : false;
            pShortcourseDose.Text = Utils.ToZ(ps.ShortCourseDose);
            pSinemetDose.Text = Utils.ToZ(ps.SinemetDose);

            pSameAs.Text = Utils.ToZ(ps.SameAs);
            pS8Drug.Checked = ps.S8Drug == 1 ? true : false;

            pCeased.Checked = ps.IsCeased;

            pNoSubstitution.Checked = ps.NoSubstitution;

            //--Bulk substitution info--
            pTemporarySubstitute.Checked = ps.TemporarySubstitute;
            // Bulk substitution details are shown only when OriginalCode is non-empty, as
            // "TradeName (Code)" with the start date formatted as dd/MM/yyyy.
            if (!string.IsNullOrEmpty(ps.OriginalCode))
            {
                pOriginalDrug.Text = string.Format("{0} ({1})", ps.OriginalTradeName, ps.OriginalCode);
                pBulkSubStartDate.Text = ps.DateStartSubstituteDrug.ToString("dd/MM/yyyy");
            }


            // An expired prescription is shown as ceased even when IsCeased is false.
            if (ps.hasExpired)
            {
                pCeased.Checked = true;
            }

            pSchedule48.Text = "";
            // Looks up the drug by code and uses only the first match. With no match, the schedule
            // label stays blank and the flags and photo come from the prescription alone.
            Drug[] l = Drug.FindByCode(ps.DrugCode);
            if (l.Length > 0)
            {
                Drug d = l[0];
                // For a schedule 8 drug the S8 option is forced on. The message appears only when
                // the prescription did not already have it ticked.
                if (d.IsSchedule8)
                {
                    pSchedule48.Text = "Schedule 8";
                    if (!pS8Drug.Checked)
                    {
                        MessageBox.Show("S8 drug should be packed separately! S8 Drug option will be selected automatically.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    pS8Drug.Checked = true;
                }
                else
                {
                    pSchedule48.Text = "";
                }
                if (d.Image != null)
                {
                    //--to check if it's a real image buffer--
                    if (d.Image.Length > 100)
                    {
                        try
                        {
                            MemoryStream ms = new MemoryStream();
                            ms.Write(d.Image, 0, d.Image.Length);
                            ms.Position = 0;
                            Image img;
                            using (Image src = Bitmap.FromStream(ms))
                            {
                                img = new Bitmap(src);
                            }
                            ms.Close();
                            pPhoto.Image = img;
                        }
                        catch
                        {
                        }

                    }
                }

                // Drug-level cytotoxic and schedule 8 flags are applied only when the
                // prescription's own flag is false. A flag stored as true is never cleared here.
                if (!ps.IsCytotoxic)
                {
                    pCytotoxic.Checked = d.IsCytotoxic;
                }
                if (!ps.IsS8Drug)
                {
                    pS8Drug.Checked = d.IsSchedule8;
                }

            }

            setNoStartEndDateCheck();
            setupUI(ps);
        }

        /// <summary>
        /// Adds each Direction with a non-empty Description. The list s records the descriptions
        /// already added, so a repeated description keeps only its first record.
        /// </summary>
        private void loadDirections()
        {
            pDirection.Items.Clear();
            List<string> s = new List<string>();
            Direction[] dir = Direction.FindAll();
            foreach (Direction d in dir)
            {
                if (d.Description.Length > 0 && !s.Contains(d.Description) && !s.Contains(d.Description))
                {
                    pDirection.Items.Add(d);
                    s.Add(d.Description);
                }
            }
            s.Clear();
            s = null;
        }

        #region Functions & Modules

        /// <summary>
        /// The patient is marked dirty and saved only when SaveData returns true. A false result
        /// keeps the form open with the user's edits intact.
        /// </summary>
        private void bnSave_Click(object sender, EventArgs e)
        {
            if (SaveData())
            {
                foil.Patient.IsDirty = true;
                foil.Patient.SmartSave();

                // Setting DialogResult to OK lets the caller tell a completed save from a cancel
                // after Close.
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        #endregion
    }
}
