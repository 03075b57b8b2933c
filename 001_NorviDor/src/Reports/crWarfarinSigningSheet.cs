/*
 * Names this report's embedded .rpt for the Crystal Reports base class and exposes two sections of
 * its definition as typed properties; the name properties and NewGenerator are constants whose
 * setters ignore assigned values.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crWarfarinSigningSheet layout.
    /// </summary>
    public class crWarfarinSigningSheet : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crWarfarinSigningSheet() {
        }
        public override string ResourceName {
            get {
                return "crWarfarinSigningSheet.rpt";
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
                return "NorviDor.Reports.crWarfarinSigningSheet.rpt";
            }
            set {
            }
        }
        /// <summary>
        /// Hidden from the designer's serializer and property grid, so the section is reached only
        /// from code.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section pfNormal {
            get {
                // Sections are indexed from zero in layout order, so 4 is the fifth section;
                // adding or removing an earlier section in the .rpt changes which one this
                // returns.
                return this.ReportDefinition.Sections[4];
            }
        }
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section pfNursesNameInitials {
            get {
                // Index 5 is the sixth section, directly after the one pfNormal returns.
                return this.ReportDefinition.Sections[5];
            }
        }
    }
}
