/*
 * Binds the embedded ReturnedMedicationsForm.rpt layout to a typed report class whose properties
 * all return constants.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded ReturnedMedicationsForm layout.
    /// </summary>
    public class ReturnedMedicationsForm : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public ReturnedMedicationsForm() {
        }
        public override string ResourceName {
            get {
                return "ReturnedMedicationsForm.rpt";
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
        /// The namespace prefix plus ResourceName; renaming the .rpt file or its folder requires
        /// editing both strings, since neither can be set at run time.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.ReturnedMedicationsForm.rpt";
            }
            set {
            }
        }
    }
}
