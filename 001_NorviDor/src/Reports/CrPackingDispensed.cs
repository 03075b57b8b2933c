/*
 * Exposes the embedded CrPackingDispensed.rpt layout as a typed report class; every property
 * returns a constant.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded CrPackingDispensed layout.
    /// </summary>
    public class CrPackingDispensed : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public CrPackingDispensed() {
        }
        /// <summary>
        /// The empty setter discards assignments, so the getter's file name always stands, whatever
        /// a caller sets.
        /// </summary>
        public override string ResourceName {
            get {
                return "CrPackingDispensed.rpt";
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
                return "NorviDor.Reports.CrPackingDispensed.rpt";
            }
            set {
            }
        }
    }
}
