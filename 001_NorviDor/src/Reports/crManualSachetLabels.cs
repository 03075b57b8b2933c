/*
 * Typed report class for the embedded crManualSachetLabels.rpt layout; CachedcrManualSachetLabels
 * creates instances of it in CreateReport.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crManualSachetLabels layout.
    /// </summary>
    public class crManualSachetLabels : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crManualSachetLabels() {
        }
        public override string ResourceName {
            get {
                return "crManualSachetLabels.rpt";
            }
            set {
            }
        }
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
            }
        }
        /// <summary>
        /// Namespace-qualified resource name; the empty setter discards assignments.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.crManualSachetLabels.rpt";
            }
            set {
            }
        }
    }
}
