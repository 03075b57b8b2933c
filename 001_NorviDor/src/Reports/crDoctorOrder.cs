/*
 * Wraps the embedded crDoctorOrder.rpt layout in a typed report class with fixed resource names.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crDoctorOrder layout.
    /// </summary>
    public class crDoctorOrder : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crDoctorOrder() {
        }
        public override string ResourceName {
            get {
                return "crDoctorOrder.rpt";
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
        /// Namespace-qualified form of ResourceName; the setter discards input, so the two names
        /// cannot drift apart at run time.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.crDoctorOrder.rpt";
            }
            set {
            }
        }
    }
}
