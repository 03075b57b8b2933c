/*
 * Typed report class for the embedded crMRS2.rpt layout.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crMRS2 layout.
    /// </summary>
    public class crMRS2 : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crMRS2() {
        }
        public override string ResourceName {
            get {
                return "crMRS2.rpt";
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
        /// Namespace-qualified resource name; it cannot be changed at run time because the setter
        /// ignores its value, so renaming the layout means editing this string.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.crMRS2.rpt";
            }
            set {
            }
        }
    }
}
