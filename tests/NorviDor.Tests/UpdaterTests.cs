/*
 * Runs the updater form's jobs by invoking its private handlers and timer ticks by reflection,
 * then checks the results in the Firebird database and on disk. xUnit builds a new instance for
 * each test, so the constructor and Dispose bracket every test. The constructor writes an
 * encrypted pharmacy.json with one default Firebird pharmacy, and Dispose restores or removes it.
 * openUpdater builds the form and sets its static settings, and scalar reads one value per code
 * straight from the database. The tests cover a full download and drug import, the timed medicine
 * file import, and a medicine file server that cannot be reached.
 */
using System;
using System.Data;
using System.IO;
using System.Reflection;
using Common;
using FirebirdSql.Data.FirebirdClient;
using Newtonsoft.Json;
using PPPUpdate;
using Xunit;

namespace NorviDor.Tests
{
    /// <summary>
    /// The updater's jobs, run through fmUpdater's own handlers as its button and timers run them.
    /// The form needs a default pharmacy in pharmacy.json in the company folder: it is written there
    /// for the time of each test and the file that was there is put back.
    /// </summary>
    public class UpdaterTests : IClassFixture<TestDatabase>, IDisposable
    {
        private const BindingFlags Flags = BindingFlags.NonPublic | BindingFlags.Instance;
        private readonly TestDatabase db;
        private readonly string pharmacyJson = Utils.GetFileName("pharmacy", "json");
        private readonly string savedPharmacyJson;

        public UpdaterTests(TestDatabase db)
        {
            this.db = db;
            // CreateDirectory does nothing if the folder already exists.
            Directory.CreateDirectory(Utils.GetCompanyWorkingFolder());
            // null records that there was no file, and Dispose turns that into a delete.
            savedPharmacyJson = File.Exists(pharmacyJson) ? File.ReadAllText(pharmacyJson) : null;
            var pharmacies = new PharmaciesConfig();
            pharmacies.Pharmacies.Add(new PharmacyConfig { ID = "1", Name = "Test Pharmacy", IsDefault = true, Database = new Database { DatabaseType = "Firebird" } });
            // The config is serialised to JSON and then encrypted with AESEncryptHelper before it
            // is written.
            File.WriteAllText(pharmacyJson, AESEncryptHelper.EncryptString(JsonConvert.SerializeObject(pharmacies)));
        }

        public void Dispose()
        {
            if (savedPharmacyJson == null) File.Delete(pharmacyJson);
            else File.WriteAllText(pharmacyJson, savedPharmacyJson);
        }

        private fmUpdater openUpdater()
        {
            var form = new fmUpdater();
            // userSettings is static and is set after the form is built, so the constructor runs
            // with whatever value it held before. The handlers called later see the fixture's
            // settings.
            fmUpdater.userSettings = db.Settings;
            return form;
        }

