/*
 * Brings the application's database schema up to date, either for a Firebird database or through
 * an external SqlDeploy tool for SQL Server. The constructor chooses the path. For Firebird it
 * only builds a connection from dbconfig.xml. Otherwise it tests the SQL Server connection, writes
 * migration.config from a template and runs SqlDeploy.exe, recording the outcome in
 * InitiateResult. Apply then runs the *.sql files under db\schema_log in sorted order against the
 * chosen connection, marking each one as applied or failed. Every path reads the connection string
 * from the same dbconfig.xml entry.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Xml;
using Common;
using NLog;
using System.Diagnostics;
using ICSharpCode.SharpZipLib.Zip;
using FirebirdSql.Data.FirebirdClient;

namespace NorviDor
{
    public class UpdateDB
    {
        /// <summary>
        /// The tool folder lies under the application startup directory. The template there is
        /// copied to migration.config, and that file name is then passed to SqlDeploy.exe.
        /// </summary>
        private const string MIGRATION_CONFIG_FILE = "migration.config";
        private const string MIGRATION_CONFIG_TEMPLATE_FILE = "migration-template.config";
        private const string DB_MIGRATION_TOOL_FOLDER = "db-migration-tool";
        private const string SQL_DEPLOY_EXE = "SqlDeploy.exe";

        //replacements for templated strings
        private const string CONNECTION_STRING_PLACEHOLDER = "[CONNECTION_STRING]";
        private const string DB_NAME_KEY = "Database";

        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Supplied by the caller and used only by Apply to find db\schema_log; the other methods
        /// use Application.StartupPath instead.
        /// </summary>
        string startUpPath;

        /// <summary>
        /// Apply prefers fbConn, which is assigned only in GetFBConnection, and falls back to
        /// sqlConn.
        /// </summary>
        FbConnection fbConn = null;
        SqlConnection sqlConn = null;
        bool useFirebird = false;
        
        public bool DeployResult { get; private set; }
        /// <summary>
        /// Set by the constructor. It is true after the Firebird setup, even when no connection
        /// string was found, or after SqlDeploy exits with 0. It is false when the SQL Server test,
        /// the config step or SqlDeploy fails.
        /// </summary>
        public bool InitiateResult { get; set; }
        public UpdateDB(UserSettings userSettings, string _startUpPath, bool _useFirebird)
        {
            startUpPath = _startUpPath;
            useFirebird = _useFirebird;
            if(useFirebird)
            {
                GetFBConnection();
                InitiateResult = true;
                return;
            }

            //if not firebird
            if(!TestSqlConnection())
            {
                // The dialog is shown from inside the constructor, so creating an instance can
                // wait on the user.
                MessageBox.Show("Unable to locate the database. Please check the database name and try it again",
                                "Warning",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                InitiateResult = false;

                return;
            }

            // SqlDeploy only runs once migration.config holds the connection string; without that
            // file the deploy step is skipped.
            if(updateConnectionStringForSqlDeploy())
            {
                //we're ready to start deploying using SqlDeploy
                if (runSqlDeploy()){
                    InitiateResult = true;
                    return;
                }

                InitiateResult = false;
                return;
            }

            InitiateResult = false;
        }

        /// <summary>
        /// Creates a migration.config file for SQL Deploy using a template  
        /// </summary>
        /// <returns>True if file already exists or created successfully, else False</returns>
        private bool updateConnectionStringForSqlDeploy()
        {
            bool mi = true;
            string connectionString = GetSQLConnectionString();

            string migrationTemplateFileFullPath = string.Format(@"{0}\{1}\{2}", Application.StartupPath, DB_MIGRATION_TOOL_FOLDER, MIGRATION_CONFIG_TEMPLATE_FILE);
            string migrationFileFullPath = string.Format(@"{0}\{1}\{2}", Application.StartupPath, DB_MIGRATION_TOOL_FOLDER, MIGRATION_CONFIG_FILE);

            //check if the template file exists
            if (File.Exists(migrationTemplateFileFullPath))
            {
                //if migration config exists delete it
                if (File.Exists(migrationFileFullPath))
                {
                    File.Delete(migrationFileFullPath);
                }

                //make a copy of the migration template
                File.Copy(migrationTemplateFileFullPath, migrationFileFullPath);
            }

            // With no template but an older migration.config present, that file is reused; if its
            // placeholder was already filled, Replace changes nothing. False is returned only when
            // neither file exists.
            if (File.Exists(migrationFileFullPath))
            {
                string migrationFileContent = File.ReadAllText(migrationFileFullPath);
                migrationFileContent = migrationFileContent.Replace(CONNECTION_STRING_PLACEHOLDER, connectionString);
                
                File.WriteAllText(migrationFileFullPath, migrationFileContent);
            }
            else
            {
                mi = false;
            }

            return mi;
        }

        private bool runSqlDeploy()
        {
            string startupPath = Application.StartupPath;
            Process process = new Process();

            //configure the run process
            process.StartInfo.FileName = string.Format(@"{0}\{1}\{2}", startupPath, DB_MIGRATION_TOOL_FOLDER, SQL_DEPLOY_EXE);
            // The tool receives only the bare file name migration.config as its argument, so the
            // working directory has to be the tool folder.
            process.StartInfo.WorkingDirectory = string.Format(@"{0}\{1}", startupPath, DB_MIGRATION_TOOL_FOLDER);
            process.StartInfo.Arguments = MIGRATION_CONFIG_FILE;

            process.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            process.StartInfo.CreateNoWindow = true;

            // Shell execution must be off for CreateNoWindow to take effect.
            process.StartInfo.UseShellExecute = false;
            process.Start();

            //wait until it's done
            do
            {
            } while (!process.HasExited);
            
            // The loop above polls HasExited until the tool ends, blocking the calling thread.
            // ExitCode can only be read after exit, and 0 counts as success.
            return (process.ExitCode == 0);
        }

        /// <summary>
        /// Takes the first add element keyed connection.connection_string in dbconfig.xml and
        /// replaces [CURDIR] with the startup directory and [MULTIUSER] with 0. The connection is
        /// created but not opened. If no entry is found, fbConn stays null and Apply later returns
        /// 0. File or XML errors are not caught here and leave the constructor.
        /// </summary>
        private void GetFBConnection()
        {
            string conn = null;
            string dbxml = String.Format("{0}\\dbconfig.xml", Application.StartupPath);
            string xml = System.IO.File.ReadAllText(dbxml);
            XmlDocument myXmlDoc = new XmlDocument();
            myXmlDoc.LoadXml(xml);
            XmlNodeList nodes = myXmlDoc.DocumentElement.SelectNodes("//activerecord/config/add");
            foreach (XmlNode node in nodes)
            {
                String key = node.Attributes["key"].Value;
                String value = node.Attributes["value"].Value;
                if (key == "connection.connection_string")
                {
                    value = value.Replace("[CURDIR]", Application.StartupPath);
                    value = value.Replace("[MULTIUSER]", "0");
                    conn = value;
                    break;
                }
            }
            if (!String.IsNullOrWhiteSpace(conn))
            {
                fbConn = new FbConnection(conn);
            }
        }

        /// <summary>
        /// Performs the same lookup as GetFBConnection, then opens a SqlConnection to prove the
        /// database is reachable; the using block closes it again. Any exception, from a missing
        /// dbconfig.xml to a failed login, is logged and yields false.
        /// </summary>
        private Boolean TestSqlConnection()
        {
            try
            {
                string conn = null;
                string dbxml = String.Format("{0}\\dbconfig.xml", Application.StartupPath);
                string xml = System.IO.File.ReadAllText(dbxml);
                XmlDocument myXmlDoc = new XmlDocument();
                myXmlDoc.LoadXml(xml);
                XmlNodeList nodes = myXmlDoc.DocumentElement.SelectNodes("//activerecord/config/add");
                foreach (XmlNode node in nodes)
                {
                    String key = node.Attributes["key"].Value;
                    String value = node.Attributes["value"].Value;
                    if (key == "connection.connection_string")
                    {
                        value = value.Replace("[CURDIR]", Application.StartupPath);
                        value = value.Replace("[MULTIUSER]", "0");
                        conn = value;
                        break;
                    }
                }

                using (SqlConnection connection = new SqlConnection(conn))
                {
                    connection.Open();
                    return true;
                }
            }
            catch (Exception exc)
            {
                logger.Error(exc.Message);
                return false;
            }

        }

        /// <summary>
        /// Returns an empty string when dbconfig.xml has no connection.connection_string entry. A
        /// missing file or malformed XML throws to the caller.
        /// </summary>
        public static string GetFBConnectionString()
        {
            string rv = "";

            string dbxml = String.Format("{0}\\dbconfig.xml", Application.StartupPath);
            string xml = System.IO.File.ReadAllText(dbxml);
            XmlDocument myXmlDoc = new XmlDocument();
            myXmlDoc.LoadXml(xml);
            XmlNodeList nodes = myXmlDoc.DocumentElement.SelectNodes("//activerecord/config/add");
            foreach (XmlNode node in nodes)
            {
                String key = node.Attributes["key"].Value;
                String value = node.Attributes["value"].Value;
                if (key == "connection.connection_string")
                {
                    value = value.Replace("[CURDIR]", Application.StartupPath);
                    value = value.Replace("[MULTIUSER]", "0");
                    rv = value;
                    break;
                }
            }
            return rv;
        }

        /// <summary>
        /// The same string as the Firebird variant, with [CURDIR] and [MULTIUSER] substituted, so
        /// migration.config gets the same string the connection test used.
        /// </summary>
        public static string GetSQLConnectionString()
        {
            return GetFBConnectionString();
        }

        /// <summary>
        /// Uses fbConn when set, otherwise sqlConn, and returns 0 without running anything when
        /// neither exists. Opening the connection and listing db\schema_log happen outside the try,
        /// so failures there throw to the caller.
        /// </summary>
        public int Apply()
        {
            System.Data.Common.DbConnection conn = null;
            if (fbConn != null)
            {
                conn = fbConn;
            }
            else if (sqlConn != null)
            {
                conn = sqlConn;
            }
            else
            {
                return 0;
            }
            conn.Open();
            int n = 0;
            string path = string.Empty;
            path = string.Format(@"{0}\db\schema_log", startUpPath);
            
            string[] files = Directory.GetFiles(path, "*.sql");
            try
            {
                // An exception while sorting or running scripts is only logged. n then stays 0,
                // even if some scripts had already been applied.
                Utils.SortIt(ref files);
                n = ExecuteScript(files, conn);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
            return n;
        }

        /// <summary>
        /// Runs the SQL scripts against the local database
        /// </summary>
        private int ExecuteScript(string[] files, System.Data.Common.DbConnection conn)
        {
            int rv = 0;
            foreach (string file in files)
            {
                // A file that FB_DBUtils reports as already applied is deleted instead of being
                // run again.
                if (FB_DBUtils.Applied(file, conn))
                {
                    System.IO.File.Delete(file);
                    continue;
                }
                string script = System.IO.File.ReadAllText(file);
                string res = FB_DBUtils.ExecuteStatement(script, conn);
                // An empty result from ExecuteStatement means success; any other text is taken as
                // the error message.
                if (res == "")
                {
                    rv++;
                    // For example, 012.sql becomes 012.applied. An existing file with that name is
                    // deleted first, because File.Move throws when the target exists. The applied
                    // record still uses the .sql path.
                    string newFile = Path.ChangeExtension(file, ".applied");
                    System.IO.File.Delete(newFile);
                    System.IO.File.Move(file, newFile);
                    FB_DBUtils.AddApplied(file, conn);
                }
                else
                {
                    // The failed script and the error text are written to a .error file beside it,
                    // and the .sql file stays in place.
                    string errFile = Path.ChangeExtension(file, ".error");
                    System.IO.File.WriteAllText(errFile, String.Format("{0}\n{1}", script, res));
                    FB_DBUtils.AddFailed(file, res, conn);
                }

            }
            // Counts only the scripts that ran successfully in this call, not those skipped or
            // failed.
            return rv;
        }
    }
}
