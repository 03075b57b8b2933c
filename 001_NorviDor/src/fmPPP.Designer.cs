namespace NorviDor
{
    partial class fmPPP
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmPPP));
            Syncfusion.Windows.Forms.CaptionImage captionImage1 = new Syncfusion.Windows.Forms.CaptionImage();
            Syncfusion.Windows.Forms.CaptionImage captionImage2 = new Syncfusion.Windows.Forms.CaptionImage();
            this.fmPPP_Fill_Panel = new System.Windows.Forms.Panel();
            this.xpTaskBar1 = new Syncfusion.Windows.Forms.Tools.XPTaskBar();
            this.xp_pnFile = new Syncfusion.Windows.Forms.Tools.XPTaskBarBox();
            this.xp_pnReport = new Syncfusion.Windows.Forms.Tools.XPTaskBarBox();
            this.xp_pnExchange = new Syncfusion.Windows.Forms.Tools.XPTaskBarBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.xp_pnSettings = new Syncfusion.Windows.Forms.Tools.XPTaskBarBox();
            this.xpLoginUser = new Syncfusion.Windows.Forms.Tools.XPTaskBarBox();
            this.panelWorkspace = new System.Windows.Forms.Panel();
            this.uScriptTrackingValidator1 = new NorviDor.UserControls.uScriptTrackingValidator();
            this.uUploadSachetOrder1 = new NorviDor.UserControls.uUploadSachetOrder();
            this.logoCybeLixLogo = new System.Windows.Forms.PictureBox();
            this.logoVallaVan = new System.Windows.Forms.PictureBox();
            this.logoBelveNix = new System.Windows.Forms.PictureBox();
            this.logoBelbevex = new System.Windows.Forms.PictureBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.facilitiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.patientsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.drugToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.directionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.foilsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.frontHeaderLabelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.signingSheetsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dividerLabelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportingInformationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.patientMedicationProfileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataExchangeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importDataFromPersoPakPlusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.importDataFromFREDPakToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bulkImportDataFromLotsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backupRestoreToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mManual = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.registertoolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.releaseNotesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resourcesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userReferenceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.logMeIn123comToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registrationtimer = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.process1 = new System.Diagnostics.Process();
            this.timerUploasSachetOrders = new System.Windows.Forms.Timer(this.components);
            this.fileSystemWatcher1 = new System.IO.FileSystemWatcher();
            this.fmPPP_Fill_Panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xpTaskBar1)).BeginInit();
            this.xpTaskBar1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xp_pnFile)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xp_pnReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xp_pnExchange)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xp_pnSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpLoginUser)).BeginInit();
            this.panelWorkspace.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.logoCybeLixLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoVallaVan)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoBelveNix)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoBelbevex)).BeginInit();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).BeginInit();
            this.SuspendLayout();
            // 
            // fmPPP_Fill_Panel
            // 
            this.fmPPP_Fill_Panel.Controls.Add(this.xpTaskBar1);
            this.fmPPP_Fill_Panel.Controls.Add(this.panelWorkspace);
            this.fmPPP_Fill_Panel.Controls.Add(this.menuStrip1);
            this.fmPPP_Fill_Panel.Cursor = System.Windows.Forms.Cursors.Default;
            this.fmPPP_Fill_Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fmPPP_Fill_Panel.Location = new System.Drawing.Point(0, 0);
            this.fmPPP_Fill_Panel.Name = "fmPPP_Fill_Panel";
            this.fmPPP_Fill_Panel.Size = new System.Drawing.Size(1145, 818);
            this.fmPPP_Fill_Panel.TabIndex = 0;
            // 
            // xpTaskBar1
            // 
            this.xpTaskBar1.AutoScroll = true;
            this.xpTaskBar1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.xpTaskBar1.BeforeTouchSize = new System.Drawing.Size(236, 794);
            this.xpTaskBar1.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(78)))), ((int)(((byte)(55)))), ((int)(((byte)(143)))));
            this.xpTaskBar1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.xpTaskBar1.Controls.Add(this.xp_pnFile);
            this.xpTaskBar1.Controls.Add(this.xp_pnReport);
            this.xpTaskBar1.Controls.Add(this.xp_pnExchange);
            this.xpTaskBar1.Controls.Add(this.xp_pnSettings);
            this.xpTaskBar1.Controls.Add(this.xpLoginUser);
            this.xpTaskBar1.Dock = System.Windows.Forms.DockStyle.Left;
            this.xpTaskBar1.Location = new System.Drawing.Point(0, 24);
            this.xpTaskBar1.MetroColor = System.Drawing.Color.White;
            this.xpTaskBar1.MinimumSize = new System.Drawing.Size(0, 0);
            this.xpTaskBar1.Name = "xpTaskBar1";
            this.xpTaskBar1.Padding = new System.Windows.Forms.Padding(15);
            this.xpTaskBar1.Size = new System.Drawing.Size(236, 794);
            this.xpTaskBar1.Style = Syncfusion.Windows.Forms.Tools.XPTaskBarStyle.Office2016Colorful;
            this.xpTaskBar1.TabIndex = 6;
            this.xpTaskBar1.VerticalPadding = 15;
            // 
            // xp_pnFile
            // 
            this.xp_pnFile.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.xp_pnFile.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            this.xp_pnFile.HeaderForeColor = System.Drawing.Color.White;
            this.xp_pnFile.HeaderImageIndex = -1;
            this.xp_pnFile.HitTaskBoxArea = false;
            this.xp_pnFile.HotTrackColor = System.Drawing.Color.RoyalBlue;
            this.xp_pnFile.ItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.xp_pnFile.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPTaskBarItem[] {
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Facilities", System.Drawing.Color.Empty, -1, null, "", true, true, "lnFacility", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Patients", System.Drawing.Color.Empty, -1, null, "", true, true, "lnPatient", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Doctors", System.Drawing.Color.Empty, -1, null, "", true, true, "bDoctors", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Drugs", System.Drawing.Color.Empty, -1, null, "", true, true, "lndrug", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Directions", System.Drawing.Color.Empty, -1, null, "", true, true, "lnDirection", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("TorlarixCount", System.Drawing.Color.Empty, -1, null, "", true, true, "pTorlarixCount", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Bulk Substitution", System.Drawing.Color.Empty, -1, null, "", true, true, "pBulkSubstitution", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("TorlarixPoint", System.Drawing.Color.Empty, -1, null, "", true, true, "pMessaging", new System.Drawing.Font("Arial", 9F), 0)});
            this.xp_pnFile.Location = new System.Drawing.Point(15, 15);
            this.xp_pnFile.Name = "xp_pnFile";
            this.xp_pnFile.PADY = 2;
            this.xp_pnFile.Size = new System.Drawing.Size(187, 158);
            this.xp_pnFile.TabIndex = 0;
            this.xp_pnFile.Text = "File";
            this.xp_pnFile.ItemClick += new Syncfusion.Windows.Forms.Tools.XPTaskBarItemClickHandler(this.xp_pnFile_ItemClick);
            // 
            // xp_pnReport
            // 
            this.xp_pnReport.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            this.xp_pnReport.HeaderForeColor = System.Drawing.Color.White;
            this.xp_pnReport.HeaderImageIndex = -1;
            this.xp_pnReport.HitTaskBoxArea = false;
            this.xp_pnReport.HotTrackColor = System.Drawing.Color.RoyalBlue;
            this.xp_pnReport.ItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.xp_pnReport.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPTaskBarItem[] {
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Foils", System.Drawing.Color.Empty, -1, null, "", true, true, "lnFoils", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Front Header Labels", System.Drawing.Color.Empty, -1, null, "", true, true, "InFrontHeader", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Signing Sheets", System.Drawing.Color.Empty, -1, null, "", true, true, "InSigning", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Divider Labels", System.Drawing.Color.Empty, -1, null, "", true, true, "InDivider", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Reporting Info", System.Drawing.Color.Empty, -1, null, "", true, true, "lnReportInfo", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Patient Medication Profile", System.Drawing.Color.Empty, -1, null, "", true, true, "lnPMP", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Drug Usage Reports", System.Drawing.Color.Empty, -1, null, "", true, true, "bDrugUsageReport", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Script Request Report", System.Drawing.Color.Empty, -1, null, "", true, true, "pScriptRequestReport", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("DAA Volume Report", System.Drawing.Color.Empty, -1, null, "", true, true, "lbStockControl", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Patient Order Log Report", System.Drawing.Color.Empty, -1, null, "", true, true, "lbPatientReport", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Patients with Outdated Drugs", System.Drawing.Color.Empty, -1, null, "", true, true, "pOutdatePrescriptionreport", new System.Drawing.Font("Arial", 9F), 0)});
            this.xp_pnReport.Location = new System.Drawing.Point(15, 188);
            this.xp_pnReport.Name = "xp_pnReport";
            this.xp_pnReport.PADY = 2;
            this.xp_pnReport.Size = new System.Drawing.Size(187, 209);
            this.xp_pnReport.TabIndex = 1;
            this.xp_pnReport.Text = "Print Out";
            this.xp_pnReport.ItemClick += new Syncfusion.Windows.Forms.Tools.XPTaskBarItemClickHandler(this.xp_pnReport_ItemClick);
            // 
            // xp_pnExchange
            // 
            this.xp_pnExchange.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            this.xp_pnExchange.HeaderForeColor = System.Drawing.Color.White;
            this.xp_pnExchange.HeaderImageIndex = -1;
            this.xp_pnExchange.HitTaskBoxArea = false;
            this.xp_pnExchange.HotTrackColor = System.Drawing.Color.RoyalBlue;
            this.xp_pnExchange.ImageList = this.imageList1;
            this.xp_pnExchange.ItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.xp_pnExchange.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPTaskBarItem[] {
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Import data from FRED", System.Drawing.Color.Empty, -1, null, "", true, true, "pImportFred", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Import data from Lots", System.Drawing.Color.Empty, -1, null, "", true, true, "pImportFromLots", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Import data from Persopak", System.Drawing.Color.Empty, -1, null, "", true, true, "importdatafrompersopaklinkLabel", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Import data from Webster", System.Drawing.Color.Empty, -1, null, "", true, true, "websterLinkLabel", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Import drug from MIMS", System.Drawing.Color.Empty, -1, null, "", true, true, "importdrugfromMIMSlinklabel", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Send Sachet Orders", System.Drawing.Color.Empty, -1, null, "", true, true, "bSendSachetOrders", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Order History", System.Drawing.Color.Empty, -1, null, "", true, true, "pOrderHistory", new System.Drawing.Font("Arial", 9F), 0)});
            this.xp_pnExchange.Location = new System.Drawing.Point(15, 412);
            this.xp_pnExchange.Name = "xp_pnExchange";
            this.xp_pnExchange.PADY = 2;
            this.xp_pnExchange.Size = new System.Drawing.Size(187, 141);
            this.xp_pnExchange.TabIndex = 2;
            this.xp_pnExchange.Text = "Data Exchange";
            this.xp_pnExchange.ItemClick += new Syncfusion.Windows.Forms.Tools.XPTaskBarItemClickHandler(this.xp_pnExchange_ItemClick);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "FlagThread-Flagged,NotHot,NotSelected_10392_16x.png");
            // 
            // xp_pnSettings
            // 
            this.xp_pnSettings.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            this.xp_pnSettings.HeaderForeColor = System.Drawing.Color.White;
            this.xp_pnSettings.HeaderImageIndex = -1;
            this.xp_pnSettings.HitTaskBoxArea = false;
            this.xp_pnSettings.HotTrackColor = System.Drawing.Color.RoyalBlue;
            this.xp_pnSettings.ItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.xp_pnSettings.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPTaskBarItem[] {
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Users", System.Drawing.Color.Empty, -1, null, "", true, true, "xpUsers", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Roles", System.Drawing.Color.Empty, -1, null, "", true, true, "xpRoles", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Options", System.Drawing.Color.Empty, -1, null, "", true, true, "bOptions", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Backup & Restore", System.Drawing.Color.Empty, -1, null, "", true, true, "klBackupRestore", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Event Log", System.Drawing.Color.Empty, -1, null, "", true, true, "lnEventlog", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Updater", System.Drawing.Color.Empty, -1, null, "", true, true, "pUpdater", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Training / Quick Help Area", System.Drawing.Color.Empty, -1, null, "", true, true, "pTrainingQuickHelp", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("     ", System.Drawing.Color.Empty, -1, null, "", true, true, "XPTaskBarItem1", new System.Drawing.Font("Arial", 9F), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Logout", System.Drawing.Color.Empty, -1, null, "", true, true, "xpLogout", new System.Drawing.Font("Arial", 9F), 0)});
            this.xp_pnSettings.Location = new System.Drawing.Point(15, 568);
            this.xp_pnSettings.Name = "xp_pnSettings";
            this.xp_pnSettings.PADY = 2;
            this.xp_pnSettings.Size = new System.Drawing.Size(187, 175);
            this.xp_pnSettings.TabIndex = 3;
            this.xp_pnSettings.Text = "Admin";
            this.xp_pnSettings.ItemClick += new Syncfusion.Windows.Forms.Tools.XPTaskBarItemClickHandler(this.xp_pnSettings_ItemClick);
            // 
            // xpLoginUser
            // 
            this.xpLoginUser.HeaderBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(22)))), ((int)(((byte)(165)))), ((int)(((byte)(220)))));
            this.xpLoginUser.HeaderForeColor = System.Drawing.Color.White;
            this.xpLoginUser.HeaderImageIndex = -1;
            this.xpLoginUser.HitTaskBoxArea = false;
            this.xpLoginUser.HotTrackColor = System.Drawing.Color.Empty;
            this.xpLoginUser.ImageList = this.imageList1;
            this.xpLoginUser.ItemBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.xpLoginUser.Items.AddRange(new Syncfusion.Windows.Forms.Tools.XPTaskBarItem[] {
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("", System.Drawing.Color.Empty, -1, null, "", true, true, "xpPharmacy", new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Bold), 0),
            new Syncfusion.Windows.Forms.Tools.XPTaskBarItem("Alert", System.Drawing.Color.Red, 0, null, "", true, true, "pAlert", new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold), 0)});
            this.xpLoginUser.Location = new System.Drawing.Point(15, 758);
            this.xpLoginUser.Name = "xpLoginUser";
            this.xpLoginUser.PADY = 2;
            this.xpLoginUser.ShowCollapseButton = false;
            this.xpLoginUser.Size = new System.Drawing.Size(187, 41);
            this.xpLoginUser.TabIndex = 4;
            this.xpLoginUser.Text = "Login User";
            this.xpLoginUser.ItemClick += new Syncfusion.Windows.Forms.Tools.XPTaskBarItemClickHandler(this.xpLoginUser_ItemClick);
            // 
            // panelWorkspace
            // 
            this.panelWorkspace.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelWorkspace.BackColor = System.Drawing.Color.White;
            this.panelWorkspace.Controls.Add(this.uScriptTrackingValidator1);
            this.panelWorkspace.Controls.Add(this.uUploadSachetOrder1);
            this.panelWorkspace.Controls.Add(this.logoCybeLixLogo);
            this.panelWorkspace.Controls.Add(this.logoVallaVan);
            this.panelWorkspace.Controls.Add(this.logoBelveNix);
            this.panelWorkspace.Controls.Add(this.logoBelbevex);
            this.panelWorkspace.Location = new System.Drawing.Point(254, 24);
            this.panelWorkspace.Name = "panelWorkspace";
            this.panelWorkspace.Size = new System.Drawing.Size(879, 782);
            this.panelWorkspace.TabIndex = 5;
            // 
            // uScriptTrackingValidator1
            // 
            this.uScriptTrackingValidator1.BackColor = System.Drawing.Color.Coral;
            this.uScriptTrackingValidator1.Location = new System.Drawing.Point(61, 16);
            this.uScriptTrackingValidator1.Name = "uScriptTrackingValidator1";
            this.uScriptTrackingValidator1.Size = new System.Drawing.Size(154, 34);
            this.uScriptTrackingValidator1.TabIndex = 5;
            this.uScriptTrackingValidator1.Visible = false;
            // 
            // uUploadSachetOrder1
            // 
            this.uUploadSachetOrder1.BackColor = System.Drawing.Color.LightSkyBlue;
            this.uUploadSachetOrder1.Location = new System.Drawing.Point(20, 16);
            this.uUploadSachetOrder1.Name = "uUploadSachetOrder1";
            this.uUploadSachetOrder1.Size = new System.Drawing.Size(35, 37);
            this.uUploadSachetOrder1.TabIndex = 4;
            this.uUploadSachetOrder1.Visible = false;
            // 
            // logoCybeLixLogo
            // 
            this.logoCybeLixLogo.Image = ((System.Drawing.Image)(resources.GetObject("logoCybeLixLogo.Image")));
            this.logoCybeLixLogo.Location = new System.Drawing.Point(324, 524);
            this.logoCybeLixLogo.Name = "logoCybeLixLogo";
            this.logoCybeLixLogo.Size = new System.Drawing.Size(264, 149);
            this.logoCybeLixLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.logoCybeLixLogo.TabIndex = 3;
            this.logoCybeLixLogo.TabStop = false;
            // 
            // logoVallaVan
            // 
            this.logoVallaVan.Image = ((System.Drawing.Image)(resources.GetObject("logoVallaVan.Image")));
            this.logoVallaVan.Location = new System.Drawing.Point(324, 367);
            this.logoVallaVan.Name = "logoVallaVan";
            this.logoVallaVan.Size = new System.Drawing.Size(233, 142);
            this.logoVallaVan.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.logoVallaVan.TabIndex = 2;
            this.logoVallaVan.TabStop = false;
            // 
            // logoBelveNix
            // 
            this.logoBelveNix.Image = ((System.Drawing.Image)(resources.GetObject("logoBelveNix.Image")));
            this.logoBelveNix.Location = new System.Drawing.Point(37, 367);
            this.logoBelveNix.Name = "logoBelveNix";
            this.logoBelveNix.Size = new System.Drawing.Size(154, 142);
            this.logoBelveNix.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.logoBelveNix.TabIndex = 1;
            this.logoBelveNix.TabStop = false;
            // 
            // logoBelbevex
            // 
            this.logoBelbevex.Image = ((System.Drawing.Image)(resources.GetObject("logoBelbevex.Image")));
            this.logoBelbevex.Location = new System.Drawing.Point(107, 138);
            this.logoBelbevex.Name = "logoBelbevex";
            this.logoBelbevex.Size = new System.Drawing.Size(200, 120);
            this.logoBelbevex.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.logoBelbevex.TabIndex = 0;
            this.logoBelbevex.TabStop = false;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.reportsToolStripMenuItem,
            this.dataExchangeToolStripMenuItem,
            this.toolsToolStripMenuItem,
            this.helpToolStripMenuItem,
            this.releaseNotesToolStripMenuItem,
            this.resourcesToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(7, 2, 0, 2);
            this.menuStrip1.Size = new System.Drawing.Size(1145, 24);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.facilitiesToolStripMenuItem,
            this.patientsToolStripMenuItem,
            this.drugToolStripMenuItem,
            this.directionsToolStripMenuItem,
            this.toolStripMenuItem1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // facilitiesToolStripMenuItem
            // 
            this.facilitiesToolStripMenuItem.Name = "facilitiesToolStripMenuItem";
            this.facilitiesToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.facilitiesToolStripMenuItem.Tag = "Facility";
            this.facilitiesToolStripMenuItem.Text = "Facilities";
            this.facilitiesToolStripMenuItem.Click += new System.EventHandler(this.facilitiesToolStripMenuItem_Click);
            // 
            // patientsToolStripMenuItem
            // 
            this.patientsToolStripMenuItem.Name = "patientsToolStripMenuItem";
            this.patientsToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.patientsToolStripMenuItem.Tag = "Patient";
            this.patientsToolStripMenuItem.Text = "Patients";
            this.patientsToolStripMenuItem.Click += new System.EventHandler(this.patientsToolStripMenuItem_Click);
            // 
            // drugToolStripMenuItem
            // 
            this.drugToolStripMenuItem.Name = "drugToolStripMenuItem";
            this.drugToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.drugToolStripMenuItem.Tag = "Drug";
            this.drugToolStripMenuItem.Text = "Drugs";
            this.drugToolStripMenuItem.Click += new System.EventHandler(this.drugToolStripMenuItem_Click);
            // 
            // directionsToolStripMenuItem
            // 
            this.directionsToolStripMenuItem.Name = "directionsToolStripMenuItem";
            this.directionsToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.directionsToolStripMenuItem.Tag = "Direction";
            this.directionsToolStripMenuItem.Text = "Directions";
            this.directionsToolStripMenuItem.Click += new System.EventHandler(this.directionsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(124, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // reportsToolStripMenuItem
            // 
            this.reportsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.foilsToolStripMenuItem,
            this.frontHeaderLabelsToolStripMenuItem,
            this.signingSheetsToolStripMenuItem,
            this.dividerLabelsToolStripMenuItem,
            this.reportingInformationToolStripMenuItem,
            this.patientMedicationProfileToolStripMenuItem});
            this.reportsToolStripMenuItem.Name = "reportsToolStripMenuItem";
            this.reportsToolStripMenuItem.Size = new System.Drawing.Size(59, 20);
            this.reportsToolStripMenuItem.Text = "Reports";
            // 
            // foilsToolStripMenuItem
            // 
            this.foilsToolStripMenuItem.Name = "foilsToolStripMenuItem";
            this.foilsToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.foilsToolStripMenuItem.Text = "Foils";
            this.foilsToolStripMenuItem.Click += new System.EventHandler(this.foilsToolStripMenuItem_Click);
            // 
            // frontHeaderLabelsToolStripMenuItem
            // 
            this.frontHeaderLabelsToolStripMenuItem.Name = "frontHeaderLabelsToolStripMenuItem";
            this.frontHeaderLabelsToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.frontHeaderLabelsToolStripMenuItem.Text = "Front Header Labels";
            this.frontHeaderLabelsToolStripMenuItem.Click += new System.EventHandler(this.frontHeaderLabelsToolStripMenuItem_Click);
            // 
            // signingSheetsToolStripMenuItem
            // 
            this.signingSheetsToolStripMenuItem.Name = "signingSheetsToolStripMenuItem";
            this.signingSheetsToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.signingSheetsToolStripMenuItem.Text = "Signing Sheets";
            this.signingSheetsToolStripMenuItem.Click += new System.EventHandler(this.signingSheetsToolStripMenuItem_Click);
            // 
            // dividerLabelsToolStripMenuItem
            // 
            this.dividerLabelsToolStripMenuItem.Name = "dividerLabelsToolStripMenuItem";
            this.dividerLabelsToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.dividerLabelsToolStripMenuItem.Text = "Divider Labels";
            this.dividerLabelsToolStripMenuItem.Click += new System.EventHandler(this.dividerLabelsToolStripMenuItem_Click);
            // 
            // reportingInformationToolStripMenuItem
            // 
            this.reportingInformationToolStripMenuItem.Name = "reportingInformationToolStripMenuItem";
            this.reportingInformationToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.reportingInformationToolStripMenuItem.Text = "Reporting Information";
            this.reportingInformationToolStripMenuItem.Click += new System.EventHandler(this.reportingInformationToolStripMenuItem_Click);
            // 
            // patientMedicationProfileToolStripMenuItem
            // 
            this.patientMedicationProfileToolStripMenuItem.Name = "patientMedicationProfileToolStripMenuItem";
            this.patientMedicationProfileToolStripMenuItem.Size = new System.Drawing.Size(211, 22);
            this.patientMedicationProfileToolStripMenuItem.Text = "Patient Medication Profile";
            this.patientMedicationProfileToolStripMenuItem.Click += new System.EventHandler(this.patientMedicationProfileToolStripMenuItem_Click);
            // 
            // dataExchangeToolStripMenuItem
            // 
            this.dataExchangeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.importDataFromPersoPakPlusToolStripMenuItem,
            this.importDataFromFREDPakToolStripMenuItem,
            this.bulkImportDataFromLotsToolStripMenuItem});
            this.dataExchangeToolStripMenuItem.Name = "dataExchangeToolStripMenuItem";
            this.dataExchangeToolStripMenuItem.Size = new System.Drawing.Size(96, 20);
            this.dataExchangeToolStripMenuItem.Text = "Data Exchange";
            // 
            // importDataFromPersoPakPlusToolStripMenuItem
            // 
            this.importDataFromPersoPakPlusToolStripMenuItem.Name = "importDataFromPersoPakPlusToolStripMenuItem";
            this.importDataFromPersoPakPlusToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.importDataFromPersoPakPlusToolStripMenuItem.Text = "Import Data from PersoPakPlus";
            this.importDataFromPersoPakPlusToolStripMenuItem.Visible = false;
            this.importDataFromPersoPakPlusToolStripMenuItem.Click += new System.EventHandler(this.importDataFromPersoPakPlusToolStripMenuItem_Click);
            // 
            // importDataFromFREDPakToolStripMenuItem
            // 
            this.importDataFromFREDPakToolStripMenuItem.Name = "importDataFromFREDPakToolStripMenuItem";
            this.importDataFromFREDPakToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.importDataFromFREDPakToolStripMenuItem.Text = "Bulk Import Data from FREDPak";
            this.importDataFromFREDPakToolStripMenuItem.Click += new System.EventHandler(this.importDataFromFREDPakToolStripMenuItem_Click);
            // 
            // bulkImportDataFromLotsToolStripMenuItem
            // 
            this.bulkImportDataFromLotsToolStripMenuItem.Name = "bulkImportDataFromLotsToolStripMenuItem";
            this.bulkImportDataFromLotsToolStripMenuItem.Size = new System.Drawing.Size(241, 22);
            this.bulkImportDataFromLotsToolStripMenuItem.Text = "Bulk Import Data from Lots";
            this.bulkImportDataFromLotsToolStripMenuItem.Click += new System.EventHandler(this.bulkImportDataFromLotsToolStripMenuItem_Click);
            // 
            // toolsToolStripMenuItem
            // 
            this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsToolStripMenuItem,
            this.backupRestoreToolStripMenuItem});
            this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
            this.toolsToolStripMenuItem.Size = new System.Drawing.Size(48, 20);
            this.toolsToolStripMenuItem.Text = "Tools";
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.optionsToolStripMenuItem.Text = "Options";
            this.optionsToolStripMenuItem.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
            // 
            // backupRestoreToolStripMenuItem
            // 
            this.backupRestoreToolStripMenuItem.Name = "backupRestoreToolStripMenuItem";
            this.backupRestoreToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.backupRestoreToolStripMenuItem.Text = "Backup && Restore";
            this.backupRestoreToolStripMenuItem.Click += new System.EventHandler(this.backupRestoreToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mManual,
            this.aboutToolStripMenuItem,
            this.toolStripMenuItem2,
            this.registertoolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // mManual
            // 
            this.mManual.Name = "mManual";
            this.mManual.Size = new System.Drawing.Size(228, 22);
            this.mManual.Text = "User References && Guidelines";
            this.mManual.Click += new System.EventHandler(this.mManual_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(225, 6);
            // 
            // registertoolStripMenuItem
            // 
            this.registertoolStripMenuItem.Name = "registertoolStripMenuItem";
            this.registertoolStripMenuItem.Size = new System.Drawing.Size(228, 22);
            this.registertoolStripMenuItem.Text = "Register";
            this.registertoolStripMenuItem.Click += new System.EventHandler(this.registertoolStripMenuItem_Click);
            // 
            // releaseNotesToolStripMenuItem
            // 
            this.releaseNotesToolStripMenuItem.Name = "releaseNotesToolStripMenuItem";
            this.releaseNotesToolStripMenuItem.Size = new System.Drawing.Size(92, 20);
            this.releaseNotesToolStripMenuItem.Text = "Release Notes";
            this.releaseNotesToolStripMenuItem.Click += new System.EventHandler(this.helpTopicsToolStripMenuItem_Click);
            // 
            // resourcesToolStripMenuItem
            // 
            this.resourcesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.userReferenceToolStripMenuItem,
            this.logMeIn123comToolStripMenuItem});
            this.resourcesToolStripMenuItem.Name = "resourcesToolStripMenuItem";
            this.resourcesToolStripMenuItem.Size = new System.Drawing.Size(72, 20);
            this.resourcesToolStripMenuItem.Text = "Resources";
            this.resourcesToolStripMenuItem.Click += new System.EventHandler(this.resourcesToolStripMenuItem_Click);
            // 
            // userReferenceToolStripMenuItem
            // 
            this.userReferenceToolStripMenuItem.Name = "userReferenceToolStripMenuItem";
            this.userReferenceToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.userReferenceToolStripMenuItem.Text = "User References";
            this.userReferenceToolStripMenuItem.Click += new System.EventHandler(this.userReferenceToolStripMenuItem_Click);
            // 
            // logMeIn123comToolStripMenuItem
            // 
            this.logMeIn123comToolStripMenuItem.Name = "logMeIn123comToolStripMenuItem";
            this.logMeIn123comToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.logMeIn123comToolStripMenuItem.Text = "LogMeIn123.com";
            this.logMeIn123comToolStripMenuItem.Click += new System.EventHandler(this.logMeIn123comToolStripMenuItem_Click);
            // 
            // registrationtimer
            // 
            this.registrationtimer.Interval = 1000;
            this.registrationtimer.Tick += new System.EventHandler(this.registrationtimer_Tick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "Backup|*.bak|All files|*.*";
            // 
            // process1
            // 
            this.process1.StartInfo.Domain = "";
            this.process1.StartInfo.LoadUserProfile = false;
            this.process1.StartInfo.Password = null;
            this.process1.StartInfo.StandardErrorEncoding = null;
            this.process1.StartInfo.StandardOutputEncoding = null;
            this.process1.StartInfo.UserName = "";
            this.process1.SynchronizingObject = this;
            // 
            // timerUploasSachetOrders
            // 
            this.timerUploasSachetOrders.Enabled = true;
            this.timerUploasSachetOrders.Interval = 300000;
            this.timerUploasSachetOrders.Tick += new System.EventHandler(this.timerUploasSachetOrders_Tick);
            // 
            // fileSystemWatcher1
            // 
            this.fileSystemWatcher1.EnableRaisingEvents = true;
            this.fileSystemWatcher1.SynchronizingObject = this;
            // 
            // fmPPP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(231)))), ((int)(((byte)(242)))));
            this.BorderThickness = 4;
            this.CaptionBarColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(231)))), ((int)(((byte)(242)))));
            this.CaptionBarHeight = 55;
            this.CaptionButtonColor = System.Drawing.Color.Black;
            this.CaptionFont = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            this.CaptionForeColor = System.Drawing.Color.Black;
            captionImage1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(231)))), ((int)(((byte)(242)))));
            captionImage1.Image = global::NorviDor.Properties.Resources.mycybelix_small_transparent;
            captionImage1.Location = new System.Drawing.Point(20, 4);
            captionImage1.Name = "pCybeLixLogoTop";
            captionImage1.Size = new System.Drawing.Size(50, 50);
            captionImage2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(231)))), ((int)(((byte)(242)))));
            captionImage2.Image = global::NorviDor.Properties.Resources.belbevex_square;
            captionImage2.Location = new System.Drawing.Point(70, 8);
            captionImage2.Name = "pPPPLogoTop";
            captionImage2.Size = new System.Drawing.Size(40, 40);
            this.CaptionImages.Add(captionImage1);
            this.CaptionImages.Add(captionImage2);
            this.ClientSize = new System.Drawing.Size(1145, 818);
            this.Controls.Add(this.fmPPP_Fill_Panel);
            this.DropShadow = true;
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IconAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.MainMenuStrip = this.menuStrip1;
            this.MetroColor = System.Drawing.Color.FromArgb(((int)(((byte)(216)))), ((int)(((byte)(231)))), ((int)(((byte)(242)))));
            this.Name = "fmPPP";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "TeltaNia Plus";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fmPPP_FormClosing);
            this.Load += new System.EventHandler(this.fmPPP_Load);
            this.Resize += new System.EventHandler(this.fmPPP_Resize);
            this.fmPPP_Fill_Panel.ResumeLayout(false);
            this.fmPPP_Fill_Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xpTaskBar1)).EndInit();
            this.xpTaskBar1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xp_pnFile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xp_pnReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xp_pnExchange)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xp_pnSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xpLoginUser)).EndInit();
            this.panelWorkspace.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.logoCybeLixLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoVallaVan)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoBelveNix)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logoBelbevex)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel fmPPP_Fill_Panel;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem facilitiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem patientsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem drugToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem directionsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem foilsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem frontHeaderLabelsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem signingSheetsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dividerLabelsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportingInformationToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.PictureBox logoBelbevex;
        private System.Windows.Forms.ToolStripMenuItem registertoolStripMenuItem;
        private System.Windows.Forms.Timer registrationtimer;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem dataExchangeToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem backupRestoreToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importDataFromPersoPakPlusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem patientMedicationProfileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem releaseNotesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem mManual;
        private System.Windows.Forms.ToolStripMenuItem resourcesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem importDataFromFREDPakToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem bulkImportDataFromLotsToolStripMenuItem;
        private System.Windows.Forms.PictureBox logoBelveNix;
        private System.Windows.Forms.PictureBox logoVallaVan;
        private System.Windows.Forms.ToolStripMenuItem userReferenceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem logMeIn123comToolStripMenuItem;
        private System.Windows.Forms.PictureBox logoCybeLixLogo;
        private System.Diagnostics.Process process1;
        private Syncfusion.Windows.Forms.Tools.XPTaskBar xpTaskBar1;
        private Syncfusion.Windows.Forms.Tools.XPTaskBarBox xp_pnFile;
        private Syncfusion.Windows.Forms.Tools.XPTaskBarBox xp_pnReport;
        private Syncfusion.Windows.Forms.Tools.XPTaskBarBox xp_pnExchange;
        private Syncfusion.Windows.Forms.Tools.XPTaskBarBox xp_pnSettings;
        private Syncfusion.Windows.Forms.Tools.XPTaskBarBox xpLoginUser;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Timer timerUploasSachetOrders;
        private NorviDor.UserControls.uUploadSachetOrder uUploadSachetOrder1;
        internal System.Windows.Forms.Panel panelWorkspace;
        private System.IO.FileSystemWatcher fileSystemWatcher1;
        private NorviDor.UserControls.uScriptTrackingValidator uScriptTrackingValidator1;
    }
}
