namespace NorviDor.UserControls
{
    partial class uScriptTracking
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
            this.components = new System.ComponentModel.Container();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.pShowOnlyActiveMed = new System.Windows.Forms.CheckBox();
            this.pShowCeasedScripts = new System.Windows.Forms.CheckBox();
            this.btnRefresh = new Syncfusion.Windows.Forms.ButtonAdv();
            this.pSelectAll = new System.Windows.Forms.CheckBox();
            this.pApplyBalanceToGenericSub = new System.Windows.Forms.CheckBox();
            this.btnImport = new Syncfusion.Windows.Forms.ButtonAdv();
            this.btnMarkAsCeased = new Syncfusion.Windows.Forms.ButtonAdv();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.flowLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.pInfo = new System.Windows.Forms.Label();
            this.pResult = new System.Windows.Forms.DataGridView();
            this.FacilityName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PatientName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Script = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DrugName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Quantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NewQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DateDispensed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DateModified = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.TrackingID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pDirection = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IsActiveMedOnSameGeneric = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.uScriptTrackingValidator1 = new NorviDor.UserControls.uScriptTrackingValidator();
            this.flowLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pResult)).BeginInit();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.pShowOnlyActiveMed);
            this.flowLayoutPanel1.Controls.Add(this.pShowCeasedScripts);
            this.flowLayoutPanel1.Controls.Add(this.btnRefresh);
            this.flowLayoutPanel1.Controls.Add(this.pSelectAll);
            this.flowLayoutPanel1.Controls.Add(this.pApplyBalanceToGenericSub);
            this.flowLayoutPanel1.Controls.Add(this.btnImport);
            this.flowLayoutPanel1.Controls.Add(this.btnMarkAsCeased);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1052, 52);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // pShowOnlyActiveMed
            // 
            this.pShowOnlyActiveMed.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pShowOnlyActiveMed.Checked = true;
            this.pShowOnlyActiveMed.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pShowOnlyActiveMed.Location = new System.Drawing.Point(5, 7);
            this.pShowOnlyActiveMed.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.pShowOnlyActiveMed.Name = "pShowOnlyActiveMed";
            this.pShowOnlyActiveMed.Size = new System.Drawing.Size(143, 35);
            this.pShowOnlyActiveMed.TabIndex = 4;
            this.pShowOnlyActiveMed.Text = "Show active packed meds (and subs)";
            this.pShowOnlyActiveMed.UseVisualStyleBackColor = true;
            // 
            // pShowCeasedScripts
            // 
            this.pShowCeasedScripts.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pShowCeasedScripts.Location = new System.Drawing.Point(156, 7);
            this.pShowCeasedScripts.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.pShowCeasedScripts.Name = "pShowCeasedScripts";
            this.pShowCeasedScripts.Size = new System.Drawing.Size(103, 35);
            this.pShowCeasedScripts.TabIndex = 5;
            this.pShowCeasedScripts.Text = "Show ceased scripts";
            this.pShowCeasedScripts.UseVisualStyleBackColor = true;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnRefresh.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.btnRefresh.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            this.btnRefresh.BeforeTouchSize = new System.Drawing.Size(75, 40);
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefresh.ForeColor = System.Drawing.Color.White;
            this.btnRefresh.IsBackStageButton = false;
            this.btnRefresh.Location = new System.Drawing.Point(265, 4);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 40);
            this.btnRefresh.TabIndex = 0;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // pSelectAll
            // 
            this.pSelectAll.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.pSelectAll.Location = new System.Drawing.Point(348, 7);
            this.pSelectAll.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.pSelectAll.Name = "pSelectAll";
            this.pSelectAll.Size = new System.Drawing.Size(166, 35);
            this.pSelectAll.TabIndex = 1;
            this.pSelectAll.Text = "Select all (new, cancelled and quantity changed)";
            this.pSelectAll.UseVisualStyleBackColor = true;
            this.pSelectAll.CheckedChanged += new System.EventHandler(this.pSelectAll_CheckedChanged);
            // 
            // pApplyBalanceToGenericSub
            // 
            this.pApplyBalanceToGenericSub.Location = new System.Drawing.Point(520, 3);
            this.pApplyBalanceToGenericSub.Name = "pApplyBalanceToGenericSub";
            this.pApplyBalanceToGenericSub.Size = new System.Drawing.Size(163, 43);
            this.pApplyBalanceToGenericSub.TabIndex = 19;
            this.pApplyBalanceToGenericSub.Text = "Apply balance to generic substitution code";
            this.pApplyBalanceToGenericSub.UseVisualStyleBackColor = true;
            // 
            // btnImport
            // 
            this.btnImport.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnImport.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.btnImport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            this.btnImport.BeforeTouchSize = new System.Drawing.Size(87, 40);
            this.btnImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImport.ForeColor = System.Drawing.Color.White;
            this.btnImport.IsBackStageButton = false;
            this.btnImport.Location = new System.Drawing.Point(691, 4);
            this.btnImport.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(87, 40);
            this.btnImport.TabIndex = 3;
            this.btnImport.Text = "Import";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnMarkAsCeased
            // 
            this.btnMarkAsCeased.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.btnMarkAsCeased.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.btnMarkAsCeased.BackColor = System.Drawing.Color.Orchid;
            this.btnMarkAsCeased.BeforeTouchSize = new System.Drawing.Size(87, 40);
            this.btnMarkAsCeased.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMarkAsCeased.ForeColor = System.Drawing.Color.White;
            this.btnMarkAsCeased.IsBackStageButton = false;
            this.btnMarkAsCeased.Location = new System.Drawing.Point(786, 4);
            this.btnMarkAsCeased.Margin = new System.Windows.Forms.Padding(5, 3, 3, 3);
            this.btnMarkAsCeased.Name = "btnMarkAsCeased";
            this.btnMarkAsCeased.Size = new System.Drawing.Size(87, 40);
            this.btnMarkAsCeased.TabIndex = 6;
            this.btnMarkAsCeased.Text = "Don\'t Import";
            this.btnMarkAsCeased.Click += new System.EventHandler(this.btnMarkAsCeased_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(10, 0);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(330, 44);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Legend";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(208, 17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(105, 15);
            this.label6.TabIndex = 5;
            this.label6.Text = "Quantity Changed";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Gold;
            this.label5.ForeColor = System.Drawing.Color.LimeGreen;
            this.label5.Location = new System.Drawing.Point(176, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(28, 15);
            this.label5.TabIndex = 4;
            this.label5.Text = "       ";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(104, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(63, 15);
            this.label4.TabIndex = 3;
            this.label4.Text = "Cancelled";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Pink;
            this.label3.ForeColor = System.Drawing.Color.LimeGreen;
            this.label3.Location = new System.Drawing.Point(73, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(28, 15);
            this.label3.TabIndex = 2;
            this.label3.Text = "       ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(37, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 15);
            this.label2.TabIndex = 1;
            this.label2.Text = "New";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.LimeGreen;
            this.label1.ForeColor = System.Drawing.Color.LimeGreen;
            this.label1.Location = new System.Drawing.Point(6, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "       ";
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.groupBox1);
            this.flowLayoutPanel2.Controls.Add(this.pInfo);
            this.flowLayoutPanel2.Controls.Add(this.uScriptTrackingValidator1);
            this.flowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowLayoutPanel2.Location = new System.Drawing.Point(0, 372);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(1052, 45);
            this.flowLayoutPanel2.TabIndex = 1;
            // 
            // pInfo
            // 
            this.pInfo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.pInfo.AutoSize = true;
            this.pInfo.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pInfo.ForeColor = System.Drawing.Color.Red;
            this.pInfo.Location = new System.Drawing.Point(343, 14);
            this.pInfo.Name = "pInfo";
            this.pInfo.Size = new System.Drawing.Size(88, 16);
            this.pInfo.TabIndex = 1;
            this.pInfo.Text = "Information";
            // 
            // pResult
            // 
            this.pResult.AllowUserToAddRows = false;
            this.pResult.AllowUserToDeleteRows = false;
            this.pResult.AllowUserToOrderColumns = true;
            this.pResult.AllowUserToResizeRows = false;
            this.pResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.pResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.FacilityName,
            this.PatientName,
            this.Script,
            this.Status,
            this.DrugName,
            this.Quantity,
            this.NewQuantity,
            this.DateDispensed,
            this.DateModified,
            this.pSelected,
            this.TrackingID,
            this.pDirection,
            this.IsActiveMedOnSameGeneric});
            this.pResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pResult.Location = new System.Drawing.Point(0, 52);
            this.pResult.Name = "pResult";
            this.pResult.RowHeadersVisible = false;
            this.pResult.Size = new System.Drawing.Size(1052, 320);
            this.pResult.TabIndex = 2;
            this.pResult.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.pResult_RowPrePaint);
            // 
            // FacilityName
            // 
            this.FacilityName.DataPropertyName = "FacilityName";
            this.FacilityName.HeaderText = "Facility Name";
            this.FacilityName.Name = "FacilityName";
            this.FacilityName.Width = 150;
            // 
            // PatientName
            // 
            this.PatientName.DataPropertyName = "PatientName";
            this.PatientName.HeaderText = "Patient Name";
            this.PatientName.Name = "PatientName";
            this.PatientName.Width = 180;
            // 
            // Script
            // 
            this.Script.DataPropertyName = "ScriptNumber";
            this.Script.HeaderText = "Script";
            this.Script.Name = "Script";
            this.Script.Width = 60;
            // 
            // Status
            // 
            this.Status.DataPropertyName = "Status";
            this.Status.HeaderText = "Status";
            this.Status.Name = "Status";
            this.Status.Width = 70;
            // 
            // DrugName
            // 
            this.DrugName.DataPropertyName = "DrugName";
            this.DrugName.HeaderText = "Drug";
            this.DrugName.Name = "DrugName";
            this.DrugName.Width = 200;
            // 
            // Quantity
            // 
            this.Quantity.DataPropertyName = "Quantity";
            this.Quantity.HeaderText = "Initial Qty";
            this.Quantity.Name = "Quantity";
            this.Quantity.Width = 85;
            // 
            // NewQuantity
            // 
            this.NewQuantity.DataPropertyName = "NewQuantity";
            this.NewQuantity.HeaderText = "Updated Qty";
            this.NewQuantity.Name = "NewQuantity";
            // 
            // DateDispensed
            // 
            this.DateDispensed.DataPropertyName = "DateDispensed";
            this.DateDispensed.HeaderText = "Date Dispensed";
            this.DateDispensed.Name = "DateDispensed";
            this.DateDispensed.Width = 120;
            // 
            // DateModified
            // 
            this.DateModified.DataPropertyName = "DateModified";
            this.DateModified.HeaderText = "Date Modified";
            this.DateModified.Name = "DateModified";
            this.DateModified.Visible = false;
            this.DateModified.Width = 120;
            // 
            // pSelected
            // 
            this.pSelected.DataPropertyName = "Selected";
            this.pSelected.FalseValue = "False";
            this.pSelected.HeaderText = "";
            this.pSelected.Name = "pSelected";
            this.pSelected.TrueValue = "True";
            this.pSelected.Width = 40;
            // 
            // TrackingID
            // 
            this.TrackingID.DataPropertyName = "TrackingID";
            this.TrackingID.HeaderText = "ID";
            this.TrackingID.Name = "TrackingID";
            this.TrackingID.Visible = false;
            // 
            // pDirection
            // 
            this.pDirection.DataPropertyName = "Direction";
            this.pDirection.HeaderText = "Direction";
            this.pDirection.Name = "pDirection";
            this.pDirection.Visible = false;
            // 
            // IsActiveMedOnSameGeneric
            // 
            this.IsActiveMedOnSameGeneric.DataPropertyName = "IsActiveMedOnSameGeneric";
            this.IsActiveMedOnSameGeneric.HeaderText = "IsActiveMedOnSameGeneric";
            this.IsActiveMedOnSameGeneric.Name = "IsActiveMedOnSameGeneric";
            this.IsActiveMedOnSameGeneric.Visible = false;
            // 
            // uScriptTrackingValidator1
            // 
            this.uScriptTrackingValidator1.BackColor = System.Drawing.Color.Coral;
            this.uScriptTrackingValidator1.Location = new System.Drawing.Point(437, 3);
            this.uScriptTrackingValidator1.Name = "uScriptTrackingValidator1";
            this.uScriptTrackingValidator1.Size = new System.Drawing.Size(154, 34);
            this.uScriptTrackingValidator1.TabIndex = 2;
            this.uScriptTrackingValidator1.Visible = false;
            // 
            // uScriptTracking
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pResult);
            this.Controls.Add(this.flowLayoutPanel2);
            this.Controls.Add(this.flowLayoutPanel1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "uScriptTracking";
            this.Size = new System.Drawing.Size(1052, 417);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pResult)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel2;
        private Syncfusion.Windows.Forms.ButtonAdv btnRefresh;
        private System.Windows.Forms.DataGridView pResult;
        private System.Windows.Forms.CheckBox pSelectAll;
        private System.Windows.Forms.Label pInfo;
        private System.Windows.Forms.DataGridViewTextBoxColumn FacilityName;
        private System.Windows.Forms.DataGridViewTextBoxColumn PatientName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Script;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status;
        private uScriptTrackingValidator uScriptTrackingValidator1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DataGridViewTextBoxColumn DrugName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Quantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn NewQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn DateDispensed;
        private System.Windows.Forms.DataGridViewTextBoxColumn DateModified;
        private System.Windows.Forms.DataGridViewCheckBoxColumn pSelected;
        private System.Windows.Forms.DataGridViewTextBoxColumn TrackingID;
        private Syncfusion.Windows.Forms.ButtonAdv btnImport;
        private System.Windows.Forms.CheckBox pShowOnlyActiveMed;
        private System.Windows.Forms.CheckBox pShowCeasedScripts;
        private Syncfusion.Windows.Forms.ButtonAdv btnMarkAsCeased;
        private System.Windows.Forms.DataGridViewTextBoxColumn pDirection;
        private System.Windows.Forms.CheckBox pApplyBalanceToGenericSub;
        private System.Windows.Forms.DataGridViewTextBoxColumn IsActiveMedOnSameGeneric;
    }
}
