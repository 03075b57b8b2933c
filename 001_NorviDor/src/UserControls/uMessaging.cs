using System.Drawing;
using System.Windows.Forms;

namespace NorviDor.UserControls
{
    /// <summary>
    /// Messages of the pharmacy (TorlarixPoint). Nothing in the program sends, stores or reads
    /// messages, so the screen holds only its title.
    /// </summary>
    public partial class uMessaging : UserControl
    {
        public uMessaging()
        {
            InitializeComponent();
        }

        #region Designer

        private Label label1;

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Font = new Font("Arial", 12F, FontStyle.Bold);
            this.label1.Location = new Point(8, 10);
            this.label1.Text = "TorlarixPoint";
            this.Controls.Add(this.label1);
            this.Font = new Font("Arial", 9F);
            this.Name = "uMessaging";
            this.Size = new Size(600, 400);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
