/*
 * Builds a packed/not-packed patient report for one facility over a date range and shows it in a
 * Crystal Reports viewer. Loading fills the facility list and a default seven-day window, and
 * changing the start date moves the end date six days later. The listing button first adds
 * patients with VPB history in the range as packed, then the facility's remaining patients as not
 * packed, into a typed dataset. It reorders the patient rows by pack state and name and binds the
 * dataset to the report with facility and date-range parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using NorviDor.Forms;
using NorviDor.Reports;

namespace NorviDor.UserControls
{
    public partial class uPatientReport : UserControl
    {
        /// <summary>
        /// These texts drive the sort: descending puts "Packed" before "Not Packed" because 'P'
        /// sorts after 'N'.
        /// </summary>
        private const string Pack_State = "Packed";
        private const string Not_Pack_State = "Not Packed";
        public uPatientReport()
        {
            InitializeComponent();
        }
        private void uPatientReport_Load(object sender, EventArgs e)
        {
            cbFacility.Items.Clear();          
            foreach (var facility in Facility.FindAll())
            {
                cbFacility.Items.Add(facility);
            }

            var currentDate = DateTime.Now;
            // Setting pFrom can raise pFrom_ValueChanged, which moves pTo; pTo is assigned
            // afterwards so its value here is the one kept.
            pFrom.Value = currentDate.ToStartOfDay();
            pTo.Value = currentDate.AddDays(6).ToEndOfDay();
            // Both sort radio buttons are hidden, so packed-first stays the order used here.
            rbPackedFirst.Checked = true;
        }

        private void pFrom_ValueChanged(object sender, EventArgs e)
        {
            // pTo gets pFrom's time, e.g. from 3 March gives 9 March; the click handler widens
            // both ends to whole days when querying.
            pTo.Value = pFrom.Value.AddDays(6);
        }
        private void bPatientListing_Click(object sender, EventArgs e)
        {
            if (cbFacility.SelectedIndex == -1)
            {
                MessageBox.Show("Please select a Facility at first.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                this.Cursor = Cursors.WaitCursor;
                var selectedFacility = cbFacility.SelectedItem as Facility;
                var fromDate = pFrom.Value;
                var toDate = pTo.Value;

                bool isPackedFirst = rbPackedFirst.Checked;
                var patientList = Patient.FindFacilityPatients(false, selectedFacility.Id, false);
                // Patient numbers already in the report, kept as strings so packed and facility
                // patients compare the same way.
                var packUnpackPatients = new List<String>();

                dsPatientOrderLog dsLogReport = new dsPatientOrderLog();
                var patVpbHis = VPB_History.FindPackedPatientByFacilityDate(selectedFacility.Id, fromDate.ToStartOfDay(), toDate.ToEndOfDay());


                // Lets start with packed patients
                for (int i = 0; i < patVpbHis.Length; i++)
                {
                    // Only a patient's first history row in the range is kept, so each patient
                    // gets one order log row and one event date.
                    if (!packUnpackPatients.Contains(patVpbHis[i].PatientNumber.ToString()))
                    {
                        packUnpackPatients.Add(patVpbHis[i].PatientNumber.ToString());
                        var drPat = dsLogReport.Patient.NewPatientRow();
                        drPat.patId = patVpbHis[i].PatientNumber.ToString();

                        // Names come from the history row, but the room comes from the current
                        // patient record.
                        var pat = Patient.FindById(patVpbHis[i].PatientNumber);
                        drPat.FirstName = patVpbHis[i].FirstName;
                        drPat.LastName = patVpbHis[i].LastName;
                        drPat.Room = pat.Room;
                        drPat.PackState = Pack_State;

                        dsLogReport.Patient.Rows.Add(drPat);

                        var drPOrd = dsLogReport.PatientOrderLog.NewPatientOrderLogRow();
                        drPOrd.PATIENT_ID = patVpbHis[i].PatientNumber.ToString();
                        drPOrd.Log_ID = patVpbHis[i].Id.ToString();
                        drPOrd.EventDate = patVpbHis[i].TransactionDate.ToString("dd/MM/yyyy");
                        dsLogReport.PatientOrderLog.Rows.Add(drPOrd);

                    }
                }

                // Now for the unpacked patient
                foreach (var pat in patientList)
                {
                    // Patients with no history in the range are listed as not packed, with log id
                    // "0" and an empty event date.
                    if (!packUnpackPatients.Contains(pat.Id.ToString()))
                    {
                        var drPat = dsLogReport.Patient.NewPatientRow();
                        drPat.patId = pat.Id.ToString();
                        drPat.FirstName = pat.FirstName;
                        drPat.LastName = pat.LastName;
                        drPat.Room = pat.Room;
                        drPat.PackState = Not_Pack_State;

                        dsLogReport.Patient.Rows.Add(drPat);

                        var drPOrd = dsLogReport.PatientOrderLog.NewPatientOrderLogRow();
                        drPOrd.PATIENT_ID = pat.Id.ToString();
                        drPOrd.Log_ID = "0";
                        drPOrd.EventDate = string.Empty;
                        dsLogReport.PatientOrderLog.Rows.Add(drPOrd);
                    }
                }

                // The Patient table is rebuilt in sorted order; ItemArray copies each row's
                // values, so clearing the table afterwards loses nothing.
                object[][] sortedPatients;
                if (isPackedFirst)
                {
                    // E.g. Packed/Ann, Packed/Zoe, then Not Packed/Bob.
                    sortedPatients = dsLogReport.Patient.OrderByDescending(p => p.PackState).
                        ThenBy(p => p.FirstName).
                        ThenBy(p => p.LastName).
                        Select(p => p.ItemArray).ToArray();
                }
                else
                {
                    sortedPatients = dsLogReport.Patient.OrderBy(p => p.PackState).
                        ThenBy(p => p.FirstName).
                        ThenBy(p => p.LastName).
                        Select(p => p.ItemArray).ToArray();
                }
                // Constraints are off while the table is briefly empty and refilled, and checked
                // again when turned back on.
                dsLogReport.EnforceConstraints = false;
                dsLogReport.Patient.Clear();
                foreach (var values in sortedPatients)
                {
                    dsLogReport.Patient.Rows.Add(values);
                }
                dsLogReport.EnforceConstraints = true;

                this.Cursor = Cursors.Default;
                crPatientOrderLog rpt = new crPatientOrderLog();
                rpt.SetDataSource(dsLogReport);
                rpt.SetParameterValue("FacilityName", selectedFacility.Name);
                // The range shown uses the picker dates, not the day-widened values passed to the
                // query.
                rpt.SetParameterValue("DateRange", String.Format("From {0} to {1}", fromDate.ToShortDateString(), toDate.ToShortDateString()));
                rpt.PrintOptions.PaperSize = CrystalDecisions.Shared.PaperSize.PaperA4;
                crvPatients.ReportSource = rpt;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }
    }
}
