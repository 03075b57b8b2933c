/*
 * Typed report for the embedded crLowCareSigningSheet.rpt layout; beyond the constant resource
 * overrides it exposes one section of the layout as Section5.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crLowCareSigningSheet layout.
    /// </summary>
    public class crLowCareSigningSheet : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crLowCareSigningSheet() {
        }
        public override string ResourceName {
            get {
                return "crLowCareSigningSheet.rpt";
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
        /// Must remain the NorviDor.Reports-prefixed form of ResourceName.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.crLowCareSigningSheet.rpt";
            }
            set {
            }
        }
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }
    }
}
