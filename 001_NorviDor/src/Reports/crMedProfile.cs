/*
 * Exposes the embedded crMedProfile.rpt layout as a typed report with constant resource names.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crMedProfile layout.
    /// </summary>
    public class crMedProfile : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crMedProfile() {
        }
        public override string ResourceName {
            get {
                return "crMedProfile.rpt";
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
        /// Same file as ResourceName with the NorviDor.Reports prefix; editing one without the
        /// other leaves the two names disagreeing.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.crMedProfile.rpt";
            }
            set {
            }
        }
    }
}
