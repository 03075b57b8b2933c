/*
 * Gives the Crystal Reports base class fixed names for this report's embedded .rpt; all three
 * properties return constants and their setters ignore any assigned value.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crPackingDelivery_Portrait layout.
    /// </summary>
    public class crPackingDelivery_Portrait : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crPackingDelivery_Portrait() {
        }
        public override string ResourceName {
            get {
                return "crPackingDelivery_Portrait.rpt";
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
        /// Is the namespace prefix plus ResourceName, so renaming the .rpt means changing both
        /// strings.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.crPackingDelivery_Portrait.rpt";
            }
            set {
            }
        }
    }
}
