/*
 * Fills a fixed About dialog: the logo and product name depend on the ForCybeLix setting, and the
 * build number and support line come from settings and constants.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NorviDor.Properties;
using Syncfusion.Windows.Forms;

namespace NorviDor.Forms
{
    /// <summary>
    /// Help > About: the product, its build and the support line.
    /// </summary>
    public class fmAbout : MetroForm
    {
        private PictureBox pLogo;
        private Label lbProduct;
        private Label lbSupport;
        private Button bnOK;

        public fmAbout()
        {
            InitializeComponent();
            // When fmPPP.userSettings is still null, the dialog falls back to the TeltaNia Plus
            // logo and name instead of failing.
            bool forCybeLix = fmPPP.userSettings != null && fmPPP.userSettings.ForCybeLix;
            pLogo.Image = forCybeLix ? Resources.mycybelix_small : Resources.belbevex_48x48;
            lbProduct.Text = string.Format("{0}\nbuild {1}", forCybeLix ? "myCybeLix" : "TeltaNia Plus", Settings.Default.Build_Version);
            lbSupport.Text = Consts.SUPPORT_LINE;
        }

        private void InitializeComponent()
        {
            this.pLogo = new PictureBox();
            this.lbProduct = new Label();
            this.lbSupport = new Label();
            this.bnOK = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.pLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pLogo
            // 
            this.pLogo.Location = new Point(20, 20);
            this.pLogo.Name = "pLogo";
            this.pLogo.Size = new Size(64, 64);
            this.pLogo.SizeMode = PictureBoxSizeMode.Zoom;
            // 
            // lbProduct
            // 
            this.lbProduct.Font = new Font("Arial", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lbProduct.Location = new Point(100, 24);
            this.lbProduct.Name = "lbProduct";
            this.lbProduct.Size = new Size(300, 44);
            // 
            // lbSupport
            // 
            this.lbSupport.Location = new Point(20, 96);
            this.lbSupport.Name = "lbSupport";
            this.lbSupport.Size = new Size(380, 20);
            // 
            // bnOK
            // 
            this.bnOK.DialogResult = DialogResult.OK;
            this.bnOK.Location = new Point(315, 126);
            this.bnOK.Name = "bnOK";
            this.bnOK.Size = new Size(85, 28);
            this.bnOK.TabIndex = 0;
            this.bnOK.Text = "OK";
            // 
            // fmAbout
            // 
            this.AcceptButton = this.bnOK;
            this.CancelButton = this.bnOK;
            this.CaptionBarColor = Color.SlateBlue;
            this.CaptionButtonColor = Color.White;
            this.CaptionForeColor = Color.White;
            this.ClientSize = new Size(420, 168);
            this.Controls.Add(this.pLogo);
            this.Controls.Add(this.lbProduct);
            this.Controls.Add(this.lbSupport);
            this.Controls.Add(this.bnOK);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmAbout";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "About";
            ((System.ComponentModel.ISupportInitialize)(this.pLogo)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
