namespace NorviDor.UserControls
{
    partial class uSendSachetOrders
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
            this.pnBanner = new System.Windows.Forms.Panel();
            this.btnOpenExportFolder = new Syncfusion.Windows.Forms.ButtonAdv();
            this.label5 = new System.Windows.Forms.Label();
            this.cbPrinters = new System.Windows.Forms.ComboBox();
            this.pFolder = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.pnScroll = new System.Windows.Forms.Panel();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.pnCommandContainer = new System.Windows.Forms.Panel();
            this.pnCommand = new System.Windows.Forms.Panel();
            this.btnPrintLabels = new Syncfusion.Windows.Forms.ButtonAdv();
            this.btnSendOrder = new Syncfusion.Windows.Forms.ButtonAdv();
            this.label4 = new System.Windows.Forms.Label();
            this.pMaxItem = new System.Windows.Forms.ComboBox();
            this.pEndDate = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.pUsername = new System.Windows.Forms.TextBox();
            this.lbUserName = new System.Windows.Forms.Label();
            this.pPreprint4 = new System.Windows.Forms.RadioButton();
            this.pPreprint3 = new System.Windows.Forms.RadioButton();
            this.pPreprint2 = new System.Windows.Forms.RadioButton();
            this.pPreprint1 = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.printCytotoxic = new System.Windows.Forms.CheckBox();
            this.printShortcourse = new System.Windows.Forms.CheckBox();
            this.printS8 = new System.Windows.Forms.CheckBox();
            this.printSinemet = new System.Windows.Forms.CheckBox();
            this.printWarfarin = new System.Windows.Forms.CheckBox();
            this.printPRN = new System.Windows.Forms.CheckBox();
            this.bRecordIntoPrctiCount = new System.Windows.Forms.Button();
            this.pPackStartDate = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.pnList = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.pStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.pPatients = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.Room = new System.Windows.Forms.ColumnHeader();
            this.Ward = new System.Windows.Forms.ColumnHeader();
            this.pnFacility = new System.Windows.Forms.Panel();
            this.pWards = new System.Windows.Forms.CheckedListBox();
            this.lbWard = new System.Windows.Forms.Label();
            this.btnPackingConfigraution = new Syncfusion.Windows.Forms.ButtonAdv();
            this.label14 = new System.Windows.Forms.Label();
            this.cbFacilities = new System.Windows.Forms.ComboBox();
            this.ckSelectAll = new System.Windows.Forms.CheckBox();
            this.uGeneratePackingCheckingSheet1 = new NorviDor.UserControls.uGeneratePackingCheckingSheet();
            this.pnBanner.SuspendLayout();
            this.pnScroll.SuspendLayout();
            this.pnCommandContainer.SuspendLayout();
            this.pnCommand.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.pnList.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.pnFacility.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnBanner
            // 
            this.pnBanner.BackColor = System.Drawing.Color.Transparent;
            this.pnBanner.Controls.Add(this.btnOpenExportFolder);
            this.pnBanner.Controls.Add(this.label5);
            this.pnBanner.Controls.Add(this.cbPrinters);
            this.pnBanner.Controls.Add(this.pFolder);
            this.pnBanner.Controls.Add(this.label7);
            this.pnBanner.Controls.Add(this.label1);
            this.pnBanner.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnBanner.Location = new System.Drawing.Point(0, 0);
            this.pnBanner.Name = "pnBanner";
            this.pnBanner.Size = new System.Drawing.Size(892, 79);
            this.pnBanner.TabIndex = 69;
            // 
            // btnOpenExportFolder
            // 
            this.btnOpenExportFolder.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.btnOpenExportFolder.BackColor = System.Drawing.Color.DarkGray;
            this.btnOpenExportFolder.BeforeTouchSize = new System.Drawing.Size(114, 23);
            this.btnOpenExportFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOpenExportFolder.ForeColor = System.Drawing.Color.White;
            this.btnOpenExportFolder.IsBackStageButton = false;
            this.btnOpenExportFolder.Location = new System.Drawing.Point(389, 53);
            this.btnOpenExportFolder.Name = "btnOpenExportFolder";
            this.btnOpenExportFolder.Size = new System.Drawing.Size(114, 23);
            this.btnOpenExportFolder.TabIndex = 106;
            this.btnOpenExportFolder.Text = "Open Folder";
            this.btnOpenExportFolder.Click += new System.EventHandler(this.btnOpenExportFolder_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(19, 32);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(50, 15);
            this.label5.TabIndex = 66;
            this.label5.Text = "Printers";
            // 
            // cbPrinters
            // 
            this.cbPrinters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrinters.FormattingEnabled = true;
            this.cbPrinters.Location = new System.Drawing.Point(75, 29);
            this.cbPrinters.Name = "cbPrinters";
            this.cbPrinters.Size = new System.Drawing.Size(315, 23);
            this.cbPrinters.TabIndex = 67;
            // 
            // pFolder
            // 
            this.pFolder.AutoSize = true;
            this.pFolder.BackColor = System.Drawing.Color.Transparent;
            this.pFolder.Location = new System.Drawing.Point(217, 55);
            this.pFolder.Name = "pFolder";
            this.pFolder.Size = new System.Drawing.Size(14, 15);
            this.pFolder.TabIndex = 65;
            this.pFolder.Text = "?";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Blue;
            this.label7.Location = new System.Drawing.Point(0, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(232, 27);
            this.label7.TabIndex = 63;
            this.label7.Text = "Send Sachet Orders";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(19, 55);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(199, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Order files will be exported to folder";
            // 
            // pnScroll
            // 
            this.pnScroll.Controls.Add(this.vScrollBar1);
            this.pnScroll.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnScroll.Location = new System.Drawing.Point(875, 79);
            this.pnScroll.Name = "pnScroll";
            this.pnScroll.Size = new System.Drawing.Size(17, 445);
            this.pnScroll.TabIndex = 70;
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vScrollBar1.Location = new System.Drawing.Point(0, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 445);
            this.vScrollBar1.TabIndex = 0;
            // 
            // pnCommandContainer
            // 
            this.pnCommandContainer.Controls.Add(this.pnCommand);
            this.pnCommandContainer.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnCommandContainer.Location = new System.Drawing.Point(631, 79);
            this.pnCommandContainer.Name = "pnCommandContainer";
            this.pnCommandContainer.Size = new System.Drawing.Size(244, 445);
            this.pnCommandContainer.TabIndex = 71;
            // 
            // pnCommand
            // 
            this.pnCommand.BackColor = System.Drawing.Color.Transparent;
            this.pnCommand.Controls.Add(this.uGeneratePackingCheckingSheet1);
            this.pnCommand.Controls.Add(this.btnPrintLabels);
            this.pnCommand.Controls.Add(this.btnSendOrder);
            this.pnCommand.Controls.Add(this.label4);
            this.pnCommand.Controls.Add(this.pMaxItem);
            this.pnCommand.Controls.Add(this.pEndDate);
            this.pnCommand.Controls.Add(this.label3);
            this.pnCommand.Controls.Add(this.pUsername);
            this.pnCommand.Controls.Add(this.lbUserName);
            this.pnCommand.Controls.Add(this.pPreprint4);
            this.pnCommand.Controls.Add(this.pPreprint3);
            this.pnCommand.Controls.Add(this.pPreprint2);
            this.pnCommand.Controls.Add(this.pPreprint1);
            this.pnCommand.Controls.Add(this.groupBox4);
            this.pnCommand.Controls.Add(this.bRecordIntoPrctiCount);
            this.pnCommand.Controls.Add(this.pPackStartDate);
            this.pnCommand.Controls.Add(this.label8);
            this.pnCommand.Location = new System.Drawing.Point(0, 0);
            this.pnCommand.Name = "pnCommand";
            this.pnCommand.Size = new System.Drawing.Size(242, 462);
            this.pnCommand.TabIndex = 69;
            // 
            // btnPrintLabels
            // 
            this.btnPrintLabels.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.btnPrintLabels.BackColor = System.Drawing.Color.Green;
            this.btnPrintLabels.BeforeTouchSize = new System.Drawing.Size(128, 51);
            this.btnPrintLabels.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrintLabels.ForeColor = System.Drawing.Color.White;
            this.btnPrintLabels.IsBackStageButton = false;
            this.btnPrintLabels.Location = new System.Drawing.Point(95, 373);
            this.btnPrintLabels.Name = "btnPrintLabels";
            this.btnPrintLabels.Size = new System.Drawing.Size(128, 51);
            this.btnPrintLabels.TabIndex = 105;
            this.btnPrintLabels.Text = "Print Manual Sachet Labels";
            this.btnPrintLabels.Click += new System.EventHandler(this.bPrintManualSachetLabels_Click);
            // 
            // btnSendOrder
            // 
            this.btnSendOrder.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.btnSendOrder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            this.btnSendOrder.BeforeTouchSize = new System.Drawing.Size(128, 51);
            this.btnSendOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSendOrder.ForeColor = System.Drawing.Color.White;
            this.btnSendOrder.IsBackStageButton = false;
            this.btnSendOrder.Location = new System.Drawing.Point(95, 316);
            this.btnSendOrder.Name = "btnSendOrder";
            this.btnSendOrder.Size = new System.Drawing.Size(128, 51);
            this.btnSendOrder.TabIndex = 104;
            this.btnSendOrder.Text = "Send Orders";
            this.btnSendOrder.Click += new System.EventHandler(this.bnPrint_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(10, 255);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(152, 15);
            this.label4.TabIndex = 103;
            this.label4.Text = "Maximum items per blister";
            // 
            // pMaxItem
            // 
            this.pMaxItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pMaxItem.FormattingEnabled = true;
            this.pMaxItem.Items.AddRange(new object[] {
            "4",
            "5",
            "6",
            "8",
            "10"});
            this.pMaxItem.Location = new System.Drawing.Point(172, 255);
            this.pMaxItem.Name = "pMaxItem";
            this.pMaxItem.Size = new System.Drawing.Size(52, 23);
            this.pMaxItem.TabIndex = 102;
            // 
            // pEndDate
            // 
            this.pEndDate.Location = new System.Drawing.Point(10, 79);
            this.pEndDate.Name = "pEndDate";
            this.pEndDate.Size = new System.Drawing.Size(214, 21);
            this.pEndDate.TabIndex = 101;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(8, 60);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 16);
            this.label3.TabIndex = 100;
            this.label3.Text = "End Date";
            // 
            // pUsername
            // 
            this.pUsername.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.pUsername.Location = new System.Drawing.Point(87, 228);
            this.pUsername.Name = "pUsername";
            this.pUsername.Size = new System.Drawing.Size(126, 21);
            this.pUsername.TabIndex = 98;
            // 
            // lbUserName
            // 
            this.lbUserName.AutoSize = true;
            this.lbUserName.BackColor = System.Drawing.Color.Transparent;
            this.lbUserName.Location = new System.Drawing.Point(10, 231);
            this.lbUserName.Name = "lbUserName";
            this.lbUserName.Size = new System.Drawing.Size(72, 15);
            this.lbUserName.TabIndex = 97;
            this.lbUserName.Text = "User name:";
            // 
            // pPreprint4
            // 
            this.pPreprint4.AutoSize = true;
            this.pPreprint4.Location = new System.Drawing.Point(126, 106);
            this.pPreprint4.Name = "pPreprint4";
            this.pPreprint4.Size = new System.Drawing.Size(79, 19);
            this.pPreprint4.TabIndex = 96;
            this.pPreprint4.Text = "4 week(s)";
            this.pPreprint4.UseVisualStyleBackColor = true;
            this.pPreprint4.CheckedChanged += new System.EventHandler(this.pPreprint4_CheckedChanged);
            // 
            // pPreprint3
            // 
            this.pPreprint3.AutoSize = true;
            this.pPreprint3.Location = new System.Drawing.Point(87, 106);
            this.pPreprint3.Name = "pPreprint3";
            this.pPreprint3.Size = new System.Drawing.Size(32, 19);
            this.pPreprint3.TabIndex = 95;
            this.pPreprint3.Text = "3";
            this.pPreprint3.UseVisualStyleBackColor = true;
            this.pPreprint3.CheckedChanged += new System.EventHandler(this.pPreprint3_CheckedChanged);
            // 
            // pPreprint2
            // 
            this.pPreprint2.AutoSize = true;
            this.pPreprint2.Location = new System.Drawing.Point(48, 106);
            this.pPreprint2.Name = "pPreprint2";
            this.pPreprint2.Size = new System.Drawing.Size(32, 19);
            this.pPreprint2.TabIndex = 94;
            this.pPreprint2.Text = "2";
            this.pPreprint2.UseVisualStyleBackColor = true;
            this.pPreprint2.CheckedChanged += new System.EventHandler(this.pPreprint2_CheckedChanged);
            // 
            // pPreprint1
            // 
            this.pPreprint1.AutoSize = true;
            this.pPreprint1.Checked = true;
            this.pPreprint1.Location = new System.Drawing.Point(9, 106);
            this.pPreprint1.Name = "pPreprint1";
            this.pPreprint1.Size = new System.Drawing.Size(32, 19);
            this.pPreprint1.TabIndex = 93;
            this.pPreprint1.TabStop = true;
            this.pPreprint1.Text = "1";
            this.pPreprint1.UseVisualStyleBackColor = true;
            this.pPreprint1.CheckedChanged += new System.EventHandler(this.pPreprint1_CheckedChanged);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.printCytotoxic);
            this.groupBox4.Controls.Add(this.printShortcourse);
            this.groupBox4.Controls.Add(this.printS8);
            this.groupBox4.Controls.Add(this.printSinemet);
            this.groupBox4.Controls.Add(this.printWarfarin);
            this.groupBox4.Controls.Add(this.printPRN);
            this.groupBox4.Location = new System.Drawing.Point(9, 131);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(215, 91);
            this.groupBox4.TabIndex = 91;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Include any of the following drugs";
            // 
            // printCytotoxic
            // 
            this.printCytotoxic.AutoSize = true;
            this.printCytotoxic.Location = new System.Drawing.Point(125, 60);
            this.printCytotoxic.Name = "printCytotoxic";
            this.printCytotoxic.Size = new System.Drawing.Size(74, 19);
            this.printCytotoxic.TabIndex = 91;
            this.printCytotoxic.Text = "Cytotoxic";
            this.printCytotoxic.UseVisualStyleBackColor = true;
            // 
            // printShortcourse
            // 
            this.printShortcourse.AutoSize = true;
            this.printShortcourse.Location = new System.Drawing.Point(12, 20);
            this.printShortcourse.Name = "printShortcourse";
            this.printShortcourse.Size = new System.Drawing.Size(93, 19);
            this.printShortcourse.TabIndex = 87;
            this.printShortcourse.Text = "Shortcourse";
            this.printShortcourse.UseVisualStyleBackColor = true;
            // 
            // printS8
            // 
            this.printS8.AutoSize = true;
            this.printS8.Location = new System.Drawing.Point(125, 40);
            this.printS8.Name = "printS8";
            this.printS8.Size = new System.Drawing.Size(41, 19);
            this.printS8.TabIndex = 90;
            this.printS8.Text = "S8";
            this.printS8.UseVisualStyleBackColor = true;
            // 
            // printSinemet
            // 
            this.printSinemet.AutoSize = true;
            this.printSinemet.Location = new System.Drawing.Point(12, 40);
            this.printSinemet.Name = "printSinemet";
            this.printSinemet.Size = new System.Drawing.Size(72, 19);
            this.printSinemet.TabIndex = 88;
            this.printSinemet.Text = "Sinemet";
            this.printSinemet.UseVisualStyleBackColor = true;
            // 
            // printWarfarin
            // 
            this.printWarfarin.AutoSize = true;
            this.printWarfarin.Location = new System.Drawing.Point(125, 20);
            this.printWarfarin.Name = "printWarfarin";
            this.printWarfarin.Size = new System.Drawing.Size(72, 19);
            this.printWarfarin.TabIndex = 89;
            this.printWarfarin.Text = "Warfarin";
            this.printWarfarin.UseVisualStyleBackColor = true;
            // 
            // printPRN
            // 
            this.printPRN.AutoSize = true;
            this.printPRN.Location = new System.Drawing.Point(12, 60);
            this.printPRN.Name = "printPRN";
            this.printPRN.Size = new System.Drawing.Size(52, 19);
            this.printPRN.TabIndex = 74;
            this.printPRN.Text = "PRN";
            this.printPRN.UseVisualStyleBackColor = true;
            // 
            // bRecordIntoPrctiCount
            // 
            this.bRecordIntoPrctiCount.Location = new System.Drawing.Point(216, 533);
            this.bRecordIntoPrctiCount.Name = "bRecordIntoPrctiCount";
            this.bRecordIntoPrctiCount.Size = new System.Drawing.Size(141, 50);
            this.bRecordIntoPrctiCount.TabIndex = 86;
            this.bRecordIntoPrctiCount.Text = "Record Last Packing Data into TorlarixCount";
            this.bRecordIntoPrctiCount.UseVisualStyleBackColor = true;
            this.bRecordIntoPrctiCount.Visible = false;
            // 
            // pPackStartDate
            // 
            this.pPackStartDate.Location = new System.Drawing.Point(9, 36);
            this.pPackStartDate.Name = "pPackStartDate";
            this.pPackStartDate.Size = new System.Drawing.Size(214, 21);
            this.pPackStartDate.TabIndex = 85;
            this.pPackStartDate.ValueChanged += new System.EventHandler(this.pPackStartDate_ValueChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Red;
            this.label8.Location = new System.Drawing.Point(6, 17);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(119, 16);
            this.label8.TabIndex = 84;
            this.label8.Text = "Sachet Start Date";
            // 
            // pnList
            // 
            this.pnList.BackColor = System.Drawing.Color.Transparent;
            this.pnList.Controls.Add(this.groupBox1);
            this.pnList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnList.Location = new System.Drawing.Point(0, 79);
            this.pnList.Name = "pnList";
            this.pnList.Size = new System.Drawing.Size(631, 445);
            this.pnList.TabIndex = 72;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.pPatients);
            this.groupBox1.Controls.Add(this.statusStrip1);
            this.groupBox1.Controls.Add(this.pnFacility);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(631, 445);
            this.groupBox1.TabIndex = 62;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Patients";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pStatus});
            this.statusStrip1.Location = new System.Drawing.Point(3, 420);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(625, 22);
            this.statusStrip1.TabIndex = 61;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // pStatus
            // 
            this.pStatus.Name = "pStatus";
            this.pStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // pPatients
            // 
            this.pPatients.CheckBoxes = true;
            this.pPatients.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.Room,
            this.Ward});
            this.pPatients.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pPatients.FullRowSelect = true;
            this.pPatients.Location = new System.Drawing.Point(3, 97);
            this.pPatients.Name = "pPatients";
            this.pPatients.Size = new System.Drawing.Size(625, 323);
            this.pPatients.TabIndex = 60;
            this.pPatients.UseCompatibleStateImageBehavior = false;
            this.pPatients.View = System.Windows.Forms.View.Details;
            this.pPatients.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.pPatients_ItemCheck);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "First Name";
            this.columnHeader1.Width = 150;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Last Name";
            this.columnHeader2.Width = 150;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Foil";
            this.columnHeader3.Width = 80;
            // 
            // Room
            // 
            this.Room.Text = "Room";
            // 
            // Ward
            // 
            this.Ward.Text = "Ward";
            this.Ward.Width = 80;
            // 
            // pnFacility
            // 
            this.pnFacility.Controls.Add(this.pWards);
            this.pnFacility.Controls.Add(this.lbWard);
            this.pnFacility.Controls.Add(this.btnPackingConfigraution);
            this.pnFacility.Controls.Add(this.label14);
            this.pnFacility.Controls.Add(this.cbFacilities);
            this.pnFacility.Controls.Add(this.ckSelectAll);
            this.pnFacility.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnFacility.Location = new System.Drawing.Point(3, 17);
            this.pnFacility.Name = "pnFacility";
            this.pnFacility.Size = new System.Drawing.Size(625, 80);
            this.pnFacility.TabIndex = 59;
            // 
            // pWards
            // 
            this.pWards.CheckOnClick = true;
            this.pWards.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pWards.FormattingEnabled = true;
            this.pWards.Location = new System.Drawing.Point(482, 6);
            this.pWards.Name = "pWards";
            this.pWards.Size = new System.Drawing.Size(139, 68);
            this.pWards.Sorted = true;
            this.pWards.TabIndex = 109;
            this.pWards.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.pWards_ItemCheck);
            // 
            // lbWard
            // 
            this.lbWard.AutoSize = true;
            this.lbWard.Location = new System.Drawing.Point(444, 6);
            this.lbWard.Name = "lbWard";
            this.lbWard.Size = new System.Drawing.Size(36, 15);
            this.lbWard.TabIndex = 107;
            this.lbWard.Text = "Ward";
            // 
            // btnPackingConfigraution
            // 
            this.btnPackingConfigraution.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
            this.btnPackingConfigraution.BackColor = System.Drawing.Color.Green;
            this.btnPackingConfigraution.BeforeTouchSize = new System.Drawing.Size(141, 25);
            this.btnPackingConfigraution.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPackingConfigraution.ForeColor = System.Drawing.Color.White;
            this.btnPackingConfigraution.IsBackStageButton = false;
            this.btnPackingConfigraution.Location = new System.Drawing.Point(297, 37);
            this.btnPackingConfigraution.Name = "btnPackingConfigraution";
            this.btnPackingConfigraution.Size = new System.Drawing.Size(141, 25);
            this.btnPackingConfigraution.TabIndex = 106;
            this.btnPackingConfigraution.Text = "Packing Configuration";
            this.btnPackingConfigraution.Click += new System.EventHandler(this.btnPackingConfigraution_Click);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Location = new System.Drawing.Point(8, 11);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(44, 15);
            this.label14.TabIndex = 54;
            this.label14.Text = "Facility";
            // 
            // cbFacilities
            // 
            this.cbFacilities.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFacilities.FormattingEnabled = true;
            this.cbFacilities.Location = new System.Drawing.Point(56, 8);
            this.cbFacilities.Name = "cbFacilities";
            this.cbFacilities.Size = new System.Drawing.Size(382, 23);
            this.cbFacilities.Sorted = true;
            this.cbFacilities.TabIndex = 55;
            this.cbFacilities.SelectedIndexChanged += new System.EventHandler(this.cbFacilities_SelectedIndexChanged);
            // 
            // ckSelectAll
            // 
            this.ckSelectAll.AutoSize = true;
            this.ckSelectAll.Location = new System.Drawing.Point(215, 38);
            this.ckSelectAll.Name = "ckSelectAll";
            this.ckSelectAll.Size = new System.Drawing.Size(75, 19);
            this.ckSelectAll.TabIndex = 57;
            this.ckSelectAll.Text = "Select All";
            this.ckSelectAll.UseVisualStyleBackColor = true;
            this.ckSelectAll.CheckedChanged += new System.EventHandler(this.ckSelectAll_CheckedChanged);
            // 
            // uGeneratePackingCheckingSheet1
            // 
            this.uGeneratePackingCheckingSheet1.BackColor = System.Drawing.Color.LimeGreen;
            this.uGeneratePackingCheckingSheet1.Location = new System.Drawing.Point(13, 316);
            this.uGeneratePackingCheckingSheet1.Name = "uGeneratePackingCheckingSheet1";
            this.uGeneratePackingCheckingSheet1.Size = new System.Drawing.Size(28, 24);
            this.uGeneratePackingCheckingSheet1.TabIndex = 106;
            this.uGeneratePackingCheckingSheet1.Visible = false;
            // 
            // uSendSachetOrders
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnList);
            this.Controls.Add(this.pnCommandContainer);
            this.Controls.Add(this.pnScroll);
            this.Controls.Add(this.pnBanner);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "uSendSachetOrders";
            this.Size = new System.Drawing.Size(892, 524);
            this.pnBanner.ResumeLayout(false);
            this.pnBanner.PerformLayout();
            this.pnScroll.ResumeLayout(false);
            this.pnCommandContainer.ResumeLayout(false);
            this.pnCommand.ResumeLayout(false);
            this.pnCommand.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.pnList.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.pnFacility.ResumeLayout(false);
            this.pnFacility.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Panel pnBanner;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnScroll;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        private System.Windows.Forms.Panel pnCommandContainer;
        private System.Windows.Forms.Panel pnCommand;
        private System.Windows.Forms.RadioButton pPreprint4;
        private System.Windows.Forms.RadioButton pPreprint3;
        private System.Windows.Forms.RadioButton pPreprint2;
        private System.Windows.Forms.RadioButton pPreprint1;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox printCytotoxic;
        private System.Windows.Forms.CheckBox printShortcourse;
        private System.Windows.Forms.CheckBox printS8;
        private System.Windows.Forms.CheckBox printSinemet;
        private System.Windows.Forms.CheckBox printWarfarin;
        private System.Windows.Forms.CheckBox printPRN;
        private System.Windows.Forms.Button bRecordIntoPrctiCount;
        private System.Windows.Forms.DateTimePicker pPackStartDate;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel pnList;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView pPatients;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader Room;
        private System.Windows.Forms.Panel pnFacility;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cbFacilities;
        private System.Windows.Forms.CheckBox ckSelectAll;
        private System.Windows.Forms.Label pFolder;
        private System.Windows.Forms.Label lbUserName;
        private System.Windows.Forms.TextBox pUsername;
        private System.Windows.Forms.DateTimePicker pEndDate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox pMaxItem;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbPrinters;
        private Syncfusion.Windows.Forms.ButtonAdv btnSendOrder;
        private Syncfusion.Windows.Forms.ButtonAdv btnPrintLabels;
        private Syncfusion.Windows.Forms.ButtonAdv btnPackingConfigraution;
        private System.Windows.Forms.Label lbWard;
        private System.Windows.Forms.ColumnHeader Ward;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel pStatus;
        private System.Windows.Forms.CheckedListBox pWards;
        private Syncfusion.Windows.Forms.ButtonAdv btnOpenExportFolder;
        private NorviDor.UserControls.uGeneratePackingCheckingSheet uGeneratePackingCheckingSheet1;
    }
}
