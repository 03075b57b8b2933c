/*
 * Exercises the patient list, the options screen, the profile editor, the divider labels and the
 * backup form against the shared TestDatabase, with the static fmPPP.userSettings and the admin
 * user set before each test. Screens are hosted in a shown Form where they need one, and their
 * private controls are found by name through find or by reflection. Saved settings are checked by
 * building a fresh UserSettings on the fixture's folder, and a configuration file outside that
 * folder is saved and restored around its test. The backup is checked by querying it with
 * Firebird's isql-fb command-line tool.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NorviDor.Forms;
using NorviDor.Models;
using NorviDor.UserControls;
using Xunit;

namespace NorviDor.Tests
{
    /// <summary>
    /// The patient list, the options, the divider labels and the backup, driven as fmPPP drives them.
    /// </summary>
    public class CoreScreenTests : IClassFixture<TestDatabase>
    {
        /// <summary>
        /// The fixture's folder serves below as settings folder, export folder and backup location.
        /// </summary>
        private readonly TestDatabase db;

        public CoreScreenTests(TestDatabase db)
        {
            this.db = db;
            fmPPP.userSettings = db.Settings;
            db.Settings.CurrentUser = User.FindByUserName("admin");
        }

        private static Facility seedFacility(string name)
        {
            var fac = new Facility { Name = name };
            fac.SmartSave();
            return fac;
        }

        private static Patient seedPatient(Facility fac, string first, string last)
        {
            var p = new Patient { Firstname = first, Lastname = last, Room = "12", Facility = fac };
            p.SmartSave();
            return p;
        }

        /// <summary>
        /// Controls.Find searches every nested child; a name with no match leaves the array empty
        /// and [0] throws IndexOutOfRangeException. ToolStrip items are not controls, which is why
        /// cbFacilities is reached through the strip's Items instead.
        /// </summary>
        private static T find<T>(Control screen, string name) where T : Control
        {
            return (T)screen.Controls.Find(name, true)[0];
        }

        [Fact]
        public void PatientListShowsTheFacilityPatientsAndAPrescriptionSavedThroughAddDrug()
        {
            Facility fac = seedFacility("Rosewood Lodge");
            Patient pat = seedPatient(fac, "Alice", "Smith");
            // Bob Jones belongs to another facility, so the single Smith row asserted below shows
            // the list is filtered by the chosen facility.
            seedPatient(seedFacility("Other Home"), "Bob", "Jones");
            var foil = new Foil { Label = "Foil 1", Status = true, Patient = pat };
            foil.SmartSave();

            using (var form = new Form())
            {
                var screen = new uListPatient(null);
                form.Controls.Add(screen);
                // The screen sits in a shown form so its controls have handles before the list is
                // filled and a facility is chosen.
                form.Show();
                screen.UpdateList();
                var cb = (ToolStripComboBox)find<ToolStrip>(screen, "toolStrip1").Items["cbFacilities"];
                // The combo holds Facility objects, so the one seeded here is picked by Id among
                // those other tests have added.
                cb.SelectedItem = cb.Items.Cast<Facility>().First(f => f.Id == fac.Id);

                var dg = find<DataGridView>(screen, "dg");
                var rows = ((DataTable)dg.DataSource).Rows.Cast<DataRow>().ToList();
                Assert.Equal(new[] { "Smith" }, rows.Select(r => (string)r["LAST_NAME"]));

                // The dialog is filled in and saved as a user would, once it is shown.
                fmPPP.fmAddDrug = new fmAddDrug();
                Exception saveError = null;
                // BeginInvoke queues the fill-and-save to run after Shown returns, inside the
                // dialog's modal loop; a throw reaches here wrapped in TargetInvocationException,
                // so its inner exception is kept for Assert.Null to report once editPrescription
                // returns.
                fmPPP.fmAddDrug.Shown += (s, e) => fmPPP.fmAddDrug.BeginInvoke((Action)(() =>
                {
                    var flags = BindingFlags.NonPublic | BindingFlags.Instance;
                    ((TextBox)typeof(fmAddDrug).GetField("pDrug", flags).GetValue(fmPPP.fmAddDrug)).Text = "Panadol 500mg";
                    try
                    {
                        typeof(fmAddDrug).GetMethod("bnSave_Click", flags).Invoke(fmPPP.fmAddDrug, new object[] { null, EventArgs.Empty });
                    }
                    catch (TargetInvocationException ex)
                    {
                        // A failed save leaves the dialog open.
                        saveError = ex.InnerException;
                        fmPPP.fmAddDrug.Close();
                    }
                }));
                dg.CurrentCell = dg.Rows[0].Cells[1];
                screen.editPrescription(foil.Id, 0);
                Assert.Null(saveError);

                var lv = find<ListView>(screen, "lvPrescriptions");
                // The new prescription is listed with the foil label in the first column and the
                // drug name in the second.
                Assert.Contains(lv.Items.Cast<ListViewItem>(), i => i.SubItems[0].Text == "Foil 1" && i.SubItems[1].Text == "Panadol 500mg");
            }
        }

        [Fact]
        public void ChangedOptionsSurviveAReloadOfTheSettings()
        {
            using (var screen = new uOptions(null))
            {
                // The check box and the folder box are named by their Consts keys; PharmacyID is
                // read back as the string 4321.
                find<CheckBox>(screen, Consts.LIST_PATIENT_BY_ROOM).Checked = true;
                find<TextBox>(screen, Consts.SACHET_DAT_FILE_EXPORT_FOLDER).Text = db.Folder;
                find<TextBox>(screen, "txPharmacyName").Text = "Corner Pharmacy";
                find<TextBox>(screen, "txPharmacyID").Text = "4321";
                screen.saveOptions();
            }

            // A new UserSettings on the same folder sees only what saveOptions persisted; the
            // pharmacy name and ID are loaded into it by loadPharmacySetting.
            var reloaded = new UserSettings(db.Folder);
            reloaded.loadPharmacySetting();
            Assert.True(reloaded.IsSortPatientByRoom);
            Assert.Equal(db.Folder, reloaded.SachetDATFileExportFolder);
            Assert.Equal("4321", reloaded.PharmacyID);
            Assert.Equal("Corner Pharmacy", reloaded.PharmacyName);
        }

        [Fact]
        public void CybeLixSettingsSurviveAReloadOfTheSettings()
        {
            // The CybeLix file lives in the company working folder, outside the fixture's folder,
            // so its text is kept here and put back in finally, and a file that did not exist
            // before is deleted again.
            string file = Utils.GetCompanyWorkingFolder() + "\\Common.CybeLixConfig.json";
            string saved = File.Exists(file) ? File.ReadAllText(file) : null;
            Directory.CreateDirectory(Utils.GetCompanyWorkingFolder());
            // db.Settings is shared by every test of the class, so ForCybeLix is reset in finally.
            db.Settings.ForCybeLix = true;
            try
            {
                using (var screen = new uOptions(null))
                {
                    find<TextBox>(screen, "PathForDORPTS").Text = db.Folder;
                    find<TextBox>(screen, "DownloadServerIP").Text = "localhost";
                    find<TextBox>(screen, "txPharmacyName").Text = "Corner Pharmacy";
                    screen.saveOptions();
                }
                var reloaded = new UserSettings(db.Folder);
                Assert.Equal(db.Folder, reloaded.CybeLixConfigurations.PathForDORPTS);
                Assert.Equal("localhost", reloaded.CybeLixConfigurations.DownloadServerIP);
            }
            finally
            {
                db.Settings.ForCybeLix = false;
                // File.Delete does not throw when the file is absent, and CreateDirectory above
                // makes sure its folder exists.
                if (saved == null) File.Delete(file);
                else File.WriteAllText(file, saved);
            }
        }

        [Fact]
        public void EditProfileShowsTheRowsOfADrugWithoutAPhoto()
        {
            Facility fac = seedFacility("Profile House");
            Patient pat = seedPatient(fac, "Pia", "Profile");
            var foil = new Foil { Patient = pat, Label = "Foil 1" };
            foil.SmartSave();
            // The prescription and the drug share the code NOPIC, and the drug is saved with no
            // photo.
            new Prescription { Foil = foil, DrugCode = "NOPIC", DrugName = "Nopictol 5mg", Dir = "Take one daily", Dose1 = 1, PackType = Consts.PACKED }.SmartSave();
            new Drug { Code = "NOPIC", Name = "Nopictol 5mg", Genname = "nopictol", Status = Consts.FRED_DATA }.SmartSave();

            using (var host = new Form())
            using (var screen = new uEditProfile(null))
            {
                host.Controls.Add(screen);
                host.Show();
                screen.SetValue(pat, Guid.Empty);
                find<ComboBox>(screen, "cbFoil").SelectedIndex = 0;
                // Invoked with a null sender once the first foil is chosen, to fill the profile
                // grid.
                typeof(uEditProfile).GetMethod("bAddFoil_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(screen, new object[] { null, EventArgs.Empty });
                DataGridViewRow row = find<DataGridView>(screen, "dvProfile").Rows[0];
                Assert.Equal("Nopictol 5mg", row.Cells["drugname"].FormattedValue);
                // The drug without a photo still shows its name, while the photo cell's formatted
                // value is null.
                Assert.Null(row.Cells["drugphoto"].FormattedValue);
            }
        }

        [Fact]
        public void DividerLabelIsDrawnWithThePatientsName()
        {
            Facility fac = seedFacility("Divider House");
            Patient alice = seedPatient(fac, "Alice", "Walker");
            Patient bob = seedPatient(fac, "Bob", "Walker");

            using (var form = new Form())
            {
                var screen = new uPrintDivider();
                form.Controls.Add(screen);
                form.Show();
                var cb = find<ComboBox>(screen, "cbFacilities");
                cb.SelectedItem = cb.Items.Cast<Facility>().First(f => f.Id == fac.Id);
                var list = find<ListView>(screen, "pPatients");

                // The page as a PNG; with no label ticked it stays blank.
                Func<Patient, byte[]> draw = p =>
                {
                    foreach (ListViewItem item in list.Items)
                        item.Checked = p != null && (int)item.Tag == p.Id;
                    Assert.Equal(p == null ? 0 : 1, screen.preparePages());
                    // Page bounds are in hundredths of an inch, so 827 by 1169 is an A4 page of
                    // 8.27 by 11.69 inches, and at 100 dpi one unit is one pixel; margin and page
                    // bounds both cover the whole bitmap.
                    using (var bmp = new Bitmap(827, 1169))
                    using (var png = new MemoryStream())
                    {
                        bmp.SetResolution(100, 100);
                        using (Graphics g = Graphics.FromImage(bmp))
                        {
                            g.Clear(Color.White);
                            var page = new Rectangle(0, 0, 827, 1169);
                            var args = new PrintPageEventArgs(g, page, page, new PageSettings());
                            screen.pd_PrintPage(null, args);
                            Assert.False(args.HasMorePages);
                        }
                        bmp.Save(png, System.Drawing.Imaging.ImageFormat.Png);
                        return png.ToArray();
                    }
                };
                // The two patients differ in their first name only.
                byte[] blank = draw(null), a = draw(alice), b = draw(bob);
                // xUnit compares byte arrays element by element, so matching PNGs would mean
                // identical drawings: the blank page must differ from Alice's label, and Alice's
                // from Bob's.
                Assert.NotEqual(blank, a);
                Assert.NotEqual(a, b);
            }
        }

        [Fact]
        public void BackupIsWrittenAndARestoreIsRequestedForTheNextStart()
        {
            seedFacility("Backed Up Home");
            string file;
            using (var form = new fmBackupRestore())
            {
                // Both paths point into the fixture's folder so neither the backup nor the request
                // touches the application folder.
                form.BackupFolder = Path.Combine(db.Folder, "backup");
                form.RequestFile = Path.Combine(db.Folder, "__restoredb.req");
                file = form.Backup();
                form.RequestRestore();
                Assert.True(File.Exists(form.RequestFile));
            }
            // The request is left where fmPPP.checkRequestToRestoreDB looks at start.
            using (var defaults = new fmBackupRestore())
            {
                Assert.Equal(Path.Combine(Application.StartupPath, "__restoredb.req"), defaults.RequestFile);
            }

            // The backup is a database file: what fmPPP.checkRequestToRestoreDB copies in place of db/ppp.fdb.
            var isql = Process.Start(new ProcessStartInfo("isql-fb", "-q -user SYSDBA \"" + file + "\"")
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                UseShellExecute = false
            });
            isql.StandardInput.WriteLine("SELECT Name FROM Facility WHERE Name = 'Backed Up Home';");
            // Closing stdin ends the isql session after the one query, and reading all the output
            // before WaitForExit keeps a full output pipe from blocking the process.
            isql.StandardInput.Close();
            string output = isql.StandardOutput.ReadToEnd();
            isql.WaitForExit();
            Assert.Contains("Backed Up Home", output);
        }
    }
}
