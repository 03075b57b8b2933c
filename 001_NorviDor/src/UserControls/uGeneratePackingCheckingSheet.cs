using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using NorviDor.Models;

namespace NorviDor.UserControls
{
    /// <summary>
    /// Makes the packing checking sheet of a sachet order in the background: the check-dispatch
    /// PDF of Models/OrderPDFFile, opened once written.
    /// </summary>
    public partial class uGeneratePackingCheckingSheet : UserControl
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        readonly Queue<QueueItem<int>> _workerQueue = new Queue<QueueItem<int>>();
        private int _workerId = 1;

        public uGeneratePackingCheckingSheet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns at once; the sheets are made one after another.
        /// </summary>
        public void GenerateReport(SmartmedDATFile datfile, SachetOrder order)
        {
            UserSettings userSettings = fmPPP.userSettings;
            QueuedBackgroundWorker.QueueWorkItem(_workerQueue, _workerId++,
                args => generate(userSettings, datfile, order),
                args =>
                {
                    // An empty path means no sheet was made, and why is logged.
                    if (string.IsNullOrEmpty(args.Result))
                        return;
                    try
                    {
                        Process.Start(args.Result);
                    }
                    catch (Exception ex)
                    {
                        logger.Error(ex.Message);
                    }
                });
        }

        private string generate(UserSettings userSettings, SmartmedDATFile datfile, SachetOrder order)
        {
            try
            {
                return OrderPDFFile.GenerateReport(userSettings, datfile, order);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                return "";
            }
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // uGeneratePackingCheckingSheet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "uGeneratePackingCheckingSheet";
            this.Size = new System.Drawing.Size(35, 37);
            this.ResumeLayout(false);
        }
    }
}
