/*
 * Shows the drug of one prescription and asks for a reason for the change. OK refuses blank text,
 * then fills a MedProfileComment with patient, user, prescription and drug fields and saves it
 * with SmartSave. It then exposes the record in Comment and closes with OK. Cancel closes without
 * saving and leaves Comment null.
 */
using System;
using System.Windows.Forms;
using NorviDor.Models;
using Syncfusion.Windows.Forms;

namespace NorviDor.Forms
{
    /// <summary>
    /// Asks for the reason of a change to a patient's medication profile. OK saves the comment
    /// (MED_PROFILE_COMMENTS) and returns it in Comment; an empty comment is refused.
    /// </summary>
    public class fmMedProfileComment : MetroForm
    {
        /// <summary>
        /// Supplies the prescription id and drug fields copied into the saved record.
        /// </summary>
        private Prescription ps;

        private System.ComponentModel.IContainer components = null;
        private Label lbDrug;
        private Label label1;
        private TextBox pComment;
        private Button bnOK;
        private Button bnCancel;

        /// <summary>
        /// Set only after SmartSave returns.
        /// </summary>
        public MedProfileComment Comment { get; private set; }

        public fmMedProfileComment(Prescription _ps)
        {
            InitializeComponent();
            ps = _ps;
            lbDrug.Text = string.Format("{0} ({1})", ps.DrugName, ps.DrugCode);
        }

        private void bnOK_Click(object sender, EventArgs e)
        {
            // Whitespace-only text counts as empty.
            if (pComment.Text.Trim() == "")
            {
                MessageBox.Show("Please enter a comment.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            MedProfileComment c = new MedProfileComment();
            // A prescription without a foil is stored with patient id 0, and no current user gives
            // user id 0.
            c.PatientID = ps.Foil == null ? 0 : ps.Foil.Patient.Id;
            c.UserID = fmPPP.userSettings.CurrentUser == null ? 0 : fmPPP.userSettings.CurrentUser.ID;
            c.PrescriptionID = ps.Id;
            // Each text goes through Utils.ToZ with a size of 32, 512 or 2048; the comment box's
            // MaxLength is also 2048.
            c.DrugCode = Utils.ToZ(ps.DrugCode, 32);
            c.DrugName = Utils.ToZ(ps.DrugName, 512);
            c.AltName = Utils.ToZ(ps.AltName, 512);
            c.Comments = Utils.ToZ(pComment.Text.Trim(), 2048);
            c.SmartSave();
            Comment = c;

            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbDrug = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pComment = new System.Windows.Forms.TextBox();
            this.bnOK = new System.Windows.Forms.Button();
            this.bnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbDrug
            // 
            this.lbDrug.AutoSize = true;
            this.lbDrug.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.lbDrug.Location = new System.Drawing.Point(12, 12);
            this.lbDrug.Name = "lbDrug";
            this.lbDrug.Size = new System.Drawing.Size(0, 17);
            this.lbDrug.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(200, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Reason for changing the medication:";
            // 
            // pComment
            // 
            this.pComment.Location = new System.Drawing.Point(15, 60);
            this.pComment.MaxLength = 2048;
            this.pComment.Multiline = true;
            this.pComment.Name = "pComment";
            this.pComment.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.pComment.Size = new System.Drawing.Size(420, 120);
            this.pComment.TabIndex = 2;
            // 
            // bnOK
            // 
            this.bnOK.Location = new System.Drawing.Point(254, 190);
            this.bnOK.Name = "bnOK";
            this.bnOK.Size = new System.Drawing.Size(88, 30);
            this.bnOK.TabIndex = 3;
            this.bnOK.Text = "OK";
            this.bnOK.UseVisualStyleBackColor = true;
            this.bnOK.Click += new System.EventHandler(this.bnOK_Click);
            // 
            // bnCancel
            // 
            this.bnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bnCancel.Location = new System.Drawing.Point(347, 190);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(88, 30);
            this.bnCancel.TabIndex = 4;
            this.bnCancel.Text = "Cancel";
            this.bnCancel.UseVisualStyleBackColor = true;
            // 
            // fmMedProfileComment
            // 
            this.AcceptButton = this.bnOK;
            this.CancelButton = this.bnCancel;
            this.ClientSize = new System.Drawing.Size(450, 232);
            this.Controls.Add(this.lbDrug);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pComment);
            this.Controls.Add(this.bnOK);
            this.Controls.Add(this.bnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmMedProfileComment";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Medication Profile Comment";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
