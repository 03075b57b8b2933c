namespace NorviDor.Forms
{
    partial class fmBulkImportFREDPak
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmBulkImportFREDPak));
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pNurseCodeLabel = new System.Windows.Forms.Label();
            this.pNurseCode = new System.Windows.Forms.Label();
            this.pFacility = new System.Windows.Forms.ListBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.bImportData = new Syncfusion.Windows.Forms.ButtonAdv();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(354, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(291, 266);
            this.label2.TabIndex = 10;
            this.label2.Text = resources.GetString("label2.Text");
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(161, 15);
            this.label1.TabIndex = 13;
            this.label1.Text = "Select one facility to import";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // pNurseCodeLabel
            // 
            this.pNurseCodeLabel.AutoSize = true;
            this.pNurseCodeLabel.Location = new System.Drawing.Point(3, 336);
            this.pNurseCodeLabel.Name = "pNurseCodeLabel";
            this.pNurseCodeLabel.Size = new System.Drawing.Size(161, 15);
            this.pNurseCodeLabel.TabIndex = 15;
            this.pNurseCodeLabel.Text = "Code of the Selected Facility";
            // 
            // pNurseCode
            // 
            this.pNurseCode.AutoSize = true;
            this.pNurseCode.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pNurseCode.ForeColor = System.Drawing.Color.Blue;
            this.pNurseCode.Location = new System.Drawing.Point(3, 359);
            this.pNurseCode.Name = "pNurseCode";
            this.pNurseCode.Size = new System.Drawing.Size(19, 19);
            this.pNurseCode.TabIndex = 16;
            this.pNurseCode.Text = "?";
            // 
            // pFacility
            // 
            this.pFacility.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pFacility.FormattingEnabled = true;
            this.pFacility.ItemHeight = 15;
            this.pFacility.Location = new System.Drawing.Point(3, 29);
            this.pFacility.Name = "pFacility";
            this.pFacility.Size = new System.Drawing.Size(329, 304);
            this.pFacility.Sorted = true;
            this.pFacility.TabIndex = 17;
            this.pFacility.SelectedIndexChanged += new System.EventHandler(this.pFacility_SelectedIndexChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 95.17046F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 4.829545F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 336F));
            this.tableLayoutPanel1.Controls.Add(this.pFacility, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.pNurseCodeLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.pNurseCode, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.bImportData, 2, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.874016F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 92.12598F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 37F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(688, 397);
            this.tableLayoutPanel1.TabIndex = 21;
            // 
            // bImportData
            // 
            this.bImportData.BackColor = System.Drawing.Color.OliveDrab;
            this.bImportData.BeforeTouchSize = new System.Drawing.Size(144, 32);
            this.bImportData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bImportData.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.bImportData.ForeColor = System.Drawing.Color.White;
            this.bImportData.IsBackStageButton = false;
            this.bImportData.Location = new System.Drawing.Point(354, 362);
            this.bImportData.Name = "bImportData";
            this.bImportData.Size = new System.Drawing.Size(144, 32);
            this.bImportData.TabIndex = 21;
            this.bImportData.Text = "Begin Import";
            this.bImportData.Click += new System.EventHandler(this.bImportData_Click);
            // 
            // fmBulkImportFREDPak
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderColor = System.Drawing.Color.DarkOliveGreen;
            this.BorderThickness = 3;
            this.CaptionBarColor = System.Drawing.Color.DarkOliveGreen;
            this.CaptionForeColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(688, 397);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "fmBulkImportFREDPak";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ShowMaximizeBox = false;
            this.ShowMinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import Data From FREDPak";
            this.Load += new System.EventHandler(this.fmBulkImportFREDPak_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label pNurseCodeLabel;
        private System.Windows.Forms.Label pNurseCode;
        private System.Windows.Forms.ListBox pFacility;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Syncfusion.Windows.Forms.ButtonAdv bImportData;
    }
}
