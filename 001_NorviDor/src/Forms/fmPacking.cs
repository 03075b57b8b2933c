using System.Drawing;
using System.Windows.Forms;
using VPB4.UserControls;

namespace NorviDor.Forms
{
    /// <summary>
    /// Shows the packing of a virtual pill box in a window of its own.
    /// </summary>
    public class fmPacking : Form
    {
        private uPacking uPacking1;

        public fmPacking()
        {
            this.uPacking1 = new uPacking();
            this.SuspendLayout();
            this.uPacking1.Dock = DockStyle.Fill;
            this.uPacking1.Name = "uPacking1";
            this.ClientSize = new Size(800, 600);
            this.Controls.Add(this.uPacking1);
            this.Name = "fmPacking";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Packing";
            this.ResumeLayout(false);
        }
    }
}
