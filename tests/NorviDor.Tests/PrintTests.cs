/*
 * Drives the print and report screens end to end and reads back what they print. Each test puts
 * data in place, then invokes a screen's private handler by reflection. Seed and
 * PrintFoilsOfAFacilityMadeInTheList create the records, and Click and Choose act for the user.
 * PrintedText then polls the PDF folder until an expected string shows up. Each test notes a UTC
 * mark just before printing, so only PDFs written after that mark are read. Every test uses its
 * own ids (501 to 504, patients 511–512, 521–522, 531–532), which keeps its rows apart in the
 * shared database.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Castle.ActiveRecord;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using NorviDor.Forms;
using NorviDor.Models;
using NorviDor.UserControls;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

namespace NorviDor.Tests
{
    /// <summary>
    /// The print screens print through the CUPS "PDF" queue (tools/printer-setup.sh); each page
    /// arrives as a PDF in ~/PDF, read back with pdftotext.
    /// </summary>
    public class PrintTests : IClassFixture<TestDatabase>
    {
        /// <summary>
        /// Path.Combine throws on a null, so if HOME is unset the class fails to initialise.
        /// </summary>
        private static readonly string PdfFolder = Path.Combine(Environment.GetEnvironmentVariable("HOME"), "PDF");

        private readonly TestDatabase db;

        public PrintTests(TestDatabase db)
        {
            this.db = db;
            // The screens read fmPPP's static userSettings. It is pointed at the fixture's
            // settings, and the pharmacy settings are loaded, before any screen is built.
            fmPPP.userSettings = db.Settings;
            db.Settings.loadPharmacySetting();
        }

        /// <summary>A facility with one patient, one foil, a packed and a PRN drug, read back in a
        /// session scope the caller opens.</summary>
        private static void Seed(int id)
        {
            // Fixed ids are given, and CreateAndFlush writes each row at once, so the records are
            // in the database before a screen looks them up by id.
            var fac = new Facility { Id = id, Name = "Rosewood Lodge " + id, Code = "RL" + id, Frequency = Consts.P_WEEKLY_MULTIDOSE, Address = "1 Rose St", Suburb = "" };
            fac.CreateAndFlush();
            var pat = new Patient { Id = id, Firstname = "Edith", Lastname = "Marlowe" + id, Facility = fac, Room = "12" };
            pat.CreateAndFlush();
            var foil = new Foil { Id = id, Patient = pat, Label = "Morning", Heading1 = "Breakfast" };
            foil.CreateAndFlush();
            // n runs 1 then 2. The first drug, Metoprolol, is packed and the second, Frusemide, is
            // PRN. Their prescription ids are id*10+n, so for 501 they are 5011 and 5012.
            int n = 0;
            foreach (string drug in new[] { "Metoprolol 50mg", "Frusemide 40mg" })
            {
                n++;
                new Prescription { Id = id * 10 + n, Foil = foil, DrugCode = "D" + id + n, DrugName = drug, Dir = "Take one daily", Dose1 = 1, PackType = n == 1 ? Consts.PACKED : Consts.PRN,
                    Mon = true, Tue = true, Wed = true, Thur = true, Fri = true, Sat = true, Sun = true }.CreateAndFlush();
            }
        }

        /// <summary>Prints straight to the printer (no preview, and not going on to the foil or
        /// front label screen of the main window) through the screen's handler.</summary>
        private static void Click(Control screen, string handler)
        {
            // Controls.Find searches every descendant. A screen that lacks one of these boxes
            // simply has nothing to clear.
            foreach (string box in new[] { "pPreview", "pPrintFoil" })
                foreach (CheckBox c in screen.Controls.Find(box, true))
                    c.Checked = false;
            // The handler is private, so it is found by reflection and called with a null sender
            // and empty args. An exception thrown inside it comes out wrapped in
            // TargetInvocationException.
            screen.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(screen, new object[] { null, EventArgs.Empty });
        }

        /// <summary>Picks a report in the report screen's list.</summary>
        private static void Choose(uReportInfo screen, string report)
        {
            // A bare XPTaskBarItem that carries only the report's name is wrapped in click args
            // and handed to the private handler, as a click on that item would be.
            typeof(uReportInfo).GetMethod("xpReports_ItemClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(screen, new object[] { null, new XPTaskBarItemClickArgs(new XPTaskBarItem { Name = report }) });
        }

        /// <summary>Text of the PDFs the queue writes after <paramref name="since"/>.</summary>
        private static string PrintedText(DateTime since, string expected)
        {
            string text = "";
            // Polls every half second for up to 60 rounds, about 30 seconds. Each round re-reads
            // every PDF written since the mark and stops once the expected text appears. On
            // timeout it returns whatever it read, and the caller's assertion reports the failure.
            for (int i = 0; i < 60 && !text.Contains(expected); i++)
            {
                Thread.Sleep(500);
                // The queue may not have created the folder yet.
                if (!Directory.Exists(PdfFolder)) continue;
                // Files are picked by their UTC write time, not by name. All matching pages are
                // joined, so text spread over several jobs can be searched at once.
                text = string.Join("\n", new DirectoryInfo(PdfFolder).GetFiles("*.pdf")
                    .Where(f => f.LastWriteTimeUtc >= since).Select(f => TestDatabase.PdfText(f.FullName)));
            }
            return text;
        }

        [Fact]
        public void FoilPagePrintsPatientAndDrugs()
        {
            // The mark is set one second early, so a PDF stamped within the same second still
            // counts.
            DateTime since = DateTime.UtcNow.AddSeconds(-1);
            Seed(501);
            // The screen walks the patient's foils and prescriptions while printing. The
            // ActiveRecord session scope keeps a session open until the print is done.
            using (new SessionScope())
            {
                Patient pat = Patient.FindById(501);
                var screen = new uPrintFoil(null);
                screen.popPatient(pat);
                Click(screen, "bnPrint_Click");
            }
            // Waits for the surname, which only this test uses, before checking for the drug too.
            string text = PrintedText(since, "Marlowe501");
            Assert.Contains("Marlowe501", text);
            Assert.Contains("Metoprolol", text);
        }

        /// <summary>The text of Reports → DAA Volume Report, as its viewer shows it.</summary>
        private static string DAAVolumeReport()
        {
            // CreatePreview builds the preview form for the DAA volume data. The data control and
            // the preview are both disposed once the viewer's text has been taken.
            using (uDAAVolData daa = new uDAAVolData())
            using (fmPreview preview = daa.CreatePreview())
                return ReportScreenTests.ViewerText(preview);
        }

        /// <summary>Makes a facility in File → Facilities with the given packing, gives it two
        /// patients with a prescription each and prints all their foils in Foils, with PRN ticked
        /// and PRN prescriptions of 2½ when asked. Returns whether Foils ticked "Add to DAA volume
        /// data".</summary>
        private bool PrintFoilsOfAFacilityMadeInTheList(string code, string packing, int n, bool prn = false)
        {
            int facId;
            // The facility is added through a new row in the facility list of a main window, so
            // the chosen packing goes through the list's own path to a stored frequency.
            using (fmPPP main = ListScreen.MainWindow())
            using (var facilities = new uListFacility(main))
            {
                var packings = (DataGridViewComboBoxColumn)facilities.Controls.OfType<DataGridView>().Single().Columns["cl_FREQ"];
                // Pins the packing column to a blank followed by these seven choices in this
                // order, so the packing a caller passes is one the column offers.
                Assert.Equal(new[] { "", "Weekly Unit-Dose PPAK", "Weekly Multi-Dose PPAK", "Monthly Unit-Dose PPAK", "Weekly Unit-Dose RPAK", "Weekly Multi-Dose RPAK", "Monthly Unit-Dose RPAK", "Spak" },
                    packings.Items.Cast<string>());
                facId = ListScreen.AddRow(facilities, "CODE", code, "NAME", "Oakwood House " + code, "FREQ", packing);
            }
            fmPPP.userSettings = db.Settings;
            // Facility._freq maps the stored frequency back to its display name. This shows the
            // row saved the packing that was picked.
            Assert.Equal(packing, Facility._freq(Facility.FindById(facId).Frequency));
            // n is the caller's base id. For 510, patients and foils get 511 and 512, and
            // prescriptions get 5110 and 5120. Hartley takes Digoxin and Pemberton takes Warfarin.
            foreach (string last in new[] { "Hartley", "Pemberton" })
            {
                n++;
                using (new SessionScope())
                {
                    var pat = new Patient { Id = n, Firstname = "Rose", Lastname = last, Facility = Facility.FindById(facId), Room = "3" };
                    pat.CreateAndFlush();
                    var foil = new Foil { Id = n, Patient = pat, Label = "Morning", Heading1 = "Breakfast", Status = true };
                    foil.CreateAndFlush();
                    // With prn set, the single prescription is PRN with a dose of 2.5. Otherwise
                    // it is packed with a dose of 1.
                    new Prescription { Id = n * 10, Foil = foil, DrugCode = "D" + n, DrugName = last == "Hartley" ? "Digoxin 62.5mcg" : "Warfarin 1mg", Dir = "Take one daily", Dose1 = prn ? 2.5 : 1, PackType = prn ? Consts.PRN : Consts.PACKED,
                        Mon = true, Tue = true, Wed = true, Thur = true, Fri = true, Sat = true, Sun = true }.CreateAndFlush();
                }
            }

            using (var screen = new uPrintFoil(null))
            {
                ComboBox facilityBox = (ComboBox)screen.Controls.Find("cbFacilities", true).Single();
                // The box holds Facility objects, so the index is found by id. If no item matches,
                // FindIndex gives -1, which leaves nothing selected.
                facilityBox.SelectedIndex = facilityBox.Items.Cast<Facility>().ToList().FindIndex(f => f.Id == facId);
                ((CheckBox)screen.Controls.Find("ckSelectAll", true).Single()).Checked = true;
                ((CheckBox)screen.Controls.Find("ckPRN", true).Single()).Checked = prn;
                Click(screen, "bnPrint_Click");
                // The box is read after the handler has run. The tests expect it ticked for Spak
                // and not ticked for Weekly Multi-Dose RPAK.
                return ((CheckBox)screen.Controls.Find("pAddToDAAVolData", true).Single()).Checked;
            }
        }

        [Fact]
        public void FoilsPrintForAFacilityMadeInTheFacilityList()
        {
            DateTime since = DateTime.UtcNow.AddSeconds(-1);
            // The wait is for Pemberton, the second patient, and then both patients' names and
            // drugs are checked.
            Assert.False(PrintFoilsOfAFacilityMadeInTheList("OAK", "Weekly Multi-Dose RPAK", 510));
            string text = PrintedText(since, "Pemberton");
            Assert.Contains("Hartley", text);
            Assert.Contains("Digoxin", text);
            Assert.Contains("Pemberton", text);
            Assert.Contains("Warfarin", text);
        }

        [Fact]
        public void FoilsKeepThePatientsItemsPerBlisterWhenNoMaximumIsChosen()
        {
            // No database is used here, since prepareFoils works on the in-memory foil. With 0
            // passed as the maximum, the patient's MaxItemPerBlister of 2 applies, so three packed
            // items split into foils of 2 and 1.
            var fac = new Facility { Frequency = Consts.P_WEEKLY_MULTIDOSE };
            var foil = new Foil { Patient = new Patient { Facility = fac, MaxItemPerBlister = 2 } };
            foreach (string code in new[] { "B1", "B2", "B3" })
            {
                foil.Prescriptions.Add(new Prescription { DrugCode = code, PackType = Consts.PACKED, Dose1 = 1 });
            }
            var foils = new System.Collections.Generic.List<Foil>();
            FoilPrinter.prepareFoils(ref foils, foil, fac, 0, false);
            Assert.Equal(new[] { 2, 1 }, foils.Select(f => f.Prescriptions.Count));
        }

        /// <summary>A Spak (sachet) facility prints a sachet page per patient through its own
        /// path and logs the print for the DAA Volume Report. (libgdiplus drops the text the Spak
        /// layout draws in boxes, names among it; the table's header shows on each page.)</summary>
        [Fact]
        public void SpakFacilityPrintsSachetPagesAndLogsTheDAAVolume()
        {
            DateTime since = DateTime.UtcNow.AddSeconds(-1);
            // The report text is taken both before and after printing, so a newly logged print
            // shows up as a difference.
            string daaBefore = DAAVolumeReport();
            Assert.True(PrintFoilsOfAFacilityMadeInTheList("SPK", "Spak", 520));
            string text = PrintedText(since, "Color/Shape/Marking");
            // The table header appears once per sachet page, and two patients give two pages.
            // Splitting on the header therefore gives three pieces, and Length - 1 is 2.
            Assert.Equal(2, text.Split(new[] { "Color/Shape/Marking" }, StringSplitOptions.None).Length - 1);
            Assert.NotEqual(daaBefore, DAAVolumeReport());

            // With PRN ticked, each PRN drug's sachet page lists that drug and its dose.
            since = DateTime.UtcNow.AddSeconds(-1);
            // A fresh mark keeps the first run's pages out. The DAA box result is not checked on
            // this run.
            PrintFoilsOfAFacilityMadeInTheList("SPR", "Spak", 530, true);
            // The PRN dose of 2.5 must print as 2½.
            Assert.Contains("2½", PrintedText(since, "2½"));
        }

        [Fact]
        public void FrontLabelPagePrintsPatientAndDrugs()
        {
            // Follows the foil page test, but through the front label screen and with its own
            // seeded ids.
            DateTime since = DateTime.UtcNow.AddSeconds(-1);
            Seed(502);
            using (new SessionScope())
            {
                Patient pat = Patient.FindById(502);
                var screen = new uPrintFrontLabel(null);
                screen.popPatient(pat);
                Click(screen, "bnPrint_Click");
            }
            string text = PrintedText(since, "Marlowe502");
            Assert.Contains("Marlowe502", text);
            Assert.Contains("Metoprolol", text);
        }

        [Fact]
        public void PhotoConfirmationPagePrintsPatient()
        {
            DateTime since = DateTime.UtcNow.AddSeconds(-1);
            Seed(503);
            using (new SessionScope())
            {
                Patient pat = Patient.FindById(503);
                var screen = new uReportInfo();
                screen.PopPatient(pat);
                // The report must be chosen before Click, so that the print handler prints the
                // photo confirmation sheet.
                Choose(screen, "pPhotoConfirmation");
                Click(screen, "bnPrint_Click");
            }
            string text = PrintedText(since, "Marlowe503");
            Assert.Contains("Photo Confirmation Sheet", text);
            Assert.Contains("Marlowe503", text);
        }

        [Fact]
        public void PrnAdministrationRecordExportsItsData()
        {
            // A GUID name gives a file that does not exist yet, so File.Exists can tell when the
            // export has been written.
            string pdf = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".pdf");
            Seed(504);
            using (new SessionScope())
            {
                Patient pat = Patient.FindById(504);
                var screen = new uReportInfo();
                screen.PopPatient(pat);
                // The report screen opens fmPreview modally; it is closed as soon as it shows,
                // after its report is exported.
                EventHandler idle = (s, e) =>
                {
                    fmPreview preview = Application.OpenForms.OfType<fmPreview>().FirstOrDefault();
                    // Idle fires over and over. Nothing happens until the preview is open, and
                    // once the file exists no second export is made.
                    if (preview == null || File.Exists(pdf)) return;
                    var viewer = preview.Controls.OfType<CrystalReportViewer>().First();
                    ((ReportDocument)viewer.ReportSource).ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, pdf);
                    preview.Close();
                };
                // The handler is hooked before the click, because the modal preview runs its own
                // message loop, which raises Idle. It is unhooked afterwards so later tests are
                // not affected.
                Application.Idle += idle;
                Choose(screen, "pPRN_MAR");
                Click(screen, "bnPrint_Click");
                Application.Idle -= idle;
            }
            string text = TestDatabase.PdfText(pdf);
            Assert.Contains("crPRNMAR", text);
            Assert.Contains("Marlowe504", text);
            Assert.Contains("Frusemide", text);
        }
    }
}
