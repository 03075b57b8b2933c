/*
 * Typed report for the embedded crMixedMedChart.rpt layout, with Section5 giving callers the
 * layout's fifth section.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crMixedMedChart layout.
    /// </summary>
    public class crMixedMedChart : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crMixedMedChart() {
        }
        public override string ResourceName {
            get {
                return "crMixedMedChart.rpt";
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
        /// Constant qualified name that must match ResourceName.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.crMixedMedChart.rpt";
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
