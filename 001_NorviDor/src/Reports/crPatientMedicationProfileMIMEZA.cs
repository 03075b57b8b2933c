/*
 * Gives the Crystal Reports base class fixed names for this report's embedded .rpt; all three
 * properties return constants and their setters ignore any assigned value.
 */
namespace NorviDor.Reports {
    /// <summary>
    /// Typed wrapper over the embedded crPatientMedicationProfileMIMEZA layout.
    /// </summary>
    public class crPatientMedicationProfileMIMEZA : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crPatientMedicationProfileMIMEZA() {
        }
        public override string ResourceName {
            get {
                return "crPatientMedicationProfileMIMEZA.rpt";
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
        /// Is the namespace prefix plus ResourceName, so renaming or moving the .rpt means changing
        /// both strings together.
        /// </summary>
        public override string FullResourceName {
            get {
                return "NorviDor.Reports.crPatientMedicationProfileMIMEZA.rpt";
            }
            set {
            }
        }
    }
}
