/*
 * Appends text lines to a daily log file in a given folder, and opens the file lazily on the first
 * write. WriteLine(string) is the only write path: the format and exception overloads build a
 * string, pass it on and swallow any error. Every write flushes both the writer and the stream, so
 * each line reaches the file at once. The file is opened only when no writer is open, so the date
 * in the file name is fixed when the file is first opened.
 */
namespace Common
{
    using System;
    using System.IO;

    public class CustomLogger
    {
        private readonly string _appDataFolder;
        /// <summary>
        /// GetLogFileName fills {0} with the UTC date formatted as yyyy_MM_dd.
        /// </summary>
        private readonly string _logFileName = "migrationdb_{0}.txt";
        private System.IO.FileStream _logFileStream;
        private System.IO.StreamWriter _logFileWriter;
        private DateTime _startDate = DateTime.MinValue;
        private DateTime _lastLogDate = DateTime.MinValue;

        public CustomLogger(string appDataFolder)
        {
            this._appDataFolder = appDataFolder;
        }

        /// <summary>
        /// Creates the folder if needed, closes any earlier writer and stream, then opens the file
        /// in Append mode with FileShare.Read, so other processes can read it while it is being
        /// written. A date header line follows. On failure both handles are closed and set to null,
        /// so the next WriteLine tries to open the file again.
        /// </summary>
        private bool CreateLogFile(int maxFileSize)
        {
            try
            {
                System.IO.DirectoryInfo info = new System.IO.DirectoryInfo(this._appDataFolder);
                if (!info.Exists)
                {
                    info.Create();
                }
                if (this._logFileWriter != null)
                {
                    this._logFileWriter.Close();
                }
                if (this._logFileStream != null)
                {
                    this._logFileStream.Close();
                }
                System.IO.FileInfo info2 = new System.IO.FileInfo(this.GetLogFileName(info.FullName));
                this._logFileStream = new System.IO.FileStream(this.GetLogFileName(info.FullName), System.IO.FileMode.Append, System.IO.FileAccess.Write, System.IO.FileShare.Read);
                this._logFileWriter = new System.IO.StreamWriter(this._logFileStream);
                this.WriteDate(DateTime.Now);
                return true;
            }
            catch (Exception)
            {
                if (this._logFileWriter != null)
                {
                    this._logFileWriter.Close();
                    this._logFileWriter = null;
                }
                if (this._logFileStream != null)
                {
                    this._logFileStream.Close();
                    this._logFileStream = null;
                }
                return false;
            }
        }

        private string GetLogFileName(string path)
        {
            // The parts are joined with a backslash, which gives a Windows-style path of the form
            // folder\migrationdb_yyyy_MM_dd.txt.
            return string.Format("{0}\\{1}", path, string.Format(this._logFileName, DateTime.UtcNow.ToString("yyyy_MM_dd")));
        }

        private void WriteDate(DateTime now)
        {
            if (this._logFileWriter != null)
            {
                this._startDate = now;
                this._logFileWriter.WriteLine(string.Format("************ Logging date: {0}", this._startDate.ToLongDateString()));
                this._logFileWriter.Flush();
                this._logFileStream.Flush();
            }
        }

        public void WriteException(Exception e)
        {
            try
            {
                this.WriteLine(1, "{0}", "!!! Exception occurred !!!" + Environment.NewLine + e + Environment.NewLine);
            }
            catch (Exception)
            {
            }
        }

        public void WriteLine(int severity, string format, params object[] args)
        {
            try
            {
                // If the format and the arguments do not match, string.Format throws
                // FormatException. The exception is swallowed here, so a bad format string never
                // reaches the caller.
                this.WriteLine(string.Format(format, args));
            }
            catch (Exception)
            {
            }
        }

        public void WriteLine(string line)
        {
            // Because of short-circuit evaluation, CreateLogFile runs only when no writer is open.
            // If it fails, the line is dropped without notice.
            if ((this._logFileWriter != null) || this.CreateLogFile(1000000))
            {
                this._logFileWriter.WriteLine(line);
                this._logFileWriter.Flush();
                this._logFileStream.Flush();
            }
        }
    }
}
