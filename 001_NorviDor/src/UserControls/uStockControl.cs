/*
 * Builds a stock forecast for a facility, with one StockPackingForecast per drug code taken from
 * the packing history of its patients. Forecast puts history rows into a dictionary keyed by drug
 * code. The first row seen for a drug creates its forecast with the pack start date, and every
 * row, that one included, is then passed to AddHistory. Refresh binds the resulting list to the
 * grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Castle.ActiveRecord;

namespace NorviDor.UserControls
{
    /// <summary>
    /// Stock of the packed drugs of a facility and their forecast: one StockPackingForecast per
    /// drug, from the packing history of the facility's patients, counted from the pack start.
    /// </summary>
    public partial class uStockControl : UserControl
    {
        public uStockControl()
        {
            InitializeComponent();
            // Facilities are read only once, when the control is built.
            foreach (Facility f in Facility.FindAll())
                cbFacilities.Items.Add(f);
            pPackStartDate.Value = DateTime.Today;
        }

        public fmPPP MainForm { get; set; }

        internal List<StockPackingForecast> Forecast(Facility facility, DateTime packStart)
        {
            Dictionary<string, StockPackingForecast> stock = new Dictionary<string, StockPackingForecast>();
            // Keeps one ActiveRecord session open for all the lookups. With FlushAction.Never,
            // changes to loaded objects are not flushed.
            using (new SessionScope(FlushAction.Never))
            {
                foreach (PatientData pd in Patient.FindFacilityPatients(true, facility.Id, false))
                {
                    Patient p = Patient.FindById(pd.Id);
                    // Patients packed under a master patient are counted with the master.
                    if (p.MasterPatientID > 0) continue;
                    foreach (VPB_History h in VPB_History.FindByPatientNumber(p.Id))
                    {
                        StockPackingForecast s;
                        // For example, two patients with history for the same drug code give one
                        // forecast that is fed the rows of both.
                        if (!stock.TryGetValue(h.DrugCode, out s))
                            stock.Add(h.DrugCode, s = new StockPackingForecast(h, packStart.Date));
                        s.AddHistory(p, h);
                    }
                }
            }
            // The list is not sorted; the rows follow the dictionary's order.
            return new List<StockPackingForecast>(stock.Values);
        }

        private void bRefresh_Click(object sender, EventArgs e)
        {
            Facility f = cbFacilities.SelectedItem as Facility;
            if (f == null) return;
            try
            {
                this.Cursor = Cursors.WaitCursor;
                pStock.DataSource = Forecast(f, pPackStartDate.Value);
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        #region Designer

        private Panel panel1;
        private Label label1;
        private Label label2;
        private ComboBox cbFacilities;
        private DateTimePicker pPackStartDate;
        private Button bRefresh;
        private DataGridView pStock;

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.cbFacilities = new ComboBox();
            this.pPackStartDate = new DateTimePicker();
            this.bRefresh = new Button();
            this.pStock = new DataGridView();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pStock)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.AddRange(new Control[] { this.label1, this.cbFacilities, this.label2, this.pPackStartDate, this.bRefresh });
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
            this.label2.AutoSize = true;
            this.label2.Location = new Point(320, 12);
            this.label2.Text = "Pack start";
            this.pPackStartDate.Format = DateTimePickerFormat.Short;
            this.pPackStartDate.Location = new Point(385, 8);
            this.pPackStartDate.Name = "pPackStartDate";
            this.pPackStartDate.Size = new Size(110, 21);
            this.bRefresh.Location = new Point(505, 6);
            this.bRefresh.Name = "bRefresh";
            this.bRefresh.Size = new Size(80, 25);
            this.bRefresh.Text = "Refresh";
            this.bRefresh.Click += new EventHandler(this.bRefresh_Click);
            // 
            // pStock
            // 
            this.pStock.AllowUserToAddRows = false;
            this.pStock.AllowUserToDeleteRows = false;
            this.pStock.AutoGenerateColumns = false;
            this.pStock.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.pStock.BackgroundColor = Color.White;
            this.pStock.Columns.Add(GridColumns.Text("cuiDrugName", "Medication"));
            this.pStock.Columns.Add(GridColumns.Text("PackedTotal", "Total Packed"));
            this.pStock.Columns.Add(GridColumns.Text("PackedToday", "Packed Today"));
            this.pStock.Columns.Add(GridColumns.Text("Week1", "Week 1"));
            this.pStock.Columns.Add(GridColumns.Text("Week2", "Week 2"));
            this.pStock.Columns.Add(GridColumns.Text("Week3", "Week 3"));
            this.pStock.Columns.Add(GridColumns.Text("Week4", "Week 4"));
            this.pStock.Columns.Add(GridColumns.Text("RunningTotal4", "4 Weeks"));
            this.pStock.Dock = DockStyle.Fill;
            this.pStock.Name = "pStock";
            this.pStock.ReadOnly = true;
            this.pStock.RowHeadersVisible = false;
            // 
            // uStockControl
            // 
            this.Controls.Add(this.pStock);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Arial", 9F);
            this.Name = "uStockControl";
            this.Size = new Size(900, 500);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pStock)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
