/*
 * Typed report class for the embedded crMIMEZA_RegularSigningSheet.rpt layout that also exposes
 * two adjacent layout sections, pfNormal and pfNursesNameInitials, so callers need not index the
 * section collection themselves.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crMIMEZA_RegularSigningSheet layout.
    /// </summary>
    public class crMIMEZA_RegularSigningSheet : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crMIMEZA_RegularSigningSheet() {
        }
        public override string ResourceName {
            get {
                return "crMIMEZA_RegularSigningSheet.rpt";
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
        /// Constant qualified name matching ResourceName.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.crMIMEZA_RegularSigningSheet.rpt";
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
