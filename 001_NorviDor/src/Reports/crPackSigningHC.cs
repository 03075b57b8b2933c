/*
 * Wraps the embedded crPackSigningHC.rpt layout in a typed report class and exposes its fifth
 * section as Section5.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crPackSigningHC layout.
    /// </summary>
    public class crPackSigningHC : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crPackSigningHC() {
        }
        public override string ResourceName {
            get {
                return "crPackSigningHC.rpt";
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
        /// Constant namespace-qualified name, kept in step with ResourceName.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.crPackSigningHC.rpt";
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
