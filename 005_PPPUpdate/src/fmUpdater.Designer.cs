namespace PPPUpdate
{
    partial class fmUpdater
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmUpdater));
            this.bGetUpdate = new System.Windows.Forms.Button();
            this.nLastDocId = new System.Windows.Forms.NumericUpDown();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.pCybeLixLogo = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.bDataMigration = new System.Windows.Forms.Button();
            this.bOpenFolder = new System.Windows.Forms.Button();
            this.bGetAll = new System.Windows.Forms.Button();
            this.rb2 = new System.Windows.Forms.RadioButton();
            this.rb1 = new System.Windows.Forms.RadioButton();
            this.txUrlLive = new System.Windows.Forms.TextBox();
            this.txUrl = new System.Windows.Forms.TextBox();
            this.pBar = new System.Windows.Forms.ProgressBar();
            this.bDownload = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pMigrationStatus = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pSkipDrugTable = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cbSqlTrusted = new System.Windows.Forms.CheckBox();
            this.txSqlPassword = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txSqlUserName = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.txSqlDbName = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txSqlServer = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txFbPassword = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txFbUserName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txFbDbPath = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txFbDbName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txFbPort = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txFbServer = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lbMigrateStatus = new System.Windows.Forms.Label();
            this.pMigrateStatus = new System.Windows.Forms.ProgressBar();
            this.bStartMigration = new System.Windows.Forms.Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timerDownloadMedicineFile = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.nLastDocId)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pCybeLixLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.panel2.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bGetUpdate
            // 
            this.bGetUpdate.Location = new System.Drawing.Point(12, 11);
            this.bGetUpdate.Name = "bGetUpdate";
            this.bGetUpdate.Size = new System.Drawing.Size(110, 23);
            this.bGetUpdate.TabIndex = 0;
            this.bGetUpdate.Text = "Get Update";
            this.bGetUpdate.UseVisualStyleBackColor = true;
            this.bGetUpdate.Click += new System.EventHandler(this.bGetUpdate_Click);
            // 
            // nLastDocId
            // 
            this.nLastDocId.Location = new System.Drawing.Point(370, 115);
            this.nLastDocId.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.nLastDocId.Name = "nLastDocId";
            this.nLastDocId.Size = new System.Drawing.Size(88, 20);
            this.nLastDocId.TabIndex = 1;
            this.nLastDocId.TabStop = false;
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(745, 286);
            this.listView1.TabIndex = 2;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Description";
            this.columnHeader1.Width = 180;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "File Name";
            this.columnHeader2.Width = 180;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Date/Time Downloaded";
            this.columnHeader3.Width = 180;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.btnClose);
            this.panel1.Controls.Add(this.pCybeLixLogo);
            this.panel1.Controls.Add(this.pictureBox2);
            this.panel1.Controls.Add(this.bDataMigration);
            this.panel1.Controls.Add(this.bOpenFolder);
            this.panel1.Controls.Add(this.bGetAll);
            this.panel1.Controls.Add(this.rb2);
            this.panel1.Controls.Add(this.rb1);
            this.panel1.Controls.Add(this.txUrlLive);
            this.panel1.Controls.Add(this.txUrl);
            this.panel1.Controls.Add(this.pBar);
            this.panel1.Controls.Add(this.bDownload);
            this.panel1.Controls.Add(this.bGetUpdate);
            this.panel1.Controls.Add(this.nLastDocId);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(745, 68);
            this.panel1.TabIndex = 3;
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(350, 40);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(120, 23);
            this.btnClose.TabIndex = 16;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // pCybeLixLogo
            // 
            this.pCybeLixLogo.Image = global::PPPUpdate.Properties.Resources.Updater;
            this.pCybeLixLogo.Location = new System.Drawing.Point(583, 3);
            this.pCybeLixLogo.Name = "pCybeLixLogo";
            this.pCybeLixLogo.Size = new System.Drawing.Size(59, 54);
            this.pCybeLixLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pCybeLixLogo.TabIndex = 14;
            this.pCybeLixLogo.TabStop = false;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Image = global::PPPUpdate.Properties.Resources.belbevexlogo_small;
            this.pictureBox2.Location = new System.Drawing.Point(648, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(94, 54);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox2.TabIndex = 15;
            this.pictureBox2.TabStop = false;
            // 
            // bDataMigration
            // 
            this.bDataMigration.Location = new System.Drawing.Point(128, 11);
            this.bDataMigration.Name = "bDataMigration";
            this.bDataMigration.Size = new System.Drawing.Size(105, 23);
            this.bDataMigration.TabIndex = 10;
            this.bDataMigration.Text = "Data Migration";
            this.bDataMigration.UseVisualStyleBackColor = true;
            this.bDataMigration.Click += new System.EventHandler(this.bDataMigration_Click);
            // 
            // bOpenFolder
            // 
            this.bOpenFolder.Location = new System.Drawing.Point(12, 40);
            this.bOpenFolder.Name = "bOpenFolder";
            this.bOpenFolder.Size = new System.Drawing.Size(110, 23);
            this.bOpenFolder.TabIndex = 9;
            this.bOpenFolder.Text = "Open Download Folder";
            this.bOpenFolder.UseVisualStyleBackColor = true;
            this.bOpenFolder.Click += new System.EventHandler(this.bOpenFolder_Click);
            // 
            // bGetAll
            // 
            this.bGetAll.Location = new System.Drawing.Point(239, 12);
            this.bGetAll.Name = "bGetAll";
            this.bGetAll.Size = new System.Drawing.Size(105, 23);
            this.bGetAll.TabIndex = 8;
            this.bGetAll.Text = "Check Download List";
            this.bGetAll.UseVisualStyleBackColor = true;
            this.bGetAll.Visible = false;
            this.bGetAll.Click += new System.EventHandler(this.bGetAll_Click);
            // 
            // rb2
            // 
            this.rb2.AutoSize = true;
            this.rb2.Checked = true;
            this.rb2.Location = new System.Drawing.Point(5, 143);
            this.rb2.Name = "rb2";
            this.rb2.Size = new System.Drawing.Size(14, 13);
            this.rb2.TabIndex = 7;
            this.rb2.TabStop = true;
            this.rb2.UseVisualStyleBackColor = true;
            // 
            // rb1
            // 
            this.rb1.AutoSize = true;
            this.rb1.Location = new System.Drawing.Point(5, 117);
            this.rb1.Name = "rb1";
            this.rb1.Size = new System.Drawing.Size(14, 13);
            this.rb1.TabIndex = 6;
            this.rb1.UseVisualStyleBackColor = true;
            // 
            // txUrlLive
            // 
            this.txUrlLive.Location = new System.Drawing.Point(25, 140);
            this.txUrlLive.Name = "txUrlLive";
            this.txUrlLive.Size = new System.Drawing.Size(330, 20);
            this.txUrlLive.TabIndex = 5;
            this.txUrlLive.TabStop = false;
            this.txUrlLive.Text = "http://update-server.example:8080/download.asmx";
            // 
            // txUrl
            // 
            this.txUrl.Location = new System.Drawing.Point(25, 114);
            this.txUrl.Name = "txUrl";
            this.txUrl.Size = new System.Drawing.Size(330, 20);
            this.txUrl.TabIndex = 4;
            this.txUrl.TabStop = false;
            this.txUrl.Text = "http://localhost/docQueueWeb/download.asmx";
            // 
            // pBar
            // 
            this.pBar.Location = new System.Drawing.Point(128, 40);
            this.pBar.Name = "pBar";
            this.pBar.Size = new System.Drawing.Size(204, 23);
            this.pBar.TabIndex = 3;
            this.pBar.Visible = false;
            // 
            // bDownload
            // 
            this.bDownload.Location = new System.Drawing.Point(350, 12);
            this.bDownload.Name = "bDownload";
            this.bDownload.Size = new System.Drawing.Size(120, 23);
            this.bDownload.TabIndex = 2;
            this.bDownload.Text = "Download Checked";
            this.bDownload.UseVisualStyleBackColor = true;
            this.bDownload.Visible = false;
            this.bDownload.Click += new System.EventHandler(this.bDownload_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.listView1);
            this.panel2.Controls.Add(this.statusStrip1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 68);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(745, 308);
            this.panel2.TabIndex = 4;
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.statusStrip1.Location = new System.Drawing.Point(0, 286);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(745, 22);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(0, 17);
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.SystemColors.Control;
            this.panel3.Controls.Add(this.pMigrationStatus);
            this.panel3.Controls.Add(this.groupBox2);
            this.panel3.Controls.Add(this.groupBox1);
            this.panel3.Controls.Add(this.lbMigrateStatus);
            this.panel3.Controls.Add(this.pMigrateStatus);
            this.panel3.Controls.Add(this.bStartMigration);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 68);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(745, 308);
            this.panel3.TabIndex = 4;
            this.panel3.Visible = false;
            // 
            // pMigrationStatus
            // 
            this.pMigrationStatus.AutoSize = true;
            this.pMigrationStatus.Location = new System.Drawing.Point(14, 257);
            this.pMigrationStatus.Name = "pMigrationStatus";
            this.pMigrationStatus.Size = new System.Drawing.Size(81, 13);
            this.pMigrationStatus.TabIndex = 13;
            this.pMigrationStatus.Text = "Migration status";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.pSkipDrugTable);
            this.groupBox2.Controls.Add(this.groupBox3);
            this.groupBox2.Controls.Add(this.txSqlDbName);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.txSqlServer);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Location = new System.Drawing.Point(12, 111);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(730, 110);
            this.groupBox2.TabIndex = 8;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "SQL Server database connection string";
            // 
            // pSkipDrugTable
            // 
            this.pSkipDrugTable.AutoSize = true;
            this.pSkipDrugTable.Location = new System.Drawing.Point(101, 82);
            this.pSkipDrugTable.Name = "pSkipDrugTable";
            this.pSkipDrugTable.Size = new System.Drawing.Size(103, 17);
            this.pSkipDrugTable.TabIndex = 15;
            this.pSkipDrugTable.Text = "Skip Drug Table";
            this.pSkipDrugTable.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cbSqlTrusted);
            this.groupBox3.Controls.Add(this.txSqlPassword);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.txSqlUserName);
            this.groupBox3.Controls.Add(this.label10);
            this.groupBox3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.groupBox3.Location = new System.Drawing.Point(342, 13);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(379, 91);
            this.groupBox3.TabIndex = 14;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "SQL Credential";
            // 
            // cbSqlTrusted
            // 
            this.cbSqlTrusted.AutoSize = true;
            this.cbSqlTrusted.Location = new System.Drawing.Point(16, 69);
            this.cbSqlTrusted.Name = "cbSqlTrusted";
            this.cbSqlTrusted.Size = new System.Drawing.Size(119, 17);
            this.cbSqlTrusted.TabIndex = 11;
            this.cbSqlTrusted.Text = "Trusted Connection";
            this.cbSqlTrusted.UseVisualStyleBackColor = true;
            this.cbSqlTrusted.CheckedChanged += new System.EventHandler(this.cbSqlTrusted_CheckedChanged);
            // 
            // txSqlPassword
            // 
            this.txSqlPassword.Location = new System.Drawing.Point(107, 39);
            this.txSqlPassword.Name = "txSqlPassword";
            this.txSqlPassword.Size = new System.Drawing.Size(141, 20);
            this.txSqlPassword.TabIndex = 10;
            this.txSqlPassword.UseSystemPasswordChar = true;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(17, 42);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(56, 13);
            this.label11.TabIndex = 12;
            this.label11.Text = "Password:";
            // 
            // txSqlUserName
            // 
            this.txSqlUserName.Location = new System.Drawing.Point(107, 14);
            this.txSqlUserName.Name = "txSqlUserName";
            this.txSqlUserName.Size = new System.Drawing.Size(141, 20);
            this.txSqlUserName.TabIndex = 9;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(17, 17);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(63, 13);
            this.label10.TabIndex = 12;
            this.label10.Text = "User Name:";
            // 
            // txSqlDbName
            // 
            this.txSqlDbName.Location = new System.Drawing.Point(101, 54);
            this.txSqlDbName.Name = "txSqlDbName";
            this.txSqlDbName.Size = new System.Drawing.Size(208, 20);
            this.txSqlDbName.TabIndex = 8;
            this.txSqlDbName.Text = "PPP";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(11, 57);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(87, 13);
            this.label9.TabIndex = 12;
            this.label9.Text = "Database Name:";
            // 
            // txSqlServer
            // 
            this.txSqlServer.Location = new System.Drawing.Point(101, 17);
            this.txSqlServer.Name = "txSqlServer";
            this.txSqlServer.Size = new System.Drawing.Size(208, 20);
            this.txSqlServer.TabIndex = 7;
            this.txSqlServer.Text = "(local)\\SQLExpress";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 13);
            this.label2.TabIndex = 12;
            this.label2.Text = "Server:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txFbPassword);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.txFbUserName);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.txFbDbPath);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.txFbDbName);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.txFbPort);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.txFbServer);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(730, 97);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Firebird database connection string";
            // 
            // txFbPassword
            // 
            this.txFbPassword.Location = new System.Drawing.Point(449, 70);
            this.txFbPassword.Name = "txFbPassword";
            this.txFbPassword.Size = new System.Drawing.Size(272, 20);
            this.txFbPassword.TabIndex = 6;
            this.txFbPassword.Text = "masterkey";
            this.txFbPassword.UseSystemPasswordChar = true;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(354, 73);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 13);
            this.label7.TabIndex = 10;
            this.label7.Text = "Password:";
            // 
            // txFbUserName
            // 
            this.txFbUserName.Location = new System.Drawing.Point(101, 70);
            this.txFbUserName.Name = "txFbUserName";
            this.txFbUserName.Size = new System.Drawing.Size(208, 20);
            this.txFbUserName.TabIndex = 5;
            this.txFbUserName.Text = "SYSDBA";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(11, 73);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(63, 13);
            this.label6.TabIndex = 8;
            this.label6.Text = "User Name:";
            // 
            // txFbDbPath
            // 
            this.txFbDbPath.Location = new System.Drawing.Point(449, 44);
            this.txFbDbPath.Name = "txFbDbPath";
            this.txFbDbPath.Size = new System.Drawing.Size(272, 20);
            this.txFbDbPath.TabIndex = 4;
            this.txFbDbPath.Text = "c:\\belbevex\\db";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(354, 47);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(81, 13);
            this.label5.TabIndex = 6;
            this.label5.Text = "Database Path:";
            // 
            // txFbDbName
            // 
            this.txFbDbName.Location = new System.Drawing.Point(101, 44);
            this.txFbDbName.Name = "txFbDbName";
            this.txFbDbName.Size = new System.Drawing.Size(208, 20);
            this.txFbDbName.TabIndex = 3;
            this.txFbDbName.Text = "ppp.fdb";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(11, 47);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(87, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Database Name:";
            // 
            // txFbPort
            // 
            this.txFbPort.Location = new System.Drawing.Point(449, 17);
            this.txFbPort.Name = "txFbPort";
            this.txFbPort.Size = new System.Drawing.Size(77, 20);
            this.txFbPort.TabIndex = 2;
            this.txFbPort.Text = "3050";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(354, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "Port:";
            // 
            // txFbServer
            // 
            this.txFbServer.Location = new System.Drawing.Point(101, 19);
            this.txFbServer.Name = "txFbServer";
            this.txFbServer.Size = new System.Drawing.Size(208, 20);
            this.txFbServer.TabIndex = 1;
            this.txFbServer.Text = "localhost";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Server:";
            // 
            // lbMigrateStatus
            // 
            this.lbMigrateStatus.AutoSize = true;
            this.lbMigrateStatus.Location = new System.Drawing.Point(14, 286);
            this.lbMigrateStatus.Name = "lbMigrateStatus";
            this.lbMigrateStatus.Size = new System.Drawing.Size(0, 13);
            this.lbMigrateStatus.TabIndex = 6;
            // 
            // pMigrateStatus
            // 
            this.pMigrateStatus.Location = new System.Drawing.Point(12, 227);
            this.pMigrateStatus.Name = "pMigrateStatus";
            this.pMigrateStatus.Size = new System.Drawing.Size(504, 23);
            this.pMigrateStatus.TabIndex = 5;
            this.pMigrateStatus.Visible = false;
            // 
            // bStartMigration
            // 
            this.bStartMigration.Location = new System.Drawing.Point(583, 227);
            this.bStartMigration.Name = "bStartMigration";
            this.bStartMigration.Size = new System.Drawing.Size(150, 43);
            this.bStartMigration.TabIndex = 12;
            this.bStartMigration.Text = "Start Migration";
            this.bStartMigration.UseVisualStyleBackColor = true;
            this.bStartMigration.Click += new System.EventHandler(this.bStartMigration_Click);
            // 
            // timer1
            // 
            this.timer1.Interval = 1500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timerDownloadMedicineFile
            // 
            this.timerDownloadMedicineFile.Interval = 20000;
            this.timerDownloadMedicineFile.Tick += new System.EventHandler(this.timerDownloadMedicineFile_Tick);
            // 
            // fmUpdater
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(745, 376);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fmUpdater";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TeltaNia Plus Updater";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.nLastDocId)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pCybeLixLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button bGetUpdate;
        private System.Windows.Forms.NumericUpDown nLastDocId;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button bDownload;
        private System.Windows.Forms.ProgressBar pBar;
        private System.Windows.Forms.TextBox txUrl;
        private System.Windows.Forms.TextBox txUrlLive;
        private System.Windows.Forms.RadioButton rb2;
        private System.Windows.Forms.RadioButton rb1;
        private System.Windows.Forms.Button bGetAll;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Button bOpenFolder;
        private System.Windows.Forms.Timer timerDownloadMedicineFile;
        private System.Windows.Forms.Button bDataMigration;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button bStartMigration;
        private System.Windows.Forms.Label lbMigrateStatus;
        private System.Windows.Forms.ProgressBar pMigrateStatus;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txFbDbPath;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txFbDbName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txFbPort;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txFbServer;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txFbPassword;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txFbUserName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.TextBox txSqlDbName;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txSqlServer;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox cbSqlTrusted;
        private System.Windows.Forms.TextBox txSqlPassword;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txSqlUserName;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label pMigrationStatus;
        private System.Windows.Forms.PictureBox pCybeLixLogo;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.CheckBox pSkipDrugTable;
    }
}
