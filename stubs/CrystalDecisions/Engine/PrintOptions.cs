// Stand-in for the Crystal Reports runtime (CrystalDecisions.CrystalReports.Engine): the print
// options of a report. Paper size and orientation set the PDF page; the rest is kept only.
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine {
    public class PrintOptions {
        public PaperSize PaperSize { get; set; }
        public PaperOrientation PaperOrientation { get; set; }
        public string PrinterName { get; set; }
        private PageMargins margins;

        public void ApplyPageMargins(PageMargins margins) { this.margins = margins; }
    }
}
