namespace NorviDor.Forms
{
	partial class fmSetDatabase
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmSetDatabase));
			this.panalDbSqlTrust = new System.Windows.Forms.Panel();
			this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
			this.pDbSqlUserName = new System.Windows.Forms.TextBox();
			this.pDbSqlPassword = new System.Windows.Forms.TextBox();
			this.label79 = new System.Windows.Forms.Label();
			this.label80 = new System.Windows.Forms.Label();
			this.pDbSqlTrust = new System.Windows.Forms.CheckBox();
			this.label78 = new System.Windows.Forms.Label();
			this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
			this.label75 = new System.Windows.Forms.Label();
			this.pDbSqlServer = new System.Windows.Forms.TextBox();
			this.label77 = new System.Windows.Forms.Label();
			this.pDbSqlDbName = new System.Windows.Forms.TextBox();
			this.pDbSql = new System.Windows.Forms.RadioButton();
			this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
			this.label69 = new System.Windows.Forms.Label();
			this.pDbFbServer = new System.Windows.Forms.TextBox();
			this.label74 = new System.Windows.Forms.Label();
			this.pDbFbPath = new System.Windows.Forms.TextBox();
			this.pDbFbPassword = new System.Windows.Forms.TextBox();
			this.label70 = new System.Windows.Forms.Label();
			this.pDbFbPort = new System.Windows.Forms.TextBox();
			this.pDbFbUserName = new System.Windows.Forms.TextBox();
			this.label71 = new System.Windows.Forms.Label();
			this.label73 = new System.Windows.Forms.Label();
			this.label72 = new System.Windows.Forms.Label();
			this.pDbFbDbName = new System.Windows.Forms.TextBox();
			this.pDbFirebird = new System.Windows.Forms.RadioButton();
			this.bFbTestConnect = new Syncfusion.Windows.Forms.ButtonAdv();
			this.bSqlTestConnect = new Syncfusion.Windows.Forms.ButtonAdv();
			this.btnSave = new Syncfusion.Windows.Forms.ButtonAdv();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.pPharmacyID = new System.Windows.Forms.TextBox();
			this.pPharmacyName = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.btnSaveConfig = new Syncfusion.Windows.Forms.ButtonAdv();
			this.label4 = new System.Windows.Forms.Label();
			this.btnUpdateDatabase = new Syncfusion.Windows.Forms.ButtonAdv();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.pReadyForStep2 = new System.Windows.Forms.Label();
			this.pReadyForStep3 = new System.Windows.Forms.Label();
			this.panalDbSqlTrust.SuspendLayout();
			this.tableLayoutPanel5.SuspendLayout();
			this.tableLayoutPanel4.SuspendLayout();
			this.tableLayoutPanel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// panalDbSqlTrust
			// 
			this.panalDbSqlTrust.Controls.Add(this.tableLayoutPanel5);
			this.panalDbSqlTrust.Location = new System.Drawing.Point(12, 364);
			this.panalDbSqlTrust.Name = "panalDbSqlTrust";
			this.panalDbSqlTrust.Size = new System.Drawing.Size(527, 67);
			this.panalDbSqlTrust.TabIndex = 35;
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
			// 
			// pDbSqlPassword
			// 
			this.pDbSqlPassword.Location = new System.Drawing.Point(113, 31);
			this.pDbSqlPassword.Name = "pDbSqlPassword";
			this.pDbSqlPassword.PasswordChar = '*';
			this.pDbSqlPassword.Size = new System.Drawing.Size(219, 21);
			this.pDbSqlPassword.TabIndex = 15;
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
			// pDbSqlTrust
			// 
			this.pDbSqlTrust.AutoSize = true;
			this.pDbSqlTrust.Location = new System.Drawing.Point(16, 342);
			this.pDbSqlTrust.Name = "pDbSqlTrust";
			this.pDbSqlTrust.Size = new System.Drawing.Size(160, 19);
			this.pDbSqlTrust.TabIndex = 13;
			this.pDbSqlTrust.Text = "Use Trusted Connection";
			this.pDbSqlTrust.UseVisualStyleBackColor = true;
			this.pDbSqlTrust.CheckedChanged += new System.EventHandler(this.pDbSqlTrust_CheckedChanged);
			// 
			// label78
			// 
			this.label78.AutoSize = true;
			this.label78.Location = new System.Drawing.Point(-5, 243);
			this.label78.Name = "label78";
			this.label78.Size = new System.Drawing.Size(727, 15);
			this.label78.TabIndex = 33;
			this.label78.Text = "------------------------------------------------------------------------------------------------------------------------------------------------------------------------------------";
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
			this.tableLayoutPanel4.Location = new System.Drawing.Point(12, 279);
			this.tableLayoutPanel4.Name = "tableLayoutPanel4";
			this.tableLayoutPanel4.RowCount = 2;
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
			this.tableLayoutPanel4.Size = new System.Drawing.Size(527, 60);
			this.tableLayoutPanel4.TabIndex = 32;
			// 
			// label75
			// 
			this.label75.AutoSize = true;
			this.label75.Location = new System.Drawing.Point(3, 0);
			this.label75.Name = "label75";
			this.label75.Size = new System.Drawing.Size(92, 15);
			this.label75.TabIndex = 0;
			this.label75.Text = "Server/Instance";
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
			this.pDbSqlDbName.Text = "PPP";
			// 
			// pDbSql
			// 
			this.pDbSql.AutoSize = true;
			this.pDbSql.Location = new System.Drawing.Point(16, 258);
			this.pDbSql.Name = "pDbSql";
			this.pDbSql.Size = new System.Drawing.Size(132, 19);
			this.pDbSql.TabIndex = 10;
			this.pDbSql.Text = "Use SQL Database";
			this.pDbSql.UseVisualStyleBackColor = true;
			this.pDbSql.CheckedChanged += new System.EventHandler(this.pDbSql_CheckedChanged);
			// 
			// tableLayoutPanel3
			// 
			this.tableLayoutPanel3.ColumnCount = 2;
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 21.04405F));
			this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 78.95596F));
			this.tableLayoutPanel3.Controls.Add(this.label69, 0, 0);
			this.tableLayoutPanel3.Controls.Add(this.pDbFbServer, 1, 0);
			this.tableLayoutPanel3.Controls.Add(this.label74, 0, 5);
			this.tableLayoutPanel3.Controls.Add(this.pDbFbPath, 1, 2);
			this.tableLayoutPanel3.Controls.Add(this.pDbFbPassword, 1, 5);
			this.tableLayoutPanel3.Controls.Add(this.label70, 0, 1);
			this.tableLayoutPanel3.Controls.Add(this.pDbFbPort, 1, 1);
			this.tableLayoutPanel3.Controls.Add(this.pDbFbUserName, 1, 4);
			this.tableLayoutPanel3.Controls.Add(this.label71, 0, 2);
			this.tableLayoutPanel3.Controls.Add(this.label73, 0, 4);
			this.tableLayoutPanel3.Controls.Add(this.label72, 0, 3);
			this.tableLayoutPanel3.Controls.Add(this.pDbFbDbName, 1, 3);
			this.tableLayoutPanel3.Location = new System.Drawing.Point(16, 80);
			this.tableLayoutPanel3.Name = "tableLayoutPanel3";
			this.tableLayoutPanel3.RowCount = 6;
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
			this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66667F));
			this.tableLayoutPanel3.Size = new System.Drawing.Size(523, 163);
			this.tableLayoutPanel3.TabIndex = 30;
			// 
			// label69
			// 
			this.label69.AutoSize = true;
			this.label69.Location = new System.Drawing.Point(3, 0);
			this.label69.Name = "label69";
			this.label69.Size = new System.Drawing.Size(42, 15);
			this.label69.TabIndex = 1;
			this.label69.Text = "Server";
			// 
			// pDbFbServer
			// 
			this.pDbFbServer.Location = new System.Drawing.Point(113, 3);
			this.pDbFbServer.Name = "pDbFbServer";
			this.pDbFbServer.Size = new System.Drawing.Size(407, 21);
			this.pDbFbServer.TabIndex = 3;
			this.pDbFbServer.Text = "localhost";
			// 
			// label74
			// 
			this.label74.AutoSize = true;
			this.label74.Location = new System.Drawing.Point(3, 135);
			this.label74.Name = "label74";
			this.label74.Size = new System.Drawing.Size(63, 15);
			this.label74.TabIndex = 11;
			this.label74.Text = "Password";
			// 
			// pDbFbPath
			// 
			this.pDbFbPath.Location = new System.Drawing.Point(113, 57);
			this.pDbFbPath.Name = "pDbFbPath";
			this.pDbFbPath.Size = new System.Drawing.Size(407, 21);
			this.pDbFbPath.TabIndex = 5;
			this.pDbFbPath.Text = "c:\\belbevex\\db";
			// 
			// pDbFbPassword
			// 
			this.pDbFbPassword.Location = new System.Drawing.Point(113, 138);
			this.pDbFbPassword.Name = "pDbFbPassword";
			this.pDbFbPassword.PasswordChar = '*';
			this.pDbFbPassword.Size = new System.Drawing.Size(217, 21);
			this.pDbFbPassword.TabIndex = 8;
			this.pDbFbPassword.Text = "masterkey";
			// 
			// label70
			// 
			this.label70.AutoSize = true;
			this.label70.Location = new System.Drawing.Point(3, 27);
			this.label70.Name = "label70";
			this.label70.Size = new System.Drawing.Size(29, 15);
			this.label70.TabIndex = 3;
			this.label70.Text = "Port";
			// 
			// pDbFbPort
			// 
			this.pDbFbPort.Location = new System.Drawing.Point(113, 30);
			this.pDbFbPort.Name = "pDbFbPort";
			this.pDbFbPort.Size = new System.Drawing.Size(97, 21);
			this.pDbFbPort.TabIndex = 4;
			this.pDbFbPort.Text = "3050";
			// 
			// pDbFbUserName
			// 
			this.pDbFbUserName.Location = new System.Drawing.Point(113, 111);
			this.pDbFbUserName.Name = "pDbFbUserName";
			this.pDbFbUserName.Size = new System.Drawing.Size(217, 21);
			this.pDbFbUserName.TabIndex = 7;
			this.pDbFbUserName.Text = "SYSDBA";
			// 
			// label71
			// 
			this.label71.AutoSize = true;
			this.label71.Location = new System.Drawing.Point(3, 54);
			this.label71.Name = "label71";
			this.label71.Size = new System.Drawing.Size(102, 15);
			this.label71.TabIndex = 5;
			this.label71.Text = "Path of Database";
			// 
			// label73
			// 
			this.label73.AutoSize = true;
			this.label73.Location = new System.Drawing.Point(3, 108);
			this.label73.Name = "label73";
			this.label73.Size = new System.Drawing.Size(71, 15);
			this.label73.TabIndex = 9;
			this.label73.Text = "User Name";
			// 
			// label72
			// 
			this.label72.AutoSize = true;
			this.label72.Location = new System.Drawing.Point(3, 81);
			this.label72.Name = "label72";
			this.label72.Size = new System.Drawing.Size(98, 15);
			this.label72.TabIndex = 7;
			this.label72.Text = "Database Name";
			// 
			// pDbFbDbName
			// 
			this.pDbFbDbName.Location = new System.Drawing.Point(113, 84);
			this.pDbFbDbName.Name = "pDbFbDbName";
			this.pDbFbDbName.Size = new System.Drawing.Size(217, 21);
			this.pDbFbDbName.TabIndex = 6;
			this.pDbFbDbName.Text = "ppp.fdb";
			// 
			// pDbFirebird
			// 
			this.pDbFirebird.AutoSize = true;
			this.pDbFirebird.Checked = true;
			this.pDbFirebird.Location = new System.Drawing.Point(16, 58);
			this.pDbFirebird.Name = "pDbFirebird";
			this.pDbFirebird.Size = new System.Drawing.Size(150, 19);
			this.pDbFirebird.TabIndex = 2;
			this.pDbFirebird.TabStop = true;
			this.pDbFirebird.Text = "Use Firebird Database";
			this.pDbFirebird.UseVisualStyleBackColor = true;
			this.pDbFirebird.CheckedChanged += new System.EventHandler(this.pDbFirebird_CheckedChanged);
			// 
			// bFbTestConnect
			// 
			this.bFbTestConnect.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
			this.bFbTestConnect.BackColor = System.Drawing.Color.Chocolate;
			this.bFbTestConnect.BeforeTouchSize = new System.Drawing.Size(137, 29);
			this.bFbTestConnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bFbTestConnect.ForeColor = System.Drawing.Color.White;
			this.bFbTestConnect.IsBackStageButton = false;
			this.bFbTestConnect.Location = new System.Drawing.Point(570, 83);
			this.bFbTestConnect.Name = "bFbTestConnect";
			this.bFbTestConnect.Size = new System.Drawing.Size(137, 29);
			this.bFbTestConnect.TabIndex = 9;
			this.bFbTestConnect.Text = "Test Connection";
			this.bFbTestConnect.Click += new System.EventHandler(this.bFbTestConnect_Click);
			// 
			// bSqlTestConnect
			// 
			this.bSqlTestConnect.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
			this.bSqlTestConnect.BackColor = System.Drawing.Color.Chocolate;
			this.bSqlTestConnect.BeforeTouchSize = new System.Drawing.Size(137, 29);
			this.bSqlTestConnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.bSqlTestConnect.ForeColor = System.Drawing.Color.White;
			this.bSqlTestConnect.IsBackStageButton = false;
			this.bSqlTestConnect.Location = new System.Drawing.Point(570, 279);
			this.bSqlTestConnect.Name = "bSqlTestConnect";
			this.bSqlTestConnect.Size = new System.Drawing.Size(137, 29);
			this.bSqlTestConnect.TabIndex = 16;
			this.bSqlTestConnect.Text = "Test Connection";
			this.bSqlTestConnect.Click += new System.EventHandler(this.bSqlTestConnect_Click);
			// 
			// btnSave
			// 
			this.btnSave.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
			this.btnSave.BackColor = System.Drawing.Color.RoyalBlue;
			this.btnSave.BeforeTouchSize = new System.Drawing.Size(116, 43);
			this.btnSave.Enabled = false;
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSave.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSave.ForeColor = System.Drawing.Color.White;
			this.btnSave.IsBackStageButton = false;
			this.btnSave.Location = new System.Drawing.Point(589, 434);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(116, 43);
			this.btnSave.TabIndex = 17;
			this.btnSave.Text = "Final Step";
			this.btnSave.Click += new System.EventHandler(this.bDatabaseSetting_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(13, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(80, 15);
			this.label1.TabIndex = 42;
			this.label1.Text = "Pharmacy ID:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(13, 37);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(102, 15);
			this.label2.TabIndex = 43;
			this.label2.Text = "Pharmacy Name:";
			// 
			// pPharmacyID
			// 
			this.pPharmacyID.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this.pPharmacyID.Location = new System.Drawing.Point(128, 7);
			this.pPharmacyID.MaxLength = 4;
			this.pPharmacyID.Name = "pPharmacyID";
			this.pPharmacyID.Size = new System.Drawing.Size(98, 21);
			this.pPharmacyID.TabIndex = 0;
			// 
			// pPharmacyName
			// 
			this.pPharmacyName.Location = new System.Drawing.Point(128, 34);
			this.pPharmacyName.Name = "pPharmacyName";
			this.pPharmacyName.Size = new System.Drawing.Size(218, 21);
			this.pPharmacyName.TabIndex = 1;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(244, 10);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(107, 15);
			this.label3.TabIndex = 44;
			this.label3.Text = "(Max 4 characters)";
			// 
			// btnSaveConfig
			// 
			this.btnSaveConfig.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
			this.btnSaveConfig.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
			this.btnSaveConfig.BeforeTouchSize = new System.Drawing.Size(125, 43);
			this.btnSaveConfig.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnSaveConfig.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnSaveConfig.ForeColor = System.Drawing.Color.White;
			this.btnSaveConfig.IsBackStageButton = false;
			this.btnSaveConfig.Location = new System.Drawing.Point(220, 434);
			this.btnSaveConfig.Name = "btnSaveConfig";
			this.btnSaveConfig.Size = new System.Drawing.Size(125, 43);
			this.btnSaveConfig.TabIndex = 45;
			this.btnSaveConfig.Text = "Save Configuration";
			this.btnSaveConfig.Click += new System.EventHandler(this.btnSaveConfig_Click);
			// 
			// label4
			// 
			this.label4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(12, 438);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(143, 31);
			this.label4.TabIndex = 46;
			this.label4.Text = "Follow 1, 2, 3 to complete the setup";
			// 
			// btnUpdateDatabase
			// 
			this.btnUpdateDatabase.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
			this.btnUpdateDatabase.BackColor = System.Drawing.Color.DodgerBlue;
			this.btnUpdateDatabase.BeforeTouchSize = new System.Drawing.Size(125, 43);
			this.btnUpdateDatabase.Enabled = false;
			this.btnUpdateDatabase.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnUpdateDatabase.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnUpdateDatabase.ForeColor = System.Drawing.Color.White;
			this.btnUpdateDatabase.IsBackStageButton = false;
			this.btnUpdateDatabase.Location = new System.Drawing.Point(411, 434);
			this.btnUpdateDatabase.Name = "btnUpdateDatabase";
			this.btnUpdateDatabase.Size = new System.Drawing.Size(125, 43);
			this.btnUpdateDatabase.TabIndex = 47;
			this.btnUpdateDatabase.Text = "Upgrade Database";
			this.btnUpdateDatabase.Click += new System.EventHandler(this.btnUpdateDatabase_Click);
			// 
			// label5
			// 
			this.label5.Font = new System.Drawing.Font("Arial", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label5.ForeColor = System.Drawing.Color.SkyBlue;
			this.label5.Location = new System.Drawing.Point(184, 434);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(42, 43);
			this.label5.TabIndex = 48;
			this.label5.Text = "1";
			// 
			// label6
			// 
			this.label6.Font = new System.Drawing.Font("Arial", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label6.ForeColor = System.Drawing.Color.DodgerBlue;
			this.label6.Location = new System.Drawing.Point(368, 434);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(42, 43);
			this.label6.TabIndex = 49;
			this.label6.Text = "2";
			// 
			// label7
			// 
			this.label7.Font = new System.Drawing.Font("Arial", 30F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label7.ForeColor = System.Drawing.Color.RoyalBlue;
			this.label7.Location = new System.Drawing.Point(552, 434);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(42, 43);
			this.label7.TabIndex = 50;
			this.label7.Text = "3";
			// 
			// pReadyForStep2
			// 
			this.pReadyForStep2.AutoSize = true;
			this.pReadyForStep2.Location = new System.Drawing.Point(226, 480);
			this.pReadyForStep2.Name = "pReadyForStep2";
			this.pReadyForStep2.Size = new System.Drawing.Size(96, 15);
			this.pReadyForStep2.TabIndex = 51;
			this.pReadyForStep2.Text = "Ready for step 2";
			this.pReadyForStep2.Visible = false;
			// 
			// pReadyForStep3
			// 
			this.pReadyForStep3.AutoSize = true;
			this.pReadyForStep3.Location = new System.Drawing.Point(408, 480);
			this.pReadyForStep3.Name = "pReadyForStep3";
			this.pReadyForStep3.Size = new System.Drawing.Size(96, 15);
			this.pReadyForStep3.TabIndex = 52;
			this.pReadyForStep3.Text = "Ready for step 3";
			this.pReadyForStep3.Visible = false;
			// 
			// fmSetDatabase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderColor = System.Drawing.Color.Chocolate;
			this.BorderThickness = 3;
			this.CaptionBarColor = System.Drawing.Color.Chocolate;
			this.CaptionButtonColor = System.Drawing.Color.White;
			this.CaptionForeColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(719, 499);
			this.Controls.Add(this.pReadyForStep3);
			this.Controls.Add(this.pReadyForStep2);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.btnUpdateDatabase);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.btnSaveConfig);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.pPharmacyName);
			this.Controls.Add(this.pPharmacyID);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.bSqlTestConnect);
			this.Controls.Add(this.bFbTestConnect);
			this.Controls.Add(this.panalDbSqlTrust);
			this.Controls.Add(this.pDbSqlTrust);
			this.Controls.Add(this.label78);
			this.Controls.Add(this.tableLayoutPanel4);
			this.Controls.Add(this.pDbSql);
			this.Controls.Add(this.tableLayoutPanel3);
			this.Controls.Add(this.pDbFirebird);
			this.DropShadow = true;
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "fmSetDatabase";
			this.ShowIcon = false;
			this.ShowMaximizeBox = false;
			this.ShowMinimizeBox = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Configure Database";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fmSetDatabase_FormClosing);
			this.Load += new System.EventHandler(this.fmSetDatabase_Load);
			this.panalDbSqlTrust.ResumeLayout(false);
			this.tableLayoutPanel5.ResumeLayout(false);
			this.tableLayoutPanel5.PerformLayout();
			this.tableLayoutPanel4.ResumeLayout(false);
			this.tableLayoutPanel4.PerformLayout();
			this.tableLayoutPanel3.ResumeLayout(false);
			this.tableLayoutPanel3.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Panel panalDbSqlTrust;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
		private System.Windows.Forms.TextBox pDbSqlUserName;
		private System.Windows.Forms.TextBox pDbSqlPassword;
		private System.Windows.Forms.Label label79;
		private System.Windows.Forms.Label label80;
		private System.Windows.Forms.CheckBox pDbSqlTrust;
		private System.Windows.Forms.Label label78;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
		private System.Windows.Forms.Label label75;
		private System.Windows.Forms.TextBox pDbSqlServer;
		private System.Windows.Forms.Label label77;
		private System.Windows.Forms.TextBox pDbSqlDbName;
		private System.Windows.Forms.RadioButton pDbSql;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.Label label69;
		private System.Windows.Forms.TextBox pDbFbServer;
		private System.Windows.Forms.Label label74;
		private System.Windows.Forms.TextBox pDbFbPath;
		private System.Windows.Forms.TextBox pDbFbPassword;
		private System.Windows.Forms.Label label70;
		private System.Windows.Forms.TextBox pDbFbPort;
		private System.Windows.Forms.TextBox pDbFbUserName;
		private System.Windows.Forms.Label label71;
		private System.Windows.Forms.Label label73;
		private System.Windows.Forms.Label label72;
		private System.Windows.Forms.TextBox pDbFbDbName;
		private System.Windows.Forms.RadioButton pDbFirebird;
		private Syncfusion.Windows.Forms.ButtonAdv bFbTestConnect;
		private Syncfusion.Windows.Forms.ButtonAdv bSqlTestConnect;
		private Syncfusion.Windows.Forms.ButtonAdv btnSave;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox pPharmacyID;
		private System.Windows.Forms.TextBox pPharmacyName;
		private System.Windows.Forms.Label label3;
		private Syncfusion.Windows.Forms.ButtonAdv btnSaveConfig;
		private System.Windows.Forms.Label label4;
		private Syncfusion.Windows.Forms.ButtonAdv btnUpdateDatabase;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label pReadyForStep2;
		private System.Windows.Forms.Label pReadyForStep3;
	}
}
