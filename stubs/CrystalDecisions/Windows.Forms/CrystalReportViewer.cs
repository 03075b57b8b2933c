// Stand-in for the Crystal Reports runtime (CrystalDecisions.Windows.Forms): the report viewer
// control. It shows the report's text (name, parameters, data rows) in a read-only text box.
using System;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms {
    public enum ToolPanelViewType { None }

    public class CrystalReportViewer : UserControl {
        private readonly TextBox text = new TextBox();
        private object reportSource;

        /// <summary>
        /// Shows the report as plain text and only stores the selection formulas, unlike the
        /// Crystal Reports viewer, which renders the report layout and filters records by these
        /// formulas.
        /// </summary>
        public CrystalReportViewer() {
            text.Multiline = true;
            text.ReadOnly = true;
            text.WordWrap = false;
            text.ScrollBars = ScrollBars.Both;
            text.Dock = DockStyle.Fill;
            text.Font = new Font(FontFamily.GenericMonospace, 9F);
            Controls.Add(text);
        }

        public int ActiveViewIndex { get; set; }
        public ToolPanelViewType ToolPanelView { get; set; }
        public string SelectionFormula { get; set; }
        public string ViewTimeSelectionFormula { get; set; }

        public object ReportSource {
            get { return reportSource; }
            set {
                ReportDocument old = reportSource as ReportDocument;
                if (old != null) old.Changed -= report_Changed;
                reportSource = value;
                ReportDocument rpt = value as ReportDocument;
                if (rpt != null) rpt.Changed += report_Changed;
                report_Changed(this, EventArgs.Empty);
            }
        }

        private void report_Changed(object sender, EventArgs e) {
            ReportDocument rpt = reportSource as ReportDocument;
            text.Text = rpt == null ? "" : string.Join(Environment.NewLine, ReportText.Lines(rpt));
        }
    }
}
