/*
 * Exercises the dispensing screens and reports against the shared TestDatabase fixture, which
 * xUnit creates once for the class while building a new DispensingTests for every test. The
 * constructor points the static fmPPP.userSettings at the fixture's settings and sends sachet
 * exports to the fixture folder, where the report tests then look for their PDFs. Each test seeds
 * its own facility and patient through SeedPatient. Screens are driven by calling their private
 * handlers through reflection. WaitFor pumps the message loop while a result arrives after the
 * call that started it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NorviDor.Models;
using NorviDor.UserControls;
using NorviDor.WordReport;
using Xunit;

namespace NorviDor.Tests
{
    /// <summary>
    /// The dispensing side that runs without FRED or Lots: the script-tracking check, the
    /// quick-dispense report, recording a packing scan and the sachet order's checking sheet.
    /// </summary>
    public class DispensingTests : IClassFixture<TestDatabase>
    {
        private readonly TestDatabase db;

        public DispensingTests(TestDatabase db)
        {
            this.db = db;
            // The screens read their settings from this static field, so it must point at the
            // fixture's settings before any screen is built.
            fmPPP.userSettings = db.Settings;
            // Both report tests expect their PDF in db.Folder, so this folder setting decides
            // where they look.
            db.Settings.Set(Consts.SACHET_DAT_FILE_EXPORT_FOLDER, db.Folder);
            // The report templates are opened by the relative path templates\...
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        }

        private static Patient SeedPatient(string facilityName, string lastName)
        {
            var fac = new Facility { Name = facilityName, Code = "D1" };
            fac.SmartSave();
            var pat = new Patient { Firstname = "Ruth", Lastname = lastName, Facility = fac, Status = true, FredPatientId = 4711 };
            pat.SmartSave();
            return pat;
        }

        /// <summary>
        /// Only the runtime type is searched, so a private handler declared on a base class is not
        /// found and the call throws. The sender is always null.
        /// </summary>
        private static void Invoke(Control c, string handler, object args)
        {
            c.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { null, args });
        }

        /// <summary>Pumps the UI messages until the condition holds or 30 seconds pass.</summary>
        private static void WaitFor(Func<bool> done)
        {
            // Gives up after 300 rounds of 100 ms, about 30 seconds, without failing; the
            // assertions that follow report a timeout. The condition is checked before each round,
            // so a result that is already there costs no wait.
            for (int i = 0; i < 300 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
        }

        [Fact]
        public void ScriptValidatorRaisesScriptsValidatedWithTheFlaggedScripts()
        {
            Patient pat = SeedPatient("Tracking House", "Tracked");
            // Only the New script is expected back; the Active one added next must be left out.
            ScriptTracking flagged = ScriptTracking.AddScriptToTrack(pat, 880001, "TR-1", ScriptTrackingStatus.New, DateTime.Now, 28, "");
            ScriptTracking.AddScriptToTrack(pat, 880002, "TR-2", ScriptTrackingStatus.Active, DateTime.Now, 28, "");

            List<ScriptTracking> validated = null;
            using (var validator = new uScriptTrackingValidator())
            {
                // The validator passes the flagged list as the sender, not in the event args.
                validator.ScriptsValidated += (sender, e) => validated = (List<ScriptTracking>)sender;
                validator.ValidateScripts(db.Settings);
                // The event can be raised after ValidateScripts returns, so the test waits for the
                // handler to fill the list.
                WaitFor(() => validated != null);
            }

            Assert.NotNull(validated);
            // Other tests share the database, so only this patient's scripts are compared.
            Assert.Equal(new[] { flagged.ID }, validated.Where(s => s.PatientID == pat.Id).Select(s => s.ID));
        }

        [Fact]
        public void QuickDispenseReportMergesTheRowsIntoAPdf()
        {
            Patient pat = SeedPatient("Quick House", "Dispensed");

            var report = new QuickDispenseReport(db.Settings, "Quick House");
            report.AddRow(pat, "QD-1", "Atenolol 50mg", 3, "2", "ATENOLOL 50MG TAB");
            // The program joins the path with a backslash.
            string pdf = report.Run().Replace('\\', '/');

            Assert.Equal(db.Folder, Path.GetDirectoryName(pdf));
            // The facility name, the patient's last name and the drug name must all appear in the
            // merged PDF text.
            string text = TestDatabase.PdfText(pdf);
            Assert.Contains("Quick House", text);
            Assert.Contains("Dispensed", text);
            Assert.Contains("Atenolol 50mg", text);
        }

        [Fact]
        public void ScanPackedRecordsTheScannedDrugIntoTheVpbHistoryAndBalance()
        {
            Patient pat = SeedPatient("Scan House", "Scanned");
            var foil = new Foil { Patient = pat, Status = true, Label = "Foil 1" };
            foil.SmartSave();
            // The scan in this test looks the drug up by this APN code.
            new Drug { Code = "SC-1", Name = "Scantab 10mg", Genname = "scantamine", APNCode = "9300000000017" }.SmartSave();
            new Prescription { Foil = foil, DrugCode = "SC-1", DrugName = "Scantab 10mg", Dose1 = 1, PackType = Consts.PACKED }.SmartSave();

            // Both confirmations (record? / saved) are answered as a user would.
            var answer = new System.Windows.Forms.Timer { Interval = 200 };
            // This is a Windows Forms timer, so its Tick runs while a message box's modal loop
            // pumps. Each tick answers Yes on every open MessageBoxForm. It runs only around
            // bRecordPacked_Click.
            answer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    f.DialogResult = DialogResult.Yes;
            };

            // The control is placed on a shown form so its child controls exist before Init and
            // Controls.Find.
            using (var form = new Form())
            {
                var screen = new uScanPacked { Dock = DockStyle.Fill };
                form.Controls.Add(screen);
                form.Show();
                screen.Init();
                var cb = (ComboBox)screen.Controls.Find("cbFacilities", true)[0];
                // The combo holds Facility objects, so the item is chosen by id.
                cb.SelectedItem = cb.Items.Cast<Facility>().First(f => f.Id == pat.Facility.Id);
                Invoke(screen, "bPackingSearch_Click", EventArgs.Empty);
                // Row 0 is the patient seeded for this test's new facility, which has no other
                // patient.
                Invoke(screen, "pPatients_CellClick", new DataGridViewCellEventArgs(0, 0));

                screen.Controls.Find("pAPN", true)[0].Text = "9300000000017";
                // A Return key-up on the APN box looks the drug up.
                Invoke(screen, "pAPN_KeyUp", new KeyEventArgs(Keys.Return));
                screen.Controls.Find("pQtyPacked", true)[0].Text = "14";
                Invoke(screen, "bConfirmPackedQty_Click", EventArgs.Empty);

                answer.Start();
                Invoke(screen, "bRecordPacked_Click", EventArgs.Empty);
                answer.Stop();
            }

            // Single requires exactly one history row. A packing of 14 is stored as -14, and since
            // the patient had no stock before, the balance is also -14.
            VPB_History h = VPB_History.FindByPatientNumberDrugCode(pat.Id, "SC-1").Single();
            Assert.Equal(Consts.VPB_PACKING, h.TransType);
            Assert.Equal(-14, h.Qty);
            Assert.Equal(-14, VPB_Balance.FindByPatientNumberDrugCode(pat.Id, "SC-1").Single().Balance);
        }

        [Fact]
        public void SachetOrderCheckingSheetIsWrittenAsPdf()
        {
            Patient pat = SeedPatient("Sachet House", "Sacheted");
            // The DAT file gets one line for the seeded patient; its BatchID matches the order
            // saved below.
            var datfile = new SmartmedDATFile(SmartmedDATFile.PACK_TYPE_PACKED, pat.Facility, "", DateTime.Today, true, "W1", 7, true, 42);
            datfile.Lines.Add(new SmartmedDATLine(pat.Facility, pat, null, 1, DateTime.Today, "0800", 0));
            var order = new SachetOrder { BatchID = 42, Facility = pat.Facility, FileName = "CHECK42.DAT", Content = "", DateSent = DateTime.Now };
            order.SmartSave();

            // The sheet is expected under the order's file name with a PDF extension, in the
            // export folder.
            string pdf = Path.Combine(db.Folder, "CHECK42.PDF");
            string text = "";
            using (var sheet = new uGeneratePackingCheckingSheet())
            {
                sheet.GenerateReport(datfile, order);
                // The file can exist before its text is complete, so the wait also requires the
                // patient's name. The text is read only once the file exists and is kept for the
                // assertions.
                WaitFor(() => File.Exists(pdf) && (text = TestDatabase.PdfText(pdf)).Contains("Sacheted"));
            }

            Assert.Contains("Sacheted", text);
            Assert.Contains("Sachet House", text);
        }
    }
}
