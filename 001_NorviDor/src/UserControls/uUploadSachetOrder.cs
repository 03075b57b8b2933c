/*
 * Uploads waiting sachet orders to an SFTP server on a queued background worker, one job per
 * Upload call. doWork loads the waiting orders once, opens a single SFTP connection with
 * credentials from the settings, and handles each order in turn. It marks the order uploading,
 * deserialises its JSON content into a SmartmedDATFile and, if that has content, writes the DAT
 * text and any generated PDF to the regular or out-of-cycle folder. A failure marks only that
 * order as failed, and each successful upload adds one patient order log row per DAT line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using HealthDataModel;
using Newtonsoft.Json;
using NorviDor.Models;
using Renci.SshNet;

namespace NorviDor.UserControls
{
    public partial class uUploadSachetOrder : UserControl
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        readonly Queue<QueueItem<int>> _workerQueue = new Queue<QueueItem<int>>();
        /// <summary>
        /// Post-incremented in Upload, so jobs get ids 1, 2, 3 in the order they are queued.
        /// </summary>
        private int _workerId = 1;

        public uUploadSachetOrder()
        {
            InitializeComponent();
        }

        public void Upload(UserSettings userSettings)
        {
            QueuedBackgroundWorker.QueueWorkItem(_workerQueue, _workerId++,
                args =>
                {
                    int workerId = args.Argument;
                    string startedAt = DateTime.Now.ToLongTimeString();
                    string message = string.Format("DoWork thread started at '{0}': Task Number={1}", startedAt, workerId);
                    doWork(userSettings);
                    return new { WorkerId = workerId, Message = message };
                },
                args =>
                {
                    int workerId = args.Result.WorkerId;
                    string doWorkMessage = args.Result.Message;
                    string completedAt = DateTime.Now.ToShortTimeString();
                    string.Format("RunWorkerCompleted completed at '{0}'; for Task Number={1}, DoWork Message={2}", completedAt, workerId, doWorkMessage);
                });
        }

        private void doWork(UserSettings userSettings)
        {
            try{
                // The array is a snapshot, so orders that become waiting after this call are left
                // for a later Upload.
                SachetOrder[] waitingOrders = SachetOrder.FindAllWaitingOrders();
                // If connecting fails, the outer catch only logs it and no order changes state.
                SftpClient sftp = new SftpClient(userSettings.CybeLixConfigurations.UploadServerIP, userSettings.CybeLixConfigurations.UploadUserName, userSettings.CybeLixConfigurations.UploadPassword);
                sftp.Connect();

                foreach (var sachetOrder in waitingOrders)
                {
                    try
                    {
                        // Saved before any network work, so the stored state shows the order as in
                        // progress while it is being sent.
                        sachetOrder.UploadState = SachetOrder.UPLOADING;
                        sachetOrder.SmartSave();
                        SmartmedDATFile smartmedDatFile = JsonConvert.DeserializeObject<SmartmedDATFile>(sachetOrder.Content);

                        // Orders without content keep the uploading state saved above, because
                        // none of the steps below run for them.
                        if (smartmedDatFile.HasContent)
                        {
                            // The regular folder is the default and is swapped for the
                            // out-of-cycle folder when IsRegular is false; the PDF below follows
                            // the same rule.
                            string path = $"{userSettings.CybeLixConfigurations.UploadRegularPath}/{sachetOrder.FileName}";
                            if (!smartmedDatFile.IsRegular)
                                path = $"{userSettings.CybeLixConfigurations.UploadOutOfCyclePath}/{sachetOrder.FileName}";

                            // With ASCII encoding, .NET writes characters outside ASCII as '?'.
                            sftp.WriteAllText(path, smartmedDatFile.DATFileContent, Encoding.ASCII);

                            string pdfFilePath = OrderPDFFile.GenerateReport(userSettings, smartmedDatFile, sachetOrder);
                            // A null or empty path from GenerateReport skips the PDF upload
                            // without failing the order.
                            if (!string.IsNullOrEmpty(pdfFilePath))
                            {
                                FileInfo pdfFileInfo = new FileInfo(pdfFilePath);

                                //add PDF file
                                path = $"{userSettings.CybeLixConfigurations.UploadRegularPath}/{pdfFileInfo.Name}";
                                if (!smartmedDatFile.IsRegular)
                                    path = $"{userSettings.CybeLixConfigurations.UploadOutOfCyclePath}/{pdfFileInfo.Name}";

                                // The remote name uses only the local PDF's file name, not its
                                // local directory.
                                sftp.WriteAllBytes(path, File.ReadAllBytes(pdfFilePath));
                            }

                            sachetOrder.ErrorMessage = "";
                            // Marked uploaded before the log rows are written, so a log failure
                            // below does not undo this state.
                            sachetOrder.UploadState = SachetOrder.UPLOADED;
                            sachetOrder.SmartSave();

                            //add patient order log entry.
                            try
                            {
                                // This block has its own try, so errors here are only logged and
                                // never reach the per-order catch that would mark the order
                                // failed.
                                foreach (var line in smartmedDatFile.Lines)
                                {
                                    // The end date is inclusive: a start on the 1st with
                                    // DaysToPack of 7 gives an end date of the 7th.
                                    PatientOrderLog poLog = new PatientOrderLog()
                                    {
                                        ID = 0, //always add a new entry
                                        FacilityID = smartmedDatFile.Facility.Id,
                                        PatientID = line.patient.Id,
                                        PackType = smartmedDatFile.PackType,
                                        PackStartDate = smartmedDatFile.PackStartDate,
                                        PackEndDate = smartmedDatFile.PackStartDate.AddDays(smartmedDatFile.DaysToPack - 1),
                                        DateUpdated = DateTime.Now
                                    };
                                    poLog.SmartSave();
                                }
                            }
                            catch (Exception ex)
                            {
                                logger.Error(ex.Message);
                            }
                            
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors from deserialising, writing or the earlier saves land here; the
                        // order keeps the error text and state FAILED, and the loop moves on to
                        // the next order.
                        sachetOrder.ErrorMessage = ex.Message;
                        sachetOrder.UploadState = SachetOrder.FAILED;
                        sachetOrder.SmartSave();
                    }
                }

                // Reached when no exception escapes the loop, which the per-order catch makes the
                // usual path.
                sftp.Disconnect();
            }catch(Exception ex)
            {
                // Only the exception message is logged, not its stack trace.
                logger.Error(ex.Message);
            }
        }

       
    }
}
