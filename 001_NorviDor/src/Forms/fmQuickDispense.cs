/*
 * A message with a single Done button that returns OK. With the control box hidden, Done is the
 * only button that closes the window.
 */
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;

namespace NorviDor.Forms
{
    /// <summary>
    /// Shown once the quick-dispense requests are queued in DORPTS: it stays open while FRED
    /// dispenses them, because closing it puts the printing flag file back as it was.
    /// </summary>
    public class fmQuickDispense : MetroForm
    {
        private Label pMessage;
        private Button bnDone;

        public fmQuickDispense()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.pMessage = new Label();
            this.bnDone = new Button();
            this.SuspendLayout();
            // 
            // pMessage
            // 
            this.pMessage.Location = new Point(12, 12);
            this.pMessage.Name = "pMessage";
            this.pMessage.Size = new Size(396, 72);
            this.pMessage.TabIndex = 0;
            this.pMessage.Text = "The quick dispense requests have been sent to FRED.\n\n" +
                "Run the repeats in FRED now, then click Done when FRED has finished dispensing them.";
            // 
            // bnDone
            // 
            this.bnDone.DialogResult = DialogResult.OK;
            this.bnDone.Location = new Point(323, 92);
            this.bnDone.Name = "bnDone";
            this.bnDone.Size = new Size(85, 28);
            this.bnDone.TabIndex = 1;
            this.bnDone.Text = "Done";
            // 
            // fmQuickDispense
            // 
            this.AcceptButton = this.bnDone;
            this.CaptionBarColor = Color.SlateBlue;
            this.CaptionButtonColor = Color.White;
            this.CaptionForeColor = Color.White;
            this.ClientSize = new Size(420, 132);
            this.ControlBox = false;
            this.Controls.Add(this.pMessage);
            this.Controls.Add(this.bnDone);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmQuickDispense";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Quick Dispense";
            this.ResumeLayout(false);
        }
    }
}
