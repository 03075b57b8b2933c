/*
 * Wraps the embedded crMRS_MultiPatients.rpt layout in a typed report class identified by two
 * constant resource names.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crMRS_MultiPatients layout.
    /// </summary>
    public class crMRS_MultiPatients : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crMRS_MultiPatients() {
        }
        public override string ResourceName {
            get {
                return "crMRS_MultiPatients.rpt";
            }
            set {
            }
        }
        /// <summary>
        /// Always true; the setter is empty, so callers cannot switch the value off.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
            }
        }
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.crMRS_MultiPatients.rpt";
            }
            set {
            }
        }
    }
}
