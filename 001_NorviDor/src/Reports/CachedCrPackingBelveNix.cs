/*
 * Lets the Crystal Reports caching layer hold CrPackingBelveNix reports. The host reads the fixed
 * cache settings below, calls CreateReport when it needs a new report object, and asks
 * GetCustomizedCacheKey for a key to store that copy under.
 */
namespace NorviDor.Reports {
    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedCrPackingBelveNix : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport {
        public CachedCrPackingBelveNix() {
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public virtual bool IsCacheable {
            get {
                // Fixed at true; the empty setter discards assignments, so caching cannot be
                // switched off through this property.
                return true;
            }
            set {
            }
        }
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                // Fixed at false whatever is assigned.
                return false;
            }
            set {
            }
        }
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut {
            get {
                // The library's default timeout; assigned values are ignored.
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            // Each call returns a new report, and copying Site keeps it in this component's
            // container.
            NorviDor.Reports.CrPackingBelveNix rpt = new NorviDor.Reports.CrPackingBelveNix();
            rpt.Site = this.Site;
            return rpt;
        }
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request) {
            // Returning null supplies no key built from the request.
            string key = null;
            return key;
        }
    }
}
