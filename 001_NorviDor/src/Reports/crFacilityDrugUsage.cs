/*
 * Typed report class for the embedded crFacilityDrugUsage.rpt layout, identified by the constant
 * names returned below.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crFacilityDrugUsage layout.
    /// </summary>
    public class crFacilityDrugUsage : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crFacilityDrugUsage() {
        }
        public override string ResourceName {
            get {
                return "crFacilityDrugUsage.rpt";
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
        /// The same file name prefixed with NorviDor.Reports; because the setter is empty, a
        /// caller's assignment has no effect on the returned value.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.crFacilityDrugUsage.rpt";
            }
            set {
            }
        }
    }
}
