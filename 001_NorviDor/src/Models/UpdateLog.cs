/*
 * Tracks whether an update file has already been applied, by looking it up in an UpdateLog table
 * of a SQLite database. A file is identified by its name plus its creation time. isNewUpdate
 * checks for that pair, and MarkUpdated records it along with the current time. After a successful
 * MarkUpdated, the same file no longer counts as new.
 */
using System;
using System.IO;
using System.Data;
using System.Data.SQLite;
using NLog;

namespace NorviDor.Models
{
    public class UpdateLog
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        FileInfo fi;
        string dataPath;
        string dbName;
        /// <summary>
        /// Only stores the values; neither the file nor the database is touched until isNewUpdate
        /// or MarkUpdated runs. Both build their connection string as dataPath\dbName.
        /// </summary>
        public UpdateLog(string fname, string _dataPath, string _dbName)
        {
            fi = new FileInfo(fname);
            dataPath = _dataPath;
            dbName = _dbName;
        }

        public FileInfo Information
        {
            get { return fi; }
        }

        /// <summary>
        /// Returns false when a matching row exists. When the query fails the file counts as new,
        /// so a missing database or table does not hide an update.
        /// </summary>
        public bool isNewUpdate
        {
            get
            {
                bool r = false;
                try
                {
                    string cstring = String.Format("Data Source={0}\\{1}", dataPath, dbName);
                    SQLiteConnection conn = new SQLiteConnection(cstring);
                    conn.Open();
                    // Name and creation time must both match, so a file with the same name but a
                    // new creation time, such as a fresh copy, is reported as new.
                    string q = "select count(*) from UpdateLog where FileName = @p1 and FileTimestamp = @p2 ";
                    SQLiteCommand cmd = conn.CreateCommand();
                    cmd.CommandText = q;
                    cmd.Parameters.Add(new SQLiteParameter("@p1", DbType.String));
                    cmd.Parameters.Add(new SQLiteParameter("@p2", DbType.DateTime));
                    cmd.Parameters[0].Value = fi.Name;
                    cmd.Parameters[1].Value = fi.CreationTime;

                    SQLiteDataReader r1 = cmd.ExecuteReader();
                    if (r1.Read())
                    {
                        // count(*) yields a single row; a count of 0 means no matching record, so
                        // the file is new.
                        r = (r1.GetInt32(0) == 0);
                    }
                    r1.Close();r1.Dispose();
                    cmd.Dispose();
                    conn.Close();
                    conn.Dispose();
                }
                catch (Exception exc)
                {
                    logger.Error(exc.Message);
                    r = true;
                }
                

                return r;
            }
        }

        /// <summary>
        /// Inserts the file's name and creation time, with the current time as tsUpdated. A failure
        /// is only logged, so the same file still counts as new on the next check.
        /// </summary>
        internal void MarkUpdated()
        {
            try
            {
                string cstring = String.Format("Data Source={0}\\{1}", dataPath, dbName);
                SQLiteConnection conn = new SQLiteConnection(cstring);
                conn.Open();
                string q = "insert into UpdateLog (FileName, FileTimestamp, tsUpdated) values (@p1, @p2, @p3)";
                SQLiteCommand cmd = conn.CreateCommand();
                cmd.CommandText = q;
                cmd.Parameters.Add(new SQLiteParameter("@p1", DbType.String));
                cmd.Parameters.Add(new SQLiteParameter("@p2", DbType.DateTime));
                cmd.Parameters.Add(new SQLiteParameter("@p3", DbType.DateTime));
                cmd.Parameters[0].Value = fi.Name;
                cmd.Parameters[1].Value = fi.CreationTime;
                cmd.Parameters[2].Value = DateTime.Now;
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                conn.Dispose();
            }
            catch (Exception exc)
            {
                logger.Error(exc.Message);
            }
        }
    }
}
