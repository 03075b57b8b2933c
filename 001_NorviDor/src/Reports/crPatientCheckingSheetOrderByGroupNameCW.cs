/*
 * Types the embedded crPatientCheckingSheetOrderByGroupNameCW.rpt layout as a ReportClass and
 * names section indexes 0 to 17. The base class loads the layout through the resource-name
 * overrides, and every section getter reads ReportDefinition.Sections at call time without keeping
 * anything. Headers come before index 7 and footers after index 8, in the order the layout stores
 * them, so the accessor names do not track positions.
 */
namespace NorviDor.Reports {
    public class crPatientCheckingSheetOrderByGroupNameCW : CrystalDecisions.CrystalReports.Engine.ReportClass {
        public crPatientCheckingSheetOrderByGroupNameCW() {
        }
        public override string ResourceName {
            get {
                // Bare layout file name; it is fixed, and the empty setter drops any assignment.
                return "crPatientCheckingSheetOrderByGroupNameCW.rpt";
            }
            set {
            }
        }
        public override bool NewGenerator {
            get {
                // Always true and not settable.
                return true;
            }
            set {
            }
        }
        public override string FullResourceName {
            get {
                // Manifest name of the embedded .rpt, made of the namespace plus the file name. It
                // has to be updated along with any rename of the namespace or the layout file.
                return "NorviDor.Reports.crPatientCheckingSheetOrderByGroupNameCW.rpt";
            }
            set {
            }
        }
        /// <summary>
        /// Index 0. Like every accessor here, it is hidden from the property grid and from
        /// designer-generated code.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section1 {
            get {
                return this.ReportDefinition.Sections[0];
            }
        }
        /// <summary>
        /// Index 1, the section after Section1 and before the group headers.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section PageHeaderSection2 {
            get {
                return this.ReportDefinition.Sections[1];
            }
        }
        /// <summary>
        /// Group headers take indexes 2 to 6 in the name order 1, 5, 2, 4, 3. For example,
        /// GroupHeaderSection3 is Sections[6], not Sections[3].
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1 {
            get {
                return this.ReportDefinition.Sections[2];
            }
        }
        /// <summary>
        /// Index 3. Inserting a section in the layout before this point moves every later section
        /// up by one, so the hard-coded indexes here and below would then return neighbouring
        /// sections rather than the ones their names suggest.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection5 {
            get {
                return this.ReportDefinition.Sections[3];
            }
        }
        /// <summary>
        /// Index 4, the middle of the five headers.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection2 {
            get {
                return this.ReportDefinition.Sections[4];
            }
        }
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection4 {
            get {
                return this.ReportDefinition.Sections[5];
            }
        }
        /// <summary>
        /// Index 6, the last header, directly before Section3.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection3 {
            get {
                return this.ReportDefinition.Sections[6];
            }
        }
        /// <summary>
        /// Index 7, the first of the two sections between the last group header and the first group
        /// footer.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section Section3 {
            get {
                return this.ReportDefinition.Sections[7];
            }
        }
        /// <summary>
        /// Index 8, the second of those two sections.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section DetailSection2 {
            get {
                return this.ReportDefinition.Sections[8];
            }
        }
        /// <summary>
        /// Index 9, the first of six footer positions, ahead of the footers that mirror the
        /// headers.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection7 {
            get {
                return this.ReportDefinition.Sections[9];
            }
        }
        /// <summary>
        /// Indexes 10 to 14 hold footers in the name order 3, 4, 2, 5, 1, which is the header order
        /// reversed. GroupFooterSection1 at Sections[14] comes last, matching GroupHeaderSection1
        /// as the first header at Sections[2].
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection3 {
            get {
                return this.ReportDefinition.Sections[10];
            }
        }
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection4 {
            get {
                return this.ReportDefinition.Sections[11];
            }
        }
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection2 {
            get {
                return this.ReportDefinition.Sections[12];
            }
        }
        /// <summary>
        /// Index 13, paired by position with GroupHeaderSection5 at index 3.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection5 {
            get {
                return this.ReportDefinition.Sections[13];
            }
        }
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1 {
            get {
                return this.ReportDefinition.Sections[14];
            }
        }
        /// <summary>
        /// Index 15, the first of the three sections after the footers.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section4 {
            get {
                return this.ReportDefinition.Sections[15];
            }
        }
        /// <summary>
        /// Index 16, between Section4 and the final section.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section PageFooterSection2 {
            get {
                return this.ReportDefinition.Sections[16];
            }
        }
        /// <summary>
        /// Index 17, the highest position any accessor reads.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Browsable(false)]
        public CrystalDecisions.CrystalReports.Engine.Section Section5 {
            get {
                return this.ReportDefinition.Sections[17];
            }
        }
    }
}
