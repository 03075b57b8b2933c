/*
 * Typed report class for the embedded crActivePatientList.rpt layout; the constructor does
 * nothing, so all configuration comes from the overrides below.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crActivePatientList layout.
    /// </summary>
    public class crActivePatientList : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crActivePatientList() {
        }
        public override string ResourceName {
            get {
                return "crActivePatientList.rpt";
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
        /// Constant qualified resource name; any value assigned through the empty setter is
        /// dropped.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.crActivePatientList.rpt";
            }
            set {
            }
        }
    }
}
