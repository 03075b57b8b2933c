/*
 * Supplies crManualSachetLabels reports to the Crystal Reports cache through ICachedReport: the
 * cache reads the three fixed settings below and calls CreateReport when it needs a new report
 * instance.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Cache-aware factory for the manual sachet labels report.
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedcrManualSachetLabels : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport {
        public CachedcrManualSachetLabels() {
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public virtual bool IsCacheable {
            get {
                return true;
            }
            set {
            }
        }
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo {
            get {
                return false;
            }
            set {
            }
        }
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut {
            get {
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set {
            }
        }
        /// <summary>
        /// Each call builds a new crManualSachetLabels and copies this component's Site onto it, so
        /// the report sits in the same container as the factory.
        /// </summary>
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() {
            NorviDor.Reports.crManualSachetLabels rpt = new NorviDor.Reports.crManualSachetLabels();
            rpt.Site = this.Site;
            return rpt;
        }
        /// <summary>
        /// Returns null for every request; the request argument is never read.
        /// </summary>
        public virtual string GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request) {
            string key = null;
            return key;
        }
    }
}
