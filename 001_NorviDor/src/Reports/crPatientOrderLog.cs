/*
 * Supplies fixed names for this report's embedded .rpt to the Crystal Reports base class; each
 * property returns a constant and its setter ignores the value.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crPatientOrderLog layout.
    /// </summary>
    public class crPatientOrderLog : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crPatientOrderLog() {
        }
        public override string ResourceName {
            get {
                return "crPatientOrderLog.rpt";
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
        /// Namespace prefix followed by ResourceName; keep the two strings in step.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.crPatientOrderLog.rpt";
            }
            set {
            }
        }
    }
}
