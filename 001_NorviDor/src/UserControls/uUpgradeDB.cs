/*
 * Queues a database upgrade onto a background worker and exposes two flags, Completed and
 * HasErrors, that callers can poll for the outcome. Upgrade hands the work to
 * QueuedBackgroundWorker with an id that grows on each call. The work lambda clears Completed,
 * then doWork builds an UpdateDB and applies it only for a Firebird database. HasErrors comes from
 * the updater's InitiateResult, or is forced true when an exception is caught, and Completed is
 * set true at the end on both paths.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;
using NorviDor.Models;

namespace NorviDor.UserControls
{
    /// <summary>
    /// Runs the database upgrade on a queued background worker
    /// and records whether it completed with errors.
    /// </summary>
    public partial class uUpgradeDB : UserControl
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        public bool Completed { get; private set; }
        public bool HasErrors { get; private set; }
        readonly Queue<QueueItem<int>> _workerQueue = new Queue<QueueItem<int>>();
        /// <summary>
        /// Post-incremented in Upgrade, so the first queued job gets id 1, the second 2, and so on.
        /// </summary>
        private int _workerId = 1;

        public uUpgradeDB()
        {
            InitializeComponent();
           
        }

        public void Upgrade(UserSettings userSettings, PharmacyConfig config)
        {
            QueuedBackgroundWorker.QueueWorkItem(_workerQueue, _workerId++,
                args =>
                {
                    // Cleared when the queued work starts, so a caller polling after a later
                    // Upgrade call sees false until that run finishes.
                    Completed = false;
                    int workerId = args.Argument;
                    string startedAt = DateTime.Now.ToLongTimeString();
                    string message = string.Format("DoWork thread started at '{0}': Task Number={1}", startedAt, workerId);
                    doWork(userSettings, config);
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

        private void doWork(UserSettings userSettings, PharmacyConfig config)
        {
            try
            {
                // Case-insensitive match against the enum name, so "firebird" and "FIREBIRD" both
                // count as Firebird.
                bool isFirebird = config.Database.DatabaseType.Equals(DatabaseType.Firebird.ToString(), StringComparison.OrdinalIgnoreCase);
                UpdateDB updateDatabase = new UpdateDB(userSettings, Application.StartupPath, isFirebird);
                if (isFirebird)
                {
                    updateDatabase.Apply();
                }
                // For a non-Firebird database Apply is skipped, but InitiateResult is still read
                // from the constructed updater.
                HasErrors = (!updateDatabase.InitiateResult);
            }
            catch(Exception ex)
            {
                logger.Error(ex.Message);
                HasErrors = true;
            }
            Completed = true;
        }
    }
}
