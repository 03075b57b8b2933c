/*
 * Gives the Crystal Reports base class fixed names for this report's embedded .rpt; all three
 * properties return constants and their setters ignore any assigned value.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crPatientMedChartDoctorOrder layout.
    /// </summary>
    public class crPatientMedChartDoctorOrder : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crPatientMedChartDoctorOrder() {
        }
        public override string ResourceName {
            get {
                return "crPatientMedChartDoctorOrder.rpt";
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
        /// Is the namespace prefix plus ResourceName, so renaming the .rpt means changing both
        /// strings.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.crPatientMedChartDoctorOrder.rpt";
            }
            set {
            }
        }
    }
}
