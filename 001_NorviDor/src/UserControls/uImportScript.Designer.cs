namespace NorviDor.UserControls
{
    partial class uImportScript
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
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnImport = new Syncfusion.Windows.Forms.ButtonAdv();
            this.btnSearch = new Syncfusion.Windows.Forms.ButtonAdv();
            this.pApplyBalanceToGenericSub = new System.Windows.Forms.CheckBox();
            this.pSkipBalanceUpdate = new System.Windows.Forms.CheckBox();
            this.pAutomaticallyAddDrug = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pOnlyShowScriptsLinkedToActivePackedMed = new System.Windows.Forms.CheckBox();
            this.pPatientName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbFacilities = new System.Windows.Forms.ComboBox();
            this.pTo = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pFrom = new System.Windows.Forms.DateTimePicker();
            this.pTitle = new System.Windows.Forms.Label();
            this.pResult = new System.Windows.Forms.DataGridView();
            this.srxno = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sdispdate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pfirstname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.psurname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sdrugcode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sdrugdesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.saltdesc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sqty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pnumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.imported = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.MaxDispenseAllowed = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RepeatNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ScriptType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FirstScriptNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.RepeatScriptNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Repeats = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Status = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ScriptStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Deferred = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Owing = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pDirection = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.GenericCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pResult)).BeginInit();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnImport);
            this.panel2.Controls.Add(this.btnSearch);
            this.panel2.Controls.Add(this.pApplyBalanceToGenericSub);
            this.panel2.Controls.Add(this.pSkipBalanceUpdate);
            this.panel2.Controls.Add(this.pAutomaticallyAddDrug);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.pOnlyShowScriptsLinkedToActivePackedMed);
            this.panel2.Controls.Add(this.pPatientName);
            this.panel2.Controls.Add(this.label6);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.cbFacilities);
            this.panel2.Controls.Add(this.pTo);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.pFrom);
            this.panel2.Controls.Add(this.pTitle);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(976, 133);
            this.panel2.TabIndex = 1;
            // 
            // btnImport
            // 
            this.btnImport.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.btnImport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.btnImport.BeforeTouchSize = new System.Drawing.Size(103, 42);
            this.btnImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImport.ForeColor = System.Drawing.Color.White;
            this.btnImport.IsBackStageButton = false;
            this.btnImport.Location = new System.Drawing.Point(574, 63);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(103, 42);
            this.btnImport.TabIndex = 20;
            this.btnImport.Text = "Import Selected Scripts";
            this.btnImport.Click += new System.EventHandler(this.bImportScript_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.btnSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            this.btnSearch.BeforeTouchSize = new System.Drawing.Size(103, 42);
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.ForeColor = System.Drawing.Color.White;
            this.btnSearch.IsBackStageButton = false;
            this.btnSearch.Location = new System.Drawing.Point(465, 63);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(103, 42);
            this.btnSearch.TabIndex = 19;
            this.btnSearch.Text = "Search";
            this.btnSearch.Click += new System.EventHandler(this.bRefresh_Click);
            // 
            // pApplyBalanceToGenericSub
            // 
            this.pApplyBalanceToGenericSub.AutoSize = true;
            this.pApplyBalanceToGenericSub.Location = new System.Drawing.Point(683, 65);
            this.pApplyBalanceToGenericSub.Name = "pApplyBalanceToGenericSub";
            this.pApplyBalanceToGenericSub.Size = new System.Drawing.Size(256, 19);
            this.pApplyBalanceToGenericSub.TabIndex = 18;
            this.pApplyBalanceToGenericSub.Text = "Apply balance to generic substitution code";
            this.pApplyBalanceToGenericSub.UseVisualStyleBackColor = true;
            this.pApplyBalanceToGenericSub.CheckedChanged += new System.EventHandler(this.pApplyBalanceToGenericSub_CheckedChanged);
            // 
            // pSkipBalanceUpdate
            // 
            this.pSkipBalanceUpdate.AutoSize = true;
            this.pSkipBalanceUpdate.Location = new System.Drawing.Point(683, 85);
            this.pSkipBalanceUpdate.Name = "pSkipBalanceUpdate";
            this.pSkipBalanceUpdate.Size = new System.Drawing.Size(138, 19);
            this.pSkipBalanceUpdate.TabIndex = 17;
            this.pSkipBalanceUpdate.Text = "Skip balance update";
            this.pSkipBalanceUpdate.UseVisualStyleBackColor = true;
            this.pSkipBalanceUpdate.CheckedChanged += new System.EventHandler(this.pSkipBalanceUpdate_CheckedChanged);
            // 
            // pAutomaticallyAddDrug
            // 
            this.pAutomaticallyAddDrug.AutoSize = true;
            this.pAutomaticallyAddDrug.Location = new System.Drawing.Point(574, 17);
            this.pAutomaticallyAddDrug.Name = "pAutomaticallyAddDrug";
            this.pAutomaticallyAddDrug.Size = new System.Drawing.Size(231, 19);
            this.pAutomaticallyAddDrug.TabIndex = 16;
            this.pAutomaticallyAddDrug.Text = "Automatically add new script to profile";
            this.pAutomaticallyAddDrug.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(44, 110);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(828, 15);
            this.label2.TabIndex = 15;
            this.label2.Text = "Patients must be already imported and only scripts not already imported will be listed.  Cancelled && deferred scripts will be excluded from the list.\r\n";
            // 
            // pOnlyShowScriptsLinkedToActivePackedMed
            // 
            this.pOnlyShowScriptsLinkedToActivePackedMed.AutoSize = true;
            this.pOnlyShowScriptsLinkedToActivePackedMed.Location = new System.Drawing.Point(574, 42);
            this.pOnlyShowScriptsLinkedToActivePackedMed.Name = "pOnlyShowScriptsLinkedToActivePackedMed";
            this.pOnlyShowScriptsLinkedToActivePackedMed.Size = new System.Drawing.Size(320, 19);
            this.pOnlyShowScriptsLinkedToActivePackedMed.TabIndex = 14;
            this.pOnlyShowScriptsLinkedToActivePackedMed.Text = "Only show scripts linked to active packed medications";
            this.pOnlyShowScriptsLinkedToActivePackedMed.UseVisualStyleBackColor = true;
            // 
            // pPatientName
            // 
            this.pPatientName.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.pPatientName.Location = new System.Drawing.Point(313, 63);
            this.pPatientName.Name = "pPatientName";
            this.pPatientName.Size = new System.Drawing.Size(146, 21);
            this.pPatientName.TabIndex = 13;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(262, 63);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 15);
            this.label6.TabIndex = 12;
            this.label6.Text = "Patient";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(4, 37);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(127, 15);
            this.label1.TabIndex = 9;
            this.label1.Text = "Select a FRED Facility";
            // 
            // cbFacilities
            // 
            this.cbFacilities.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFacilities.FormattingEnabled = true;
            this.cbFacilities.Location = new System.Drawing.Point(137, 34);
            this.cbFacilities.Name = "cbFacilities";
            this.cbFacilities.Size = new System.Drawing.Size(431, 23);
            this.cbFacilities.Sorted = true;
            this.cbFacilities.TabIndex = 8;
            // 
            // pTo
            // 
            this.pTo.Location = new System.Drawing.Point(47, 86);
            this.pTo.Name = "pTo";
            this.pTo.Size = new System.Drawing.Size(200, 21);
            this.pTo.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(21, 86);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(20, 15);
            this.label4.TabIndex = 3;
            this.label4.Text = "To";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(5, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(36, 15);
            this.label3.TabIndex = 2;
            this.label3.Text = "From";
            // 
            // pFrom
            // 
            this.pFrom.Location = new System.Drawing.Point(47, 63);
            this.pFrom.Name = "pFrom";
            this.pFrom.Size = new System.Drawing.Size(200, 21);
            this.pFrom.TabIndex = 1;
            // 
            // pTitle
            // 
            this.pTitle.AutoSize = true;
            this.pTitle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pTitle.Location = new System.Drawing.Point(4, 11);
            this.pTitle.Name = "pTitle";
            this.pTitle.Size = new System.Drawing.Size(202, 19);
            this.pTitle.TabIndex = 0;
            this.pTitle.Text = "Import scripts from FRED";
            // 
            // pResult
            // 
            this.pResult.AllowUserToAddRows = false;
            this.pResult.AllowUserToDeleteRows = false;
            this.pResult.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.pResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.pResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.srxno,
            this.sdispdate,
            this.pfirstname,
            this.psurname,
            this.sdrugcode,
            this.sdrugdesc,
            this.saltdesc,
            this.sqty,
            this.pnumber,
            this.imported,
            this.MaxDispenseAllowed,
            this.RepeatNum,
            this.ScriptType,
            this.FirstScriptNum,
            this.RepeatScriptNum,
            this.Repeats,
            this.Status,
            this.ScriptStatus,
            this.Deferred,
            this.Owing,
            this.pDirection,
            this.GenericCode});
            this.pResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pResult.Location = new System.Drawing.Point(0, 133);
            this.pResult.Name = "pResult";
            this.pResult.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.pResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.pResult.Size = new System.Drawing.Size(976, 336);
            this.pResult.TabIndex = 2;
            this.pResult.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.pResult_CellPainting);
            // 
            // srxno
            // 
            this.srxno.DataPropertyName = "srxno";
            this.srxno.HeaderText = "Script #";
            this.srxno.Name = "srxno";
            this.srxno.Width = 70;
            // 
            // sdispdate
            // 
            this.sdispdate.DataPropertyName = "sdispdate";
            this.sdispdate.HeaderText = "Date Dispensed";
            this.sdispdate.Name = "sdispdate";
            this.sdispdate.Width = 90;
            // 
            // pfirstname
            // 
            this.pfirstname.DataPropertyName = "pfirstname";
            this.pfirstname.HeaderText = "First Name";
            this.pfirstname.Name = "pfirstname";
            // 
            // psurname
            // 
            this.psurname.DataPropertyName = "psurname";
            this.psurname.HeaderText = "Last Name";
            this.psurname.Name = "psurname";
            // 
            // sdrugcode
            // 
            this.sdrugcode.DataPropertyName = "sdrugcode";
            this.sdrugcode.HeaderText = "Drug Code";
            this.sdrugcode.Name = "sdrugcode";
            this.sdrugcode.Width = 70;
            // 
            // sdrugdesc
            // 
            this.sdrugdesc.DataPropertyName = "sdrugdesc";
            this.sdrugdesc.HeaderText = "Drug Name";
            this.sdrugdesc.Name = "sdrugdesc";
            this.sdrugdesc.Width = 250;
            // 
            // saltdesc
            // 
            this.saltdesc.DataPropertyName = "saltdesc";
            this.saltdesc.HeaderText = "Generic Name";
            this.saltdesc.Name = "saltdesc";
            this.saltdesc.Width = 150;
            // 
            // sqty
            // 
            this.sqty.DataPropertyName = "sqty";
            this.sqty.HeaderText = "Qty";
            this.sqty.Name = "sqty";
            this.sqty.Width = 60;
            // 
            // pnumber
            // 
            this.pnumber.DataPropertyName = "pnumber";
            this.pnumber.HeaderText = "pnumber";
            this.pnumber.Name = "pnumber";
            this.pnumber.Visible = false;
            // 
            // imported
            // 
            this.imported.DataPropertyName = "imported";
            this.imported.HeaderText = "imported";
            this.imported.Name = "imported";
            this.imported.Visible = false;
            // 
            // MaxDispenseAllowed
            // 
            this.MaxDispenseAllowed.DataPropertyName = "MaxDispenseAllowed";
            this.MaxDispenseAllowed.HeaderText = "MaxDispenseAllowed";
            this.MaxDispenseAllowed.Name = "MaxDispenseAllowed";
            this.MaxDispenseAllowed.Visible = false;
            // 
            // RepeatNum
            // 
            this.RepeatNum.DataPropertyName = "RepeatNum";
            this.RepeatNum.HeaderText = "RepeatNum";
            this.RepeatNum.Name = "RepeatNum";
            this.RepeatNum.Visible = false;
            // 
            // ScriptType
            // 
            this.ScriptType.DataPropertyName = "ScriptType";
            this.ScriptType.HeaderText = "ScriptType";
            this.ScriptType.Name = "ScriptType";
            this.ScriptType.Visible = false;
            // 
            // FirstScriptNum
            // 
            this.FirstScriptNum.DataPropertyName = "FirstScriptNum";
            this.FirstScriptNum.HeaderText = "FirstScriptNum";
            this.FirstScriptNum.Name = "FirstScriptNum";
            this.FirstScriptNum.Visible = false;
            // 
            // RepeatScriptNum
            // 
            this.RepeatScriptNum.DataPropertyName = "RepeatScriptNum";
            this.RepeatScriptNum.HeaderText = "RepeatScriptNum";
            this.RepeatScriptNum.Name = "RepeatScriptNum";
            this.RepeatScriptNum.Visible = false;
            // 
            // Repeats
            // 
            this.Repeats.DataPropertyName = "Repeats";
            this.Repeats.HeaderText = "Repeats Left";
            this.Repeats.Name = "Repeats";
            this.Repeats.Width = 60;
            // 
            // Status
            // 
            this.Status.DataPropertyName = "Status";
            this.Status.HeaderText = "Status";
            this.Status.Name = "Status";
            // 
            // ScriptStatus
            // 
            this.ScriptStatus.DataPropertyName = "ScriptStatus";
            this.ScriptStatus.HeaderText = "ScriptStatus";
            this.ScriptStatus.Name = "ScriptStatus";
            this.ScriptStatus.Visible = false;
            // 
            // Deferred
            // 
            this.Deferred.DataPropertyName = "Deferred";
            this.Deferred.HeaderText = "Deferred";
            this.Deferred.Name = "Deferred";
            this.Deferred.Visible = false;
            // 
            // Owing
            // 
            this.Owing.DataPropertyName = "Owing";
            this.Owing.HeaderText = "Owing";
            this.Owing.Name = "Owing";
            this.Owing.Visible = false;
            // 
            // pDirection
            // 
            this.pDirection.DataPropertyName = "ssigs";
            this.pDirection.HeaderText = "Direction";
            this.pDirection.Name = "pDirection";
            this.pDirection.Visible = false;
            // 
            // GenericCode
            // 
            this.GenericCode.DataPropertyName = "dglcode";
            this.GenericCode.HeaderText = "Generic Code";
            this.GenericCode.Name = "GenericCode";
            // 
            // uImportScript
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pResult);
            this.Controls.Add(this.panel2);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "uImportScript";
            this.Size = new System.Drawing.Size(976, 469);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pResult)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.DateTimePicker pTo;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker pFrom;
        private System.Windows.Forms.Label pTitle;
        private System.Windows.Forms.DataGridView pResult;
        private System.Windows.Forms.ComboBox cbFacilities;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox pPatientName;
        private System.Windows.Forms.CheckBox pOnlyShowScriptsLinkedToActivePackedMed;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox pAutomaticallyAddDrug;
        private System.Windows.Forms.CheckBox pSkipBalanceUpdate;
        private System.Windows.Forms.CheckBox pApplyBalanceToGenericSub;
        private Syncfusion.Windows.Forms.ButtonAdv btnSearch;
        private Syncfusion.Windows.Forms.ButtonAdv btnImport;
        private System.Windows.Forms.DataGridViewTextBoxColumn srxno;
        private System.Windows.Forms.DataGridViewTextBoxColumn sdispdate;
        private System.Windows.Forms.DataGridViewTextBoxColumn pfirstname;
        private System.Windows.Forms.DataGridViewTextBoxColumn psurname;
        private System.Windows.Forms.DataGridViewTextBoxColumn sdrugcode;
        private System.Windows.Forms.DataGridViewTextBoxColumn sdrugdesc;
        private System.Windows.Forms.DataGridViewTextBoxColumn saltdesc;
        private System.Windows.Forms.DataGridViewTextBoxColumn sqty;
        private System.Windows.Forms.DataGridViewTextBoxColumn pnumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn imported;
        private System.Windows.Forms.DataGridViewTextBoxColumn MaxDispenseAllowed;
        private System.Windows.Forms.DataGridViewTextBoxColumn RepeatNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn ScriptType;
        private System.Windows.Forms.DataGridViewTextBoxColumn FirstScriptNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn RepeatScriptNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn Repeats;
        private System.Windows.Forms.DataGridViewTextBoxColumn Status;
        private System.Windows.Forms.DataGridViewTextBoxColumn ScriptStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn Deferred;
        private System.Windows.Forms.DataGridViewTextBoxColumn Owing;
        private System.Windows.Forms.DataGridViewTextBoxColumn pDirection;
        private System.Windows.Forms.DataGridViewTextBoxColumn GenericCode;
    }
}
