/*
 * Exposes the embedded CrPacking.rpt layout as a typed report class that callers construct
 * directly.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded CrPacking layout.
    /// </summary>
    public class CrPacking : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public CrPacking() {
        }
        public override string ResourceName {
            get {
                return "CrPacking.rpt";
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
        /// Fixed namespace-qualified resource name; it and ResourceName must be updated together if
        /// the .rpt file is renamed or moved.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.CrPacking.rpt";
            }
            set {
            }
        }
    }
}
