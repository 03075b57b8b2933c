/*
 * Typed report class for the embedded crPackSigningTwoHourly.rpt layout, with one layout section
 * exposed as Section5.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crPackSigningTwoHourly layout.
    /// </summary>
    public class crPackSigningTwoHourly : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crPackSigningTwoHourly() {
        }
        public override string ResourceName {
            get {
                return "crPackSigningTwoHourly.rpt";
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
        /// The NorviDor.Reports-prefixed form of ResourceName; the empty setter discards any
        /// assignment.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.crPackSigningTwoHourly.rpt";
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
