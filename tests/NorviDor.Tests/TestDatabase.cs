using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace NorviDor.Tests
{
    /// <summary>
    /// A fresh embedded Firebird database in a temp folder, its schema applied by the program's own
    /// UpdateDB, and ActiveRecord started on it by Utils.InitDatabase. The program reads dbconfig.xml
    /// from Application.StartupPath, which under the test host is the host's own folder, so the config
    /// is written there for the time of the test class, and the run folder's data folders are copied
    /// there beside it. Use it as IClassFixture&lt;TestDatabase&gt;.
    /// </summary>
    public class TestDatabase : IDisposable
    {
        public string Folder { get; }
        public UserSettings Settings { get; }
        private readonly string config = Path.Combine(Application.StartupPath, "dbconfig.xml");

        public TestDatabase()
        {
            string output = AppDomain.CurrentDomain.BaseDirectory;
            Folder = Path.Combine(Path.GetTempPath(), "norvidor-" + Guid.NewGuid().ToString("N"));
            string schema = Path.Combine(Folder, "db", "schema_log");
            Directory.CreateDirectory(schema);
            foreach (string f in Directory.GetFiles(Path.Combine(output, "db", "schema_log"), "*.sql"))
            {
                File.Copy(f, Path.Combine(schema, Path.GetFileName(f)));
            }
            string fdb = Path.Combine(Folder, "db", "ppp.fdb");
            var isql = Process.Start(new ProcessStartInfo("isql-fb", "-q") { RedirectStandardInput = true, UseShellExecute = false });
            isql.StandardInput.WriteLine("CREATE DATABASE '" + fdb + "' USER 'SYSDBA' PASSWORD 'masterkey' DEFAULT CHARACTER SET UTF8;");
            isql.StandardInput.Close();
            isql.WaitForExit();

            foreach (string dataFolder in new[] { "Permission", "layouts" })
            {
                string target = Path.Combine(Application.StartupPath, dataFolder);
                Directory.CreateDirectory(target);
                foreach (string f in Directory.GetFiles(Path.Combine(output, dataFolder)))
                {
                    File.Copy(f, Path.Combine(target, Path.GetFileName(f)), true);
                }
            }
            File.Copy(Path.Combine(output, "ppp_updatelog.sqlite"), Path.Combine(Application.StartupPath, "ppp_updatelog.sqlite"), true);
            // The config is written as the setup wizard writes it: the template, filled in by UpdateDbConfig.
            File.Copy(Path.Combine(output, "dbconfig-template.xml"), Path.Combine(Application.StartupPath, "dbconfig-template.xml"), true);
            File.Delete(config);
            Utils.UpdateDbConfig(new Common.Database { DatabaseType = "Firebird", Server = "localhost", Port = "3050", DatabasePath = Path.Combine(Folder, "db"), DatabaseName = "ppp.fdb", UserName = "SYSDBA", Password = "masterkey" });
            Settings = new UserSettings(Folder);
            Assert.Equal(Directory.GetFiles(schema, "*.sql").Length, new UpdateDB(Settings, Folder, true).Apply());
            Assert.True(Utils.InitDatabase(true));
        }

        /// <summary>The text of a PDF file, by pdftotext.</summary>
        public static string PdfText(string pdf)
        {
            var p = Process.Start(new ProcessStartInfo("pdftotext", "\"" + pdf + "\" -") { RedirectStandardOutput = true, UseShellExecute = false });
            string text = p.StandardOutput.ReadToEnd();
            p.WaitForExit();
            return text;
        }

        public void Dispose()
        {
            File.Delete(config);
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }
}
