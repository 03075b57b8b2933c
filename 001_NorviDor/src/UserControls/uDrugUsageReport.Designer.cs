namespace NorviDor.UserControls
{
    partial class uDrugUsageReport
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbPrinters = new System.Windows.Forms.ComboBox();
            this.bnProperties = new System.Windows.Forms.Button();
            this.panel3 = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pTo = new System.Windows.Forms.DateTimePicker();
            this.pFrom = new System.Windows.Forms.DateTimePicker();
            this.bUsageChart = new System.Windows.Forms.Button();
            this.bPatientListing = new System.Windows.Forms.Button();
            this.pPsychotropic = new System.Windows.Forms.RadioButton();
            this.pBlood = new System.Windows.Forms.RadioButton();
            this.pEyes = new System.Windows.Forms.RadioButton();
            this.pAntibiotics = new System.Windows.Forms.RadioButton();
            this.label14 = new System.Windows.Forms.Label();
            this.cbFacilities = new System.Windows.Forms.ComboBox();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.cbPrinters);
            this.panel1.Controls.Add(this.bnProperties);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(810, 63);
            this.panel1.TabIndex = 72;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Blue;
            this.label7.Location = new System.Drawing.Point(3, 6);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(220, 27);
            this.label7.TabIndex = 62;
            this.label7.Text = "Drug Usage Report";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(8, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Printers";
            // 
            // cbPrinters
            // 
            this.cbPrinters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrinters.FormattingEnabled = true;
            this.cbPrinters.Location = new System.Drawing.Point(77, 34);
            this.cbPrinters.Name = "cbPrinters";
            this.cbPrinters.Size = new System.Drawing.Size(367, 23);
            this.cbPrinters.TabIndex = 60;
            // 
            // bnProperties
            // 
            this.bnProperties.Location = new System.Drawing.Point(470, 34);
            this.bnProperties.Name = "bnProperties";
            this.bnProperties.Size = new System.Drawing.Size(87, 22);
            this.bnProperties.TabIndex = 61;
            this.bnProperties.Text = "Properties";
            this.bnProperties.UseVisualStyleBackColor = true;
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Transparent;
            this.panel3.Controls.Add(this.groupBox1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 63);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(810, 600);
            this.panel3.TabIndex = 74;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.panel5);
            this.groupBox1.Controls.Add(this.panel4);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(810, 600);
            this.groupBox1.TabIndex = 62;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Patients";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.crystalReportViewer1);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(3, 104);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(804, 493);
            this.panel5.TabIndex = 63;
            // 
            // crystalReportViewer1
            // 
            this.crystalReportViewer1.ActiveViewIndex = -1;
            this.crystalReportViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewer1.Cursor = System.Windows.Forms.Cursors.Default;
            this.crystalReportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.crystalReportViewer1.Location = new System.Drawing.Point(0, 0);
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.SelectionFormula = "";
            this.crystalReportViewer1.Size = new System.Drawing.Size(804, 493);
            this.crystalReportViewer1.TabIndex = 2;
            this.crystalReportViewer1.ViewTimeSelectionFormula = "";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.label6);
            this.panel4.Controls.Add(this.label3);
            this.panel4.Controls.Add(this.pTo);
            this.panel4.Controls.Add(this.pFrom);
            this.panel4.Controls.Add(this.bUsageChart);
            this.panel4.Controls.Add(this.bPatientListing);
            this.panel4.Controls.Add(this.pPsychotropic);
            this.panel4.Controls.Add(this.pBlood);
            this.panel4.Controls.Add(this.pEyes);
            this.panel4.Controls.Add(this.pAntibiotics);
            this.panel4.Controls.Add(this.label14);
            this.panel4.Controls.Add(this.cbFacilities);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(3, 17);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(804, 87);
            this.panel4.TabIndex = 59;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial", 9.75F);
            this.label6.Location = new System.Drawing.Point(30, 61);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(21, 16);
            this.label6.TabIndex = 75;
            this.label6.Text = "To";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(26, 37);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 16);
            this.label3.TabIndex = 74;
            this.label3.Text = "From";
            // 
            // pTo
            // 
            this.pTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.pTo.Location = new System.Drawing.Point(72, 61);
            this.pTo.Name = "pTo";
            this.pTo.Size = new System.Drawing.Size(128, 21);
            this.pTo.TabIndex = 73;
            // 
            // pFrom
            // 
            this.pFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.pFrom.Location = new System.Drawing.Point(72, 37);
            this.pFrom.Name = "pFrom";
            this.pFrom.Size = new System.Drawing.Size(128, 21);
            this.pFrom.TabIndex = 72;
            // 
            // bUsageChart
            // 
            this.bUsageChart.Image = global::NorviDor.Properties.Resources.Print24;
            this.bUsageChart.Location = new System.Drawing.Point(618, 36);
            this.bUsageChart.Name = "bUsageChart";
            this.bUsageChart.Size = new System.Drawing.Size(102, 38);
            this.bUsageChart.TabIndex = 71;
            this.bUsageChart.Text = "Usage Chart";
            this.bUsageChart.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bUsageChart.UseVisualStyleBackColor = true;
            this.bUsageChart.Click += new System.EventHandler(this.bUsageChart_Click);
            // 
            // bPatientListing
            // 
            this.bPatientListing.Image = global::NorviDor.Properties.Resources.Print24;
            this.bPatientListing.Location = new System.Drawing.Point(510, 37);
            this.bPatientListing.Name = "bPatientListing";
            this.bPatientListing.Size = new System.Drawing.Size(102, 38);
            this.bPatientListing.TabIndex = 70;
            this.bPatientListing.Text = "Patient Listing";
            this.bPatientListing.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bPatientListing.UseVisualStyleBackColor = true;
            this.bPatientListing.Click += new System.EventHandler(this.bPatientListing_Click);
            // 
            // pPsychotropic
            // 
            this.pPsychotropic.AutoSize = true;
            this.pPsychotropic.Location = new System.Drawing.Point(227, 58);
            this.pPsychotropic.Name = "pPsychotropic";
            this.pPsychotropic.Size = new System.Drawing.Size(132, 19);
            this.pPsychotropic.TabIndex = 59;
            this.pPsychotropic.TabStop = true;
            this.pPsychotropic.Text = "Psychotropic Drugs";
            this.pPsychotropic.UseVisualStyleBackColor = true;
            // 
            // pBlood
            // 
            this.pBlood.AutoSize = true;
            this.pBlood.Location = new System.Drawing.Point(379, 58);
            this.pBlood.Name = "pBlood";
            this.pBlood.Size = new System.Drawing.Size(87, 19);
            this.pBlood.TabIndex = 58;
            this.pBlood.TabStop = true;
            this.pBlood.Text = "Blood Drug";
            this.pBlood.UseVisualStyleBackColor = true;
            // 
            // pEyes
            // 
            this.pEyes.AutoSize = true;
            this.pEyes.Location = new System.Drawing.Point(379, 36);
            this.pEyes.Name = "pEyes";
            this.pEyes.Size = new System.Drawing.Size(108, 19);
            this.pEyes.TabIndex = 57;
            this.pEyes.TabStop = true;
            this.pEyes.Text = "Eye Conditions";
            this.pEyes.UseVisualStyleBackColor = true;
            // 
            // pAntibiotics
            // 
            this.pAntibiotics.AutoSize = true;
            this.pAntibiotics.Checked = true;
            this.pAntibiotics.Location = new System.Drawing.Point(227, 37);
            this.pAntibiotics.Name = "pAntibiotics";
            this.pAntibiotics.Size = new System.Drawing.Size(118, 19);
            this.pAntibiotics.TabIndex = 56;
            this.pAntibiotics.TabStop = true;
            this.pAntibiotics.Text = "Antibiotics Drugs";
            this.pAntibiotics.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Location = new System.Drawing.Point(16, 11);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(44, 15);
            this.label14.TabIndex = 54;
            this.label14.Text = "Facility";
            // 
            // cbFacilities
            // 
            this.cbFacilities.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFacilities.FormattingEnabled = true;
            this.cbFacilities.Location = new System.Drawing.Point(72, 8);
            this.cbFacilities.Name = "cbFacilities";
            this.cbFacilities.Size = new System.Drawing.Size(306, 23);
            this.cbFacilities.Sorted = true;
            this.cbFacilities.TabIndex = 55;
            this.cbFacilities.SelectedIndexChanged += new System.EventHandler(this.cbFacilities_SelectedIndexChanged);
            // 
            // uDrugUsageReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "uDrugUsageReport";
            this.Size = new System.Drawing.Size(810, 663);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbPrinters;
        private System.Windows.Forms.Button bnProperties;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel5;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cbFacilities;
        private System.Windows.Forms.RadioButton pPsychotropic;
        private System.Windows.Forms.RadioButton pBlood;
        private System.Windows.Forms.RadioButton pEyes;
        private System.Windows.Forms.RadioButton pAntibiotics;
        private System.Windows.Forms.Button bPatientListing;
        private System.Windows.Forms.Button bUsageChart;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker pTo;
        private System.Windows.Forms.DateTimePicker pFrom;
    }
}
