/*
 * Binds the embedded crImportedDrugNotInProfile.rpt layout to a typed ReportClass whose overrides
 * each return a constant.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crImportedDrugNotInProfile layout.
    /// </summary>
    public class crImportedDrugNotInProfile : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crImportedDrugNotInProfile() {
        }
        public override string ResourceName {
            get {
                return "crImportedDrugNotInProfile.rpt";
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
        /// Namespace-qualified resource name; keep it matching ResourceName, since neither can be
        /// changed after construction.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.crImportedDrugNotInProfile.rpt";
            }
            set {
            }
        }
    }
}
