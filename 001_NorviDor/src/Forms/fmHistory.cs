/*
 * Shows TorlarixCount history in a grid, newest first, in the mode set by the initializer run
 * after the constructor: Init for one patient's balance, with the patient column hidden, or
 * InitForBulk for one drug across a facility. Reverting a row asks for confirmation, stamps it
 * with the current time, subtracts its quantity from the matching balance and reloads the grid.
 * RecordReverted counts these for the caller to read after the dialog closes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;

namespace NorviDor.Forms
{
    /// <summary>
    /// The TorlarixCount history of one patient's drug balance, or of one drug across a facility
    /// (bulk). A transaction not yet reverted can be reverted: it is marked with the revert date
    /// and its quantity is taken back out of the balance.
    /// </summary>
    public class fmHistory : MetroForm
    {
        private Label pTitle;
        private DataGridView pHistory;
        private DataGridViewTextBoxColumn colDate;
        private DataGridViewTextBoxColumn colType;
        private DataGridViewTextBoxColumn colScript;
        private DataGridViewTextBoxColumn colPatient;
        private DataGridViewTextBoxColumn colQty;
        private DataGridViewTextBoxColumn colTimeslot;
        private DataGridViewTextBoxColumn colNote;
        private DataGridViewButtonColumn colRevert;
        private Button bnClose;

        /// <summary>
        /// A non-null patient selects patient mode in loadHistory; in bulk mode patient and balance
        /// stay null, so revert finds the balance through findBalance.
        /// </summary>
        private Patient patient;
        private VPB_Balance balance;
        private int facilityId;
        private string drugCode;

        /// <summary>
        /// How many transactions were reverted while the dialog was open.
        /// </summary>
        public int RecordReverted { get; private set; }

        public fmHistory()
        {
            InitializeComponent();
        }

        /// <summary>
        /// balance must not be null, since loadHistory reads its name, code and balance for the
        /// title and the query.
        /// </summary>
        public void Init(Patient patient, VPB_Balance balance)
        {
            this.patient = patient;
            this.balance = balance;
            colPatient.Visible = false;
            loadHistory();
        }

        /// <summary>
        /// The title is set only here in bulk mode, because loadHistory rewrites it only when a
        /// patient is set.
        /// </summary>
        public void InitForBulk(int facilityId, string drugCode, string drugName, string genName, double currBalance)
        {
            this.facilityId = facilityId;
            this.drugCode = drugCode;
            pTitle.Text = string.Format("{0} {1}   Balance: {2:0.##}", drugName, genName, currBalance);
            loadHistory();
        }

        private void loadHistory()
        {
            VPB_History[] rows;
            if (patient != null)
            {
                pTitle.Text = string.Format("{0}   {1}   Balance: {2:0.##}", patient.Fullname, balance.DrugName, balance.Balance);
                // Every unknown-drug row shares the same code, so the drug name is passed as well
                // to narrow the search.
                if (balance.DrugCode == Consts.UNKNOWN_DRUG_CODE)
                    rows = VPB_History.FindByPatientNumberDrugCode(patient.Id, balance.DrugCode, balance.DrugName);
                else
                    rows = VPB_History.FindByPatientNumberDrugCode(patient.Id, balance.DrugCode);
            }
            else
            {
                rows = VPB_History.HistoriesByFacility(facilityId, drugCode);
            }
            // Same-date rows show the higher Id first: Ids 10 and 12 on one date list 12 above 10.
            pHistory.DataSource = rows.OrderByDescending(h => h.TransactionDate).ThenByDescending(h => h.Id).ToList();
        }

        private void pHistory_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex == -1 || e.ColumnIndex != colRevert.Index)
                return;

            VPB_History row = (VPB_History)pHistory.Rows[e.RowIndex].DataBoundItem;
            // An already reverted row does nothing, so its quantity is never taken out twice.
            if (row.HasReverted)
                return;

            if (MessageBox.Show("Are you sure you want to revert this transaction?", "Confirmation",
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            revert(row.Id);
            // Reloading rebinds a fresh list, so the button turns to Reverted and, in patient
            // mode, the title shows the reduced balance.
            loadHistory();
        }

        /// <summary>
        /// The button reads from HasReverted, which agrees with VPB_History.Revert on the empty
        /// revert date new rows get (year 1900).
        /// </summary>
        private void pHistory_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex == -1 || e.ColumnIndex != colRevert.Index)
                return;

            VPB_History row = (VPB_History)pHistory.Rows[e.RowIndex].DataBoundItem;
            e.Value = row.HasReverted ? "Reverted" : "Revert";
        }

        private void revert(int historyId)
        {
            VPB_History h = VPB_History.FindById(historyId);
            h.DateReverted = DateTime.Now;
            h.SmartSave();

            // The balance of the patient's own dialog is the caller's object, so the caller sees
            // the new balance.
            VPB_Balance b = balance ?? findBalance(h);
            if (b != null)
            {
                // E.g. balance 20 and Qty 5 give 15; with WeeklyQty 15 the flag is set, with 14 it
                // is not. The flag is only set here, never cleared.
                b.Balance -= h.Qty;
                if (b.Balance <= b.WeeklyQty)
                    b.NewScriptNeeded = 1;
                b.SmartSave();
            }

            // Counted even when no balance was found, since the history row was still marked.
            RecordReverted++;
        }

        /// <summary>
        /// Balances are kept against the master patient when one is set (as uScanPacked records
        /// them), and by name too for the unknown drug code.
        /// </summary>
        private static VPB_Balance findBalance(VPB_History h)
        {
            int patientId = h.PatientNumber;
            Patient p = Patient.FindById(h.PatientNumber);
            // A patient with a master record has its balances looked up under the master's Id.
            if (p != null && p.MasterPatientID > 0)
                patientId = p.MasterPatientID;

            VPB_Balance[] balances = h.DrugCode == Consts.UNKNOWN_DRUG_CODE
                ? VPB_Balance.FindByPatientNumberDrugCode(patientId, h.DrugCode, h.DrugName)
                : VPB_Balance.FindByPatientNumberDrugCode(patientId, h.DrugCode);
            // Only the first match is used; with none, revert changes only the history row.
            return balances.Length > 0 ? balances[0] : null;
        }

        private static DataGridViewTextBoxColumn column(string property, string header, int width)
        {
            return new DataGridViewTextBoxColumn { DataPropertyName = property, HeaderText = header, Name = property, Width = width };
        }

        private void InitializeComponent()
        {
            this.pTitle = new Label();
            this.pHistory = new DataGridView();
            this.colDate = column("TransactionDate", "Date", 90);
            this.colType = column("TransType", "Type", 50);
            this.colScript = column("ScriptNumber", "Script", 80);
            this.colPatient = column("LastName", "Patient", 120);
            this.colQty = column("Qty", "Qty", 70);
            this.colTimeslot = column("zTimeslot", "Timeslot", 80);
            this.colNote = column("Note", "Note", 220);
            this.colRevert = new DataGridViewButtonColumn();
            this.bnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.pHistory)).BeginInit();
            this.SuspendLayout();
            // 
            // pTitle
            // 
            this.pTitle.Font = new Font("Arial", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.pTitle.Location = new Point(12, 9);
            this.pTitle.Name = "pTitle";
            this.pTitle.Size = new Size(776, 24);
            this.pTitle.TabIndex = 0;
            // 
            // colDate
            // 
            this.colDate.DefaultCellStyle.Format = "dd/MM/yyyy";
            this.colQty.DefaultCellStyle.Format = "0.##";
            // 
            // colRevert
            // 
            this.colRevert.HeaderText = "";
            this.colRevert.Name = "Revert";
            this.colRevert.Width = 70;
            // 
            // pHistory
            // 
            this.pHistory.AllowUserToAddRows = false;
            this.pHistory.AllowUserToDeleteRows = false;
            this.pHistory.AutoGenerateColumns = false;
            this.pHistory.BackgroundColor = Color.White;
            this.pHistory.Columns.AddRange(new DataGridViewColumn[] {
                this.colDate, this.colType, this.colScript, this.colPatient, this.colQty, this.colTimeslot, this.colNote, this.colRevert});
            this.pHistory.Location = new Point(12, 40);
            this.pHistory.Name = "pHistory";
            this.pHistory.ReadOnly = true;
            this.pHistory.RowHeadersVisible = false;
            this.pHistory.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.pHistory.Size = new Size(776, 360);
            this.pHistory.TabIndex = 1;
            this.pHistory.CellContentClick += new DataGridViewCellEventHandler(this.pHistory_CellContentClick);
            this.pHistory.CellFormatting += new DataGridViewCellFormattingEventHandler(this.pHistory_CellFormatting);
            // 
            // bnClose
            // 
            this.bnClose.DialogResult = DialogResult.OK;
            this.bnClose.Location = new Point(703, 410);
            this.bnClose.Name = "bnClose";
            this.bnClose.Size = new Size(85, 28);
            this.bnClose.TabIndex = 2;
            this.bnClose.Text = "Close";
            // 
            // fmHistory
            // 
            this.AcceptButton = this.bnClose;
            this.CancelButton = this.bnClose;
            this.CaptionBarColor = Color.SlateBlue;
            this.CaptionButtonColor = Color.White;
            this.CaptionForeColor = Color.White;
            this.ClientSize = new Size(800, 450);
            this.Controls.Add(this.pTitle);
            this.Controls.Add(this.pHistory);
            this.Controls.Add(this.bnClose);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmHistory";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "TorlarixCount History";
            ((System.ComponentModel.ISupportInitialize)(this.pHistory)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
