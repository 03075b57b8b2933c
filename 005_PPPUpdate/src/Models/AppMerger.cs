/*
 * Rebuilds one file from numbered parts that sit side by side in a folder. The constructor takes
 * the path of any part and reads the total part count and the target name from it. IsValid accepts
 * only a positive count and a name that starts, ignoring case, with one of two fixed prefixes.
 * Merge checks that every part exists, joins parts 1 to N in order into the target file in the
 * same folder, and then deletes the parts.
 */
using NLog;
using System;
using System.IO;
using System.Linq;

namespace PPPUpdate.Models
{
    public class AppMerger
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        private string _wdir;
        private string _filename;
        private string appName;
        private int maxFileCount;
        public AppMerger(string filename)
        {
            var fileInfo = new FileInfo(filename);
            _wdir = fileInfo.DirectoryName;
            _filename = fileInfo.Name;
            try
            {
                // Example: "003_002_app.exe" splits into "003", "002" and "app.exe", giving
                // maxFileCount 3 and appName "app.exe". The middle number is ignored, so any part
                // yields the same merger. Fewer than three pieces, or a non-numeric first piece,
                // lands in the catch with count 0 and an empty name, which IsValid rejects. A name
                // containing '_' is cut at that underscore, so its rebuilt part names would not
                // match the files.
                var p = _filename.Split('_');
                maxFileCount = Convert.ToInt32(p[0]);
                appName = p[2];
                logger.Debug("maxFileCount={0}, appName={1}", maxFileCount, appName);
            }
            catch(Exception ex)
            {
                logger.Debug(ex.Message);
                logger.Debug("file ={0}", filename);
                maxFileCount = 0;
                appName = "";
            }
        }

        public bool IsValid
        {
            get
            {
                // The name is lowered before the prefix test, so case does not matter.
                return (maxFileCount > 0 && !string.IsNullOrEmpty(appName) && (appName.ToLower().StartsWith("mycybelix") || appName.ToLower().StartsWith("torlarix")));
            }
        }
        public bool Merge()
        {
            var merged = false;
            try
            {
                // With maxFileCount 0 this check passes with nothing to test, but the loop below
                // never runs, so merged stays false and nothing is written.
                if (allFilesDownloaded)
                {
                    logger.Debug("all files are downloaded, ready to merge");
                    var ds = new MemoryStream();
                    for (int i = 1; i <= maxFileCount; i++)
                    {
                        // Part names are rebuilt with three-digit zero padding; for example, count
                        // 3, part 2 and name app.exe give folder\003_002_app.exe. The loops here,
                        // in cleanUp and in allFilesDownloaded use the same pattern and must stay
                        // in step.
                        var f = String.Format("{0}\\{1:000}_{2:000}_{3}", _wdir, maxFileCount, i, appName);
                        if (File.Exists(f))
                        {
                            // The whole result is built in memory before anything is written, so
                            // memory use grows with the combined size of the parts.
                            var buf = File.ReadAllBytes(f);
                            ds.Write(buf, 0, buf.Length);
                            merged = true;
                        }
                        else
                        {
                            // A part that goes missing here, after the existence check passed,
                            // stops the merge and leaves every part on disk.
                            merged = false;
                            break;
                        }
                    }
                    // save it!
                    if (merged)
                    {
                        // The target overwrites any existing file of that name. Parts are deleted
                        // only after the write succeeds, so a failed write keeps them in place.
                        var wf = String.Format("{0}\\{1}", _wdir, appName);
                        File.WriteAllBytes(wf, ds.ToArray());
                        cleanUp();
                    }
                    
                }
                else
                {
                    logger.Debug("not all files are downloaded");
                }
            }
            catch(Exception e)
            {
                logger.Error(e.Message);
                merged = false;
            }
            return merged;
        }
        /// <summary>
        /// Errors while deleting are logged and swallowed, so Merge still returns true even if some
        /// parts remain.
        /// </summary>
        private void cleanUp()
        {
            logger.Debug("clean up downloaded app files");
            try
            {
                for (int i = 1; i <= maxFileCount; i++)
                {
                    var f = String.Format("{0}\\{1:000}_{2:000}_{3}", _wdir, maxFileCount, i, appName);
                    if (File.Exists(f))
                    {
                        File.Delete(f);
                    }

                }
            }
            catch(Exception ex)
            {
                logger.Error(ex.Message);
            }
        }
        private bool allFilesDownloaded
        {
            get
            {
                // Stops at the first missing part, after logging each part found before it.
                var rtn = true;
                for (int i = 1; i <= maxFileCount; i++)
                {
                    var f = String.Format("{0}\\{1:000}_{2:000}_{3}", _wdir, maxFileCount, i, appName);
                    if (!File.Exists(f))
                    {
                        logger.Debug("file {0} not found", f);
                        rtn = false;
                        break;
                    }
                    else
                    {
                        logger.Debug("file {0} found", f);
                    }
                    
                }
                return rtn;
            }
        }
    }
}
