/*
 * Supplies fixed resource names for this report's embedded .rpt to the Crystal Reports base class;
 * every property returns a constant and its setter ignores the value.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crPackingDelivery layout.
    /// </summary>
    public class crPackingDelivery : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crPackingDelivery() {
        }
        public override string ResourceName {
            get {
                return "crPackingDelivery.rpt";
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
                return "NorviDor.Reports.crPackingDelivery.rpt";
            }
            set {
            }
        }
    }
}
