/*
 * A fixed dialog with no close button that shows a message line and a progress bar while a long
 * job runs. Callers set Min and Max, then move Value and change Label as the job goes on.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NorviDor
{
    /// <summary>
    /// A small window that tells the user what a long job is doing, with its progress.
    /// </summary>
    public class fmPopup : Form
    {
        private Label lbMessage;
        private ProgressBar pbProgress;

        public fmPopup(string title, string message)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            ControlBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 80);
            lbMessage = new Label { Text = message, Location = new Point(12, 12), Size = new Size(336, 20) };
            pbProgress = new ProgressBar { Location = new Point(12, 40), Size = new Size(336, 20) };
            Controls.Add(lbMessage);
            Controls.Add(pbProgress);
        }

        public int Max
        {
            get { return pbProgress.Maximum; }
            set { pbProgress.Maximum = value; }
        }

        public int Min
        {
            get { return pbProgress.Minimum; }
            set { pbProgress.Minimum = value; }
        }

        public int Value
        {
            get { return pbProgress.Value; }
            // Clamps to the bar's range so ProgressBar does not throw. With Min 0 and Max 100, a
            // value of 150 becomes 100 and -5 becomes 0.
            set { pbProgress.Value = System.Math.Max(pbProgress.Minimum, System.Math.Min(value, pbProgress.Maximum)); }
        }

        public string Label
        {
            get { return lbMessage.Text; }
            set
            {
                lbMessage.Text = value;
                // Repaints at once, so the new text shows even while the UI thread is busy with
                // the job.
                Refresh();
            }
        }
    }
}
