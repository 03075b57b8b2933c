namespace NorviDor.UserControls
{
    partial class uQuickDispense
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
            System.Windows.Forms.DataGridViewCellStyle alternatingRowsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle columnHeadersStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowsStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle medicationStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle currentBalanceStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle tabletsPerCycleStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel5 = new System.Windows.Forms.Panel();
            this.pSwitchOffPrinting = new System.Windows.Forms.CheckBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label14 = new System.Windows.Forms.Label();
            this.btnSearchQD = new Syncfusion.Windows.Forms.ButtonAdv();
            this.pProductQuickDispenseReport = new System.Windows.Forms.CheckBox();
            this.btnQuickDispense = new Syncfusion.Windows.Forms.ButtonAdv();
            this.pPatientQP = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.pFacilityQP = new System.Windows.Forms.ComboBox();
            this.dgQuickDispense = new System.Windows.Forms.DataGridView();
            this.pPatientName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pMedication = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ScriptMedication = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pCurrentBalance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pTabletsPerCycle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pRepeatsLeft = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qpLastDispense = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pDaysSinceLastDispense = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pExportToQuickDispense = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.qpPatientId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qpDrugCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qpNewScriptNeeded = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qpBalanceId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qpForecast1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qpForecast2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qpForecast3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qpForecast4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.qpFredPatientId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Generic = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NewScript = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Expired = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel5.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgQuickDispense)).BeginInit();
            this.SuspendLayout();
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.pSwitchOffPrinting);
            this.panel5.Controls.Add(this.flowLayoutPanel1);
            this.panel5.Controls.Add(this.btnSearchQD);
            this.panel5.Controls.Add(this.pProductQuickDispenseReport);
            this.panel5.Controls.Add(this.btnQuickDispense);
            this.panel5.Controls.Add(this.pPatientQP);
            this.panel5.Controls.Add(this.label18);
            this.panel5.Controls.Add(this.label19);
            this.panel5.Controls.Add(this.pFacilityQP);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(1155, 66);
            this.panel5.TabIndex = 78;
            // 
            // pSwitchOffPrinting
            // 
            this.pSwitchOffPrinting.AutoSize = true;
            this.pSwitchOffPrinting.Checked = true;
            this.pSwitchOffPrinting.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pSwitchOffPrinting.Location = new System.Drawing.Point(635, 41);
            this.pSwitchOffPrinting.Name = "pSwitchOffPrinting";
            this.pSwitchOffPrinting.Size = new System.Drawing.Size(122, 19);
            this.pSwitchOffPrinting.TabIndex = 75;
            this.pSwitchOffPrinting.Text = "Switch off printing";
            this.pSwitchOffPrinting.UseVisualStyleBackColor = true;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.flowLayoutPanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowLayoutPanel1.Controls.Add(this.panel6);
            this.flowLayoutPanel1.Controls.Add(this.label14);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(635, 8);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(216, 27);
            this.flowLayoutPanel1.TabIndex = 74;
            // 
            // panel6
            // 
            this.panel6.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.panel6.BackColor = System.Drawing.Color.LightSalmon;
            this.panel6.Location = new System.Drawing.Point(3, 3);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(26, 20);
            this.panel6.TabIndex = 71;
            // 
            // label14
            // 
            this.label14.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(35, 5);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(170, 15);
            this.label14.TabIndex = 1;
            this.label14.Text = "Dispensed in the last 20 days";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnSearchQD
            // 
            this.btnSearchQD.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.btnSearchQD.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            this.btnSearchQD.BeforeTouchSize = new System.Drawing.Size(75, 38);
            this.btnSearchQD.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearchQD.ForeColor = System.Drawing.Color.White;
            this.btnSearchQD.IsBackStageButton = false;
            this.btnSearchQD.Location = new System.Drawing.Point(426, 8);
            this.btnSearchQD.Name = "btnSearchQD";
            this.btnSearchQD.Size = new System.Drawing.Size(75, 38);
            this.btnSearchQD.TabIndex = 71;
            this.btnSearchQD.Text = "Search";
            this.btnSearchQD.Click += new System.EventHandler(this.bSearchQP_Click);
            // 
            // pProductQuickDispenseReport
            // 
            this.pProductQuickDispenseReport.AutoSize = true;
            this.pProductQuickDispenseReport.Checked = true;
            this.pProductQuickDispenseReport.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pProductQuickDispenseReport.Location = new System.Drawing.Point(207, 37);
            this.pProductQuickDispenseReport.Name = "pProductQuickDispenseReport";
            this.pProductQuickDispenseReport.Size = new System.Drawing.Size(203, 19);
            this.pProductQuickDispenseReport.TabIndex = 70;
            this.pProductQuickDispenseReport.Text = "Produce Quick Dispense Report";
            this.pProductQuickDispenseReport.UseVisualStyleBackColor = true;
            // 
            // btnQuickDispense
            // 
            this.btnQuickDispense.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.btnQuickDispense.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnQuickDispense.BeforeTouchSize = new System.Drawing.Size(122, 38);
            this.btnQuickDispense.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnQuickDispense.ForeColor = System.Drawing.Color.White;
            this.btnQuickDispense.IsBackStageButton = false;
            this.btnQuickDispense.Location = new System.Drawing.Point(507, 8);
            this.btnQuickDispense.Name = "btnQuickDispense";
            this.btnQuickDispense.Size = new System.Drawing.Size(122, 38);
            this.btnQuickDispense.TabIndex = 69;
            this.btnQuickDispense.Text = "Quick Dispense";
            this.btnQuickDispense.Click += new System.EventHandler(this.btnQuickDispense_Click);
            // 
            // pPatientQP
            // 
            this.pPatientQP.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.pPatientQP.Location = new System.Drawing.Point(53, 38);
            this.pPatientQP.Name = "pPatientQP";
            this.pPatientQP.Size = new System.Drawing.Size(131, 21);
            this.pPatientQP.TabIndex = 62;
            this.pPatientQP.KeyUp += new System.Windows.Forms.KeyEventHandler(this.pPatientQP_KeyUp);
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.BackColor = System.Drawing.Color.Transparent;
            this.label18.Location = new System.Drawing.Point(3, 38);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(45, 15);
            this.label18.TabIndex = 61;
            this.label18.Text = "Patient";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.BackColor = System.Drawing.Color.Transparent;
            this.label19.Location = new System.Drawing.Point(3, 12);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(44, 15);
            this.label19.TabIndex = 0;
            this.label19.Text = "Facility";
            // 
            // pFacilityQP
            // 
            this.pFacilityQP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pFacilityQP.FormattingEnabled = true;
            this.pFacilityQP.Location = new System.Drawing.Point(53, 9);
            this.pFacilityQP.Name = "pFacilityQP";
            this.pFacilityQP.Size = new System.Drawing.Size(367, 23);
            this.pFacilityQP.Sorted = true;
            this.pFacilityQP.TabIndex = 60;
            // 
            // dgQuickDispense
            // 
            this.dgQuickDispense.AllowUserToAddRows = false;
            this.dgQuickDispense.AllowUserToDeleteRows = false;
            alternatingRowsStyle.BackColor = System.Drawing.Color.Azure;
            this.dgQuickDispense.AlternatingRowsDefaultCellStyle = alternatingRowsStyle;
            this.dgQuickDispense.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            columnHeadersStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            columnHeadersStyle.BackColor = System.Drawing.SystemColors.Control;
            columnHeadersStyle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            columnHeadersStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            columnHeadersStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            columnHeadersStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            columnHeadersStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgQuickDispense.ColumnHeadersDefaultCellStyle = columnHeadersStyle;
            this.dgQuickDispense.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgQuickDispense.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.pPatientName,
            this.pMedication,
            this.ScriptMedication,
            this.pCurrentBalance,
            this.pTabletsPerCycle,
            this.pRepeatsLeft,
            this.qpLastDispense,
            this.pDaysSinceLastDispense,
            this.pExportToQuickDispense,
            this.qpPatientId,
            this.qpDrugCode,
            this.qpNewScriptNeeded,
            this.qpBalanceId,
            this.qpForecast1,
            this.qpForecast2,
            this.qpForecast3,
            this.qpForecast4,
            this.qpFredPatientId,
            this.Generic,
            this.NewScript,
            this.Expired});
            this.dgQuickDispense.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgQuickDispense.Location = new System.Drawing.Point(0, 66);
            this.dgQuickDispense.MultiSelect = false;
            this.dgQuickDispense.Name = "dgQuickDispense";
            this.dgQuickDispense.RowHeadersVisible = false;
            rowsStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgQuickDispense.RowsDefaultCellStyle = rowsStyle;
            this.dgQuickDispense.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgQuickDispense.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgQuickDispense.Size = new System.Drawing.Size(1155, 563);
            this.dgQuickDispense.TabIndex = 79;
            this.dgQuickDispense.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dgQuickDispense_CellFormatting);
            // 
            // pPatientName
            // 
            this.pPatientName.DataPropertyName = "PatientName";
            this.pPatientName.HeaderText = "Patient Name";
            this.pPatientName.Name = "pPatientName";
            this.pPatientName.Width = 200;
            // 
            // pMedication
            // 
            this.pMedication.DataPropertyName = "Medication";
            medicationStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.pMedication.DefaultCellStyle = medicationStyle;
            this.pMedication.HeaderText = "Medication";
            this.pMedication.Name = "pMedication";
            this.pMedication.Width = 250;
            // 
            // ScriptMedication
            // 
            this.ScriptMedication.DataPropertyName = "ScriptMedication";
            this.ScriptMedication.HeaderText = "Script Medication";
            this.ScriptMedication.Name = "ScriptMedication";
            this.ScriptMedication.Width = 250;
            // 
            // pCurrentBalance
            // 
            this.pCurrentBalance.DataPropertyName = "CurrBalance";
            currentBalanceStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.pCurrentBalance.DefaultCellStyle = currentBalanceStyle;
            this.pCurrentBalance.HeaderText = "Current Balance";
            this.pCurrentBalance.Name = "pCurrentBalance";
            // 
            // pTabletsPerCycle
            // 
            this.pTabletsPerCycle.DataPropertyName = "WeeklyUsage";
            tabletsPerCycleStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.pTabletsPerCycle.DefaultCellStyle = tabletsPerCycleStyle;
            this.pTabletsPerCycle.HeaderText = "Tablets per Cycle";
            this.pTabletsPerCycle.Name = "pTabletsPerCycle";
            // 
            // pRepeatsLeft
            // 
            this.pRepeatsLeft.DataPropertyName = "RepeatsLeft";
            this.pRepeatsLeft.HeaderText = "Repeats Left";
            this.pRepeatsLeft.Name = "pRepeatsLeft";
            // 
            // qpLastDispense
            // 
            this.qpLastDispense.DataPropertyName = "LastDispense";
            this.qpLastDispense.HeaderText = "Last Dispense";
            this.qpLastDispense.Name = "qpLastDispense";
            // 
            // pDaysSinceLastDispense
            // 
            this.pDaysSinceLastDispense.DataPropertyName = "DaysSinceLastDispense";
            this.pDaysSinceLastDispense.HeaderText = "Days Since Last Dispense";
            this.pDaysSinceLastDispense.Name = "pDaysSinceLastDispense";
            // 
            // pExportToQuickDispense
            // 
            this.pExportToQuickDispense.DataPropertyName = "ToQP";
            this.pExportToQuickDispense.HeaderText = "Quick Dispense";
            this.pExportToQuickDispense.Name = "pExportToQuickDispense";
            this.pExportToQuickDispense.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.pExportToQuickDispense.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // qpPatientId
            // 
            this.qpPatientId.DataPropertyName = "PatientId";
            this.qpPatientId.HeaderText = "PatientId";
            this.qpPatientId.Name = "qpPatientId";
            this.qpPatientId.Visible = false;
            // 
            // qpDrugCode
            // 
            this.qpDrugCode.DataPropertyName = "DrugCode";
            this.qpDrugCode.HeaderText = "DrugCode";
            this.qpDrugCode.Name = "qpDrugCode";
            this.qpDrugCode.Visible = false;
            // 
            // qpNewScriptNeeded
            // 
            this.qpNewScriptNeeded.DataPropertyName = "NewScriptNeeded";
            this.qpNewScriptNeeded.HeaderText = "NewScriptNeeded";
            this.qpNewScriptNeeded.Name = "qpNewScriptNeeded";
            this.qpNewScriptNeeded.Visible = false;
            // 
            // qpBalanceId
            // 
            this.qpBalanceId.DataPropertyName = "BalanceId";
            this.qpBalanceId.HeaderText = "BalanceId";
            this.qpBalanceId.Name = "qpBalanceId";
            this.qpBalanceId.Visible = false;
            // 
            // qpForecast1
            // 
            this.qpForecast1.DataPropertyName = "Forecast1";
            this.qpForecast1.HeaderText = "Forecast1";
            this.qpForecast1.Name = "qpForecast1";
            this.qpForecast1.Visible = false;
            // 
            // qpForecast2
            // 
            this.qpForecast2.DataPropertyName = "Forecast2";
            this.qpForecast2.HeaderText = "Forecast2";
            this.qpForecast2.Name = "qpForecast2";
            this.qpForecast2.Visible = false;
            // 
            // qpForecast3
            // 
            this.qpForecast3.DataPropertyName = "Forecast3";
            this.qpForecast3.HeaderText = "Forecast3";
            this.qpForecast3.Name = "qpForecast3";
            this.qpForecast3.Visible = false;
            // 
            // qpForecast4
            // 
            this.qpForecast4.DataPropertyName = "Forecast4";
            this.qpForecast4.HeaderText = "Forecast4";
            this.qpForecast4.Name = "qpForecast4";
            this.qpForecast4.Visible = false;
            // 
            // qpFredPatientId
            // 
            this.qpFredPatientId.DataPropertyName = "FredPatientId";
            this.qpFredPatientId.HeaderText = "FredPatientId";
            this.qpFredPatientId.Name = "qpFredPatientId";
            this.qpFredPatientId.Visible = false;
            // 
            // Generic
            // 
            this.Generic.DataPropertyName = "GenericCode";
            this.Generic.HeaderText = "Generic";
            this.Generic.Name = "Generic";
            this.Generic.Width = 80;
            // 
            // NewScript
            // 
            this.NewScript.DataPropertyName = "NewScript";
            this.NewScript.HeaderText = "NewScript";
            this.NewScript.Name = "NewScript";
            this.NewScript.Visible = false;
            // 
            // Expired
            // 
            this.Expired.DataPropertyName = "Expired";
            this.Expired.HeaderText = "Expired";
            this.Expired.Name = "Expired";
            this.Expired.Visible = false;
            // 
            // uQuickDispense
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgQuickDispense);
            this.Controls.Add(this.panel5);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "uQuickDispense";
            this.Size = new System.Drawing.Size(1155, 629);
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgQuickDispense)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.CheckBox pSwitchOffPrinting;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label14;
        private Syncfusion.Windows.Forms.ButtonAdv btnSearchQD;
        private System.Windows.Forms.CheckBox pProductQuickDispenseReport;
        private Syncfusion.Windows.Forms.ButtonAdv btnQuickDispense;
        private System.Windows.Forms.TextBox pPatientQP;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.ComboBox pFacilityQP;
        private System.Windows.Forms.DataGridView dgQuickDispense;
        private System.Windows.Forms.DataGridViewTextBoxColumn pPatientName;
        private System.Windows.Forms.DataGridViewTextBoxColumn pMedication;
        private System.Windows.Forms.DataGridViewTextBoxColumn ScriptMedication;
        private System.Windows.Forms.DataGridViewTextBoxColumn pCurrentBalance;
        private System.Windows.Forms.DataGridViewTextBoxColumn pTabletsPerCycle;
        private System.Windows.Forms.DataGridViewTextBoxColumn pRepeatsLeft;
        private System.Windows.Forms.DataGridViewTextBoxColumn qpLastDispense;
        private System.Windows.Forms.DataGridViewTextBoxColumn pDaysSinceLastDispense;
        private System.Windows.Forms.DataGridViewCheckBoxColumn pExportToQuickDispense;
        private System.Windows.Forms.DataGridViewTextBoxColumn qpPatientId;
        private System.Windows.Forms.DataGridViewTextBoxColumn qpDrugCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn qpNewScriptNeeded;
        private System.Windows.Forms.DataGridViewTextBoxColumn qpBalanceId;
        private System.Windows.Forms.DataGridViewTextBoxColumn qpForecast1;
        private System.Windows.Forms.DataGridViewTextBoxColumn qpForecast2;
        private System.Windows.Forms.DataGridViewTextBoxColumn qpForecast3;
        private System.Windows.Forms.DataGridViewTextBoxColumn qpForecast4;
        private System.Windows.Forms.DataGridViewTextBoxColumn qpFredPatientId;
        private System.Windows.Forms.DataGridViewTextBoxColumn Generic;
        private System.Windows.Forms.DataGridViewTextBoxColumn NewScript;
        private System.Windows.Forms.DataGridViewTextBoxColumn Expired;
    }
}
