namespace NorviDor.UserControls
{
    partial class uReportInfo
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(uReportInfo));
            this.pnBanner = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbPrinters = new System.Windows.Forms.ComboBox();
            this.bnProperties = new System.Windows.Forms.Button();
            this.pnCommand = new System.Windows.Forms.Panel();
            this.lbFromDate = new System.Windows.Forms.Label();
            this.xpReportBar = new Syncfusion.Windows.Forms.Tools.XPTaskBar();
            this.xpReports = new Syncfusion.Windows.Forms.Tools.XPTaskBarBox();
            this.currentWeek1 = new NorviDor.Reports.CurrentWeek();
            this.gReports = new System.Windows.Forms.GroupBox();
            this.pUnpackedMAR = new System.Windows.Forms.RadioButton();
            this.pEyeDropMedicationRecord = new System.Windows.Forms.RadioButton();
            this.pPatientMedicationProfileCWH = new System.Windows.Forms.RadioButton();
            this.pPRN_MAR = new System.Windows.Forms.RadioButton();
            this.pNurseInitiatedMedicationOrders = new System.Windows.Forms.RadioButton();
            this.pDAACommunicationRecord = new System.Windows.Forms.RadioButton();
            this.pDAACollectionLog = new System.Windows.Forms.RadioButton();
            this.pFacilityMedicationUsage = new System.Windows.Forms.RadioButton();
            this.pIncludeAllActivePatients = new System.Windows.Forms.CheckBox();
            this.pPrintActivePatients = new System.Windows.Forms.RadioButton();
            this.pPrintBlankPackingDispensed = new System.Windows.Forms.CheckBox();
            this.pPatientCheckingSheetByDoseTime = new System.Windows.Forms.CheckBox();
            this.pReturnedMedicationsForm = new System.Windows.Forms.RadioButton();
            this.pPharmacyOrderForm = new System.Windows.Forms.RadioButton();
            this.pNewResidentForm = new System.Windows.Forms.RadioButton();
            this.pPackingDeliveryPortrait = new System.Windows.Forms.CheckBox();
            this.pPackingDelivery = new System.Windows.Forms.RadioButton();
            this.pPsychtropicDrugUsage = new System.Windows.Forms.RadioButton();
            this.pDetailPackingChecklist = new System.Windows.Forms.CheckBox();
            this.pBlankDoctorOrder = new System.Windows.Forms.CheckBox();
            this.pPatientsPortrait = new System.Windows.Forms.CheckBox();
            this.pPatMedSumByType = new System.Windows.Forms.RadioButton();
            this.pPatientCheckingSheet = new System.Windows.Forms.RadioButton();
            this.pChecklist = new System.Windows.Forms.RadioButton();
            this.pDoctorOrders = new System.Windows.Forms.RadioButton();
            this.pPatientMedSummary = new System.Windows.Forms.RadioButton();
            this.pPatientId = new System.Windows.Forms.RadioButton();
            this.pPackingDispensed = new System.Windows.Forms.RadioButton();
            this.pPhotoConfirmation = new System.Windows.Forms.RadioButton();
            this.pPatientsLandscape = new System.Windows.Forms.RadioButton();
            this.pFacilities = new System.Windows.Forms.RadioButton();
            this.pPreview = new System.Windows.Forms.CheckBox();
            this.bnPrint = new System.Windows.Forms.Button();
            this.pPrintDate = new System.Windows.Forms.DateTimePicker();
            this.lbPrintDate = new System.Windows.Forms.Label();
            this.gCopies = new System.Windows.Forms.GroupBox();
            this.nmCopy = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.ckCollated = new System.Windows.Forms.CheckBox();
            this.pNoIndication = new System.Windows.Forms.CheckBox();
            this.lbPatientCheckingSheet = new System.Windows.Forms.Label();
            this.pFrom = new System.Windows.Forms.DateTimePicker();
            this.lbToDate = new System.Windows.Forms.Label();
            this.pExcludePRNFromChecklist = new System.Windows.Forms.CheckBox();
            this.pTo = new System.Windows.Forms.DateTimePicker();
            this.pnList = new System.Windows.Forms.Panel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.pPatients = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.panel4 = new System.Windows.Forms.Panel();
            this.pFilter = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.pPrintWeek = new System.Windows.Forms.ComboBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cbFacilities = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ckSelectAll = new System.Windows.Forms.CheckBox();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.pnCommandContainer = new System.Windows.Forms.Panel();
            this.pnScroll = new System.Windows.Forms.Panel();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.pnBanner.SuspendLayout();
            this.pnCommand.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xpReportBar)).BeginInit();
            this.xpReportBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xpReports)).BeginInit();
            this.gReports.SuspendLayout();
            this.gCopies.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmCopy)).BeginInit();
            this.pnList.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel4.SuspendLayout();
            this.pnCommandContainer.SuspendLayout();
            this.pnScroll.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnBanner
            // 
            this.pnBanner.BackColor = System.Drawing.Color.Transparent;
            this.pnBanner.Controls.Add(this.label7);
            this.pnBanner.Controls.Add(this.label1);
            this.pnBanner.Controls.Add(this.cbPrinters);
            this.pnBanner.Controls.Add(this.bnProperties);
            this.pnBanner.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnBanner.Location = new System.Drawing.Point(0, 0);
            this.pnBanner.Name = "pnBanner";
            this.pnBanner.Size = new System.Drawing.Size(875, 67);
            this.pnBanner.TabIndex = 71;
            this.pnBanner.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Blue;
            this.label7.Location = new System.Drawing.Point(3, 6);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(211, 27);
            this.label7.TabIndex = 62;
            this.label7.Text = "Report Information";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(7, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Printers";
            // 
            // cbPrinters
            // 
            this.cbPrinters.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPrinters.FormattingEnabled = true;
            this.cbPrinters.Location = new System.Drawing.Point(66, 36);
            this.cbPrinters.Name = "cbPrinters";
            this.cbPrinters.Size = new System.Drawing.Size(315, 23);
            this.cbPrinters.TabIndex = 60;
            // 
            // bnProperties
            // 
            this.bnProperties.Location = new System.Drawing.Point(403, 36);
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
            this.pnCommand.Controls.Add(this.lbFromDate);
            this.pnCommand.Controls.Add(this.xpReportBar);
            this.pnCommand.Controls.Add(this.currentWeek1);
            this.pnCommand.Controls.Add(this.gReports);
            this.pnCommand.Controls.Add(this.pPreview);
            this.pnCommand.Controls.Add(this.bnPrint);
            this.pnCommand.Controls.Add(this.pPrintDate);
            this.pnCommand.Controls.Add(this.lbPrintDate);
            this.pnCommand.Controls.Add(this.gCopies);
            this.pnCommand.Controls.Add(this.pNoIndication);
            this.pnCommand.Controls.Add(this.lbPatientCheckingSheet);
            this.pnCommand.Controls.Add(this.pFrom);
            this.pnCommand.Controls.Add(this.lbToDate);
            this.pnCommand.Controls.Add(this.pExcludePRNFromChecklist);
            this.pnCommand.Controls.Add(this.pTo);
            this.pnCommand.Location = new System.Drawing.Point(0, 0);
            this.pnCommand.Name = "pnCommand";
            this.pnCommand.Size = new System.Drawing.Size(529, 580);
            this.pnCommand.TabIndex = 72;
            // 
            // lbFromDate
            // 
            this.lbFromDate.AutoSize = true;
            this.lbFromDate.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lbFromDate.Location = new System.Drawing.Point(12, 365);
            this.lbFromDate.Name = "lbFromDate";
            this.lbFromDate.Size = new System.Drawing.Size(38, 16);
            this.lbFromDate.TabIndex = 78;
            this.lbFromDate.Text = "From";
            // 
            // xpReportBar
            // 
            this.xpReportBar.AutoScroll = true;
            this.xpReportBar.BeforeTouchSize = new System.Drawing.Size(283, 334);
            this.xpReportBar.BorderColor = System.Drawing.Color.Black;
            this.xpReportBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.xpReportBar.Controls.Add(this.xpReports);
            this.xpReportBar.Location = new System.Drawing.Point(6, 3);
            this.xpReportBar.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            this.xpReportBar.MinimumSize = new System.Drawing.Size(0, 0);
            this.xpReportBar.Name = "xpReportBar";
            this.xpReportBar.PADY = 2;
            this.xpReportBar.Size = new System.Drawing.Size(283, 334);
            this.xpReportBar.Style = Syncfusion.Windows.Forms.Tools.XPTaskBarStyle.Metro;
            this.xpReportBar.TabIndex = 61;
            // 
            // xpReports
            // 
            this.xpReports.FocusTextBounds = true;
            this.xpReports.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(184)))), ((int)(((byte)(206)))), ((int)(((byte)(231)))));
            this.xpReports.HeaderImageIndex = -1;
            this.xpReports.HitTaskBoxArea = false;
            this.xpReports.HotTrackColor = System.Drawing.Color.Blue;
            this.xpReports.Location = new System.Drawing.Point(0, 0);
            this.xpReports.Name = "xpReports";
            this.xpReports.PADY = 2;
            this.xpReports.ShowCollapseButton = false;
            this.xpReports.Size = new System.Drawing.Size(281, 21);
            this.xpReports.TabIndex = 0;
            this.xpReports.Text = "Reports";
            this.xpReports.WrapText = true;
            this.xpReports.ItemClick += new Syncfusion.Windows.Forms.Tools.XPTaskBarItemClickHandler(this.xpReports_ItemClick);
            // 
            // currentWeek1
            // 
            this.currentWeek1.BackColor = System.Drawing.Color.White;
            this.currentWeek1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.currentWeek1.Location = new System.Drawing.Point(201, 450);
            this.currentWeek1.Name = "currentWeek1";
            this.currentWeek1.Size = new System.Drawing.Size(123, 18);
            this.currentWeek1.TabIndex = 77;
            // 
            // gReports
            // 
            this.gReports.BackColor = System.Drawing.Color.Transparent;
            this.gReports.Controls.Add(this.pUnpackedMAR);
            this.gReports.Controls.Add(this.pEyeDropMedicationRecord);
            this.gReports.Controls.Add(this.pPatientMedicationProfileCWH);
            this.gReports.Controls.Add(this.pPRN_MAR);
            this.gReports.Controls.Add(this.pNurseInitiatedMedicationOrders);
            this.gReports.Controls.Add(this.pDAACommunicationRecord);
            this.gReports.Controls.Add(this.pDAACollectionLog);
            this.gReports.Controls.Add(this.pFacilityMedicationUsage);
            this.gReports.Controls.Add(this.pIncludeAllActivePatients);
            this.gReports.Controls.Add(this.pPrintActivePatients);
            this.gReports.Controls.Add(this.pPrintBlankPackingDispensed);
            this.gReports.Controls.Add(this.pPatientCheckingSheetByDoseTime);
            this.gReports.Controls.Add(this.pReturnedMedicationsForm);
            this.gReports.Controls.Add(this.pPharmacyOrderForm);
            this.gReports.Controls.Add(this.pNewResidentForm);
            this.gReports.Controls.Add(this.pPackingDeliveryPortrait);
            this.gReports.Controls.Add(this.pPackingDelivery);
            this.gReports.Controls.Add(this.pPsychtropicDrugUsage);
            this.gReports.Controls.Add(this.pDetailPackingChecklist);
            this.gReports.Controls.Add(this.pBlankDoctorOrder);
            this.gReports.Controls.Add(this.pPatientsPortrait);
            this.gReports.Controls.Add(this.pPatMedSumByType);
            this.gReports.Controls.Add(this.pPatientCheckingSheet);
            this.gReports.Controls.Add(this.pChecklist);
            this.gReports.Controls.Add(this.pDoctorOrders);
            this.gReports.Controls.Add(this.pPatientMedSummary);
            this.gReports.Controls.Add(this.pPatientId);
            this.gReports.Controls.Add(this.pPackingDispensed);
            this.gReports.Controls.Add(this.pPhotoConfirmation);
            this.gReports.Controls.Add(this.pPatientsLandscape);
            this.gReports.Controls.Add(this.pFacilities);
            this.gReports.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gReports.Location = new System.Drawing.Point(366, 6);
            this.gReports.Name = "gReports";
            this.gReports.Size = new System.Drawing.Size(335, 430);
            this.gReports.TabIndex = 76;
            this.gReports.TabStop = false;
            this.gReports.Text = "Report Type";
            // 
            // pUnpackedMAR
            // 
            this.pUnpackedMAR.AutoSize = true;
            this.pUnpackedMAR.Location = new System.Drawing.Point(106, 322);
            this.pUnpackedMAR.Name = "pUnpackedMAR";
            this.pUnpackedMAR.Size = new System.Drawing.Size(212, 20);
            this.pUnpackedMAR.TabIndex = 38;
            this.pUnpackedMAR.TabStop = true;
            this.pUnpackedMAR.Tag = "PMP";
            this.pUnpackedMAR.Text = "Unpacked Medication Record";
            this.pUnpackedMAR.UseVisualStyleBackColor = true;
            this.pUnpackedMAR.Visible = false;
            // 
            // pEyeDropMedicationRecord
            // 
            this.pEyeDropMedicationRecord.AutoSize = true;
            this.pEyeDropMedicationRecord.Location = new System.Drawing.Point(132, 402);
            this.pEyeDropMedicationRecord.Name = "pEyeDropMedicationRecord";
            this.pEyeDropMedicationRecord.Size = new System.Drawing.Size(212, 20);
            this.pEyeDropMedicationRecord.TabIndex = 37;
            this.pEyeDropMedicationRecord.TabStop = true;
            this.pEyeDropMedicationRecord.Tag = "PMP";
            this.pEyeDropMedicationRecord.Text = "Eye Drops Medication Record";
            this.pEyeDropMedicationRecord.UseVisualStyleBackColor = true;
            this.pEyeDropMedicationRecord.Visible = false;
            // 
            // pPatientMedicationProfileCWH
            // 
            this.pPatientMedicationProfileCWH.AutoSize = true;
            this.pPatientMedicationProfileCWH.Location = new System.Drawing.Point(132, 380);
            this.pPatientMedicationProfileCWH.Name = "pPatientMedicationProfileCWH";
            this.pPatientMedicationProfileCWH.Size = new System.Drawing.Size(191, 20);
            this.pPatientMedicationProfileCWH.TabIndex = 36;
            this.pPatientMedicationProfileCWH.TabStop = true;
            this.pPatientMedicationProfileCWH.Tag = "PMP";
            this.pPatientMedicationProfileCWH.Text = "Patient Medication Profile";
            this.pPatientMedicationProfileCWH.UseVisualStyleBackColor = true;
            this.pPatientMedicationProfileCWH.Visible = false;
            // 
            // pPRN_MAR
            // 
            this.pPRN_MAR.AutoSize = true;
            this.pPRN_MAR.Location = new System.Drawing.Point(11, 406);
            this.pPRN_MAR.Name = "pPRN_MAR";
            this.pPRN_MAR.Size = new System.Drawing.Size(272, 20);
            this.pPRN_MAR.TabIndex = 35;
            this.pPRN_MAR.TabStop = true;
            this.pPRN_MAR.Text = "PRN Medication Administration Record";
            this.pPRN_MAR.UseVisualStyleBackColor = true;
            // 
            // pNurseInitiatedMedicationOrders
            // 
            this.pNurseInitiatedMedicationOrders.AutoSize = true;
            this.pNurseInitiatedMedicationOrders.Location = new System.Drawing.Point(11, 334);
            this.pNurseInitiatedMedicationOrders.Name = "pNurseInitiatedMedicationOrders";
            this.pNurseInitiatedMedicationOrders.Size = new System.Drawing.Size(238, 20);
            this.pNurseInitiatedMedicationOrders.TabIndex = 34;
            this.pNurseInitiatedMedicationOrders.TabStop = true;
            this.pNurseInitiatedMedicationOrders.Text = "Nurse Initiated Medication Orders";
            this.pNurseInitiatedMedicationOrders.UseVisualStyleBackColor = true;
            // 
            // pDAACommunicationRecord
            // 
            this.pDAACommunicationRecord.AutoSize = true;
            this.pDAACommunicationRecord.Location = new System.Drawing.Point(11, 444);
            this.pDAACommunicationRecord.Name = "pDAACommunicationRecord";
            this.pDAACommunicationRecord.Size = new System.Drawing.Size(322, 20);
            this.pDAACommunicationRecord.TabIndex = 33;
            this.pDAACommunicationRecord.TabStop = true;
            this.pDAACommunicationRecord.Text = "DAA Communication Record T3B-8.1 (PDF File)";
            this.pDAACommunicationRecord.UseVisualStyleBackColor = true;
            this.pDAACommunicationRecord.Visible = false;
            // 
            // pDAACollectionLog
            // 
            this.pDAACollectionLog.AutoSize = true;
            this.pDAACollectionLog.Location = new System.Drawing.Point(11, 428);
            this.pDAACollectionLog.Name = "pDAACollectionLog";
            this.pDAACollectionLog.Size = new System.Drawing.Size(265, 20);
            this.pDAACollectionLog.TabIndex = 32;
            this.pDAACollectionLog.TabStop = true;
            this.pDAACollectionLog.Text = "DAA Collection Log T3B-8.1 (PDF File)";
            this.pDAACollectionLog.UseVisualStyleBackColor = true;
            this.pDAACollectionLog.Visible = false;
            // 
            // pFacilityMedicationUsage
            // 
            this.pFacilityMedicationUsage.AutoSize = true;
            this.pFacilityMedicationUsage.Location = new System.Drawing.Point(11, 383);
            this.pFacilityMedicationUsage.Name = "pFacilityMedicationUsage";
            this.pFacilityMedicationUsage.Size = new System.Drawing.Size(189, 20);
            this.pFacilityMedicationUsage.TabIndex = 31;
            this.pFacilityMedicationUsage.TabStop = true;
            this.pFacilityMedicationUsage.Text = "Facility Medication Usage";
            this.pFacilityMedicationUsage.UseVisualStyleBackColor = true;
            // 
            // pIncludeAllActivePatients
            // 
            this.pIncludeAllActivePatients.AutoSize = true;
            this.pIncludeAllActivePatients.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pIncludeAllActivePatients.Location = new System.Drawing.Point(170, 361);
            this.pIncludeAllActivePatients.Name = "pIncludeAllActivePatients";
            this.pIncludeAllActivePatients.Size = new System.Drawing.Size(138, 20);
            this.pIncludeAllActivePatients.TabIndex = 30;
            this.pIncludeAllActivePatients.Tag = "CW";
            this.pIncludeAllActivePatients.Text = "Include All Patients";
            this.pIncludeAllActivePatients.UseVisualStyleBackColor = true;
            this.pIncludeAllActivePatients.CheckedChanged += new System.EventHandler(this.pIncludeAllActivePatients_CheckedChanged);
            // 
            // pPrintActivePatients
            // 
            this.pPrintActivePatients.AutoSize = true;
            this.pPrintActivePatients.Location = new System.Drawing.Point(11, 359);
            this.pPrintActivePatients.Name = "pPrintActivePatients";
            this.pPrintActivePatients.Size = new System.Drawing.Size(154, 20);
            this.pPrintActivePatients.TabIndex = 29;
            this.pPrintActivePatients.TabStop = true;
            this.pPrintActivePatients.Tag = "CW";
            this.pPrintActivePatients.Text = "Print Active Patients";
            this.pPrintActivePatients.UseVisualStyleBackColor = true;
            // 
            // pPrintBlankPackingDispensed
            // 
            this.pPrintBlankPackingDispensed.AutoSize = true;
            this.pPrintBlankPackingDispensed.Location = new System.Drawing.Point(193, 68);
            this.pPrintBlankPackingDispensed.Name = "pPrintBlankPackingDispensed";
            this.pPrintBlankPackingDispensed.Size = new System.Drawing.Size(132, 20);
            this.pPrintBlankPackingDispensed.TabIndex = 27;
            this.pPrintBlankPackingDispensed.Text = "Print blank chart";
            this.pPrintBlankPackingDispensed.UseVisualStyleBackColor = true;
            // 
            // pPatientCheckingSheetByDoseTime
            // 
            this.pPatientCheckingSheetByDoseTime.AutoSize = true;
            this.pPatientCheckingSheetByDoseTime.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pPatientCheckingSheetByDoseTime.Location = new System.Drawing.Point(216, 226);
            this.pPatientCheckingSheetByDoseTime.Name = "pPatientCheckingSheetByDoseTime";
            this.pPatientCheckingSheetByDoseTime.Size = new System.Drawing.Size(109, 20);
            this.pPatientCheckingSheetByDoseTime.TabIndex = 26;
            this.pPatientCheckingSheetByDoseTime.Tag = "CW";
            this.pPatientCheckingSheetByDoseTime.Text = "By Dose Time";
            this.pPatientCheckingSheetByDoseTime.UseVisualStyleBackColor = true;
            // 
            // pReturnedMedicationsForm
            // 
            this.pReturnedMedicationsForm.AutoSize = true;
            this.pReturnedMedicationsForm.Location = new System.Drawing.Point(11, 309);
            this.pReturnedMedicationsForm.Name = "pReturnedMedicationsForm";
            this.pReturnedMedicationsForm.Size = new System.Drawing.Size(201, 20);
            this.pReturnedMedicationsForm.TabIndex = 24;
            this.pReturnedMedicationsForm.TabStop = true;
            this.pReturnedMedicationsForm.Text = "Returned Medications Form";
            this.pReturnedMedicationsForm.UseVisualStyleBackColor = true;
            // 
            // pPharmacyOrderForm
            // 
            this.pPharmacyOrderForm.AutoSize = true;
            this.pPharmacyOrderForm.Location = new System.Drawing.Point(162, 284);
            this.pPharmacyOrderForm.Name = "pPharmacyOrderForm";
            this.pPharmacyOrderForm.Size = new System.Drawing.Size(167, 20);
            this.pPharmacyOrderForm.TabIndex = 23;
            this.pPharmacyOrderForm.TabStop = true;
            this.pPharmacyOrderForm.Text = "Pharmacy Order Form";
            this.pPharmacyOrderForm.UseVisualStyleBackColor = true;
            // 
            // pNewResidentForm
            // 
            this.pNewResidentForm.AutoSize = true;
            this.pNewResidentForm.Location = new System.Drawing.Point(11, 284);
            this.pNewResidentForm.Name = "pNewResidentForm";
            this.pNewResidentForm.Size = new System.Drawing.Size(150, 20);
            this.pNewResidentForm.TabIndex = 22;
            this.pNewResidentForm.TabStop = true;
            this.pNewResidentForm.Text = "New Resident Form";
            this.pNewResidentForm.UseVisualStyleBackColor = true;
            // 
            // pPackingDeliveryPortrait
            // 
            this.pPackingDeliveryPortrait.AutoSize = true;
            this.pPackingDeliveryPortrait.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pPackingDeliveryPortrait.Location = new System.Drawing.Point(167, 188);
            this.pPackingDeliveryPortrait.Name = "pPackingDeliveryPortrait";
            this.pPackingDeliveryPortrait.Size = new System.Drawing.Size(69, 20);
            this.pPackingDeliveryPortrait.TabIndex = 20;
            this.pPackingDeliveryPortrait.Tag = "CW";
            this.pPackingDeliveryPortrait.Text = "Portrait";
            this.pPackingDeliveryPortrait.UseVisualStyleBackColor = true;
            // 
            // pPackingDelivery
            // 
            this.pPackingDelivery.AutoSize = true;
            this.pPackingDelivery.Location = new System.Drawing.Point(11, 188);
            this.pPackingDelivery.Name = "pPackingDelivery";
            this.pPackingDelivery.Size = new System.Drawing.Size(133, 20);
            this.pPackingDelivery.TabIndex = 19;
            this.pPackingDelivery.TabStop = true;
            this.pPackingDelivery.Tag = "CW";
            this.pPackingDelivery.Text = "Packing Delivery";
            this.pPackingDelivery.UseVisualStyleBackColor = true;
            // 
            // pPsychtropicDrugUsage
            // 
            this.pPsychtropicDrugUsage.AutoSize = true;
            this.pPsychtropicDrugUsage.Location = new System.Drawing.Point(232, 257);
            this.pPsychtropicDrugUsage.Name = "pPsychtropicDrugUsage";
            this.pPsychtropicDrugUsage.Size = new System.Drawing.Size(184, 20);
            this.pPsychtropicDrugUsage.TabIndex = 14;
            this.pPsychtropicDrugUsage.TabStop = true;
            this.pPsychtropicDrugUsage.Text = "Psychotropic Drug Usage";
            this.pPsychtropicDrugUsage.UseVisualStyleBackColor = true;
            this.pPsychtropicDrugUsage.Visible = false;
            // 
            // pDetailPackingChecklist
            // 
            this.pDetailPackingChecklist.AutoSize = true;
            this.pDetailPackingChecklist.Checked = true;
            this.pDetailPackingChecklist.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pDetailPackingChecklist.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pDetailPackingChecklist.Location = new System.Drawing.Point(167, 164);
            this.pDetailPackingChecklist.Name = "pDetailPackingChecklist";
            this.pDetailPackingChecklist.Size = new System.Drawing.Size(65, 19);
            this.pDetailPackingChecklist.TabIndex = 13;
            this.pDetailPackingChecklist.Tag = "CW";
            this.pDetailPackingChecklist.Text = "Details";
            this.pDetailPackingChecklist.UseVisualStyleBackColor = true;
            // 
            // pBlankDoctorOrder
            // 
            this.pBlankDoctorOrder.AutoSize = true;
            this.pBlankDoctorOrder.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pBlankDoctorOrder.Location = new System.Drawing.Point(167, 140);
            this.pBlankDoctorOrder.Name = "pBlankDoctorOrder";
            this.pBlankDoctorOrder.Size = new System.Drawing.Size(90, 19);
            this.pBlankDoctorOrder.TabIndex = 12;
            this.pBlankDoctorOrder.Text = "Blank Chart";
            this.pBlankDoctorOrder.UseVisualStyleBackColor = true;
            // 
            // pPatientsPortrait
            // 
            this.pPatientsPortrait.AutoSize = true;
            this.pPatientsPortrait.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pPatientsPortrait.Location = new System.Drawing.Point(259, 20);
            this.pPatientsPortrait.Name = "pPatientsPortrait";
            this.pPatientsPortrait.Size = new System.Drawing.Size(69, 20);
            this.pPatientsPortrait.TabIndex = 10;
            this.pPatientsPortrait.Tag = "CW";
            this.pPatientsPortrait.Text = "Portrait";
            this.pPatientsPortrait.UseVisualStyleBackColor = true;
            // 
            // pPatMedSumByType
            // 
            this.pPatMedSumByType.AutoSize = true;
            this.pPatMedSumByType.Location = new System.Drawing.Point(34, 116);
            this.pPatMedSumByType.Name = "pPatMedSumByType";
            this.pPatMedSumByType.Size = new System.Drawing.Size(76, 20);
            this.pPatMedSumByType.TabIndex = 9;
            this.pPatMedSumByType.TabStop = true;
            this.pPatMedSumByType.Text = "By Type";
            this.pPatMedSumByType.UseVisualStyleBackColor = true;
            // 
            // pPatientCheckingSheet
            // 
            this.pPatientCheckingSheet.AutoSize = true;
            this.pPatientCheckingSheet.Location = new System.Drawing.Point(11, 212);
            this.pPatientCheckingSheet.Name = "pPatientCheckingSheet";
            this.pPatientCheckingSheet.Size = new System.Drawing.Size(175, 20);
            this.pPatientCheckingSheet.TabIndex = 8;
            this.pPatientCheckingSheet.TabStop = true;
            this.pPatientCheckingSheet.Tag = "CW";
            this.pPatientCheckingSheet.Text = "Patient Checking Sheet";
            this.pPatientCheckingSheet.UseVisualStyleBackColor = true;
            // 
            // pChecklist
            // 
            this.pChecklist.AutoSize = true;
            this.pChecklist.Location = new System.Drawing.Point(11, 164);
            this.pChecklist.Name = "pChecklist";
            this.pChecklist.Size = new System.Drawing.Size(138, 20);
            this.pChecklist.TabIndex = 7;
            this.pChecklist.TabStop = true;
            this.pChecklist.Tag = "CW";
            this.pChecklist.Text = "Packing Checklist";
            this.pChecklist.UseVisualStyleBackColor = true;
            // 
            // pDoctorOrders
            // 
            this.pDoctorOrders.AutoSize = true;
            this.pDoctorOrders.Location = new System.Drawing.Point(11, 140);
            this.pDoctorOrders.Name = "pDoctorOrders";
            this.pDoctorOrders.Size = new System.Drawing.Size(113, 20);
            this.pDoctorOrders.TabIndex = 6;
            this.pDoctorOrders.TabStop = true;
            this.pDoctorOrders.Text = "Doctor Orders";
            this.pDoctorOrders.UseVisualStyleBackColor = true;
            // 
            // pPatientMedSummary
            // 
            this.pPatientMedSummary.AutoSize = true;
            this.pPatientMedSummary.Location = new System.Drawing.Point(11, 92);
            this.pPatientMedSummary.Name = "pPatientMedSummary";
            this.pPatientMedSummary.Size = new System.Drawing.Size(167, 20);
            this.pPatientMedSummary.TabIndex = 5;
            this.pPatientMedSummary.TabStop = true;
            this.pPatientMedSummary.Text = "Patient Med Summary";
            this.pPatientMedSummary.UseVisualStyleBackColor = true;
            // 
            // pPatientId
            // 
            this.pPatientId.AutoSize = true;
            this.pPatientId.Location = new System.Drawing.Point(11, 44);
            this.pPatientId.Name = "pPatientId";
            this.pPatientId.Size = new System.Drawing.Size(87, 20);
            this.pPatientId.TabIndex = 4;
            this.pPatientId.TabStop = true;
            this.pPatientId.Tag = "CW";
            this.pPatientId.Text = "Patient Id";
            this.pPatientId.UseVisualStyleBackColor = true;
            // 
            // pPackingDispensed
            // 
            this.pPackingDispensed.AutoSize = true;
            this.pPackingDispensed.Location = new System.Drawing.Point(11, 68);
            this.pPackingDispensed.Name = "pPackingDispensed";
            this.pPackingDispensed.Size = new System.Drawing.Size(146, 20);
            this.pPackingDispensed.TabIndex = 3;
            this.pPackingDispensed.TabStop = true;
            this.pPackingDispensed.Tag = "CW";
            this.pPackingDispensed.Text = "Packing Dispensed";
            this.pPackingDispensed.UseVisualStyleBackColor = true;
            // 
            // pPhotoConfirmation
            // 
            this.pPhotoConfirmation.AutoSize = true;
            this.pPhotoConfirmation.Location = new System.Drawing.Point(167, 44);
            this.pPhotoConfirmation.Name = "pPhotoConfirmation";
            this.pPhotoConfirmation.Size = new System.Drawing.Size(149, 20);
            this.pPhotoConfirmation.TabIndex = 2;
            this.pPhotoConfirmation.TabStop = true;
            this.pPhotoConfirmation.Text = "Photo Confirmation";
            this.pPhotoConfirmation.UseVisualStyleBackColor = true;
            // 
            // pPatientsLandscape
            // 
            this.pPatientsLandscape.AutoSize = true;
            this.pPatientsLandscape.Location = new System.Drawing.Point(167, 19);
            this.pPatientsLandscape.Name = "pPatientsLandscape";
            this.pPatientsLandscape.Size = new System.Drawing.Size(77, 20);
            this.pPatientsLandscape.TabIndex = 1;
            this.pPatientsLandscape.TabStop = true;
            this.pPatientsLandscape.Tag = "CW";
            this.pPatientsLandscape.Text = "Patients";
            this.pPatientsLandscape.UseVisualStyleBackColor = true;
            // 
            // pFacilities
            // 
            this.pFacilities.AutoSize = true;
            this.pFacilities.Checked = true;
            this.pFacilities.Location = new System.Drawing.Point(11, 20);
            this.pFacilities.Name = "pFacilities";
            this.pFacilities.Size = new System.Drawing.Size(83, 20);
            this.pFacilities.TabIndex = 0;
            this.pFacilities.TabStop = true;
            this.pFacilities.Tag = "";
            this.pFacilities.Text = "Facilities";
            this.pFacilities.UseVisualStyleBackColor = true;
            // 
            // pPreview
            // 
            this.pPreview.AutoSize = true;
            this.pPreview.Checked = true;
            this.pPreview.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pPreview.Location = new System.Drawing.Point(99, 547);
            this.pPreview.Name = "pPreview";
            this.pPreview.Size = new System.Drawing.Size(69, 19);
            this.pPreview.TabIndex = 73;
            this.pPreview.Text = "Preview";
            this.pPreview.UseVisualStyleBackColor = true;
            // 
            // bnPrint
            // 
            this.bnPrint.Image = global::NorviDor.Properties.Resources.Print24;
            this.bnPrint.Location = new System.Drawing.Point(184, 547);
            this.bnPrint.Name = "bnPrint";
            this.bnPrint.Size = new System.Drawing.Size(102, 38);
            this.bnPrint.TabIndex = 69;
            this.bnPrint.Text = "Print";
            this.bnPrint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.bnPrint.UseVisualStyleBackColor = true;
            this.bnPrint.Click += new System.EventHandler(this.bnPrint_Click);
            // 
            // pPrintDate
            // 
            this.pPrintDate.Location = new System.Drawing.Point(72, 516);
            this.pPrintDate.Name = "pPrintDate";
            this.pPrintDate.Size = new System.Drawing.Size(214, 21);
            this.pPrintDate.TabIndex = 67;
            this.pPrintDate.ValueChanged += new System.EventHandler(this.pPrintDate_ValueChanged);
            // 
            // lbPrintDate
            // 
            this.lbPrintDate.AutoSize = true;
            this.lbPrintDate.BackColor = System.Drawing.Color.Transparent;
            this.lbPrintDate.Location = new System.Drawing.Point(7, 516);
            this.lbPrintDate.Name = "lbPrintDate";
            this.lbPrintDate.Size = new System.Drawing.Size(61, 15);
            this.lbPrintDate.TabIndex = 66;
            this.lbPrintDate.Text = "Print Date";
            // 
            // gCopies
            // 
            this.gCopies.BackColor = System.Drawing.Color.Transparent;
            this.gCopies.Controls.Add(this.nmCopy);
            this.gCopies.Controls.Add(this.label4);
            this.gCopies.Controls.Add(this.ckCollated);
            this.gCopies.Location = new System.Drawing.Point(6, 435);
            this.gCopies.Name = "gCopies";
            this.gCopies.Size = new System.Drawing.Size(189, 73);
            this.gCopies.TabIndex = 65;
            this.gCopies.TabStop = false;
            this.gCopies.Text = "Copies";
            // 
            // nmCopy
            // 
            this.nmCopy.Location = new System.Drawing.Point(121, 16);
            this.nmCopy.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nmCopy.Name = "nmCopy";
            this.nmCopy.Size = new System.Drawing.Size(53, 21);
            this.nmCopy.TabIndex = 66;
            this.nmCopy.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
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
            // ckCollated
            // 
            this.ckCollated.AutoSize = true;
            this.ckCollated.Checked = true;
            this.ckCollated.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckCollated.Location = new System.Drawing.Point(9, 43);
            this.ckCollated.Name = "ckCollated";
            this.ckCollated.Size = new System.Drawing.Size(115, 19);
            this.ckCollated.TabIndex = 3;
            this.ckCollated.Text = "Collated Copies";
            this.ckCollated.UseVisualStyleBackColor = true;
            // 
            // pNoIndication
            // 
            this.pNoIndication.AutoSize = true;
            this.pNoIndication.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pNoIndication.Location = new System.Drawing.Point(6, 392);
            this.pNoIndication.Name = "pNoIndication";
            this.pNoIndication.Size = new System.Drawing.Size(280, 19);
            this.pNoIndication.TabIndex = 11;
            this.pNoIndication.Text = "Don\'t print indications in Patient Med Summary";
            this.pNoIndication.UseVisualStyleBackColor = true;
            // 
            // lbPatientCheckingSheet
            // 
            this.lbPatientCheckingSheet.AutoSize = true;
            this.lbPatientCheckingSheet.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbPatientCheckingSheet.Location = new System.Drawing.Point(6, 344);
            this.lbPatientCheckingSheet.Name = "lbPatientCheckingSheet";
            this.lbPatientCheckingSheet.Size = new System.Drawing.Size(145, 16);
            this.lbPatientCheckingSheet.TabIndex = 17;
            this.lbPatientCheckingSheet.Text = "Patient Checking Sheet";
            // 
            // pFrom
            // 
            this.pFrom.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.pFrom.Location = new System.Drawing.Point(50, 366);
            this.pFrom.Name = "pFrom";
            this.pFrom.Size = new System.Drawing.Size(99, 21);
            this.pFrom.TabIndex = 15;
            // 
            // lbToDate
            // 
            this.lbToDate.AutoSize = true;
            this.lbToDate.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lbToDate.Location = new System.Drawing.Point(155, 367);
            this.lbToDate.Name = "lbToDate";
            this.lbToDate.Size = new System.Drawing.Size(21, 16);
            this.lbToDate.TabIndex = 18;
            this.lbToDate.Text = "To";
            // 
            // pExcludePRNFromChecklist
            // 
            this.pExcludePRNFromChecklist.AutoSize = true;
            this.pExcludePRNFromChecklist.Checked = true;
            this.pExcludePRNFromChecklist.CheckState = System.Windows.Forms.CheckState.Checked;
            this.pExcludePRNFromChecklist.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pExcludePRNFromChecklist.Location = new System.Drawing.Point(6, 414);
            this.pExcludePRNFromChecklist.Name = "pExcludePRNFromChecklist";
            this.pExcludePRNFromChecklist.Size = new System.Drawing.Size(212, 19);
            this.pExcludePRNFromChecklist.TabIndex = 25;
            this.pExcludePRNFromChecklist.Tag = "CW";
            this.pExcludePRNFromChecklist.Text = "Exclude PRN in Packing Checklist";
            this.pExcludePRNFromChecklist.UseVisualStyleBackColor = true;
            // 
            // pTo
            // 
            this.pTo.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.pTo.Location = new System.Drawing.Point(182, 368);
            this.pTo.Name = "pTo";
            this.pTo.Size = new System.Drawing.Size(99, 21);
            this.pTo.TabIndex = 16;
            // 
            // pnList
            // 
            this.pnList.BackColor = System.Drawing.Color.Transparent;
            this.pnList.Controls.Add(this.groupBox1);
            this.pnList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnList.Location = new System.Drawing.Point(0, 67);
            this.pnList.Name = "pnList";
            this.pnList.Size = new System.Drawing.Size(566, 580);
            this.pnList.TabIndex = 73;
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.panel5);
            this.groupBox1.Controls.Add(this.panel4);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(566, 580);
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
            this.panel5.Size = new System.Drawing.Size(560, 492);
            this.panel5.TabIndex = 63;
            // 
            // pPatients
            // 
            this.pPatients.CheckBoxes = true;
            this.pPatients.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.pPatients.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pPatients.FullRowSelect = true;
            this.pPatients.Location = new System.Drawing.Point(0, 0);
            this.pPatients.Name = "pPatients";
            this.pPatients.Size = new System.Drawing.Size(560, 492);
            this.pPatients.TabIndex = 60;
            this.pPatients.UseCompatibleStateImageBehavior = false;
            this.pPatients.View = System.Windows.Forms.View.Details;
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
            this.columnHeader3.Width = 50;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.pFilter);
            this.panel4.Controls.Add(this.label5);
            this.panel4.Controls.Add(this.pPrintWeek);
            this.panel4.Controls.Add(this.label14);
            this.panel4.Controls.Add(this.cbFacilities);
            this.panel4.Controls.Add(this.label2);
            this.panel4.Controls.Add(this.ckSelectAll);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(3, 17);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(560, 68);
            this.panel4.TabIndex = 59;
            // 
            // pFilter
            // 
            this.pFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pFilter.FormattingEnabled = true;
            this.pFilter.Items.AddRange(new object[] {
            "Active",
            "In Hospital",
            "Deceased"});
            this.pFilter.Location = new System.Drawing.Point(85, 36);
            this.pFilter.Name = "pFilter";
            this.pFilter.Size = new System.Drawing.Size(126, 23);
            this.pFilter.TabIndex = 61;
            this.pFilter.SelectedIndexChanged += new System.EventHandler(this.cbFacilities_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.Location = new System.Drawing.Point(4, 39);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(75, 15);
            this.label5.TabIndex = 60;
            this.label5.Text = "Patient Filter";
            // 
            // pPrintWeek
            // 
            this.pPrintWeek.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.pPrintWeek.FormattingEnabled = true;
            this.pPrintWeek.Items.AddRange(new object[] {
            "Odd Week",
            "Even Week"});
            this.pPrintWeek.Location = new System.Drawing.Point(372, 36);
            this.pPrintWeek.Name = "pPrintWeek";
            this.pPrintWeek.Size = new System.Drawing.Size(121, 23);
            this.pPrintWeek.TabIndex = 59;
            this.pPrintWeek.SelectedIndexChanged += new System.EventHandler(this.cbFacilities_SelectedIndexChanged);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = System.Drawing.Color.Transparent;
            this.label14.Location = new System.Drawing.Point(35, 10);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(44, 15);
            this.label14.TabIndex = 54;
            this.label14.Text = "Facility";
            // 
            // cbFacilities
            // 
            this.cbFacilities.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFacilities.FormattingEnabled = true;
            this.cbFacilities.Location = new System.Drawing.Point(85, 8);
            this.cbFacilities.Name = "cbFacilities";
            this.cbFacilities.Size = new System.Drawing.Size(306, 23);
            this.cbFacilities.Sorted = true;
            this.cbFacilities.TabIndex = 55;
            this.cbFacilities.SelectedIndexChanged += new System.EventHandler(this.cbFacilities_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(304, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(66, 15);
            this.label2.TabIndex = 58;
            this.label2.Text = "Print Week";
            // 
            // ckSelectAll
            // 
            this.ckSelectAll.AutoSize = true;
            this.ckSelectAll.Location = new System.Drawing.Point(224, 38);
            this.ckSelectAll.Name = "ckSelectAll";
            this.ckSelectAll.Size = new System.Drawing.Size(75, 19);
            this.ckSelectAll.TabIndex = 57;
            this.ckSelectAll.Text = "Select All";
            this.ckSelectAll.UseVisualStyleBackColor = true;
            this.ckSelectAll.CheckedChanged += new System.EventHandler(this.ckSelectAll_CheckedChanged);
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
            // pnCommandContainer
            // 
            this.pnCommandContainer.Controls.Add(this.pnCommand);
            this.pnCommandContainer.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnCommandContainer.Location = new System.Drawing.Point(566, 67);
            this.pnCommandContainer.Name = "pnCommandContainer";
            this.pnCommandContainer.Size = new System.Drawing.Size(292, 580);
            this.pnCommandContainer.TabIndex = 61;
            // 
            // pnScroll
            // 
            this.pnScroll.Controls.Add(this.vScrollBar1);
            this.pnScroll.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnScroll.Location = new System.Drawing.Point(858, 67);
            this.pnScroll.Name = "pnScroll";
            this.pnScroll.Size = new System.Drawing.Size(17, 580);
            this.pnScroll.TabIndex = 62;
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vScrollBar1.Location = new System.Drawing.Point(0, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(17, 580);
            this.vScrollBar1.TabIndex = 0;
            this.vScrollBar1.Scroll += new System.Windows.Forms.ScrollEventHandler(this.vScrollBar1_Scroll);
            // 
            // uReportInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnList);
            this.Controls.Add(this.pnCommandContainer);
            this.Controls.Add(this.pnScroll);
            this.Controls.Add(this.pnBanner);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "uReportInfo";
            this.Size = new System.Drawing.Size(875, 647);
            this.pnBanner.ResumeLayout(false);
            this.pnBanner.PerformLayout();
            this.pnCommand.ResumeLayout(false);
            this.pnCommand.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xpReportBar)).EndInit();
            this.xpReportBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xpReports)).EndInit();
            this.gReports.ResumeLayout(false);
            this.gReports.PerformLayout();
            this.gCopies.ResumeLayout(false);
            this.gCopies.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nmCopy)).EndInit();
            this.pnList.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.pnCommandContainer.ResumeLayout(false);
            this.pnScroll.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel pnBanner;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbPrinters;
        private System.Windows.Forms.Button bnProperties;
        private System.Windows.Forms.Panel pnCommand;
        private System.Windows.Forms.CheckBox pPreview;
        private System.Windows.Forms.Button bnPrint;
        private System.Windows.Forms.DateTimePicker pPrintDate;
        private System.Windows.Forms.Label lbPrintDate;
        private System.Windows.Forms.GroupBox gCopies;
        private System.Windows.Forms.NumericUpDown nmCopy;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox ckCollated;
        private System.Windows.Forms.Panel pnList;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.ListView pPatients;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cbFacilities;
        private System.Windows.Forms.CheckBox ckSelectAll;
        private System.Windows.Forms.GroupBox gReports;
        private System.Windows.Forms.RadioButton pPhotoConfirmation;
        private System.Windows.Forms.RadioButton pPatientsLandscape;
        private System.Windows.Forms.RadioButton pFacilities;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.RadioButton pPackingDispensed;
        private System.Windows.Forms.RadioButton pPatientId;
        private System.Windows.Forms.RadioButton pPatientMedSummary;
        private System.Windows.Forms.RadioButton pDoctorOrders;
        private System.Windows.Forms.RadioButton pChecklist;
        private System.Windows.Forms.RadioButton pPatientCheckingSheet;
        private System.Windows.Forms.RadioButton pPatMedSumByType;
        private System.Windows.Forms.ComboBox pPrintWeek;
        private System.Windows.Forms.Label label2;
        private NorviDor.Reports.CurrentWeek currentWeek1;
        private System.Windows.Forms.CheckBox pPatientsPortrait;
        private System.Windows.Forms.CheckBox pNoIndication;
        private System.Windows.Forms.CheckBox pBlankDoctorOrder;
        private System.Windows.Forms.CheckBox pDetailPackingChecklist;
        private System.Windows.Forms.RadioButton pPsychtropicDrugUsage;
        private System.Windows.Forms.DateTimePicker pFrom;
        private System.Windows.Forms.DateTimePicker pTo;
        private System.Windows.Forms.Label lbToDate;
        private System.Windows.Forms.Label lbPatientCheckingSheet;
        private System.Windows.Forms.RadioButton pPackingDelivery;
        private System.Windows.Forms.CheckBox pPackingDeliveryPortrait;
        private System.Windows.Forms.RadioButton pNewResidentForm;
        private System.Windows.Forms.RadioButton pPharmacyOrderForm;
        private System.Windows.Forms.RadioButton pReturnedMedicationsForm;
        private System.Windows.Forms.CheckBox pExcludePRNFromChecklist;
        private System.Windows.Forms.Panel pnScroll;
        private System.Windows.Forms.Panel pnCommandContainer;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        private System.Windows.Forms.CheckBox pPatientCheckingSheetByDoseTime;
        private System.Windows.Forms.CheckBox pPrintBlankPackingDispensed;
        private System.Windows.Forms.RadioButton pPrintActivePatients;
        private System.Windows.Forms.CheckBox pIncludeAllActivePatients;
        private System.Windows.Forms.RadioButton pFacilityMedicationUsage;
        private System.Windows.Forms.RadioButton pDAACollectionLog;
        private System.Windows.Forms.RadioButton pDAACommunicationRecord;
        private System.Windows.Forms.RadioButton pNurseInitiatedMedicationOrders;
        private System.Windows.Forms.ComboBox pFilter;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton pPRN_MAR;
        private System.Windows.Forms.RadioButton pPatientMedicationProfileCWH;
        private System.Windows.Forms.RadioButton pEyeDropMedicationRecord;
        private System.Windows.Forms.RadioButton pUnpackedMAR;
        private Syncfusion.Windows.Forms.Tools.XPTaskBar xpReportBar;
        private Syncfusion.Windows.Forms.Tools.XPTaskBarBox xpReports;
        private System.Windows.Forms.Label lbFromDate;
    }
}
