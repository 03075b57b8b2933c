/*
 * Supplies the Crystal Reports base class with constant names for this report's embedded .rpt; the
 * setters of all three properties discard what is assigned.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crPatientBalanceReport layout.
    /// </summary>
    public class crPatientBalanceReport : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crPatientBalanceReport() {
        }
        public override string ResourceName {
            get {
                return "crPatientBalanceReport.rpt";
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
        /// Namespace prefix plus ResourceName; a renamed .rpt needs both strings changed together.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.crPatientBalanceReport.rpt";
            }
            set {
            }
        }
    }
}
