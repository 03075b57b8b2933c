/*
 * Builds the list of files still to fetch. The constructor downloads the list file into the
 * download subfolder and reads it line by line. It keeps each line that does not appear inside any
 * line of the download log written by DownloadFile; with no log, every line is kept. Download
 * errors are not caught here and escape the constructor.
 */
using NLog;
using PPPUpdate.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

namespace PPPUpdate.Models
{
    public class DownloadList
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public List<DownloadFile> FilesToDownload;

        public DownloadList(string wdir)
        {
            logger.Debug("enter DownloadList, wdir={0}", wdir);
            FilesToDownload = new List<DownloadFile>();
            var f = String.Format("{0}/{1}", Settings.Default.DownloadURL, Settings.Default.DownloadListFileName);
            var localFile = String.Format("{0}\\download\\{1}", wdir, Settings.Default.DownloadListFileName);
            using (WebClient webClient = new WebClient())
            {
                logger.Debug("downloading, filename={0}",localFile);
                webClient.DownloadFile(f, localFile);
            }
            if (File.Exists(localFile))
            {
                var allLines = File.ReadAllLines(localFile);
                var logFile = String.Format("{0}\\{1}", wdir, Settings.Default.DownloadLogFileName);
                if (File.Exists(logFile))
                {
                    var loggedLines = File.ReadAllLines(logFile);
                    foreach (var item in allLines)
                    {
                        var shouldDownload = true;
                        foreach (var lline in loggedLines)
                        {
                            // A substring match fits because logged lines are the list line
                            // followed by a comma and a time. An empty list line matches any
                            // logged line and is dropped, and any line contained in a longer
                            // logged line also counts as already fetched.
                            if (lline.IndexOf(item) >= 0)
                            {
                                shouldDownload = false;
                                break;
                            }
                        }
                        if (shouldDownload) FilesToDownload.Add(new DownloadFile(item));
                    }
                }
                else
                {
                    foreach (var item in allLines)
                    {
                        // Without a log, blank lines are kept too and become invalid entries.
                        FilesToDownload.Add(new DownloadFile(item));
                    }
                }
            }
        }
    }
}
