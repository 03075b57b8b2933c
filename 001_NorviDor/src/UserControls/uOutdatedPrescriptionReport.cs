/*
 * Shows the outdated-prescription report in a Crystal Reports viewer that fills the control below
 * a strip holding a Refresh button. The constructor and the Refresh button both call showReport,
 * which builds a new report object, loads fresh data into it and replaces the viewer's source.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NorviDor.Reports;

namespace NorviDor.UserControls
{
    /// <summary>
    /// Patients with prescriptions whose drugs have run out of the drug file
    /// (Prescription.FindOutdatePrescriptions), shown in crPrescriptionOutOfDrug.
    /// </summary>
    public partial class uOutdatedPrescriptionReport : UserControl
    {
        public uOutdatedPrescriptionReport()
        {
            InitializeComponent();
            showReport();
        }

        private void showReport()
        {
            // The finally block puts the normal cursor back even when the data query or report
            // setup throws; the exception still reaches the caller.
            try
            {
                this.Cursor = Cursors.WaitCursor;
                crPrescriptionOutOfDrug rpt = new crPrescriptionOutOfDrug();
                rpt.SetDataSource(Prescription.FindOutdatePrescriptions());
                rpt.PrintOptions.PaperSize = CrystalDecisions.Shared.PaperSize.PaperA4;
                crvReport.ReportSource = rpt;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void bRefresh_Click(object sender, EventArgs e)
        {
            showReport();
        }

        #region Designer

        private Panel panel1;
        private Button bRefresh;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crvReport;

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.bRefresh = new Button();
            this.crvReport = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bRefresh);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(800, 40);
            // 
            // bRefresh
            // 
            this.bRefresh.Location = new Point(8, 7);
            this.bRefresh.Name = "bRefresh";
            this.bRefresh.Size = new Size(90, 26);
            this.bRefresh.Text = "Refresh";
            this.bRefresh.Click += new EventHandler(this.bRefresh_Click);
            // 
            // crvReport
            // 
            this.crvReport.ActiveViewIndex = -1;
            this.crvReport.Dock = DockStyle.Fill;
            this.crvReport.Name = "crvReport";
            this.crvReport.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            // 
            // uOutdatedPrescriptionReport
            // 
            this.Controls.Add(this.crvReport);
            this.Controls.Add(this.panel1);
            this.Font = new Font("Arial", 9F);
            this.Name = "uOutdatedPrescriptionReport";
            this.Size = new Size(800, 500);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
