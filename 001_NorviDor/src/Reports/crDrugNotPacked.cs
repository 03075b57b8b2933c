/*
 * Exposes the embedded crDrugNotPacked.rpt layout as a typed report; nothing is loaded or set in
 * the constructor.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crDrugNotPacked layout.
    /// </summary>
    public class crDrugNotPacked : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crDrugNotPacked() {
        }
        /// <summary>
        /// Constant file name; it pairs with FullResourceName, and both must change together if the
        /// layout is renamed.
        /// </summary>
        public override string ResourceName {
            get {
                return "crDrugNotPacked.rpt";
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
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.crDrugNotPacked.rpt";
            }
            set {
            }
        }
    }
}
