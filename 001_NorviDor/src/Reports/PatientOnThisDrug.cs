/*
 * Wraps the embedded PatientOnThisDrug.rpt layout in a typed ReportClass that is created with new.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded PatientOnThisDrug layout.
    /// </summary>
    public class PatientOnThisDrug : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public PatientOnThisDrug() {
        }
        public override string ResourceName {
            get {
                return "PatientOnThisDrug.rpt";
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
        /// Qualified by the NorviDor.Reports namespace; the empty setter means a caller cannot
        /// point this class at another resource.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.PatientOnThisDrug.rpt";
            }
            set {
            }
        }
    }
}
