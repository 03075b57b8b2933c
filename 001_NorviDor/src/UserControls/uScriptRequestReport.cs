/*
 * Lists, for one facility, the patient drugs for which a new script has to be asked for, and
 * passes that list to a print preview. Show builds a fresh table with LoadRequests and binds it to
 * the grid. Print sends whatever table the grid holds, with the printer picked in the list. init
 * refills the facility list, and the printers are read only once, in the constructor.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorviDor.Forms;
using NorviDor.Models;

namespace NorviDor.UserControls
{
    /// <summary>
    /// The scripts to request from the doctors for the patients of a facility: drugs whose
    /// balance is flagged NewScriptNeeded, and tracked scripts that are owing. They are listed
    /// and printed in the virtual pill box layout (dsMedProfile.VirtualPillBox, crVirtualPillBox).
    /// </summary>
    public partial class uScriptRequestReport : UserControl
    {
        private fmPPP fmMain;

        public uScriptRequestReport(fmPPP _fmMain)
        {
            InitializeComponent();
            this.fmMain = _fmMain;
            try
            {
                // If listing the printers throws, a warning is shown and the printer list may stay
                // empty. In that case bPrint passes an empty printer name.
                foreach (string printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                    cbPrinters.Items.Add(printer);
                if (cbPrinters.Items.Count > 0) cbPrinters.SelectedIndex = 0;
            }
            catch
            {
                MessageBox.Show("Please check if any printer installed in this PC", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>Reloads the facilities, keeping the chosen one, and its requests.</summary>
        public void init()
        {
            // FindAll returns new Facility objects, so the old selection is matched again by Id
            // rather than by reference. If the old facility is gone, nothing is selected.
            Facility selected = cbFacilities.SelectedItem as Facility;
            cbFacilities.Items.Clear();
            foreach (Facility f in Facility.FindAll())
            {
                cbFacilities.Items.Add(f);
                if (selected != null && f.Id == selected.Id) cbFacilities.SelectedItem = f;
            }
        }

        /// <summary>One row per patient and drug that needs a script.</summary>
        internal DataTable LoadRequests(Facility f)
        {
            // A new typed dataset is made on each call, so every load starts from an empty table.
            DataTable tb = new dsMedProfile().Tables["VirtualPillBox"];
            ScriptTracking[] tracked = ScriptTracking.FindAll();
            foreach (PatientData pd in Patient.FindFacilityPatients(false, f.Id, false))
            {
                Patient p = Patient.FindById(pd.Id);
                // Only balances with NewScriptNeeded equal to 1 give a row. All other balances of
                // the patient are skipped.
                foreach (VPB_Balance b in VPB_Balance.FindByPatientNumber(p.Id).Where(b => b.NewScriptNeeded == 1))
                {
                    DataRow row = newRow(tb, f, p, b.DrugCode);
                    row["DrugName"] = b.DrugName;
                    row["AltName"] = b.GenericName;
                    row["BalanceId"] = b.Id;
                    row["CurrBalance"] = b.Balance;
                    row["WeeklyUsage"] = b.WeeklyQty;
                    row["ImportSource"] = Utils.ToZ(b.ImportSource);
                }
                // An owing script for a patient and drug that already have a balance row adds its
                // note to that row. Otherwise it gets a row of its own with no balance figures.
                // For example, a flagged balance and an owing script for the same drug code give
                // one row, not two.
                foreach (ScriptTracking s in tracked.Where(s => s.PatientID == p.Id && s.Status == ScriptTrackingStatus.ScriptOwing))
                {
                    // Both sides go through Utils.ToZ as strings, because PatientId was stored in
                    // the row as p.Id.
                    DataRow row = tb.Rows.Cast<DataRow>().FirstOrDefault(r => Utils.ToZ(r, "PatientId") == p.Id.ToString() && Utils.ToZ(r, "DrugCode") == s.DrugCode)
                        ?? newRow(tb, f, p, s.DrugCode);
                    row["History"] = string.Format("Owing script {0}", s.ScriptNumber);
                }
            }
            // Runs after every row exists. Medication takes the drug name from Drug.FindByCode2
            // and falls back to the row's DrugName column, which owing-only rows never set.
            foreach (DataRow row in tb.Rows)
            {
                Drug d = Drug.FindByCode2(Utils.ToZ(row, "DrugCode"));
                row["Medication"] = d != null ? d.cuiDrugName : Utils.ToZ(row, "DrugName");
            }
            return tb;
        }

        /// <summary>
        /// Adds the row to the table at once. This is what lets the owing-script loop find rows
        /// made by the balance loop. Every row is marked NewScriptNeeded and Red as "Y".
        /// </summary>
        private static DataRow newRow(DataTable tb, Facility f, Patient p, string drugCode)
        {
            DataRow row = tb.NewRow();
            row["FacilityName"] = f.Name;
            row["PatientId"] = p.Id;
            row["PatientName"] = p.FirstNameLastName;
            row["FullName"] = p.Fullname;
            row["DrugCode"] = drugCode;
            row["NewScriptNeeded"] = "Y";
            row["Red"] = "Y";
            tb.Rows.Add(row);
            return row;
        }

        private void bShow_Click(object sender, EventArgs e)
        {
            Facility f = cbFacilities.SelectedItem as Facility;
            if (f == null) return;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The cursor is put back in finally even when LoadRequests throws.
                pRequests.DataSource = LoadRequests(f);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void bPrint_Click(object sender, EventArgs e)
        {
            // Nothing is printed until Show has bound a table to the grid.
            DataTable tb = pRequests.DataSource as DataTable;
            if (tb == null) return;
            fmPreview frm = new fmPreview(tb, cbPrinters.Text, Printer.REPORT_INFO_TYPE.PRACTICOUNT_VPB, new ReportConfig { WeeklyPackingForecast = "" });
            frm.ShowDialog();
            // A form shown with ShowDialog is hidden, not disposed, when it closes, so it is
            // disposed here.
            frm.Dispose();
        }

        #region Designer

        private Panel panel1;
        private Label label1;
        private Label label2;
        private ComboBox cbFacilities;
        private ComboBox cbPrinters;
        private Button bShow;
        private Button bPrint;
        /// <summary>
        /// AutoGenerateColumns is off, so the grid shows only the five columns added in
        /// InitializeComponent, not every column of the table.
        /// </summary>
        private DataGridView pRequests;

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.cbFacilities = new ComboBox();
            this.cbPrinters = new ComboBox();
            this.bShow = new Button();
            this.bPrint = new Button();
            this.pRequests = new DataGridView();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pRequests)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.AddRange(new Control[] { this.label1, this.cbFacilities, this.bShow, this.label2, this.cbPrinters, this.bPrint });
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(900, 40);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 12);
            this.label1.Text = "Facility";
            this.cbFacilities.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFacilities.Location = new Point(60, 8);
            this.cbFacilities.Name = "cbFacilities";
            this.cbFacilities.Size = new Size(250, 21);
            this.bShow.Location = new Point(320, 6);
            this.bShow.Name = "bShow";
            this.bShow.Size = new Size(80, 25);
            this.bShow.Text = "Show";
            this.bShow.Click += new EventHandler(this.bShow_Click);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(420, 12);
            this.label2.Text = "Printer";
            this.cbPrinters.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPrinters.Location = new Point(470, 8);
            this.cbPrinters.Name = "cbPrinters";
            this.cbPrinters.Size = new Size(180, 21);
            this.bPrint.Location = new Point(660, 6);
            this.bPrint.Name = "bPrint";
            this.bPrint.Size = new Size(80, 25);
            this.bPrint.Text = "Print";
            this.bPrint.Click += new EventHandler(this.bPrint_Click);
            // 
            // pRequests
            // 
            this.pRequests.AllowUserToAddRows = false;
            this.pRequests.AllowUserToDeleteRows = false;
            this.pRequests.AutoGenerateColumns = false;
            this.pRequests.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.pRequests.BackgroundColor = Color.White;
            this.pRequests.Columns.Add(GridColumns.Text("PatientName", "Patient"));
            this.pRequests.Columns.Add(GridColumns.Text("Medication", "Medication"));
            this.pRequests.Columns.Add(GridColumns.Text("CurrBalance", "Balance"));
            this.pRequests.Columns.Add(GridColumns.Text("WeeklyUsage", "Weekly Usage"));
            this.pRequests.Columns.Add(GridColumns.Text("History", "Script"));
            this.pRequests.Dock = DockStyle.Fill;
            this.pRequests.Name = "pRequests";
            this.pRequests.ReadOnly = true;
            this.pRequests.RowHeadersVisible = false;
            // 
            // uScriptRequestReport
            // 
            this.Controls.Add(this.pRequests);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Arial", 9F);
            this.Name = "uScriptRequestReport";
            this.Size = new Size(900, 500);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pRequests)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
