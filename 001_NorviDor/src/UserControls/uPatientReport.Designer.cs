namespace NorviDor.UserControls
{
    partial class uPatientReport
    {
        private System.ComponentModel.IContainer components = null;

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
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbNotPackedFirst = new System.Windows.Forms.RadioButton();
            this.bPatientListing = new System.Windows.Forms.Button();
            this.rbPackedFirst = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbFacility = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pFrom = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.pTo = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.crvPatients = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbNotPackedFirst);
            this.panel1.Controls.Add(this.bPatientListing);
            this.panel1.Controls.Add(this.rbPackedFirst);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.cbFacility);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.pFrom);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.pTo);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(945, 105);
            this.panel1.TabIndex = 0;
            // 
            // rbNotPackedFirst
            // 
            this.rbNotPackedFirst.AutoSize = true;
            this.rbNotPackedFirst.Location = new System.Drawing.Point(810, 59);
            this.rbNotPackedFirst.Name = "rbNotPackedFirst";
            this.rbNotPackedFirst.Size = new System.Drawing.Size(115, 19);
            this.rbNotPackedFirst.TabIndex = 8;
            this.rbNotPackedFirst.TabStop = true;
            this.rbNotPackedFirst.Text = "Not Packed First";
            this.rbNotPackedFirst.UseVisualStyleBackColor = true;
            this.rbNotPackedFirst.Visible = false;
            // 
            // bPatientListing
            // 
            this.bPatientListing.Image = global::NorviDor.Properties.Resources.Print24;
            this.bPatientListing.Location = new System.Drawing.Point(524, 45);
            this.bPatientListing.Name = "bPatientListing";
            this.bPatientListing.Size = new System.Drawing.Size(119, 47);
            this.bPatientListing.TabIndex = 71;
            this.bPatientListing.Text = "Patient Listing";
            this.bPatientListing.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bPatientListing.UseVisualStyleBackColor = true;
            this.bPatientListing.Click += new System.EventHandler(this.bPatientListing_Click);
            // 
            // rbPackedFirst
            // 
            this.rbPackedFirst.AutoSize = true;
            this.rbPackedFirst.Location = new System.Drawing.Point(694, 51);
            this.rbPackedFirst.Name = "rbPackedFirst";
            this.rbPackedFirst.Size = new System.Drawing.Size(93, 19);
            this.rbPackedFirst.TabIndex = 7;
            this.rbPackedFirst.TabStop = true;
            this.rbPackedFirst.Text = "Packed First";
            this.rbPackedFirst.UseVisualStyleBackColor = true;
            this.rbPackedFirst.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Blue;
            this.label7.Location = new System.Drawing.Point(6, 5);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(407, 27);
            this.label7.TabIndex = 63;
            this.label7.Text = "Patient Packed && Not Packed Report";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(649, 53);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 15);
            this.label4.TabIndex = 6;
            this.label4.Text = "Sort";
            this.label4.Visible = false;
            // 
            // cbFacility
            // 
            this.cbFacility.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFacility.FormattingEnabled = true;
            this.cbFacility.Location = new System.Drawing.Point(158, 45);
            this.cbFacility.Name = "cbFacility";
            this.cbFacility.Size = new System.Drawing.Size(338, 23);
            this.cbFacility.Sorted = true;
            this.cbFacility.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(108, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Facility";
            // 
            // pFrom
            // 
            this.pFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.pFrom.Location = new System.Drawing.Point(158, 74);
            this.pFrom.Name = "pFrom";
            this.pFrom.Size = new System.Drawing.Size(110, 21);
            this.pFrom.TabIndex = 3;
            this.pFrom.ValueChanged += new System.EventHandler(this.pFrom_ValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 79);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(133, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "Transaction Date From";
            // 
            // pTo
            // 
            this.pTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.pTo.Location = new System.Drawing.Point(300, 74);
            this.pTo.Name = "pTo";
            this.pTo.Size = new System.Drawing.Size(110, 21);
            this.pTo.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(274, 79);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(20, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "To";
            // 
            // crvPatients
            // 
            this.crvPatients.ActiveViewIndex = -1;
            this.crvPatients.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crvPatients.Cursor = System.Windows.Forms.Cursors.Default;
            this.crvPatients.Dock = System.Windows.Forms.DockStyle.Fill;
            this.crvPatients.Location = new System.Drawing.Point(0, 0);
            this.crvPatients.Name = "crvPatients";
            this.crvPatients.Size = new System.Drawing.Size(945, 723);
            this.crvPatients.TabIndex = 1;
            this.crvPatients.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.crvPatients);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 105);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(945, 723);
            this.panel3.TabIndex = 2;
            // 
            // uPatientReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "uPatientReport";
            this.Size = new System.Drawing.Size(945, 828);
            this.Load += new System.EventHandler(this.uPatientReport_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbFacility;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker pFrom;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker pTo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RadioButton rbNotPackedFirst;
        private System.Windows.Forms.RadioButton rbPackedFirst;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crvPatients;
        private System.Windows.Forms.Button bPatientListing;
        private System.Windows.Forms.Panel panel3;
    }
}
