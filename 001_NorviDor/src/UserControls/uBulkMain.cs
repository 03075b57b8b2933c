/*
 * Runs a two-tab WinForms screen around one BindingList of BulkSubItem rows that the items grid is
 * bound to. LoadItems fills that list facility by facility and patient by patient. Substitute,
 * Revert and the Save button act only on rows already in the list, so nothing changes until a load
 * has run. The grid's current row drives the drug choice: its generic-code lookup fills the
 * substitute combo, and its drug code limits which ticked rows Substitute touches. After a
 * substitute or revert, the click handlers call LoadItems again for the selected facility,
 * rebuilding every row; the Log tab reads BulkSubLog entries back for a date range.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using NorviDor.Models;

namespace NorviDor.UserControls
{
    /// <summary>
    /// Bulk substitution of a drug across patients. The active sachet prescriptions whose drug is
    /// not authorised (Patient.UnauthorisedMedicines) are substituted by an authorised drug of the
    /// same generic, or changed to unpacked; the temporary substitutes whose original drug is
    /// authorised again (Patient.RestockedMedicines) are reverted. A substitution stops the
    /// current prescription the day before the substitute starts and adds the substitute as a new
    /// prescription on the same foil. Every action is written to the BulkSubLog.
    /// </summary>
    public partial class uBulkMain : UserControl
    {
        /// <summary>
        /// First entry of the facility combo; being a string and not a Facility, it makes
        /// selectedFacility null, which LoadItems takes as every facility.
        /// </summary>
        private const string ALL_FACILITIES = "All facilities";
        private const string NOTE = "Bulk substitution";
        /// <summary>
        /// The one list the items grid shows; Substitute, Revert and bSave_Click only ever see rows
        /// that LoadItems placed here.
        /// </summary>
        private readonly BindingList<BulkSubItem> items = new BindingList<BulkSubItem>();

        public uBulkMain()
        {
            InitializeComponent();
            cbFacilities.Items.Add(ALL_FACILITIES);
            foreach (Facility f in Facility.FindAll())
                cbFacilities.Items.Add(f);
            cbFacilities.SelectedIndex = 0;
            pStartDate.Value = DateTime.Today;
            pLogFrom.Value = DateTime.Today.AddMonths(-1);
            pLogTo.Value = DateTime.Today;
            pItems.DataSource = items;
        }

        internal BindingList<BulkSubItem> Items { get { return items; } }

        /// <summary>Loads the items of one facility, or of all when facility is null.</summary>
        internal void LoadItems(Facility facility)
        {
            items.Clear();
            // One Castle ActiveRecord session covers the whole load; with FlushAction.Never the
            // scope does not flush changes on its own.
            using (new SessionScope(FlushAction.Never))
            {
                // The chosen facility is fetched again by id inside this session instead of
                // reusing the combo's object.
                Facility[] facilities = facility == null ? Facility.FindAll() : new[] { Facility.FindById(facility.Id) };
                foreach (Facility f in facilities)
                {
                    foreach (PatientData pd in Patient.FindFacilityPatients(false, f.Id, false))
                    {
                        Patient p = Patient.FindById(pd.Id);
                        foreach (Prescription pr in p.UnauthorisedMedicines())
                        {
                            // Rows start ticked, so a Substitute or Revert acts on every matching
                            // loaded row unless the user unticks it.
                            BulkSubItem item = new BulkSubItem(f, p, pr) { Selected = true };
                            // For display only; the drug actually used comes from the substitute
                            // combo. An unknown drug or one without a generic code gives an empty
                            // string.
                            item.AvailableSubstituteDrug = string.Join(", ", substitutes(pr.DrugCode).Select(d => d.TradeNameDrugCode));
                            items.Add(item);
                        }
                        // Independent of the loop above, so a prescription returned by both lists
                        // gets two rows.
                        foreach (Prescription pr in p.RestockedMedicines())
                            items.Add(new BulkSubItem(f, p, pr) { Selected = true, Restocked = true });
                    }
                }
            }
        }

        /// <summary>The authorised drugs of the same generic as the drug with this code.</summary>
        private static Drug[] substitutes(string drugCode)
        {
            Drug d = Drug.FindByCode2(drugCode);
            // Returns an empty array rather than null, so callers can join or AddRange the result
            // without a check.
            if (d == null || string.IsNullOrEmpty(d.GenericCode)) return new Drug[0];
            return Drug.FindAuthorisedMedicinesByGenericCode(d.GenericCode);
        }

        /// <summary>
        /// Substitutes subDrug, from dateStart, for the selected items on the drug drugCode; items
        /// ticked "Change to Unpacked" are changed to unpacked instead. Items marked "No
        /// Substitution" or already substituted are left. Returns the number of items changed.
        /// </summary>
        internal int Substitute(string drugCode, Drug subDrug, DateTime dateStart, bool temporary)
        {
            int count = 0;
            // A start on day D stops the current prescription on day D−1 below, so the old and new
            // prescriptions never share a day.
            DateTime start = Utils.ToStartOfDay(dateStart);
            // Ticked rows on other drugs are skipped: with rows on drugs A and B ticked and
            // drugCode A, only the A rows change. With subDrug null only Change to Unpacked rows
            // pass, so subDrug.Code below is reached only with a drug. ToList snapshots the
            // matches because the loop changes the prescriptions the filter reads.
            foreach (BulkSubItem item in items.Where(i => i.Selected && !i.Restocked && !i.NoSubstitution && !i.AlreadySubstituted()
                && i.GetPrescription().DrugCode == drugCode && (i.ToConvertPacking || subDrug != null)).ToList())
            {
                Prescription p = item.GetPrescription();
                p.TemporarySubstitute = temporary;
                p.DateStartSubstituteDrug = start;
                if (item.ToConvertPacking)
                {
                    BulkSubLog.AddLog(item, SubstituteAction.ChangePackToUnpack, null, start);
                    // The original code marks the change, so the item is reverted to packed once
                    // the drug is authorised again.
                    p.PackType = Consts.UNPACKED;
                    p.OriginalCode = p.DrugCode;
                    p.OriginalTradeName = p.DrugName;
                    p.SmartSave();
                }
                else
                {
                    BulkSubLog.AddLog(item, SubstituteAction.SubstituteToDrug, subDrug, start);
                    Prescription np = newPrescription(p, subDrug, start);
                    // The new prescription points back to the drug it replaces; Revert reads
                    // OriginalCode to find the drug to restore.
                    np.OriginalCode = p.DrugCode;
                    np.OriginalTradeName = p.DrugName;
                    np.TemporarySubstitute = temporary;
                    np.DateStartSubstituteDrug = start;
                    np.SmartSave();

                    p.SubstituteCode = subDrug.Code;
                    p.SubstituteTradeName = subDrug.Name;
                    p.SubstituteGenericName = subDrug.Genname;
                    p.StopMedication(start.AddDays(-1));
                    p.SmartSave();
                }
                // The prescription was just saved, so bSave_Click will not save this row again.
                item.IsDirty = false;
                count++;
            }
            return count;
        }

        /// <summary>
        /// Reverts the selected restocked items from dateStart: an item changed to unpacked is
        /// packed again, a substitute is stopped and its original drug prescribed again. Returns
        /// the number of items changed.
        /// </summary>
        internal int Revert(DateTime dateStart)
        {
            int count = 0;
            DateTime start = Utils.ToStartOfDay(dateStart);
            foreach (BulkSubItem item in items.Where(i => i.Selected && i.Restocked).ToList())
            {
                Prescription p = item.GetPrescription();
                Drug original = Drug.FindByCode2(p.OriginalCode);
                // OriginalCode equal to DrugCode is the mark left by the unpack path of
                // Substitute; a real substitute has a different OriginalCode.
                if (p.IsUnpacked && p.OriginalCode == p.DrugCode)
                {
                    BulkSubLog.AddLog(item, SubstituteAction.ChangeUnpackToPack, null, start);
                    p.PackType = Consts.PACKED;
                }
                else
                {
                    BulkSubLog.AddLog(item, SubstituteAction.RevertToOriginal, null, start);
                    // Mirrors Substitute: the original drug is prescribed again from start and the
                    // substitute stops the day before.
                    newPrescription(p, original, start).SmartSave();
                    p.SubstituteCode = original.Code;
                    p.SubstituteTradeName = original.Name;
                    p.SubstituteGenericName = original.Genname;
                    p.DateStartSubstituteDrug = start;
                    p.StopMedication(start.AddDays(-1));
                }
                p.OriginalCode = null;
                p.OriginalTradeName = null;
                p.TemporarySubstitute = false;
                p.SmartSave();
                count++;
            }
            return count;
        }

        /// <summary>A copy of p on drug d, starting at start, with no substitution data.</summary>
        private static Prescription newPrescription(Prescription p, Drug d, DateTime start)
        {
            Prescription np = p.Clone();
            // Id 0 and state New mark the clone as a new prescription rather than p itself.
            np.Id = 0;
            np.State = PrescriptionState.New;
            np.DrugCode = d.Code;
            np.DrugName = Utils.ToZ(d.Name, 250);
            np.AltName = d.Genname;
            np.Colour = d.Colour;
            np.Shape = d.Shape;
            np.Marking = d.Marking;
            np.SubstituteCode = null;
            np.SubstituteTradeName = null;
            np.SubstituteGenericName = null;
            np.OriginalCode = null;
            np.OriginalTradeName = null;
            np.TemporarySubstitute = false;
            np.DateCeaseCurrentDrug = Consts.EmptyDate;
            np.DateStartSubstituteDrug = Consts.EmptyDate;
            // The copy keeps p's course end, or gets null when p has no end date.
            np.StartMedication(start, p.NoEndDate ? null : p.ShortcourseEnd);
            return np;
        }

        private Facility selectedFacility
        {
            get { return cbFacilities.SelectedItem as Facility; }
        }

        private BulkSubItem currentItem
        {
            get { return pItems.CurrentRow == null ? null : pItems.CurrentRow.DataBoundItem as BulkSubItem; }
        }

        private void bLoad_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                LoadItems(selectedFacility);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void pItems_CurrentCellChanged(object sender, EventArgs e)
        {
            BulkSubItem item = currentItem;
            // Cleared before the early return, so a restocked row or no current row leaves the
            // combo empty.
            cbSubstitute.Items.Clear();
            if (item == null || item.Restocked) return;
            cbSubstitute.Items.AddRange(substitutes(item.GetPrescription().DrugCode));
            if (cbSubstitute.Items.Count > 0) cbSubstitute.SelectedIndex = 0;
        }

        private void bSubstitute_Click(object sender, EventArgs e)
        {
            BulkSubItem item = currentItem;
            Drug sub = cbSubstitute.SelectedItem as Drug;
            // A substitute drug is needed unless the current row is Change to Unpacked; the
            // current row's drug code then decides which ticked rows Substitute changes.
            if (item == null || item.Restocked || (sub == null && !item.ToConvertPacking))
            {
                MessageBox.Show("Please select a medication to substitute and its substitute first.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int n = Substitute(item.GetPrescription().DrugCode, sub, pStartDate.Value, pTemporary.Checked);
            MessageBox.Show(string.Format("{0} prescription(s) changed.", n), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            LoadItems(selectedFacility);
        }

        private void bRevert_Click(object sender, EventArgs e)
        {
            // There is no guard here: with no ticked restocked rows it changes nothing and reports
            // 0.
            int n = Revert(pStartDate.Value);
            MessageBox.Show(string.Format("{0} prescription(s) reverted.", n), "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
            LoadItems(selectedFacility);
        }

        /// <summary>Saves the "No Substitution" and "Temporary" ticks changed in the list.</summary>
        private void bSave_Click(object sender, EventArgs e)
        {
            // Only rows flagged IsDirty are saved; rows already saved by Substitute had the flag
            // cleared there.
            foreach (BulkSubItem item in items.Where(i => i.IsDirty))
            {
                item.GetPrescription().SmartSave();
                item.IsDirty = false;
            }
        }

        private void bShowLog_Click(object sender, EventArgs e)
        {
            // From is taken to its start of day and To to its end of day, so picking one day for
            // both covers that whole day.
            pLog.DataSource = BulkSubLog.FindLogs(pLogFrom.Value.ToStartOfDay(), pLogTo.Value.ToEndOfDay());
        }

        #region Designer

        private TabControl tabControl1;
        private TabPage tabItems;
        private TabPage tabLog;
        private Panel panel1;
        private Panel panel2;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private ComboBox cbFacilities;
        private ComboBox cbSubstitute;
        private DateTimePicker pStartDate;
        private DateTimePicker pLogFrom;
        private DateTimePicker pLogTo;
        private CheckBox pTemporary;
        private Button bLoad;
        private Button bSubstitute;
        private Button bRevert;
        private Button bSave;
        private Button bShowLog;
        private DataGridView pItems;
        private DataGridView pLog;

        /// <summary>
        /// With AutoGenerateColumns off, both grids show only the columns added here, each bound by
        /// DataPropertyName to a property of its row type.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new TabControl();
            this.tabItems = new TabPage();
            this.tabLog = new TabPage();
            this.panel1 = new Panel();
            this.panel2 = new Panel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.cbFacilities = new ComboBox();
            this.cbSubstitute = new ComboBox();
            this.pStartDate = new DateTimePicker();
            this.pLogFrom = new DateTimePicker();
            this.pLogTo = new DateTimePicker();
            this.pTemporary = new CheckBox();
            this.bLoad = new Button();
            this.bSubstitute = new Button();
            this.bRevert = new Button();
            this.bSave = new Button();
            this.bShowLog = new Button();
            this.pItems = new DataGridView();
            this.pLog = new DataGridView();
            this.tabControl1.SuspendLayout();
            this.tabItems.SuspendLayout();
            this.tabLog.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.pItems)).BeginInit();
            ((ISupportInitialize)(this.pLog)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabItems);
            this.tabControl1.Controls.Add(this.tabLog);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Name = "tabControl1";
            this.tabItems.Controls.Add(this.pItems);
            this.tabItems.Controls.Add(this.panel1);
            this.tabItems.Name = "tabItems";
            this.tabItems.Text = "Substitution";
            this.tabLog.Controls.Add(this.pLog);
            this.tabLog.Controls.Add(this.panel2);
            this.tabLog.Name = "tabLog";
            this.tabLog.Text = "Log";
            // 
            // panel1
            // 
            this.panel1.Controls.AddRange(new Control[] { this.label1, this.cbFacilities, this.bLoad, this.label2, this.cbSubstitute,
                this.label3, this.pStartDate, this.pTemporary, this.bSubstitute, this.bRevert, this.bSave });
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(900, 72);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 12);
            this.label1.Text = "Facility";
            this.cbFacilities.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFacilities.Location = new Point(70, 8);
            this.cbFacilities.Name = "cbFacilities";
            this.cbFacilities.Size = new Size(250, 21);
            this.bLoad.Location = new Point(330, 6);
            this.bLoad.Name = "bLoad";
            this.bLoad.Size = new Size(80, 25);
            this.bLoad.Text = "Load";
            this.bLoad.Click += new EventHandler(this.bLoad_Click);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(8, 44);
            this.label2.Text = "Substitute";
            this.cbSubstitute.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSubstitute.Location = new Point(70, 40);
            this.cbSubstitute.Name = "cbSubstitute";
            this.cbSubstitute.Size = new Size(250, 21);
            this.label3.AutoSize = true;
            this.label3.Location = new Point(330, 44);
            this.label3.Text = "Start";
            this.pStartDate.Format = DateTimePickerFormat.Short;
            this.pStartDate.Location = new Point(370, 40);
            this.pStartDate.Name = "pStartDate";
            this.pStartDate.Size = new Size(100, 21);
            this.pTemporary.AutoSize = true;
            this.pTemporary.Location = new Point(480, 42);
            this.pTemporary.Name = "pTemporary";
            this.pTemporary.Text = "Temporary";
            this.bSubstitute.Location = new Point(580, 38);
            this.bSubstitute.Name = "bSubstitute";
            this.bSubstitute.Size = new Size(90, 25);
            this.bSubstitute.Text = "Substitute";
            this.bSubstitute.Click += new EventHandler(this.bSubstitute_Click);
            this.bRevert.Location = new Point(680, 38);
            this.bRevert.Name = "bRevert";
            this.bRevert.Size = new Size(90, 25);
            this.bRevert.Text = "Revert";
            this.bRevert.Click += new EventHandler(this.bRevert_Click);
            this.bSave.Location = new Point(780, 38);
            this.bSave.Name = "bSave";
            this.bSave.Size = new Size(90, 25);
            this.bSave.Text = "Save";
            this.bSave.Click += new EventHandler(this.bSave_Click);
            // 
            // pItems
            // 
            this.pItems.AllowUserToAddRows = false;
            this.pItems.AllowUserToDeleteRows = false;
            this.pItems.AutoGenerateColumns = false;
            this.pItems.BackgroundColor = Color.White;
            this.pItems.Columns.Add(CheckColumn("Selected", "Select"));
            this.pItems.Columns.Add(Column("FacilityName", "Facility"));
            this.pItems.Columns.Add(Column("PatientName", "Patient"));
            this.pItems.Columns.Add(Column("CurrentDrugName", "Medication"));
            this.pItems.Columns.Add(Column("AvailableSubstituteDrug", "Available Substitutes"));
            this.pItems.Columns.Add(Column("SubstituteDrug", "Substituted By"));
            this.pItems.Columns.Add(Column("OriginalDrug", "Original Drug"));
            this.pItems.Columns.Add(Column("DateStartSubstituteDrug", "Substitute Start"));
            this.pItems.Columns.Add(Column("DateCeaseCurrentDrug", "Ceased"));
            this.pItems.Columns.Add(CheckColumn("NoSubstitution", "No Substitution"));
            this.pItems.Columns.Add(CheckColumn("TemporarySubstitute", "Temporary"));
            this.pItems.Columns.Add(CheckColumn("ToConvertPacking", "Change to Unpacked"));
            this.pItems.Columns.Add(CheckColumn("Restocked", "Restocked"));
            this.pItems.Columns["Restocked"].ReadOnly = true;
            this.pItems.Dock = DockStyle.Fill;
            this.pItems.Name = "pItems";
            this.pItems.RowHeadersVisible = false;
            this.pItems.CurrentCellChanged += new EventHandler(this.pItems_CurrentCellChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.AddRange(new Control[] { this.label4, this.pLogFrom, this.pLogTo, this.bShowLog });
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(900, 40);
            this.label4.AutoSize = true;
            this.label4.Location = new Point(8, 12);
            this.label4.Text = "From - To";
            this.pLogFrom.Format = DateTimePickerFormat.Short;
            this.pLogFrom.Location = new Point(70, 8);
            this.pLogFrom.Name = "pLogFrom";
            this.pLogFrom.Size = new Size(100, 21);
            this.pLogTo.Format = DateTimePickerFormat.Short;
            this.pLogTo.Location = new Point(180, 8);
            this.pLogTo.Name = "pLogTo";
            this.pLogTo.Size = new Size(100, 21);
            this.bShowLog.Location = new Point(290, 6);
            this.bShowLog.Name = "bShowLog";
            this.bShowLog.Size = new Size(80, 25);
            this.bShowLog.Text = "Show";
            this.bShowLog.Click += new EventHandler(this.bShowLog_Click);
            // 
            // pLog
            // 
            this.pLog.AllowUserToAddRows = false;
            this.pLog.AllowUserToDeleteRows = false;
            this.pLog.AutoGenerateColumns = false;
            this.pLog.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.pLog.BackgroundColor = Color.White;
            this.pLog.Columns.Add(Column("DateSub", "Date"));
            this.pLog.Columns.Add(Column("ActionDescription", "Action"));
            this.pLog.Columns.Add(Column("OriginalName", "Original Drug"));
            this.pLog.Columns.Add(Column("SubName", "Substitute"));
            this.pLog.Columns.Add(Column("DateStartSub", "Start"));
            this.pLog.Columns.Add(CheckColumn("TemporarySub", "Temporary"));
            this.pLog.Dock = DockStyle.Fill;
            this.pLog.Name = "pLog";
            this.pLog.ReadOnly = true;
            this.pLog.RowHeadersVisible = false;
            // 
            // uBulkMain
            // 
            this.Controls.Add(this.tabControl1);
            this.Font = new Font("Arial", 9F);
            this.Name = "uBulkMain";
            this.Size = new Size(900, 500);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((ISupportInitialize)(this.pItems)).EndInit();
            ((ISupportInitialize)(this.pLog)).EndInit();
            this.tabItems.ResumeLayout(false);
            this.tabLog.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private static DataGridViewTextBoxColumn Column(string property, string header)
        {
            DataGridViewTextBoxColumn c = GridColumns.Text(property, header);
            c.ReadOnly = true;
            return c;
        }

        /// <summary>
        /// Check boxes stay editable; the Restocked column is made read-only afterwards, in
        /// InitializeComponent.
        /// </summary>
        private static DataGridViewCheckBoxColumn CheckColumn(string property, string header)
        {
            return new DataGridViewCheckBoxColumn { DataPropertyName = property, HeaderText = header, Name = property };
        }

        #endregion
    }
}
