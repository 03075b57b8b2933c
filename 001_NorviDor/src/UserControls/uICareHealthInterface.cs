/*
 * Shows the facilities marked as connected to iCare and hands the pill balance import to the main
 * form.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace NorviDor.UserControls
{
    /// <summary>
    /// The exchange with iCare: the facilities connected to iCare, and the way to the import of
    /// the pill balances (uImportICarePillBalance, through the main form).
    /// </summary>
    public partial class uICareHealthInterface : UserControl
    {
        private fmPPP fmMain;

        public uICareHealthInterface(fmPPP _fmMain)
        {
            InitializeComponent();
            this.fmMain = _fmMain;
            // Filled once at construction, so a facility connected later appears only in a new
            // instance.
            pFacilities.Items.AddRange(Facility.FindAll().Where(f => f.IsConnectedToiCare).ToArray());
        }

        private void bImportPillBalance_Click(object sender, EventArgs e)
        {
            // Relies on the fmPPP given to the constructor.
            fmMain.showImportICarePillBalance();
        }

        #region Designer

        private Label label1;
        private ListBox pFacilities;
        private Button bImportPillBalance;

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.pFacilities = new ListBox();
            this.bImportPillBalance = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(8, 10);
            this.label1.Text = "Facilities connected to iCare";
            this.pFacilities.Location = new Point(8, 30);
            this.pFacilities.Name = "pFacilities";
            this.pFacilities.Size = new Size(350, 300);
            this.bImportPillBalance.Location = new Point(8, 340);
            this.bImportPillBalance.Name = "bImportPillBalance";
            this.bImportPillBalance.Size = new Size(200, 30);
            this.bImportPillBalance.Text = "Import Pill Balances";
            this.bImportPillBalance.Click += new EventHandler(this.bImportPillBalance_Click);
            this.Controls.AddRange(new Control[] { this.label1, this.pFacilities, this.bImportPillBalance });
            this.Font = new Font("Arial", 9F);
            this.Name = "uICareHealthInterface";
            this.Size = new Size(600, 400);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
