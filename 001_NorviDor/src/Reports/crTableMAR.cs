/*
 * Gives the Crystal Reports base class fixed names for this report's embedded .rpt; the three
 * properties are constants and assignments to them are discarded.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crTableMAR layout.
    /// </summary>
    public class crTableMAR : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crTableMAR() {
        }
        public override string ResourceName {
            get {
                return "crTableMAR.rpt";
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
        /// The namespace prefix plus ResourceName; a renamed .rpt needs both strings changed.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.crTableMAR.rpt";
            }
            set {
            }
        }
    }
}
