namespace NorviDor.UserControls
{
    partial class uPrintFrontLabel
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(uPrintFrontLabel));
            this.pnBanner = new System.Windows.Forms.Panel();
            this.label11 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbPrinters = new System.Windows.Forms.ComboBox();
            this.bnProperties = new System.Windows.Forms.Button();
            this.pnCommand = new System.Windows.Forms.Panel();
            this.pPreprint4 = new System.Windows.Forms.RadioButton();
            this.pPreprint3 = new System.Windows.Forms.RadioButton();
            this.pPreprint2 = new System.Windows.Forms.RadioButton();
            this.pPreprint1 = new System.Windows.Forms.RadioButton();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.pCytotoxic = new System.Windows.Forms.CheckBox();
            this.printShortcourse = new System.Windows.Forms.CheckBox();
            this.printS8 = new System.Windows.Forms.CheckBox();
            this.printSinemet = new System.Windows.Forms.CheckBox();
            this.printWarfarin = new System.Windows.Forms.CheckBox();
            this.ckPRN = new System.Windows.Forms.CheckBox();
            this.pPrintDrugImageLabel = new System.Windows.Forms.CheckBox();
            this.pPackStartDate = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.pAddToDAAVolData = new System.Windows.Forms.CheckBox();
            this.pExpiryDate = new System.Windows.Forms.DateTimePicker();
            this.lbReverseFrontLabel = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.pPrintFoil = new System.Windows.Forms.CheckBox();
            this.currentWeek1 = new NorviDor.Reports.CurrentWeek();
            this.ckSkipPhoto = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.nmStart = new System.Windows.Forms.NumericUpDown();
            this.pPreview = new System.Windows.Forms.CheckBox();
            this.bnPrint = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pBedtime = new System.Windows.Forms.CheckBox();
            this.pLunch = new System.Windows.Forms.CheckBox();
            this.pDinner = new System.Windows.Forms.CheckBox();
            this.pBreakfast = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.pPrintDate = new System.Windows.Forms.DateTimePicker();
            this.pMaxItem = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.copiesnumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.collatedcheckBox = new System.Windows.Forms.CheckBox();
            this.pnList = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.pPatients = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.Room = new System.Windows.Forms.ColumnHeader();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pPrintSelectedDrugs = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cbFacilities = new System.Windows.Forms.ComboBox();
            this.pPrintWeek = new System.Windows.Forms.ComboBox();
            this.ckSelectAll = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.pnScroll = new System.Windows.Forms.Panel();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.pnCommandContainer = new System.Windows.Forms.Panel();
            this.pnBanner.SuspendLayout();
            this.pnCommand.SuspendLayout();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmStart)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.copiesnumericUpDown)).BeginInit();
            this.pnList.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.pnScroll.SuspendLayout();
            this.pnCommandContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnBanner
            // 
            this.pnBanner.BackColor = System.Drawing.Color.Transparent;
            this.pnBanner.Controls.Add(this.label11);
            this.pnBanner.Controls.Add(this.label1);
            this.pnBanner.Controls.Add(this.cbPrinters);
            this.pnBanner.Controls.Add(this.bnProperties);
            this.pnBanner.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnBanner.Location = new System.Drawing.Point(0, 0);
            this.pnBanner.Name = "pnBanner";
            this.pnBanner.Size = new System.Drawing.Size(846, 62);
            this.pnBanner.TabIndex = 69;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.Blue;
            this.label11.Location = new System.Drawing.Point(3, 0);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(135, 27);
            this.label11.TabIndex = 63;
            this.label11.Text = "Front Label";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(5, 33);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Printers";
            // 
            // cbPrinters
            // 
            this.cbPrinters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrinters.FormattingEnabled = true;
            this.cbPrinters.Location = new System.Drawing.Point(64, 30);
            this.cbPrinters.Name = "cbPrinters";
            this.cbPrinters.Size = new System.Drawing.Size(315, 23);
            this.cbPrinters.TabIndex = 60;
            this.cbPrinters.SelectedIndexChanged += new System.EventHandler(this.cbPrinters_SelectedIndexChanged);
            // 
            // bnProperties
            // 
            this.bnProperties.Location = new System.Drawing.Point(401, 30);
            this.bnProperties.Name = "bnProperties";
            this.bnProperties.Size = new System.Drawing.Size(75, 23);
            this.bnProperties.TabIndex = 61;
            this.bnProperties.Text = "Properties";
            this.bnProperties.UseVisualStyleBackColor = true;
            this.bnProperties.Click += new System.EventHandler(this.bnProperties_Click);
            // 
            // pnCommand
            // 
            this.pnCommand.BackColor = System.Drawing.Color.Transparent;
            this.pnCommand.Controls.Add(this.pPreprint4);
            this.pnCommand.Controls.Add(this.pPreprint3);
            this.pnCommand.Controls.Add(this.pPreprint2);
            this.pnCommand.Controls.Add(this.pPreprint1);
            this.pnCommand.Controls.Add(this.groupBox4);
            this.pnCommand.Controls.Add(this.pPrintDrugImageLabel);
            this.pnCommand.Controls.Add(this.pPackStartDate);
            this.pnCommand.Controls.Add(this.label9);
            this.pnCommand.Controls.Add(this.pAddToDAAVolData);
            this.pnCommand.Controls.Add(this.pExpiryDate);
            this.pnCommand.Controls.Add(this.lbReverseFrontLabel);
            this.pnCommand.Controls.Add(this.label8);
            this.pnCommand.Controls.Add(this.pPrintFoil);
            this.pnCommand.Controls.Add(this.currentWeek1);
            this.pnCommand.Controls.Add(this.ckSkipPhoto);
            this.pnCommand.Controls.Add(this.label7);
            this.pnCommand.Controls.Add(this.label6);
            this.pnCommand.Controls.Add(this.nmStart);
            this.pnCommand.Controls.Add(this.pPreview);
            this.pnCommand.Controls.Add(this.bnPrint);
            this.pnCommand.Controls.Add(this.groupBox2);
            this.pnCommand.Controls.Add(this.label3);
            this.pnCommand.Controls.Add(this.pPrintDate);
            this.pnCommand.Controls.Add(this.pMaxItem);
            this.pnCommand.Controls.Add(this.label5);
            this.pnCommand.Controls.Add(this.groupBox3);
            this.pnCommand.Location = new System.Drawing.Point(0, 0);
            this.pnCommand.Name = "pnCommand";
            this.pnCommand.Size = new System.Drawing.Size(241, 636);
            this.pnCommand.TabIndex = 70;
            this.pnCommand.Paint += new System.Windows.Forms.PaintEventHandler(this.panel2_Paint);
            // 
            // pPreprint4
            // 
            this.pPreprint4.AutoSize = true;
            this.pPreprint4.Location = new System.Drawing.Point(139, 188);
            this.pPreprint4.Name = "pPreprint4";
            this.pPreprint4.Size = new System.Drawing.Size(79, 19);
            this.pPreprint4.TabIndex = 100;
            this.pPreprint4.Text = "4 week(s)";
            this.pPreprint4.UseVisualStyleBackColor = true;
            // 
            // pPreprint3
            // 
            this.pPreprint3.AutoSize = true;
            this.pPreprint3.Location = new System.Drawing.Point(100, 188);
            this.pPreprint3.Name = "pPreprint3";
            this.pPreprint3.Size = new System.Drawing.Size(32, 19);
            this.pPreprint3.TabIndex = 99;
            this.pPreprint3.Text = "3";
            this.pPreprint3.UseVisualStyleBackColor = true;
            // 
            // pPreprint2
            // 
            this.pPreprint2.AutoSize = true;
            this.pPreprint2.Location = new System.Drawing.Point(61, 188);
            this.pPreprint2.Name = "pPreprint2";
            this.pPreprint2.Size = new System.Drawing.Size(32, 19);
            this.pPreprint2.TabIndex = 98;
            this.pPreprint2.Text = "2";
            this.pPreprint2.UseVisualStyleBackColor = true;
            // 
            // pPreprint1
            // 
            this.pPreprint1.AutoSize = true;
            this.pPreprint1.Checked = true;
            this.pPreprint1.Location = new System.Drawing.Point(22, 188);
            this.pPreprint1.Name = "pPreprint1";
            this.pPreprint1.Size = new System.Drawing.Size(32, 19);
            this.pPreprint1.TabIndex = 97;
            this.pPreprint1.TabStop = true;
            this.pPreprint1.Text = "1";
            this.pPreprint1.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.pCytotoxic);
            this.groupBox4.Controls.Add(this.printShortcourse);
            this.groupBox4.Controls.Add(this.printS8);
            this.groupBox4.Controls.Add(this.printSinemet);
            this.groupBox4.Controls.Add(this.printWarfarin);
            this.groupBox4.Controls.Add(this.ckPRN);
            this.groupBox4.Location = new System.Drawing.Point(15, 541);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(215, 83);
            this.groupBox4.TabIndex = 92;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Print only";
            // 
            // pCytotoxic
            // 
            this.pCytotoxic.AutoSize = true;
            this.pCytotoxic.Location = new System.Drawing.Point(124, 60);
            this.pCytotoxic.Name = "pCytotoxic";
            this.pCytotoxic.Size = new System.Drawing.Size(74, 19);
            this.pCytotoxic.TabIndex = 92;
            this.pCytotoxic.Text = "Cytotoxic";
            this.pCytotoxic.UseVisualStyleBackColor = true;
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
            // ckPRN
            // 
            this.ckPRN.AutoSize = true;
            this.ckPRN.Location = new System.Drawing.Point(12, 60);
            this.ckPRN.Name = "ckPRN";
            this.ckPRN.Size = new System.Drawing.Size(52, 19);
            this.ckPRN.TabIndex = 58;
            this.ckPRN.Text = "PRN";
            this.ckPRN.UseVisualStyleBackColor = true;
            // 
            // pPrintDrugImageLabel
            // 
            this.pPrintDrugImageLabel.AutoSize = true;
            this.pPrintDrugImageLabel.Location = new System.Drawing.Point(17, 379);
            this.pPrintDrugImageLabel.Name = "pPrintDrugImageLabel";
            this.pPrintDrugImageLabel.Size = new System.Drawing.Size(160, 19);
            this.pPrintDrugImageLabel.TabIndex = 88;
            this.pPrintDrugImageLabel.Text = "Print Drug Image Labels";
            this.pPrintDrugImageLabel.UseVisualStyleBackColor = true;
            // 
            // pPackStartDate
            // 
            this.pPackStartDate.Location = new System.Drawing.Point(12, 166);
            this.pPackStartDate.Name = "pPackStartDate";
            this.pPackStartDate.Size = new System.Drawing.Size(214, 21);
            this.pPackStartDate.TabIndex = 87;
            this.pPackStartDate.ValueChanged += new System.EventHandler(this.pPackStartDate_ValueChanged);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.label9.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Red;
            this.label9.Location = new System.Drawing.Point(12, 147);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(106, 16);
            this.label9.TabIndex = 86;
            this.label9.Text = "Pack Start Date";
            // 
            // pAddToDAAVolData
            // 
            this.pAddToDAAVolData.AutoSize = true;
            this.pAddToDAAVolData.Checked = true;
            this.pAddToDAAVolData.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pAddToDAAVolData.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pAddToDAAVolData.Location = new System.Drawing.Point(56, 521);
            this.pAddToDAAVolData.Name = "pAddToDAAVolData";
            this.pAddToDAAVolData.Size = new System.Drawing.Size(161, 19);
            this.pAddToDAAVolData.TabIndex = 80;
            this.pAddToDAAVolData.Text = "Add to DAA volume data";
            this.pAddToDAAVolData.UseVisualStyleBackColor = true;
            // 
            // pExpiryDate
            // 
            this.pExpiryDate.Location = new System.Drawing.Point(14, 273);
            this.pExpiryDate.Name = "pExpiryDate";
            this.pExpiryDate.Size = new System.Drawing.Size(214, 21);
            this.pExpiryDate.TabIndex = 83;
            // 
            // lbReverseFrontLabel
            // 
            this.lbReverseFrontLabel.BackColor = System.Drawing.Color.Transparent;
            this.lbReverseFrontLabel.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbReverseFrontLabel.ForeColor = System.Drawing.Color.Red;
            this.lbReverseFrontLabel.Location = new System.Drawing.Point(13, 501);
            this.lbReverseFrontLabel.Name = "lbReverseFrontLabel";
            this.lbReverseFrontLabel.Size = new System.Drawing.Size(220, 20);
            this.lbReverseFrontLabel.TabIndex = 80;
            this.lbReverseFrontLabel.Text = "?";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Location = new System.Drawing.Point(12, 254);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(98, 15);
            this.label8.TabIndex = 80;
            this.label8.Text = "Pack Expiry Date";
            // 
            // pPrintFoil
            // 
            this.pPrintFoil.AutoSize = true;
            this.pPrintFoil.Checked = true;
            this.pPrintFoil.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pPrintFoil.Location = new System.Drawing.Point(56, 479);
            this.pPrintFoil.Name = "pPrintFoil";
            this.pPrintFoil.Size = new System.Drawing.Size(74, 19);
            this.pPrintFoil.TabIndex = 79;
            this.pPrintFoil.Text = "Print Foil";
            this.pPrintFoil.UseVisualStyleBackColor = true;
            // 
            // currentWeek1
            // 
            this.currentWeek1.BackColor = System.Drawing.Color.White;
            this.currentWeek1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.currentWeek1.Location = new System.Drawing.Point(13, 437);
            this.currentWeek1.Name = "currentWeek1";
            this.currentWeek1.Size = new System.Drawing.Size(123, 18);
            this.currentWeek1.TabIndex = 78;
            // 
            // ckSkipPhoto
            // 
            this.ckSkipPhoto.AutoSize = true;
            this.ckSkipPhoto.Location = new System.Drawing.Point(17, 358);
            this.ckSkipPhoto.Name = "ckSkipPhoto";
            this.ckSkipPhoto.Size = new System.Drawing.Size(107, 19);
            this.ckSkipPhoto.TabIndex = 77;
            this.ckSkipPhoto.Text = "No Drug Photo";
            this.ckSkipPhoto.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Red;
            this.label7.Location = new System.Drawing.Point(13, 399);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(220, 42);
            this.label7.TabIndex = 76;
            this.label7.Text = "Remember to check label number before printing";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(12, 331);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(151, 22);
            this.label6.TabIndex = 75;
            this.label6.Text = "Start From Label";
            // 
            // nmStart
            // 
            this.nmStart.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.nmStart.Location = new System.Drawing.Point(177, 329);
            this.nmStart.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.nmStart.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nmStart.Name = "nmStart";
            this.nmStart.Size = new System.Drawing.Size(53, 29);
            this.nmStart.TabIndex = 74;
            this.nmStart.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // pPreview
            // 
            this.pPreview.AutoSize = true;
            this.pPreview.Checked = true;
            this.pPreview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pPreview.Location = new System.Drawing.Point(56, 460);
            this.pPreview.Name = "pPreview";
            this.pPreview.Size = new System.Drawing.Size(69, 19);
            this.pPreview.TabIndex = 73;
            this.pPreview.Text = "Preview";
            this.pPreview.UseVisualStyleBackColor = true;
            // 
            // bnPrint
            // 
            this.bnPrint.Image = global::NorviDor.Properties.Resources.Print24;
            this.bnPrint.Location = new System.Drawing.Point(131, 460);
            this.bnPrint.Name = "bnPrint";
            this.bnPrint.Size = new System.Drawing.Size(102, 38);
            this.bnPrint.TabIndex = 69;
            this.bnPrint.Text = "Print";
            this.bnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bnPrint.UseVisualStyleBackColor = true;
            this.bnPrint.Click += new System.EventHandler(this.bnPrint_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.BackColor = System.Drawing.Color.Transparent;
            this.groupBox2.Controls.Add(this.pBedtime);
            this.groupBox2.Controls.Add(this.pLunch);
            this.groupBox2.Controls.Add(this.pDinner);
            this.groupBox2.Controls.Add(this.pBreakfast);
            this.groupBox2.Location = new System.Drawing.Point(13, 6);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(217, 69);
            this.groupBox2.TabIndex = 63;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Dose Times";
            // 
            // pBedtime
            // 
            this.pBedtime.AutoSize = true;
            this.pBedtime.Checked = true;
            this.pBedtime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pBedtime.Location = new System.Drawing.Point(112, 47);
            this.pBedtime.Name = "pBedtime";
            this.pBedtime.Size = new System.Drawing.Size(72, 19);
            this.pBedtime.TabIndex = 3;
            this.pBedtime.Text = "Bedtime";
            this.pBedtime.UseVisualStyleBackColor = true;
            // 
            // pLunch
            // 
            this.pLunch.AutoSize = true;
            this.pLunch.Checked = true;
            this.pLunch.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pLunch.Location = new System.Drawing.Point(112, 21);
            this.pLunch.Name = "pLunch";
            this.pLunch.Size = new System.Drawing.Size(60, 19);
            this.pLunch.TabIndex = 2;
            this.pLunch.Text = "Lunch";
            this.pLunch.UseVisualStyleBackColor = true;
            // 
            // pDinner
            // 
            this.pDinner.AutoSize = true;
            this.pDinner.Checked = true;
            this.pDinner.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pDinner.Location = new System.Drawing.Point(14, 47);
            this.pDinner.Name = "pDinner";
            this.pDinner.Size = new System.Drawing.Size(63, 19);
            this.pDinner.TabIndex = 1;
            this.pDinner.Text = "Dinner";
            this.pDinner.UseVisualStyleBackColor = true;
            // 
            // pBreakfast
            // 
            this.pBreakfast.AutoSize = true;
            this.pBreakfast.Checked = true;
            this.pBreakfast.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pBreakfast.Location = new System.Drawing.Point(14, 21);
            this.pBreakfast.Name = "pBreakfast";
            this.pBreakfast.Size = new System.Drawing.Size(78, 19);
            this.pBreakfast.TabIndex = 0;
            this.pBreakfast.Text = "Breakfast";
            this.pBreakfast.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(10, 300);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(152, 15);
            this.label3.TabIndex = 64;
            this.label3.Text = "Maximum items per blister";
            // 
            // pPrintDate
            // 
            this.pPrintDate.Location = new System.Drawing.Point(14, 230);
            this.pPrintDate.Name = "pPrintDate";
            this.pPrintDate.Size = new System.Drawing.Size(214, 21);
            this.pPrintDate.TabIndex = 67;
            this.pPrintDate.ValueChanged += new System.EventHandler(this.pPrintDate_ValueChanged);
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
            this.pMaxItem.Location = new System.Drawing.Point(178, 300);
            this.pMaxItem.Name = "pMaxItem";
            this.pMaxItem.Size = new System.Drawing.Size(52, 23);
            this.pMaxItem.TabIndex = 59;
            this.pMaxItem.SelectedIndexChanged += new System.EventHandler(this.pMaxItem_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(11, 209);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(61, 15);
            this.label5.TabIndex = 66;
            this.label5.Text = "Print Date";
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.groupBox3.Controls.Add(this.copiesnumericUpDown);
            this.groupBox3.Controls.Add(this.label4);
            this.groupBox3.Controls.Add(this.collatedcheckBox);
            this.groupBox3.Location = new System.Drawing.Point(13, 77);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(217, 67);
            this.groupBox3.TabIndex = 65;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Copies";
            // 
            // copiesnumericUpDown
            // 
            this.copiesnumericUpDown.Location = new System.Drawing.Point(121, 16);
            this.copiesnumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.copiesnumericUpDown.Name = "copiesnumericUpDown";
            this.copiesnumericUpDown.Size = new System.Drawing.Size(53, 21);
            this.copiesnumericUpDown.TabIndex = 66;
            this.copiesnumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.copiesnumericUpDown.ValueChanged += new System.EventHandler(this.copiesnumericUpDown_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(6, 18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(105, 15);
            this.label4.TabIndex = 65;
            this.label4.Text = "Number of copies";
            // 
            // collatedcheckBox
            // 
            this.collatedcheckBox.AutoSize = true;
            this.collatedcheckBox.Checked = true;
            this.collatedcheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.collatedcheckBox.Location = new System.Drawing.Point(9, 43);
            this.collatedcheckBox.Name = "collatedcheckBox";
            this.collatedcheckBox.Size = new System.Drawing.Size(115, 19);
            this.collatedcheckBox.TabIndex = 3;
            this.collatedcheckBox.Text = "Collated Copies";
            this.collatedcheckBox.UseVisualStyleBackColor = true;
            this.collatedcheckBox.CheckedChanged += new System.EventHandler(this.collatedcheckBox_CheckedChanged);
            // 
            // pnList
            // 
            this.pnList.BackColor = System.Drawing.Color.Transparent;
            this.pnList.Controls.Add(this.groupBox1);
            this.pnList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnList.Location = new System.Drawing.Point(0, 62);
            this.pnList.Name = "pnList";
            this.pnList.Size = new System.Drawing.Size(585, 639);
            this.pnList.TabIndex = 71;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.panel5);
            this.groupBox1.Controls.Add(this.panel4);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(585, 639);
            this.groupBox1.TabIndex = 62;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Patients";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.pPatients);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(3, 85);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(579, 551);
            this.panel5.TabIndex = 63;
            // 
            // pPatients
            // 
            this.pPatients.CheckBoxes = true;
            this.pPatients.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.Room});
            this.pPatients.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pPatients.FullRowSelect = true;
            this.pPatients.Location = new System.Drawing.Point(0, 0);
            this.pPatients.Name = "pPatients";
            this.pPatients.Size = new System.Drawing.Size(579, 551);
            this.pPatients.TabIndex = 60;
            this.pPatients.UseCompatibleStateImageBehavior = false;
            this.pPatients.View = System.Windows.Forms.View.Details;
            this.pPatients.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.pPatients_ColumnClick);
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
            // panel4
            // 
            this.panel4.Controls.Add(this.pPrintSelectedDrugs);
            this.panel4.Controls.Add(this.label14);
            this.panel4.Controls.Add(this.cbFacilities);
            this.panel4.Controls.Add(this.pPrintWeek);
            this.panel4.Controls.Add(this.ckSelectAll);
            this.panel4.Controls.Add(this.label2);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(3, 17);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(579, 68);
            this.panel4.TabIndex = 59;
            // 
            // pPrintSelectedDrugs
            // 
            this.pPrintSelectedDrugs.AutoSize = true;
            this.pPrintSelectedDrugs.Location = new System.Drawing.Point(312, 36);
            this.pPrintSelectedDrugs.Name = "pPrintSelectedDrugs";
            this.pPrintSelectedDrugs.Size = new System.Drawing.Size(161, 19);
            this.pPrintSelectedDrugs.TabIndex = 59;
            this.pPrintSelectedDrugs.Text = "Print selected drugs only";
            this.pPrintSelectedDrugs.UseVisualStyleBackColor = true;
            this.pPrintSelectedDrugs.CheckedChanged += new System.EventHandler(this.pPrintSelectedDrugs_CheckedChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Location = new System.Drawing.Point(16, 11);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(44, 15);
            this.label14.TabIndex = 54;
            this.label14.Text = "Facility";
            // 
            // cbFacilities
            // 
            this.cbFacilities.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFacilities.FormattingEnabled = true;
            this.cbFacilities.Location = new System.Drawing.Point(72, 8);
            this.cbFacilities.Name = "cbFacilities";
            this.cbFacilities.Size = new System.Drawing.Size(265, 23);
            this.cbFacilities.Sorted = true;
            this.cbFacilities.TabIndex = 55;
            this.cbFacilities.SelectedIndexChanged += new System.EventHandler(this.cbFacilities_SelectedIndexChanged);
            // 
            // pPrintWeek
            // 
            this.pPrintWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pPrintWeek.FormattingEnabled = true;
            this.pPrintWeek.Items.AddRange(new object[] {
            "Odd Week",
            "Even Week"});
            this.pPrintWeek.Location = new System.Drawing.Point(96, 35);
            this.pPrintWeek.Name = "pPrintWeek";
            this.pPrintWeek.Size = new System.Drawing.Size(121, 23);
            this.pPrintWeek.TabIndex = 3;
            this.pPrintWeek.SelectedIndexChanged += new System.EventHandler(this.cbFacilities_SelectedIndexChanged);
            // 
            // ckSelectAll
            // 
            this.ckSelectAll.AutoSize = true;
            this.ckSelectAll.Location = new System.Drawing.Point(223, 37);
            this.ckSelectAll.Name = "ckSelectAll";
            this.ckSelectAll.Size = new System.Drawing.Size(75, 19);
            this.ckSelectAll.TabIndex = 57;
            this.ckSelectAll.Text = "Select All";
            this.ckSelectAll.UseVisualStyleBackColor = true;
            this.ckSelectAll.CheckedChanged += new System.EventHandler(this.ckSelectAll_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(17, 35);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 15);
            this.label2.TabIndex = 2;
            this.label2.Text = "Print Week";
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.ShowIcon = false;
            this.printPreviewDialog1.Visible = false;
            // 
            // pnScroll
            // 
            this.pnScroll.Controls.Add(this.vScrollBar1);
            this.pnScroll.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnScroll.Location = new System.Drawing.Point(829, 62);
            this.pnScroll.Name = "pnScroll";
            this.pnScroll.Size = new System.Drawing.Size(17, 639);
            this.pnScroll.TabIndex = 61;
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vScrollBar1.Location = new System.Drawing.Point(0, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 639);
            this.vScrollBar1.TabIndex = 0;
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
            // 
            // pnCommandContainer
            // 
            this.pnCommandContainer.Controls.Add(this.pnCommand);
            this.pnCommandContainer.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnCommandContainer.Location = new System.Drawing.Point(585, 62);
            this.pnCommandContainer.Name = "pnCommandContainer";
            this.pnCommandContainer.Size = new System.Drawing.Size(244, 639);
            this.pnCommandContainer.TabIndex = 61;
            // 
            // uPrintFrontLabel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnList);
            this.Controls.Add(this.pnCommandContainer);
            this.Controls.Add(this.pnScroll);
            this.Controls.Add(this.pnBanner);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "uPrintFrontLabel";
            this.Size = new System.Drawing.Size(846, 701);
            this.Enter += new System.EventHandler(this.uPrintFrontLabel_Enter);
            this.pnBanner.ResumeLayout(false);
            this.pnBanner.PerformLayout();
            this.pnCommand.ResumeLayout(false);
            this.pnCommand.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmStart)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.copiesnumericUpDown)).EndInit();
            this.pnList.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.pnScroll.ResumeLayout(false);
            this.pnCommandContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnBanner;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbPrinters;
        private System.Windows.Forms.Button bnProperties;
        private System.Windows.Forms.Panel pnCommand;
        private System.Windows.Forms.CheckBox pPreview;
        private System.Windows.Forms.Button bnPrint;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox pBedtime;
        private System.Windows.Forms.CheckBox pLunch;
        private System.Windows.Forms.CheckBox pDinner;
        private System.Windows.Forms.CheckBox pBreakfast;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker pPrintDate;
        private System.Windows.Forms.ComboBox pMaxItem;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.NumericUpDown copiesnumericUpDown;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox collatedcheckBox;
        private System.Windows.Forms.Panel pnList;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ListView pPatients;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cbFacilities;
        private System.Windows.Forms.ComboBox pPrintWeek;
        private System.Windows.Forms.CheckBox ckSelectAll;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown nmStart;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.CheckBox ckPRN;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.CheckBox ckSkipPhoto;
        private NorviDor.Reports.CurrentWeek currentWeek1;
        private System.Windows.Forms.CheckBox pPrintFoil;
        private System.Windows.Forms.Label lbReverseFrontLabel;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DateTimePicker pExpiryDate;
        private System.Windows.Forms.CheckBox pAddToDAAVolData;
        private System.Windows.Forms.DateTimePicker pPackStartDate;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox pPrintSelectedDrugs;
        private System.Windows.Forms.ColumnHeader Room;
        private System.Windows.Forms.CheckBox pPrintDrugImageLabel;
        private System.Windows.Forms.Panel pnScroll;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        private System.Windows.Forms.Panel pnCommandContainer;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.CheckBox printShortcourse;
        private System.Windows.Forms.CheckBox printS8;
        private System.Windows.Forms.CheckBox printSinemet;
        private System.Windows.Forms.CheckBox printWarfarin;
        private System.Windows.Forms.RadioButton pPreprint4;
        private System.Windows.Forms.RadioButton pPreprint3;
        private System.Windows.Forms.RadioButton pPreprint2;
        private System.Windows.Forms.RadioButton pPreprint1;
        private System.Windows.Forms.CheckBox pCytotoxic;
    }
}
