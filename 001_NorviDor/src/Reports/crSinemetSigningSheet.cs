/*
 * Names this report's embedded .rpt for the Crystal Reports base class and exposes one section of
 * its definition as a typed property; the name properties and NewGenerator are constants whose
 * setters ignore assigned values.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crSinemetSigningSheet layout.
    /// </summary>
    public class crSinemetSigningSheet : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crSinemetSigningSheet() {
        }
        public override string ResourceName {
            get {
                return "crSinemetSigningSheet.rpt";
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
                return "NorviDor.Reports.crSinemetSigningSheet.rpt";
            }
            set {
            }
        }
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                // Sections are indexed from zero in layout order, so index 4 is the fifth section,
                // the number in the property's name; an earlier section added to the .rpt shifts
                // it.
                return this.ReportDefinition.Sections[4];
            }
        }
    }
}
