/*
 * Wraps the embedded crFacilityMedUsage.rpt layout in a typed ReportClass and names section
 * indexes 0 to 6 by position. The resource-name overrides tell the base class which embedded file
 * to load, and the section getters only index ReportDefinition.Sections, holding no state.
 */
namespace NorviDor.Reports {
    public class crFacilityMedUsage : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crFacilityMedUsage() {
        }
        public override string ResourceName {
            get {
                // Fixed file name; the empty setter ignores assignments.
                return "crFacilityMedUsage.rpt";
            }
            set {
            }
        }
        public override bool NewGenerator {
            get {
                // Always true and cannot be changed through the setter.
                return true;
            }
            set {
            }
        }
        public override string FullResourceName {
            get {
                // Manifest name built from the namespace plus the file name. It must follow any
                // rename of either, or the layout cannot be loaded.
                return "NorviDor.Reports.crFacilityMedUsage.rpt";
            }
            set {
            }
        }
        /// <summary>
        /// Index 0. Like every accessor in this class, it is hidden from the property grid and from
        /// designer serialization.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                return this.ReportDefinition.Sections[0];
            }
        }
        /// <summary>
        /// Index 1, ahead of the group header.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }
        /// <summary>
        /// The single group: its header is at index 2, the section at index 3 lies between, and its
        /// footer is at index 4.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }
        /// <summary>
        /// Indexes 5 and 6 close the layout after the group footer.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return this.ReportDefinition.Sections[5];
            }
        }
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return this.ReportDefinition.Sections[6];
            }
        }
    }
}
