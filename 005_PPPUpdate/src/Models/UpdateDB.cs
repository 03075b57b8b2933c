/*
 * Brings the database schema up to date in one of two ways. For SQL Server it writes the
 * connection string into migration.config in the db-migration-tool folder and launches
 * SqlDeploy.exe there with that file as its argument. For Firebird, Apply runs each *.sql file
 * from db\schema_log under the start-up path over the connection built from dbconfig.xml. It skips
 * scripts FB_DBUtils reports as applied, and either renames each run file to .applied or writes a
 * .error file beside it. The static readers return the same dbconfig.xml value without building a
 * connection.
 */
using FirebirdSql.Data.FirebirdClient;
using System;
using Common;
using System.IO;
using System.Xml;
using NLog;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Diagnostics;

namespace PPPUpdate.Models
{
    /// <summary>
    /// Picks a database path in the constructor. With Firebird it only prepares a connection for
    /// Apply. Otherwise it starts SqlDeploy right away and leaves both connections unset, so a
    /// later Apply call applies nothing and returns 0.
    /// </summary>
    public class UpdateDB
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Root for db\schema_log in Apply. The config, tool and dbconfig.xml paths use
        /// Application.StartupPath instead, so the two can differ.
        /// </summary>
        private string startUpPath;
        private FbConnection fbConn;
        private SqlConnection sqlConn;

		private const String MIGRATION_CONFIG_FILE = "migration.config";
		private const String MIGRATION_CONFIG_TEMPLATE_FILE = "migration-template.config";
		private const String DB_MIGRATION_TOOL_FOLDER = "db-migration-tool";
		private const String SQL_DEPLOY_EXE =  "SqlDeploy.exe";
		private const String CONNECTION_STRING_PLACEHOLDER = "[CONNECTION_STRING]";
        private bool useFirebird;

        public UpdateDB(NorviDor.UserSettings userSettings , String _startUpPath, bool _useFirebird, String SqlConnectionString = "")
        {
			startUpPath = _startUpPath;
            useFirebird = _useFirebird;
			if(useFirebird)
            {
            	GetFBConnection();
            }
            else
            {
                // SqlDeploy is launched only when a migration.config exists after the template
                // copy and placeholder replacement.
                bool IsUpdateConnectionStringSuccessfull = updateConnectionStringForSqlDeploy(SqlConnectionString);
                if (IsUpdateConnectionStringSuccessfull) 
                {
					runSqlDeploy();
				}

			}

        }

		/// <summary>
		/// Rebuilds migration.config from the template on every run, so a fresh [CONNECTION_STRING]
		/// placeholder is there to replace. If only migration.config exists, the replace runs on
		/// its current text, and after an earlier replacement that text no longer holds the
		/// placeholder, so the file is rewritten unchanged. Returns false only when
		/// migration.config is absent.
		/// </summary>
		private bool updateConnectionStringForSqlDeploy(String SqlConnectionString)
		{
			bool IsUpdateConnectionStringSuccessfull = true;

            String ConnectionString = SqlConnectionString;
            // An empty argument falls back to the dbconfig.xml value as stored, with no [CURDIR]
            // or [MULTIUSER] substitution.
            if (String.IsNullOrEmpty(SqlConnectionString))
            {
                ConnectionString = GetSQLConnectionString();
            }

			var applicationFolder = Application.StartupPath;
			
			String MigrationTemplateFileFullLocation = String.Format("{0}\\{1}\\{2}", Application.StartupPath, DB_MIGRATION_TOOL_FOLDER, MIGRATION_CONFIG_TEMPLATE_FILE);
			String MigrationConfigFileFullLocation = String.Format("{0}\\{1}\\{2}", Application.StartupPath, DB_MIGRATION_TOOL_FOLDER, MIGRATION_CONFIG_FILE);

			if (File.Exists(MigrationTemplateFileFullLocation))
			{
				if (File.Exists(MigrationConfigFileFullLocation))
				{
					// File.Copy without overwrite throws when the target exists, so the old file
					// is removed first.
					File.Delete(MigrationConfigFileFullLocation);
				}

				File.Copy(MigrationTemplateFileFullLocation, MigrationConfigFileFullLocation);
			}

			if (File.Exists(MigrationConfigFileFullLocation))
			{
				String TextReplaced = File.ReadAllText(MigrationConfigFileFullLocation);
				TextReplaced = TextReplaced.Replace(CONNECTION_STRING_PLACEHOLDER, ConnectionString);

				File.WriteAllText(MigrationConfigFileFullLocation, TextReplaced);
			}
			else
			{
				IsUpdateConnectionStringSuccessfull = false;
			}

			return IsUpdateConnectionStringSuccessfull;
		}

		/// <summary>
		/// Starts the tool hidden with migration.config as its only argument. The working directory
		/// is the tool folder, so that relative name resolves there. Start returns at once: nothing
		/// waits for the tool or reads its exit code.
		/// </summary>
		private void runSqlDeploy()
		{
			var applicationFolder = Application.StartupPath;
			Process myProcess = new Process();

            myProcess.StartInfo.FileName = String.Format("{0}\\{1}\\{2}", applicationFolder, DB_MIGRATION_TOOL_FOLDER, SQL_DEPLOY_EXE);
            myProcess.StartInfo.WorkingDirectory = String.Format("{0}\\{1}", applicationFolder,  DB_MIGRATION_TOOL_FOLDER);
            myProcess.StartInfo.Arguments = MIGRATION_CONFIG_FILE;

            myProcess.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
            myProcess.StartInfo.CreateNoWindow = true;
            myProcess.Start();
        }
        
