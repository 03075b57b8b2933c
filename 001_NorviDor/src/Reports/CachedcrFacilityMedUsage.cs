/*
 * Lets the Crystal Reports caching layer hold crFacilityMedUsage reports. The host reads the three
 * fixed settings, calls CreateReport for each new report object it needs, and asks
 * GetCustomizedCacheKey how to key the cached copy.
 */
namespace NorviDor.Reports {
    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedcrFacilityMedUsage : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport {
        public CachedcrFacilityMedUsage() {
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable {
            get {
                // Always true, because the empty setter throws away any assigned value.
                return true;
            }
            set {
            }
        }
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public virtual bool ShareDBLogonInfo {
            get {
                // Always false, and assignments have no effect.
                return false;
            }
            set {
            }
        }
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public virtual System.TimeSpan CacheTimeOut {
            get {
                // The library's default timeout; the setter ignores what it is given.
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            // A new report object is built on every call, and it takes this component's Site.
            NorviDor.Reports.crFacilityMedUsage rpt = new NorviDor.Reports.crFacilityMedUsage();
            rpt.Site = this.Site;
            return rpt;
        }
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request) {
            // Null means no request-specific key is supplied.
            string key = null;
            return key;
        }
    }
}
