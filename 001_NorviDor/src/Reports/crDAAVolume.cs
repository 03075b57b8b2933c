/*
 * Exposes the embedded crDAAVolume.rpt layout as a typed report that callers create with new.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crDAAVolume layout.
    /// </summary>
    public class crDAAVolume : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crDAAVolume() {
        }
        public override string ResourceName {
            get {
                return "crDAAVolume.rpt";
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
        /// Resource name with the NorviDor.Reports prefix; it must name the same file as
        /// ResourceName and cannot be reassigned.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.crDAAVolume.rpt";
            }
            set {
            }
        }
    }
}
