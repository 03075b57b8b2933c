/*
 * A maximized window filled by one uScanPackedTouch control. The constructor does not initialize
 * it, so callers must call Init, which only forwards to the control's own Init.
 */
using System.Drawing;
using System.Windows.Forms;
using NorviDor.UserControls;
using Syncfusion.Windows.Forms;

namespace NorviDor.Forms
{
    /// <summary>
    /// The touch-screen version of the packing scan (uScanPackedTouch), full screen.
    /// </summary>
    public class fmScanPacked : MetroForm
    {
        private uScanPackedTouch uScanPackedTouch1;

        public fmScanPacked()
        {
            InitializeComponent();
        }

        public void Init()
        {
            uScanPackedTouch1.Init();
        }

        private void InitializeComponent()
        {
            this.uScanPackedTouch1 = new uScanPackedTouch();
            this.SuspendLayout();
            // 
            // uScanPackedTouch1
            // 
            this.uScanPackedTouch1.Dock = DockStyle.Fill;
            this.uScanPackedTouch1.Name = "uScanPackedTouch1";
            this.uScanPackedTouch1.TabIndex = 0;
            // 
            // fmScanPacked
            // 
            this.CaptionBarColor = Color.SlateBlue;
            this.CaptionButtonColor = Color.White;
            this.CaptionForeColor = Color.White;
            this.ClientSize = new Size(1463, 588);
            this.Controls.Add(this.uScanPackedTouch1);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "fmScanPacked";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Scan Packed";
            this.WindowState = FormWindowState.Maximized;
            this.ResumeLayout(false);
        }
    }
}
