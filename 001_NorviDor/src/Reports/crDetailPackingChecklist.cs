/*
 * Typed ReportClass for the embedded crDetailPackingChecklist.rpt layout, configured entirely by
 * constant property overrides.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crDetailPackingChecklist layout.
    /// </summary>
    public class crDetailPackingChecklist : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crDetailPackingChecklist() {
        }
        public override string ResourceName {
            get {
                return "crDetailPackingChecklist.rpt";
            }
            set {
            }
        }
        /// <summary>
        /// Always true; the empty setter keeps it fixed regardless of what callers assign.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
            }
        }
        /// <summary>
        /// Must stay the namespace-qualified form of ResourceName.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.crDetailPackingChecklist.rpt";
            }
            set {
            }
        }
    }
}
