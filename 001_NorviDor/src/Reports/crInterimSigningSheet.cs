/*
 * Typed report class bound to the embedded crInterimSigningSheet.rpt layout, whose properties all
 * return constants.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crInterimSigningSheet layout.
    /// </summary>
    public class crInterimSigningSheet : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crInterimSigningSheet() {
        }
        public override string ResourceName {
            get {
                return "crInterimSigningSheet.rpt";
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
        /// Namespace-qualified resource name; the empty setter means assignments never replace it.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.crInterimSigningSheet.rpt";
            }
            set {
            }
        }
    }
}