        /// <summary>
        /// Takes the first add element under activerecord/config whose key is
        /// connection.connection_string, then replaces [CURDIR] with the start-up folder and
        /// [MULTIUSER] with 0. If nothing matches or the value is blank, fbConn stays null and
        /// Apply returns 0. A missing dbconfig.xml throws out of the constructor.
        /// </summary>
        private void GetFBConnection()
        {
            string connstr = null;
            
            string pathdbconfigxml = String.Format ("{0}\\dbconfig.xml", Application.StartupPath);
            string xmlText = File.ReadAllText(pathdbconfigxml);

            XmlDocument doc = new XmlDocument();
            // A null resolver keeps the parser from fetching external DTDs or entities referenced
            // by the file.
            doc.XmlResolver = null;
            doc.LoadXml(xmlText);

            XmlNodeList activeRecordList = doc.DocumentElement.SelectNodes("//activerecord/config/add");
            foreach (XmlNode n in activeRecordList)
            {
                string attr = n.Attributes["key"].Value;
                string val = n.Attributes["value"].Value;

                if (attr == "connection.connection_string")
                {
                    val = val.Replace("[CURDIR]", Application.StartupPath);
                    val = val.Replace("[MULTIUSER]", "0");
                    connstr = val;
                    break;
                }
            }

            if(!String.IsNullOrWhiteSpace(connstr))
            {
                fbConn = new FbConnection(connstr);
            }


        }


        /// <summary>
        /// Same lookup and substitutions as GetFBConnection, but returns the string, or "" when no
        /// key matches.
        /// </summary>
        public static String GetFBConnectionString()
        {
            String connstr = "";

            string pathdbconfigxml = String.Format("{0}\\dbconfig.xml", Application.StartupPath);
            string xmlText = File.ReadAllText(pathdbconfigxml);

            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xmlText);

            XmlNodeList activeRecordList = doc.DocumentElement.SelectNodes("//activerecord/config/add");
            foreach (XmlNode n in activeRecordList)
            {
                string attr = n.Attributes["key"].Value;
                string val = n.Attributes["value"].Value;

                if (attr == "connection.connection_string")
                {
                    val = val.Replace("[CURDIR]", Application.StartupPath);
                    val = val.Replace("[MULTIUSER]", "0");
                    connstr = val;
                    break;
                }
            }

            return connstr;
        }

        /// <summary>
        /// Same lookup without the [CURDIR] and [MULTIUSER] replacements, so the value comes back
        /// exactly as stored, or "" when no key matches.
        /// </summary>
        public static String GetSQLConnectionString() 
        {
            String connstr = "";

			string pathdbconfigxml = String.Format("{0}\\dbconfig.xml", Application.StartupPath);
			string xmlText = File.ReadAllText(pathdbconfigxml);

			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.LoadXml(xmlText);

			XmlNodeList activeRecordList = doc.DocumentElement.SelectNodes("//activerecord/config/add");
			foreach (XmlNode n in activeRecordList)
			{
				string attr = n.Attributes["key"].Value;
				string val = n.Attributes["value"].Value;

				if (attr == "connection.connection_string")
				{
					connstr = val;
					break;
				}
			}
			return connstr;
		}
	
        /// <summary>
        /// Opens the Firebird connection and returns how many scripts succeeded in this call.
        /// Directory.GetFiles sits outside the try, so a missing db\schema_log folder throws to the
        /// caller. A logged error during sorting or execution returns 0, even if some scripts had
        /// already run.
        /// </summary>
        public int Apply()
        {
			System.Data.Common.DbConnection conn = null;
            if(fbConn != null)
            {
                conn = fbConn;
            }
            else if (sqlConn != null)
            {
                conn = sqlConn;
            }
            else
            {
                // Neither connection is set after the SQL Server constructor path.
                return 0;
            }
            conn.Open();

            int result = 0;
            string path = string.Empty;

            path = string.Format("{0}\\db\\schema_log", startUpPath);
            string[] items = Directory.GetFiles(path, "*.sql");
            try
            {
                NorviDor.Utils.SortIt(ref items);
                result = ExecuteScript(items, conn);
            }
            catch(Exception ex)
            {
                logger.Error(ex.Message);
            }

            return result;
        }
                
        /// <summary>
        /// A file already recorded as applied is deleted without running. On success the count goes
        /// up, 001.sql is renamed to 001.applied and the run is recorded. On failure, 001.error is
        /// written holding the statement, a newline and the error text, the failure is recorded,
        /// and 001.sql stays in place for later runs.
        /// </summary>
        private int ExecuteScript(string[] files, System.Data.Common.DbConnection conn)
        {
            int result = 0;

            foreach(string file in files)
            {
                if(FB_DBUtils.Applied(file, conn))
                {
                    System.IO.File.Delete(file);
                    continue;
                }

                string stmt = System.IO.File.ReadAllText(file);
                string err = FB_DBUtils.ExecuteStatement(stmt, conn);
                // ExecuteStatement signals success by returning an empty string, not by the
                // absence of an exception.
                if(err == "")
                {
                    result++;

                    //remove .sql
                    string file2 = Path.ChangeExtension(file, ".applied");
                    
                    // File.Move throws when the target exists, so a leftover .applied with the
                    // same name is deleted first; File.Delete does nothing when the file is
                    // absent.
                    System.IO.File.Delete(file2);
                    System.IO.File.Move(file, file2);

                    FB_DBUtils.AddApplied(file, conn);
                }
                else
			    {
                    string file2 = Path.ChangeExtension(file, ".error");
                    System.IO.File.WriteAllText(file2,  string.Format("{0}\n{1}", stmt, err));
                    FB_DBUtils.AddFailed(file, err, conn);
                }
            }

            return result;
        }

    }

}
