/*
 * Typed report class for the embedded crPRNSigningSheet.rpt layout, adding two section accessors,
 * pfNormal and pfNursesNameInitials, over neighbouring sections of the layout.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crPRNSigningSheet layout.
    /// </summary>
    public class crPRNSigningSheet : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crPRNSigningSheet() {
        }
        public override string ResourceName {
            get {
                return "crPRNSigningSheet.rpt";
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
        /// Qualified form of ResourceName; assignments are ignored.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.crPRNSigningSheet.rpt";
            }
            set {
            }
        }
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section pfNormal {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section pfNursesNameInitials {
            get {
                return this.ReportDefinition.Sections[5];
            }
        }
    }
}
