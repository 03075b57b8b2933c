/*
 * Binds the embedded crMRS2_Landscape.rpt layout to a typed report class whose constructor does no
 * work.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crMRS2_Landscape layout.
    /// </summary>
    public class crMRS2_Landscape : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crMRS2_Landscape() {
        }
        public override string ResourceName {
            get {
                return "crMRS2_Landscape.rpt";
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
        /// Qualified form of ResourceName; both names are constants and must name the same embedded
        /// file.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.crMRS2_Landscape.rpt";
            }
            set {
            }
        }
    }
}
