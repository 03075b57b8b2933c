/*
 * Shows the patients of the facility picked in the tool strip's combo box in a read-only grid, and
 * beside it the selected patient's prescriptions grouped by foil. Picking a facility or searching
 * calls loadData, which rebuilds the patient table and then refills the prescription list; moving
 * the grid selection refills only the prescriptions. New Drug and a double-click both go through
 * editPrescription, which opens the shared fmAddDrug dialog inside a non-flushing SessionScope and
 * then reloads the list. Print items load the selected patient in a session and pass it to the
 * fmPPP screen that matches the clicked item.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Castle.ActiveRecord;

namespace NorviDor.UserControls
{
    /// <summary>
    /// The patients of a chosen facility with their foils and prescriptions. A prescription is
    /// added or edited in the shared fmPPP.fmAddDrug dialog; the selected patient is sent to the
    /// print screens through fmPPP.
    /// </summary>
    public partial class uListPatient : UserControl
    {
        /// <summary>
        /// The main form that receives patients for printing; tbPrintItem_Click does nothing while
        /// it is null.
        /// </summary>
        fmPPP _fm;

        private System.ComponentModel.IContainer components;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripLabel toolStripLabel2;
        private ToolStripComboBox cbFacilities;
        private ToolStripButton tbRefresh;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel toolStripLabel3;
        private ToolStripTextBox txPatName;
        private ToolStripButton tbSearch;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tbAddDrug;
        private ToolStripDropDownButton tbPrint;
        private ToolStripMenuItem tbPrintFoil;
        private ToolStripMenuItem tbPrintFrontLabel;
        private ToolStripMenuItem tbPrintSigningSheets;
        private ToolStripMenuItem tbPrintPMP;
        private ToolStripMenuItem tbPrintReportInfo;
        private SplitContainer splitContainer1;
        private DataGridView dg;
        /// <summary>
        /// Hidden column bound to PAT_ID; selectedPatientId reads the id from the bound DataRow,
        /// not from this cell.
        /// </summary>
        private DataGridViewTextBoxColumn cl_PAT_ID;
        private DataGridViewTextBoxColumn cl_FIRST_NAME;
        private DataGridViewTextBoxColumn cl_LAST_NAME;
        private DataGridViewTextBoxColumn cl_ROOM;
        private DataGridViewTextBoxColumn cl_TELEPHONE;
        /// <summary>
        /// Each item's Tag holds its Prescription, which the New Drug and double-click handlers
        /// read back.
        /// </summary>
        private ListView lvPrescriptions;
        private ColumnHeader chFoil;
        private ColumnHeader chDrug;
        private ColumnHeader chDirection;
        private ColumnHeader chPackType;
        private ColumnHeader chDoses;
        private ColumnHeader chStatus;

        public uListPatient(fmPPP fm)
        {
            // Must run first, because the print items and grid that the next lines touch are
            // created here.
            InitializeComponent();
            _fm = fm;
            // The Foils and Front Header Labels items appear only when the blister setting is on.
            tbPrintFoil.Visible = fmPPP.userSettings.TurnOnBlister;
            tbPrintFrontLabel.Visible = fmPPP.userSettings.TurnOnBlister;

            // Runs after the controls exist, so the role's ACL applies to the finished tool strip
            // and grid.
            Utils.ApplyACL(this, fmPPP.userSettings.CurrentUser.Role);
        }

        /// <summary>
        /// The names must match the grid columns' DataPropertyName values, because
        /// AutoGenerateColumns is off. The columns are added without a type, so every value is
        /// stored as a string.
        /// </summary>
        private void popFields(DataTable tb)
        {
            tb.Columns.Add("PAT_ID");
            tb.Columns.Add("FIRST_NAME");
            tb.Columns.Add("LAST_NAME");
            tb.Columns.Add("ROOM");
            tb.Columns.Add("TELEPHONE");
        }

        /// <summary>
        /// Reloads the facilities, keeping the chosen one, and then its patients.
        /// </summary>
        internal void UpdateList()
        {
            // Items.Clear drops the selection, so the chosen facility is remembered here and
            // matched again by Id among the reloaded instances.
            Facility current = cbFacilities.SelectedItem as Facility;
            cbFacilities.Items.Clear();
            foreach (Facility fac in Facility.FindAll())
            {
                cbFacilities.Items.Add(fac);
                if (current != null && fac.Id == current.Id)
                {
                    // Swaps in the freshly loaded instance so the Contains check and the selection
                    // below use the object that is now in the list.
                    current = fac;
                }
            }
            // Selecting fires cbFacilities_SelectedIndexChanged, which loads the patients.
            if (current != null && cbFacilities.Items.Contains(current))
            {
                cbFacilities.SelectedItem = current;
            }
            else if (cbFacilities.Items.Count > 0)
            {
                // With no earlier choice, or with one that is no longer found, the first facility
                // is picked.
                cbFacilities.SelectedIndex = 0;
            }
            else
            {
                // With no facilities at all no selection event fires, so the grid is cleared
                // directly to an empty table.
                loadData();
            }
        }

        /// <summary>
        /// The active patients of the chosen facility whose first or last name starts with the
        /// search text.
        /// </summary>
        public void loadData()
        {
            DataTable tb = new DataTable();
            popFields(tb);
            Facility fac = cbFacilities.SelectedItem as Facility;
            if (fac != null)
            {
                // The trimmed search text is passed on, and the sort order follows the user's
                // sort-by-room setting.
                PatientData[] patients = Patient.FindFacilityPatientData(false, fac.Id, txPatName.Text.Trim(), fmPPP.userSettings.IsSortPatientByRoom);
                foreach (PatientData p in patients)
                {
                    DataRow r = tb.NewRow();
                    r["PAT_ID"] = p.Id;
                    r["FIRST_NAME"] = p.FirstName;
                    r["LAST_NAME"] = p.LastName;
                    r["ROOM"] = p.Room;
                    r["TELEPHONE"] = p.Telephone;
                    tb.Rows.Add(r);
                }
            }
            // A new table replaces the old one. loadPrescriptions is called explicitly so the
            // right-hand list follows the new grid even when no selection event fires.
            dg.DataSource = tb;
            loadPrescriptions();
        }

        private int selectedPatientId()
        {
            // 0 stands for no patient, and every caller returns early on it.
            if (dg.CurrentRow == null || dg.CurrentRow.DataBoundItem == null)
            {
                return 0;
            }
            DataRow r = ((DataRowView)dg.CurrentRow.DataBoundItem).Row;
            // PAT_ID is held as a string, so it is parsed back to an int here.
            return Convert.ToInt32(r["PAT_ID"]);
        }

        /// <summary>
        /// The prescriptions of the selected patient, foil by foil.
        /// </summary>
        private void loadPrescriptions()
        {
            // Cleared first, so an empty selection leaves the list empty.
            lvPrescriptions.Items.Clear();
            int patId = selectedPatientId();
            if (patId == 0)
            {
                return;
            }
            // Foils is lazy, so it is walked inside a session.
            using (new SessionScope(FlushAction.Never))
            {
                Patient p = Patient.FindById(patId);
                foreach (Foil foil in p.Foils)
                {
                    foreach (Prescription ps in foil.Prescriptions)
                    {
                        // One item per prescription, so a foil with three prescriptions gives
                        // three rows that start with the same foil label.
                        ListViewItem item = new ListViewItem(foil.Label);
                        item.SubItems.Add(ps.DrugName);
                        item.SubItems.Add(ps.Dir);
                        item.SubItems.Add(ps.zPackType);
                        // Doses 1, 0, 1 and 0 are shown as "1 - 0 - 1 - 0".
                        item.SubItems.Add(string.Format("{0} - {1} - {2} - {3}", ps.Dose1, ps.Dose2, ps.Dose3, ps.Dose4));
                        item.SubItems.Add(ps.IsCeased ? "Ceased" : "");
                        // Ceased prescriptions, and any prescription on a foil whose Status is
                        // false, are still listed but greyed.
                        if (ps.IsCeased || !foil.Status)
                        {
                            item.ForeColor = Color.Gray;
                        }
                        item.Tag = ps;
                        lvPrescriptions.Items.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Opens fmAddDrug on the foil's prescription (0: a new one) and refreshes the list after
        /// it closes. "Save and add" (Retry) opens it again for another new prescription.
        /// </summary>
        internal void editPrescription(int foilId, int prescriptionId)
        {
            // Each pass opens the dialog once. The loop repeats only when the dialog returns
            // Retry.
            DialogResult dr;
            do
            {
                // The dialog saves through this scope's session; the scope does not flush by itself.
                using (new SessionScope(FlushAction.Never))
                {
                    // The foil is loaded again in every pass, inside that pass's own session.
                    Foil foil = Foil.FindById(foilId);
                    Prescription ps = null;
                    // When nothing matches, ps stays null; this is how prescriptionId 0 asks the
                    // dialog for a new prescription.
                    foreach (Prescription p in foil.Prescriptions)
                    {
                        if (p.Id == prescriptionId)
                        {
                            ps = p;
                        }
                    }
                    // The dialog is shared, so it is loaded with this foil and prescription before
                    // each showing.
                    fmPPP.fmAddDrug.LoadData(foil, ps);
                    // Mono's ShowDialog keeps the last result (Retry) where the dialog closes without one.
                    fmPPP.fmAddDrug.DialogResult = DialogResult.None;
                    dr = fmPPP.fmAddDrug.ShowDialog();
                }
                // After the first pass, every further pass opens a blank prescription on the same
                // foil.
                prescriptionId = 0;
                // The list is reloaded after every close, whatever the result.
                loadPrescriptions();
            } while (dr == DialogResult.Retry);
        }

        private void tbAddDrug_Click(object sender, EventArgs e)
        {
            int patId = selectedPatientId();
            if (patId == 0)
            {
                return;
            }
            // The foil is taken from the selected prescription if there is one; otherwise it is
            // the patient's first foil whose Status is true.
            int foilId = 0;
            if (lvPrescriptions.SelectedItems.Count > 0)
            {
                foilId = ((Prescription)lvPrescriptions.SelectedItems[0].Tag).Foil.Id;
            }
            else
            {
                using (new SessionScope(FlushAction.Never))
                {
                    Patient p = Patient.FindById(patId);
                    foreach (Foil f in p.Foils)
                    {
                        if (f.Status)
                        {
                            foilId = f.Id;
                            break;
                        }
                    }
                    // As Patient.AddMed does: a patient without a foil gets the default one.
                    if (foilId == 0)
                    {
                        Foil f = Foil.GetDefaultFoil(p);
                        foilId = f.SmartSave();
                        p.Foils.Add(f);
                    }
                }
            }
            // 0 asks for a new prescription on that foil.
            editPrescription(foilId, 0);
        }

        private void lvPrescriptions_DoubleClick(object sender, EventArgs e)
        {
            if (lvPrescriptions.SelectedItems.Count == 0)
            {
                return;
            }
            // The prescription stored in the item's Tag gives both the foil id and the
            // prescription id.
            Prescription ps = (Prescription)lvPrescriptions.SelectedItems[0].Tag;
            editPrescription(ps.Foil.Id, ps.Id);
        }

        /// <summary>
        /// Opens the print screen the item names and hands it the selected patient.
        /// </summary>
        private void tbPrintItem_Click(object sender, EventArgs e)
        {
            int patId = selectedPatientId();
            // With no patient selected, or no main form, the click is ignored.
            if (patId == 0 || _fm == null)
            {
                return;
            }
            // The print screens walk the patient's (lazy) foils.
            using (new SessionScope(FlushAction.Never))
            {
                Patient p = Patient.FindById(patId);
                // The clicked menu item, compared with the fields, chooses the screen. Each branch
                // first shows the screen and then hands it the patient.
                if (sender == tbPrintFoil)
                {
                    _fm.ShowFoil();
                    _fm.popPatientToPrintFoil(p);
                }
                else if (sender == tbPrintFrontLabel)
                {
                    _fm.ShowPrintFront();
                    _fm.popPatientToPrintFrontLabel(p);
                }
                else if (sender == tbPrintSigningSheets)
                {
                    _fm.ShowSigningSheet();
                    _fm.popPatientToPrintSigningSheets(p);
                }
                else if (sender == tbPrintPMP)
                {
                    // The Patient Medication Profile item only passes the patient; no Show call
                    // comes before it.
                    _fm.popPatientToPrintPMP(p);
                }
                else if (sender == tbPrintReportInfo)
                {
                    _fm.ShowReportInfo();
                    _fm.popPatientToPrintReportInfo(p);
                }
            }
        }

        private void cbFacilities_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads the patients of the new facility, using whatever text is in the search box.
            loadData();
        }

        private void dg_SelectionChanged(object sender, EventArgs e)
        {
            // Only the prescription list follows the selection; the patient grid is left as it is.
            loadPrescriptions();
        }

        private void tbRefresh_Click(object sender, EventArgs e)
        {
            // Refresh reloads the facility list as well, through UpdateList.
            UpdateList();
        }

        private void tbSearch_Click(object sender, EventArgs e)
        {
            // An empty search box still reloads, with the empty name passed to the patient query.
            loadData();
        }

        private void txPatName_KeyUp(object sender, KeyEventArgs e)
        {
            // Pressing Enter in the name box runs the same search as the button.
            if (e.KeyCode == Keys.Return)
            {
                tbSearch_Click(null, null);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            DataGridViewCellStyle alternatingStyle = new DataGridViewCellStyle();
            this.toolStrip1 = new ToolStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.toolStripLabel2 = new ToolStripLabel();
            this.cbFacilities = new ToolStripComboBox();
            this.tbRefresh = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this.toolStripLabel3 = new ToolStripLabel();
            this.txPatName = new ToolStripTextBox();
            this.tbSearch = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.tbAddDrug = new ToolStripButton();
            this.tbPrint = new ToolStripDropDownButton();
            this.tbPrintFoil = new ToolStripMenuItem();
            this.tbPrintFrontLabel = new ToolStripMenuItem();
            this.tbPrintSigningSheets = new ToolStripMenuItem();
            this.tbPrintPMP = new ToolStripMenuItem();
            this.tbPrintReportInfo = new ToolStripMenuItem();
            this.splitContainer1 = new SplitContainer();
            this.dg = new DataGridView();
            this.cl_PAT_ID = new DataGridViewTextBoxColumn();
            this.cl_FIRST_NAME = new DataGridViewTextBoxColumn();
            this.cl_LAST_NAME = new DataGridViewTextBoxColumn();
            this.cl_ROOM = new DataGridViewTextBoxColumn();
            this.cl_TELEPHONE = new DataGridViewTextBoxColumn();
            this.lvPrescriptions = new ListView();
            this.chFoil = new ColumnHeader();
            this.chDrug = new ColumnHeader();
            this.chDirection = new ColumnHeader();
            this.chPackType = new ColumnHeader();
            this.chDoses = new ColumnHeader();
            this.chStatus = new ColumnHeader();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dg)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = Color.FromArgb(192, 192, 255);
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripLabel1,
                this.toolStripLabel2,
                this.cbFacilities,
                this.tbRefresh,
                this.toolStripSeparator1,
                this.toolStripLabel3,
                this.txPatName,
                this.tbSearch,
                this.toolStripSeparator2,
                this.tbAddDrug,
                this.tbPrint});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(1002, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(57, 22);
            this.toolStripLabel1.Text = "Patient";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new Size(50, 22);
            this.toolStripLabel2.Text = "Facility";
            // 
            // cbFacilities
            // 
            this.cbFacilities.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFacilities.Name = "cbFacilities";
            this.cbFacilities.Size = new Size(220, 25);
            this.cbFacilities.SelectedIndexChanged += new EventHandler(this.cbFacilities_SelectedIndexChanged);
            // 
            // tbRefresh
            // 
            this.tbRefresh.Image = Properties.Resources.Refresh24;
            this.tbRefresh.ImageAlign = ContentAlignment.MiddleLeft;
            this.tbRefresh.ImageTransparentColor = Color.Magenta;
            this.tbRefresh.Name = "tbRefresh";
            this.tbRefresh.Size = new Size(66, 22);
            this.tbRefresh.Text = "Refresh";
            this.tbRefresh.TextAlign = ContentAlignment.MiddleRight;
            this.tbRefresh.Click += new EventHandler(this.tbRefresh_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(6, 25);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new Size(40, 22);
            this.toolStripLabel3.Text = "Name";
            // 
            // txPatName
            // 
            this.txPatName.Name = "txPatName";
            this.txPatName.Size = new Size(100, 25);
            this.txPatName.KeyUp += new KeyEventHandler(this.txPatName_KeyUp);
            // 
            // tbSearch
            // 
            this.tbSearch.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this.tbSearch.Image = Properties.Resources.Search16;
            this.tbSearch.ImageTransparentColor = Color.Magenta;
            this.tbSearch.Name = "tbSearch";
            this.tbSearch.Size = new Size(23, 22);
            this.tbSearch.Text = "Search";
            this.tbSearch.Click += new EventHandler(this.tbSearch_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(6, 25);
            // 
            // tbAddDrug
            // 
            this.tbAddDrug.Image = Properties.Resources.New24;
            this.tbAddDrug.ImageAlign = ContentAlignment.MiddleLeft;
            this.tbAddDrug.ImageTransparentColor = Color.Magenta;
            this.tbAddDrug.Name = "tbAddDrug";
            this.tbAddDrug.Size = new Size(80, 22);
            this.tbAddDrug.Text = "New Drug";
            this.tbAddDrug.TextAlign = ContentAlignment.MiddleRight;
            this.tbAddDrug.Click += new EventHandler(this.tbAddDrug_Click);
            // 
            // tbPrint
            // 
            this.tbPrint.DropDownItems.AddRange(new ToolStripItem[] {
                this.tbPrintFoil,
                this.tbPrintFrontLabel,
                this.tbPrintSigningSheets,
                this.tbPrintPMP,
                this.tbPrintReportInfo});
            this.tbPrint.Image = Properties.Resources.Print24;
            this.tbPrint.ImageAlign = ContentAlignment.MiddleLeft;
            this.tbPrint.ImageTransparentColor = Color.Magenta;
            this.tbPrint.Name = "tbPrint";
            this.tbPrint.Size = new Size(60, 22);
            this.tbPrint.Text = "Print";
            // 
            // tbPrintFoil
            // 
            this.tbPrintFoil.Name = "tbPrintFoil";
            this.tbPrintFoil.Text = "Foils";
            this.tbPrintFoil.Click += new EventHandler(this.tbPrintItem_Click);
            // 
            // tbPrintFrontLabel
            // 
            this.tbPrintFrontLabel.Name = "tbPrintFrontLabel";
            this.tbPrintFrontLabel.Text = "Front Header Labels";
            this.tbPrintFrontLabel.Click += new EventHandler(this.tbPrintItem_Click);
            // 
            // tbPrintSigningSheets
            // 
            this.tbPrintSigningSheets.Name = "tbPrintSigningSheets";
            this.tbPrintSigningSheets.Text = "Signing Sheets";
            this.tbPrintSigningSheets.Click += new EventHandler(this.tbPrintItem_Click);
            // 
            // tbPrintPMP
            // 
            this.tbPrintPMP.Name = "tbPrintPMP";
            this.tbPrintPMP.Text = "Patient Medication Profile";
            this.tbPrintPMP.Click += new EventHandler(this.tbPrintItem_Click);
            // 
            // tbPrintReportInfo
            // 
            this.tbPrintReportInfo.Name = "tbPrintReportInfo";
            this.tbPrintReportInfo.Text = "Reporting Info";
            this.tbPrintReportInfo.Click += new EventHandler(this.tbPrintItem_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.dg);
            this.splitContainer1.Panel2.Controls.Add(this.lvPrescriptions);
            this.splitContainer1.Size = new Size(1002, 380);
            this.splitContainer1.SplitterDistance = 420;
            this.splitContainer1.TabIndex = 3;
            // 
            // dg
            // 
            this.dg.AllowUserToAddRows = false;
            this.dg.AllowUserToDeleteRows = false;
            alternatingStyle.BackColor = Color.FromArgb(192, 255, 255);
            this.dg.AlternatingRowsDefaultCellStyle = alternatingStyle;
            this.dg.AutoGenerateColumns = false;
            this.dg.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dg.Columns.AddRange(new DataGridViewColumn[] {
                this.cl_PAT_ID,
                this.cl_FIRST_NAME,
                this.cl_LAST_NAME,
                this.cl_ROOM,
                this.cl_TELEPHONE});
            this.dg.Dock = DockStyle.Fill;
            this.dg.MultiSelect = false;
            this.dg.Name = "dg";
            this.dg.ReadOnly = true;
            this.dg.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dg.TabIndex = 0;
            this.dg.SelectionChanged += new EventHandler(this.dg_SelectionChanged);
            // 
            // cl_PAT_ID
            // 
            this.cl_PAT_ID.DataPropertyName = "PAT_ID";
            this.cl_PAT_ID.HeaderText = "Patient ID";
            this.cl_PAT_ID.Name = "cl_PAT_ID";
            this.cl_PAT_ID.Visible = false;
            // 
            // cl_FIRST_NAME
            // 
            this.cl_FIRST_NAME.DataPropertyName = "FIRST_NAME";
            this.cl_FIRST_NAME.HeaderText = "First Name";
            this.cl_FIRST_NAME.Name = "cl_FIRST_NAME";
            // 
            // cl_LAST_NAME
            // 
            this.cl_LAST_NAME.DataPropertyName = "LAST_NAME";
            this.cl_LAST_NAME.HeaderText = "Last Name";
            this.cl_LAST_NAME.Name = "cl_LAST_NAME";
            // 
            // cl_ROOM
            // 
            this.cl_ROOM.DataPropertyName = "ROOM";
            this.cl_ROOM.HeaderText = "Room";
            this.cl_ROOM.Name = "cl_ROOM";
            this.cl_ROOM.Width = 70;
            // 
            // cl_TELEPHONE
            // 
            this.cl_TELEPHONE.DataPropertyName = "TELEPHONE";
            this.cl_TELEPHONE.HeaderText = "Telephone";
            this.cl_TELEPHONE.Name = "cl_TELEPHONE";
            // 
            // lvPrescriptions
            // 
            this.lvPrescriptions.Columns.AddRange(new ColumnHeader[] {
                this.chFoil,
                this.chDrug,
                this.chDirection,
                this.chPackType,
                this.chDoses,
                this.chStatus});
            this.lvPrescriptions.Dock = DockStyle.Fill;
            this.lvPrescriptions.FullRowSelect = true;
            this.lvPrescriptions.HideSelection = false;
            this.lvPrescriptions.MultiSelect = false;
            this.lvPrescriptions.Name = "lvPrescriptions";
            this.lvPrescriptions.TabIndex = 0;
            this.lvPrescriptions.View = View.Details;
            this.lvPrescriptions.DoubleClick += new EventHandler(this.lvPrescriptions_DoubleClick);
            // 
            // chFoil
            // 
            this.chFoil.Text = "Foil";
            this.chFoil.Width = 90;
            // 
            // chDrug
            // 
            this.chDrug.Text = "Drug";
            this.chDrug.Width = 180;
            // 
            // chDirection
            // 
            this.chDirection.Text = "Direction";
            this.chDirection.Width = 150;
            // 
            // chPackType
            // 
            this.chPackType.Text = "Pack Type";
            this.chPackType.Width = 80;
            // 
            // chDoses
            // 
            this.chDoses.Text = "Doses";
            this.chDoses.Width = 90;
            // 
            // chStatus
            // 
            this.chStatus.Text = "Status";
            this.chStatus.Width = 60;
            // 
            // uListPatient
            // 
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip1);
            this.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "uListPatient";
            this.Size = new Size(1002, 405);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dg)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
