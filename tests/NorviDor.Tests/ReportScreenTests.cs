/*
 * Checks four report and maintenance screens against the shared fixture database. Each test seeds
 * rows through the models' SmartSave or PrintLog.AddPrintLog, builds a screen, and checks one of
 * three things: the text its report viewer shows, the prescriptions and logs a bulk substitution
 * leaves, or the drugs an XML export writes. All tests in the class share one database, so each
 * test seeds its own distinct codes and names for its assertions to find.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;
using NorviDor.Forms;
using NorviDor.Models;
using NorviDor.UserControls;
using Xunit;

namespace NorviDor.Tests
{
    /// <summary>
    /// The DAA volume, outdated-drugs and bulk-substitution screens and the drug XML export, on
    /// the program's own database. Reports are read from the CrystalDecisions stand-in's viewer,
    /// which shows a report's parameters and data rows as text.
    /// </summary>
    public class ReportScreenTests : IClassFixture<TestDatabase>
    {
        public ReportScreenTests(TestDatabase db)
        {
            // The static settings are pointed at the fixture's folder before any screen in the
            // test is created.
            fmPPP.userSettings = db.Settings;
        }

        /// <summary>The text the CrystalDecisions stand-in's viewer shows for a report.</summary>
        internal static string ViewerText(Control c)
        {
            // Single throws if the control holds no viewer or more than one, so a viewer nested
            // deeper than the control's direct children fails here.
            CrystalReportViewer viewer = c.Controls.OfType<CrystalReportViewer>().Single();
            // The text is read from the viewer's first child control.
            return viewer.Controls[0].Text;
        }

        /// <summary>
        /// Each call saves a new facility, patient and foil, so two calls give two separate
        /// patients. A null drug keeps the given code, which points at no saved drug, under a
        /// placeholder name.
        /// </summary>
        private static Prescription SeedPrescription(string facilityName, string lastName, Drug drug, string drugCode)
        {
            Facility f = new Facility { Name = facilityName };
            f.SmartSave();
            Patient pat = new Patient { Firstname = "Ann", Lastname = lastName, Facility = f, Status = true };
            pat.SmartSave();
            Foil foil = new Foil { Patient = pat, Status = true, Label = "Foil 1" };
            foil.SetAsSmartFoil();
            foil.SmartSave();
            Prescription p = new Prescription { Foil = foil, DrugCode = drugCode, DrugName = drug == null ? "Gone tablet" : drug.Name };
            p.SmartSave();
            return p;
        }

        [Fact]
        public void DAAVolumeReportSumsTheIncludedPrintLogRows()
        {
            PrintLog.AddPrintLog(Consts.PRINT_LOG_FOIL, 3, Consts.INCLUDE_IN_REPORT, "", Consts.UNKNOWN_PATIENT, 0);
            PrintLog.AddPrintLog(Consts.PRINT_LOG_FRONTLABEL, 4, Consts.INCLUDE_IN_REPORT, "", Consts.UNKNOWN_PATIENT, 0);
            // The excluded 50-unit reprint must not be counted: only the included 3 and 4 sum to
            // the expected Qty 7.
            PrintLog.AddPrintLog(Consts.PRINT_LOG_FOIL, 50, Consts.EXCLUDE_FROM_REPORT, "reprint", Consts.UNKNOWN_PATIENT, 0);

            using (uDAAVolData screen = new uDAAVolData())
            using (fmPreview preview = screen.CreatePreview())
            {
                string text = ViewerText(preview);
                Assert.Contains("crDAAVolume", text);
                // The two included rows are expected to arrive as one summed row.
                Assert.Contains("Data: PrintLog (1 rows)", text);
                Assert.Contains("Qty: 7", text);
            }
        }

        [Fact]
        public void OutdatedDrugsReportListsThePrescriptionWhoseDrugIsGone()
        {
            SeedPrescription("Outdated House", "Expired", null, "GONE-77");

            using (uOutdatedPrescriptionReport screen = new uOutdatedPrescriptionReport())
            {
                string text = ViewerText(screen);
                Assert.Contains("crPrescriptionOutOfDrug", text);
                Assert.Contains("GONE-77", text);
                Assert.Contains("Ann Expired", text);
            }
        }

        [Fact]
        public void BulkSubstitutionChangesThePrescriptionsAndWritesItsLog()
        {
            Drug old = new Drug { Code = "BS-OLD", Name = "Oldtab", Genname = "oldamine", GenericCode = "G-BS", AuthorisedMedicine = false };
            old.SmartSave();
            Drug sub = new Drug { Code = "BS-NEW", Name = "Newtab", Genname = "oldamine", GenericCode = "G-BS", AuthorisedMedicine = true };
            sub.SmartSave();
            Prescription p1 = SeedPrescription("Bulk House", "One", old, old.Code);
            Prescription p2 = SeedPrescription("Bulk House 2", "Two", old, old.Code);
            // Taken after seeding, so the log search window below starts at the substitution step.
            DateTime start = DateTime.Now;

            using (uBulkMain screen = new uBulkMain())
            {
                // Items are loaded before Substitute is called, and both seeded prescriptions must
                // show up in them.
                screen.LoadItems(null);
                Assert.Equal(2, screen.Items.Count(i => i.GetPrescription().DrugCode == old.Code));
                // Substitute returns the number of prescriptions it changed, which is one for each
                // seeded prescription.
                Assert.Equal(2, screen.Substitute(old.Code, sub, DateTime.Today, true));
            }

            foreach (Prescription p in new[] { p1, p2 })
            {
                // Reloaded by id, so the check sees the saved state rather than the objects held
                // by the test.
                Prescription stopped = Prescription.FindById(p.Id);
                Assert.Equal(sub.Code, stopped.SubstituteCode);
                Assert.True(stopped.hasExpired);
            }
            // The substitution also creates new prescriptions under the substitute's code, each
            // recording the old code as its OriginalCode.
            Prescription[] substitutes = Prescription.FindByDrugCode(sub.Code);
            Assert.Equal(2, substitutes.Length);
            Assert.All(substitutes, s => Assert.Equal(old.Code, s.OriginalCode));
            Assert.All(substitutes, s => Assert.True(s.TemporarySubstitute));

            // The window is widened by one second on each side so logs written in the same second
            // as start still match.
            BulkSubLog[] logs = BulkSubLog.FindLogs(start.AddSeconds(-1), DateTime.Now.AddSeconds(1));
            Assert.Equal(2, logs.Length);
            Assert.All(logs, l => Assert.Equal(SubstituteAction.SubstituteToDrug, l.Action));
            Assert.All(logs, l => Assert.Equal(sub.Code, l.SubCode));
        }

        [Fact]
        public void DrugXmlExportWritesTheDrugs()
        {
            new Drug { Code = "XML-1", Name = "Exportol", Genname = "exportine" }.SmartSave();
            // A GUID-named temp file keeps runs apart, and the finally block deletes it even when
            // an assertion fails.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                using (fmExportDrugXML form = new fmExportDrugXML())
                    Assert.True(form.Export(file));

                DataSet set = new DataSet();
                // The export is read back as XML into a DataSet, whose "drug" table must hold the
                // seeded code.
                Assert.True(Utils.ConvertToDataSet(File.ReadAllText(file), ref set));
                Assert.Contains(set.Tables["drug"].Rows.Cast<DataRow>(), r => r["code"].ToString() == "XML-1");
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
