/*
 * A Windows Forms control that builds two Crystal reports for one facility, limited to a drug
 * category and a date range: a per-patient listing of matching prescriptions, and a total of
 * matching prescriptions per drug group. The constructor fills the printer and facility lists and
 * sets a default 90-day window. Both button handlers follow the same path: turn the checked radio
 * button into a range of group ids, load those DrugGroup objects, and read every patient's active
 * foils and prescriptions inside one ActiveRecord session. They then keep prescriptions whose
 * short course overlaps the dates, fill a dsMedProfile dataset, and bind the report to the viewer
 * with title and date-range parameters. The chosen printer and the host form's user settings are
 * read on each click.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using NorviDor.Objs;
using CrystalDecisions.Shared;
using Castle.ActiveRecord;
using NLog;
using NorviDor.Models;

namespace NorviDor.UserControls
{
    public partial class uDrugUsageReport : UserControl
    {
        #region Variable Declare

        private static Logger logger = LogManager.GetCurrentClassLogger();
        #endregion

        /// <summary>
        /// Loaded once in the constructor; only its PrinterName is used, to preselect the printer
        /// combo.
        /// </summary>
        private PrinterSettings _settings;
        /// <summary>
        /// Host form, kept so both report handlers can read its userSettings for patient ordering.
        /// </summary>
        fmPPP fmPPP;
        public uDrugUsageReport(fmPPP _fmPPP)
        {
            // Must run first, because it creates cbPrinters, pFrom and cbFacilities, which the
            // following steps fill.
            InitializeComponent();
            fmPPP = _fmPPP;
            // Printers are listed before the saved name is applied, so assigning Text to the
            // DropDownList combo can select a matching entry.
            loadPrinters();

            // Reads the saved settings stored under the SIGNINGSHEET format type and preselects
            // that printer here.
            this._settings = PrinterSettingsObj.LoadPrinterSettings(PrintFormatType.SIGNINGSHEET);
            cbPrinters.Text = this._settings.PrinterName;
            // Only the start date gets a default; pTo keeps the picker's initial value, so the
            // window defaults to the last 90 days.
            pFrom.Value = DateTime.Now.AddDays(-90);
            init();

        }

        /// <summary>
        /// Public so the host can refresh the facility list; clearing first keeps repeated calls
        /// from adding duplicates.
        /// </summary>
        public void init()
        {
            cbFacilities.Items.Clear();
            Facility[] f = Facility.FindAll();
            foreach (Facility f2 in f)
            {
                // The Facility objects themselves are stored, so the handlers can cast
                // SelectedItem back to Facility. The combo is Sorted, so they appear in the order
                // of their display text.
                cbFacilities.Items.Add(f2);
            }
        }

        /// <summary>
        /// Fills cbPrinters with the names of the printers installed on this machine, in the order
        /// the system reports them.
        /// </summary>
        private void loadPrinters()
        {
            this.cbPrinters.Items.Clear();

            try
            {
                // Add list of installed printers found to the combo box.
                // The pkInstalledPrinters string will be used to provide the display string.

                string pkInstalledPrinters;

                for (int i = 0; i < PrinterSettings.InstalledPrinters.Count; i++)
                {
                    pkInstalledPrinters = PrinterSettings.InstalledPrinters[i];
                    this.cbPrinters.Items.Add(pkInstalledPrinters);
                }
            }
            catch
            {
                // Any failure while listing printers ends in this one warning; names added before
                // the failure stay in the list.
                MessageBox.Show("Please check if any printer installed in this PC", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Does the same clear-and-refill of cbFacilities as init.
        /// </summary>
        private void loadData()
        {
            cbFacilities.Items.Clear();
            Facility[] f = Facility.FindAll();
            foreach (Facility f2 in f)
            {
                cbFacilities.Items.Add(f2);
            }

        }


        private void cbFacilities_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds the patient listing: one Patient row per facility patient, plus one MedProfile
        /// row per distinct matching drug code for that patient.
        /// </summary>
        private void bPatientListing_Click(object sender, EventArgs e)
        {
            // Without a selected facility there is nothing to report, so the click is ignored
            // before the popup is shown.
            if (cbFacilities.SelectedIndex == -1)
                return;
            string t = "";
            // Progress popup whose Label is updated as work proceeds; the finally block disposes
            // it whatever happens.
            fmPopup f = new fmPopup("Information", "");
            f.Show();
            dsMedProfile ds = new dsMedProfile();
            
            try
            {
                Cursor = Cursors.WaitCursor;
                Facility facility = cbFacilities.SelectedItem as Facility;

                f.Label = "Loading drug groups...";

                IDbConnection conn = Utils.GetConnection();

                List<DrugGroup> dgs = new List<DrugGroup>();
                List<int> groups = new List<int>();
 
                // The four radio buttons share panel4, so at most one is checked and this chain
                // picks one title and one id range. If none were checked, groups would stay empty
                // and no prescription would match.
                if (pAntibiotics.Checked)
                {
                    t = "Antibiotics Drugs for:";
                    groups = DrugGroup.GetGroupIds(conn, 100, 199);
                }
                if (pEyes.Checked)
                {
                    t = "Eyes Conditions Drugs for:";
                    groups = DrugGroup.GetGroupIds(conn, 200, 299);
                }
                if (pPsychotropic.Checked)
                {
                    t = "Psychotropic Drugs for:";
                    groups = DrugGroup.GetGroupIds(conn, 300, 399);
                }
                if (pBlood.Checked)
                {
                    t = "Blood Drugs for:";
                    groups = DrugGroup.GetGroupIds(conn, 400, 499);
                }
                // Each id becomes a DrugGroup loaded through conn; the order of dgs decides which
                // group a drug code is credited to below.
                foreach (int gid in groups)
                {
                    DrugGroup dg = new DrugGroup(conn, gid);
                    dgs.Add(dg);
                }

                // RowId counter, shared across all patients and starting at 1, so rows are
                // numbered 1, 2, 3 through the whole report.
                int i = 1;
                // The bool argument is true only when the stored setting string equals "True"
                // exactly; it is passed through to the patient query.
                PatientData[] pss = Patient.FindFacilityPatientData(facility.Id, fmPPP.userSettings.Get(Consts.LIST_PATIENT_BY_ROOM) == Boolean.TrueString);
                // Keeps one ActiveRecord session open for the whole loop, so the patients, foils
                // and prescriptions loaded here share it; with FlushAction.Never the scope does
                // not flush changes when it closes.
                using (new SessionScope(FlushAction.Never))
                {
                        // Errors while reading patient data are shown to the user and stop the
                        // loop. The report below is still built from the rows added so far.
                        try
                        {
                            // Drug codes already reported for the current patient; it is cleared
                            // after each patient, so a code is listed at most once per patient.
                            List<String> drugcodes = new List<string>();

                            foreach (PatientData ps in pss)
                            {
                                Patient p = Patient.FindById(ps.Id);
                                dsMedProfile.PatientRow pr = ds.Patient.NewPatientRow();
                                pr.FacilityName = facility.Name;
                                pr.PatId = p.Id.ToString();
                                pr.FirstName = p.Firstname;
                                pr.LastName = p.Lastname;
                                pr.FullName = p.Fullname;
                                // Every patient gets a row, even one with no matching
                                // prescriptions.
                                ds.Patient.Rows.Add(pr);
                                f.Label = String.Format("Checking drugs for patient {0} ...", p.Fullname);

                                // check drugs
                                foreach (Foil foil in p.Foils)
                                {
                                    // Only foils whose Status is true are read.
                                    if (foil.Status)
                                    {
                                        int pIdx = 0;
                                        foreach (Prescription pre in foil.Prescriptions)
                                        {
                                            if (!pre.hasExpiredOrCeased)
                                            {
                                                pIdx++;
                                                Drug d;
                                                if (pre.DrugCode != "")
                                                {
                                                    d = Drug.FindByCode2(pre.DrugCode);
                                                }
                                                if (pre.IsCeased == false)
                                                {
                                                    if (pre.ShortcourseEnd.HasValue &&
                                                        pre.ShortcourseEnd.Value.Year > Models.AdminFrequency.NULL_YEAR)
                                                    {
                                                        // Courses that ended before the start of the From
                                                        // day are skipped. With From set to 1 March, a
                                                        // course ending 28 February is dropped. A date whose
                                                        // year is not above NULL_YEAR counts as unset and
                                                        // never filters.
                                                        if (pre.ShortcourseEnd.Value < Utils.ToStartOfDay(pFrom.Value)) continue;
                                                    }

                                                    if (pre.ShortcourseStart.HasValue &&
                                                        pre.ShortcourseStart.Value.Year > Models.AdminFrequency.NULL_YEAR)
                                                    {
                                                        // Courses starting after the end of the To day are
                                                        // skipped, so any course that overlaps the window,
                                                        // even by part of a day, is kept.
                                                        if (pre.ShortcourseStart.Value > Utils.ToEndOfDay(pTo.Value)) continue;
                                                    }

                                                    string dc = pre.DrugCode;

                                                    foreach (DrugGroup dg in dgs)
                                                    {
                                                        // The first group in dgs that contains the code adds
                                                        // the row. A later group with the same code finds it
                                                        // already in drugcodes, so the row carries the first
                                                        // group's name. A code on two active foils also
                                                        // gives only one row.
                                                        if (dg.HasDrugCode(dc))
                                                        {
                                                            if (!drugcodes.Contains(dc))
                                                            {
                                                                drugcodes.Add(dc);
                                                                // found
                                                                dsMedProfile.MedProfileRow m = ds.MedProfile.NewMedProfileRow();
                                                                m.PatId = p.Id.ToString();
                                                                m.DrugCode = pre.DrugCode;
                                                                m.DrugName = pre.DrugName;
                                                                m.AltName = pre.AltName;
                                                                m.Direction = pre.Dir;
                                                                // StartDate is left unset when the prescription has
                                                                // no short-course start.
                                                                if (pre.ShortcourseStart.HasValue)
                                                                    m.StartDate = pre.ShortcourseStart.Value;
                                                                m.FoilId = foil.Id.ToString();
                                                                m.GroupName = dg.GroupName;
                                                                m.RowId = i++;
                                                                ds.MedProfile.Rows.Add(m);
                                                            }
                                                        }
                                                    }
                                                }

                                            }

                                        }

                                    }
                                }
                                // Resets the per-patient duplicate check before the next patient.
                                drugcodes.Clear();

                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    
                }

                
            }
            finally
            {
                f.Dispose();
                Cursor = Cursors.Default;
            }

            // Shown on the report as typed in the pickers, using short date strings; the filtering
            // above uses whole days.
            String dateRange = String.Format("From {0} to {1}", pFrom.Value.ToShortDateString(), pTo.Value.ToShortDateString());
            
            Reports.crFacilityDrugUsage eDispense = new Reports.crFacilityDrugUsage();
            // The dataset is bound before the parameters are set and before the report is handed
            // to the viewer.
            eDispense.SetDataSource(ds);
            eDispense.SetParameterValue("title", t);
            eDispense.SetParameterValue("dateRanges", dateRange); 
            crystalReportViewer1.ReportSource = eDispense;
            // Print options are set on this report object, so printing from the viewer uses A4 and
            // the printer named in the combo at click time.
            eDispense.PrintOptions.PaperSize = CrystalDecisions.Shared.PaperSize.PaperA4;
            eDispense.PrintOptions.PrinterName = cbPrinters.Text;

            
        }

        /// <summary>
        /// Builds the usage chart: for each drug group, the number of qualifying prescriptions at
        /// the facility whose code is in that group.
        /// </summary>
        private void bUsageChart_Click(object sender, EventArgs e)
        {
            if (cbFacilities.SelectedIndex == -1)
                return;
            string t = "";
            fmPopup f = new fmPopup("Information", "");
            f.Show();

            dsMedProfile ds = new dsMedProfile();

            try
            {
                Cursor = Cursors.WaitCursor;
                Facility facility = cbFacilities.SelectedItem as Facility;

                f.Label = "Loading drug groups...";

                // Group selection, date filters and patient loading repeat the listing handler;
                // only the counting and the dataset rows differ.
                IDbConnection conn = Utils.GetConnection();

                List<DrugGroup> dgs = new List<DrugGroup>();
                List<int> groups = new List<int>();
 
                if (pAntibiotics.Checked)
                {
                    t = "Antibiotics Drugs for:";
                    groups = DrugGroup.GetGroupIds(conn, 100, 199);
                }
                if (pEyes.Checked)
                {
                    t = "Eyes Conditions Drugs for:";
                    groups = DrugGroup.GetGroupIds(conn, 200, 299);
                }
                if (pPsychotropic.Checked)
                {
                    t = "Psychotropic Drugs for:";
                    groups = DrugGroup.GetGroupIds(conn, 300, 399);
                }
                if (pBlood.Checked)
                {
                    t = "Blood Drugs for:";
                    groups = DrugGroup.GetGroupIds(conn, 400, 499);
                }
                foreach (int gid in groups)
                {
                    // New DrugGroup objects are built on each click, so counts from an earlier
                    // click are not carried over.
                    DrugGroup dg = new DrugGroup(conn, gid);
                    dgs.Add(dg);
                }

                PatientData[] pss = Patient.FindFacilityPatientData(facility.Id, fmPPP.userSettings.Get(Consts.LIST_PATIENT_BY_ROOM) == Boolean.TrueString);
                    using (new SessionScope(FlushAction.Never))
                    {
                        try
                        {
                            foreach (PatientData ps in pss)
                            {
                                Patient p = Patient.FindById(ps.Id);

                                f.Label = String.Format("Checking drugs for patient {0} ...", p.Fullname);

                                // check drugs
                                foreach (Foil foil in p.Foils)
                                {
                                    if (foil.Status)
                                    {
                                        int pIdx = 0;
                                        foreach (Prescription pre in foil.Prescriptions)
                                        {
                                            if (!pre.hasExpiredOrCeased)
                                            {
                                                pIdx++;
                                                Drug d;
                                                if (pre.DrugCode != "")
                                                {
                                                    d = Drug.FindByCode2(pre.DrugCode);
                                                }
                                                if (pre.IsCeased == false)
                                                {
                                                    if (pre.ShortcourseEnd.HasValue &&
                                                        pre.ShortcourseEnd.Value.Year > Models.AdminFrequency.NULL_YEAR)
                                                    {
                                                        if (pre.ShortcourseEnd.Value < Utils.ToStartOfDay(pFrom.Value)) continue;
                                                    }

                                                    if (pre.ShortcourseStart.HasValue &&
                                                        pre.ShortcourseStart.Value.Year > Models.AdminFrequency.NULL_YEAR)
                                                    {
                                                        if (pre.ShortcourseStart.Value > Utils.ToEndOfDay(pTo.Value)) continue;
                                                    }

                                                    string dc = pre.DrugCode;

                                                    foreach (DrugGroup dg in dgs)
                                                    {
                                                        if (dg.HasDrugCode(dc))
                                                        {
                                                            // There is no per-patient de-duplication here. Three
                                                            // patients each with one qualifying prescription of
                                                            // a code in group G add 3 to G. A code that belongs
                                                            // to two groups counts in both.
                                                            dg.Usage += 1;
                                                        }
                                                    }

                                                }
                                            }
                                        }

                                    }
                                }

                            }

                            // A single Patient row with an empty PatId carries the facility name
                            // for the report; no per-patient rows are added.
                            dsMedProfile.PatientRow pr = ds.Patient.NewPatientRow();
                            pr.FacilityName = facility.Name;
                            pr.PatId = "";
                            ds.Patient.Rows.Add(pr);
                            f.Label = "Sorting data...";
                            // One DrugGroupUsage row per loaded group, in dgs order, with its
                            // accumulated Usage as Total.
                            foreach (DrugGroup dg in dgs)
                            {
                                dsMedProfile.DrugGroupUsageRow du = ds.DrugGroupUsage.NewDrugGroupUsageRow();
                                du.GroupName = dg.GroupName;
                                du.Total = dg.Usage;
                                ds.DrugGroupUsage.Rows.Add(du);
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                
            }
            finally
            {
                f.Dispose();
                Cursor = Cursors.Default;
            }

            String dateRange = String.Format("From {0} to {1}", pFrom.Value.ToShortDateString(), pTo.Value.ToShortDateString());

            // Whichever category is checked, the counts go to the crPsychotropicUsageByFacility
            // report, with the title set from that choice.
            Reports.crPsychotropicUsageByFacility c = new Reports.crPsychotropicUsageByFacility();
            c.SetDataSource(ds);
            c.SetParameterValue("title", t);
            c.SetParameterValue("dateRanges", dateRange); 
            crystalReportViewer1.ReportSource = c;
            c.PrintOptions.PaperSize = CrystalDecisions.Shared.PaperSize.PaperA4;
            c.PrintOptions.PrinterName = cbPrinters.Text;
        }
    }
}
