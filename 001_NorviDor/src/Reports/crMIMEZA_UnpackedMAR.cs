/*
 * Exposes the embedded crMIMEZA_UnpackedMAR.rpt layout as a typed ReportClass configured only by
 * constant overrides.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crMIMEZA_UnpackedMAR layout.
    /// </summary>
    public class crMIMEZA_UnpackedMAR : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crMIMEZA_UnpackedMAR() {
        }
        /// <summary>
        /// Short file name of the layout; FullResourceName adds the namespace prefix, and both
        /// setters discard what is assigned.
        /// </summary>
        public override string ResourceName {
            get {
                return "crMIMEZA_UnpackedMAR.rpt";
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
                return "NorviDor.Reports.crMIMEZA_UnpackedMAR.rpt";
            }
            set {
            }
        }
    }
}
