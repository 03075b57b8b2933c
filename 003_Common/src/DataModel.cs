/*
 * Serializable data holders. Database describes one connection target, DataCell holds one typed
 * column value, and CybeLixConfig holds the download, upload and feature options. The
 * CybeLixConfig constructor seeds a random download minute and sets the default values.
 */
namespace Common
{
    using System;
    using System.Data.Common;

    [Serializable]
    public class Database
    {
        public string DatabasePath { get; set; }

        public string DatabaseType { get; set; }

        public string DatabaseName { get; set; }

        public string Password { get; set; }

        public string Port { get; set; }

        public string Server { get; set; }

        public bool TrustConnect { get; set; }

        public string UserName { get; set; }
    }

    public class DataCell
    {
        public string ColumnDataType { get; set; }

        public object ColumnDataValue { get; set; }

        public string ColumnName { get; set; }
    }

    [Serializable]
    public class CybeLixConfig
    {
        public CybeLixConfig()
        {
            // The seed is the current millisecond (0 to 999). Next(0, 59) excludes 59, so the
            // stored download time is minute 0 to 58 past midnight of 1 January 1900.
            // IsDueToDownloadMedicineFile reads only its hour and minute.
            Random random = new Random(DateTime.Now.Millisecond);
            this.TimeToDownloadMedicinefile = new DateTime(1900, 1, 1, 0, random.Next(0, 59), 0);
            this.HideCeasedMedication = true;
            this.AccessPin = "00000000";
        }

        public bool IsDueToDownloadMedicineFile(DateTime today)
        {
            // Compares times of day as HHMM integers. For example, 09:05 becomes 905 and a stored
            // 00:37 becomes 37, so the result is true from the stored time until midnight. The
            // date part of today is ignored.
            return (((today.Hour * 100) + today.Minute) >= ((this.TimeToDownloadMedicinefile.Hour * 100) + this.TimeToDownloadMedicinefile.Minute));
        }

        public string AccessPin { get; set; }

        public int DownloadServerPort { get; set; }

        public string DownloadUserName { get; set; }

        public bool HideCeasedMedication { get; set; }

        public string MedicineFileName
        {
            get
            {
                // The name is rebuilt from local time on every read, so it changes after midnight.
                // For example, the prefix "med" gives "med", then yyyy-MM-dd, then ".txt".
                return string.Format("{0}{1}.txt", this.MedicineFileNamePrefix, DateTime.Now.ToString("yyyy-MM-dd"));
            }
        }

        public string MedicineFileNamePrefix { get; set; }

        public string DownloadPassword { get; set; }

        public string DownloadServerIP { get; set; }

        public string PathForDORPTS { get; set; }

        public string PathToFREDProgram { get; set; }

        public bool RequireCommentWhenChangeMedication { get; set; }

        public bool SaveSachetOrderLocally { get; set; }

        public DateTime TimeToDownloadMedicinefile { get; set; }

        public bool TurnOnAutomaticScriptImport { get; set; }

        public bool TurnOnBulkSubstitution { get; set; }

        public bool TurnOnQuickDispense { get; set; }

        public string UploadOutOfCyclePath { get; set; }

        public string UploadPassword { get; set; }

        public string UploadRegularPath { get; set; }

        public string UploadServerIP { get; set; }

        public int UploadServerPort { get; set; }

        public string UploadUserName { get; set; }

        public int WaitFREDInSeconds { get; set; }
    }
}
