/*
 * Fills a details list with one row per alert (level, exception type with underscores shown as
 * spaces, ward, patient, drug, message), paints critical rows red and disables Continue if any
 * alert is critical. The caller reads the choice from ShowDialog: Continue returns Yes, while
 * Cancel or Escape returns No.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NorviDor.Models;
using Syncfusion.Windows.Forms;

namespace NorviDor.Forms
{
    /// <summary>
    /// The exceptions found before a CybeLix order is sent. Continue (DialogResult.Yes) sends the
    /// order anyway; it is offered only when none of the exceptions is critical.
    /// </summary>
    public class fmCybeLixException : MetroForm
    {
        private Label pTitle;
        private ListView lvAlerts;
        private ColumnHeader chLevel;
        private ColumnHeader chException;
        private ColumnHeader chWard;
        private ColumnHeader chPatient;
        private ColumnHeader chMedication;
        private ColumnHeader chMessage;
        private Button bnContinue;
        private Button bnCancel;

        public fmCybeLixException(List<Alert> alerts, Facility facility)
        {
            InitializeComponent();

            // A null facility leaves the title blank instead of throwing.
            pTitle.Text = facility == null ? "" : facility.Name;
            bool critical = false;
            foreach (Alert a in alerts)
            {
                ListViewItem item = new ListViewItem(a.Criticility.ToString());
                // An enum name such as A_B is shown as "A B".
                item.SubItems.Add(a.AlertType.ToString().Replace("_", " "));
                item.SubItems.Add(a.Ward ?? "");
                item.SubItems.Add(a.Patient == null ? "" : a.Patient.Fullname);
                item.SubItems.Add(a.Prescription == null ? "" : a.Prescription.cuiDrugName);
                item.SubItems.Add(a.AdditionalMessage ?? "");
                if (a.Criticility == Alert.ExceptionCriticility.CRITICAL)
                {
                    item.ForeColor = Color.Red;
                    // Once set, the flag is never cleared by a later non-critical alert.
                    critical = true;
                }
                lvAlerts.Items.Add(item);
            }
            // An empty alert list leaves the flag false, so Continue stays enabled.
            bnContinue.Enabled = !critical;
        }

        private void InitializeComponent()
        {
            this.pTitle = new Label();
            this.lvAlerts = new ListView();
            this.chLevel = new ColumnHeader();
            this.chException = new ColumnHeader();
            this.chWard = new ColumnHeader();
            this.chPatient = new ColumnHeader();
            this.chMedication = new ColumnHeader();
            this.chMessage = new ColumnHeader();
            this.bnContinue = new Button();
            this.bnCancel = new Button();
            this.SuspendLayout();
            // 
            // pTitle
            // 
            this.pTitle.Font = new Font("Arial", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.pTitle.Location = new Point(12, 9);
            this.pTitle.Name = "pTitle";
            this.pTitle.Size = new Size(760, 24);
            this.pTitle.TabIndex = 0;
            // 
            // lvAlerts
            // 
            this.lvAlerts.Columns.AddRange(new ColumnHeader[] {
                this.chLevel, this.chException, this.chWard, this.chPatient, this.chMedication, this.chMessage});
            this.lvAlerts.FullRowSelect = true;
            this.lvAlerts.Location = new Point(12, 38);
            this.lvAlerts.Name = "lvAlerts";
            this.lvAlerts.Size = new Size(760, 300);
            this.lvAlerts.TabIndex = 1;
            this.lvAlerts.View = View.Details;
            this.chLevel.Text = "Level";
            this.chLevel.Width = 75;
            this.chException.Text = "Exception";
            this.chException.Width = 220;
            this.chWard.Text = "Ward";
            this.chWard.Width = 70;
            this.chPatient.Text = "Patient";
            this.chPatient.Width = 140;
            this.chMedication.Text = "Medication";
            this.chMedication.Width = 150;
            this.chMessage.Text = "Message";
            this.chMessage.Width = 100;
            // 
            // bnContinue
            // 
            this.bnContinue.DialogResult = DialogResult.Yes;
            this.bnContinue.Location = new Point(596, 348);
            this.bnContinue.Name = "bnContinue";
            this.bnContinue.Size = new Size(85, 28);
            this.bnContinue.TabIndex = 2;
            this.bnContinue.Text = "Continue";
            // 
            // bnCancel
            // 
            this.bnCancel.DialogResult = DialogResult.No;
            this.bnCancel.Location = new Point(687, 348);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new Size(85, 28);
            this.bnCancel.TabIndex = 3;
            this.bnCancel.Text = "Cancel";
            // 
            // fmCybeLixException
            // 
            this.CancelButton = this.bnCancel;
            this.CaptionBarColor = Color.SlateBlue;
            this.CaptionButtonColor = Color.White;
            this.CaptionForeColor = Color.White;
            this.ClientSize = new Size(784, 388);
            this.Controls.Add(this.pTitle);
            this.Controls.Add(this.lvAlerts);
            this.Controls.Add(this.bnContinue);
            this.Controls.Add(this.bnCancel);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmCybeLixException";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "CybeLix Exceptions";
            this.ResumeLayout(false);
        }
    }
}
