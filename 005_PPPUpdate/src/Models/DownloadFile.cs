/*
 * Represents one entry of the update list and fetches it. The constructor splits a comma-separated
 * line into file name, description and an optional timestamp. Download fetches the named file from
 * the configured URL into the download subfolder of the working directory. If the file is a zip,
 * it checks the entries and unpacks them, then records the original line in the download log.
 * DownloadList compares that log with the list to decide what still needs fetching.
 */
using PPPUpdate.Properties;
using System;
using System.IO;
using System.Net;
using System.Text;

namespace PPPUpdate.Models
{
    public class DownloadFile
    {
        public String FileName { get; set; }
        public String Description { get; set; }
        public String Timestamp { get; set; }
        public Exception Exception { get; set; }
        private String originalLine { get; set; }
        public bool IsValid { get; set; }
        public DownloadFile(String line)
        {
            originalLine = line;
            Timestamp = "";
            // Example: "a.zip,Patch" gives FileName "a.zip", Description "Patch" and Timestamp "".
            // A third field fills Timestamp, and any further fields are dropped. A line with no
            // comma is marked invalid and keeps the whole line as both name and description. A
            // description that itself contains a comma is cut at that comma.
            var p = line.Split(',');
            if (p.Length>1)
            {
                FileName = p[0];
                Description = p[1];
                if (p.Length > 2)
                {
                    Timestamp = p[2];
                }
                IsValid = true;
            }
            else
            {
                IsValid = false;
                FileName = line;
                Description = line;
            }
        }
        public bool Download(string wdir)
        {
            var rtn = false;
            try
            {
                var downloadFile = String.Format("{0}\\{1}", Settings.Default.DownloadURL, FileName);
                // The download subfolder must already exist, because the web client writes
                // straight to this path.
                var localFile = String.Format("{0}\\download\\{1}", wdir, FileName);

                using (WebClient webClient = new WebClient())
                {
                    webClient.DownloadFile(downloadFile, localFile);
                }
                // The test is case-sensitive and has no dot, so "x.ZIP" is not unpacked while any
                // name ending in "zip" is.
                if (localFile.EndsWith("zip"))
                {
                    var fi = new FileInfo(localFile);
                    Ionic.Zip.ZipFile zip1 = new Ionic.Zip.ZipFile(localFile);
                    // Every entry is checked before anything is extracted, so a rejected archive
                    // leaves the folder unchanged. The archive is disposed on both paths and
                    // deleted only after a successful extraction.
                    if (!entriesStayInside(zip1, fi.DirectoryName))
                    {
                        zip1.Dispose();
                        throw new IOException(String.Format("Archive {0} contains entries outside {1}", FileName, fi.DirectoryName));
                    }
                    zip1.ExtractAll(fi.DirectoryName, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
                    zip1.Dispose();
                    File.Delete(localFile);
                }
                // save the downloaded info in the log file
                saveLog(wdir);
                rtn = true;
            }
            catch (Exception ex)
            {
                // If a step fails, the exception is kept for the caller and false is returned.
                // When the failure comes before saveLog, the line is not logged, so DownloadList
                // lists the file again next time.
                this.Exception = ex;
            }
            return rtn;
        }
        private static bool entriesStayInside(Ionic.Zip.ZipFile zip, string folder)
        {
            // Example: with folder C:\w\download, the entry "..\x.dll" resolves to C:\w\x.dll,
            // which lacks the prefix C:\w\download\ and is rejected. Adding the separator to the
            // prefix stops C:\w\download2 from passing as inside. Trimming separators lets an
            // entry that resolves to the folder itself pass.
            var baseDir = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
            var basePrefix = baseDir + Path.DirectorySeparatorChar;
            foreach (var entry in zip.Entries)
            {
                var target = Path.GetFullPath(Path.Combine(baseDir, entry.FileName)).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                if (!target.Equals(baseDir, StringComparison.OrdinalIgnoreCase) &&
                    !target.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }
            }
            return true;
        }
        private void saveLog(string wdir)
        {
            var logFile = String.Format("{0}\\{1}", wdir, Settings.Default.DownloadLogFileName);
            if (File.Exists(logFile))
            {
                // The new line goes first, followed by at most MaxLinesLogged older lines, so the
                // log runs newest-first and is capped at MaxLinesLogged + 1 lines. For example,
                // with a limit of 3 and 5 lines already logged, the new file has 4 lines and the
                // oldest 2 are dropped. The time is written in the current culture's format.
                var sb = new StringBuilder();
                var lines = File.ReadAllLines(logFile);
                sb.AppendLine(this.originalLine+","+String.Format("{0}",DateTime.Now));
                var len = Settings.Default.MaxLinesLogged;
                if (lines.Length < len) len = lines.Length;
                for (int i = 0; i < len; i++)
                {
                    sb.AppendLine(lines[i]);
                }
                File.WriteAllText(logFile, sb.ToString());
            }
            else
            {
                File.WriteAllText(logFile, this.originalLine + "," + String.Format("{0}", DateTime.Now));
            }
        }

        public bool IsApplication
        {
            get
            {
                // Case is ignored, so "SETUP.EXE" counts as an application.
                return FileName.ToLower().EndsWith(".exe");
            }
        }
    }
}
