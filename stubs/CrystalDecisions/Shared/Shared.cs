// Stand-in for the Crystal Reports runtime (CrystalDecisions.Shared): the enums and small types
// the NorviDor code names. No .rpt layout is read or rendered.
namespace CrystalDecisions.Shared {
    public enum PaperSize { PaperA4, PaperFolio }

    public enum PaperOrientation { Portrait, Landscape }

    public enum ExportFormatType { PortableDocFormat }

    /// <summary>Page margins as given by the caller; kept, not used by the PDF export.</summary>
    public struct PageMargins {
        public int topMargin, leftMargin, rightMargin, bottomMargin;

        public PageMargins(int leftMargin, int topMargin, int rightMargin, int bottomMargin) {
            this.topMargin = topMargin;
            this.leftMargin = leftMargin;
            this.rightMargin = rightMargin;
            this.bottomMargin = bottomMargin;
        }
    }

    /// <summary>Named only as the toolbox-bitmap anchor of the Cached* report components.</summary>
    public class ExportOptions {
    }

    /// <summary>Passed to ICachedReport.GetCustomizedCacheKey; carries nothing here.</summary>
    public class RequestContext {
    }
}
