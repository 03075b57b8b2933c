/*
 * Types the embedded crPrescriptionOutOfDrug.rpt layout as a ReportClass and names section indexes
 * 0 to 8. The resource-name overrides let the base class load the layout, and the section getters
 * index ReportDefinition.Sections each time they are read and store nothing.
 */
namespace NorviDor.Reports {
    public class crPrescriptionOutOfDrug : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crPrescriptionOutOfDrug() {
        }
        public override string ResourceName {
            get {
                // Bare file name; it is fixed, and assignments are dropped.
                return "crPrescriptionOutOfDrug.rpt";
            }
            set {
            }
        }
        public override bool NewGenerator {
            get {
                // Always true; the setter has no effect.
                return true;
            }
            set {
            }
        }
        public override string FullResourceName {
            get {
                // Namespace-qualified manifest name of the embedded .rpt. It must be kept in step
                // with any rename of the namespace or the file.
                return "NorviDor.Reports.crPrescriptionOutOfDrug.rpt";
            }
            set {
            }
        }
        /// <summary>
        /// Index 0. Every accessor here is hidden from the property grid and from
        /// designer-generated code.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                return this.ReportDefinition.Sections[0];
            }
        }
        /// <summary>
        /// Index 1, ahead of both group headers.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section2 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }
        /// <summary>
        /// Two group headers sit at indexes 2 and 3 in the name order 3, 2, so GroupHeaderSection3
        /// is Sections[2].
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        /// <summary>
        /// Index 4, the only section between the headers and the footers.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }
        /// <summary>
        /// Footers at indexes 5 and 6 run in the name order 2, 3, which is the header order
        /// reversed. GroupFooterSection2 at Sections[5] pairs with GroupHeaderSection2 at
        /// Sections[3], the nearest header.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2 {
            get {
                return this.ReportDefinition.Sections[5];
            }
        }
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3 {
            get {
                return this.ReportDefinition.Sections[6];
            }
        }
        /// <summary>
        /// Indexes 7 and 8 end the layout. Adding or removing a section before them would make
        /// these fixed indexes return other sections.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return this.ReportDefinition.Sections[7];
            }
        }
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return this.ReportDefinition.Sections[8];
            }
        }
    }
}
