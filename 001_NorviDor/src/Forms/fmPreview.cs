/*
 * Builds one Crystal Reports document per call and either shows it in the embedded viewer or
 * writes it to a PDF that the shell opens. The constructor overload, a REPORT_INFO_TYPE value and
 * flags in fmPPP.userSettings together choose the report class. The usual sequence, inside the
 * constructor or a helper it calls, is: InitializeComponent, centre the Exit button, create the
 * report, bind its data, set its parameters, paper size and printer, then assign it to
 * crystalReportViewer1. When IsToUseAcrobatForPreview is set, the report is also exported to a new
 * GUID-named file under the local application data folder, Process.Start opens that file, and the
 * form closes itself; otherwise the viewer is shown. HideAltBrands and HideIndications are the
 * only state carried from construction into report building, and only the medication profile
 * branch of doReport1 reads them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using NorviDor.Printer;
using NorviDor.Models;
using System.Data;
using System.IO;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using NorviDor.Reports;

namespace NorviDor.Forms {
    public partial class fmPreview : Form {

        /// <summary>
        /// Backing field for HideAltBrands. Null means the caller made no choice, and the landscape
        /// medication profile then passes false to its hideAltBrand parameter. Only the
        /// eight-argument dsMedProfile constructor sets it before doReport1 runs, which is the only
        /// time it is read. Setting the property on a finished form changes nothing, because the
        /// report parameters were fixed during construction.
        /// </summary>
        private bool? hideAltBrands = null;
        public bool? HideAltBrands
        {
            get { return hideAltBrands; }
            set { hideAltBrands = value; }
        }

        /// <summary>
        /// Backing field for HideIndications. Both the portrait and the landscape medication
        /// profile read it, and null becomes false. For example, with the field left null,
        /// "hideIndication" is false and both layouts behave as if indications should be shown.
        /// Like hideAltBrands, it matters only if it is set before doReport1 runs.
        /// </summary>
        private bool? hideIndications = null;
        public bool? HideIndications
        {
            get { return hideIndications; }
            set { hideIndications = value; }
        }

        /// <summary>
        /// Binds an array of PatientData objects as the data source and passes drug.ToString() as
        /// the "drugname" parameter, so the text printed is whatever that override returns. No
        /// printer name is set here, so the report keeps whatever printer its PrintOptions already
        /// hold.
        /// </summary>
        public fmPreview(PatientData[] ds, Drug drug)
        {
            // The PDF path is the local application data folder, then the company name, then temp,
            // then a new GUID with a .pdf extension, so each preview gets its own file name. The
            // name is built on every call but used only when the export setting is on.
            String sLogFolder = string.Format("{0}\\{1}", System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), Application.CompanyName);
            String _filename = string.Format("{0}\\temp\\{1}.pdf", sLogFolder, Guid.NewGuid().ToString());

            // InitializeComponent has to come before centreButton and before any use of
            // crystalReportViewer1, because panel1, bnCancel and the viewer are null until it
            // creates them.
            InitializeComponent();
            centreButton();
            this.Text = "Preview Report";
            // PaperSize is set before the data source, but the order among these setters does not
            // matter. What matters is that all of them run before the viewer is assigned and
            // before the export below.
            Reports.PatientOnThisDrug rpt = new PatientOnThisDrug();
            rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
            rpt.SetDataSource(ds);
            rpt.SetParameterValue("drugname", drug.ToString());
            crystalReportViewer1.ReportSource = rpt;
            // The export runs only after the data source and parameters are set, because
            // ExportToDisk renders the report as it stands at that moment. A parameter set
            // afterwards would reach the viewer but not the PDF.
            if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);

            // With the setting on, the PDF goes to the shell, which opens it with the program
            // registered for .pdf files. The form then closes itself from inside the constructor,
            // so the viewer never appears. With the setting off, only the viewer is made visible.
            if (fmPPP.userSettings.IsToUseAcrobatForPreview)
            {
                System.Diagnostics.Process.Start(_filename);
                this.Close();
            }
            else
            {
                crystalReportViewer1.Show();
            }
        }

        /// <summary>
        /// Binds an array of EventLog objects and passes the two DateTime values as "fromDate" and
        /// "toDate" parameters. The range is not checked here, so a fromDate later than toDate goes
        /// to the report unchanged. As in the PatientData overload, no printer name is set.
        /// </summary>
        public fmPreview(EventLog[] ds, DateTime fromDate, DateTime toDate)
        {
            String sLogFolder = string.Format("{0}\\{1}", System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), Application.CompanyName);
            String _filename = string.Format("{0}\\temp\\{1}.pdf", sLogFolder, Guid.NewGuid().ToString());

            InitializeComponent();
            centreButton();
            this.Text = "Preview Report";
            Reports.rptChangeLog rpt = new rptChangeLog();
            rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
            rpt.SetDataSource(ds);
            rpt.SetParameterValue("fromDate", fromDate);
            rpt.SetParameterValue("toDate", toDate);
            crystalReportViewer1.ReportSource = rpt;
            if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);

            if (fmPPP.userSettings.IsToUseAcrobatForPreview)
            {
                System.Diagnostics.Process.Start(_filename);
                this.Close();
            }
            else
            {
                crystalReportViewer1.Show();
            }
        }

        //constructor for Packimg Dispended Report
        public fmPreview(dsPackingDispensed ds, string printerName)
        {
            // Same GUID-named PDF path as the other overloads. This constructor sends printerName
            // to PrintOptions, unlike the two array-based overloads above.
            String sLogFolder = string.Format("{0}\\{1}", System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), Application.CompanyName);
            String _filename = string.Format("{0}\\temp\\{1}.pdf", sLogFolder, Guid.NewGuid().ToString());

            InitializeComponent();
            centreButton();
            this.Text = "Preview Report";

            // The ForBelveNix setting switches to a different packing layout. Both layouts read
            // only the "Prescription" table of the dataset.
            if (fmPPP.userSettings.ForBelveNix)
            {
                // The A4 paper, printer and PDF export steps are repeated in both layout branches,
                // so a change to one branch has to be copied to the other to keep the two layouts
                // in step.
                NorviDor.Reports.CrPackingBelveNix rpt = new CrPackingBelveNix();
                rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                rpt.PrintOptions.PrinterName = printerName;
                rpt.SetDataSource(ds.Tables["Prescription"]);
                crystalReportViewer1.ReportSource = rpt;
                if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                    rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
            }
            else
            {
                NorviDor.Reports.CrPacking rpt = new CrPacking();
                rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                rpt.PrintOptions.PrinterName = printerName;
                rpt.SetDataSource(ds.Tables["Prescription"]);
                crystalReportViewer1.ReportSource = rpt;
                if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                    rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
            }

            // One shared check closes the form or shows the viewer, whichever layout was chosen
            // above.
            if (fmPPP.userSettings.IsToUseAcrobatForPreview)
            {
                System.Diagnostics.Process.Start(_filename);
                this.Close();
            }
            else
            {
                crystalReportViewer1.Show();
            }
        }

        //constructor for DAA Volume Report Data
        public fmPreview(DataTable tbPrintLog, string printerName, string reportPeriod, string approvalNumber, string phyName, string phyPhone, string phyAddress)
        {
            // Same per-call PDF path pattern. The title differs from the other overloads and names
            // the DAA volume report.
            String sLogFolder = string.Format("{0}\\{1}", System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), Application.CompanyName);
            String _filename = string.Format("{0}\\temp\\{1}.pdf", sLogFolder, Guid.NewGuid().ToString());

            InitializeComponent();
            centreButton();
            this.Text = "DAA Volume Data Report";
            Reports.crDAAVolume rpt = new Reports.crDAAVolume();
            rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
            rpt.PrintOptions.PrinterName = printerName;
            // The parameters are mapped by name, not by position. The signature takes
            // approvalNumber before phyName, but approvalNumber is sent to
            // "PharmacyApprovalNumber", and phyName, phyPhone and phyAddress go to the three
            // Pharmacy parameters. reportPeriod is passed as a string, so any formatting of the
            // period is done by the caller.
            rpt.SetDataSource(tbPrintLog);
            rpt.SetParameterValue("ReportPeriod", reportPeriod);
            rpt.SetParameterValue("PharmacyName", phyName);
            rpt.SetParameterValue("PharmacyPhone", phyPhone);
            rpt.SetParameterValue("PharmacyAddress", phyAddress);
            rpt.SetParameterValue("PharmacyApprovalNumber", approvalNumber);
            // The viewer is given the report only after every parameter is set. If a parameter
            // were missing, the viewer or the export would have no value for it.
            crystalReportViewer1.ReportSource = rpt;
            if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);

            if (fmPPP.userSettings.IsToUseAcrobatForPreview)
            {
                System.Diagnostics.Process.Start(_filename);
                this.Close();
            }
            else
            {
                crystalReportViewer1.Show();
            }
        }

        /// <summary>
        /// Centres the Exit button in the bottom panel with integer division. With the designer
        /// sizes, a 602-wide panel and a 92-wide button give (602 - 92) / 2 = 255, replacing the
        /// designer's 246. For a 603-wide panel the odd pixel is dropped and the result is still
        /// 255. It reads panel1 and bnCancel, so it only works after InitializeComponent.
        /// </summary>
        private void centreButton() { bnCancel.Left = (panel1.Width - bnCancel.Width) / 2; }

        /// <summary>
        /// Binds the list of SachetBag objects directly as an object collection. An empty list
        /// still produces a report, just with no label rows.
        /// </summary>
        public fmPreview(List<SachetBag> patientBags, string printerName)
        {
            String sLogFolder = string.Format("{0}\\{1}", System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), Application.CompanyName);
            String _filename = string.Format("{0}\\temp\\{1}.pdf", sLogFolder, Guid.NewGuid().ToString());
            InitializeComponent();
            centreButton();
            this.Text = "Preview Report";
            Reports.crManualSachetLabels rpt = new crManualSachetLabels();
            rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
            rpt.PrintOptions.PrinterName = printerName;
            // SetDataSource receives the list itself, so the report reads the bags as they are
            // when it renders.
            rpt.SetDataSource(patientBags);
            crystalReportViewer1.ReportSource = rpt;
            if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);

            if (fmPPP.userSettings.IsToUseAcrobatForPreview)
            {
                System.Diagnostics.Process.Start(_filename);
                this.Close();
            }
            else
            {
                crystalReportViewer1.Show();
            }
        }

        /// <summary>
        /// Constructor used for printing PatientCheckingSheetReport when click the print button in the print center
        /// </summary>
        /// <param name="reportConfiguration"></param>
        public fmPreview(Models.ReportConfig reportConfiguration)
        {
            // Dispatches on ReportType across four branches that cover five types. The eye drop
            // and unpacked medication record types share one helper, which tells them apart again
            // inside. Each helper calls InitializeComponent itself, so this constructor does none
            // of the form setup directly. A type outside these five calls no helper at all.
            if (reportConfiguration.ReportType == REPORT_INFO_TYPE.PATIENT_CHECKING_SHEET)
                printPatientCheckSheet(reportConfiguration);
            else if (reportConfiguration.ReportType == REPORT_INFO_TYPE.PATIENT_MEDICATION_PROFILE_CWH)
                printPatientMedicationProfileMIMEZA(reportConfiguration);
            else if (reportConfiguration.ReportType == REPORT_INFO_TYPE.EYE_DROP_MEDIATION_RECORD
                || reportConfiguration.ReportType == REPORT_INFO_TYPE.UNPACKED_MEDICATION_RECORD)
                printMIMEZAEyeDropUnpackedMAR(reportConfiguration);
            else if (reportConfiguration.ReportType == REPORT_INFO_TYPE.PATIENT_BALANCE_HISTORY)
                printPatientBalanceReport(reportConfiguration);
        }

        /// <summary>
        /// Builds the patient balance history report from reportConfiguration.Histories, with
        /// FromDate and ToDate as parameters, on portrait A4 using reportConfiguration.PrinterName.
        /// </summary>
        private void printPatientBalanceReport(ReportConfig reportConfiguration)
        {
            // The finally block puts the cursor back to Default even when creating or binding the
            // report throws. The exception is not caught, so it still propagates out of the
            // constructor to whoever created the form.
            try
            {
                String sLogFolder = string.Format("{0}\\{1}", System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), Application.CompanyName);
                String _filename = string.Format("{0}\\temp\\{1}.pdf", sLogFolder, Guid.NewGuid().ToString());

                this.Cursor = Cursors.WaitCursor;
                this.Cursor = Cursors.WaitCursor;
                InitializeComponent();
                centreButton();

                // The data source and parameters are set before paper and printer here. The export
                // further down still sees all of them, because it runs after every setter.
                crPatientBalanceReport rpt = new crPatientBalanceReport();
                rpt.SetDataSource(reportConfiguration.Histories);
                rpt.SetParameterValue("FromDate", reportConfiguration.FromDate);
                rpt.SetParameterValue("ToDate", reportConfiguration.ToDate);
                rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                rpt.PrintOptions.PaperOrientation = PaperOrientation.Portrait;
                rpt.PrintOptions.PrinterName = reportConfiguration.PrinterName;
                crystalReportViewer1.ReportSource = rpt;
                if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                    rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);

                if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                {
                    System.Diagnostics.Process.Start(_filename);
                    this.Close();
                }
                else
                {
                    crystalReportViewer1.Show();
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// InitializeComponent is called here because the dsPatientOrderLog overload of doReport1
        /// does not call it, unlike the dsMedProfile overload. centreButton is not called, so the
        /// Exit button stays at its designer position until the first Resize.
        /// </summary>
        public fmPreview(dsPatientOrderLog ds, string printerName, REPORT_INFO_TYPE rType, string title, string facName)
        {
            InitializeComponent();
            doReport1(ds, printerName, rType, title, facName);
        }

        /// <summary>
        /// Serves both EYE_DROP_MEDIATION_RECORD and UNPACKED_MEDICATION_RECORD from
        /// reportConfiguration.DataSource. The ReportType is checked again here to pick the layout.
        /// </summary>
        private void printMIMEZAEyeDropUnpackedMAR(ReportConfig reportConfiguration)
        {
            try
            {
                String sLogFolder = string.Format("{0}\\{1}", System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), Application.CompanyName);
                String _filename = string.Format("{0}\\temp\\{1}.pdf", sLogFolder, Guid.NewGuid().ToString());

                this.Cursor = Cursors.WaitCursor;
                this.Cursor = Cursors.WaitCursor;
                InitializeComponent();
                centreButton();
                // Only the eye drops layout sets portrait orientation explicitly. The unpacked
                // layout keeps whatever orientation its report definition has.
                if (reportConfiguration.ReportType == REPORT_INFO_TYPE.EYE_DROP_MEDIATION_RECORD)
                {
                    crMIMEZA_EyeDropsMAR rpt = new crMIMEZA_EyeDropsMAR();
                    // The viewer is given the report before SetDataSource. The report object is
                    // the same one in both cases, so the data bound on the next line is what the
                    // viewer and the export read.
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(reportConfiguration.DataSource);
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PaperOrientation = PaperOrientation.Portrait;
                    rpt.PrintOptions.PrinterName = reportConfiguration.PrinterName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }
                else if (reportConfiguration.ReportType == REPORT_INFO_TYPE.UNPACKED_MEDICATION_RECORD)
                {
                    Reports.crMIMEZA_UnpackedMAR rpt = new crMIMEZA_UnpackedMAR();
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(reportConfiguration.DataSource);
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = reportConfiguration.PrinterName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }
                if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                {
                    System.Diagnostics.Process.Start(_filename);
                    this.Close();
                }
                else
                {
                    crystalReportViewer1.Show();
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The PATIENT_MEDICATION_PROFILE_CWH type arrives here and is rendered with the MIMEZA
        /// profile layout on portrait A4. The data comes from reportConfiguration.DataSource and
        /// the printer from reportConfiguration.PrinterName.
        /// </summary>
        private void printPatientMedicationProfileMIMEZA(ReportConfig reportConfiguration)
        {
            try
            {
                String sLogFolder = string.Format("{0}\\{1}", System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), Application.CompanyName);
                String _filename = string.Format("{0}\\temp\\{1}.pdf", sLogFolder, Guid.NewGuid().ToString());

                this.Cursor = Cursors.WaitCursor;
                this.Cursor = Cursors.WaitCursor;
                InitializeComponent();
                centreButton();
                crPatientMedicationProfileMIMEZA rpt = new crPatientMedicationProfileMIMEZA();
                crystalReportViewer1.ReportSource = rpt;
                rpt.SetDataSource(reportConfiguration.DataSource);
                rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                rpt.PrintOptions.PaperOrientation = PaperOrientation.Portrait;
                rpt.PrintOptions.PrinterName = reportConfiguration.PrinterName;
                if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                    rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                {
                    System.Diagnostics.Process.Start(_filename);
                    this.Close();
                }
                else
                {
                    crystalReportViewer1.Show();
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds the patient checking sheet from reportConfiguration.DataSource, choosing among
        /// five layouts. Every branch uses A4 and the configured printer. The chosen layout then
        /// reaches the shared close-or-show step at the end.
        /// </summary>
        private void printPatientCheckSheet(ReportConfig reportConfiguration)
        {
            try
            {
                String sLogFolder = string.Format("{0}\\{1}", System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), Application.CompanyName);
                String _filename = string.Format("{0}\\temp\\{1}.pdf", sLogFolder, Guid.NewGuid().ToString());

                this.Cursor = Cursors.WaitCursor;
                this.Cursor = Cursors.WaitCursor;
                InitializeComponent();
                centreButton();

                // The order of these checks decides which layout wins. The ForCybeLix setting
                // takes precedence over dose-time ordering, and dose-time ordering takes
                // precedence over ForBelveNix.
                if (fmPPP.userSettings.ForCybeLix)
                {
                    crPatientCheckingSheetOrderByGroupNameDA rpt = new crPatientCheckingSheetOrderByGroupNameDA();
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(reportConfiguration.DataSource);
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = reportConfiguration.PrinterName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }
                else if (reportConfiguration.PrintPatientCheckSheetByDoseTime)
                {
                    Reports.crPatientCheckingSheetByDoseTime rpt = new crPatientCheckingSheetByDoseTime();
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(reportConfiguration.DataSource);
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = reportConfiguration.PrinterName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }
                else if (fmPPP.userSettings.ForBelveNix)
                {
                    crPatientCheckingSheetOrderByGroupNameCW rpt = new crPatientCheckingSheetOrderByGroupNameCW();
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(reportConfiguration.DataSource);
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = reportConfiguration.PrinterName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }
                else
                {
                    // This check is reached only when ForCybeLix, dose-time ordering and
                    // ForBelveNix are all false. A facility with either unit-dose flag set gets
                    // the timeslot layout; any other facility gets the group-name layout. For
                    // example, if IsWeeklyUnitDose is true and IsMonthlyUnitDose is false,
                    // crPatientCheckingSheetOrderByTimeslot is used. Facility is dereferenced
                    // here, so it must be set for this branch.
                    if (reportConfiguration.Facility.IsMonthlyUnitDose || reportConfiguration.Facility.IsWeeklyUnitDose)
                    {
                        crPatientCheckingSheetOrderByTimeslot rpt = new crPatientCheckingSheetOrderByTimeslot();
                        crystalReportViewer1.ReportSource = rpt;
                        rpt.SetDataSource(reportConfiguration.DataSource);
                        rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                        rpt.PrintOptions.PrinterName = reportConfiguration.PrinterName;
                        if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                            rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                    }
                    else
                    {
                        crPatientCheckingSheetOrderByGroupName rpt = new crPatientCheckingSheetOrderByGroupName();
                        crystalReportViewer1.ReportSource = rpt;
                        rpt.SetDataSource(reportConfiguration.DataSource);
                        rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                        rpt.PrintOptions.PrinterName = reportConfiguration.PrinterName;
                        if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                            rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                    }
                }
                if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                {
                    System.Diagnostics.Process.Start(_filename);
                    this.Close();
                }
                else
                {
                    crystalReportViewer1.Show();
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Shortest dsMedProfile overload. It passes isPortrait false, so the medication profile,
        /// MRS sheet and packing delivery branches use their landscape classes. dateRanges is empty
        /// and isForUnpacked is false.
        /// </summary>
        public fmPreview(dsMedProfile ds, string printerName, REPORT_INFO_TYPE rType, int OddEvenWeek)
        {
            doReport1(ds, printerName, rType, OddEvenWeek, false, "", false);
        }

        /// <summary>
        /// isForUnpacked defaults to false, and doReport1 reads it only in the MRS sheet branch.
        /// </summary>
        public fmPreview(dsMedProfile ds, string printerName, REPORT_INFO_TYPE rType, int OddEvenWeek, bool isPortrait, bool isForUnpacked = false)
        {
            doReport1(ds, printerName, rType, OddEvenWeek, isPortrait, "", isForUnpacked);
        }

        /// <summary>
        /// The two flags are stored before doReport1 runs because the medication profile branch
        /// reads them through HideAltBrands and HideIndications while it sets the report
        /// parameters. Every other overload leaves them null, which turns both parameters into
        /// false.
        /// </summary>
        public fmPreview(dsMedProfile ds, string printerName, REPORT_INFO_TYPE rType, int OddEvenWeek, bool isPortrait, bool isForUnpacked, bool? _hideAltBrand, bool? _hideIndication)
        {
            this.hideAltBrands = _hideAltBrand;
            this.hideIndications = _hideIndication;
            doReport1(ds, printerName, rType, OddEvenWeek, isPortrait, "", isForUnpacked);
        }

        // constructor for printing Signing Sheet in two columns Date & Time
        public fmPreview(dsMedProfile ds, dsMedProfile ds2, string printerName, REPORT_INFO_TYPE rType)
        {
            // Sends the signing sheet to doReport2. doReport2 binds only ds, so ds2 is passed
            // along but no report reads it.
            doReport2(ds, ds2, printerName, rType);
        }

        public fmPreview(dsMedProfile ds, string printerName, REPORT_INFO_TYPE rType, int OddEvenWeek, bool isPortrait, string dateRanges)
        {
            // dateRanges is read only by the psychotropic drug usage branch of doReport1. Other
            // report types ignore it.
            doReport1(ds, printerName, rType, OddEvenWeek, isPortrait, dateRanges, false);
        }

        // when no patient is active
        public fmPreview(string printerName, REPORT_INFO_TYPE rType)
        {
            // Builds an empty form that takes no patient data, only a printer and a type.
            doBlankReport(printerName, rType);
        }

        /// <summary>
        /// Prints one of three blank forms on Folio paper. No data source or parameters are set, so
        /// the report shows only what its own definition contains.
        /// </summary>
        private void doBlankReport(string printerName, REPORT_INFO_TYPE rType)
        {
            try
            {
                String sLogFolder = string.Format("{0}\\{1}", System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), Application.CompanyName);
                String _filename = string.Format("{0}\\temp\\{1}.pdf", sLogFolder, Guid.NewGuid().ToString());

                this.Cursor = Cursors.WaitCursor;
                InitializeComponent();
                centreButton();
                this.Text = "Preview Report";
                // A type other than the three handled here assigns no report, so the viewer stays
                // empty.
                if (rType == REPORT_INFO_TYPE.NEW_RESIDENT_FORM)
                {
                    NorviDor.Reports.NewResidentForm rpt = new NewResidentForm();
                    rpt.PrintOptions.PaperSize = PaperSize.PaperFolio;
                    rpt.PrintOptions.PrinterName = printerName;
                    crystalReportViewer1.ReportSource = rpt;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }
                else if (rType == REPORT_INFO_TYPE.PHARMACY_ORDER_FORM)
                {
                    NorviDor.Reports.PharmacyOrderForm rpt = new PharmacyOrderForm();
                    rpt.PrintOptions.PaperSize = PaperSize.PaperFolio;
                    rpt.PrintOptions.PrinterName = printerName;
                    crystalReportViewer1.ReportSource = rpt;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }
                else if (rType == REPORT_INFO_TYPE.RETURNED_MEDICATIONS_FORM)
                {
                    NorviDor.Reports.ReturnedMedicationsForm rpt = new ReturnedMedicationsForm();
                    rpt.PrintOptions.PaperSize = PaperSize.PaperFolio;
                    rpt.PrintOptions.PrinterName = printerName;
                    crystalReportViewer1.ReportSource = rpt;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }
                if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                {
                    System.Diagnostics.Process.Start(_filename);
                    this.Close();
                }
                else
                {
                    crystalReportViewer1.Show();
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        // print signing sheet/PRN in Time, Date and Initials format
        private void doReport2(dsMedProfile ds, dsMedProfile ds2, string printerName, REPORT_INFO_TYPE rType)
        {
            try
            {
                String sLogFolder = string.Format("{0}\\{1}", System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), Application.CompanyName);
                String _filename = string.Format("{0}\\temp\\{1}.pdf", sLogFolder, Guid.NewGuid().ToString());

                this.Cursor = Cursors.WaitCursor;
                InitializeComponent();
                centreButton();
                this.Text = "Preview Report";
                // FOIL_SPAK is the only type in this helper that uses the margin file below. The
                // same type handled in doReport1 uses A4 with no margin adjustment.
                if (rType == REPORT_INFO_TYPE.FOIL_SPAK)
                {
                    Reports.crSpak rpt = new crSpak();
                    crystalReportViewer1.ReportSource = rpt;

                    rpt.SetDataSource(ds);
                    // Folio paper here, unlike the A4 used for FOIL_SPAK in doReport1. Keep this
                    // in mind if the two are ever brought together.
                    rpt.PrintOptions.PaperSize = PaperSize.PaperFolio;
                    rpt.PrintOptions.PrinterName = printerName;
                    
                    // Both margins start at 0, so a missing margin file or one that is too short
                    // leaves the page margins at zero.
                    int adjLeftMarginInInch = 0;
                    int adjTopMarginInInch = 0;

                    // The margin file sits next to the executable and has the executable's full
                    // file name with ".margin" added. For example, an executable named App.exe
                    // reads App.exe.margin from the same folder.
                    string path = Application.ExecutablePath + ".margin";
                    if (File.Exists(path))
                    {
                        string[] lines = File.ReadAllLines(path);
                        // The file must have at least eight lines even though only the first two
                        // are read. A shorter file is ignored entirely and the margins stay at 0.
                        if (lines.Length >= 8)
                        {
                            // The first line holds the top margin and the second the left margin,
                            // which is the reverse of the left-then-top order PageMargins takes
                            // below. Both lines go through Utils.ToI.
                            adjTopMarginInInch = Utils.ToI(lines[0]);
                            adjLeftMarginInInch = Utils.ToI(lines[1]);

                            // Negative values are raised to 0, so a line of "-1" has the same
                            // effect as "0". There is no upper limit, so a large value is
                            // multiplied as it is.
                            if (adjLeftMarginInInch < 0) adjLeftMarginInInch = 0;
                            if (adjTopMarginInInch < 0) adjTopMarginInInch = 0;
                        }
                    }

                    // The margin file holds whole inches, and the factor of 96 turns them into the
                    // units PageMargins takes. For example, lines "2" and "1" give a top margin
                    // of 192 and a left margin of 96. Right and bottom stay at 0.
                    rpt.PrintOptions.ApplyPageMargins(new PageMargins(adjLeftMarginInInch * 96, adjTopMarginInInch * 96, 0, 0));

                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }
                else if (rType == REPORT_INFO_TYPE.PRESCRIBED_MEDS_ADMIN_RECORD)
                {
                    // No paper size is set for this layout, so it keeps the size stored in the
                    // report definition. Only the printer name is overridden.
                    Reports.crTableMAR rpt = new crTableMAR();
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(ds);
                    rpt.PrintOptions.PrinterName = printerName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }
                if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                {
                    System.Diagnostics.Process.Start(_filename);
                    this.Close();
                }
                else
                {
                    crystalReportViewer1.Show();
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }


        //constructor to print PRNMAR/Medication Profile
        private void doReport1(dsMedProfile ds, string printerName, REPORT_INFO_TYPE rType, int OddEvenWeek, bool _isPortrait, string dateRanges, bool isForUnpacked)
        {
            try
            {
                String sLogFolder = string.Format("{0}\\{1}", System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), Application.CompanyName);
                String _filename = string.Format("{0}\\temp\\{1}.pdf", sLogFolder, Guid.NewGuid().ToString());

                // The wait cursor is set before InitializeComponent, and the finally block below
                // restores it whatever branch runs or throws.
                this.Cursor = Cursors.WaitCursor;
                InitializeComponent();
                centreButton();
                this.Text = "Preview Report";

                // PRN MAR        
                if (rType == REPORT_INFO_TYPE.PRN_MEDICATION_ADMINISTRATION_RECORD)
                {
                    // The PRN MAR uses the dsMedProfile dataset as it is, with no parameters. The
                    // same pattern repeats in the plain branches below: bind ds, set A4 and the
                    // printer, and export if the setting is on.
                    Reports.crPRNMAR rpt = new crPRNMAR();
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(ds);
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = printerName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }
                //Medication Profile
                else if (rType == REPORT_INFO_TYPE.PATIENT_PROFILE)
                {
                    // The portrait flag picks the report class. Only the landscape class takes the
                    // hideAltBrand parameter and sets landscape orientation explicitly; the
                    // portrait class takes hideIndication alone.
                    if (_isPortrait)
                    {
                        Reports.crMedProfile rpt = new crMedProfile();
                        crystalReportViewer1.ReportSource = rpt;
                        rpt.SetDataSource(ds);
                        // The text parameter is "Odd" only when OddEvenWeek equals
                        // Consts.ODD_WEEK. Every other value, including any unexpected one, gives
                        // "Even".
                        if (OddEvenWeek == Consts.ODD_WEEK) rpt.SetParameterValue("odd_even_week", "Odd");
                        else rpt.SetParameterValue("odd_even_week", "Even");
                        // A null HideIndications becomes false, so with the default field the
                        // report gets false. A stored true or false is passed through as the boxed
                        // nullable value.
                        rpt.SetParameterValue("hideIndication", this.HideIndications == null ? false : this.HideIndications);
                        rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                        rpt.PrintOptions.PrinterName = printerName;
                        if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                            rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                    }
                    else
                    {
                        Reports.crMedProfile_Landscape rpt = new crMedProfile_Landscape();
                        crystalReportViewer1.ReportSource = rpt;
                        rpt.SetDataSource(ds);
                        if (OddEvenWeek == Consts.ODD_WEEK) rpt.SetParameterValue("odd_even_week", "Odd");
                        else rpt.SetParameterValue("odd_even_week", "Even");
                        // The same null-to-false rule applies to HideAltBrands. For example, the
                        // eight-argument constructor called with null and true sends hideAltBrand
                        // false and hideIndication true.
                        rpt.SetParameterValue("hideAltBrand", this.HideAltBrands == null ? false : this.HideAltBrands);
                        rpt.SetParameterValue("hideIndication", this.HideIndications == null ? false : this.HideIndications);
                        rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                        rpt.PrintOptions.PaperOrientation = PaperOrientation.Landscape;
                        rpt.PrintOptions.PrinterName = printerName;
                        if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                            rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                    }
                }

                // Patient Medication Summary        
                else if (rType == REPORT_INFO_TYPE.PATIENT_MED_SUMMARY)
                {
                    Reports.crPatientMedSummary rpt = new crPatientMedSummary();
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(ds);
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = printerName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }

                // Patient Medication Summary By Type        
                else if (rType == REPORT_INFO_TYPE.PATIENT_MED_SUMMARY_BY_TYPE)
                {
                    Reports.crPatientMedSummaryByType rpt = new crPatientMedSummaryByType();
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(ds);
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = printerName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }

                // Doctor's Orders
                else if (rType == REPORT_INFO_TYPE.DOCTOR_ORDER_SHEET)
                {
                    Reports.crDoctorOrder rpt = new crDoctorOrder();
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(ds);
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = printerName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }

                // Patient Med Chart Doctor Orders        
                else if (rType == REPORT_INFO_TYPE.PATIENT_MED_CHART_DOCTOR_ORDERS)
                {
                    Reports.crPatientMedChartDoctorOrder rpt = new crPatientMedChartDoctorOrder();
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(ds);
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = printerName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }

                // Patient Checking Sheet - by meds        
                else if (rType == REPORT_INFO_TYPE.PATIENT_CHECKING_SHEET)
                {
                    Reports.crPatientCheckingSheetByDoseTime rpt = new crPatientCheckingSheetByDoseTime();
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(ds);
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = printerName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }

                // Packed Medication Signing Sheet - HC           
                // UnPacked Medication Signing Sheet - HC
                else if (rType == REPORT_INFO_TYPE.PACKED_SIGNING_HIGHCARE ||
                         rType == REPORT_INFO_TYPE.UNPACKED_SIGNING_HIGHCARE)
                {
                    // One class serves both high-care signing sheets. The unpacked variant is
                    // marked by a yellow Section5 background and its own title.
                    Reports.crPackSigningHC rpt = new crPackSigningHC();
                    if (rType == REPORT_INFO_TYPE.UNPACKED_SIGNING_HIGHCARE)
                        rpt.Section5.SectionFormat.BackgroundColor = System.Drawing.Color.Yellow;
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(ds);
                    // The packed title is always set first. For the unpacked type, the next call
                    // sets "report_title" again and the later value replaces it, so the sheet
                    // reads "Unpacked Medication Signing Sheet (High Care)".
                    rpt.SetParameterValue("report_title", "Packed Medication Signing Sheet (High Care)");
                    if (rType == REPORT_INFO_TYPE.UNPACKED_SIGNING_HIGHCARE)
                        rpt.SetParameterValue("report_title", "Unpacked Medication Signing Sheet (High Care)");
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = printerName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);

                }

                // Two Hourly Medication Signing Sheet   
                else if (rType == REPORT_INFO_TYPE.TWO_HOURLY_SIGNING_SHEET)
                {
                    Reports.crPackSigningTwoHourly rpt = new crPackSigningTwoHourly();
                    // The Azure Section5 background is set for every two-hourly sheet, not just
                    // some variant of it.
                    rpt.Section5.SectionFormat.BackgroundColor = System.Drawing.Color.Azure;
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(ds);
                    rpt.SetParameterValue("report_title", "Two Hourly Medication Signing Sheet");
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = printerName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }


                // PRN Medication Signing sheet (High Care)
                else if (rType == REPORT_INFO_TYPE.PRN_SIGNING_HIGHCARE)
                {
                    Reports.crPRNSigningSheet rpt = new crPRNSigningSheet();
                    // The two footer sections are switched in opposite directions, so exactly one
                    // of them prints. When PrintNurseNamesInititalsInSigningSheets is true,
                    // pfNormal is suppressed and pfNursesNameInitials shows. When it is false, the
                    // reverse happens. Both get the same light blue background, so the colour does
                    // not depend on the setting.
                    rpt.pfNursesNameInitials.SectionFormat.EnableSuppress = !fmPPP.userSettings.PrintNurseNamesInititalsInSigningSheets;
                    rpt.pfNormal.SectionFormat.EnableSuppress = fmPPP.userSettings.PrintNurseNamesInititalsInSigningSheets;
                    rpt.pfNursesNameInitials.SectionFormat.BackgroundColor = System.Drawing.Color.LightBlue;
                    rpt.pfNormal.SectionFormat.BackgroundColor = System.Drawing.Color.LightBlue;
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(ds);
                    rpt.SetParameterValue("report_title", "PRN Medication Signing Sheet");
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = printerName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }

                // Packed Medication Signing Sheet - Low Care 
                // UnPacked Medication Signing Sheet - Low Care
                else if (rType == REPORT_INFO_TYPE.PACKED_SIGNING_LOWCARE ||
                         rType == REPORT_INFO_TYPE.UNPACKED_SIGNING_LOWCARE)
                {
                    // Low-care counterpart of the high-care branch. Yellow Section5 and the later
                    // title call mark the unpacked variant in the same way.
                    Reports.crLowCareSigningSheet rpt = new crLowCareSigningSheet();
                    if (rType == REPORT_INFO_TYPE.UNPACKED_SIGNING_LOWCARE)
                        rpt.Section5.SectionFormat.BackgroundColor = System.Drawing.Color.Yellow;
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(ds);
                    rpt.SetParameterValue("report_title", "Packed Medication Signing Sheet");
                    if (rType == REPORT_INFO_TYPE.UNPACKED_SIGNING_LOWCARE)
                        rpt.SetParameterValue("report_title", "Unpacked Medication Signing Sheet");
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = printerName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }

                // Packed Regular Signing Sheet
                else if (rType == REPORT_INFO_TYPE.PACKED_REGULAR_SIGNING_SHEET)
                {
                    // ForBelveNix picks the MIMEZA class, which carries both footer sections and
                    // gets the nurse-initials switch. The other class takes no footer settings
                    // here. Both binding paths are otherwise the same.
                    if (fmPPP.userSettings.ForBelveNix)
                    {
                        Reports.crPackedRegularSigningSheet_MIMEZA rpt = new crPackedRegularSigningSheet_MIMEZA();
                        rpt.pfNursesNameInitials.SectionFormat.EnableSuppress = !fmPPP.userSettings.PrintNurseNamesInititalsInSigningSheets;
                        rpt.pfNormal.SectionFormat.EnableSuppress = fmPPP.userSettings.PrintNurseNamesInititalsInSigningSheets;
                        crystalReportViewer1.ReportSource = rpt;
                        rpt.SetDataSource(ds);
                        // Only the first subreport gets the "DrugPhoto" table, and only when the
                        // report has at least one subreport. A layout without subreports skips
                        // this step instead of failing on an index.
                        if (rpt.Subreports.Count > 0)
                            rpt.Subreports[0].SetDataSource(ds.Tables["DrugPhoto"]);
                        rpt.SetParameterValue("report_title", "Packed Regular Signing Sheet");
                        rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                        rpt.PrintOptions.PrinterName = printerName;
                        if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                            rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                    }
                    else
                    {
                        Reports.crPackedRegularSigningSheet rpt = new crPackedRegularSigningSheet();
                        crystalReportViewer1.ReportSource = rpt;
                        rpt.SetDataSource(ds);
                        if (rpt.Subreports.Count > 0)
                            rpt.Subreports[0].SetDataSource(ds.Tables["DrugPhoto"]);
                        rpt.SetParameterValue("report_title", "Packed Regular Signing Sheet");
                        rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                        rpt.PrintOptions.PrinterName = printerName;
                        if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                            rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                    }
                }

                // Packed Regular Signing Sheet - Short Fall
                else if (rType == REPORT_INFO_TYPE.PACKED_SIGNING_SHEET_SF)
                {
                    // This shortfall type always uses the MIMEZA regular signing layout, whatever
                    // ForBelveNix says. The title is the shorter "Regular Signing Sheet".
                    Reports.crMIMEZA_RegularSigningSheet rpt = new crMIMEZA_RegularSigningSheet();
                    rpt.pfNursesNameInitials.SectionFormat.EnableSuppress = !fmPPP.userSettings.PrintNurseNamesInititalsInSigningSheets;
                    rpt.pfNormal.SectionFormat.EnableSuppress = fmPPP.userSettings.PrintNurseNamesInititalsInSigningSheets;
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(ds);
                    rpt.SetParameterValue("report_title", "Regular Signing Sheet");
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = printerName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }

                // UnPacked Regular Signing Sheet
                else if (rType == REPORT_INFO_TYPE.UNPACKED_REGULAR_SIGNING_SHEET)
                {
                    // The unpacked regular sheet uses the same two classes and the same
                    // ForBelveNix choice as the packed one. The only difference is the
                    // "report_title" text.
                    if (fmPPP.userSettings.ForBelveNix)
                    {
                        Reports.crPackedRegularSigningSheet_MIMEZA rpt = new crPackedRegularSigningSheet_MIMEZA();
                        rpt.pfNursesNameInitials.SectionFormat.EnableSuppress = !fmPPP.userSettings.PrintNurseNamesInititalsInSigningSheets;
                        rpt.pfNormal.SectionFormat.EnableSuppress = fmPPP.userSettings.PrintNurseNamesInititalsInSigningSheets;
                        crystalReportViewer1.ReportSource = rpt;
                        rpt.SetDataSource(ds);
                        if (rpt.Subreports.Count > 0)
                            rpt.Subreports[0].SetDataSource(ds.Tables["DrugPhoto"]);
                        rpt.SetParameterValue("report_title", "Unpacked Regular Signing Sheet");
                        rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                        rpt.PrintOptions.PrinterName = printerName;
                        if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                            rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                    }
                    else
                    {
                        NorviDor.Reports.crPackedRegularSigningSheet rpt = new crPackedRegularSigningSheet();
                        crystalReportViewer1.ReportSource = rpt;
                        rpt.SetDataSource(ds);
                        if (rpt.Subreports.Count > 0)
                            rpt.Subreports[0].SetDataSource(ds.Tables["DrugPhoto"]);
                        rpt.SetParameterValue("report_title", "Unpacked Regular Signing Sheet");
                        rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                        rpt.PrintOptions.PrinterName = printerName;
                        if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                            rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                    }
                }

                // PACKED MIXED SIGNING
                // UNPACKED MIXED SIGNING
                else if (rType == REPORT_INFO_TYPE.PACKED_MIXED_SIGNING ||
                         rType == REPORT_INFO_TYPE.UNPACKED_MIXED_SIGNING)
                {
                    // The mixed chart follows the same pattern as the signing sheets above. The
                    // unpacked type gets a yellow Section5, and a second title call replaces
                    // "Packed Medication Chart" with "Unpacked Medication Chart".
                    Reports.crMixedMedChart rpt = new crMixedMedChart();
                    if (rType == REPORT_INFO_TYPE.UNPACKED_MIXED_SIGNING)
                        rpt.Section5.SectionFormat.BackgroundColor = System.Drawing.Color.Yellow;
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(ds);
                    rpt.SetParameterValue("report_title", "Packed Medication Chart");
                    if (rType == REPORT_INFO_TYPE.UNPACKED_MIXED_SIGNING)
                        rpt.SetParameterValue("report_title", "Unpacked Medication Chart");
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = printerName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }

                // SHORTCOURSE_ANTIBIOTIC SIGNING SHEET
                else if (rType == REPORT_INFO_TYPE.SHORTCOURSE_SIGNING)
                {
                    // The short-course sheet gets the nurse-initials footer switch but no
                    // background colour change.
                    Reports.crShortCourseSigningSheet rpt = new crShortCourseSigningSheet();
                    rpt.pfNursesNameInitials.SectionFormat.EnableSuppress = !fmPPP.userSettings.PrintNurseNamesInititalsInSigningSheets;
                    rpt.pfNormal.SectionFormat.EnableSuppress = fmPPP.userSettings.PrintNurseNamesInititalsInSigningSheets;
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(ds);
                    rpt.SetParameterValue("report_title", "Short Term Drugs / Antibiotics");
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = printerName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }

                // SINEMET SIGNING SHEET
                else if (rType == REPORT_INFO_TYPE.SINEMET_SIGNING)
                {
                    // The Sinemet sheet always gets an orange Section5.
                    Reports.crSinemetSigningSheet rpt = new crSinemetSigningSheet();
                    rpt.Section5.SectionFormat.BackgroundColor = System.Drawing.Color.Orange;
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(ds);
                    rpt.SetParameterValue("report_title", "Sinemet Signing Sheet");
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = printerName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }

                // WARFARIN SIGNING SHEET
                else if (rType == REPORT_INFO_TYPE.WARFARIN_SIGNING)
                {
                    Reports.crWarfarinSigningSheet rpt = new crWarfarinSigningSheet();
                    rpt.pfNursesNameInitials.SectionFormat.EnableSuppress = !fmPPP.userSettings.PrintNurseNamesInititalsInSigningSheets;
                    rpt.pfNormal.SectionFormat.EnableSuppress = fmPPP.userSettings.PrintNurseNamesInititalsInSigningSheets;

                    // Both warfarin footers are coloured orange, so the colour stays the same
                    // whichever footer the nurse-initials setting leaves visible.
                    rpt.pfNormal.SectionFormat.BackgroundColor = System.Drawing.Color.Orange;
                    rpt.pfNursesNameInitials.SectionFormat.BackgroundColor = System.Drawing.Color.Orange;
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(ds);
                    rpt.SetParameterValue("report_title", "Warfarin Signing Sheet");
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = printerName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }

                //INSULIN SIGNING SHEET
                else if (rType == REPORT_INFO_TYPE.INSULIN_SIGNING)
                {
                    // Both insulin layouts use an orange Section5 and the same "Insulin Signing
                    // Sheet" title. The report class is the only thing that separates
                    // INSULIN_SIGNING from INSULIN_TYPE_2_SIGNING.
                    Reports.crInsulinSigningSheet rpt = new crInsulinSigningSheet();
                    rpt.Section5.SectionFormat.BackgroundColor = System.Drawing.Color.Orange;
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(ds);
                    rpt.SetParameterValue("report_title", "Insulin Signing Sheet");
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = printerName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }

                // SIMPLE SCRIPT INSULIN SIGNING SHEET
                else if (rType == REPORT_INFO_TYPE.INSULIN_TYPE_2_SIGNING)
                {
                    Reports.crInsulinSimpleSigningSheet rpt = new crInsulinSimpleSigningSheet();
                    rpt.Section5.SectionFormat.BackgroundColor = System.Drawing.Color.Orange;
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(ds);
                    rpt.SetParameterValue("report_title", "Insulin Signing Sheet");
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = printerName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }

                // MDR
                else if (rType == REPORT_INFO_TYPE.MRS_SHEET)
                {
                    // The portrait flag picks between crMRS2 and crMRS2_Landscape, and each one
                    // sets its orientation explicitly.
                    if (_isPortrait)
                    {
                        Reports.crMRS2 rpt = new crMRS2();
                        crystalReportViewer1.ReportSource = rpt;
                        rpt.SetDataSource(ds);

                        // isForUnpacked controls both the title text and the boolean "is_unpacked"
                        // parameter, so the report gets the flag twice: once as visible text and
                        // once as a value it can test.
                        if (isForUnpacked)
                            rpt.SetParameterValue("report_title", "M.R.S Sheet - Medication Reporting Sheet (Unpacked)");
                        else
                            rpt.SetParameterValue("report_title", "M.R.S Sheet - Medication Reporting Sheet");
                        rpt.SetParameterValue("is_unpacked", isForUnpacked);

                        rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                        rpt.PrintOptions.PaperOrientation = PaperOrientation.Portrait;
                        rpt.PrintOptions.PrinterName = printerName;
                        if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                            rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                    }
                    else
                    {
                        Reports.crMRS2_Landscape rpt = new crMRS2_Landscape();
                        crystalReportViewer1.ReportSource = rpt;
                        rpt.SetDataSource(ds);

                        if (isForUnpacked)
                            rpt.SetParameterValue("report_title", "M.R.S Sheet - Medication Reporting Sheet (Unpacked)");
                        else
                            rpt.SetParameterValue("report_title", "M.R.S Sheet - Medication Reporting Sheet");
                        rpt.SetParameterValue("is_unpacked", isForUnpacked);

                        rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                        rpt.PrintOptions.PaperOrientation = PaperOrientation.Landscape;
                        rpt.PrintOptions.PrinterName = printerName;
                        if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                            rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                    }
                }
                // MDR : MultiPatients
                else if (rType == REPORT_INFO_TYPE.MRS_MULTI_PATIENT)
                {
                    // The multi-patient MRS takes no title or unpacked parameters. It relies only
                    // on the bound dataset.
                    Reports.crMRS_MultiPatients rpt = new crMRS_MultiPatients();
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(ds);
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = printerName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }

                // pack list
                else if (rType == REPORT_INFO_TYPE.DETAIL_PACKING_CHECKLIST)
                {
                    Reports.crDetailPackingChecklist rpt = new crDetailPackingChecklist();
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(ds);
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = printerName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }

                // packing delivery list
                else if (rType == REPORT_INFO_TYPE.PACKING_DELIVERY)
                {
                    // The portrait flag picks crPackingDelivery_Portrait. The other class sets no
                    // orientation here, so it keeps the orientation of its report definition.
                    if (_isPortrait)
                    {
                        Reports.crPackingDelivery_Portrait rpt = new crPackingDelivery_Portrait();
                        crystalReportViewer1.ReportSource = rpt;
                        rpt.SetDataSource(ds);
                        rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                        rpt.PrintOptions.PrinterName = printerName;
                        if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                            rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                    }
                    else
                    {
                        Reports.crPackingDelivery rpt = new crPackingDelivery();
                        crystalReportViewer1.ReportSource = rpt;
                        rpt.SetDataSource(ds);
                        rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                        rpt.PrintOptions.PrinterName = printerName;
                        if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                            rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                    }
                }

                // psychotropic drug usage
                else if (rType == REPORT_INFO_TYPE.PSYCHOTROPIC_DRUG_USAGE)
                {
                    Reports.crPsychotropicUsageByFacility rpt = new crPsychotropicUsageByFacility();
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(ds);
                    // dateRanges reaches the report as display text only. An empty string, which
                    // several overloads pass, is sent unchanged.
                    rpt.SetParameterValue("dateRanges", dateRanges);
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = printerName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }
                else if (rType == REPORT_INFO_TYPE.FOIL_SPAK)
                {
                    // This FOIL_SPAK path uses A4 and no margin file, unlike doReport2, which uses
                    // Folio and reads the .margin file.
                    Reports.crSpak rpt = new crSpak();
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(ds);
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = printerName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }
                // facility medication usage
                else if (rType == REPORT_INFO_TYPE.FACILITY_MEDICATION_USAGE)
                {
                    Reports.crFacilityMedUsage rpt = new crFacilityMedUsage();
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(ds);
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = printerName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }
                // imported drug not in Profile
                else if (rType == REPORT_INFO_TYPE.IMPORTED_DRUG_NOT_IN_PROFILE)
                {
                    // No printer name is set in this branch, so the report keeps its own printer
                    // setting.
                    Reports.crImportedDrugNotInProfile rpt = new crImportedDrugNotInProfile();
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(ds);
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }
                else if (rType == REPORT_INFO_TYPE.INTERIM_SINGING_SHEET)
                {
                    Reports.crInterimSigningSheet rpt = new crInterimSigningSheet();
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(ds);
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = printerName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }
                // Shared tail for every branch above. It closes the form after handing the PDF to
                // the shell, or shows the viewer. If rType matched no branch, the viewer has no
                // ReportSource.
                if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                {
                    System.Diagnostics.Process.Start(_filename);
                    this.Close();
                }
                else
                {
                    crystalReportViewer1.Show();
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        //constructor to print DrugOrderLog
        private void doReport1(dsPatientOrderLog ds, string printerName, REPORT_INFO_TYPE rType, string title, string facName)
        {
            // Builds the sachet order exceptions report with "Facility" and "Title" parameters.
            // This overload always shows the viewer and never exports a PDF, whatever
            // IsToUseAcrobatForPreview is set to. It relies on the calling constructor having
            // already run InitializeComponent, so it must not be called before that.
            Reports.crSachetOrderExceptions rpt = new crSachetOrderExceptions();
            rpt.SetDataSource(ds);
            rpt.SetParameterValue("Facility", facName);
            rpt.SetParameterValue("Title", title);
            rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
            rpt.PrintOptions.PrinterName = printerName;
            crystalReportViewer1.ReportSource = rpt;
            crystalReportViewer1.Show();
        }

        /// <summary>
        /// Handles DataTable-based reports. Here the wait cursor is set before InitializeComponent,
        /// and the PDF path is built after the layout setup rather than before it.
        /// </summary>
        public fmPreview(DataTable tb, string printerName, REPORT_INFO_TYPE reportType, ReportConfig reportConfig)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                InitializeComponent();
                centreButton();
                String sLogFolder = string.Format("{0}\\{1}", System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), Application.CompanyName);
                String _filename = string.Format("{0}\\temp\\{1}.pdf", sLogFolder, Guid.NewGuid().ToString());
                this.Text = "Preview Report";

                // active patient list
                if (reportType == REPORT_INFO_TYPE.ACTIVE_PATIENT_LIST)
                {
                    Reports.crActivePatientList rpt = new crActivePatientList();
                    rpt.SetDataSource(tb);
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = printerName;
                    crystalReportViewer1.ReportSource = rpt;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }

                // patient id label
                else if (reportType == REPORT_INFO_TYPE.PATIENT_ID)
                {
                    Reports.crPatientId rpt = new crPatientId();
                    rpt.SetDataSource(tb);
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = printerName;
                    crystalReportViewer1.ReportSource = rpt;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }

                // TPS
                else if (reportType == REPORT_INFO_TYPE.DOCTOR_ORDER_SHEET)
                {
                    // DOCTOR_ORDER_SHEET is also handled by doReport1, where the same report class
                    // is bound to a dsMedProfile dataset instead of this DataTable.
                    Reports.crDoctorOrder rpt = new crDoctorOrder();
                    rpt.SetDataSource(tb);
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = printerName;
                    crystalReportViewer1.ReportSource = rpt;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }

                // pack checklist
                else if (reportType == REPORT_INFO_TYPE.PACKING_CHECKLIST)
                {
                    Reports.crPackingChecklist rpt = new crPackingChecklist();
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(tb);
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = printerName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }

                // VPB
                else if (reportType == REPORT_INFO_TYPE.PRACTICOUNT_VPB)
                {
                    Reports.crVirtualPillBox rpt = new crVirtualPillBox();
                    crystalReportViewer1.ReportSource = rpt;
                    rpt.SetDataSource(tb);
                    // reportConfig is read only in this branch. For every other type in this
                    // constructor it is never touched.
                    rpt.SetParameterValue("pWeeklyPackingForecast", reportConfig.WeeklyPackingForecast);
                    rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                    rpt.PrintOptions.PrinterName = printerName;
                    if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                        rpt.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, _filename);
                }

                if (fmPPP.userSettings.IsToUseAcrobatForPreview)
                {
                    System.Diagnostics.Process.Start(_filename);
                    this.Close();
                }
                else
                {
                    crystalReportViewer1.Show();
                }
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Builds the drugs-not-scanned report from a dsDrugScript dataset. It does not call
        /// centreButton, so the Exit button stays at its designer position until a Resize. Like the
        /// order log report, it always shows the viewer and never exports a PDF.
        /// </summary>
        public fmPreview(dsDrugScript ds)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                InitializeComponent();
                this.Text = "Drugs Not Scanned";

                NorviDor.Reports.crDrugNotPacked rpt = new crDrugNotPacked();
                rpt.SetDataSource(ds);
                rpt.PrintOptions.PaperSize = PaperSize.PaperA4;
                crystalReportViewer1.ReportSource = rpt;
                crystalReportViewer1.Show();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Exit simply closes the form. The report object is not released here; only the designer's
        /// components container is disposed.
        /// </summary>
        private void bnCancel_Click(object sender, EventArgs e) { this.Close(); }

        /// <summary>
        /// Re-centres the Exit button whenever the form resizes. This includes the switch to the
        /// maximized window state set in the designer, which is what centres the button for
        /// overloads that skip centreButton.
        /// </summary>
        private void fmPreview_Resize(object sender, EventArgs e) { centreButton(); }




    }
}
