/*
 * Exposes the embedded crInsulinSimpleSigningSheet.rpt layout as a typed report and gives callers
 * the layout's fifth section through Section5.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crInsulinSimpleSigningSheet layout.
    /// </summary>
    public class crInsulinSimpleSigningSheet : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crInsulinSimpleSigningSheet() {
        }
        public override string ResourceName {
            get {
                return "crInsulinSimpleSigningSheet.rpt";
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
        /// Qualified form of ResourceName; both are constants that must be edited together.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.crInsulinSimpleSigningSheet.rpt";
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
