/*
 * Fetches one named file over SFTP into a local working folder and checks whether a usable copy is
 * there. Download queues the transfer through QueuedBackgroundWorker, whose work step calls doWork
 * and hands a task number and message on to a completion step. doWork writes the remote file into
 * a newly created local file and deletes that file again if nothing was fetched. HasDownloaded
 * builds the same local path, so both calls need the same folder and config.
 */
using Common;
using NLog;
using NorviDor.Models;
using Renci.SshNet;
using System;
using System.Collections.Generic;
using System.IO;

namespace PPPUpdate.Models
{
    public class DownloadMedicineFile : IDisposable
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Per-instance queue passed to every QueueWorkItem call; _workerId supplies the task
        /// numbers for its items.
        /// </summary>
        private readonly Queue<QueueItem<int>> _workerQueue = new Queue<QueueItem<int>>();
        private int _workerId = 1;
        private CybeLixConfig CybeLixConfigurations;
        private string CompanyWorkingFolder;

        public DownloadMedicineFile()
        {
        }
        public void Download(CybeLixConfig _CybeLixConfigurations, string _CompanyWorkingFolder)
        {
            // Post-increment gives the first queued item the number 1, the next 2, and so on; that
            // number comes back as args.Argument and then as Result.WorkerId in the completion
            // step.
            QueuedBackgroundWorker.QueueWorkItem(
                _workerQueue,
                _workerId++,
                (DoWorkArgument<int> args) =>
                {
                    var taskNumber = args.Argument;
                    var argumentMessage = DateTime.Now.ToLongTimeString();
                    var argumentResult = String.Format("DoWork thread started at '{0}': Task Number={1}", argumentMessage, taskNumber);
                    doWork(_CybeLixConfigurations, _CompanyWorkingFolder);
                    return new { WorkerId = taskNumber, Message = argumentResult };
                },
                (args) =>
                {
                    var taskNumber = args.Result.WorkerId;
                    var resultMessage = args.Result.Message;

                    var completedMessage = DateTime.Now.ToShortTimeString();
                    var completedResult = String.Format("RunWorkerCompleted completed at '{0}'; for Task Number={1}, DoWork Message={2}", completedMessage, taskNumber, resultMessage);
                });
        }

        private void doWork(CybeLixConfig CybeLixConfigurations, string CompanyWorkingFolder)
        {
            bool foundMedicineFile = false;
            FileStream ds = null;
            try
            {
                logger.Info("Downloading {0}", CybeLixConfigurations.MedicineFileName);
                // Joined with a backslash, so folder C:\work and file name med.dat give
                // C:\work\med.dat, while the remote lookup uses the bare file name.
                var localFile = String.Format("{0}\\{1}", CompanyWorkingFolder, CybeLixConfigurations.MedicineFileName);
                // The local file is created or emptied before any connection is tried, so a failed
                // attempt also leaves a file behind until the delete below.
                ds = File.Create(localFile);
                var client = new SftpClient(CybeLixConfigurations.DownloadServerIP,
                        CybeLixConfigurations.DownloadUserName,
                        CybeLixConfigurations.DownloadPassword);

                client.Connect();
                if (client.IsConnected)
                {
                    if (client.Exists(CybeLixConfigurations.MedicineFileName))
                    {
                        client.DownloadFile(CybeLixConfigurations.MedicineFileName, ds);
                        foundMedicineFile = true;
                    }
                    else
                    {
                        logger.Warn("Failed to find {0}", CybeLixConfigurations.MedicineFileName);
                    }
                    client.Disconnect();
                    client.Dispose();
                }
                else
                {
                    logger.Warn("Failed to connect to {0}", CybeLixConfigurations.DownloadServerIP);
                }
                // The stream is closed before the delete so the file is no longer held open.
                ds.Close();
                if (!foundMedicineFile)
                {
                    File.Delete(localFile);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                // The local file is closed and removed, so no partial file passes for a download
                // and the next tick can create it again.
                ds?.Close();
                if (ds != null) File.Delete(ds.Name);
            }
        }
        public void Dispose()
        {
        }
        public bool HasDownloaded(CybeLixConfig CybeLixConfigurations, string CompanyWorkingFolder)
        {
            var rtn = false;
            var localFile = String.Format("{0}\\{1}", CompanyWorkingFolder, CybeLixConfigurations.MedicineFileName);
            if (File.Exists(localFile))
            {
                FileInfo fileInfo = new FileInfo(localFile);
                // Only a file longer than 100 bytes counts: 100 bytes gives false, 101 gives true,
                // and a missing file gives false.
                rtn = (fileInfo.Length > 100);
            }
            return rtn;
        }
    }
}
