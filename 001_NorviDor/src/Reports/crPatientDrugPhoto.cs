/*
 * Types the embedded crPatientDrugPhoto.rpt layout as a ReportClass with five plain section
 * accessors and no group sections. The resource-name overrides let the base class locate the
 * embedded layout, and each accessor reads ReportDefinition.Sections by a fixed index when called.
 */
namespace NorviDor.Reports {
    public class crPatientDrugPhoto : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crPatientDrugPhoto() {
        }
        public override string ResourceName {
            get {
                // Fixed layout file name; the empty setter ignores assignments.
                return "crPatientDrugPhoto.rpt";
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
                // Manifest name made of the namespace plus the file name. It must change with any
                // rename, or the layout cannot be found.
                return "NorviDor.Reports.crPatientDrugPhoto.rpt";
            }
            set {
            }
        }
        /// <summary>
        /// Names run one ahead of indexes, from Section1 as Sections[0] through Section5 as
        /// Sections[4]. All five are hidden from the property grid and from designer serialization.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                return this.ReportDefinition.Sections[0];
            }
        }
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        /// <summary>
        /// Index 4, the highest one read. A layout change that adds or removes sections shifts what
        /// these fixed indexes return.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }
    }
}
