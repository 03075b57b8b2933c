/*
 * Lists the print log for a date range and kind of facility, flags selected entries as excluded or
 * included with a reason, and builds the summed table that fmPreview prints. refreshLog fills the
 * shared logs array, which the grid shows and ReportData reads; each button either reloads it or
 * builds a preview from it.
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
    /// The DAA volume report from the print log. The logged prints of a date range and kind of
    /// facility are listed; each can be excluded from the report with a reason. The report
    /// (crDAAVolume through fmPreview) sums the included quantities by year, month and week.
    /// </summary>
    public partial class uDAAVolData : UserControl
    {
        private const string ALL_FACILITIES = "All facilities";
        /// <summary>
        /// Starts empty so the grid and ReportData have an array before the first load; each
        /// refreshLog replaces it.
        /// </summary>
        private PrintLog[] logs = new PrintLog[0];

        public uDAAVolData()
        {
            InitializeComponent();
            pFrom.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            pTo.Value = DateTime.Today;
            cbFacilityType.Items.AddRange(new object[] { ALL_FACILITIES, "Community", "Nursing home" });
            // The setting "1" limits the volume to community patients.
            cbFacilityType.SelectedIndex = fmPPP.userSettings.Get(Consts.SETTING_DAA_COMMUNITY_PATIENT_ONLY) == "1" ? 1 : 0;
            try
            {
                // If listing the installed printers throws, the warning is shown and cbPrinters
                // keeps what was added so far; a printer is preselected only when one exists.
                foreach (string printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
                    cbPrinters.Items.Add(printer);
                if (cbPrinters.Items.Count > 0) cbPrinters.SelectedIndex = 0;
            }
            catch
            {
                MessageBox.Show("Please check if any printer installed in this PC", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            refreshLog();
        }

        public fmPPP MainForm { get; set; }

        /// <summary>Reloads the print log of the chosen dates and kind of facility.</summary>
        public void refreshLog()
        {
            // Index 1 keeps logs whose IsCommunityPatientText equals Consts.YES and index 2 those
            // equal to Consts.NO; index 0 gives null, which the Where below treats as no filter.
            string community = cbFacilityType.SelectedIndex == 1 ? Consts.YES : cbFacilityType.SelectedIndex == 2 ? Consts.NO : null;
            logs = PrintLog.FindLogByDates(pFrom.Value.ToStartOfDay(), pTo.Value.ToEndOfDay())
                .Where(l => community == null || l.IsCommunityPatientText == community).ToArray();
            pLogs.DataSource = logs;
        }

        /// <summary>
        /// The report rows: the included prints summed by year, month and week of the month
        /// (days 1-7 are week 1), in date order.
        /// </summary>
        internal DataTable ReportData()
        {
            DataTable tb = new DataTable("PrintLog");
            tb.Columns.Add("DatePrinted", typeof(DateTime));
            tb.Columns.Add("Year", typeof(int));
            tb.Columns.Add("Month", typeof(int));
            tb.Columns.Add("MonthName", typeof(string));
            tb.Columns.Add("Week", typeof(int));
            tb.Columns.Add("Qty", typeof(int));
            // Week example: a print on the 15th gives (15 - 1) / 7 + 1 = 3, and days 29 to 31 make
            // a fifth week. Each group's date is that of its first log, and groups come out in the
            // order their first log appears in logs.
            var lines = logs.Where(l => l.IsExcluded != Consts.EXCLUDE_FROM_REPORT)
                .GroupBy(l => new { l.DatePrinted.Year, l.DatePrinted.Month, Week = (l.DatePrinted.Day - 1) / 7 + 1 })
                .Select(g => new PrintLogLine { DatePrinted = g.First().DatePrinted.Date, Year = g.Key.Year, Month = g.Key.Month, Week = g.Key.Week, Qty = g.Sum(l => l.QtyPrinted) });
            foreach (PrintLogLine line in lines)
                tb.Rows.Add(line.DatePrinted, line.Year, line.Month, line.MonthName, line.Week, line.Qty);
            return tb;
        }

        internal fmPreview CreatePreview()
        {
            UserSettings s = fmPPP.userSettings;
            string period = string.Format("{0:dd/MM/yyyy} - {1:dd/MM/yyyy}", pFrom.Value, pTo.Value);
            // The rows come from logs as last loaded, while the period and printer name are read
            // from the controls now.
            return new fmPreview(ReportData(), cbPrinters.Text, period, s.ApprovalNumber, s.PharmacyName, s.PharmacyPhone, s.PharmacyAddress);
        }

        private void bRefresh_Click(object sender, EventArgs e)
        {
            refreshLog();
        }

        private void bPrint_Click(object sender, EventArgs e)
        {
            fmPreview frm = CreatePreview();
            // ShowDialog blocks until the preview closes, and a form shown modally is not disposed
            // by closing, hence the Dispose.
            frm.ShowDialog();
            frm.Dispose();
        }

        private void bExclude_Click(object sender, EventArgs e)
        {
            setExcluded(Consts.YES);
        }

        private void bInclude_Click(object sender, EventArgs e)
        {
            setExcluded(Consts.NO);
        }

        private void setExcluded(string excluded)
        {
            // Every selected row gets the same trimmed reason, for include as for exclude; the
            // reload then makes the grid show the new flags.
            foreach (DataGridViewRow row in pLogs.SelectedRows)
                PrintLog.UpdateLog(((PrintLog)row.DataBoundItem).Id, excluded, pReason.Text.Trim());
            refreshLog();
        }

        #region Designer

        private Panel panel1;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private DateTimePicker pFrom;
        private DateTimePicker pTo;
        private ComboBox cbFacilityType;
        private ComboBox cbPrinters;
        private TextBox pReason;
        private Button bRefresh;
        private Button bPrint;
        private Button bExclude;
        private Button bInclude;
        private DataGridView pLogs;

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.pFrom = new DateTimePicker();
            this.pTo = new DateTimePicker();
            this.cbFacilityType = new ComboBox();
            this.cbPrinters = new ComboBox();
            this.pReason = new TextBox();
            this.bRefresh = new Button();
            this.bPrint = new Button();
            this.bExclude = new Button();
            this.bInclude = new Button();
            this.pLogs = new DataGridView();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pLogs)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.AddRange(new Control[] { this.label1, this.pFrom, this.label2, this.pTo, this.label3, this.cbFacilityType,
                this.bRefresh, this.label4, this.cbPrinters, this.bPrint, this.label5, this.pReason, this.bExclude, this.bInclude });
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(900, 72);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 12);
            this.label1.Text = "From";
            this.pFrom.Format = DateTimePickerFormat.Short;
            this.pFrom.Location = new Point(50, 8);
            this.pFrom.Name = "pFrom";
            this.pFrom.Size = new Size(110, 21);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(170, 12);
            this.label2.Text = "To";
            this.pTo.Format = DateTimePickerFormat.Short;
            this.pTo.Location = new Point(200, 8);
            this.pTo.Name = "pTo";
            this.pTo.Size = new Size(110, 21);
            this.label3.AutoSize = true;
            this.label3.Location = new Point(320, 12);
            this.label3.Text = "Facility";
            this.cbFacilityType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbFacilityType.Location = new Point(370, 8);
            this.cbFacilityType.Name = "cbFacilityType";
            this.cbFacilityType.Size = new Size(130, 21);
            this.bRefresh.Location = new Point(510, 6);
            this.bRefresh.Name = "bRefresh";
            this.bRefresh.Size = new Size(80, 25);
            this.bRefresh.Text = "Refresh";
            this.bRefresh.Click += new EventHandler(this.bRefresh_Click);
            this.label4.AutoSize = true;
            this.label4.Location = new Point(600, 12);
            this.label4.Text = "Printer";
            this.cbPrinters.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbPrinters.Location = new Point(650, 8);
            this.cbPrinters.Name = "cbPrinters";
            this.cbPrinters.Size = new Size(150, 21);
            this.bPrint.Location = new Point(810, 6);
            this.bPrint.Name = "bPrint";
            this.bPrint.Size = new Size(80, 25);
            this.bPrint.Text = "Print";
            this.bPrint.Click += new EventHandler(this.bPrint_Click);
            this.label5.AutoSize = true;
            this.label5.Location = new Point(8, 44);
            this.label5.Text = "Reason";
            this.pReason.Location = new Point(60, 40);
            this.pReason.Name = "pReason";
            this.pReason.Size = new Size(440, 21);
            this.bExclude.Location = new Point(510, 38);
            this.bExclude.Name = "bExclude";
            this.bExclude.Size = new Size(130, 25);
            this.bExclude.Text = "Exclude from report";
            this.bExclude.Click += new EventHandler(this.bExclude_Click);
            this.bInclude.Location = new Point(650, 38);
            this.bInclude.Name = "bInclude";
            this.bInclude.Size = new Size(130, 25);
            this.bInclude.Text = "Include in report";
            this.bInclude.Click += new EventHandler(this.bInclude_Click);
            // 
            // pLogs
            // 
            this.pLogs.AllowUserToAddRows = false;
            this.pLogs.AllowUserToDeleteRows = false;
            this.pLogs.AutoGenerateColumns = false;
            this.pLogs.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.pLogs.BackgroundColor = Color.White;
            this.pLogs.Columns.Add(GridColumns.Text("DatePrinted", "Date Printed"));
            this.pLogs.Columns.Add(GridColumns.Text("CodeName", "Printed"));
            this.pLogs.Columns.Add(GridColumns.Text("QtyPrinted", "Quantity"));
            this.pLogs.Columns.Add(GridColumns.Text("IsCommunityPatientText", "Community"));
            this.pLogs.Columns.Add(GridColumns.Text("IsExcludedText", "Excluded"));
            this.pLogs.Columns.Add(GridColumns.Text("Memo", "Reason"));
            this.pLogs.Dock = DockStyle.Fill;
            this.pLogs.Name = "pLogs";
            this.pLogs.ReadOnly = true;
            this.pLogs.RowHeadersVisible = false;
            this.pLogs.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // 
            // uDAAVolData
            // 
            this.Controls.Add(this.pLogs);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Arial", 9F);
            this.Name = "uDAAVolData";
            this.Size = new Size(900, 500);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pLogs)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
