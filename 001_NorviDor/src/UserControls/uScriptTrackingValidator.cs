using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NorviDor.Models;

namespace NorviDor.UserControls
{
    /// <summary>
    /// Checks the tracked scripts against the dispensing system in the background.
    /// </summary>
    public partial class uScriptTrackingValidator : UserControl
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        readonly Queue<QueueItem<int>> _workerQueue = new Queue<QueueItem<int>>();
        private int _workerId = 1;

        /// <summary>
        /// Raised when a run ends; the sender is the List&lt;ScriptTracking&gt; of new, cancelled and
        /// changed scripts (empty when the check failed).
        /// </summary>
        public event EventHandler ScriptsValidated;

        public uScriptTrackingValidator()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns at once; runs are queued one after another, as in uUploadSachetOrder.Upload.
        /// </summary>
        public void ValidateScripts(UserSettings userSettings)
        {
            QueuedBackgroundWorker.QueueWorkItem(_workerQueue, _workerId++,
                args => validate(userSettings),
                args =>
                {
                    if (ScriptsValidated != null)
                    {
                        ScriptsValidated(args.Result, EventArgs.Empty);
                    }
                });
        }

        private List<ScriptTracking> validate(UserSettings userSettings)
        {
            List<ScriptTracking> result = null;
            try
            {
                using (ScriptTrackingValidator validator = new ScriptTrackingValidator(userSettings))
                {
                    result = validator.Validate();
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
            return result ?? new List<ScriptTracking>();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // uScriptTrackingValidator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Coral;
            this.Name = "uScriptTrackingValidator";
            this.Size = new System.Drawing.Size(154, 34);
            this.ResumeLayout(false);
        }
    }
}
