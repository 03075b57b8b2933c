/*
 * Typed report class for the embedded crInsulinSigningSheet.rpt layout, adding a Section5 accessor
 * that reaches one layout section directly.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crInsulinSigningSheet layout.
    /// </summary>
    public class crInsulinSigningSheet : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crInsulinSigningSheet() {
        }
        public override string ResourceName {
            get {
                return "crInsulinSigningSheet.rpt";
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
        /// Constant namespace-qualified name; the setter ignores assignments.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.crInsulinSigningSheet.rpt";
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
