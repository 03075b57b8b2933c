/*
 * Builds the eye-drop or unpacked medication record for the patients ticked in a list view and
 * shows it in a preview. Run gathers distinct checked patient IDs first. Inside one ActiveRecord
 * session it then walks each patient's foils and prescriptions and fills the Patient and MRSMed
 * tables of a dsMedProfile through SigningSheetPrinter. The report type given to the constructor
 * decides which prescriptions are kept. Failed foils are logged, a single warning follows loading,
 * and the data set goes to the preview inside a ReportConfig.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NLog;
using NorviDor.Models;


namespace NorviDor.Models.Reports
{
    /// <summary>
    /// Generating the Eye Drop and Unpacked MAR reports for a specific date
    /// </summary>
    public class EyeDropUnpackedMARProcessor
    {
        /// <summary>
        /// This value picks the prescription filter in Run and is also passed to every row and to
        /// the preview.
        /// </summary>
        private Printer.REPORT_INFO_TYPE rType;
        private Facility facility;

        /// <summary>
        /// Constructor for this report generator
        /// </summary>
        /// <param name="_rtype">Types of reports required</param>
        public EyeDropUnpackedMARProcessor(Printer.REPORT_INFO_TYPE _rtype, Facility _facility)
        {
            rType = _rtype;
            facility = _facility;
        }

        /// <summary>
        /// This is for the unpacked/ eye drops (anything else)
        /// </summary>
        /// <param name="pPatients"></param>
        /// <param name="printDate"></param>
        /// <param name="printerName"></param>
        internal void Run(ListView pPatients, DateTime printDate, String printerName)
        {
            // DoEvents lets the popup paint before the long load blocks the UI thread. The finally
            // below disposes it even when loading throws.
            var waitForm = new fmPopup("Generating reports", "Generating reports...");
            waitForm.Show();
            Application.DoEvents();

            // gathers the selected patients.
            List<int> selPatients = new List<int>();

            foreach (ListViewItem lwItem in pPatients.Items)
            {
                if (lwItem.Checked)
                {
                    // Every checked item's Tag must hold a PatientData. Each ID is kept once, even
                    // if several items share it.
                    PatientData aPatient = lwItem.Tag as PatientData;

                    if (!selPatients.Contains(aPatient.Id))
                    {
                        selPatients.Add(aPatient.Id);
                    }
                }
            }

            dsMedProfile ds = new dsMedProfile();
            bool rowsSkipped = false;

            // All loads share one session, and FlushAction.Never stops it from flushing changes to
            // the database.
            using (var session = new Castle.ActiveRecord.SessionScope(Castle.ActiveRecord.FlushAction.Never))
            {
                try
                {
                    var patientTable = ds.Tables["Patient"];
                    var medTable = ds.Tables["MRSMed"];
                    var alreadyAddedPatients = new List<int>();

                    foreach (int i in selPatients)
                    {
                        // An exception here falls outside the per-foil catch. It leaves Run once
                        // the finally has closed the popup, and no preview appears.
                        var patient = Patient.FindById(i);

                        foreach (Foil foil in patient.Foils)
                        {
                            // Each foil has its own try. An error drops the rest of that foil's
                            // rows, sets rowsSkipped, and loading moves on to the next foil.
                            try
                            {
                                // Add the patient Info first.
                                if (!alreadyAddedPatients.Contains(patient.Id))
                                {
                                    alreadyAddedPatients.Add(patient.Id);

                                    patientTable.Rows.Add(SigningSheetPrinter.NewPatientDataRow(patientTable, patient, fmPPP.userSettings.PrintNurseNamesInititalsInSigningSheets));
                                }

                                foreach (Prescription rx in foil.Prescriptions)
                                {
                                    if (!rx.hasExpiredOrCeased)      // Do not process the ceased script
                                    {
                                        // Eye drop report
                                        if (rType == Printer.REPORT_INFO_TYPE.EYE_DROP_MEDIATION_RECORD)
                                        {
                                            if (rx.Route != Consts.EYE) continue;
                                        }

                                        // Unpacked report
                                        if (rType == Printer.REPORT_INFO_TYPE.UNPACKED_MEDICATION_RECORD)
                                        {
                                            // only add unpacked script
                                            if (rx.PackType != Consts.UNPACKED) continue;
                                        }

                                        var aDrug = (Drug)null;

                                        // An empty drug code leaves aDrug null, and addRow
                                        // receives it that way.
                                        if (rx.DrugCode != "")
                                        {
                                            aDrug = Drug.FindByCode2(rx.DrugCode);
                                        }

                                        // Each of the eight dose slots with a positive dose adds
                                        // one row, labelled with the foil heading of the same
                                        // number. For example, Dose1 = 1 and Dose3 = 2, with the
                                        // rest 0, give two rows, for slots 1 and 3.
                                        if (rx.Dose1 > 0)
                                            medTable.Rows.Add(SigningSheetPrinter.addRow(medTable,
                                                rx, aDrug, patient, 1, foil.Heading1, rType, printDate));
                                        if (rx.Dose2 > 0)
                                            medTable.Rows.Add(SigningSheetPrinter.addRow(medTable,
                                                rx, aDrug, patient, 2, foil.Heading2, rType, printDate));
                                        if (rx.Dose3 > 0)
                                            medTable.Rows.Add(SigningSheetPrinter.addRow(medTable,
                                                rx, aDrug, patient, 3, foil.Heading3, rType, printDate));
                                        if (rx.Dose4 > 0)
                                            medTable.Rows.Add(SigningSheetPrinter.addRow(medTable,
                                                rx, aDrug, patient, 4, foil.Heading4, rType, printDate));
                                        if (rx.Dose5 > 0)
                                            medTable.Rows.Add(SigningSheetPrinter.addRow(medTable,
                                                rx, aDrug, patient, 5, foil.Heading5, rType, printDate));
                                        if (rx.Dose6 > 0)
                                            medTable.Rows.Add(SigningSheetPrinter.addRow(medTable,
                                                rx, aDrug, patient, 6, foil.Heading6, rType, printDate));
                                        if (rx.Dose7 > 0)
                                            medTable.Rows.Add(SigningSheetPrinter.addRow(medTable,
                                                rx, aDrug, patient, 7, foil.Heading7, rType, printDate));
                                        if (rx.Dose8 > 0)
                                            medTable.Rows.Add(SigningSheetPrinter.addRow(medTable,
                                                rx, aDrug, patient, 8, foil.Heading8, rType, printDate));
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                logger.Error(ex.Message);
                                rowsSkipped = true;
                            }
                        }
                    }
                }
                finally
                {
                    waitForm.Dispose();
                }
            }

            // The warning appears once, however many foils failed, and the preview still opens
            // with the rows that loaded.
            if (rowsSkipped)
            {
                MessageBox.Show("Some medication rows could not be loaded and are missing from this report. See the log for details.",
                    "Generating reports", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Only facility, data set, printer and type are set here. The other members keep their
            // constructor defaults or stay unset.
            var previewForm = new Forms.fmPreview(new ReportConfig()
            {
                Facility = facility,
                DataSource = ds,
                PrinterName = printerName,
                ReportType = rType,
            });

            // The form is shown modally only if it is not already disposed after construction, and
            // it is disposed once the dialog closes.
            if (!previewForm.IsDisposed)
            {
                previewForm.ShowDialog();
                previewForm.Dispose();
            }
        }

        // NLog initialization.
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
    }
}
