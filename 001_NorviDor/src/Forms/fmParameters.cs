/*
 * Shows two check boxes whose states are read through HideAltBrands and HideIndications after the
 * dialog closes. OK and Cancel close it only through their DialogResult, and parameterFor only
 * sets the window title.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorviDor.Forms
{
    /// <summary>
    /// Asks for the options of a report before it is printed. For the patient medication
    /// profile these are whether to hide the alternative brands and the indications.
    /// </summary>
    public class fmParameters : Form
    {
        /// <summary>
        /// The only member; it selects the window title.
        /// </summary>
        public enum ParameterFor { PatientMedication }

        private CheckBox pHideAltBrands;
        private CheckBox pHideIndications;
        private Button bnOK;
        private Button bnCancel;

        public fmParameters(ParameterFor parameterFor)
        {
            InitializeComponent();
            if (parameterFor == ParameterFor.PatientMedication)
                this.Text = "Patient Medication Profile";
        }

        /// <summary>
        /// Reads the check box directly, so it reports the state at closing, whether OK or Cancel
        /// was used.
        /// </summary>
        public bool HideAltBrands
        {
            get { return pHideAltBrands.Checked; }
        }

        public bool HideIndications
        {
            get { return pHideIndications.Checked; }
        }

        private void InitializeComponent()
        {
            this.pHideAltBrands = new CheckBox();
            this.pHideIndications = new CheckBox();
            this.bnOK = new Button();
            this.bnCancel = new Button();
            this.SuspendLayout();
            // 
            // pHideAltBrands
            // 
            this.pHideAltBrands.AutoSize = true;
            this.pHideAltBrands.Location = new Point(20, 20);
            this.pHideAltBrands.Name = "pHideAltBrands";
            this.pHideAltBrands.TabIndex = 0;
            this.pHideAltBrands.Text = "Hide alternative brands";
            // 
            // pHideIndications
            // 
            this.pHideIndications.AutoSize = true;
            this.pHideIndications.Location = new Point(20, 48);
            this.pHideIndications.Name = "pHideIndications";
            this.pHideIndications.TabIndex = 1;
            this.pHideIndications.Text = "Hide indications";
            // 
            // bnOK
            // 
            this.bnOK.DialogResult = DialogResult.OK;
            this.bnOK.Location = new Point(96, 90);
            this.bnOK.Name = "bnOK";
            this.bnOK.Size = new Size(80, 26);
            this.bnOK.TabIndex = 2;
            this.bnOK.Text = "OK";
            // 
            // bnCancel
            // 
            this.bnCancel.DialogResult = DialogResult.Cancel;
            this.bnCancel.Location = new Point(184, 90);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new Size(80, 26);
            this.bnCancel.TabIndex = 3;
            this.bnCancel.Text = "Cancel";
            // 
            // fmParameters
            // 
            this.AcceptButton = this.bnOK;
            this.CancelButton = this.bnCancel;
            this.ClientSize = new Size(280, 130);
            this.Controls.Add(this.pHideAltBrands);
            this.Controls.Add(this.pHideIndications);
            this.Controls.Add(this.bnOK);
            this.Controls.Add(this.bnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fmParameters";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
