/*
 * Wraps the embedded crMIMEZA_EyeDropsMAR.rpt layout in a typed report class with fixed resource
 * names.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crMIMEZA_EyeDropsMAR layout.
    /// </summary>
    public class crMIMEZA_EyeDropsMAR : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crMIMEZA_EyeDropsMAR() {
        }
        public override string ResourceName {
            get {
                return "crMIMEZA_EyeDropsMAR.rpt";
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
        /// Qualified resource name; it and ResourceName both ignore assignments, so they must be
        /// edited in code together if the layout file moves.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.crMIMEZA_EyeDropsMAR.rpt";
            }
            set {
            }
        }
    }
}
