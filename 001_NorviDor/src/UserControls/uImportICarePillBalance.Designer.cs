namespace NorviDor.UserControls
{
    partial class uImportICarePillBalance
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.xpMain = new Syncfusion.Windows.Forms.Tools.XPTaskPane();
            this.wizardContainer1 = new Syncfusion.Windows.Forms.Tools.WizardContainer();
            this.xpSQLConnection = new Syncfusion.Windows.Forms.Tools.XPTaskPage();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.bSqlTestConnect = new Syncfusion.Windows.Forms.ButtonAdv();
            this.pDbSqlTrust = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.label75 = new System.Windows.Forms.Label();
            this.pDbSqlServer = new System.Windows.Forms.TextBox();
            this.label77 = new System.Windows.Forms.Label();
            this.pDbSqlDbName = new System.Windows.Forms.TextBox();
            this.panalDbSqlTrust = new System.Windows.Forms.Panel();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.pDbSqlUserName = new System.Windows.Forms.TextBox();
            this.pDbSqlPassword = new System.Windows.Forms.TextBox();
            this.label79 = new System.Windows.Forms.Label();
            this.label80 = new System.Windows.Forms.Label();
            this.btnNext = new Syncfusion.Windows.Forms.ButtonAdv();
            this.xpImportPillBalance = new Syncfusion.Windows.Forms.Tools.XPTaskPage();
            this.pnlResult = new System.Windows.Forms.Panel();
            this.pResult = new System.Windows.Forms.DataGridView();
            this.pPharmacyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FacilityName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pFredPatientId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pPatientId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pFirstName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pLastName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pCurrentBalance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pDrugCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pDrugName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pGenericName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.pSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.AlreadyImported = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.pnlProcess = new System.Windows.Forms.Panel();
            this.lbProcess = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnConnection = new Syncfusion.Windows.Forms.ButtonAdv();
            this.btnRefresh = new Syncfusion.Windows.Forms.ButtonAdv();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pSelectAll = new System.Windows.Forms.CheckBox();
            this.btnImport = new Syncfusion.Windows.Forms.ButtonAdv();
            ((System.ComponentModel.ISupportInitialize)(this.xpMain)).BeginInit();
            this.xpMain.SuspendLayout();
            this.wizardContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xpSQLConnection)).BeginInit();
            this.xpSQLConnection.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.panalDbSqlTrust.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xpImportPillBalance)).BeginInit();
            this.xpImportPillBalance.SuspendLayout();
            this.pnlResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pResult)).BeginInit();
            this.pnlProcess.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // xpMain
            // 
            this.xpMain.BackColor = System.Drawing.Color.White;
            this.xpMain.Controls.Add(this.wizardContainer1);
            this.xpMain.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // 
            // 
            this.xpMain.HeaderLabel.BackColor = System.Drawing.Color.White;
            this.xpMain.HeaderLabel.Location = new System.Drawing.Point(45, 0);
            this.xpMain.HeaderLabel.Name = "titleLabel";
            this.xpMain.HeaderLabel.Size = new System.Drawing.Size(1038, 22);
            this.xpMain.HeaderLabel.TabIndex = 0;
            this.xpMain.HeaderLabel.Text = "Page Title";
            this.xpMain.HeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.xpMain.Location = new System.Drawing.Point(0, 0);
            this.xpMain.MetroColor = System.Drawing.Color.White;
            this.xpMain.Name = "xpMain";
            this.xpMain.SelectedPage = this.xpImportPillBalance;
            this.xpMain.Size = new System.Drawing.Size(1128, 507);
            this.xpMain.TabIndex = 0;
            this.xpMain.TaskPages = new Syncfusion.Windows.Forms.Tools.XPTaskPage[] {
            this.xpSQLConnection,
            this.xpImportPillBalance};
            this.xpMain.TaskPanePageContainer = this.wizardContainer1;
            this.xpMain.VisualStyle = Syncfusion.Windows.Forms.VisualStyle.Metro;
            // 
            // wizardContainer1
            // 
            this.wizardContainer1.Controls.Add(this.xpSQLConnection);
            this.wizardContainer1.Controls.Add(this.xpImportPillBalance);
            this.wizardContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardContainer1.Location = new System.Drawing.Point(0, 22);
            this.wizardContainer1.Name = "wizardContainer1";
            this.wizardContainer1.Size = new System.Drawing.Size(1128, 485);
            this.wizardContainer1.TabIndex = 6;
            // 
            // xpSQLConnection
            // 
            this.xpSQLConnection.BackColor = System.Drawing.Color.White;
            this.xpSQLConnection.BorderColor = System.Drawing.Color.White;
            this.xpSQLConnection.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.xpSQLConnection.Controls.Add(this.label3);
            this.xpSQLConnection.Controls.Add(this.label1);
            this.xpSQLConnection.Controls.Add(this.bSqlTestConnect);
            this.xpSQLConnection.Controls.Add(this.pDbSqlTrust);
            this.xpSQLConnection.Controls.Add(this.tableLayoutPanel4);
            this.xpSQLConnection.Controls.Add(this.panalDbSqlTrust);
            this.xpSQLConnection.Controls.Add(this.btnNext);
            this.xpSQLConnection.LayoutName = "Card1";
            this.xpSQLConnection.Location = new System.Drawing.Point(0, 0);
            this.xpSQLConnection.Name = "xpSQLConnection";
            this.xpSQLConnection.NextPage = null;
            this.xpSQLConnection.PreviousPage = null;
            this.xpSQLConnection.Size = new System.Drawing.Size(1128, 485);
            this.xpSQLConnection.TabIndex = 0;
            this.xpSQLConnection.Title = "Page Title";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(562, 103);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(124, 101);
            this.label3.TabIndex = 41;
            this.label3.Text = "You need to test the connection before you can import data.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(22, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(308, 26);
            this.label1.TabIndex = 40;
            this.label1.Text = "Import pill balance from iCare";
            // 
            // bSqlTestConnect
            // 
            this.bSqlTestConnect.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.bSqlTestConnect.BackColor = System.Drawing.Color.Chocolate;
            this.bSqlTestConnect.BeforeTouchSize = new System.Drawing.Size(121, 29);
            this.bSqlTestConnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.bSqlTestConnect.ForeColor = System.Drawing.Color.White;
            this.bSqlTestConnect.IsBackStageButton = false;
            this.bSqlTestConnect.Location = new System.Drawing.Point(565, 64);
            this.bSqlTestConnect.Name = "bSqlTestConnect";
            this.bSqlTestConnect.Size = new System.Drawing.Size(121, 29);
            this.bSqlTestConnect.TabIndex = 39;
            this.bSqlTestConnect.Text = "Test Connection";
            this.bSqlTestConnect.Click += new System.EventHandler(this.bSqlTestConnect_Click);
            // 
            // pDbSqlTrust
            // 
            this.pDbSqlTrust.AutoSize = true;
            this.pDbSqlTrust.Location = new System.Drawing.Point(27, 127);
            this.pDbSqlTrust.Name = "pDbSqlTrust";
            this.pDbSqlTrust.Size = new System.Drawing.Size(160, 19);
            this.pDbSqlTrust.TabIndex = 36;
            this.pDbSqlTrust.Text = "Use Trusted Connection";
            this.pDbSqlTrust.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.63188F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 78.36812F));
            this.tableLayoutPanel4.Controls.Add(this.label75, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.pDbSqlServer, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.label77, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.pDbSqlDbName, 1, 1);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(23, 64);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(527, 60);
            this.tableLayoutPanel4.TabIndex = 37;
            // 
            // label75
            // 
            this.label75.AutoSize = true;
            this.label75.Location = new System.Drawing.Point(3, 0);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(92, 15);
            this.label75.TabIndex = 0;
            this.label75.Text = "Server\\Instance";
            // 
            // pDbSqlServer
            // 
            this.pDbSqlServer.Location = new System.Drawing.Point(117, 3);
            this.pDbSqlServer.Name = "pDbSqlServer";
            this.pDbSqlServer.Size = new System.Drawing.Size(407, 21);
            this.pDbSqlServer.TabIndex = 11;
            this.pDbSqlServer.Text = "(local)\\SQLExpress";
            // 
            // label77
            // 
            this.label77.AutoSize = true;
            this.label77.Location = new System.Drawing.Point(3, 30);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(98, 15);
            this.label77.TabIndex = 2;
            this.label77.Text = "Database Name";
            // 
            // pDbSqlDbName
            // 
            this.pDbSqlDbName.Location = new System.Drawing.Point(117, 33);
            this.pDbSqlDbName.Name = "pDbSqlDbName";
            this.pDbSqlDbName.Size = new System.Drawing.Size(218, 21);
            this.pDbSqlDbName.TabIndex = 12;
            this.pDbSqlDbName.Text = "iCarePharmacy";
            // 
            // panalDbSqlTrust
            // 
            this.panalDbSqlTrust.Controls.Add(this.tableLayoutPanel5);
            this.panalDbSqlTrust.Location = new System.Drawing.Point(23, 149);
            this.panalDbSqlTrust.Name = "panalDbSqlTrust";
            this.panalDbSqlTrust.Size = new System.Drawing.Size(527, 67);
            this.panalDbSqlTrust.TabIndex = 38;
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.30518F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 78.69482F));
            this.tableLayoutPanel5.Controls.Add(this.pDbSqlUserName, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.pDbSqlPassword, 1, 1);
            this.tableLayoutPanel5.Controls.Add(this.label79, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.label80, 0, 1);
            this.tableLayoutPanel5.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 2;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(521, 57);
            this.tableLayoutPanel5.TabIndex = 16;
            // 
            // pDbSqlUserName
            // 
            this.pDbSqlUserName.Location = new System.Drawing.Point(113, 3);
            this.pDbSqlUserName.Name = "pDbSqlUserName";
            this.pDbSqlUserName.Size = new System.Drawing.Size(219, 21);
            this.pDbSqlUserName.TabIndex = 14;
            this.pDbSqlUserName.Text = "icare";
            // 
            // pDbSqlPassword
            // 
            this.pDbSqlPassword.Location = new System.Drawing.Point(113, 31);
            this.pDbSqlPassword.Name = "pDbSqlPassword";
            this.pDbSqlPassword.PasswordChar = '*';
            this.pDbSqlPassword.Size = new System.Drawing.Size(219, 21);
            this.pDbSqlPassword.TabIndex = 15;
            this.pDbSqlPassword.Text = "YOUR_PASSWORD";
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(3, 0);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(71, 15);
            this.label79.TabIndex = 2;
            this.label79.Text = "User Name";
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(3, 28);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(63, 15);
            this.label80.TabIndex = 3;
            this.label80.Text = "Password";
            // 
            // btnNext
            // 
            this.btnNext.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.btnNext.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            this.btnNext.BeforeTouchSize = new System.Drawing.Size(93, 36);
            this.btnNext.Enabled = false;
            this.btnNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnNext.ForeColor = System.Drawing.Color.White;
            this.btnNext.IsBackStageButton = false;
            this.btnNext.Location = new System.Drawing.Point(593, 332);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(93, 36);
            this.btnNext.TabIndex = 0;
            this.btnNext.Text = "Next";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // xpImportPillBalance
            // 
            this.xpImportPillBalance.BackColor = System.Drawing.Color.White;
            this.xpImportPillBalance.BorderColor = System.Drawing.Color.White;
            this.xpImportPillBalance.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.xpImportPillBalance.Controls.Add(this.pnlResult);
            this.xpImportPillBalance.Controls.Add(this.pnlProcess);
            this.xpImportPillBalance.Controls.Add(this.flowLayoutPanel1);
            this.xpImportPillBalance.LayoutName = "Card2";
            this.xpImportPillBalance.Location = new System.Drawing.Point(0, 0);
            this.xpImportPillBalance.Name = "xpImportPillBalance";
            this.xpImportPillBalance.NextPage = null;
            this.xpImportPillBalance.PreviousPage = null;
            this.xpImportPillBalance.Size = new System.Drawing.Size(1128, 485);
            this.xpImportPillBalance.TabIndex = 1;
            this.xpImportPillBalance.Title = "Page Title";
            // 
            // pnlResult
            // 
            this.pnlResult.Controls.Add(this.pResult);
            this.pnlResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlResult.Location = new System.Drawing.Point(0, 45);
            this.pnlResult.Name = "pnlResult";
            this.pnlResult.Size = new System.Drawing.Size(1128, 379);
            this.pnlResult.TabIndex = 7;
            // 
            // pResult
            // 
            this.pResult.AllowUserToAddRows = false;
            this.pResult.AllowUserToDeleteRows = false;
            this.pResult.AllowUserToResizeRows = false;
            this.pResult.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.pResult.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.pPharmacyName,
            this.FacilityName,
            this.pFredPatientId,
            this.pPatientId,
            this.pFirstName,
            this.pLastName,
            this.pCurrentBalance,
            this.pDrugCode,
            this.pDrugName,
            this.pGenericName,
            this.pSelected,
            this.AlreadyImported});
            this.pResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pResult.Location = new System.Drawing.Point(0, 0);
            this.pResult.MultiSelect = false;
            this.pResult.Name = "pResult";
            this.pResult.RowHeadersVisible = false;
            this.pResult.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.pResult.Size = new System.Drawing.Size(1128, 379);
            this.pResult.TabIndex = 1;
            this.pResult.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.pResult_RowPrePaint);
            // 
            // pPharmacyName
            // 
            this.pPharmacyName.DataPropertyName = "PharmacyName";
            this.pPharmacyName.HeaderText = "Pharmacy";
            this.pPharmacyName.Name = "pPharmacyName";
            this.pPharmacyName.Width = 150;
            // 
            // FacilityName
            // 
            this.FacilityName.DataPropertyName = "FacilityName";
            this.FacilityName.HeaderText = "Facility";
            this.FacilityName.Name = "FacilityName";
            this.FacilityName.Width = 150;
            // 
            // pFredPatientId
            // 
            this.pFredPatientId.DataPropertyName = "FredPatientId";
            this.pFredPatientId.HeaderText = "Fred Patient Id";
            this.pFredPatientId.Name = "pFredPatientId";
            this.pFredPatientId.Visible = false;
            this.pFredPatientId.Width = 80;
            // 
            // pPatientId
            // 
            this.pPatientId.DataPropertyName = "PatientId";
            this.pPatientId.HeaderText = "Patient Id";
            this.pPatientId.Name = "pPatientId";
            this.pPatientId.Visible = false;
            this.pPatientId.Width = 80;
            // 
            // pFirstName
            // 
            this.pFirstName.DataPropertyName = "FirstName";
            this.pFirstName.HeaderText = "First Name";
            this.pFirstName.Name = "pFirstName";
            this.pFirstName.Width = 150;
            // 
            // pLastName
            // 
            this.pLastName.DataPropertyName = "LastName";
            this.pLastName.HeaderText = "Last Name";
            this.pLastName.Name = "pLastName";
            this.pLastName.Width = 150;
            // 
            // pCurrentBalance
            // 
            this.pCurrentBalance.DataPropertyName = "CurrentBalance";
            this.pCurrentBalance.HeaderText = "Current Balance";
            this.pCurrentBalance.Name = "pCurrentBalance";
            this.pCurrentBalance.Width = 80;
            // 
            // pDrugCode
            // 
            this.pDrugCode.DataPropertyName = "DrugCode";
            this.pDrugCode.HeaderText = "Drug Code";
            this.pDrugCode.Name = "pDrugCode";
            this.pDrugCode.Width = 80;
            // 
            // pDrugName
            // 
            this.pDrugName.DataPropertyName = "DrugName";
            this.pDrugName.HeaderText = "Drug Name";
            this.pDrugName.Name = "pDrugName";
            this.pDrugName.Width = 200;
            // 
            // pGenericName
            // 
            this.pGenericName.DataPropertyName = "GenericName";
            this.pGenericName.HeaderText = "Generic Name";
            this.pGenericName.Name = "pGenericName";
            this.pGenericName.Width = 150;
            // 
            // pSelected
            // 
            this.pSelected.DataPropertyName = "Selected";
            this.pSelected.HeaderText = "Selected";
            this.pSelected.Name = "pSelected";
            this.pSelected.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.pSelected.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.pSelected.Width = 60;
            // 
            // AlreadyImported
            // 
            this.AlreadyImported.DataPropertyName = "AlreadyImported";
            this.AlreadyImported.HeaderText = "AlreadyImported";
            this.AlreadyImported.Name = "AlreadyImported";
            this.AlreadyImported.Visible = false;
            // 
            // pnlProcess
            // 
            this.pnlProcess.Controls.Add(this.lbProcess);
            this.pnlProcess.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlProcess.Location = new System.Drawing.Point(0, 424);
            this.pnlProcess.Name = "pnlProcess";
            this.pnlProcess.Size = new System.Drawing.Size(1128, 61);
            this.pnlProcess.TabIndex = 6;
            // 
            // lbProcess
            // 
            this.lbProcess.AutoSize = true;
            this.lbProcess.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbProcess.ForeColor = System.Drawing.Color.DeepSkyBlue;
            this.lbProcess.Location = new System.Drawing.Point(17, 22);
            this.lbProcess.Name = "lbProcess";
            this.lbProcess.Size = new System.Drawing.Size(0, 16);
            this.lbProcess.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.btnConnection);
            this.flowLayoutPanel1.Controls.Add(this.btnRefresh);
            this.flowLayoutPanel1.Controls.Add(this.groupBox1);
            this.flowLayoutPanel1.Controls.Add(this.pSelectAll);
            this.flowLayoutPanel1.Controls.Add(this.btnImport);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(1128, 45);
            this.flowLayoutPanel1.TabIndex = 5;
            // 
            // btnConnection
            // 
            this.btnConnection.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.btnConnection.BackColor = System.Drawing.Color.Green;
            this.btnConnection.BeforeTouchSize = new System.Drawing.Size(93, 36);
            this.btnConnection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnConnection.ForeColor = System.Drawing.Color.White;
            this.btnConnection.IsBackStageButton = false;
            this.btnConnection.Location = new System.Drawing.Point(3, 3);
            this.btnConnection.Name = "btnConnection";
            this.btnConnection.Size = new System.Drawing.Size(93, 36);
            this.btnConnection.TabIndex = 1;
            this.btnConnection.Text = "Back";
            this.btnConnection.Click += new System.EventHandler(this.btnConnection_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.btnRefresh.BackColor = System.Drawing.Color.DarkKhaki;
            this.btnRefresh.BeforeTouchSize = new System.Drawing.Size(93, 36);
            this.btnRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefresh.ForeColor = System.Drawing.Color.White;
            this.btnRefresh.IsBackStageButton = false;
            this.btnRefresh.Location = new System.Drawing.Point(102, 3);
            this.btnRefresh.MetroColor = System.Drawing.Color.Khaki;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(93, 36);
            this.btnRefresh.TabIndex = 2;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Location = new System.Drawing.Point(198, 0);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(301, 42);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Legends";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(167, 18);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(99, 15);
            this.label7.TabIndex = 3;
            this.label7.Text = "Already imported";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.LightPink;
            this.label6.Location = new System.Drawing.Point(138, 17);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(25, 15);
            this.label6.TabIndex = 2;
            this.label6.Text = "      ";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(38, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(79, 15);
            this.label5.TabIndex = 1;
            this.label5.Text = "New patients";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.LimeGreen;
            this.label4.Location = new System.Drawing.Point(10, 17);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(25, 15);
            this.label4.TabIndex = 0;
            this.label4.Text = "      ";
            // 
            // pSelectAll
            // 
            this.pSelectAll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.pSelectAll.AutoSize = true;
            this.pSelectAll.Location = new System.Drawing.Point(502, 3);
            this.pSelectAll.Name = "pSelectAll";
            this.pSelectAll.Size = new System.Drawing.Size(186, 36);
            this.pSelectAll.TabIndex = 3;
            this.pSelectAll.Text = "Select all (except highlighted)";
            this.pSelectAll.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.pSelectAll.UseVisualStyleBackColor = true;
            this.pSelectAll.CheckedChanged += new System.EventHandler(this.pSelectAll_CheckedChanged);
            // 
            // btnImport
            // 
            this.btnImport.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.btnImport.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            this.btnImport.BeforeTouchSize = new System.Drawing.Size(93, 36);
            this.btnImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnImport.ForeColor = System.Drawing.Color.White;
            this.btnImport.IsBackStageButton = false;
            this.btnImport.Location = new System.Drawing.Point(694, 3);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(93, 36);
            this.btnImport.TabIndex = 5;
            this.btnImport.Text = "Import";
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // uImportICarePillBalance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xpMain);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "uImportICarePillBalance";
            this.Size = new System.Drawing.Size(1128, 507);
            ((System.ComponentModel.ISupportInitialize)(this.xpMain)).EndInit();
            this.xpMain.ResumeLayout(false);
            this.wizardContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xpSQLConnection)).EndInit();
            this.xpSQLConnection.ResumeLayout(false);
            this.xpSQLConnection.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.panalDbSqlTrust.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xpImportPillBalance)).EndInit();
            this.xpImportPillBalance.ResumeLayout(false);
            this.pnlResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pResult)).EndInit();
            this.pnlProcess.ResumeLayout(false);
            this.pnlProcess.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

        private Syncfusion.Windows.Forms.Tools.XPTaskPane xpMain;
        private Syncfusion.Windows.Forms.Tools.WizardContainer wizardContainer1;
        private Syncfusion.Windows.Forms.Tools.XPTaskPage xpSQLConnection;
        private Syncfusion.Windows.Forms.Tools.XPTaskPage xpImportPillBalance;
        private Syncfusion.Windows.Forms.ButtonAdv btnNext;
        private System.Windows.Forms.CheckBox pDbSqlTrust;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Label label75;
        private System.Windows.Forms.TextBox pDbSqlServer;
        private System.Windows.Forms.Label label77;
        private System.Windows.Forms.TextBox pDbSqlDbName;
        private System.Windows.Forms.Panel panalDbSqlTrust;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.TextBox pDbSqlUserName;
        private System.Windows.Forms.TextBox pDbSqlPassword;
        private System.Windows.Forms.Label label79;
        private System.Windows.Forms.Label label80;
        private Syncfusion.Windows.Forms.ButtonAdv bSqlTestConnect;
        private System.Windows.Forms.DataGridView pResult;
        private System.Windows.Forms.Label label1;
        private Syncfusion.Windows.Forms.ButtonAdv btnRefresh;
        private Syncfusion.Windows.Forms.ButtonAdv btnConnection;
        private System.Windows.Forms.CheckBox pSelectAll;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private Syncfusion.Windows.Forms.ButtonAdv btnImport;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel pnlResult;
        private System.Windows.Forms.Panel pnlProcess;
        private System.Windows.Forms.Label lbProcess;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DataGridViewTextBoxColumn pPharmacyName;
        private System.Windows.Forms.DataGridViewTextBoxColumn FacilityName;
        private System.Windows.Forms.DataGridViewTextBoxColumn pFredPatientId;
        private System.Windows.Forms.DataGridViewTextBoxColumn pPatientId;
        private System.Windows.Forms.DataGridViewTextBoxColumn pFirstName;
        private System.Windows.Forms.DataGridViewTextBoxColumn pLastName;
        private System.Windows.Forms.DataGridViewTextBoxColumn pCurrentBalance;
        private System.Windows.Forms.DataGridViewTextBoxColumn pDrugCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn pDrugName;
        private System.Windows.Forms.DataGridViewTextBoxColumn pGenericName;
        private System.Windows.Forms.DataGridViewCheckBoxColumn pSelected;
        private System.Windows.Forms.DataGridViewCheckBoxColumn AlreadyImported;
    }
}
