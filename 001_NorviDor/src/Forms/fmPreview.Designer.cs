namespace NorviDor.Forms {
    partial class fmPreview {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private NorviDor.Reports.CrPackingDispensed CrPackingDispensed1;
        private System.Windows.Forms.Button bnCancel;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;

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
            this.bnCancel = new System.Windows.Forms.Button();
            this.CrPackingDispensed1 = new NorviDor.Reports.CrPackingDispensed();
            this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 337);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(602, 51);
            this.panel1.TabIndex = 0;
            // 
            // bnCancel
            // 
            this.bnCancel.Image = NorviDor.Properties.Resources.Undo24;
            this.bnCancel.Location = new System.Drawing.Point(246, 16);
            this.bnCancel.Name = "bnCancel";
            this.bnCancel.Size = new System.Drawing.Size(92, 29);
            this.bnCancel.TabIndex = 3;
            this.bnCancel.Text = "Exit";
            this.bnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bnCancel.UseVisualStyleBackColor = true;
            this.bnCancel.Click += new System.EventHandler(this.bnCancel_Click);
            // 
            // crystalReportViewer1
            // 
            this.crystalReportViewer1.ActiveViewIndex = -1;
            this.crystalReportViewer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewer1.Cursor = System.Windows.Forms.Cursors.Default;
            this.crystalReportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.crystalReportViewer1.Location = new System.Drawing.Point(0, 0);
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.Size = new System.Drawing.Size(602, 337);
            this.crystalReportViewer1.TabIndex = 1;
            this.crystalReportViewer1.ToolPanelView = CrystalDecisions.Windows.Forms.ToolPanelViewType.None;
            // 
            // fmPreview
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(602, 388);
            this.Controls.Add(this.crystalReportViewer1);
            this.Controls.Add(this.panel1);
            this.Name = "fmPreview";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "fmPreview";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.fmPreview_Resize);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
