/*
 * Exposes the embedded crPRNMAR.rpt layout as a typed report class.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crPRNMAR layout.
    /// </summary>
    public class crPRNMAR : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crPRNMAR() {
        }
        public override string ResourceName {
            get {
                return "crPRNMAR.rpt";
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
        /// Namespace-qualified resource name; because the setter does nothing it stays fixed, and
        /// renaming the layout means updating it together with ResourceName.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.crPRNMAR.rpt";
            }
            set {
            }
        }
    }
}
