/*
 * Typed report class bound to the embedded crMedProfile_Landscape.rpt layout by fixed names.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crMedProfile_Landscape layout.
    /// </summary>
    public class crMedProfile_Landscape : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crMedProfile_Landscape() {
        }
        /// <summary>
        /// Constant file name; as with the other overrides, the empty setter makes any assignment a
        /// no-op, so the layout is named only here and in FullResourceName.
        /// </summary>
        public override string ResourceName {
            get {
                return "crMedProfile_Landscape.rpt";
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
                return "NorviDor.Reports.crMedProfile_Landscape.rpt";
            }
            set {
            }
        }
    }
}
