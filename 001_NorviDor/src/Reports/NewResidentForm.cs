/*
 * Typed report class for the embedded NewResidentForm.rpt layout, created with a plain constructor
 * and configured only through fixed overrides.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded NewResidentForm layout.
    /// </summary>
    public class NewResidentForm : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public NewResidentForm() {
        }
        public override string ResourceName {
            get {
                return "NewResidentForm.rpt";
            }
            set {
            }
        }
        /// <summary>
        /// Always true; like the name properties, its setter ignores the assigned value.
        /// </summary>
        public override bool NewGenerator {
            get {
                return true;
            }
            set {
            }
        }
        /// <summary>
        /// Namespace-qualified name of the embedded layout, kept in step with ResourceName.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.NewResidentForm.rpt";
            }
            set {
            }
        }
    }
}
