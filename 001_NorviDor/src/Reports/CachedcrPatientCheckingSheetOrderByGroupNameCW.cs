/*
 * Lets the Crystal Reports caching layer hold crPatientCheckingSheetOrderByGroupNameCW reports.
 * The host reads the fixed settings here, calls CreateReport whenever it needs a fresh report
 * object, and calls GetCustomizedCacheKey to learn how that object should be keyed.
 */
namespace NorviDor.Reports {
    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedcrPatientCheckingSheetOrderByGroupNameCW : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport {
        public CachedcrPatientCheckingSheetOrderByGroupNameCW() {
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public virtual bool IsCacheable {
            get {
                // Always true, because the empty setter discards assigned values and caching stays
                // on.
                return true;
            }
            set {
            }
        }
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                // Always false, whatever a caller assigns.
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
            // Every call builds a new report, and copying Site places it in the same container as
            // this wrapper.
            NorviDor.Reports.crPatientCheckingSheetOrderByGroupNameCW rpt = new NorviDor.Reports.crPatientCheckingSheetOrderByGroupNameCW();
            rpt.Site = this.Site;
            return rpt;
        }
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request) {
            // Null, so no key derived from the request is given.
            string key = null;
            return key;
        }
    }
}
