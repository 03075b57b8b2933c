/*
 * Holds an import date range with the agent settings, and builds OLE DB connection strings for SQL
 * Server and a Visual FoxPro data folder. Each string is rebuilt on every read from the current
 * Config, so Config must be set first.
 */
using System;

namespace Agent.Models
{
    public class ImportParameter
    {
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
        public AgentSettings Config { get; set; }

        public ImportParameter(AgentSettings config)
        {
            Config = config;
        }

        public string SQLConnectionString
        {
            get
            {
                string strConn = string.Empty;
                // A trusted connection uses Windows authentication (SSPI); otherwise the settings'
                // user name and password go into the string.
                if (Config.TrustedConnection)
                {
                    strConn =
                        string.Format(
                            "Provider=SQLOLEDB;Data Source={0};Initial Catalog={1};Integrated Security=SSPI;",
                            Config.SQLServerURL, Config.SQLDatabase);
                }
                else
                {
                    strConn =
                        string.Format(
                            "Provider=SQLOLEDB;Data Source={0};Initial Catalog={1};User ID={2};Password={3};Trusted_Connection=False",
                            Config.SQLServerURL, Config.SQLDatabase, Config.SQLUserName, Config.SQLPassword);
                }
                return strConn;
            }
        }

        public string VFPConnectionString
        {
            get
            {
                // The export folder itself is the data source.
                string strConn = string.Format("Provider=vfpoledb;Data Source={0};Collating Sequence=machine;",
                    Config.DataExportFolder);
                return strConn;
            }
        }
    }
}
