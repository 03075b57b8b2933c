/*
 * Computes the facility's regular packing range once, from DateTime.Now and its DaysInCycle, then
 * lets the user keep that range or choose other dates. Checking rbRegular loads the range into the
 * pickers and locks them. Choosing out of cycle unlocks the pickers and keeps their last values.
 * OK refuses an end before the start, then publishes both dates without their time part and which
 * mode was chosen.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NorviDor.Models;
using Syncfusion.Windows.Forms;

namespace NorviDor.Forms
{
    /// <summary>
    /// Confirms the pack dates of a CybeLix order: the facility's next regular packing period
    /// from its packing cycle, or dates chosen for an out of cycle packing.
    /// </summary>
    public class fmPackingConfig : MetroForm
    {
        private Label pFacility;
        private RadioButton rbRegular;
        private RadioButton rbOutOfCycle;
        private Label lbFrom;
        private Label lbTo;
        private DateTimePicker pFrom;
        private DateTimePicker pTo;
        private Button bnOK;
        private Button bnCancel;

        /// <summary>
        /// Fixed for the life of the dialog; it is not recomputed if the dialog stays open past
        /// midnight.
        /// </summary>
        private readonly PackingDateRange regularRange;

        public DateTime PackingFromDate { get; private set; }

        public DateTime PackingToDate { get; private set; }

        public bool IsRegularPacking { get; private set; }

        public fmPackingConfig(Facility facility)
        {
            InitializeComponent();

            pFacility.Text = string.Format("{0} - {1} packing, lead time {2} day(s)", facility.Name, facility.PackingCycleText, facility.LeadTime);
            regularRange = facility.CalculateDateRange(DateTime.Now, facility.DaysInCycle);
            // This raises rbRegular_CheckedChanged, because the designer attaches the handler and
            // leaves both buttons unchecked, so the pickers get the regular range.
            rbRegular.Checked = true;
        }

        /// <summary>
        /// Wired only to rbRegular, yet it also runs when out of cycle is picked, because radio
        /// buttons in one container uncheck each other.
        /// </summary>
        private void rbRegular_CheckedChanged(object sender, EventArgs e)
        {
            // The regular period comes from the cycle; only an out of cycle packing takes dates.
            pFrom.Enabled = pTo.Enabled = rbOutOfCycle.Checked;
            if (rbRegular.Checked)
            {
                pFrom.Value = regularRange.FromDate;
                pTo.Value = regularRange.ToDate;
            }
        }

        private void bnOK_Click(object sender, EventArgs e)
        {
            // Only dates are compared, so a range that starts and ends on the same day passes.
            if (pTo.Value.Date < pFrom.Value.Date)
            {
                MessageBox.Show("The end date is before the start date!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Set only on a valid OK; after Cancel all three keep their defaults.
            PackingFromDate = pFrom.Value.Date;
            PackingToDate = pTo.Value.Date;
            IsRegularPacking = rbRegular.Checked;
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            this.pFacility = new Label();
            this.rbRegular = new RadioButton();
            this.rbOutOfCycle = new RadioButton();
            this.lbFrom = new Label();
            this.lbTo = new Label();
            this.pFrom = new DateTimePicker();
            this.pTo = new DateTimePicker();
            this.bnOK = new Button();
            this.bnCancel = new Button();
            this.SuspendLayout();
            // 
            // pFacility
            // 
            this.pFacility.Font = new Font("Arial", 10F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.pFacility.Location = new Point(12, 9);
            this.pFacility.Name = "pFacility";
            this.pFacility.Size = new Size(396, 40);
            this.pFacility.TabIndex = 0;
            // 
            // rbRegular
            // 
            this.rbRegular.Location = new Point(15, 55);
            this.rbRegular.Name = "rbRegular";
            this.rbRegular.Size = new Size(180, 22);
            this.rbRegular.TabIndex = 1;
            this.rbRegular.Text = "Regular packing";
            this.rbRegular.CheckedChanged += new EventHandler(this.rbRegular_CheckedChanged);
            // 
            // rbOutOfCycle
            // 
            this.rbOutOfCycle.Location = new Point(200, 55);
            this.rbOutOfCycle.Name = "rbOutOfCycle";
            this.rbOutOfCycle.Size = new Size(200, 22);
            this.rbOutOfCycle.TabIndex = 2;
            this.rbOutOfCycle.Text = "Out of cycle packing";
            // 
            // lbFrom
            // 
            this.lbFrom.Location = new Point(12, 90);
            this.lbFrom.Name = "lbFrom";
            this.lbFrom.Size = new Size(80, 20);
            this.lbFrom.Text = "Pack from";
            // 
            // pFrom
            // 
            this.pFrom.Format = DateTimePickerFormat.Short;
            this.pFrom.Location = new Point(95, 87);
            this.pFrom.Name = "pFrom";
            this.pFrom.Size = new Size(110, 23);
            this.pFrom.TabIndex = 3;
            // 
            // lbTo
            // 
            this.lbTo.Location = new Point(215, 90);
            this.lbTo.Name = "lbTo";
            this.lbTo.Size = new Size(30, 20);
            this.lbTo.Text = "to";
            // 
            // pTo
            // 
            this.pTo.Format = DateTimePickerFormat.Short;
            this.pTo.Location = new Point(248, 87);
            this.pTo.Name = "pTo";
            this.pTo.Size = new Size(110, 23);
            this.pTo.TabIndex = 4;
            // 
            // bnOK
            // 
            this.bnOK.Location = new Point(232, 128);
            this.bnOK.Name = "bnOK";
            this.bnOK.Size = new Size(85, 28);
            this.bnOK.TabIndex = 5;
            this.bnOK.Text = "OK";
            this.bnOK.Click += new EventHandler(this.bnOK_Click);
            // 
            // bnCancel
            // 
            this.bnCancel.DialogResult = DialogResult.Cancel;
            this.bnCancel.Location = new Point(323, 128);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new Size(85, 28);
            this.bnCancel.TabIndex = 6;
            this.bnCancel.Text = "Cancel";
            // 
            // fmPackingConfig
            // 
            this.AcceptButton = this.bnOK;
            this.CancelButton = this.bnCancel;
            this.CaptionBarColor = Color.SlateBlue;
            this.CaptionButtonColor = Color.White;
            this.CaptionForeColor = Color.White;
            this.ClientSize = new Size(420, 168);
            this.Controls.Add(this.pFacility);
            this.Controls.Add(this.rbRegular);
            this.Controls.Add(this.rbOutOfCycle);
            this.Controls.Add(this.lbFrom);
            this.Controls.Add(this.pFrom);
            this.Controls.Add(this.lbTo);
            this.Controls.Add(this.pTo);
            this.Controls.Add(this.bnOK);
            this.Controls.Add(this.bnCancel);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmPackingConfig";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Packing Configuration";
            this.ResumeLayout(false);
        }
    }
}
