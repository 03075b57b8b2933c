using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;

namespace NorviDor
{
    public partial class fmAddDrug : Syncfusion.Windows.Forms.MetroForm
    {
	    /// <summary>
	    /// Designer-built layout; all control event handlers are wired here, so renamed handlers
	    /// break compilation.
	    /// </summary>
	    private void InitializeComponent()
	    {
		    this.components = new System.ComponentModel.Container();
		    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NorviDor.fmAddDrug));
		    this.pnFrequency = new System.Windows.Forms.Panel();
		    this.label30 = new System.Windows.Forms.Label();
		    this.pFrequency = new System.Windows.Forms.ComboBox();
		    this.pDoNotCrush = new System.Windows.Forms.CheckBox();
		    this.pSchedule = new System.Windows.Forms.GroupBox();
		    this.pSun = new System.Windows.Forms.CheckBox();
		    this.pSat = new System.Windows.Forms.CheckBox();
		    this.pFri = new System.Windows.Forms.CheckBox();
		    this.pThur = new System.Windows.Forms.CheckBox();
		    this.pWed = new System.Windows.Forms.CheckBox();
		    this.pTue = new System.Windows.Forms.CheckBox();
		    this.pMon = new System.Windows.Forms.CheckBox();
		    this.label28 = new System.Windows.Forms.Label();
		    this.pStartDate = new System.Windows.Forms.DateTimePicker();
		    this.label29 = new System.Windows.Forms.Label();
		    this.pEndDate = new System.Windows.Forms.DateTimePicker();
		    this.pNoEndDate = new System.Windows.Forms.CheckBox();
		    this.pNoStartDate = new System.Windows.Forms.CheckBox();
		    this.label32 = new System.Windows.Forms.Label();
		    this.bChangeColour = new System.Windows.Forms.Button();
		    this.label33 = new System.Windows.Forms.Label();
		    this.smDose8 = new System.Windows.Forms.TextBox();
		    this.smDose7 = new System.Windows.Forms.TextBox();
		    this.smDose6 = new System.Windows.Forms.TextBox();
		    this.smDose5 = new System.Windows.Forms.TextBox();
		    this.pOwnBag = new System.Windows.Forms.Label();
		    this.pOwnBagDose2 = new System.Windows.Forms.TextBox();
		    this.pOwnBagDose1 = new System.Windows.Forms.TextBox();
		    this.pOwnBagTime2 = new System.Windows.Forms.ComboBox();
		    this.pOwnBagTime1 = new System.Windows.Forms.ComboBox();
		    this.bnSaveAdd = new System.Windows.Forms.Button();
		    this.bImportFromLots = new System.Windows.Forms.Button();
		    this.pSameAs = new System.Windows.Forms.TextBox();
		    this.label34 = new System.Windows.Forms.Label();
		    this.bImportFromFred = new System.Windows.Forms.Button();
		    this.label35 = new System.Windows.Forms.Label();
		    this.pCytotoxic = new System.Windows.Forms.RadioButton();
		    this.pSinemetDose = new System.Windows.Forms.TextBox();
		    this.pShortcourseDose = new System.Windows.Forms.TextBox();
		    this.pS8Drug = new System.Windows.Forms.RadioButton();
		    this.label31 = new System.Windows.Forms.Label();
		    this.label9 = new System.Windows.Forms.Label();
		    this.pNone = new System.Windows.Forms.RadioButton();
		    this.pInsulin = new System.Windows.Forms.RadioButton();
		    this.pSinemet = new System.Windows.Forms.RadioButton();
		    this.pWarfarin = new System.Windows.Forms.RadioButton();
		    this.pShortcourse = new System.Windows.Forms.RadioButton();
		    this.ptslot8 = new System.Windows.Forms.TextBox();
		    this.ptslot7 = new System.Windows.Forms.TextBox();
		    this.label27 = new System.Windows.Forms.Label();
		    this.label26 = new System.Windows.Forms.Label();
		    this.label25 = new System.Windows.Forms.Label();
		    this.label24 = new System.Windows.Forms.Label();
		    this.label23 = new System.Windows.Forms.Label();
		    this.ptslot4 = new System.Windows.Forms.TextBox();
		    this.ptslot3 = new System.Windows.Forms.TextBox();
		    this.ptslot6 = new System.Windows.Forms.TextBox();
		    this.ptslot2 = new System.Windows.Forms.TextBox();
		    this.ptslot5 = new System.Windows.Forms.TextBox();
		    this.ptslot1 = new System.Windows.Forms.TextBox();
		    this.label22 = new System.Windows.Forms.Label();
		    this.label21 = new System.Windows.Forms.Label();
		    this.label20 = new System.Windows.Forms.Label();
		    this.cbHeading8 = new System.Windows.Forms.ComboBox();
		    this.cbHeading7 = new System.Windows.Forms.ComboBox();
		    this.cbHeading6 = new System.Windows.Forms.ComboBox();
		    this.cbHeading5 = new System.Windows.Forms.ComboBox();
		    this.cbHeading4 = new System.Windows.Forms.ComboBox();
		    this.cbHeading3 = new System.Windows.Forms.ComboBox();
		    this.cbHeading2 = new System.Windows.Forms.ComboBox();
		    this.cbHeading1 = new System.Windows.Forms.ComboBox();
		    this.pDrugType = new System.Windows.Forms.TextBox();
		    this.label19 = new System.Windows.Forms.Label();
		    this.pAltBrands = new System.Windows.Forms.TextBox();
		    this.pDoctor = new System.Windows.Forms.ComboBox();
		    this.label17 = new System.Windows.Forms.Label();
		    this.pRoute = new System.Windows.Forms.ComboBox();
		    this.label16 = new System.Windows.Forms.Label();
		    this.pBatch = new System.Windows.Forms.TextBox();
		    this.pQtyDisp = new System.Windows.Forms.TextBox();
		    this.pScript = new System.Windows.Forms.TextBox();
		    this.label15 = new System.Windows.Forms.Label();
		    this.label14 = new System.Windows.Forms.Label();
		    this.label13 = new System.Windows.Forms.Label();
		    this.pDateExpiry = new System.Windows.Forms.DateTimePicker();
		    this.label11 = new System.Windows.Forms.Label();
		    this.pDateDisp = new System.Windows.Forms.DateTimePicker();
		    this.label3 = new System.Windows.Forms.Label();
		    this.pGeneric = new System.Windows.Forms.TextBox();
		    this.pCode = new System.Windows.Forms.TextBox();
		    this.pKey = new System.Windows.Forms.TextBox();
		    this.label2 = new System.Windows.Forms.Label();
		    this.lvDrugs = new System.Windows.Forms.ListView();
		    this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
		    this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
		    this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
		    this.colDateDispensed = new System.Windows.Forms.ColumnHeader();
		    this.pPackSize = new System.Windows.Forms.ColumnHeader();
		    this.pDrug = new System.Windows.Forms.TextBox();
		    this.pTime4 = new System.Windows.Forms.Label();
		    this.pTime3 = new System.Windows.Forms.Label();
		    this.pTime2 = new System.Windows.Forms.Label();
		    this.pTime1 = new System.Windows.Forms.Label();
		    this.pDose4 = new System.Windows.Forms.TextBox();
		    this.pDose3 = new System.Windows.Forms.TextBox();
		    this.pDose2 = new System.Windows.Forms.TextBox();
		    this.pDose1 = new System.Windows.Forms.TextBox();
		    this.pPhoto = new System.Windows.Forms.PictureBox();
		    this.label10 = new System.Windows.Forms.Label();
		    this.pDirection = new System.Windows.Forms.ComboBox();
		    this.pPacking = new System.Windows.Forms.ComboBox();
		    this.label6 = new System.Windows.Forms.Label();
		    this.lbInfo = new System.Windows.Forms.Label();
		    this.bnCancel = new System.Windows.Forms.Button();
		    this.bnSave = new System.Windows.Forms.Button();
		    this.pWarning = new System.Windows.Forms.TextBox();
		    this.pMarking = new System.Windows.Forms.TextBox();
		    this.pShape = new System.Windows.Forms.TextBox();
		    this.pColour = new System.Windows.Forms.TextBox();
		    this.label12 = new System.Windows.Forms.Label();
		    this.label5 = new System.Windows.Forms.Label();
		    this.label7 = new System.Windows.Forms.Label();
		    this.label8 = new System.Windows.Forms.Label();
		    this.label1 = new System.Windows.Forms.Label();
		    this.colorDialog1 = new System.Windows.Forms.ColorDialog();
		    this.xpMain = new Syncfusion.Windows.Forms.Tools.XPTaskPane();
		    this.wizardContainer1 = new Syncfusion.Windows.Forms.Tools.WizardContainer();
		    this.xpSearchDrug = new Syncfusion.Windows.Forms.Tools.XPTaskPage();
		    this.pnCybeLixLegend = new System.Windows.Forms.Panel();
		    this.label41 = new System.Windows.Forms.Label();
		    this.panel1 = new System.Windows.Forms.Panel();
		    this.label4 = new System.Windows.Forms.Label();
		    this.panel2 = new System.Windows.Forms.Panel();
		    this.label38 = new System.Windows.Forms.Label();
		    this.listPreferredBrands = new System.Windows.Forms.ListView();
		    this.pDrugCode = new System.Windows.Forms.ColumnHeader();
		    this.pDrugName = new System.Windows.Forms.ColumnHeader();
		    this.pbPackSize = new System.Windows.Forms.ColumnHeader();
		    this.bSearchDrugNext = new Syncfusion.Windows.Forms.ButtonAdv();
		    this.xpPrescription = new Syncfusion.Windows.Forms.Tools.XPTaskPage();
		    this.pSchedule48 = new System.Windows.Forms.Label();
		    this.lbCeasedMedication = new System.Windows.Forms.Label();
		    this.bCease = new Syncfusion.Windows.Forms.ButtonAdv();
		    this.bPrescriptionPrev = new Syncfusion.Windows.Forms.ButtonAdv();
		    this.bPrescriptionNext = new Syncfusion.Windows.Forms.ButtonAdv();
		    this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
		    this.pCeased = new System.Windows.Forms.CheckBox();
		    this.label18 = new System.Windows.Forms.Label();
		    this.pNoSubstitution = new System.Windows.Forms.CheckBox();
		    this.xpDoses = new Syncfusion.Windows.Forms.Tools.XPTaskPage();
		    this.cbTime8 = new System.Windows.Forms.ComboBox();
		    this.cbTime7 = new System.Windows.Forms.ComboBox();
		    this.cbTime6 = new System.Windows.Forms.ComboBox();
		    this.cbTime5 = new System.Windows.Forms.ComboBox();
		    this.cbTime4 = new System.Windows.Forms.ComboBox();
		    this.cbTime3 = new System.Windows.Forms.ComboBox();
		    this.cbTime2 = new System.Windows.Forms.ComboBox();
		    this.cbTime1 = new System.Windows.Forms.ComboBox();
		    this.tpPackedSeparately = new System.Windows.Forms.TableLayoutPanel();
		    this.label37 = new System.Windows.Forms.Label();
		    this.label36 = new System.Windows.Forms.Label();
		    this.bDosesPrev = new Syncfusion.Windows.Forms.ButtonAdv();
		    this.bDosesNext = new Syncfusion.Windows.Forms.ButtonAdv();
		    this.tpBlisterfoilPanel = new System.Windows.Forms.Panel();
		    this.tp4TimeslotsPanel = new System.Windows.Forms.TableLayoutPanel();
		    this.tpSmartfoilPanel = new System.Windows.Forms.Panel();
		    this.tp8TimeslotsPanel = new System.Windows.Forms.TableLayoutPanel();
		    this.smDose4 = new System.Windows.Forms.TextBox();
		    this.smDose3 = new System.Windows.Forms.TextBox();
		    this.smDose2 = new System.Windows.Forms.TextBox();
		    this.smDose1 = new System.Windows.Forms.TextBox();
		    this.tpOwnBagPanel = new System.Windows.Forms.TableLayoutPanel();
		    this.xpAdditionalPack = new Syncfusion.Windows.Forms.Tools.XPTaskPage();
		    this.pBulkSubInfo = new System.Windows.Forms.GroupBox();
		    this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
		    this.pTemporarySubstitute = new System.Windows.Forms.CheckBox();
		    this.label40 = new System.Windows.Forms.Label();
		    this.label39 = new System.Windows.Forms.Label();
		    this.pOriginalDrug = new System.Windows.Forms.TextBox();
		    this.pBulkSubStartDate = new System.Windows.Forms.TextBox();
		    this.bnSave2 = new Syncfusion.Windows.Forms.ButtonAdv();
		    this.bAdditionalPackPrev = new Syncfusion.Windows.Forms.ButtonAdv();
		    this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
		    this.bnDelete = new System.Windows.Forms.Button();
		    this.cachedcrManualSachetLabels1 = new NorviDor.Reports.CachedcrManualSachetLabels();
		    this.pnFrequency.SuspendLayout();
		    this.pSchedule.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.pPhoto)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.xpMain)).BeginInit();
		    this.xpMain.SuspendLayout();
		    this.wizardContainer1.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.xpSearchDrug)).BeginInit();
		    this.xpSearchDrug.SuspendLayout();
		    this.pnCybeLixLegend.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.xpPrescription)).BeginInit();
		    this.xpPrescription.SuspendLayout();
		    this.tableLayoutPanel1.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.xpDoses)).BeginInit();
		    this.xpDoses.SuspendLayout();
		    this.tpPackedSeparately.SuspendLayout();
		    this.tpBlisterfoilPanel.SuspendLayout();
		    this.tp4TimeslotsPanel.SuspendLayout();
		    this.tpSmartfoilPanel.SuspendLayout();
		    this.tp8TimeslotsPanel.SuspendLayout();
		    this.tpOwnBagPanel.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.xpAdditionalPack)).BeginInit();
		    this.xpAdditionalPack.SuspendLayout();
		    this.pBulkSubInfo.SuspendLayout();
		    this.tableLayoutPanel2.SuspendLayout();
		    this.tableLayoutPanel5.SuspendLayout();
		    this.SuspendLayout();
		    // 
		    // pnFrequency
		    // 
		    this.pnFrequency.BackColor = System.Drawing.Color.White;
		    this.pnFrequency.Controls.Add(this.label30);
		    this.pnFrequency.Controls.Add(this.pFrequency);
		    this.pnFrequency.Controls.Add(this.pDoNotCrush);
		    this.pnFrequency.Controls.Add(this.pSchedule);
		    this.pnFrequency.Controls.Add(this.label28);
		    this.pnFrequency.Controls.Add(this.pStartDate);
		    this.pnFrequency.Controls.Add(this.label29);
		    this.pnFrequency.Controls.Add(this.pEndDate);
		    this.pnFrequency.Controls.Add(this.pNoEndDate);
		    this.pnFrequency.Controls.Add(this.pNoStartDate);
		    this.pnFrequency.Controls.Add(this.label32);
		    this.pnFrequency.Controls.Add(this.bChangeColour);
		    this.pnFrequency.Controls.Add(this.label33);
		    this.pnFrequency.Location = new System.Drawing.Point(221, 67);
		    this.pnFrequency.Name = "pnFrequency";
		    this.pnFrequency.Size = new System.Drawing.Size(487, 161);
		    this.pnFrequency.TabIndex = 170;
		    // 
		    // label30
		    // 
		    this.label30.AutoSize = true;
		    this.label30.BackColor = System.Drawing.Color.Transparent;
		    this.label30.Location = new System.Drawing.Point(6, 8);
		    this.label30.Name = "label30";
		    this.label30.Size = new System.Drawing.Size(66, 15);
		    this.label30.TabIndex = 142;
		    this.label30.Text = "Frequency";
		    // 
		    // pFrequency
		    // 
		    this.pFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.pFrequency.FormattingEnabled = true;
		    this.pFrequency.Items.AddRange(new object[] {
            "<Not Set>",
            "Daily",
            "Specific Days",
            "Alt Day",
            "Every 3rd Day",
            "Monthly",
            "Bi-Monthly",
            "Quarterly",
            "Half Yearly",
            "Yearly",
            "Fortnightly",
            "Every 28 Days",
            "Every 8 Weeks"});
		    this.pFrequency.Location = new System.Drawing.Point(76, 5);
		    this.pFrequency.Name = "pFrequency";
		    this.pFrequency.Size = new System.Drawing.Size(147, 23);
		    this.pFrequency.TabIndex = 0;
		    this.pFrequency.SelectedIndexChanged += new System.EventHandler(this.pFrequency_SelectedIndexChanged);
		    // 
		    // pDoNotCrush
		    // 
		    this.pDoNotCrush.AutoSize = true;
		    this.pDoNotCrush.BackColor = System.Drawing.Color.Transparent;
		    this.pDoNotCrush.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.pDoNotCrush.ForeColor = System.Drawing.Color.Red;
		    this.pDoNotCrush.Location = new System.Drawing.Point(252, 7);
		    this.pDoNotCrush.Name = "pDoNotCrush";
		    this.pDoNotCrush.Size = new System.Drawing.Size(98, 19);
		    this.pDoNotCrush.TabIndex = 1;
		    this.pDoNotCrush.Text = "Do not crush";
		    this.pDoNotCrush.UseVisualStyleBackColor = false;
		    // 
		    // pSchedule
		    // 
		    this.pSchedule.BackColor = System.Drawing.Color.Transparent;
		    this.pSchedule.Controls.Add(this.pSun);
		    this.pSchedule.Controls.Add(this.pSat);
		    this.pSchedule.Controls.Add(this.pFri);
		    this.pSchedule.Controls.Add(this.pThur);
		    this.pSchedule.Controls.Add(this.pWed);
		    this.pSchedule.Controls.Add(this.pTue);
		    this.pSchedule.Controls.Add(this.pMon);
		    this.pSchedule.Enabled = false;
		    this.pSchedule.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
		    this.pSchedule.Location = new System.Drawing.Point(6, 32);
		    this.pSchedule.Name = "pSchedule";
		    this.pSchedule.Size = new System.Drawing.Size(391, 47);
		    this.pSchedule.TabIndex = 19;
		    this.pSchedule.TabStop = false;
		    this.pSchedule.Text = "Schedule";
		    // 
		    // pSun
		    // 
		    this.pSun.AutoSize = true;
		    this.pSun.Checked = true;
		    this.pSun.CheckState = System.Windows.Forms.CheckState.Checked;
		    this.pSun.ForeColor = System.Drawing.Color.Red;
		    this.pSun.Location = new System.Drawing.Point(330, 20);
		    this.pSun.Name = "pSun";
		    this.pSun.Size = new System.Drawing.Size(48, 19);
		    this.pSun.TabIndex = 8;
		    this.pSun.Text = "Sun";
		    this.pSun.UseVisualStyleBackColor = true;
		    // 
		    // pSat
		    // 
		    this.pSat.AutoSize = true;
		    this.pSat.Checked = true;
		    this.pSat.CheckState = System.Windows.Forms.CheckState.Checked;
		    this.pSat.ForeColor = System.Drawing.Color.Red;
		    this.pSat.Location = new System.Drawing.Point(280, 20);
		    this.pSat.Name = "pSat";
		    this.pSat.Size = new System.Drawing.Size(45, 19);
		    this.pSat.TabIndex = 7;
		    this.pSat.Text = "Sat";
		    this.pSat.UseVisualStyleBackColor = true;
		    // 
		    // pFri
		    // 
		    this.pFri.AutoSize = true;
		    this.pFri.Checked = true;
		    this.pFri.CheckState = System.Windows.Forms.CheckState.Checked;
		    this.pFri.Location = new System.Drawing.Point(234, 20);
		    this.pFri.Name = "pFri";
		    this.pFri.Size = new System.Drawing.Size(40, 19);
		    this.pFri.TabIndex = 6;
		    this.pFri.Text = "Fri";
		    this.pFri.UseVisualStyleBackColor = true;
		    // 
		    // pThur
		    // 
		    this.pThur.AutoSize = true;
		    this.pThur.Checked = true;
		    this.pThur.CheckState = System.Windows.Forms.CheckState.Checked;
		    this.pThur.Location = new System.Drawing.Point(181, 20);
		    this.pThur.Name = "pThur";
		    this.pThur.Size = new System.Drawing.Size(47, 19);
		    this.pThur.TabIndex = 5;
		    this.pThur.Text = "Thu";
		    this.pThur.UseVisualStyleBackColor = true;
		    // 
		    // pWed
		    // 
		    this.pWed.AutoSize = true;
		    this.pWed.Checked = true;
		    this.pWed.CheckState = System.Windows.Forms.CheckState.Checked;
		    this.pWed.Location = new System.Drawing.Point(124, 20);
		    this.pWed.Name = "pWed";
		    this.pWed.Size = new System.Drawing.Size(52, 19);
		    this.pWed.TabIndex = 4;
		    this.pWed.Text = "Wed";
		    this.pWed.UseVisualStyleBackColor = true;
		    // 
		    // pTue
		    // 
		    this.pTue.AutoSize = true;
		    this.pTue.Checked = true;
		    this.pTue.CheckState = System.Windows.Forms.CheckState.Checked;
		    this.pTue.Location = new System.Drawing.Point(71, 20);
		    this.pTue.Name = "pTue";
		    this.pTue.Size = new System.Drawing.Size(46, 19);
		    this.pTue.TabIndex = 3;
		    this.pTue.Text = "Tue";
		    this.pTue.UseVisualStyleBackColor = true;
		    // 
		    // pMon
		    // 
		    this.pMon.AutoSize = true;
		    this.pMon.Checked = true;
		    this.pMon.CheckState = System.Windows.Forms.CheckState.Checked;
		    this.pMon.Location = new System.Drawing.Point(16, 20);
		    this.pMon.Name = "pMon";
		    this.pMon.Size = new System.Drawing.Size(50, 19);
		    this.pMon.TabIndex = 2;
		    this.pMon.Text = "Mon";
		    this.pMon.UseVisualStyleBackColor = true;
		    // 
		    // label28
		    // 
		    this.label28.AutoSize = true;
		    this.label28.BackColor = System.Drawing.Color.Transparent;
		    this.label28.Location = new System.Drawing.Point(9, 82);
		    this.label28.Name = "label28";
		    this.label28.Size = new System.Drawing.Size(64, 15);
		    this.label28.TabIndex = 126;
		    this.label28.Text = "Start Date";
		    // 
		    // pStartDate
		    // 
		    this.pStartDate.CustomFormat = "dd/MM/yy";
		    this.pStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
		    this.pStartDate.Location = new System.Drawing.Point(75, 82);
		    this.pStartDate.Name = "pStartDate";
		    this.pStartDate.Size = new System.Drawing.Size(111, 21);
		    this.pStartDate.TabIndex = 9;
		    this.pStartDate.ValueChanged += new System.EventHandler(this.pStartDate_ValueChanged);
		    // 
		    // label29
		    // 
		    this.label29.AutoSize = true;
		    this.label29.BackColor = System.Drawing.Color.Transparent;
		    this.label29.Location = new System.Drawing.Point(12, 111);
		    this.label29.Name = "label29";
		    this.label29.Size = new System.Drawing.Size(57, 15);
		    this.label29.TabIndex = 141;
		    this.label29.Text = "End Date";
		    // 
		    // pEndDate
		    // 
		    this.pEndDate.CustomFormat = "dd/MM/yy";
		    this.pEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
		    this.pEndDate.Location = new System.Drawing.Point(75, 109);
		    this.pEndDate.Name = "pEndDate";
		    this.pEndDate.Size = new System.Drawing.Size(111, 21);
		    this.pEndDate.TabIndex = 11;
		    this.pEndDate.ValueChanged += new System.EventHandler(this.pEndDate_ValueChanged);
		    // 
		    // pNoEndDate
		    // 
		    this.pNoEndDate.AutoSize = true;
		    this.pNoEndDate.BackColor = System.Drawing.Color.Transparent;
		    this.pNoEndDate.Location = new System.Drawing.Point(192, 108);
		    this.pNoEndDate.Name = "pNoEndDate";
		    this.pNoEndDate.Size = new System.Drawing.Size(94, 19);
		    this.pNoEndDate.TabIndex = 12;
		    this.pNoEndDate.Text = "No End Date";
		    this.pNoEndDate.UseVisualStyleBackColor = false;
		    this.pNoEndDate.CheckedChanged += new System.EventHandler(this.pNoEndDate_CheckedChanged);
		    // 
		    // pNoStartDate
		    // 
		    this.pNoStartDate.AutoSize = true;
		    this.pNoStartDate.BackColor = System.Drawing.Color.Transparent;
		    this.pNoStartDate.Location = new System.Drawing.Point(192, 82);
		    this.pNoStartDate.Name = "pNoStartDate";
		    this.pNoStartDate.Size = new System.Drawing.Size(101, 19);
		    this.pNoStartDate.TabIndex = 10;
		    this.pNoStartDate.Text = "No Start Date";
		    this.pNoStartDate.UseVisualStyleBackColor = false;
		    this.pNoStartDate.CheckedChanged += new System.EventHandler(this.pNoStartDate_CheckedChanged);
		    // 
		    // label32
		    // 
		    this.label32.BackColor = System.Drawing.Color.Transparent;
		    this.label32.Location = new System.Drawing.Point(303, 82);
		    this.label32.Name = "label32";
		    this.label32.Size = new System.Drawing.Size(106, 31);
		    this.label32.TabIndex = 147;
		    this.label32.Text = "Change colour of this drug font to ";
		    // 
		    // bChangeColour
		    // 
		    this.bChangeColour.BackColor = System.Drawing.Color.Black;
		    this.bChangeColour.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		    this.bChangeColour.Location = new System.Drawing.Point(410, 91);
		    this.bChangeColour.Name = "bChangeColour";
		    this.bChangeColour.Size = new System.Drawing.Size(29, 23);
		    this.bChangeColour.TabIndex = 13;
		    this.bChangeColour.UseVisualStyleBackColor = false;
		    this.bChangeColour.Click += new System.EventHandler(this.bChangeColour_Click);
		    // 
		    // label33
		    // 
		    this.label33.BackColor = System.Drawing.Color.Transparent;
		    this.label33.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.label33.Location = new System.Drawing.Point(294, 116);
		    this.label33.Name = "label33";
		    this.label33.Size = new System.Drawing.Size(164, 23);
		    this.label33.TabIndex = 149;
		    this.label33.Text = "(on signing sheets and reports)";
		    // 
		    // smDose8
		    // 
		    this.smDose8.Location = new System.Drawing.Point(303, 81);
		    this.smDose8.Name = "smDose8";
		    this.smDose8.Size = new System.Drawing.Size(51, 21);
		    this.smDose8.TabIndex = 16;
		    // 
		    // smDose7
		    // 
		    this.smDose7.Location = new System.Drawing.Point(203, 81);
		    this.smDose7.Name = "smDose7";
		    this.smDose7.Size = new System.Drawing.Size(51, 21);
		    this.smDose7.TabIndex = 14;
		    // 
		    // smDose6
		    // 
		    this.smDose6.Location = new System.Drawing.Point(103, 81);
		    this.smDose6.Name = "smDose6";
		    this.smDose6.Size = new System.Drawing.Size(51, 21);
		    this.smDose6.TabIndex = 12;
		    // 
		    // smDose5
		    // 
		    this.smDose5.Location = new System.Drawing.Point(3, 81);
		    this.smDose5.Name = "smDose5";
		    this.smDose5.Size = new System.Drawing.Size(51, 21);
		    this.smDose5.TabIndex = 10;
		    // 
		    // pOwnBag
		    // 
		    this.pOwnBag.AutoSize = true;
		    this.pOwnBag.BackColor = System.Drawing.Color.Transparent;
		    this.tpOwnBagPanel.SetColumnSpan(this.pOwnBag, 2);
		    this.pOwnBag.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.pOwnBag.Location = new System.Drawing.Point(3, 0);
		    this.pOwnBag.Name = "pOwnBag";
		    this.pOwnBag.Size = new System.Drawing.Size(154, 15);
		    this.pOwnBag.TabIndex = 160;
		    this.pOwnBag.Text = "Own Bag Dose && Timeslot";
		    // 
		    // pOwnBagDose2
		    // 
		    this.pOwnBagDose2.Location = new System.Drawing.Point(93, 69);
		    this.pOwnBagDose2.Name = "pOwnBagDose2";
		    this.pOwnBagDose2.Size = new System.Drawing.Size(60, 21);
		    this.pOwnBagDose2.TabIndex = 20;
		    // 
		    // pOwnBagDose1
		    // 
		    this.pOwnBagDose1.Location = new System.Drawing.Point(3, 69);
		    this.pOwnBagDose1.Name = "pOwnBagDose1";
		    this.pOwnBagDose1.Size = new System.Drawing.Size(60, 21);
		    this.pOwnBagDose1.TabIndex = 18;
		    // 
		    // pOwnBagTime2
		    // 
		    this.pOwnBagTime2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.pOwnBagTime2.FormattingEnabled = true;
		    this.pOwnBagTime2.Location = new System.Drawing.Point(93, 36);
		    this.pOwnBagTime2.Name = "pOwnBagTime2";
		    this.pOwnBagTime2.Size = new System.Drawing.Size(60, 23);
		    this.pOwnBagTime2.TabIndex = 19;
		    // 
		    // pOwnBagTime1
		    // 
		    this.pOwnBagTime1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.pOwnBagTime1.FormattingEnabled = true;
		    this.pOwnBagTime1.Location = new System.Drawing.Point(3, 36);
		    this.pOwnBagTime1.Name = "pOwnBagTime1";
		    this.pOwnBagTime1.Size = new System.Drawing.Size(60, 23);
		    this.pOwnBagTime1.TabIndex = 17;
		    // 
		    // bnSaveAdd
		    // 
		    this.bnSaveAdd.Image = global::NorviDor.Properties.Resources.Save24;
		    this.bnSaveAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    this.bnSaveAdd.Location = new System.Drawing.Point(796, 3);
		    this.bnSaveAdd.Name = "bnSaveAdd";
		    this.bnSaveAdd.Size = new System.Drawing.Size(94, 33);
		    this.bnSaveAdd.TabIndex = 154;
		    this.bnSaveAdd.Text = "Save && Add";
		    this.bnSaveAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		    this.bnSaveAdd.UseVisualStyleBackColor = true;
		    this.bnSaveAdd.Click += new System.EventHandler(this.bnSaveAdd_Click);
		    // 
		    // bImportFromLots
		    // 
		    this.bImportFromLots.Image = global::NorviDor.Properties.Resources.Import24;
		    this.bImportFromLots.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    this.bImportFromLots.Location = new System.Drawing.Point(816, 30);
		    this.bImportFromLots.Name = "bImportFromLots";
		    this.bImportFromLots.Size = new System.Drawing.Size(135, 33);
		    this.bImportFromLots.TabIndex = 153;
		    this.bImportFromLots.Text = "Import from Lots";
		    this.bImportFromLots.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		    this.bImportFromLots.UseVisualStyleBackColor = true;
		    this.bImportFromLots.Click += new System.EventHandler(this.bImportFromLots_Click);
		    // 
		    // pSameAs
		    // 
		    this.tableLayoutPanel1.SetColumnSpan(this.pSameAs, 3);
		    this.pSameAs.Location = new System.Drawing.Point(123, 243);
		    this.pSameAs.MaxLength = 100;
		    this.pSameAs.Name = "pSameAs";
		    this.pSameAs.Size = new System.Drawing.Size(427, 21);
		    this.pSameAs.TabIndex = 12;
		    // 
		    // label34
		    // 
		    this.label34.AutoSize = true;
		    this.label34.BackColor = System.Drawing.Color.Transparent;
		    this.label34.Location = new System.Drawing.Point(3, 240);
		    this.label34.Name = "label34";
		    this.label34.Size = new System.Drawing.Size(57, 15);
		    this.label34.TabIndex = 151;
		    this.label34.Text = "Same as";
		    // 
		    // bImportFromFred
		    // 
		    this.bImportFromFred.Image = global::NorviDor.Properties.Resources.Import24;
		    this.bImportFromFred.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    this.bImportFromFred.Location = new System.Drawing.Point(665, 30);
		    this.bImportFromFred.Name = "bImportFromFred";
		    this.bImportFromFred.Size = new System.Drawing.Size(135, 33);
		    this.bImportFromFred.TabIndex = 150;
		    this.bImportFromFred.Text = "Import from FRED";
		    this.bImportFromFred.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		    this.bImportFromFred.UseVisualStyleBackColor = true;
		    this.bImportFromFred.Click += new System.EventHandler(this.bImportFromFred_Click);
		    // 
		    // label35
		    // 
		    this.tpPackedSeparately.SetColumnSpan(this.label35, 2);
		    this.label35.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.label35.Location = new System.Drawing.Point(3, 25);
		    this.label35.Name = "label35";
		    this.label35.Size = new System.Drawing.Size(141, 16);
		    this.label35.TabIndex = 151;
		    this.label35.Text = "Separately Packed:";
		    this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    // 
		    // pCytotoxic
		    // 
		    this.pCytotoxic.AutoSize = true;
		    this.pCytotoxic.Location = new System.Drawing.Point(233, 65);
		    this.pCytotoxic.Name = "pCytotoxic";
		    this.pCytotoxic.Size = new System.Drawing.Size(78, 19);
		    this.pCytotoxic.TabIndex = 150;
		    this.pCytotoxic.TabStop = true;
		    this.pCytotoxic.Text = "Cytotoxic";
		    this.pCytotoxic.UseVisualStyleBackColor = true;
		    // 
		    // pSinemetDose
		    // 
		    this.pSinemetDose.Location = new System.Drawing.Point(118, 136);
		    this.pSinemetDose.Name = "pSinemetDose";
		    this.pSinemetDose.Size = new System.Drawing.Size(48, 21);
		    this.pSinemetDose.TabIndex = 149;
		    this.pSinemetDose.TextChanged += new System.EventHandler(this.pSinemetDose_TextChanged);
		    // 
		    // pShortcourseDose
		    // 
		    this.pShortcourseDose.Location = new System.Drawing.Point(118, 108);
		    this.pShortcourseDose.Name = "pShortcourseDose";
		    this.pShortcourseDose.Size = new System.Drawing.Size(48, 21);
		    this.pShortcourseDose.TabIndex = 148;
		    this.pShortcourseDose.TextChanged += new System.EventHandler(this.pShortcourseDose_TextChanged);
		    // 
		    // pS8Drug
		    // 
		    this.pS8Drug.AutoSize = true;
		    this.pS8Drug.Location = new System.Drawing.Point(118, 65);
		    this.pS8Drug.Name = "pS8Drug";
		    this.pS8Drug.Size = new System.Drawing.Size(70, 19);
		    this.pS8Drug.TabIndex = 147;
		    this.pS8Drug.TabStop = true;
		    this.pS8Drug.Text = "S8 Drug";
		    this.pS8Drug.UseVisualStyleBackColor = true;
		    // 
		    // label31
		    // 
		    this.label31.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		    this.label31.AutoSize = true;
		    this.tpPackedSeparately.SetColumnSpan(this.label31, 2);
		    this.label31.Location = new System.Drawing.Point(233, 133);
		    this.label31.Name = "label31";
		    this.label31.Size = new System.Drawing.Size(224, 27);
		    this.label31.TabIndex = 146;
		    this.label31.Text = "tablet(s) per timeslot";
		    this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    // 
		    // label9
		    // 
		    this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		    this.tpPackedSeparately.SetColumnSpan(this.label9, 2);
		    this.label9.Location = new System.Drawing.Point(233, 105);
		    this.label9.Name = "label9";
		    this.label9.Size = new System.Drawing.Size(224, 28);
		    this.label9.TabIndex = 144;
		    this.label9.Text = "tablet(s) per timeslot";
		    this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    // 
		    // pNone
		    // 
		    this.pNone.AutoSize = true;
		    this.tpPackedSeparately.SetColumnSpan(this.pNone, 3);
		    this.pNone.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.pNone.Location = new System.Drawing.Point(3, 3);
		    this.pNone.Name = "pNone";
		    this.pNone.Size = new System.Drawing.Size(182, 19);
		    this.pNone.TabIndex = 142;
		    this.pNone.TabStop = true;
		    this.pNone.Text = "Not packed separately";
		    this.pNone.UseVisualStyleBackColor = true;
		    // 
		    // pInsulin
		    // 
		    this.pInsulin.AutoSize = true;
		    this.pInsulin.Location = new System.Drawing.Point(3, 65);
		    this.pInsulin.Name = "pInsulin";
		    this.pInsulin.Size = new System.Drawing.Size(62, 19);
		    this.pInsulin.TabIndex = 12;
		    this.pInsulin.TabStop = true;
		    this.pInsulin.Text = "Insulin";
		    this.pInsulin.UseVisualStyleBackColor = true;
		    this.pInsulin.CheckedChanged += new System.EventHandler(this.pInsulin_CheckedChanged);
		    // 
		    // pSinemet
		    // 
		    this.pSinemet.AutoSize = true;
		    this.pSinemet.Location = new System.Drawing.Point(3, 136);
		    this.pSinemet.Name = "pSinemet";
		    this.pSinemet.Size = new System.Drawing.Size(72, 19);
		    this.pSinemet.TabIndex = 11;
		    this.pSinemet.TabStop = true;
		    this.pSinemet.Text = "Sinemet";
		    this.pSinemet.UseVisualStyleBackColor = true;
		    this.pSinemet.CheckedChanged += new System.EventHandler(this.pSinemet_CheckedChanged);
		    // 
		    // pWarfarin
		    // 
		    this.pWarfarin.AutoSize = true;
		    this.pWarfarin.Location = new System.Drawing.Point(348, 65);
		    this.pWarfarin.Name = "pWarfarin";
		    this.pWarfarin.Size = new System.Drawing.Size(75, 19);
		    this.pWarfarin.TabIndex = 13;
		    this.pWarfarin.TabStop = true;
		    this.pWarfarin.Text = "Warfarin";
		    this.pWarfarin.UseVisualStyleBackColor = true;
		    this.pWarfarin.CheckedChanged += new System.EventHandler(this.pWarfarin_CheckedChanged);
		    // 
		    // pShortcourse
		    // 
		    this.pShortcourse.AutoSize = true;
		    this.pShortcourse.Location = new System.Drawing.Point(3, 108);
		    this.pShortcourse.Name = "pShortcourse";
		    this.pShortcourse.Size = new System.Drawing.Size(96, 19);
		    this.pShortcourse.TabIndex = 8;
		    this.pShortcourse.TabStop = true;
		    this.pShortcourse.Text = "Shortcourse";
		    this.pShortcourse.UseVisualStyleBackColor = true;
		    this.pShortcourse.CheckedChanged += new System.EventHandler(this.pShortcourse_CheckedChanged);
		    // 
		    // ptslot8
		    // 
		    this.ptslot8.Location = new System.Drawing.Point(348, 230);
		    this.ptslot8.MaxLength = 12;
		    this.ptslot8.Name = "ptslot8";
		    this.ptslot8.Size = new System.Drawing.Size(60, 21);
		    this.ptslot8.TabIndex = 7;
		    this.ptslot8.Text = "2200";
		    // 
		    // ptslot7
		    // 
		    this.ptslot7.Location = new System.Drawing.Point(233, 230);
		    this.ptslot7.MaxLength = 12;
		    this.ptslot7.Name = "ptslot7";
		    this.ptslot7.Size = new System.Drawing.Size(60, 21);
		    this.ptslot7.TabIndex = 6;
		    this.ptslot7.Text = "2200";
		    // 
		    // label27
		    // 
		    this.label27.AutoSize = true;
		    this.label27.BackColor = System.Drawing.Color.Transparent;
		    this.label27.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.label27.Location = new System.Drawing.Point(348, 206);
		    this.label27.Name = "label27";
		    this.label27.Size = new System.Drawing.Size(79, 16);
		    this.label27.TabIndex = 133;
		    this.label27.Text = "Timeslot 8";
		    // 
		    // label26
		    // 
		    this.label26.AutoSize = true;
		    this.label26.BackColor = System.Drawing.Color.Transparent;
		    this.label26.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.label26.Location = new System.Drawing.Point(233, 206);
		    this.label26.Name = "label26";
		    this.label26.Size = new System.Drawing.Size(79, 16);
		    this.label26.TabIndex = 132;
		    this.label26.Text = "Timeslot 7";
		    // 
		    // label25
		    // 
		    this.label25.AutoSize = true;
		    this.label25.BackColor = System.Drawing.Color.Transparent;
		    this.label25.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.label25.Location = new System.Drawing.Point(118, 206);
		    this.label25.Name = "label25";
		    this.label25.Size = new System.Drawing.Size(79, 16);
		    this.label25.TabIndex = 131;
		    this.label25.Text = "Timeslot 6";
		    // 
		    // label24
		    // 
		    this.label24.AutoSize = true;
		    this.label24.BackColor = System.Drawing.Color.Transparent;
		    this.label24.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.label24.Location = new System.Drawing.Point(3, 206);
		    this.label24.Name = "label24";
		    this.label24.Size = new System.Drawing.Size(79, 16);
		    this.label24.TabIndex = 130;
		    this.label24.Text = "Timeslot 5";
		    // 
		    // label23
		    // 
		    this.label23.AutoSize = true;
		    this.label23.BackColor = System.Drawing.Color.Transparent;
		    this.label23.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.label23.Location = new System.Drawing.Point(348, 160);
		    this.label23.Name = "label23";
		    this.label23.Size = new System.Drawing.Size(79, 16);
		    this.label23.TabIndex = 129;
		    this.label23.Text = "Timeslot 4";
		    this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    // 
		    // ptslot4
		    // 
		    this.ptslot4.Location = new System.Drawing.Point(348, 181);
		    this.ptslot4.MaxLength = 12;
		    this.ptslot4.Name = "ptslot4";
		    this.ptslot4.Size = new System.Drawing.Size(60, 21);
		    this.ptslot4.TabIndex = 3;
		    this.ptslot4.Text = "1800";
		    // 
		    // ptslot3
		    // 
		    this.ptslot3.Location = new System.Drawing.Point(233, 181);
		    this.ptslot3.MaxLength = 12;
		    this.ptslot3.Name = "ptslot3";
		    this.ptslot3.Size = new System.Drawing.Size(60, 21);
		    this.ptslot3.TabIndex = 2;
		    this.ptslot3.Text = "1600";
		    // 
		    // ptslot6
		    // 
		    this.ptslot6.Location = new System.Drawing.Point(118, 230);
		    this.ptslot6.MaxLength = 12;
		    this.ptslot6.Name = "ptslot6";
		    this.ptslot6.Size = new System.Drawing.Size(60, 21);
		    this.ptslot6.TabIndex = 5;
		    this.ptslot6.Text = "2200";
		    // 
		    // ptslot2
		    // 
		    this.ptslot2.Location = new System.Drawing.Point(118, 181);
		    this.ptslot2.MaxLength = 12;
		    this.ptslot2.Name = "ptslot2";
		    this.ptslot2.Size = new System.Drawing.Size(60, 21);
		    this.ptslot2.TabIndex = 1;
		    this.ptslot2.Text = "1100";
		    // 
		    // ptslot5
		    // 
		    this.ptslot5.Location = new System.Drawing.Point(3, 230);
		    this.ptslot5.MaxLength = 12;
		    this.ptslot5.Name = "ptslot5";
		    this.ptslot5.Size = new System.Drawing.Size(60, 21);
		    this.ptslot5.TabIndex = 4;
		    this.ptslot5.Text = "2000";
		    // 
		    // ptslot1
		    // 
		    this.ptslot1.Location = new System.Drawing.Point(3, 181);
		    this.ptslot1.MaxLength = 12;
		    this.ptslot1.Name = "ptslot1";
		    this.ptslot1.Size = new System.Drawing.Size(60, 21);
		    this.ptslot1.TabIndex = 0;
		    this.ptslot1.Text = "0800";
		    // 
		    // label22
		    // 
		    this.label22.AutoSize = true;
		    this.label22.BackColor = System.Drawing.Color.Transparent;
		    this.label22.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.label22.Location = new System.Drawing.Point(233, 160);
		    this.label22.Name = "label22";
		    this.label22.Size = new System.Drawing.Size(79, 16);
		    this.label22.TabIndex = 128;
		    this.label22.Text = "Timeslot 3";
		    this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    // 
		    // label21
		    // 
		    this.label21.AutoSize = true;
		    this.label21.BackColor = System.Drawing.Color.Transparent;
		    this.label21.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.label21.Location = new System.Drawing.Point(118, 160);
		    this.label21.Name = "label21";
		    this.label21.Size = new System.Drawing.Size(79, 16);
		    this.label21.TabIndex = 127;
		    this.label21.Text = "Timeslot 2";
		    this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    // 
		    // label20
		    // 
		    this.label20.AutoSize = true;
		    this.label20.BackColor = System.Drawing.Color.Transparent;
		    this.label20.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.label20.Location = new System.Drawing.Point(3, 160);
		    this.label20.Name = "label20";
		    this.label20.Size = new System.Drawing.Size(79, 16);
		    this.label20.TabIndex = 126;
		    this.label20.Text = "Timeslot 1";
		    this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    // 
		    // cbHeading8
		    // 
		    this.cbHeading8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.cbHeading8.Enabled = false;
		    this.cbHeading8.FormattingEnabled = true;
		    this.cbHeading8.Location = new System.Drawing.Point(303, 55);
		    this.cbHeading8.Name = "cbHeading8";
		    this.cbHeading8.Size = new System.Drawing.Size(60, 23);
		    this.cbHeading8.TabIndex = 15;
		    this.cbHeading8.EnabledChanged += new System.EventHandler(this.cbHeading1_EnabledChanged);
		    // 
		    // cbHeading7
		    // 
		    this.cbHeading7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.cbHeading7.Enabled = false;
		    this.cbHeading7.FormattingEnabled = true;
		    this.cbHeading7.Location = new System.Drawing.Point(203, 55);
		    this.cbHeading7.Name = "cbHeading7";
		    this.cbHeading7.Size = new System.Drawing.Size(60, 23);
		    this.cbHeading7.TabIndex = 13;
		    this.cbHeading7.EnabledChanged += new System.EventHandler(this.cbHeading1_EnabledChanged);
		    // 
		    // cbHeading6
		    // 
		    this.cbHeading6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.cbHeading6.Enabled = false;
		    this.cbHeading6.FormattingEnabled = true;
		    this.cbHeading6.Location = new System.Drawing.Point(103, 55);
		    this.cbHeading6.Name = "cbHeading6";
		    this.cbHeading6.Size = new System.Drawing.Size(60, 23);
		    this.cbHeading6.TabIndex = 11;
		    this.cbHeading6.EnabledChanged += new System.EventHandler(this.cbHeading1_EnabledChanged);
		    // 
		    // cbHeading5
		    // 
		    this.cbHeading5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.cbHeading5.Enabled = false;
		    this.cbHeading5.FormattingEnabled = true;
		    this.cbHeading5.Location = new System.Drawing.Point(3, 55);
		    this.cbHeading5.Name = "cbHeading5";
		    this.cbHeading5.Size = new System.Drawing.Size(60, 23);
		    this.cbHeading5.TabIndex = 9;
		    this.cbHeading5.EnabledChanged += new System.EventHandler(this.cbHeading1_EnabledChanged);
		    // 
		    // cbHeading4
		    // 
		    this.cbHeading4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.cbHeading4.Enabled = false;
		    this.cbHeading4.FormattingEnabled = true;
		    this.cbHeading4.Location = new System.Drawing.Point(303, 3);
		    this.cbHeading4.Name = "cbHeading4";
		    this.cbHeading4.Size = new System.Drawing.Size(60, 23);
		    this.cbHeading4.TabIndex = 7;
		    this.cbHeading4.EnabledChanged += new System.EventHandler(this.cbHeading1_EnabledChanged);
		    // 
		    // cbHeading3
		    // 
		    this.cbHeading3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.cbHeading3.Enabled = false;
		    this.cbHeading3.FormattingEnabled = true;
		    this.cbHeading3.Location = new System.Drawing.Point(203, 3);
		    this.cbHeading3.Name = "cbHeading3";
		    this.cbHeading3.Size = new System.Drawing.Size(60, 23);
		    this.cbHeading3.TabIndex = 5;
		    this.cbHeading3.EnabledChanged += new System.EventHandler(this.cbHeading1_EnabledChanged);
		    // 
		    // cbHeading2
		    // 
		    this.cbHeading2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.cbHeading2.Enabled = false;
		    this.cbHeading2.FormattingEnabled = true;
		    this.cbHeading2.Location = new System.Drawing.Point(103, 3);
		    this.cbHeading2.Name = "cbHeading2";
		    this.cbHeading2.Size = new System.Drawing.Size(60, 23);
		    this.cbHeading2.TabIndex = 3;
		    this.cbHeading2.EnabledChanged += new System.EventHandler(this.cbHeading1_EnabledChanged);
		    // 
		    // cbHeading1
		    // 
		    this.cbHeading1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.cbHeading1.Enabled = false;
		    this.cbHeading1.FormattingEnabled = true;
		    this.cbHeading1.Location = new System.Drawing.Point(3, 3);
		    this.cbHeading1.Name = "cbHeading1";
		    this.cbHeading1.Size = new System.Drawing.Size(60, 23);
		    this.cbHeading1.TabIndex = 0;
		    this.cbHeading1.EnabledChanged += new System.EventHandler(this.cbHeading1_EnabledChanged);
		    // 
		    // pDrugType
		    // 
		    this.pDrugType.Location = new System.Drawing.Point(485, 123);
		    this.pDrugType.Name = "pDrugType";
		    this.pDrugType.Size = new System.Drawing.Size(93, 21);
		    this.pDrugType.TabIndex = 8;
		    // 
		    // label19
		    // 
		    this.label19.AutoSize = true;
		    this.label19.BackColor = System.Drawing.Color.Transparent;
		    this.label19.Location = new System.Drawing.Point(304, 120);
		    this.label19.Name = "label19";
		    this.label19.Size = new System.Drawing.Size(33, 15);
		    this.label19.TabIndex = 120;
		    this.label19.Text = "Type";
		    // 
		    // pAltBrands
		    // 
		    this.tableLayoutPanel1.SetColumnSpan(this.pAltBrands, 3);
		    this.pAltBrands.Location = new System.Drawing.Point(123, 213);
		    this.pAltBrands.MaxLength = 512;
		    this.pAltBrands.Multiline = true;
		    this.pAltBrands.Name = "pAltBrands";
		    this.pAltBrands.Size = new System.Drawing.Size(427, 24);
		    this.pAltBrands.TabIndex = 11;
		    // 
		    // pDoctor
		    // 
		    this.tableLayoutPanel1.SetColumnSpan(this.pDoctor, 2);
		    this.pDoctor.FormattingEnabled = true;
		    this.pDoctor.Location = new System.Drawing.Point(123, 183);
		    this.pDoctor.Name = "pDoctor";
		    this.pDoctor.Size = new System.Drawing.Size(142, 23);
		    this.pDoctor.Sorted = true;
		    this.pDoctor.TabIndex = 10;
		    // 
		    // label17
		    // 
		    this.label17.AutoSize = true;
		    this.label17.BackColor = System.Drawing.Color.Transparent;
		    this.label17.Location = new System.Drawing.Point(3, 180);
		    this.label17.Name = "label17";
		    this.label17.Size = new System.Drawing.Size(87, 15);
		    this.label17.TabIndex = 116;
		    this.label17.Text = "Prescribed By";
		    // 
		    // pRoute
		    // 
		    this.pRoute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.pRoute.FormattingEnabled = true;
		    this.pRoute.Items.AddRange(new object[] {
            "Oral",
            "Injection",
            "Nasal",
            "Ear",
            "Eye",
            "Skin Application",
            "Rectum",
            "Vaginal",
            "Intramuscular",
            "Intravenous",
            "Sublingual",
            "Inhaled",
            "Subcutaneous"});
		    this.pRoute.Location = new System.Drawing.Point(485, 3);
		    this.pRoute.Name = "pRoute";
		    this.pRoute.Size = new System.Drawing.Size(150, 23);
		    this.pRoute.TabIndex = 115;
		    // 
		    // label16
		    // 
		    this.label16.AutoSize = true;
		    this.label16.BackColor = System.Drawing.Color.Transparent;
		    this.label16.Location = new System.Drawing.Point(304, 0);
		    this.label16.Name = "label16";
		    this.label16.Size = new System.Drawing.Size(140, 15);
		    this.label16.TabIndex = 114;
		    this.label16.Text = "Route of Administration";
		    // 
		    // pBatch
		    // 
		    this.pBatch.Location = new System.Drawing.Point(123, 333);
		    this.pBatch.Name = "pBatch";
		    this.pBatch.Size = new System.Drawing.Size(72, 21);
		    this.pBatch.TabIndex = 28;
		    // 
		    // pQtyDisp
		    // 
		    this.pQtyDisp.Location = new System.Drawing.Point(485, 303);
		    this.pQtyDisp.Name = "pQtyDisp";
		    this.pQtyDisp.Size = new System.Drawing.Size(72, 21);
		    this.pQtyDisp.TabIndex = 27;
		    // 
		    // pScript
		    // 
		    this.pScript.Location = new System.Drawing.Point(123, 303);
		    this.pScript.Name = "pScript";
		    this.pScript.Size = new System.Drawing.Size(74, 21);
		    this.pScript.TabIndex = 26;
		    // 
		    // label15
		    // 
		    this.label15.AutoSize = true;
		    this.label15.BackColor = System.Drawing.Color.Transparent;
		    this.label15.Location = new System.Drawing.Point(3, 300);
		    this.label15.Name = "label15";
		    this.label15.Size = new System.Drawing.Size(51, 15);
		    this.label15.TabIndex = 110;
		    this.label15.Text = "Script #";
		    // 
		    // label14
		    // 
		    this.label14.AutoSize = true;
		    this.label14.BackColor = System.Drawing.Color.Transparent;
		    this.label14.Location = new System.Drawing.Point(3, 330);
		    this.label14.Name = "label14";
		    this.label14.Size = new System.Drawing.Size(50, 15);
		    this.label14.TabIndex = 109;
		    this.label14.Text = "Batch #";
		    // 
		    // label13
		    // 
		    this.label13.AutoSize = true;
		    this.label13.BackColor = System.Drawing.Color.Transparent;
		    this.label13.Location = new System.Drawing.Point(304, 300);
		    this.label13.Name = "label13";
		    this.label13.Size = new System.Drawing.Size(89, 15);
		    this.label13.TabIndex = 108;
		    this.label13.Text = "Qty Dispensed";
		    // 
		    // pDateExpiry
		    // 
		    this.pDateExpiry.CustomFormat = "dd/MM/yy";
		    this.pDateExpiry.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
		    this.pDateExpiry.Location = new System.Drawing.Point(485, 273);
		    this.pDateExpiry.Name = "pDateExpiry";
		    this.pDateExpiry.Size = new System.Drawing.Size(112, 21);
		    this.pDateExpiry.TabIndex = 25;
		    // 
		    // label11
		    // 
		    this.label11.AutoSize = true;
		    this.label11.BackColor = System.Drawing.Color.Transparent;
		    this.label11.Location = new System.Drawing.Point(304, 270);
		    this.label11.Name = "label11";
		    this.label11.Size = new System.Drawing.Size(71, 15);
		    this.label11.TabIndex = 106;
		    this.label11.Text = "Expiry Date";
		    // 
		    // pDateDisp
		    // 
		    this.pDateDisp.CustomFormat = "dd/MM/yy";
		    this.pDateDisp.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
		    this.pDateDisp.Location = new System.Drawing.Point(123, 273);
		    this.pDateDisp.Name = "pDateDisp";
		    this.pDateDisp.Size = new System.Drawing.Size(112, 21);
		    this.pDateDisp.TabIndex = 24;
		    // 
		    // label3
		    // 
		    this.label3.AutoSize = true;
		    this.label3.BackColor = System.Drawing.Color.Transparent;
		    this.label3.Location = new System.Drawing.Point(3, 270);
		    this.label3.Name = "label3";
		    this.label3.Size = new System.Drawing.Size(96, 15);
		    this.label3.TabIndex = 104;
		    this.label3.Text = "Date Dispensed";
		    // 
		    // pGeneric
		    // 
		    this.tableLayoutPanel1.SetColumnSpan(this.pGeneric, 3);
		    this.pGeneric.Location = new System.Drawing.Point(123, 153);
		    this.pGeneric.Name = "pGeneric";
		    this.pGeneric.Size = new System.Drawing.Size(356, 21);
		    this.pGeneric.TabIndex = 9;
		    // 
		    // pCode
		    // 
		    this.pCode.Location = new System.Drawing.Point(485, 33);
		    this.pCode.Name = "pCode";
		    this.pCode.ReadOnly = true;
		    this.pCode.Size = new System.Drawing.Size(65, 21);
		    this.pCode.TabIndex = 103;
		    // 
		    // pKey
		    // 
		    this.pKey.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.pKey.Location = new System.Drawing.Point(241, 30);
		    this.pKey.Name = "pKey";
		    this.pKey.Size = new System.Drawing.Size(162, 25);
		    this.pKey.TabIndex = 0;
		    this.pKey.KeyUp += new System.Windows.Forms.KeyEventHandler(this.pKey_KeyUp);
		    // 
		    // label2
		    // 
		    this.label2.AutoSize = true;
		    this.label2.BackColor = System.Drawing.Color.Transparent;
		    this.label2.Location = new System.Drawing.Point(3, 30);
		    this.label2.Name = "label2";
		    this.label2.Size = new System.Drawing.Size(34, 15);
		    this.label2.TabIndex = 101;
		    this.label2.Text = "Drug";
		    // 
		    // lvDrugs
		    // 
		    this.lvDrugs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.colDateDispensed,
            this.pPackSize});
		    this.lvDrugs.FullRowSelect = true;
		    this.lvDrugs.Location = new System.Drawing.Point(15, 69);
		    this.lvDrugs.Name = "lvDrugs";
		    this.lvDrugs.Size = new System.Drawing.Size(936, 260);
		    this.lvDrugs.TabIndex = 1;
		    this.lvDrugs.UseCompatibleStateImageBehavior = false;
		    this.lvDrugs.View = System.Windows.Forms.View.Details;
		    this.lvDrugs.SelectedIndexChanged += new System.EventHandler(this.lvDrugs_SelectedIndexChanged);
		    // 
		    // columnHeader1
		    // 
		    this.columnHeader1.Text = "Drug Name";
		    this.columnHeader1.Width = 420;
		    // 
		    // columnHeader2
		    // 
		    this.columnHeader2.Text = "Generic";
		    this.columnHeader2.Width = 420;
		    // 
		    // columnHeader3
		    // 
		    this.columnHeader3.Text = "";
		    this.columnHeader3.Width = 0;
		    // 
		    // colDateDispensed
		    // 
		    this.colDateDispensed.Text = "Date Dispensed";
		    // 
		    // pPackSize
		    // 
		    this.pPackSize.Text = "Pack Size";
		    this.pPackSize.Width = 80;
		    // 
		    // pDrug
		    // 
		    this.tableLayoutPanel1.SetColumnSpan(this.pDrug, 2);
		    this.pDrug.Location = new System.Drawing.Point(123, 33);
		    this.pDrug.Name = "pDrug";
		    this.pDrug.Size = new System.Drawing.Size(356, 21);
		    this.pDrug.TabIndex = 3;
		    this.pDrug.KeyUp += new System.Windows.Forms.KeyEventHandler(this.pDrug_KeyUp);
		    this.pDrug.Leave += new System.EventHandler(this.pDrug_Leave);
		    // 
		    // pTime4
		    // 
		    this.pTime4.AutoSize = true;
		    this.pTime4.BackColor = System.Drawing.Color.Transparent;
		    this.pTime4.Location = new System.Drawing.Point(330, 0);
		    this.pTime4.Name = "pTime4";
		    this.pTime4.Size = new System.Drawing.Size(55, 15);
		    this.pTime4.TabIndex = 93;
		    this.pTime4.Text = "Warning";
		    // 
		    // pTime3
		    // 
		    this.pTime3.AutoSize = true;
		    this.pTime3.BackColor = System.Drawing.Color.Transparent;
		    this.pTime3.Location = new System.Drawing.Point(221, 0);
		    this.pTime3.Name = "pTime3";
		    this.pTime3.Size = new System.Drawing.Size(55, 15);
		    this.pTime3.TabIndex = 92;
		    this.pTime3.Text = "Warning";
		    // 
		    // pTime2
		    // 
		    this.pTime2.AutoSize = true;
		    this.pTime2.BackColor = System.Drawing.Color.Transparent;
		    this.pTime2.Location = new System.Drawing.Point(112, 0);
		    this.pTime2.Name = "pTime2";
		    this.pTime2.Size = new System.Drawing.Size(55, 15);
		    this.pTime2.TabIndex = 91;
		    this.pTime2.Text = "Warning";
		    // 
		    // pTime1
		    // 
		    this.pTime1.AutoSize = true;
		    this.pTime1.BackColor = System.Drawing.Color.Transparent;
		    this.pTime1.Location = new System.Drawing.Point(3, 0);
		    this.pTime1.Name = "pTime1";
		    this.pTime1.Size = new System.Drawing.Size(55, 15);
		    this.pTime1.TabIndex = 90;
		    this.pTime1.Text = "Warning";
		    // 
		    // pDose4
		    // 
		    this.pDose4.Location = new System.Drawing.Point(330, 34);
		    this.pDose4.Name = "pDose4";
		    this.pDose4.Size = new System.Drawing.Size(51, 21);
		    this.pDose4.TabIndex = 3;
		    // 
		    // pDose3
		    // 
		    this.pDose3.Location = new System.Drawing.Point(221, 34);
		    this.pDose3.Name = "pDose3";
		    this.pDose3.Size = new System.Drawing.Size(51, 21);
		    this.pDose3.TabIndex = 2;
		    // 
		    // pDose2
		    // 
		    this.pDose2.Location = new System.Drawing.Point(112, 34);
		    this.pDose2.Name = "pDose2";
		    this.pDose2.Size = new System.Drawing.Size(51, 21);
		    this.pDose2.TabIndex = 1;
		    // 
		    // pDose1
		    // 
		    this.pDose1.Location = new System.Drawing.Point(3, 34);
		    this.pDose1.Name = "pDose1";
		    this.pDose1.Size = new System.Drawing.Size(51, 21);
		    this.pDose1.TabIndex = 0;
		    // 
		    // pPhoto
		    // 
		    this.pPhoto.Location = new System.Drawing.Point(12, 6);
		    this.pPhoto.Name = "pPhoto";
		    this.pPhoto.Size = new System.Drawing.Size(119, 84);
		    this.pPhoto.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
		    this.pPhoto.TabIndex = 80;
		    this.pPhoto.TabStop = false;
		    // 
		    // label10
		    // 
		    this.label10.AutoSize = true;
		    this.label10.BackColor = System.Drawing.Color.Transparent;
		    this.label10.Location = new System.Drawing.Point(3, 60);
		    this.label10.Name = "label10";
		    this.label10.Size = new System.Drawing.Size(58, 15);
		    this.label10.TabIndex = 79;
		    this.label10.Text = "Direction";
		    // 
		    // pDirection
		    // 
		    this.pDirection.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
		    this.pDirection.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
		    this.tableLayoutPanel1.SetColumnSpan(this.pDirection, 3);
		    this.pDirection.FormattingEnabled = true;
		    this.pDirection.Location = new System.Drawing.Point(123, 63);
		    this.pDirection.Name = "pDirection";
		    this.pDirection.Size = new System.Drawing.Size(498, 23);
		    this.pDirection.Sorted = true;
		    this.pDirection.TabIndex = 4;
		    this.pDirection.SelectedIndexChanged += new System.EventHandler(this.pDirection_SelectedIndexChanged);
		    // 
		    // pPacking
		    // 
		    this.pPacking.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.pPacking.FormattingEnabled = true;
		    this.pPacking.Items.AddRange(new object[] {
            "Packed",
            "PRN (When Required)",
            "Unpacked"});
		    this.pPacking.Location = new System.Drawing.Point(123, 3);
		    this.pPacking.Name = "pPacking";
		    this.pPacking.Size = new System.Drawing.Size(142, 23);
		    this.pPacking.TabIndex = 2;
		    this.pPacking.SelectedIndexChanged += new System.EventHandler(this.pPacking_SelectedIndexChanged);
		    // 
		    // label6
		    // 
		    this.label6.AutoSize = true;
		    this.label6.BackColor = System.Drawing.Color.Transparent;
		    this.label6.Location = new System.Drawing.Point(3, 0);
		    this.label6.Name = "label6";
		    this.label6.Size = new System.Drawing.Size(53, 15);
		    this.label6.TabIndex = 76;
		    this.label6.Text = "Packing";
		    // 
		    // lbInfo
		    // 
		    this.lbInfo.AutoSize = true;
		    this.lbInfo.BackColor = System.Drawing.Color.Transparent;
		    this.lbInfo.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.lbInfo.ForeColor = System.Drawing.Color.Black;
		    this.lbInfo.Location = new System.Drawing.Point(3, 0);
		    this.lbInfo.Name = "lbInfo";
		    this.lbInfo.Size = new System.Drawing.Size(62, 19);
		    this.lbInfo.TabIndex = 55;
		    this.lbInfo.Text = "Patient";
		    // 
		    // bnCancel
		    // 
		    this.bnCancel.Image = global::NorviDor.Properties.Resources.Undo24;
		    this.bnCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    this.bnCancel.Location = new System.Drawing.Point(896, 3);
		    this.bnCancel.Name = "bnCancel";
		    this.bnCancel.Size = new System.Drawing.Size(72, 33);
		    this.bnCancel.TabIndex = 73;
		    this.bnCancel.Text = "Cancel";
		    this.bnCancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		    this.bnCancel.UseVisualStyleBackColor = true;
		    this.bnCancel.Click += new System.EventHandler(this.bnCancel_Click);
		    // 
		    // bnSave
		    // 
		    this.bnSave.Image = global::NorviDor.Properties.Resources.Save24;
		    this.bnSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    this.bnSave.Location = new System.Drawing.Point(716, 3);
		    this.bnSave.Name = "bnSave";
		    this.bnSave.Size = new System.Drawing.Size(67, 33);
		    this.bnSave.TabIndex = 72;
		    this.bnSave.Text = "Save";
		    this.bnSave.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		    this.bnSave.UseVisualStyleBackColor = true;
		    this.bnSave.Click += new System.EventHandler(this.bnSave_Click);
		    // 
		    // pWarning
		    // 
		    this.pWarning.Location = new System.Drawing.Point(729, 377);
		    this.pWarning.Name = "pWarning";
		    this.pWarning.Size = new System.Drawing.Size(90, 21);
		    this.pWarning.TabIndex = 70;
		    this.pWarning.Visible = false;
		    // 
		    // pMarking
		    // 
		    this.pMarking.Location = new System.Drawing.Point(485, 93);
		    this.pMarking.Name = "pMarking";
		    this.pMarking.Size = new System.Drawing.Size(93, 21);
		    this.pMarking.TabIndex = 6;
		    // 
		    // pShape
		    // 
		    this.pShape.Location = new System.Drawing.Point(123, 123);
		    this.pShape.Name = "pShape";
		    this.pShape.Size = new System.Drawing.Size(84, 21);
		    this.pShape.TabIndex = 7;
		    // 
		    // pColour
		    // 
		    this.pColour.Location = new System.Drawing.Point(123, 93);
		    this.pColour.Name = "pColour";
		    this.pColour.Size = new System.Drawing.Size(84, 21);
		    this.pColour.TabIndex = 5;
		    // 
		    // label12
		    // 
		    this.label12.AutoSize = true;
		    this.label12.BackColor = System.Drawing.Color.Transparent;
		    this.label12.Location = new System.Drawing.Point(3, 150);
		    this.label12.Name = "label12";
		    this.label12.Size = new System.Drawing.Size(51, 15);
		    this.label12.TabIndex = 63;
		    this.label12.Text = "Generic";
		    // 
		    // label5
		    // 
		    this.label5.AutoSize = true;
		    this.label5.BackColor = System.Drawing.Color.Transparent;
		    this.label5.Location = new System.Drawing.Point(304, 90);
		    this.label5.Name = "label5";
		    this.label5.Size = new System.Drawing.Size(53, 15);
		    this.label5.TabIndex = 61;
		    this.label5.Text = "Marking";
		    // 
		    // label7
		    // 
		    this.label7.AutoSize = true;
		    this.label7.BackColor = System.Drawing.Color.Transparent;
		    this.label7.Location = new System.Drawing.Point(3, 120);
		    this.label7.Name = "label7";
		    this.label7.Size = new System.Drawing.Size(43, 15);
		    this.label7.TabIndex = 60;
		    this.label7.Text = "Shape";
		    // 
		    // label8
		    // 
		    this.label8.AutoSize = true;
		    this.label8.BackColor = System.Drawing.Color.Transparent;
		    this.label8.Location = new System.Drawing.Point(3, 90);
		    this.label8.Name = "label8";
		    this.label8.Size = new System.Drawing.Size(44, 15);
		    this.label8.TabIndex = 59;
		    this.label8.Text = "Colour";
		    // 
		    // label1
		    // 
		    this.label1.BackColor = System.Drawing.Color.Transparent;
		    this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.label1.ForeColor = System.Drawing.Color.Black;
		    this.label1.Location = new System.Drawing.Point(12, 27);
		    this.label1.Name = "label1";
		    this.label1.Size = new System.Drawing.Size(223, 36);
		    this.label1.TabIndex = 56;
		    this.label1.Text = "Enter drug name or code and press Enter key to start the search";
		    // 
		    // xpMain
		    // 
		    this.xpMain.BackColor = System.Drawing.Color.White;
		    this.xpMain.Controls.Add(this.wizardContainer1);
		    this.xpMain.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.xpMain.HeaderLabel.BackColor = System.Drawing.Color.White;
		    this.xpMain.HeaderLabel.Location = new System.Drawing.Point(45, 0);
		    this.xpMain.HeaderLabel.Name = "titleLabel";
		    this.xpMain.HeaderLabel.Size = new System.Drawing.Size(883, 22);
		    this.xpMain.HeaderLabel.TabIndex = 0;
		    this.xpMain.HeaderLabel.Text = "Prescription Details";
		    this.xpMain.HeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		    this.xpMain.Location = new System.Drawing.Point(0, 40);
		    this.xpMain.MetroColor = System.Drawing.Color.White;
		    this.xpMain.Name = "xpMain";
		    this.xpMain.SelectedPage = this.xpSearchDrug;
		    this.xpMain.Size = new System.Drawing.Size(973, 509);
		    this.xpMain.TabIndex = 171;
		    this.xpMain.TaskPages = new Syncfusion.Windows.Forms.Tools.XPTaskPage[] {
            this.xpSearchDrug,
            this.xpPrescription,
            this.xpDoses,
            this.xpAdditionalPack};
		    this.xpMain.TaskPanePageContainer = this.wizardContainer1;
		    this.xpMain.VisualStyle = Syncfusion.Windows.Forms.VisualStyle.Metro;
		    this.xpMain.Load += new System.EventHandler(this.xpMain_Load);
		    // 
		    // wizardContainer1
		    // 
		    this.wizardContainer1.Controls.Add(this.xpSearchDrug);
		    this.wizardContainer1.Controls.Add(this.xpPrescription);
		    this.wizardContainer1.Controls.Add(this.xpDoses);
		    this.wizardContainer1.Controls.Add(this.xpAdditionalPack);
		    this.wizardContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
		    this.wizardContainer1.Location = new System.Drawing.Point(0, 22);
		    this.wizardContainer1.Name = "wizardContainer1";
		    this.wizardContainer1.Size = new System.Drawing.Size(973, 487);
		    this.wizardContainer1.TabIndex = 6;
		    // 
		    // xpSearchDrug
		    // 
		    this.xpSearchDrug.BackColor = System.Drawing.Color.White;
		    this.xpSearchDrug.BorderColor = System.Drawing.Color.White;
		    this.xpSearchDrug.BorderStyle = System.Windows.Forms.BorderStyle.None;
		    this.xpSearchDrug.Controls.Add(this.pnCybeLixLegend);
		    this.xpSearchDrug.Controls.Add(this.label38);
		    this.xpSearchDrug.Controls.Add(this.listPreferredBrands);
		    this.xpSearchDrug.Controls.Add(this.bSearchDrugNext);
		    this.xpSearchDrug.Controls.Add(this.label1);
		    this.xpSearchDrug.Controls.Add(this.pKey);
		    this.xpSearchDrug.Controls.Add(this.lvDrugs);
		    this.xpSearchDrug.Controls.Add(this.bImportFromFred);
		    this.xpSearchDrug.Controls.Add(this.bImportFromLots);
		    this.xpSearchDrug.LayoutName = "Card1";
		    this.xpSearchDrug.Location = new System.Drawing.Point(0, 0);
		    this.xpSearchDrug.Name = "xpSearchDrug";
		    this.xpSearchDrug.NextPage = null;
		    this.xpSearchDrug.PreviousPage = null;
		    this.xpSearchDrug.Size = new System.Drawing.Size(973, 487);
		    this.xpSearchDrug.TabIndex = 0;
		    this.xpSearchDrug.Title = "Search Drug";
		    // 
		    // pnCybeLixLegend
		    // 
		    this.pnCybeLixLegend.Controls.Add(this.label41);
		    this.pnCybeLixLegend.Controls.Add(this.panel1);
		    this.pnCybeLixLegend.Controls.Add(this.label4);
		    this.pnCybeLixLegend.Controls.Add(this.panel2);
		    this.pnCybeLixLegend.Location = new System.Drawing.Point(428, 3);
		    this.pnCybeLixLegend.Name = "pnCybeLixLegend";
		    this.pnCybeLixLegend.Size = new System.Drawing.Size(231, 60);
		    this.pnCybeLixLegend.TabIndex = 156;
		    // 
		    // label41
		    // 
		    this.label41.AutoSize = true;
		    this.label41.Location = new System.Drawing.Point(40, 27);
		    this.label41.Name = "label41";
		    this.label41.Size = new System.Drawing.Size(123, 15);
		    this.label41.TabIndex = 2;
		    this.label41.Text = "Pharmacist to insert";
		    // 
		    // panel1
		    // 
		    this.panel1.BackColor = System.Drawing.Color.LightBlue;
		    this.panel1.Location = new System.Drawing.Point(3, 27);
		    this.panel1.Name = "panel1";
		    this.panel1.Size = new System.Drawing.Size(31, 18);
		    this.panel1.TabIndex = 1;
		    // 
		    // label4
		    // 
		    this.label4.AutoSize = true;
		    this.label4.Location = new System.Drawing.Point(40, 6);
		    this.label4.Name = "label4";
		    this.label4.Size = new System.Drawing.Size(131, 15);
		    this.label4.TabIndex = 1;
		    this.label4.Text = "Authorised medicines";
		    // 
		    // panel2
		    // 
		    this.panel2.BackColor = System.Drawing.Color.LightGreen;
		    this.panel2.Location = new System.Drawing.Point(3, 3);
		    this.panel2.Name = "panel2";
		    this.panel2.Size = new System.Drawing.Size(31, 18);
		    this.panel2.TabIndex = 0;
		    // 
		    // label38
		    // 
		    this.label38.AutoSize = true;
		    this.label38.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.label38.Location = new System.Drawing.Point(15, 336);
		    this.label38.Name = "label38";
		    this.label38.Size = new System.Drawing.Size(132, 18);
		    this.label38.TabIndex = 155;
		    this.label38.Text = "Preferred Brands";
		    // 
		    // listPreferredBrands
		    // 
		    this.listPreferredBrands.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.pDrugCode,
            this.pDrugName,
            this.pbPackSize});
		    this.listPreferredBrands.FullRowSelect = true;
		    this.listPreferredBrands.Location = new System.Drawing.Point(15, 357);
		    this.listPreferredBrands.Name = "listPreferredBrands";
		    this.listPreferredBrands.Size = new System.Drawing.Size(672, 118);
		    this.listPreferredBrands.TabIndex = 0;
		    this.listPreferredBrands.UseCompatibleStateImageBehavior = false;
		    this.listPreferredBrands.View = System.Windows.Forms.View.Details;
		    this.listPreferredBrands.SelectedIndexChanged += new System.EventHandler(this.listPreferredBrands_SelectedIndexChanged);
		    // 
		    // pDrugCode
		    // 
		    this.pDrugCode.Text = "Drug Code";
		    this.pDrugCode.Width = 80;
		    // 
		    // pDrugName
		    // 
		    this.pDrugName.Text = "Drug Name";
		    this.pDrugName.Width = 450;
		    // 
		    // pbPackSize
		    // 
		    this.pbPackSize.Text = "Pack Size";
		    this.pbPackSize.Width = 80;
		    // 
		    // bSearchDrugNext
		    // 
		    this.bSearchDrugNext.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
		    this.bSearchDrugNext.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
		    this.bSearchDrugNext.BeforeTouchSize = new System.Drawing.Size(80, 31);
		    this.bSearchDrugNext.ForeColor = System.Drawing.Color.White;
		    this.bSearchDrugNext.IsBackStageButton = false;
		    this.bSearchDrugNext.Location = new System.Drawing.Point(871, 430);
		    this.bSearchDrugNext.Name = "bSearchDrugNext";
		    this.bSearchDrugNext.Size = new System.Drawing.Size(80, 31);
		    this.bSearchDrugNext.TabIndex = 154;
		    this.bSearchDrugNext.Text = "Med >";
		    this.bSearchDrugNext.UseVisualStyle = true;
		    this.bSearchDrugNext.Click += new System.EventHandler(this.bSearchDrugNext_Click);
		    // 
		    // xpPrescription
		    // 
		    this.xpPrescription.BackColor = System.Drawing.Color.White;
		    this.xpPrescription.BorderColor = System.Drawing.Color.White;
		    this.xpPrescription.BorderStyle = System.Windows.Forms.BorderStyle.None;
		    this.xpPrescription.Controls.Add(this.pSchedule48);
		    this.xpPrescription.Controls.Add(this.lbCeasedMedication);
		    this.xpPrescription.Controls.Add(this.bCease);
		    this.xpPrescription.Controls.Add(this.bPrescriptionPrev);
		    this.xpPrescription.Controls.Add(this.bPrescriptionNext);
		    this.xpPrescription.Controls.Add(this.tableLayoutPanel1);
		    this.xpPrescription.Controls.Add(this.pPhoto);
		    this.xpPrescription.Controls.Add(this.pWarning);
		    this.xpPrescription.LayoutName = "Card2";
		    this.xpPrescription.Location = new System.Drawing.Point(0, 0);
		    this.xpPrescription.Name = "xpPrescription";
		    this.xpPrescription.NextPage = null;
		    this.xpPrescription.PreviousPage = null;
		    this.xpPrescription.Size = new System.Drawing.Size(973, 487);
		    this.xpPrescription.TabIndex = 1;
		    this.xpPrescription.Title = "Prescription Details";
		    // 
		    // pSchedule48
		    // 
		    this.pSchedule48.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.pSchedule48.ForeColor = System.Drawing.Color.PaleVioletRed;
		    this.pSchedule48.Location = new System.Drawing.Point(822, 3);
		    this.pSchedule48.Name = "pSchedule48";
		    this.pSchedule48.Size = new System.Drawing.Size(147, 45);
		    this.pSchedule48.TabIndex = 180;
		    this.pSchedule48.Text = "Schedule 8";
		    // 
		    // lbCeasedMedication
		    // 
		    this.lbCeasedMedication.AutoSize = true;
		    this.lbCeasedMedication.Font = new System.Drawing.Font("Arial", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.lbCeasedMedication.ForeColor = System.Drawing.Color.Pink;
		    this.lbCeasedMedication.Location = new System.Drawing.Point(296, 377);
		    this.lbCeasedMedication.Name = "lbCeasedMedication";
		    this.lbCeasedMedication.Size = new System.Drawing.Size(355, 37);
		    this.lbCeasedMedication.TabIndex = 179;
		    this.lbCeasedMedication.Text = "CEASED MEDICATION";
		    this.lbCeasedMedication.Visible = false;
		    // 
		    // bCease
		    // 
		    this.bCease.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
		    this.bCease.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
		    this.bCease.BeforeTouchSize = new System.Drawing.Size(80, 31);
		    this.bCease.ForeColor = System.Drawing.Color.White;
		    this.bCease.IsBackStageButton = false;
		    this.bCease.Location = new System.Drawing.Point(766, 430);
		    this.bCease.MetroColor = System.Drawing.Color.OrangeRed;
		    this.bCease.Name = "bCease";
		    this.bCease.Size = new System.Drawing.Size(80, 31);
		    this.bCease.TabIndex = 178;
		    this.bCease.Text = "Cease";
		    this.bCease.UseVisualStyle = true;
		    this.bCease.Click += new System.EventHandler(this.bCease_Click);
		    // 
		    // bPrescriptionPrev
		    // 
		    this.bPrescriptionPrev.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
		    this.bPrescriptionPrev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
		    this.bPrescriptionPrev.BeforeTouchSize = new System.Drawing.Size(80, 31);
		    this.bPrescriptionPrev.ForeColor = System.Drawing.Color.White;
		    this.bPrescriptionPrev.IsBackStageButton = false;
		    this.bPrescriptionPrev.Location = new System.Drawing.Point(5, 430);
		    this.bPrescriptionPrev.Name = "bPrescriptionPrev";
		    this.bPrescriptionPrev.Size = new System.Drawing.Size(80, 31);
		    this.bPrescriptionPrev.TabIndex = 177;
		    this.bPrescriptionPrev.Text = "< Search";
		    this.bPrescriptionPrev.UseVisualStyle = true;
		    this.bPrescriptionPrev.Click += new System.EventHandler(this.bPrescriptionPrev_Click);
		    // 
		    // bPrescriptionNext
		    // 
		    this.bPrescriptionNext.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
		    this.bPrescriptionNext.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
		    this.bPrescriptionNext.BeforeTouchSize = new System.Drawing.Size(80, 31);
		    this.bPrescriptionNext.ForeColor = System.Drawing.Color.White;
		    this.bPrescriptionNext.IsBackStageButton = false;
		    this.bPrescriptionNext.Location = new System.Drawing.Point(866, 430);
		    this.bPrescriptionNext.Name = "bPrescriptionNext";
		    this.bPrescriptionNext.Size = new System.Drawing.Size(80, 31);
		    this.bPrescriptionNext.TabIndex = 155;
		    this.bPrescriptionNext.Text = "Doses >";
		    this.bPrescriptionNext.UseVisualStyle = true;
		    this.bPrescriptionNext.Click += new System.EventHandler(this.bPrescriptionNext_Click);
		    // 
		    // tableLayoutPanel1
		    // 
		    this.tableLayoutPanel1.ColumnCount = 4;
		    this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
		    this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
		    this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
		    this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
		    this.tableLayoutPanel1.Controls.Add(this.pCeased, 3, 11);
		    this.tableLayoutPanel1.Controls.Add(this.label18, 0, 7);
		    this.tableLayoutPanel1.Controls.Add(this.label6, 0, 0);
		    this.tableLayoutPanel1.Controls.Add(this.pPacking, 1, 0);
		    this.tableLayoutPanel1.Controls.Add(this.label16, 2, 0);
		    this.tableLayoutPanel1.Controls.Add(this.pRoute, 3, 0);
		    this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
		    this.tableLayoutPanel1.Controls.Add(this.pDrug, 1, 1);
		    this.tableLayoutPanel1.Controls.Add(this.pCode, 3, 1);
		    this.tableLayoutPanel1.Controls.Add(this.pSameAs, 1, 8);
		    this.tableLayoutPanel1.Controls.Add(this.pBatch, 1, 11);
		    this.tableLayoutPanel1.Controls.Add(this.label10, 0, 2);
		    this.tableLayoutPanel1.Controls.Add(this.label14, 0, 11);
		    this.tableLayoutPanel1.Controls.Add(this.pQtyDisp, 3, 10);
		    this.tableLayoutPanel1.Controls.Add(this.label34, 0, 8);
		    this.tableLayoutPanel1.Controls.Add(this.pScript, 1, 10);
		    this.tableLayoutPanel1.Controls.Add(this.label13, 2, 10);
		    this.tableLayoutPanel1.Controls.Add(this.pDirection, 1, 2);
		    this.tableLayoutPanel1.Controls.Add(this.label15, 0, 10);
		    this.tableLayoutPanel1.Controls.Add(this.label8, 0, 3);
		    this.tableLayoutPanel1.Controls.Add(this.pAltBrands, 1, 7);
		    this.tableLayoutPanel1.Controls.Add(this.pDrugType, 3, 4);
		    this.tableLayoutPanel1.Controls.Add(this.pDateExpiry, 3, 9);
		    this.tableLayoutPanel1.Controls.Add(this.label11, 2, 9);
		    this.tableLayoutPanel1.Controls.Add(this.pColour, 1, 3);
		    this.tableLayoutPanel1.Controls.Add(this.pDateDisp, 1, 9);
		    this.tableLayoutPanel1.Controls.Add(this.pDoctor, 1, 6);
		    this.tableLayoutPanel1.Controls.Add(this.label3, 0, 9);
		    this.tableLayoutPanel1.Controls.Add(this.label19, 2, 4);
		    this.tableLayoutPanel1.Controls.Add(this.label17, 0, 6);
		    this.tableLayoutPanel1.Controls.Add(this.label5, 2, 3);
		    this.tableLayoutPanel1.Controls.Add(this.pMarking, 3, 3);
		    this.tableLayoutPanel1.Controls.Add(this.label7, 0, 4);
		    this.tableLayoutPanel1.Controls.Add(this.pShape, 1, 4);
		    this.tableLayoutPanel1.Controls.Add(this.label12, 0, 5);
		    this.tableLayoutPanel1.Controls.Add(this.pGeneric, 1, 5);
		    this.tableLayoutPanel1.Controls.Add(this.pNoSubstitution, 2, 11);
		    this.tableLayoutPanel1.Location = new System.Drawing.Point(154, 3);
		    this.tableLayoutPanel1.Name = "tableLayoutPanel1";
		    this.tableLayoutPanel1.RowCount = 12;
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.333334F));
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.333335F));
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.333335F));
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.333335F));
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.333335F));
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.333335F));
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.333335F));
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.333335F));
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.333335F));
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.333335F));
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.333335F));
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8.333334F));
		    this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		    this.tableLayoutPanel1.Size = new System.Drawing.Size(665, 368);
		    this.tableLayoutPanel1.TabIndex = 0;
		    // 
		    // pCeased
		    // 
		    this.pCeased.AutoSize = true;
		    this.pCeased.Location = new System.Drawing.Point(485, 333);
		    this.pCeased.Name = "pCeased";
		    this.pCeased.Size = new System.Drawing.Size(134, 19);
		    this.pCeased.TabIndex = 179;
		    this.pCeased.Text = "Ceased Medication";
		    this.pCeased.UseVisualStyleBackColor = true;
		    this.pCeased.CheckedChanged += new System.EventHandler(this.pCeased_CheckedChanged);
		    // 
		    // label18
		    // 
		    this.label18.AutoSize = true;
		    this.label18.BackColor = System.Drawing.Color.Transparent;
		    this.label18.Location = new System.Drawing.Point(3, 210);
		    this.label18.Name = "label18";
		    this.label18.Size = new System.Drawing.Size(103, 15);
		    this.label18.TabIndex = 152;
		    this.label18.Text = "Alternate Brands";
		    // 
		    // pNoSubstitution
		    // 
		    this.pNoSubstitution.AutoSize = true;
		    this.pNoSubstitution.Location = new System.Drawing.Point(304, 333);
		    this.pNoSubstitution.Name = "pNoSubstitution";
		    this.pNoSubstitution.Size = new System.Drawing.Size(112, 19);
		    this.pNoSubstitution.TabIndex = 180;
		    this.pNoSubstitution.Text = "No Substitution";
		    this.pNoSubstitution.UseVisualStyleBackColor = true;
		    // 
		    // xpDoses
		    // 
		    this.xpDoses.BackColor = System.Drawing.Color.White;
		    this.xpDoses.BorderColor = System.Drawing.Color.White;
		    this.xpDoses.BorderStyle = System.Windows.Forms.BorderStyle.None;
		    this.xpDoses.Controls.Add(this.cbTime8);
		    this.xpDoses.Controls.Add(this.cbTime7);
		    this.xpDoses.Controls.Add(this.cbTime6);
		    this.xpDoses.Controls.Add(this.cbTime5);
		    this.xpDoses.Controls.Add(this.cbTime4);
		    this.xpDoses.Controls.Add(this.cbTime3);
		    this.xpDoses.Controls.Add(this.cbTime2);
		    this.xpDoses.Controls.Add(this.cbTime1);
		    this.xpDoses.Controls.Add(this.tpPackedSeparately);
		    this.xpDoses.Controls.Add(this.label36);
		    this.xpDoses.Controls.Add(this.bDosesPrev);
		    this.xpDoses.Controls.Add(this.bDosesNext);
		    this.xpDoses.Controls.Add(this.tpBlisterfoilPanel);
		    this.xpDoses.Controls.Add(this.tpSmartfoilPanel);
		    this.xpDoses.LayoutName = "Card3";
		    this.xpDoses.Location = new System.Drawing.Point(0, 0);
		    this.xpDoses.Name = "xpDoses";
		    this.xpDoses.NextPage = null;
		    this.xpDoses.PreviousPage = null;
		    this.xpDoses.Size = new System.Drawing.Size(973, 487);
		    this.xpDoses.TabIndex = 2;
		    this.xpDoses.Title = "Doses for Blister";
		    // 
		    // cbTime8
		    // 
		    this.cbTime8.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.cbTime8.FormattingEnabled = true;
		    this.cbTime8.Location = new System.Drawing.Point(896, 271);
		    this.cbTime8.Name = "cbTime8";
		    this.cbTime8.Size = new System.Drawing.Size(60, 23);
		    this.cbTime8.TabIndex = 187;
		    // 
		    // cbTime7
		    // 
		    this.cbTime7.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.cbTime7.FormattingEnabled = true;
		    this.cbTime7.Location = new System.Drawing.Point(896, 241);
		    this.cbTime7.Name = "cbTime7";
		    this.cbTime7.Size = new System.Drawing.Size(60, 23);
		    this.cbTime7.TabIndex = 186;
		    // 
		    // cbTime6
		    // 
		    this.cbTime6.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.cbTime6.FormattingEnabled = true;
		    this.cbTime6.Location = new System.Drawing.Point(896, 212);
		    this.cbTime6.Name = "cbTime6";
		    this.cbTime6.Size = new System.Drawing.Size(60, 23);
		    this.cbTime6.TabIndex = 185;
		    // 
		    // cbTime5
		    // 
		    this.cbTime5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.cbTime5.FormattingEnabled = true;
		    this.cbTime5.Location = new System.Drawing.Point(896, 183);
		    this.cbTime5.Name = "cbTime5";
		    this.cbTime5.Size = new System.Drawing.Size(60, 23);
		    this.cbTime5.TabIndex = 184;
		    // 
		    // cbTime4
		    // 
		    this.cbTime4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.cbTime4.FormattingEnabled = true;
		    this.cbTime4.Location = new System.Drawing.Point(896, 154);
		    this.cbTime4.Name = "cbTime4";
		    this.cbTime4.Size = new System.Drawing.Size(60, 23);
		    this.cbTime4.TabIndex = 183;
		    // 
		    // cbTime3
		    // 
		    this.cbTime3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.cbTime3.FormattingEnabled = true;
		    this.cbTime3.Location = new System.Drawing.Point(896, 125);
		    this.cbTime3.Name = "cbTime3";
		    this.cbTime3.Size = new System.Drawing.Size(60, 23);
		    this.cbTime3.TabIndex = 182;
		    // 
		    // cbTime2
		    // 
		    this.cbTime2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.cbTime2.FormattingEnabled = true;
		    this.cbTime2.Location = new System.Drawing.Point(896, 96);
		    this.cbTime2.Name = "cbTime2";
		    this.cbTime2.Size = new System.Drawing.Size(60, 23);
		    this.cbTime2.TabIndex = 181;
		    // 
		    // cbTime1
		    // 
		    this.cbTime1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
		    this.cbTime1.FormattingEnabled = true;
		    this.cbTime1.Location = new System.Drawing.Point(896, 67);
		    this.cbTime1.Name = "cbTime1";
		    this.cbTime1.Size = new System.Drawing.Size(60, 23);
		    this.cbTime1.TabIndex = 180;
		    // 
		    // tpPackedSeparately
		    // 
		    this.tpPackedSeparately.BackColor = System.Drawing.Color.LightGray;
		    this.tpPackedSeparately.ColumnCount = 4;
		    this.tpPackedSeparately.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
		    this.tpPackedSeparately.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
		    this.tpPackedSeparately.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
		    this.tpPackedSeparately.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
		    this.tpPackedSeparately.Controls.Add(this.label35, 0, 1);
		    this.tpPackedSeparately.Controls.Add(this.pNone, 0, 0);
		    this.tpPackedSeparately.Controls.Add(this.ptslot5, 0, 9);
		    this.tpPackedSeparately.Controls.Add(this.pInsulin, 0, 3);
		    this.tpPackedSeparately.Controls.Add(this.ptslot6, 1, 9);
		    this.tpPackedSeparately.Controls.Add(this.ptslot7, 2, 9);
		    this.tpPackedSeparately.Controls.Add(this.ptslot8, 3, 9);
		    this.tpPackedSeparately.Controls.Add(this.label24, 0, 8);
		    this.tpPackedSeparately.Controls.Add(this.label25, 1, 8);
		    this.tpPackedSeparately.Controls.Add(this.label26, 2, 8);
		    this.tpPackedSeparately.Controls.Add(this.label27, 3, 8);
		    this.tpPackedSeparately.Controls.Add(this.pShortcourse, 0, 4);
		    this.tpPackedSeparately.Controls.Add(this.pShortcourseDose, 1, 4);
		    this.tpPackedSeparately.Controls.Add(this.label9, 2, 4);
		    this.tpPackedSeparately.Controls.Add(this.pSinemet, 0, 5);
		    this.tpPackedSeparately.Controls.Add(this.pWarfarin, 3, 3);
		    this.tpPackedSeparately.Controls.Add(this.pCytotoxic, 2, 3);
		    this.tpPackedSeparately.Controls.Add(this.pS8Drug, 1, 3);
		    this.tpPackedSeparately.Controls.Add(this.pSinemetDose, 1, 5);
		    this.tpPackedSeparately.Controls.Add(this.label31, 2, 5);
		    this.tpPackedSeparately.Controls.Add(this.ptslot1, 0, 7);
		    this.tpPackedSeparately.Controls.Add(this.ptslot2, 1, 7);
		    this.tpPackedSeparately.Controls.Add(this.ptslot3, 2, 7);
		    this.tpPackedSeparately.Controls.Add(this.label37, 0, 2);
		    this.tpPackedSeparately.Controls.Add(this.ptslot4, 3, 7);
		    this.tpPackedSeparately.Controls.Add(this.label23, 3, 6);
		    this.tpPackedSeparately.Controls.Add(this.label22, 2, 6);
		    this.tpPackedSeparately.Controls.Add(this.label21, 1, 6);
		    this.tpPackedSeparately.Controls.Add(this.label20, 0, 6);
		    this.tpPackedSeparately.Location = new System.Drawing.Point(168, 152);
		    this.tpPackedSeparately.Name = "tpPackedSeparately";
		    this.tpPackedSeparately.RowCount = 10;
		    this.tpPackedSeparately.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.20332F));
		    this.tpPackedSeparately.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.053942F));
		    this.tpPackedSeparately.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
		    this.tpPackedSeparately.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 18.6722F));
		    this.tpPackedSeparately.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.44813F));
		    this.tpPackedSeparately.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.0332F));
		    this.tpPackedSeparately.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.883817F));
		    this.tpPackedSeparately.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.44813F));
		    this.tpPackedSeparately.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 9.090909F));
		    this.tpPackedSeparately.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		    this.tpPackedSeparately.Size = new System.Drawing.Size(460, 251);
		    this.tpPackedSeparately.TabIndex = 179;
		    // 
		    // label37
		    // 
		    this.label37.AutoSize = true;
		    this.tpPackedSeparately.SetColumnSpan(this.label37, 3);
		    this.label37.ForeColor = System.Drawing.Color.RoyalBlue;
		    this.label37.Location = new System.Drawing.Point(3, 41);
		    this.label37.Name = "label37";
		    this.label37.Padding = new System.Windows.Forms.Padding(17, 4, 0, 0);
		    this.label37.Size = new System.Drawing.Size(326, 21);
		    this.label37.TabIndex = 152;
		    this.label37.Text = "Insulin , S8 , Cytotoxic & Warfarin uses normal timeslot boxes";
		    this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		    // 
		    // label36
		    // 
		    this.label36.AutoSize = true;
		    this.label36.Font = new System.Drawing.Font("Arial", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.label36.Location = new System.Drawing.Point(391, 10);
		    this.label36.Name = "label36";
		    this.label36.Size = new System.Drawing.Size(212, 26);
		    this.label36.TabIndex = 175;
		    this.label36.Text = "Doses && Frequency";
		    // 
		    // bDosesPrev
		    // 
		    this.bDosesPrev.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
		    this.bDosesPrev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
		    this.bDosesPrev.BeforeTouchSize = new System.Drawing.Size(80, 31);
		    this.bDosesPrev.ForeColor = System.Drawing.Color.White;
		    this.bDosesPrev.IsBackStageButton = false;
		    this.bDosesPrev.Location = new System.Drawing.Point(5, 430);
		    this.bDosesPrev.Name = "bDosesPrev";
		    this.bDosesPrev.Size = new System.Drawing.Size(80, 31);
		    this.bDosesPrev.TabIndex = 0;
		    this.bDosesPrev.Text = "< Med";
		    this.bDosesPrev.UseVisualStyle = true;
		    this.bDosesPrev.Click += new System.EventHandler(this.bDosesPrev_Click);
		    // 
		    // bDosesNext
		    // 
		    this.bDosesNext.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
		    this.bDosesNext.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
		    this.bDosesNext.BeforeTouchSize = new System.Drawing.Size(88, 31);
		    this.bDosesNext.ForeColor = System.Drawing.Color.White;
		    this.bDosesNext.IsBackStageButton = false;
		    this.bDosesNext.Location = new System.Drawing.Point(868, 430);
		    this.bDosesNext.Name = "bDosesNext";
		    this.bDosesNext.Size = new System.Drawing.Size(88, 31);
		    this.bDosesNext.TabIndex = 1;
		    this.bDosesNext.Text = "Frequency >";
		    this.bDosesNext.UseVisualStyle = true;
		    this.bDosesNext.Click += new System.EventHandler(this.bDosesNext_Click);
		    // 
		    // tpBlisterfoilPanel
		    // 
		    this.tpBlisterfoilPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.tpBlisterfoilPanel.Controls.Add(this.tp4TimeslotsPanel);
		    this.tpBlisterfoilPanel.Location = new System.Drawing.Point(149, 409);
		    this.tpBlisterfoilPanel.Name = "tpBlisterfoilPanel";
		    this.tpBlisterfoilPanel.Size = new System.Drawing.Size(446, 70);
		    this.tpBlisterfoilPanel.TabIndex = 174;
		    // 
		    // tp4TimeslotsPanel
		    // 
		    this.tp4TimeslotsPanel.ColumnCount = 4;
		    this.tp4TimeslotsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
		    this.tp4TimeslotsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
		    this.tp4TimeslotsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
		    this.tp4TimeslotsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
		    this.tp4TimeslotsPanel.Controls.Add(this.pTime1, 0, 0);
		    this.tp4TimeslotsPanel.Controls.Add(this.pDose1, 0, 1);
		    this.tp4TimeslotsPanel.Controls.Add(this.pTime2, 1, 0);
		    this.tp4TimeslotsPanel.Controls.Add(this.pDose2, 1, 1);
		    this.tp4TimeslotsPanel.Controls.Add(this.pTime3, 2, 0);
		    this.tp4TimeslotsPanel.Controls.Add(this.pDose3, 2, 1);
		    this.tp4TimeslotsPanel.Controls.Add(this.pTime4, 3, 0);
		    this.tp4TimeslotsPanel.Controls.Add(this.pDose4, 3, 1);
		    this.tp4TimeslotsPanel.Location = new System.Drawing.Point(3, 0);
		    this.tp4TimeslotsPanel.Name = "tp4TimeslotsPanel";
		    this.tp4TimeslotsPanel.RowCount = 2;
		    this.tp4TimeslotsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
		    this.tp4TimeslotsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
		    this.tp4TimeslotsPanel.Size = new System.Drawing.Size(437, 63);
		    this.tp4TimeslotsPanel.TabIndex = 0;
		    // 
		    // tpSmartfoilPanel
		    // 
		    this.tpSmartfoilPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		    this.tpSmartfoilPanel.Controls.Add(this.tp8TimeslotsPanel);
		    this.tpSmartfoilPanel.Controls.Add(this.tpOwnBagPanel);
		    this.tpSmartfoilPanel.Location = new System.Drawing.Point(168, 39);
		    this.tpSmartfoilPanel.Name = "tpSmartfoilPanel";
		    this.tpSmartfoilPanel.Size = new System.Drawing.Size(634, 107);
		    this.tpSmartfoilPanel.TabIndex = 173;
		    // 
		    // tp8TimeslotsPanel
		    // 
		    this.tp8TimeslotsPanel.ColumnCount = 4;
		    this.tp8TimeslotsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
		    this.tp8TimeslotsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
		    this.tp8TimeslotsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
		    this.tp8TimeslotsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
		    this.tp8TimeslotsPanel.Controls.Add(this.smDose4, 3, 1);
		    this.tp8TimeslotsPanel.Controls.Add(this.smDose3, 2, 1);
		    this.tp8TimeslotsPanel.Controls.Add(this.smDose2, 1, 1);
		    this.tp8TimeslotsPanel.Controls.Add(this.smDose8, 3, 3);
		    this.tp8TimeslotsPanel.Controls.Add(this.cbHeading1, 0, 0);
		    this.tp8TimeslotsPanel.Controls.Add(this.cbHeading5, 0, 2);
		    this.tp8TimeslotsPanel.Controls.Add(this.cbHeading8, 3, 2);
		    this.tp8TimeslotsPanel.Controls.Add(this.smDose7, 2, 3);
		    this.tp8TimeslotsPanel.Controls.Add(this.cbHeading2, 1, 0);
		    this.tp8TimeslotsPanel.Controls.Add(this.cbHeading3, 2, 0);
		    this.tp8TimeslotsPanel.Controls.Add(this.smDose6, 1, 3);
		    this.tp8TimeslotsPanel.Controls.Add(this.cbHeading7, 2, 2);
		    this.tp8TimeslotsPanel.Controls.Add(this.cbHeading4, 3, 0);
		    this.tp8TimeslotsPanel.Controls.Add(this.smDose5, 0, 3);
		    this.tp8TimeslotsPanel.Controls.Add(this.cbHeading6, 1, 2);
		    this.tp8TimeslotsPanel.Controls.Add(this.smDose1, 0, 1);
		    this.tp8TimeslotsPanel.Dock = System.Windows.Forms.DockStyle.Left;
		    this.tp8TimeslotsPanel.Location = new System.Drawing.Point(0, 0);
		    this.tp8TimeslotsPanel.Name = "tp8TimeslotsPanel";
		    this.tp8TimeslotsPanel.RowCount = 4;
		    this.tp8TimeslotsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
		    this.tp8TimeslotsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
		    this.tp8TimeslotsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
		    this.tp8TimeslotsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
		    this.tp8TimeslotsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		    this.tp8TimeslotsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		    this.tp8TimeslotsPanel.Size = new System.Drawing.Size(401, 105);
		    this.tp8TimeslotsPanel.TabIndex = 171;
		    // 
		    // smDose4
		    // 
		    this.smDose4.Location = new System.Drawing.Point(303, 29);
		    this.smDose4.Name = "smDose4";
		    this.smDose4.Size = new System.Drawing.Size(51, 21);
		    this.smDose4.TabIndex = 8;
		    // 
		    // smDose3
		    // 
		    this.smDose3.Location = new System.Drawing.Point(203, 29);
		    this.smDose3.Name = "smDose3";
		    this.smDose3.Size = new System.Drawing.Size(51, 21);
		    this.smDose3.TabIndex = 6;
		    // 
		    // smDose2
		    // 
		    this.smDose2.Location = new System.Drawing.Point(103, 29);
		    this.smDose2.Name = "smDose2";
		    this.smDose2.Size = new System.Drawing.Size(51, 21);
		    this.smDose2.TabIndex = 4;
		    // 
		    // smDose1
		    // 
		    this.smDose1.Location = new System.Drawing.Point(3, 29);
		    this.smDose1.Name = "smDose1";
		    this.smDose1.Size = new System.Drawing.Size(51, 21);
		    this.smDose1.TabIndex = 2;
		    // 
		    // tpOwnBagPanel
		    // 
		    this.tpOwnBagPanel.ColumnCount = 2;
		    this.tpOwnBagPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
		    this.tpOwnBagPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
		    this.tpOwnBagPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		    this.tpOwnBagPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
		    this.tpOwnBagPanel.Controls.Add(this.pOwnBag, 0, 0);
		    this.tpOwnBagPanel.Controls.Add(this.pOwnBagTime1, 0, 1);
		    this.tpOwnBagPanel.Controls.Add(this.pOwnBagTime2, 1, 1);
		    this.tpOwnBagPanel.Controls.Add(this.pOwnBagDose1, 0, 2);
		    this.tpOwnBagPanel.Controls.Add(this.pOwnBagDose2, 1, 2);
		    this.tpOwnBagPanel.Location = new System.Drawing.Point(421, 0);
		    this.tpOwnBagPanel.Name = "tpOwnBagPanel";
		    this.tpOwnBagPanel.RowCount = 3;
		    this.tpOwnBagPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
		    this.tpOwnBagPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
		    this.tpOwnBagPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
		    this.tpOwnBagPanel.Size = new System.Drawing.Size(181, 100);
		    this.tpOwnBagPanel.TabIndex = 172;
		    // 
		    // xpAdditionalPack
		    // 
		    this.xpAdditionalPack.BackColor = System.Drawing.Color.White;
		    this.xpAdditionalPack.BorderColor = System.Drawing.Color.White;
		    this.xpAdditionalPack.BorderStyle = System.Windows.Forms.BorderStyle.None;
		    this.xpAdditionalPack.Controls.Add(this.pBulkSubInfo);
		    this.xpAdditionalPack.Controls.Add(this.bnSave2);
		    this.xpAdditionalPack.Controls.Add(this.bAdditionalPackPrev);
		    this.xpAdditionalPack.Controls.Add(this.pnFrequency);
		    this.xpAdditionalPack.LayoutName = "Card4";
		    this.xpAdditionalPack.Location = new System.Drawing.Point(0, 0);
		    this.xpAdditionalPack.Name = "xpAdditionalPack";
		    this.xpAdditionalPack.NextPage = null;
		    this.xpAdditionalPack.PreviousPage = null;
		    this.xpAdditionalPack.Size = new System.Drawing.Size(973, 487);
		    this.xpAdditionalPack.TabIndex = 3;
		    this.xpAdditionalPack.Title = "Additional Pack";
		    // 
		    // pBulkSubInfo
		    // 
		    this.pBulkSubInfo.Controls.Add(this.tableLayoutPanel2);
		    this.pBulkSubInfo.Location = new System.Drawing.Point(221, 254);
		    this.pBulkSubInfo.Name = "pBulkSubInfo";
		    this.pBulkSubInfo.Size = new System.Drawing.Size(487, 145);
		    this.pBulkSubInfo.TabIndex = 179;
		    this.pBulkSubInfo.TabStop = false;
		    this.pBulkSubInfo.Text = "Bulk Substitution Information";
		    // 
		    // tableLayoutPanel2
		    // 
		    this.tableLayoutPanel2.ColumnCount = 2;
		    this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 34.92723F));
		    this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 65.07277F));
		    this.tableLayoutPanel2.Controls.Add(this.pTemporarySubstitute, 0, 0);
		    this.tableLayoutPanel2.Controls.Add(this.label40, 0, 2);
		    this.tableLayoutPanel2.Controls.Add(this.label39, 0, 1);
		    this.tableLayoutPanel2.Controls.Add(this.pOriginalDrug, 1, 1);
		    this.tableLayoutPanel2.Controls.Add(this.pBulkSubStartDate, 1, 2);
		    this.tableLayoutPanel2.Location = new System.Drawing.Point(9, 20);
		    this.tableLayoutPanel2.Name = "tableLayoutPanel2";
		    this.tableLayoutPanel2.RowCount = 3;
		    this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
		    this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
		    this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
		    this.tableLayoutPanel2.Size = new System.Drawing.Size(472, 100);
		    this.tableLayoutPanel2.TabIndex = 3;
		    // 
		    // pTemporarySubstitute
		    // 
		    this.pTemporarySubstitute.Anchor = System.Windows.Forms.AnchorStyles.Left;
		    this.pTemporarySubstitute.AutoSize = true;
		    this.pTemporarySubstitute.Location = new System.Drawing.Point(3, 7);
		    this.pTemporarySubstitute.Name = "pTemporarySubstitute";
		    this.pTemporarySubstitute.Size = new System.Drawing.Size(158, 19);
		    this.pTemporarySubstitute.TabIndex = 0;
		    this.pTemporarySubstitute.Text = "Temporary Substitution";
		    this.pTemporarySubstitute.UseVisualStyleBackColor = true;
		    // 
		    // label40
		    // 
		    this.label40.Anchor = System.Windows.Forms.AnchorStyles.Left;
		    this.label40.AutoSize = true;
		    this.label40.Location = new System.Drawing.Point(3, 75);
		    this.label40.Name = "label40";
		    this.label40.Size = new System.Drawing.Size(67, 15);
		    this.label40.TabIndex = 2;
		    this.label40.Text = "Start Date:";
		    // 
		    // label39
		    // 
		    this.label39.Anchor = System.Windows.Forms.AnchorStyles.Left;
		    this.label39.AutoSize = true;
		    this.label39.Location = new System.Drawing.Point(3, 42);
		    this.label39.Name = "label39";
		    this.label39.Size = new System.Drawing.Size(84, 15);
		    this.label39.TabIndex = 1;
		    this.label39.Text = "Original Drug:";
		    // 
		    // pOriginalDrug
		    // 
		    this.pOriginalDrug.Location = new System.Drawing.Point(167, 36);
		    this.pOriginalDrug.Name = "pOriginalDrug";
		    this.pOriginalDrug.ReadOnly = true;
		    this.pOriginalDrug.Size = new System.Drawing.Size(302, 21);
		    this.pOriginalDrug.TabIndex = 3;
		    // 
		    // pBulkSubStartDate
		    // 
		    this.pBulkSubStartDate.Location = new System.Drawing.Point(167, 69);
		    this.pBulkSubStartDate.Name = "pBulkSubStartDate";
		    this.pBulkSubStartDate.ReadOnly = true;
		    this.pBulkSubStartDate.Size = new System.Drawing.Size(120, 21);
		    this.pBulkSubStartDate.TabIndex = 4;
		    // 
		    // bnSave2
		    // 
		    this.bnSave2.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
		    this.bnSave2.BackColor = System.Drawing.Color.YellowGreen;
		    this.bnSave2.BeforeTouchSize = new System.Drawing.Size(80, 31);
		    this.bnSave2.ForeColor = System.Drawing.Color.White;
		    this.bnSave2.IsBackStageButton = false;
		    this.bnSave2.Location = new System.Drawing.Point(865, 430);
		    this.bnSave2.MetroColor = System.Drawing.Color.ForestGreen;
		    this.bnSave2.Name = "bnSave2";
		    this.bnSave2.Size = new System.Drawing.Size(80, 31);
		    this.bnSave2.TabIndex = 178;
		    this.bnSave2.Text = "Save";
		    this.bnSave2.UseVisualStyle = true;
		    this.bnSave2.Click += new System.EventHandler(this.bnSave_Click);
		    // 
		    // bAdditionalPackPrev
		    // 
		    this.bAdditionalPackPrev.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
		    this.bAdditionalPackPrev.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
		    this.bAdditionalPackPrev.BeforeTouchSize = new System.Drawing.Size(80, 31);
		    this.bAdditionalPackPrev.ForeColor = System.Drawing.Color.White;
		    this.bAdditionalPackPrev.IsBackStageButton = false;
		    this.bAdditionalPackPrev.Location = new System.Drawing.Point(5, 430);
		    this.bAdditionalPackPrev.Name = "bAdditionalPackPrev";
		    this.bAdditionalPackPrev.Size = new System.Drawing.Size(80, 31);
		    this.bAdditionalPackPrev.TabIndex = 177;
		    this.bAdditionalPackPrev.Text = "< Doses";
		    this.bAdditionalPackPrev.UseVisualStyle = true;
		    this.bAdditionalPackPrev.Click += new System.EventHandler(this.bAdditionalPackPrev_Click);
		    // 
		    // tableLayoutPanel5
		    // 
		    this.tableLayoutPanel5.BackColor = System.Drawing.Color.White;
		    this.tableLayoutPanel5.ColumnCount = 5;
		    this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
		    this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
		    this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
		    this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
		    this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
		    this.tableLayoutPanel5.Controls.Add(this.bnCancel, 4, 0);
		    this.tableLayoutPanel5.Controls.Add(this.bnSave, 2, 0);
		    this.tableLayoutPanel5.Controls.Add(this.bnSaveAdd, 3, 0);
		    this.tableLayoutPanel5.Controls.Add(this.bnDelete, 1, 0);
		    this.tableLayoutPanel5.Controls.Add(this.lbInfo, 0, 0);
		    this.tableLayoutPanel5.Dock = System.Windows.Forms.DockStyle.Top;
		    this.tableLayoutPanel5.Location = new System.Drawing.Point(0, 0);
		    this.tableLayoutPanel5.Name = "tableLayoutPanel5";
		    this.tableLayoutPanel5.RowCount = 1;
		    this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
		    this.tableLayoutPanel5.Size = new System.Drawing.Size(973, 40);
		    this.tableLayoutPanel5.TabIndex = 173;
		    // 
		    // bnDelete
		    // 
		    this.bnDelete.Image = global::NorviDor.Properties.Resources.Delete24;
		    this.bnDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
		    this.bnDelete.Location = new System.Drawing.Point(636, 3);
		    this.bnDelete.Name = "bnDelete";
		    this.bnDelete.Size = new System.Drawing.Size(72, 33);
		    this.bnDelete.TabIndex = 98;
		    this.bnDelete.Text = "Delete";
		    this.bnDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		    this.bnDelete.UseVisualStyleBackColor = true;
		    this.bnDelete.Click += new System.EventHandler(this.bnDelete_Click);
		    // 
		    // fmAddDrug
		    // 
		    this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.BorderColor = System.Drawing.Color.DodgerBlue;
		    this.BorderThickness = 4;
		    this.CaptionBarColor = System.Drawing.Color.DodgerBlue;
		    this.CaptionButtonColor = System.Drawing.Color.White;
		    this.CaptionFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
		    this.CaptionForeColor = System.Drawing.Color.White;
		    this.ClientSize = new System.Drawing.Size(973, 549);
		    this.Controls.Add(this.xpMain);
		    this.Controls.Add(this.tableLayoutPanel5);
		    this.DropShadow = true;
		    this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
		    this.ForeColor = System.Drawing.Color.Black;
		    this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
		    this.MetroColor = System.Drawing.Color.DodgerBlue;
		    this.Name = "fmAddDrug";
		    this.ShowIcon = false;
		    this.ShowInTaskbar = false;
		    this.ShowMinimizeBox = false;
		    this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		    this.Text = "Prescriptions";
		    this.Activated += new System.EventHandler(this.fmAddDrug_Activated);
		    this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.fmAddDrug_FormClosed);
		    this.pnFrequency.ResumeLayout(false);
		    this.pnFrequency.PerformLayout();
		    this.pSchedule.ResumeLayout(false);
		    this.pSchedule.PerformLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.pPhoto)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.xpMain)).EndInit();
		    this.xpMain.ResumeLayout(false);
		    this.wizardContainer1.ResumeLayout(false);
		    ((System.ComponentModel.ISupportInitialize)(this.xpSearchDrug)).EndInit();
		    this.xpSearchDrug.ResumeLayout(false);
		    this.xpSearchDrug.PerformLayout();
		    this.pnCybeLixLegend.ResumeLayout(false);
		    this.pnCybeLixLegend.PerformLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.xpPrescription)).EndInit();
		    this.xpPrescription.ResumeLayout(false);
		    this.xpPrescription.PerformLayout();
		    this.tableLayoutPanel1.ResumeLayout(false);
		    this.tableLayoutPanel1.PerformLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.xpDoses)).EndInit();
		    this.xpDoses.ResumeLayout(false);
		    this.xpDoses.PerformLayout();
		    this.tpPackedSeparately.ResumeLayout(false);
		    this.tpPackedSeparately.PerformLayout();
		    this.tpBlisterfoilPanel.ResumeLayout(false);
		    this.tp4TimeslotsPanel.ResumeLayout(false);
		    this.tp4TimeslotsPanel.PerformLayout();
		    this.tpSmartfoilPanel.ResumeLayout(false);
		    this.tp8TimeslotsPanel.ResumeLayout(false);
		    this.tp8TimeslotsPanel.PerformLayout();
		    this.tpOwnBagPanel.ResumeLayout(false);
		    this.tpOwnBagPanel.PerformLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.xpAdditionalPack)).EndInit();
		    this.xpAdditionalPack.ResumeLayout(false);
		    this.pBulkSubInfo.ResumeLayout(false);
		    this.tableLayoutPanel2.ResumeLayout(false);
		    this.tableLayoutPanel2.PerformLayout();
		    this.tableLayoutPanel5.ResumeLayout(false);
		    this.tableLayoutPanel5.PerformLayout();
		    this.ResumeLayout(false);

	    }
    }
}
