/*
 * Holds the agent's configuration: an export folder, login details for Minfos, a main SQL Server
 * and the Lots and Z systems, plus two import limits. DispensingSystem is a plain string, and the
 * three IsIntegratedWith flags compare it against the static constants at the end of the class.
 * Save serialises the whole object to indented JSON, encrypts that text with AESEncryptHelper and
 * writes it to torlarix.agent.json in the given folder. Any exception there is logged and turned
 * into a false return instead of being thrown.
 */
using Common;
using Newtonsoft.Json;
using NLog;
using System;
using System.IO;

namespace Agent.Models
{
    public class AgentSettings
    {

        public string DataExportFolder { get; set; }

        public string MinfosServerURL { get; set; }
        public string MinfosUserName { get; set; }
        public string MinfosPassword { get; set; }

        public string SQLServerURL { get; set; }
        public string SQLDatabase { get; set; }
        public bool TrustedConnection { get; set; }
        public string SQLUserName { get; set; }
        public string SQLPassword { get; set; }


        /// <summary>
        /// These values stay in place unless a setter overwrites them: 60 for the scripts day limit
        /// and 5 for the import interval.
        /// </summary>
        private int _importScriptsDaysLimit = 60;
        private int _importInterval = 5;
        public int ImportInterval
        {
            get
            {
                return _importInterval;
            }
            set
            {
                _importInterval = value;
            }
        }

        public int ImportScriptsDaysLimit
        {
            get
            {
                return _importScriptsDaysLimit;
            }
            set
            {
                _importScriptsDaysLimit = value;
            }
        }

        public bool LotsUseMSAccess { get; set; }
        public bool LotsUseSQLServer { get; set; }
        public string LotsMSAccessFileLocation { get; set; }
        public string LotsSQLServer { get; set; }
        public string LotsDatabaseName { get; set; }
        public bool LotsTrustedConnection { get; set; }
        public string LotsSQLUserName { get; set; }
        public string LotsSQLPassword { get; set; }

        public string ZSQLServer { get; set; }
        public string ZDatabaseName { get; set; }
        public bool ZTrustedConnection { get; set; }
        public string ZSQLUserName { get; set; }
        public string ZSQLPassword { get; set; }
        
        public string DispensingSystem { get; set; }
        /// <summary>
        /// Equals is an exact, case-sensitive match, so "Minfos" gives false. With the
        /// constructor's empty string, all three flags are false, and a null DispensingSystem makes
        /// these getters throw.
        /// </summary>
        public bool IsIntegratedWithMinfos {
            get {
                return this.DispensingSystem.Equals(AgentSettings.MINFOS);
            }
        }
        public bool IsIntegratedWithLots {
            get
            {
                return this.DispensingSystem.Equals(AgentSettings.LOTS);
            }
        }

        public bool IsIntegratedWithZ {
            get
            {
                return this.DispensingSystem.Equals(AgentSettings.Z_DISPENSING);
            }
        }

        /// <summary>
        /// By default Lots is read from SQL Server, not Access, and no dispensing system is
        /// selected.
        /// </summary>
        public AgentSettings()
        {
            this.LotsUseMSAccess = false;
            this.LotsUseSQLServer = true;
            this.DispensingSystem = "";
        }

        private static Logger logger = LogManager.GetCurrentClassLogger();
        
        /// <summary>
        /// Returns true only once the file is written. The folder is joined with a backslash, so
        /// "C:\data" gives "C:\data\torlarix.agent.json".
        /// </summary>
        public bool Save(String wdir)
        {
            bool r = false;
            try
            {
                // Encryption happens after serialising, so the file holds ciphertext rather than
                // readable JSON, and reading it back needs the matching decryption first.
                String raw = JsonConvert.SerializeObject(this, Formatting.Indented);
                raw = AESEncryptHelper.EncryptString(raw);
                String path = String.Format("{0}\\torlarix.agent.json", wdir);
                File.WriteAllText(path, raw);
                r = true;
            }
            catch (Exception ex)
            {
                // Only the message is logged, not the stack trace; the caller sees just the false
                // result.
                logger.Error(ex.Message);
            }

            return r;
        }

        public static String MINFOS = "minfos";
        public static String LOTS = "lots";
        public static String Z_DISPENSING = "z";
    }
}