        private object scalar(string sql, string code)
        {
            using (var conn = new FbConnection(PPPUpdate.Models.UpdateDB.GetFBConnectionString()))
            {
                conn.Open();
                var cmd = new FbCommand(sql, conn);
                cmd.Parameters.AddWithValue("@code", code);
                return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void GetUpdateDownloadsTheListUnpacksMergesAndImportsTheDrugs()
        {
            // DownloadURL is pointed at this local updates folder. The form fetches the files
            // named in downloadlist.txt from there into data\download.
            string source = Path.Combine(db.Folder, "updates");
            string data = Path.Combine(db.Folder, "data");
            string download = Path.Combine(data, "download");
            Directory.CreateDirectory(source);
            Directory.CreateDirectory(download);

            // Builds a drug list of two tables: drug, with one row, and drugapn, which links the
            // same code to an APN value.
            var set = new DataSet("drugs");
            DataTable drug = set.Tables.Add("drug");
            foreach (string c in new[] { "code", "dname", "supplier", "dType", "colour", "shape", "marking", "genname", "direction", "mims_filename", "status", "productcode" })
                drug.Columns.Add(c);
            drug.Rows.Add("UPD1", "Updol 10mg", "Supplier", "Tablet", "White", "Round", "U1", "updolum", "", "", "A", "42");
            DataTable apn = set.Tables.Add("drugapn");
            apn.Columns.Add("DRUGCODE");
            apn.Columns.Add("DRUGAPN");
            apn.Rows.Add("UPD1", "9300000000011");
            string xml = Path.Combine(db.Folder, "drug1.xml");
            // WriteSchema keeps the column definitions in the XML, so it reads back as the same
            // two tables.
            set.WriteXml(xml, XmlWriteMode.WriteSchema);
            using (var zip = new Ionic.Zip.ZipFile())
            {
                // An empty directory path puts drug1.xml at the root of the zip.
                zip.AddFile(xml, "");
                zip.Save(Path.Combine(source, "drugs.zip"));
            }
            // Two numbered parts of one setup file. They are expected to be joined in order,
            // without their numeric prefixes, into Torlarix-setup.exe containing "part one|part
            // two".
            File.WriteAllText(Path.Combine(source, "002_001_Torlarix-setup.exe"), "part one|");
            File.WriteAllText(Path.Combine(source, "002_002_Torlarix-setup.exe"), "part two");
            // Each line gives a file name and then a description, in list order.
            File.WriteAllLines(Path.Combine(source, "downloadlist.txt"), new[] {
                "drugs.zip,Drug list", "002_001_Torlarix-setup.exe,Torlarix 1/2", "002_002_Torlarix-setup.exe,Torlarix 2/2" });

            // Settings.Default is shared, so the original URL and the ForBelveNix flag are put
            // back in finally, even if the handler throws.
            var settings = PPPUpdate.Properties.Settings.Default;
            string url = settings.DownloadURL;
            settings["DownloadURL"] = source;
            db.Settings.ForBelveNix = true;
            try
            {
                using (fmUpdater form = openUpdater())
                {
                    // dataPath is replaced after construction, so everything lands under the test
                    // folder.
                    typeof(fmUpdater).GetField("dataPath", Flags).SetValue(form, data);
                    typeof(fmUpdater).GetMethod("bGetUpdate_Click", Flags).Invoke(form, new object[] { null, EventArgs.Empty });
                }
            }
            finally
            {
                settings["DownloadURL"] = url;
                db.Settings.ForBelveNix = false;
            }

            // Afterwards only the joined setup file and the list remain; drugs.zip and the part
            // files are gone. The ordinal sort puts the capital T first.
            Assert.Equal("part one|part two", File.ReadAllText(Path.Combine(download, "Torlarix-setup.exe")));
            string[] files = Array.ConvertAll(Directory.GetFiles(download), Path.GetFileName);
            Array.Sort(files, StringComparer.Ordinal);
            Assert.Equal(new[] { "Torlarix-setup.exe", "downloadlist.txt" }, files);
            // The drug row arrives with its productcode. drugapn's drug_id equals the new drug's
            // drugid, which shows the APN row is linked by id.
            Assert.Equal("Updol 10mg", scalar("select dname from drug where code = @code and productcode = 42", "UPD1"));
            Assert.Equal(scalar("select drugid from drug where code = @code", "UPD1"), scalar("select drug_id from drugapn where drugcode = @code and drugapn = '9300000000011'", "UPD1"));
            string[] log = File.ReadAllLines(Path.Combine(data, settings.DownloadLogFileName));
            // The log has one line per list entry, and the last entry of the list is on its first
            // line.
            Assert.Equal(3, log.Length);
            Assert.StartsWith("002_002_Torlarix-setup.exe,Torlarix 2/2,", log[0]);

            // NorviDor offers the downloaded update at its next start even when its update log cannot be read.
            Assert.True(new NorviDor.Models.UpdateLog(Path.Combine(download, "Torlarix-setup.exe"), Path.Combine(db.Folder, "nolog"), "ppp_updatelog.sqlite").isNewUpdate);
        }

        [Fact]
        public void MedicineFileTimerImportsTheDownloadedFileIntoDrug()
        {
            db.Settings.CybeLixConfigurations = new CybeLixConfig { MedicineFileNamePrefix = "medicines-", TimeToDownloadMedicinefile = new DateTime(1900, 1, 1) };
            // MedicineFileName comes from the configured prefix. The file is written straight into
            // the company folder under that name, for the tick to import.
            string file = string.Format("{0}\\{1}", Utils.GetCompanyWorkingFolder(), db.Settings.CybeLixConfigurations.MedicineFileName);
            // A header and three rows. MED7 and MED8 share generic code G7. MED9's generic name is
            // "pharmacist to insert", which must come out as pharmacist_insert = 1.
            File.WriteAllLines(file, new[] {
                "Code,Commercial Name,Generic Code,Generic Name,Form,Pack Size,Shelf Life,Strength",
                "MED7,Medicol 5mg,G7,medicolum,Tablet,28,90,5mg",
                "MED8,Medicol 10mg,G7,medicolum,Tablet,28,90,10mg",
                "MED9,Medisan 2mg,G9,pharmacist to insert,Capsule,14,30,2mg" });
            try
            {
                using (fmUpdater form = openUpdater())
                {
                    MethodInfo tick = typeof(fmUpdater).GetMethod("timerDownloadMedicineFile_Tick", Flags);
                    tick.Invoke(form, new object[] { null, EventArgs.Empty });

                    // A tick whose import fails leaves the timer running for the next one.
                    typeof(fmUpdater).GetField("DBConnectionString", Flags).SetValue(form, "database=localhost:/nowhere/none.fdb;user=SYSDBA;password=masterkey");
                    Assert.Throws<TargetInvocationException>(() => tick.Invoke(form, new object[] { null, EventArgs.Empty }));
                    // The private timer is read back to check that it is still enabled after the
                    // failed tick.
                    Assert.True(((System.Windows.Forms.Timer)typeof(fmUpdater).GetField("timerDownloadMedicineFile", Flags).GetValue(form)).Enabled);
                }
            }
            finally
            {
                // The medicine file is removed even if an assertion fails.
                File.Delete(file);
            }

            // The first tick's import left each drug authorised. MED7 also has status FRED and
            // pack size 28, taken from the file.
            Assert.Equal("Medicol 5mg", scalar("select dname from drug where code = @code and authorised = 1 and status = 'FRED' and pack_size = 28", "MED7"));
            Assert.Equal("Medicol 10mg", scalar("select dname from drug where code = @code and authorised = 1", "MED8"));
            Assert.Equal(1, Convert.ToInt32(scalar("select pharmacist_insert from drug where code = @code and authorised = 1", "MED9")));
        }

        [Fact]
        public void AMedicineFileServerThatCannotBeReachedLeavesNoFileOpen()
        {
            // The server is localhost, where no file server is expected to answer.
            var config = new CybeLixConfig { MedicineFileNamePrefix = "unreached-", DownloadServerIP = "localhost", DownloadUserName = "nobody", DownloadPassword = "none" };
            string folder = Path.Combine(db.Folder, "data");
            Directory.CreateDirectory(folder);
            var download = new PPPUpdate.Models.DownloadMedicineFile();
            // doWork is private and is run directly with the config and the target folder.
            typeof(PPPUpdate.Models.DownloadMedicineFile).GetMethod("doWork", Flags).Invoke(download, new object[] { config, folder });
            // A failed download must leave no file of that name behind.
            Assert.False(File.Exists(string.Format("{0}\\{1}", folder, config.MedicineFileName)));

            // The next tick creates the file again.
            File.Create(string.Format("{0}\\{1}", folder, config.MedicineFileName)).Dispose();
            // An empty file with the right name does not count as downloaded.
            Assert.False(download.HasDownloaded(config, folder));
        }
    }
}
