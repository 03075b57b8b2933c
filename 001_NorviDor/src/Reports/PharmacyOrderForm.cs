/*
 * Typed report class bound to the embedded PharmacyOrderForm.rpt layout by its two constant
 * resource names.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded PharmacyOrderForm layout.
    /// </summary>
    public class PharmacyOrderForm : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public PharmacyOrderForm() {
        }
        /// <summary>
        /// Short file name of the layout; FullResourceName holds the same name with the namespace
        /// prefix, and both setters discard assignments.
        /// </summary>
        public override string ResourceName {
            get {
                return "PharmacyOrderForm.rpt";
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
                return "NorviDor.Reports.PharmacyOrderForm.rpt";
            }
            set {
            }
        }
    }
}
