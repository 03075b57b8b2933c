/*
 * Main window of the application: the constructor sets up per-user folders, the settings object,
 * any pending database restore, database start-up and upgrade checks, and the Load handler then
 * logs a user in, loads data and schedules the registration check. Every feature lives in a user
 * control that a Show method creates on first use, docks into panelWorkspace and brings to the
 * front, so later visits reuse the same instance. The left task-bar boxes and the menu strip both
 * route to those Show methods. Static fields such as userSettings, isForcedShutdown,
 * isPromptBackupDb and the printer-setting flags are shared with other forms and with the closing
 * logic. Logging out disposes most cached controls so they are rebuilt for the next user.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Castle.ActiveRecord;
using NHibernate;
using NLog;
using PermissionControl;
using NorviDor.Models;
using NorviDor.Objs;
using NorviDor.Properties;
using NorviDor.UserControls;
using NorviDor.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Tools;
using EventLog = NorviDor.Models.EventLog;
using PharmaciesConfig = Common.PharmaciesConfig;
using PharmacyConfig = Common.PharmacyConfig;

namespace NorviDor
{
    public partial class fmPPP : MetroForm
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// File name of the update log database. doCopyUpdateLog copies it from the program folder
        /// into dataPath, and doCheckUpgrade passes the same name to UpdateLog, so both places must
        /// use this one constant.
        /// </summary>
        private const string UPDATELOG_DB = "ppp_updatelog.sqlite";
        /// <summary>
        /// Cleared by DoSomeWork while start-up data is loading and set again when it ends.
        /// fmPPP_FormClosing only offers a database backup while this is true, so a close during
        /// loading skips that prompt.
        /// </summary>
        public static bool isPromptBackupDb = true;
        /// <summary>
        /// Set when start-up fails, the database is missing, login is refused or an upgrade is
        /// accepted. Once set, fmPPP_FormClosing skips the backup and activity-log prompts, and
        /// registrationtimer_Tick exits the application instead of checking registration.
        /// </summary>
        public static bool isForcedShutdown = false;
        /// <summary>
        /// Per-user data folder, built in the constructor as LocalApplicationData plus
        /// Application.CompanyName. doCopyUpdateLog, doCheckUpgrade and doCheckMIMSUpdate all read
        /// it, so it has to be assigned before any of them run.
        /// </summary>
        string dataPath = "";
        bool loginSuccessful = true;

        /// <summary>
        /// ReSetPrinterSettingMark sets all four flags together. Each print control's Show method
        /// calls RefreshPrinterSetting once when its own flag is set and then clears only that
        /// flag, so a printer change reaches each control the next time it is opened.
        /// </summary>
        private static bool isNewPrinterSetting_Foil = false;
        private static bool isNewPrinterSetting_FontLabel = false;
        private static bool isNewPrinterSetting_Divider = false;
        private static bool isNewPrintERSetting_Signing = false;

        /// <summary>
        /// Cached workspace controls. Each stays null until its Show or pop method first runs, and
        /// after that holds the one instance docked in panelWorkspace. ResetUserControl disposes
        /// and clears most of them at logout.
        /// </summary>
        private uListFacility uFacility = null;
        private uListPatient uPatient = null;
        private uListUser uUser = null;
        private uListRole uRole = null;
        private uListDrug uDrug = null;
        private uListDirection uDirection = null;
        private uListWarning uWarning = null;
        private uPrintFoil uPrintFoil = null;
        private uPrintFrontLabel uPrintFrontLabel = null;
        private uPrintDivider uPrintDivider = null;
        private UserControls.uPrintSigningSheet uprintSigningSheet = null;
        private UserControls.uOptions uoptions = null;
        private UserControls.uStockControl uStockControl = null;
        private UserControls.uDAAVolData uDAAVolDataReport = null;
        private UserControls.uReportInfo ureportInfo = null;
        private UserControls.uPrintPMP printpmp = null;
        private UserControls.uEditProfile editprofile = null;
        private UserControls.uDrugUsageReport drugUsageReport = null;
        private UserControls.uScriptRequestReport scriptRequestReport = null;
        private UserControls.uPatientReport patientReport = null;
        internal UserControls.uTorlarixCount torlarixCount = null;
        private UserControls.uListDoctor uDoctors = null;
        internal UserControls.uICareHealthInterface uConnectToICare = null;
        private UserControls.uSendSachetOrders ucSSachetOrder = null;
        private UserControls.uOrderHistory _uOrderHistory = null;
        private UserControls.uBulkMain _uBulkSubstitution = null;
        private UserControls.uImportICarePillBalance _uImportICarePillBalance = null;
        private UserControls.uMessaging _uMessaging = null;
        private UserControls.uOutdatedPrescriptionReport _uOutdatedPrescriptionReport = null;
        private UserControls.uScriptTracking _uScriptTracking = null;
        /// <summary>
        /// Progress popup shared by fmPPP_Load, DoSomeWork and UpdateUI. UpdateUI(true) closes
        /// whichever popup this field holds at that moment. Several loader methods declare a local
        /// variable with the same name that hides this field.
        /// </summary>
        private fmPopup fmSplash = null;

        /// <summary>
        /// Created once in the constructor after the database check succeeds, and exposed
        /// statically so other code can reuse the same add-drug form.
        /// </summary>
        public static fmAddDrug fmAddDrug;

        /// <summary>
        /// Created in the constructor from the program folder. It carries the variant flags, the
        /// current user and pharmacy, and option values that almost every method here reads.
        /// </summary>
        public static UserSettings userSettings;
        private readonly Queue<QueueItem<int>> _workerQueue = new Queue<QueueItem<int>>();
        private int _workerId = 2;

        /// <summary>
        /// Used with Invoke to run UpdateUI on the form's own thread. Invoke is synchronous, so the
        /// popup is closed before the next statement runs.
        /// </summary>
        public delegate void UpdateUIDelegate(bool IsDataLoaded);

        /// <summary>
        /// The order of steps matters. Folders exist before the update log is copied, userSettings
        /// exists before the variant flags are read, and a requested restore replaces the database
        /// file before Utils.InitDatabase opens it. Any exception shows a critical-error box and
        /// sets isForcedShutdown, and fmPPP_Load then closes the form.
        /// </summary>
        public fmPPP()
        {
            logger.Trace("Starting application...");
            try
            {
                InitializeComponent();
                // The validator control is created by InitializeComponent, so the subscription has
                // to come after it. The handler marks a data-exchange item when scripts are
                // validated.
                uScriptTrackingValidator1.ScriptsValidated += uScriptTrackingValidator1_ScriptsValidated;

                // For example this yields LocalApplicationData\CompanyName. Backslashes are used
                // as separators, and the folder is created if it does not exist.
                dataPath = string.Format("{0}\\{1}", Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Application.CompanyName);
                if (!Directory.Exists(dataPath))
                {
                    Directory.CreateDirectory(dataPath);
                }

                // doCheckUpgrade and doCheckMIMSUpdate call Directory.GetFiles on this folder, and
                // that call throws when the directory is missing, so the folder is created up
                // front.
                string download_path = string.Format("{0}\\download", dataPath);
                if (!Directory.Exists(download_path))
                {
                    Directory.CreateDirectory(download_path);
                }

                // The manual menu item is visible only when the PDF exists under the program's
                // help folder. Its click handler opens the address stored in Tag.
                string fname = string.Format("{0}\\help\\Teltania-plus-software-manual.pdf", Application.StartupPath);
                mManual.Visible = File.Exists(fname);
                mManual.Tag = "http://www.belbevex.example/userreferences130426";

                // Any PDFs left in the temp folder are deleted on each start. A failure, for
                // example a file that is still open, is swallowed so start-up goes on.
                string tempFolder = string.Format("{0}\\temp", dataPath);
                if (!Directory.Exists(tempFolder))
                {
                    Directory.CreateDirectory(tempFolder);
                }
                try
                {
                    string[] pdfs = Directory.GetFiles(tempFolder, "*.pdf");
                    foreach (string f in pdfs)
                    {
                        File.Delete(f);
                    }
                }
                catch
                {

                }
                // Must run before doCheckUpgrade, because UpdateLog reads the copy in dataPath
                // rather than the file in the program folder.
                doCopyUpdateLog();
                // init user settings
                userSettings = new UserSettings(Application.StartupPath);
                // Only the presence of each marker file in the program folder matters; its
                // contents are never read. ForCybeLix also changes the title here, which
                // RegisterChecking later replaces.
                if (File.Exists(string.Format("{0}\\ForBelveNixUse.txt", Application.StartupPath)))
                {
                    userSettings.ForBelveNix = true;
                }
                if (File.Exists(string.Format("{0}\\ForCybeLixUse.txt", Application.StartupPath)))
                {
                    userSettings.ForCybeLix = true;
                    Text = "myCybeLix";
                }
                // The caption images are named in InitializeComponent. In the other variant the
                // first image is moved to x = -50, off the caption's left edge, and the second
                // takes x = 20, roughly where the first was.
                if (userSettings.ForCybeLix)
                {
                    Icon = Properties.Resources.cybelix_allsizes;
                }
                else
                {
                    Icon = Properties.Resources.torlarix_allsizes;
                    CaptionImages.FindByName("pCybeLixLogoTop").Location = new Point(-50, 4);
                    CaptionImages.FindByName("pPPPLogoTop").Location = new Point(20, 8);
                }

                // Runs before InitDatabase so that a database file restored from backup is the one
                // that gets opened.
                checkRequestToRestoreDB();
                // When InitDatabase reports no database, fmSetDatabase is shown and the
                // application thread is told to exit. The return skips fmAddDrug creation and the
                // permission setup, and fmPPP_Load sees isForcedShutdown and closes.
                var isDbExists = Utils.InitDatabase(false);
                if (!isDbExists)
                {
                    var form = new fmSetDatabase();
                    form.ShowDialog();
                    isForcedShutdown = true;
                    Application.ExitThread();
                    return;
                }
                else
                {
                    // If the user accepts a downloaded upgrade, doCheckUpgrade sets
                    // isForcedShutdown and requests an exit, but the constructor still goes on to
                    // the remaining steps.
                    doCheckUpgrade();
                    // Check for FRED and Lots imports
                    checkFRED();
                    checkLots();
                    // The settings migration runs only on the path where the database exists.
                    resetSomeDefaultSettings();
                }

                fmAddDrug = new fmAddDrug();

                // The variant flags go to Permission, which adjusts the form's controls and the
                // menu strip before the form is first shown.
                doSetupForBelveNix();
                Permission permission = new PermissionControl.Permission(this, userSettings.ForBelveNix, userSettings.ForCybeLix);
                permission.ApplyPermissions(this);
                permission.ApplyMenuPermission(menuStrip1);
                // With the blister option off, three print items in the report box are disabled.
                if (!userSettings.TurnOnBlister)
                {
                    hideBlisterFunctionalities();
                }
            }
            catch (Exception exception)
            {
                // The form is still constructed after this. fmPPP_Load sees isForcedShutdown,
                // closes the form, and the registration timer ends the application.
                MessageBox.Show(string.Format("Critical error:\n{0}\n\nApplication will shutdown now.", exception.Message), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                isForcedShutdown = true;
            }
        }

        /// <summary>
        /// Items are matched on their display Text, not their Name. Renaming "Foils", "Front Header
        /// Labels" or "Divider Labels" in InitializeComponent would stop them being disabled. The
        /// items stay visible but cannot be clicked.
        /// </summary>
        private void hideBlisterFunctionalities()
        {
            foreach (XPTaskBarItem o in xp_pnReport.Items)
            {
                if (o.Text.Equals("Foils") || o.Text.Equals("Front Header Labels") || o.Text.Equals("Divider Labels"))
                {
                    o.Enabled = false;
                }
            }
        }

        private void resetSomeDefaultSettings()
        {
            // migrate front label drug name length to 31
            string v = userSettings.Get(Consts.FRONT_LABEL_DRUG_NAME_LENGTH);
            // Only an unset value or the old value of 25 is moved to 31. Any other choice the user
            // made, such as "28", is kept.
            if (v == "" || v == "25")
            {
                userSettings.Set(Consts.FRONT_LABEL_DRUG_NAME_LENGTH, "31");
            }
            // turn off smart foil when not set yet
            v = userSettings.Get(Consts.TURN_OFF_SMART_FOIL);
            // Only an unset value gets the default "True". An existing "False" is left as it is.
            if (v == "")
            {
                userSettings.Set(Consts.TURN_OFF_SMART_FOIL, "True");
            }
        }

        /// <summary>
        /// When the ForBelveNix flag is set, UseColdSeal is forced on and saved on every start.
        /// Nothing here ever turns it back off.
        /// </summary>
        private void doSetupForBelveNix()
        {
            if (!userSettings.ForBelveNix)
            {
                return;
            }
            Settings.Default.UseColdSeal = true;
            Settings.Default.Save();
        }

        /// <summary>
        /// Called from DoSomeWork after loadPharmacySetting. When the licence is not granted the
        /// loop changes nothing, so pTorlarixCount and pBulkSubstitution keep the enabled and
        /// visible state given in InitializeComponent.
        /// </summary>
        public void ApplyAdditionalUIRules()
        {
            foreach (XPTaskBarItem o in xp_pnFile.Items)
            {
                if(userSettings.TorlarixCountLicenceGranted)
                {
                    if(o.Name == "pTorlarixCount")
                    {
                        o.Enabled = true;
                    }
                    if (o.Name == "pBulkSubstitution")
                    {
                        o.Visible = userSettings.CybeLixConfigurations.TurnOnBulkSubstitution;
                    }
                }
            }
        }

        /// <summary>
        /// Copies updatelog to ApplicationData folder to avoid access problem on
        /// programfiles folder with MS-Vista
        /// </summary>
        private void doCopyUpdateLog()
        {
            // The copy happens only when dataPath does not hold the file yet, so an existing copy
            // is never replaced. File.Copy throws if the source is missing, and the constructor's
            // catch then forces shutdown.
            logger.Trace("doCopyUpdateLog");
            string source = string.Format("{0}\\{1}", Application.StartupPath, UPDATELOG_DB);
            string dest = string.Format("{0}\\{1}", dataPath, UPDATELOG_DB);
            if (!File.Exists(dest))
            {
                File.Copy(source, dest);
            }
        }

        #region Events
        /// <summary>
        /// Shows the shared pattern used by the Show methods: create the control once, dock it to
        /// fill panelWorkspace, add it, then BringToFront on every call. The wait cursor is reset
        /// in finally even when construction throws.
        /// </summary>
        private void lnWarning_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (uWarning == null)
                {
                    uWarning = new uListWarning();
                    uWarning.Dock = DockStyle.Fill;
                    panelWorkspace.Controls.Add(uWarning);
                }
                uWarning.BringToFront();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        #endregion

        private void fmPPP_Load(object sender, EventArgs e)
        {
            // The window is hidden while login runs, so the main form does not appear behind the
            // login dialog.
            Hide();
            
            Permission permission = new PermissionControl.Permission(this, userSettings.ForBelveNix, userSettings.ForCybeLix);
            if (permission.RequireUserLogin)
            {
                // The registration timer is started so that its tick, about one second later,
                // calls Application.Exit, because isForcedShutdown is set.
                if (isForcedShutdown)
                {
                    loginSuccessful = false;
                    registrationtimer.Start();
                    // Mono shows a maximized form after Load and fails on one closed in it.
                    WindowState = FormWindowState.Normal;
                    Close();
                }
                else
                {
                    // LoginResult decides the branch. On success the user and pharmacy are stored
                    // in userSettings before showLoginUser reads them.
                    FmUserLogin loginForm = new FmUserLogin(userSettings);
                    loginForm.ShowDialog();
                    if (loginForm.LoginResult)
                    {
                        // The logged-in user is saved through a fresh session from the
                        // ActiveRecord session factory holder.
                        ISession session = ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof(ActiveRecordBase));
                        session.Save(loginForm.LoginUser);
                        userSettings.CurrentUser = loginForm.LoginUser;
                        userSettings.CurrentPharmacy = loginForm.CurrentPharmacy;
                        showLoginUser(userSettings.CurrentUser);
                        loginForm.Dispose();
                        loginSuccessful = true;
                        isForcedShutdown = false;
                        // Show comes before the splash so the popup sits over the visible main
                        // form. DoSomeWork closes that splash through UpdateUI(true), the
                        // registration check runs on the timer afterwards, and the updater's
                        // process name is kept for later shutdown.
                        Show();
                        UpdateUI(false);
                        fmSplash = new fmPopup("Loading program...", "Loading...");
                        Cursor = Cursors.WaitCursor;
                        fmSplash.Show();
                        DoSomeWork();
                        registrationtimer.Start();
                        userSettings.UpdaterProcessName = Utils.startupUpdater(userSettings.IsInstalledAsClient);
                    }
                    else
                    {
                        loginSuccessful = false;
                        isForcedShutdown = true;
                        registrationtimer.Start();
                        // Mono shows a maximized form after Load and fails on one closed in it.
                        WindowState = FormWindowState.Normal;
                        Close();
                    }
                }
                // Role-based access is applied only when a user is set, so it is skipped when
                // login was refused.
                if(userSettings.CurrentUser != null)
                {
                    Utils.ApplyACL(this, userSettings.CurrentUser.Role);
                }
            }
            else
            {
                // Path used when the permission object does not require a login: the program runs
                // as a built-in system user.
                if (isForcedShutdown)
                {
                    loginSuccessful = false;
                    registrationtimer.Start();
                    // Mono shows a maximized form after Load and fails on one closed in it.
                    WindowState = FormWindowState.Normal;
                    Close();
                    return;
                }
                // The system user has ID -1 and the name Consts.SYSTEM_USER. showLoginUser hides
                // the login box for it, and the Logout item simply closes the program for it.
                User systemUser = new User();
                systemUser.UserName = Consts.SYSTEM_USER;
                systemUser.ID = -1;
                ISession session = ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof(ActiveRecordBase));
                session.Save(systemUser);
                userSettings.CurrentUser = systemUser;
                showLoginUser(userSettings.CurrentUser);
                loginSuccessful = true;
                isForcedShutdown = false;
                // Here DoSomeWork runs before Show, the reverse of the login path, so the form
                // becomes visible only after loading ends.
                DoSomeWork();
                registrationtimer.Start();
                Show();
                userSettings.UpdaterProcessName = Utils.startupUpdater(userSettings.IsInstalledAsClient);
            }

            // Alerts are checked only in the ForCybeLix variant. checkAlert also shows or hides
            // the pAlert item, and the alert dialog opens only when at least one facility matched.
            if (userSettings.ForCybeLix)
            {
                List<Alert> alertList = checkAlert();
                if (alertList.Count > 0)
                {
                    fmAlert alertForm = new fmAlert();
                    alertForm.ShowDialog();
                    alertForm.Dispose();
                }
            }
        }

        /// <summary>
        /// Start-up loading. Backup prompts are suppressed while it runs, pharmacy settings and UI
        /// rules are applied, drug groups, sachet orders, script validation and directions are
        /// processed, and any exception is shown and logged. The new drug file check still runs
        /// after a failure.
        /// </summary>
        private void DoSomeWork()
        {
            isPromptBackupDb = false;

            try
            {
                // Load Pharmacy Setting
                userSettings.loadPharmacySetting();
                ApplyAdditionalUIRules();

                // The first Invoke closes the popup created in fmPPP_Load. The second one closes
                // the "additional data" popup before loadDrugGroupCodes shows its own.
                // UpdateUI(false) has no effect.
                Invoke(new UpdateUIDelegate(UpdateUI), true);
                UpdateUI(false);
                fmSplash = new fmPopup("Loading additional data", "Loading...");
                fmSplash.Show();
                Cursor = Cursors.WaitCursor;
                Invoke(new UpdateUIDelegate(UpdateUI), true);
                loadDrugGroupCodes();
                UploadSachetOrders();

                // The same validation runs again on every tick of timerUploasSachetOrders.
                uScriptTrackingValidator1.ValidateScripts(userSettings);

                loadDirections();
            }
            catch (Exception exception)
            {
                // On failure the current popup is disposed so it does not stay open over the error
                // box.
                if (fmSplash != null)
                {
                    fmSplash.Dispose();
                }
                MessageBox.Show(exception.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                logger.Error(exception.Message);
            }

            // Only non-client installs look for Consts.NEW_DRUG_FILE in the program's db folder.
            // If the user declines, the file stays and the question comes back on the next start.
            if (!userSettings.IsInstalledAsClient)
            {
                string fname = string.Format("{0}\\db\\{1}", Application.StartupPath, Consts.NEW_DRUG_FILE);
                if (File.Exists(fname))
                {
                    if (MessageBox.Show("A new drug file is available.\nIt could take up to 30 minutes to import the complete drug list.\n\nWould you like to import it now?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        importNewDrug(fname);
                    }
                }
            }
            isPromptBackupDb = true;
        }

        /// <summary>
        /// Load directions from file directions.txt when no directions exist yet
        /// String format on the file
        /// Code 	Instruction	Description
        /// 
        /// No. of Tab/Cap	Sig code	Daily Use
        /// 1	D/C	Dispense as Directed
        /// 1	E	Every morning
        /// 1	E N	Every evening
        /// 1	9 A.M.	At 9 A.M.
        /// 1	9 P.M.	At 9 P.M.
        /// 2	E12H	Every 12 hours (2x daily)
        /// 3	E8H	Every 8 hours (3x daily)
        /// 4	E6H	Every 6 hours (4x daily)
        /// 5	E4H	Every 4 hours (5x daily)
        /// 
        /// </summary>
        private void loadDirections()
        {
            // The name is relative, so the file is looked up in the process's current directory.
            // Loading happens only when the Direction table is still empty, which makes it a
            // one-time seed.
            string fname = "directions.txt";
            if (!File.Exists(fname))
            {
                return;
            }
            // if already content do not load
            Direction[] records = Direction.FindAll();
            if(records.Length > 0)
            {
                return;
            }
            string[] rows = File.ReadAllLines(fname);
            string[] words;
            foreach (string row in rows)
            {
                words = row.Split('\t');
                // A tab-split row needs at least three fields. For example "1\tD/C\tDispense as
                // Directed" gives Code "1", Instruction "D/C" and Description "Dispense as
                // Directed". Blank or shorter rows are skipped, and fields after the third are
                // ignored.
                if (words.Length >= 3) // do no to import header
                {
                    Direction d = new Direction();
                    d.Code = words[0];
                    d.Instruction = words[1];
                    d.Description = words[2];
                    d.SmartSave();
                }
            }
        }

        /// <summary>
        /// Returns MAX(PRESID) + 1 from the PRESCRIPTION table. When that sum is 1, that is a
        /// maximum of 0, or when no row is read, 123 is returned instead. For example a maximum of
        /// 500 gives 501. The caller owns and keeps the connection.
        /// </summary>
        private int getNextPrescriptionID(IDbConnection conn)
        {
            int result = 123;
            string sql = "select max(PRESID) as MAXID from PRESCRIPTION";
            IDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            IDataReader reader = cmd.ExecuteReader();
            if (reader.Read())
            {
                result = Utils.ToI(reader, "MAXID") + 1;
                if(result == 1) // starting value
                {
                    result = 123;
                }
            }
            reader.Close();
            reader.Dispose();
            return result;
        }

        /// <summary>
        /// Load drug_group text file from import for MIMS when updated.
        /// </summary>
        private void loadDrugGroupCodes()
        {
            // Each drug_group*.txt in the program's db folder is split on '_' and must have at
            // least four parts. Parts 2 and 3 must both parse as integers, the sequence and the
            // group code. The file's first line is the group name and each later non-blank trimmed
            // line is one drug code.
            fmPopup fmSplash = new fmPopup("Loading Drug Group", "");
            try
            {
                Cursor = Cursors.WaitCursor;
                fmSplash.Show();
                IDbConnection conn = Utils.GetConnection();
                string destFolder = string.Format("{0}\\db", Application.StartupPath);
                string[] drugFiles = Directory.GetFiles(destFolder, "drug_group*.txt");
                foreach (string fname in drugFiles)
                {
                    FileInfo fi = new FileInfo(fname);
                    // The extension stays on the last part. So "drug_group_3_17_x.txt" gives
                    // sequence 3 and code 17, while "drug_group_3_17.txt" fails because "17.txt"
                    // does not parse as an integer.
                    string[] product = fi.Name.Split('_');
                    if (product.Length >= 4)
                    {
                        int sequence_id = 0;
                        int code = 0;
                        if (int.TryParse(product[2], out sequence_id) && int.TryParse(product[3], out code))
                        {
                            string[] lines = File.ReadAllLines(fname);
                            if (lines.Length > 0)
                            {
                                string name = lines[0];
                                fmSplash.Label = string.Format("Loading {0} drugs...", name);
                                // The old codes are cleared and reloaded only when the header
                                // update returns true. Otherwise the group's existing codes are
                                // left untouched.
                                if (DrugGroup.UpdateDrugGroupHeader(conn, code, name, sequence_id))
                                {
                                    DrugGroup.DeleteDrugGroupCodes(conn, code);
                                    for (int i = 1; i < lines.Length; i++)
                                    {
                                        string dcode = lines[i].Trim();
                                        if (dcode.Length > 0)
                                        {
                                            DrugGroup.UpdateDrugGroupCode(conn, code, dcode);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Every matching file is deleted after this step whether it parsed or not, so
                    // each file is applied at most once and a badly named one is simply dropped.
                    File.Delete(fname);
                }
            }
            finally
            {
                // The local popup is disposed and the cursor reset even if a file or database step
                // throws. The exception still goes on up to DoSomeWork.
                fmSplash.Label = "Loading of drug group is complete";
                Cursor = Cursors.Default;
                fmSplash.Dispose();
            }
        }

        /// <summary>
        /// Reimport new drugs
        /// ID, TradeName, Manufacturer, Description, PackID, TradePackSize, 
        /// Form, StorageCondition, RecordModifiedDate, createdby, createdtime, modifiedby, modifiedtime
        /// </summary>
        /// <param name="fname"></param>
        private void importNewDrug(string fname)
        {
            // promptDelete covers files that cannot be read or converted, and the user is then
            // offered deletion. A successful import asks about deletion separately. If the import
            // itself throws, promptDelete stays false, so the file is kept and offered again on
            // the next start.
            bool promptDelete = false;
            DataSet ds = new DataSet();
            string buf = NorviDor.Objs.IOObj.GetFileData(fname);
            if (string.IsNullOrEmpty(buf))
            {
                promptDelete = true;
                MessageBox.Show("Fail to read data from the drug file", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (!Utils.ConvertToDataSet(buf, ref ds))
            {
                promptDelete = true;
                MessageBox.Show("Incorrect data format for drug data", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                try
                {
                    Cursor = Cursors.WaitCursor;
                    fmPopup fmSplash = new fmPopup("Import New Drugs", "Opening XML file...");
                    fmSplash.Show();
                    fmSplash.Label = "Opening XML file...";
                    // The popup is passed in so the import can report progress on it.
                    DrugObj.Import(ds, true, fmSplash);
                    fmSplash.Dispose();
                    promptDelete = false;
                    Cursor = Cursors.Default;
                    if ((MessageBox.Show("New drugs are imported successfully!\n\nWould you like to delete it now so you won't be asked to import again?\n", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) == DialogResult.Yes)
                    {
                        File.Delete(fname);
                        MessageBox.Show("Drug file is now deleted!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch (Exception exp)
                {
                    Cursor = Cursors.Default;
                    MessageBox.Show(exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            if (promptDelete)
            {
                if (MessageBox.Show("Would you like to delete the drug file now?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    File.Delete(fname);
                    MessageBox.Show("Drug file is now deleted!", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Removes every drug row whose productcode is greater than zero. Rows with 0 or a negative
        /// code are kept.
        /// </summary>
        private void deleteMIMSDrugs()
        {
            IDbConnection conn = Utils.GetConnection();
            IDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = "delete from drug where productcode > 0 ";
            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }

        /// <summary>
        /// Load Alt Brand name from the format
        /// PRODUCT_CODE,FORM_CODE,PACK_CODE,ITEM_CODE,ALTBRAND
        /// </summary>
        /// <param name="fname"></param>
        private bool loadAltBrands(string fname)
        {
            // Two passes. First every valid line is merged into one comma-separated string per
            // drug. Then each drug is found by trade name and its AltBrands is replaced. Returns
            // true only if both passes finish, and any exception leaves it false.
            bool result = false;
            fmPopup fmSplash = new fmPopup("Loading Alternate Brands", "Loading data...");
            try
            {
                fmSplash.Show();
                Dictionary<string, string> drugs = new Dictionary<string, string>();
                string[] lines = File.ReadAllLines(fname);
                fmSplash.Max = lines.Length;
                fmSplash.Min = 0;
                fmSplash.Value = 0;
                AltBrandObj ab;
                string current_alts;
                foreach (string line in lines)
                {
                    ab = new AltBrandObj(line);
                    if (ab.IsValid)
                    {
                        if(drugs.ContainsKey(ab.Drug))
                        {
                            current_alts = drugs[ab.Drug];
                            // Duplicates are found by substring search. With "X" stored, a second
                            // "X" is skipped and "Y" gives "X, Y". Likewise "AB" is skipped when
                            // "ABC" is already stored.
                            if(current_alts.IndexOf(ab.Altbrand) == -1)
                            {
                                drugs[ab.Drug] = string.Format("{0}, {1}", drugs[ab.Drug], ab.Altbrand);
                            }
                        }
                        else
                        {
                            drugs.Add(ab.Drug, ab.Altbrand);
                        }
                    }
                    // The label is updated for every line, including lines that are not valid.
                    fmSplash.Label = string.Format("Preparing for drug {0}", ab.Drug);
                    fmSplash.Value += 1;
                    // Both loops run on the UI thread, so DoEvents lets the popup repaint and its
                    // progress bar advance during long files.
                    Application.DoEvents();
                }
                fmSplash.Max = drugs.Keys.Count;
                fmSplash.Min = 0;
                fmSplash.Value = 0;
                Drug d;
                foreach (string key in drugs.Keys)
                {
                    d = Drug.FindByTradeName(key);
                    if (d != null)
                    {
                        d.AltBrands = drugs[key];
                        d.Update();
                    }
                    else
                    {
                        // Drugs whose trade name is not found are only written to the console.
                        Console.WriteLine("{0}\t{1}", key, drugs[key]);
                    }
                    fmSplash.Label = string.Format("Updating drug {0}", key);
                    fmSplash.Value += 1;
                    Application.DoEvents();
                }
                Console.WriteLine("altbrands checked!");
                result = true;
            }
            catch
            {

            }
            finally
            {
                fmSplash.Dispose();
            }
            return result;
        }

        /// <summary>
        /// Runs once per source file. When PackItemImages.imported already exists nothing is done.
        /// After processing, the .txt file is renamed to .imported, which prevents a second run.
        /// </summary>
        private void importNewImages()
        {
            string src = string.Format("{0}\\Import\\PackItemImages.txt", Application.StartupPath);
            if (!File.Exists(src))
            {
                return;
            }
            string dest = string.Format("{0}\\Import\\PackItemImages.imported", Application.StartupPath);
            if (File.Exists(dest))
            {
                return;
            }
            string[] images = File.ReadAllLines(src);
            fmPopup fmSplash = new fmPopup("Loading Drug Images", "Loading Drug Images...");
            fmSplash.Max = images.Length;
            fmSplash.Min = 0;
            fmSplash.Value = 0;
            fmSplash.Show();
            int count = 1;
            string[] items;
            foreach (string image in images)
            {
                items = image.Split('|');
                // A pipe-separated line needs at least seven fields. Field 1 is the image file
                // name, fields 2 to 5 are the four codes used to find the drug, field 6 is the
                // description, and field 0 is not used.
                if (items.Length >= 7)
                {
                    loadOneDrugImage(items[1], Utils.ToI(items[2]), Utils.ToI(items[3]), Utils.ToI(items[4]), Utils.ToI(items[5]), items[6]);
                }
                // count goes up on every line, including short ones, so the label reads "n/total"
                // across all lines of the file.
                fmSplash.Label = string.Format("Loading {0}/{1} image for {2}", count++, images.Length, items.Length >= 7 ? items[6] : string.Empty);
                fmSplash.Value += 1;
                Application.DoEvents();
            }
            fmSplash.Dispose();
            dest = string.Format("{0}\\Import\\PackItemImages.imported", Application.StartupPath);
            if (File.Exists(dest))
            {
                // File.Move throws when the target exists, so any existing .imported file is
                // removed first.
                File.Delete(dest);
            }
            File.Move(src, dest);
        }

        /// <summary>
        /// DrugImagePathTemplate is formatted with {0} as the program folder and {1} as the file
        /// name. A missing image file or an unmatched drug is skipped silently. A match has its
        /// Image replaced with the file's bytes.
        /// </summary>
        private void loadOneDrugImage(string fileName, int prodCode, int formCode, int packCode, int itemCode, string desc)
        {
            string template = Settings.Default.DrugImagePathTemplate;
            string fname = string.Format(template, Application.StartupPath, fileName);
            if (!File.Exists(fname))
            {
                return;
            }

            Drug d = Drug.FindByMIMSCodes(prodCode, formCode, packCode, itemCode);
            if (d != null)
            {
                d.Image = File.ReadAllBytes(fname);
                d.Update();
            }
        }

        /// <summary>
        /// Apply SQL incremental database update after installation.
        /// </summary>
        private int applyDbSchema()
        {
            // Returns how many scripts succeeded in this call. Scripts already recorded as applied
            // are deleted unrun. A success is renamed .applied and recorded, and a failure writes
            // a .error file and is recorded as failed while its .sql stays, so it is retried on
            // the next run. An exception stops the remaining scripts and the count so far is
            // returned.
            int c = 0;
            string der = string.Format("{0}\\db\\schema_log", Application.StartupPath);
            // find all sqls
            string[] sql_file_array = Directory.GetFiles(der, "*.sql");
            try
            {
                // sort it by filename prefix
                Utils.SortIt(ref sql_file_array);
                foreach (string sql_file in sql_file_array)
                {
                    if (dbUtils.Applied(sql_file, ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof(ActiveRecordBase))))
                    {
                        File.Delete(sql_file);
                        continue;
                    }
                    string sql = File.ReadAllText(sql_file);
                    string error_msg = runDbUpdate(sql);
                    if (error_msg == "")
                    {
                        c++;
                        // The whole path is lower-cased before the replace, so "...\001_Add.SQL"
                        // becomes "...\001_add.applied". Any earlier .applied file is deleted
                        // first because File.Move fails when the target exists, and File.Delete
                        // does not fail when the file is missing.
                        string successname = sql_file.ToLower().Replace(".sql", ".applied");
                        File.Delete(successname);
                        File.Move(sql_file, successname);
                        dbUtils.AddApplied(sql_file, ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof(ActiveRecordBase)));
                    }
                    else
                    {
                        string errorname = sql_file.ToLower().Replace(".sql", ".error");
                        // The .error file holds the failing SQL followed by the database error
                        // message.
                        File.WriteAllText(errorname, string.Format("{0}\n{1}", sql, error_msg));
                        dbUtils.AddFailed(sql_file, error_msg, ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof(ActiveRecordBase)));
                    }
                }
            }
            catch(Exception exp)
            {
                MessageBox.Show("Fatal error in updating database.\n" + exp.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return c;
        }

        /// <summary>
        /// Execute DB update sql
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        private string runDbUpdate(string sql)
        {
            // The whole file text is sent as one command. An empty string means success and any
            // other value is the exception message, which is the contract applyDbSchema checks.
            string res = "";
            try
            {
                ISession session = ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof(ActiveRecordBase));
                IDbConnection conn = session.Connection;
                IDbCommand cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                res = "";
            }
            catch (Exception exp)
            {
                res = exp.Message;
            }
            return res;
        }

        /// <summary>
        /// Only a true argument does anything: it closes the popup currently held in fmSplash and
        /// resets the cursor. The field is not cleared afterwards.
        /// </summary>
        private void UpdateUI(bool IsDataLoaded)
        {
            if (IsDataLoaded)
            {
                if (fmSplash != null)
                {
                    fmSplash.Close();
                    Cursor = Cursors.Default;
                }
            }
        }

        public static void openPrintFoil()
        {
        }

        /// <summary>
        /// Menu items and task-bar items call the same Show methods, so both routes reach the same
        /// cached control.
        /// </summary>
        private void facilitiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowFacility();
        }

        private void patientsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowPatient();
        }

        private void drugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowDrug();
        }

        private void directionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowDirection();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Close raises fmPPP_FormClosing, so the backup and activity-log prompts still follow
            // the user's confirmation.
            if (MessageBox.Show("Are you sure you want to exit TeltaNia Plus?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                Close();
            }
        }

        private void foilsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowFoil();
        }

        private void frontHeaderLabelsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowPrintFront();
        }

        private void signingSheetsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowSigningSheet();
        }

        private void dividerLabelsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowPrintDivider();
        }

        private void reportingInformationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowReportInfo();
        }

        private void updateDrugToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowMIMS();
        }

        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowOptions();
        }

        private void importdrugfromxmllinkLabel_Click(object sender, EventArgs e)
        {
            fmImportFromXML form = new fmImportFromXML();
            form.ShowDialog();
            form.Dispose();
        }

        /// <summary>
        /// The import dialog is modal and is disposed once it closes.
        /// </summary>
        private void importdatafrompersopaklinkLabel_Click(object sender, EventArgs e)
        {
            var form = new fmImportFromPersopak();
            form.ShowDialog();
            form.Dispose();
        }

        /// <summary>
        /// Static so that settings code can call it without a reference to the form. The next time
        /// each print control is shown it reloads its printer setting.
        /// </summary>
        public static void ReSetPrinterSettingMark()
        {
            isNewPrinterSetting_Divider = true;
            isNewPrinterSetting_Foil = true;
            isNewPrinterSetting_FontLabel = true;
            isNewPrintERSetting_Signing = true;
        }

        /// <summary>
        /// Checks run in order: tampered, then not registered, each returning false at once, then
        /// expired. For an expired copy, declining registration returns false, and a register
        /// dialog that does not return OK asks the application to exit. Every path that gets past
        /// the first two checks also sets the title, with build only for the two variants, trial
        /// days left, or days until renewal.
        /// </summary>
        private bool RegisterChecking()
        {
            var result = true;
            var productName = "TeltaNia Plus";
            if (userSettings.ForCybeLix)
            {
                productName = "myCybeLix";
            }
            RegisterObj rg = new RegisterObj(Application.ExecutablePath, userSettings.ForBelveNix);
            if (rg.IsTampered)
            {
                MessageBox.Show(string.Format("Sorry, {0} is not installed properly or has been tampered with. Please contact BelbeVex.", productName), "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                result = false;
                return result;
            }
            if (!rg.IsRegistered)
            {
                MessageBox.Show(string.Format("Sorry, {0} is not licensed to this PC. Please contact BelbeVex.", productName), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                result = false;
                return result;
            }
            if (rg.IsExpired)
            {
                if (MessageBox.Show(string.Format("This copy of {0} is now expired. Would you like to register now?", productName), "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    var ff = new fmRegister();
                    if (ff.ShowDialog() != DialogResult.OK)
                    {
                        Application.Exit();
                    }
                }
                else
                {
                    result = false;
                }
            }
            if (userSettings.ForBelveNix || userSettings.ForCybeLix)
            {
                this.Text = string.Format("{0} - build {1}   {2}", productName, Settings.Default.Build_Version, Consts.SUPPORT_LINE);
            }
            else if (rg.IsTrial)
            {
                this.Text = string.Format("{0} - Trial version {1} days left (build {2})   {3}",
                    productName, rg.DaysLeft, Settings.Default.Build_Version, Consts.SUPPORT_LINE);
            }
            else
            {
                this.Text = string.Format("{0} - {1} days left until renewal (build {2})   {3}",
                                   productName, rg.DaysLeft, Settings.Default.Build_Version, Consts.SUPPORT_LINE);
            }
            return result;
        }

        /// <summary>
        /// A one-shot check. The timer stops itself, so each Start gives exactly one tick about a
        /// second later (the 1000 ms interval set in InitializeComponent). A forced shutdown exits
        /// without checking, and a false result from RegisterChecking also exits.
        /// </summary>
        private void registrationtimer_Tick(object sender, EventArgs e)
        {
            logger.Trace("registrationtimer_Tick");
            registrationtimer.Stop();
            if (isForcedShutdown)
            {
                Application.Exit();
                return;
            }
            if (!RegisterChecking())
            {
                Application.Exit();
            }
        }

        /// <summary>
        /// Triggered by the __restoredb.req marker in the program folder. On OK and a chosen file,
        /// the live ppp.fdb is renamed to ppp.bak, after deleting an older ppp.bak because
        /// File.Move will not overwrite, then the chosen backup is copied in and the marker
        /// removed. Cancelling the first question deletes the marker, while cancelling the file
        /// dialog keeps it, so the question returns next start.
        /// </summary>
        private void checkRequestToRestoreDB()
        {
            string fname = string.Format("{0}\\__restoredb.req", Application.StartupPath);
            if (File.Exists(fname))
            {
                if (MessageBox.Show("You have requested to restore the database.\nClick OK to continue to choose the database to restore or\nclick on Cancel to cancel this request.", "Confirmation", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    openFileDialog1.InitialDirectory = Settings.Default.BackupPath;
                    if (openFileDialog1.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            Cursor.Current = Cursors.WaitCursor;
                            string db = string.Format("{0}\\db\\ppp.fdb", Application.StartupPath);
                            // dbbak is the internal source. A stop gap measure to ensure a satisfactory db state after replacing the database
                            string bakDb = string.Format("{0}\\db\\ppp.bak", Application.StartupPath);
                            // old db file to be renamed
                            if (File.Exists(bakDb))
                            {
                                File.Delete(bakDb);
                            }
                            File.Move(db, bakDb);
                            // copy from user selected .bak
                            File.Copy(openFileDialog1.FileName, db);
                            File.Delete(fname);
                            Cursor.Current = Cursors.Default;
                            MessageBox.Show("Database restored!\nIf you have restored from a backup database from a previous release, reinstall the latest program to upgrade the database.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        finally
                        {
                            Cursor.Current = Cursors.Default;
                        }
                    }
                }
                else
                {
                    File.Delete(fname);
                }
            }
        }

        /// <summary>
        /// Asks once for each drug*.xml in the download folder and opens the XML import on Yes. The
        /// files are not removed here, so the same prompt can appear again.
        /// </summary>
        private void doCheckMIMSUpdate()
        {
            string download_path = string.Format("{0}\\download", dataPath);
            string[] files = Directory.GetFiles(download_path, "drug*.xml");
            foreach (string file in files)
            {
                string msg = string.Format("A drug update is available now.\nWould you like to import it now?");
                if (MessageBox.Show(msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ShowImportFromXML();
                }
            }
        }

        /// <summary>
        /// Looks for installers in the download folder, with the name pattern chosen by variant.
        /// UpdateLog decides whether each one is new. On Yes the file is marked as updated so it is
        /// not offered again, shutdown is forced, the application is told to exit, and the
        /// installer is started.
        /// </summary>
        private void doCheckUpgrade()
        {
            string download_path = string.Format("{0}\\download", dataPath);
            string pattern = "Torlarix*.exe";
            if (userSettings.ForCybeLix)
            {
                pattern = "myCybeLix*.exe";
            }
            string[] files = Directory.GetFiles(download_path, pattern);
            foreach (string file in files)
            {
                UpdateLog ul = new UpdateLog(file, dataPath, UPDATELOG_DB);
                if (ul.isNewUpdate)
                {
                    string msg = string.Format("A program update downloaded on {0} is available now.\nWould you like to upgrade now?", ul.Information.CreationTime.ToShortDateString());
                    if (MessageBox.Show(msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        ul.MarkUpdated();
                        isForcedShutdown = true;
                        Application.Exit();
                        Process.Start(file);
                    }
                }
            }
        }
        /// <summary>
        /// After a successful registration the timer is started again, so RegisterChecking runs
        /// once more and refreshes the title.
        /// </summary>
        private void registertoolStripMenuItem_Click(object sender, EventArgs e)
        {
            var ff = new fmRegister();
            if (ff.ShowDialog() == DialogResult.OK)
            {
                registrationtimer.Start();
            }
        }

        /// <summary>
        /// Without a forced shutdown, a backup is offered only when loading has finished, the
        /// install is not a client, and the default pharmacy's database type matches Firebird
        /// ignoring case. First throws if no pharmacy entry is marked as default.
        /// </summary>
        private void fmPPP_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!isForcedShutdown)
            {
                if (isPromptBackupDb && !userSettings.IsInstalledAsClient)
                {
                    PharmaciesConfig pConfig = Utils.ReadPharmacyJson();
                    PharmacyConfig pc = pConfig.Pharmacies.First(p => p.IsDefault);
                    if (pc.Database.DatabaseType.Equals(Castle.ActiveRecord.Framework.Config.DatabaseType.Firebird.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        if (MessageBox.Show("Would you like to backup the database?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            var fmBackup = new fmBackupRestore();
                            fmBackup.ShowDialog();
                            fmBackup.Dispose();
                        }
                    }
                }
            }
            if (!isForcedShutdown)
            {
                // Offers a preview of today's event log, from the start to the end of the current
                // day.
                if (MessageBox.Show("Would you like to keep a log of today's activity?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    var fromDate = Utils.ToStartOfDay(DateTime.Now);
                    var toDate = Utils.ToEndOfDay(DateTime.Now);
                    showEventLog(fromDate, toDate);
                }
            }
            // The updater is stopped on every close, forced or not.
            Utils.ShutdownUpdater(userSettings.UpdaterProcessName);
        }

        private void backupRestoreToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowBackupRestore();
        }

        private void importDrugFromMIMSToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowMIMS();
        }

        private void exportDrugToXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowExportDrugXML();
        }

        /// <summary>
        /// Reuses the link-label handlers, which ignore their sender and event arguments, so
        /// passing null is fine for them.
        /// </summary>
        private void importDrugFromXMLToolStripMenuItem_Click(object sender, EventArgs e)
        {
            importdrugfromxmllinkLabel_Click(null, null);
        }

        private void importDataFromPersoPakPlusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            importdatafrompersopaklinkLabel_Click(null, null);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (fmAbout form = new fmAbout())
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Wired to the Release Notes menu item in InitializeComponent, despite its name. The using
        /// block disposes fmHelp after it closes.
        /// </summary>
        private void helpTopicsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (fmHelp form = new fmHelp())
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Public so that other controls can open stock control. MainForm gives the control a way
        /// back to this form.
        /// </summary>
        public void openStockControl()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (uStockControl == null)
                {
                    uStockControl = new UserControls.uStockControl();
                    uStockControl.MainForm = this;
                    uStockControl.Dock = DockStyle.Fill;
                    panelWorkspace.Controls.Add(uStockControl);
                }
                uStockControl.BringToFront();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Unlike most Show methods, an existing instance calls refreshLog before it is shown
        /// again. A newly created one is only added and brought to the front.
        /// </summary>
        public void openDAAVolDataReportPanel()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (uDAAVolDataReport == null)
                {
                    uDAAVolDataReport = new UserControls.uDAAVolData();
                    uDAAVolDataReport.MainForm = this;
                    uDAAVolDataReport.Dock = DockStyle.Fill;
                    panelWorkspace.Controls.Add(uDAAVolDataReport);
                }
                else
                {
                    uDAAVolDataReport.refreshLog();
                }
                uDAAVolDataReport.BringToFront();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Calls straight into uPrintFoil, so ShowFoil or popFoilsToPrintFoil must have created it
        /// first. The same applies to the front-label and signing-sheet variants below.
        /// </summary>
        public void popPatientToPrintFoil(Patient pat)
        {
            uPrintFoil.popPatient(pat);
        }

        internal void popPatientToPrintFrontLabel(Patient f)
        {
            uPrintFrontLabel.popPatient(f);
        }

        public void popPatientToPrintSigningSheets(Patient pat)
        {
            uprintSigningSheet.popPatient(pat);
        }

        /// <summary>
        /// Creates the foil control if needed, then pushes the foils with the selected facility and
        /// week value. setDates runs only after the control is at the front.
        /// </summary>
        public void popFoilsToPrintFoil(List<Foil> foils, int facilitySelected, int oddEvenWeek)
        {
            if (uPrintFoil == null)
            {
                uPrintFoil = new UserControls.uPrintFoil(this);
                uPrintFoil.Dock = DockStyle.Fill;
                panelWorkspace.Controls.Add(uPrintFoil);
            }
            uPrintFoil.popFoils(foils, facilitySelected, oddEvenWeek);
            uPrintFoil.BringToFront();
            uPrintFoil.setDates();
        }

        public void popFoilsToPrintFrontLabel(List<Foil> foils, int facilitySelected, int oddEvenWeek)
        {
            if (uPrintFrontLabel == null)
            {
                uPrintFrontLabel = new UserControls.uPrintFrontLabel(this);
                uPrintFrontLabel.Dock = DockStyle.Fill;
                panelWorkspace.Controls.Add(uPrintFrontLabel);
            }
            uPrintFrontLabel.popFoils(foils, facilitySelected, oddEvenWeek);
            uPrintFrontLabel.BringToFront();
            uPrintFrontLabel.setDates();
        }
        private void patientMedicationProfileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowPMP();
        }

        /// <summary>
        /// Centres the main logo in panelWorkspace and places the others relative to it. With the
        /// initial 879x782 workspace and the 200x120 logo: Left = 439 - 100 = 339 and Top = 391 -
        /// 60 = 331; logoBelveNix goes to 89,339; logoVallaVan and logoCybeLixLogo both go to Left
        /// 599, at Tops 326 and 306.
        /// </summary>
        private void fmPPP_Resize(object sender, EventArgs e)
        {
            logoBelbevex.Left = panelWorkspace.Width / 2 - logoBelbevex.Width / 2;
            logoBelbevex.Top = panelWorkspace.Height / 2 - logoBelbevex.Height / 2;
            logoBelveNix.Left = logoBelbevex.Left - 250;
            logoBelveNix.Top = logoBelbevex.Top + 8;
            logoVallaVan.Left = logoBelbevex.Left + logoBelbevex.Width + 60;
            logoVallaVan.Top = logoBelbevex.Top - 5;

            logoCybeLixLogo.Left = logoBelbevex.Left + logoBelbevex.Width + 60;
            logoCybeLixLogo.Top = logoBelbevex.Top - 25;
        }

        /// <summary>
        /// Passes Guid.Empty as the profile id to EditProfile.
        /// </summary>
        internal void popPatientToPrintPMP(Patient f)
        {
            EditProfile(f, Guid.Empty);
        }

        /// <summary>
        /// One profile editor is reused. SetValue loads the patient and profile before the control
        /// is brought to the front.
        /// </summary>
        internal void EditProfile(Patient p, Guid profileId)
        {
            if (editprofile == null)
            {
                editprofile = new UserControls.uEditProfile(this);
                editprofile.Dock = DockStyle.Fill;
                panelWorkspace.Controls.Add(editprofile);
            }
            editprofile.SetValue(p, profileId);
            editprofile.BringToFront();
        }

        /// <summary>
        /// Only brings the existing patient list forward; the patient argument is not used.
        /// uPatient must already exist, which ShowPatient ensures.
        /// </summary>
        internal void popPatientListing(Patient f)
        {
            uPatient.BringToFront();
        }

        /// <summary>
        /// Show Event Log from file between two dates. The date should be in short date format "dd/MM/yyyy HH:MM:SS"
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        private void showEventLog(DateTime fromDate, DateTime toDate)
        {
            // Reads the event-log rows in the range and shows them in a modal preview. The using
            // block disposes the preview after it closes.
            EventLog[] eventLogs = EventLog.FindAll(fromDate, toDate);
            using (var prevForm = new fmPreview(eventLogs, fromDate, toDate))
            {
                prevForm.ShowDialog();
            }
        }

        /// <summary>
        /// Look up the FRED patient and script files
        /// </summary>
        public void checkFRED()
        {
            logger.Trace("checkFRED");
            string fred_folder = userSettings.Get(Consts.FRED_DBFS_FOLDER);
            // Directory.Exists returns false for an empty or unset path, so an unset folder option
            // ends the check here.
            if (!Directory.Exists(fred_folder))
            {
                return;
            }
            // patient
            string[] info_files = Directory.GetFiles(fred_folder, "patient.*");
            // script/prescription
            string[] script_files = Directory.GetFiles(fred_folder, "script.*");
        }

        /// <summary>
        /// LOTS Pms import utility - check the Lots database folder setting
        /// </summary>
        public void checkLots()
        {
            logger.Trace("checkLots");
            string fred_folder = userSettings.Get(Consts.LOTS_DATABASE_FOLDER);
            // Returns early only when the folder is missing and SQL mode is off.
            if (!Directory.Exists(fred_folder) && !userSettings.LotsUseSQL)
            {
                return;
            }
        }

        private void mManual_Click(object sender, EventArgs e)
        {
            // Process.Start hands the stored address to the shell, which opens it in the default
            // handler.
            string link = (string)mManual.Tag;
            Process.Start(link);
        }

        private void resourcesToolStripMenuItem_Click(object sender, EventArgs e)
        {

        }

        private void importDataFromFREDPakToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Two checks must pass before the bulk import dialog opens: the folder option is set,
            // and the required tables exist in the configured folder and pak path.
            if (userSettings.FredDataBaseFolder == string.Empty)
            {
                MessageBox.Show("You need to specify the path to FRED in Options first!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else if (!Utils.RequiredTablesForFredBulkImportPresent(userSettings.FredDataBaseFolder, userSettings.FredPakPath))
            {
                MessageBox.Show("Tables required for bulk import are\nNURSING, PATIENT, DOCTOR from Fred and MED, PATDET.from Fred Pak\nNo all tables are present in the specified FRED folder.\nUnable to continue the bulk import." , "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            fmBulkImportFREDPak form = new fmBulkImportFREDPak();
            form.ShowDialog();
            form.Dispose();
        }

        private void bulkImportDataFromLotsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // In SQL mode both the folder check and the table check are skipped and the dialog
            // opens directly.
            if (userSettings.LotsDataBaseFolder == string.Empty && !userSettings.LotsUseSQL)
            {
                MessageBox.Show("You need to specify the path to Lots in Options first!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else if (!userSettings.LotsUseSQL && !Utils.RequiredTablesForLotsBulkImportPresent(userSettings.LotsDataBaseFolder))
            {
                MessageBox.Show("Tables required for bulk import are missing!\nUnable to continue the bulk import.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            fmBulkImportLots form = new fmBulkImportLots();
            form.ShowDialog();
            form.Dispose();
        }

        public void RefreshPatientListing()
        {
            // Does nothing when the patient list has never been opened.
            if (uPatient != null)
            {
                uPatient.loadData();
            }
        }

        internal void popPatientToPrintReportInfo(Patient patient)
        {
            // ureportInfo must already exist, which ShowReportInfo ensures; otherwise this throws
            // a null reference.
            ureportInfo.PopPatient(patient);
        }

        private void userReferenceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the address through the shell in the default handler.
            var url = "http://www.belbevex.example/userreferences130426";
            Process.Start(url);
        }

        private void logMeIn123comToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var url = "http://www.logmein123.com";
            Process.Start(url);
        }
        #region Left panel function links
        private void bDoctors_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }
        #endregion

        /// <summary>
        /// Dispatch uses the item Name set in InitializeComponent, not the visible text. For
        /// example the "Doctors" item has Name "bDoctors". Names without a case are ignored.
        /// </summary>
        private void xp_pnFile_ItemClick(object sender, XPTaskBarItemClickArgs e)
        {
            XPTaskBarItem item = e.XPTaskBarItem;
            switch (item.Name)
            {
                case "lnFacility":
                    ShowFacility();
                    break;
                case "lnPatient":
                    ShowPatient();
                    break;
                case "bDoctors":
                    ShowDoctors();
                    break;
                case "lndrug":
                    ShowDrug();
                    break;
                case "lnDirection":
                    ShowDirection();
                    break;
                case "pTorlarixCount":
                    ShowTorlarixCount();
                    break;
                case "pBulkSubstitution":
                    showBulkSubstitution();
                    break;
                case "pMessaging":
                    showMessaging();
                    break;
            }
        }

        /// <summary>
        /// Some names do not match their labels. The "DAA Volume Report" item is named
        /// lbStockControl and opens the DAA volume panel, not stock control.
        /// </summary>
        private void xp_pnReport_ItemClick(object sender, XPTaskBarItemClickArgs e)
        {
            XPTaskBarItem item = e.XPTaskBarItem;
            switch (item.Name)
            {
                case "lnFoils":
                    ShowFoil();
                    break;
                case "InFrontHeader":
                    ShowPrintFront();
                    break;
                case "InSigning":
                    ShowSigningSheet();
                    break;
                case "InDivider":
                    ShowPrintDivider();
                    break;
                case "lnReportInfo":
                    ShowReportInfo();
                    break;
                case "lnPMP":
                    ShowPMP();
                    break;
                case "bDrugUsageReport":
                    ShowDrugUsageReport();
                    break;
                case "pScriptRequestReport":
                    ShowScriptRequestReport();
                    break;
                case "lbStockControl":
                    ShowDAAVolDataReport();
                    break;
                case "lbPatientReport":
                    ShowPatientOrderLogReport();
                    break;
                case "pOutdatePrescriptionreport":
                    ShowPatientWithOutdatedDrugs();
                    break;

            }
        }

        /// <summary>
        /// Only items whose Name matches a case do anything. Import and export cases open modal
        /// forms, and the rest show cached workspace controls.
        /// </summary>
        private void xp_pnExchange_ItemClick(object sender, XPTaskBarItemClickArgs e)
        {
            XPTaskBarItem item = e.XPTaskBarItem;
            switch (item.Name)
            {
                case "pImportFred":
                    ShowImportFred();
                    break;
                case "pImportFromLots":
                    ShowImportFromLots();
                    break;
                case "exportdruglinkLabel":
                    ShowExportDrugXML();
                    break;
                case "importdrugfromxmllinkLabel":
                    ShowImportFromXML();
                    break;
                case "importdatafrompersopaklinkLabel":
                    ShowImportFromPersopak();
                    break;
                case "websterLinkLabel":
                    ShowImportFromWebster();
                    break;
                case "importdrugfromMIMSlinklabel":
                    ShowMIMS();
                    break;
                case "lnDownloadDrugPhotos":
                    ShowDownloadDrugPhotos();
                    break;
                case "pConnectToICareHealth":
                    ShowConnectToICareHealth();
                    break;
                case "bSendSachetOrders":
                    ShowSendSachetOrders();
                    break;
                case "pOrderHistory":
                    ShowOrderHistory();
                    break;
                case "pScriptTracking":
                    ShowScriptTracking();
                    break;
            }
        }

        /// <summary>
        /// Same lazy create-then-front pattern as the other Show methods, with the form passed to
        /// the control.
        /// </summary>
        private void ShowOrderHistory()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (_uOrderHistory == null)
                {
                    _uOrderHistory = new UserControls.uOrderHistory(this);
                    _uOrderHistory.Dock = DockStyle.Fill;
                    panelWorkspace.Controls.Add(_uOrderHistory);
                }
                _uOrderHistory.BringToFront();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// The blank spacer item has no case and does nothing. For a system user Logout stops the
        /// updater and closes. Otherwise the current user is cleared and the login shown again; OK
        /// reapplies the label, form ACL, workspace ACL and user list, restarts the updater and
        /// resets cached controls, while cancel closes the form.
        /// </summary>
        private void xp_pnSettings_ItemClick(object sender, XPTaskBarItemClickArgs e)
        {
            XPTaskBarItem item = e.XPTaskBarItem;
            switch (item.Name)
            {
                case "bOptions":
                    ShowOptions();
                    break;
                case "klBackupRestore":
                    ShowBackupRestore();
                    break;
                case "lnEventlog":
                    ShowEventlog();
                    break;
                case "pUpdater":
                    ShowUpdater();
                    break;
                case "pTrainingQuickHelp":
                    ShowTrainingQuickHelp();
                    break;
                case "xpUsers":
                    ShowUser();
                    break;
                case "xpRoles":
                    ShowRole();
                    break;
                case "xpLogout":
                    if (userSettings.CurrentUser.IsSystemUser)
                    {
                        Utils.ShutdownUpdater(userSettings.UpdaterProcessName);
                        Close();
                        return;
                    }

                    Utils.ShutdownUpdater(userSettings.UpdaterProcessName);
                    userSettings.CurrentUser = null; // clear the login credentials so a different user can log in
                    FmUserLogin loginForm = new FmUserLogin(userSettings);
                    // This re-login checks DialogResult.OK, whereas fmPPP_Load checks LoginResult.
                    if (loginForm.ShowDialog() == DialogResult.OK)
                    {
                        userSettings.CurrentUser = loginForm.LoginUser;
                        userSettings.CurrentPharmacy = loginForm.CurrentPharmacy;
                        showLoginUser(userSettings.CurrentUser);
                        Utils.ApplyACL(this, userSettings.CurrentUser.Role);
                        applyACLtoTopUserControl();
                        RefreshACLToUserControls();
                        Utils.startupUpdater(userSettings.IsInstalledAsClient);

                        // Runs last, so the next Show of each reset feature builds a fresh control
                        // for the new user.
                        ResetUserControl();

                    }
                    else
                    {
                        Close();
                    }

                    break;
            }
        }

        /// <summary>
        /// Control.Dispose also takes each control out of panelWorkspace, and nulling the field
        /// makes the next Show create a new one. Fields it leaves alone, such as printpmp,
        /// patientReport and _uScriptTracking, keep their current instances.
        /// </summary>
        private void ResetUserControl()
        {
            if (uFacility != null)
            {
                uFacility.Dispose();
                uFacility = null;
            }
            if (uPatient != null)
            {
                uPatient.Dispose();
                uPatient = null;
            }
            if (uUser != null)
            {
                uUser.Dispose();
                uUser = null;
            }
            if (uRole != null)
            {
                uRole.Dispose();
                uRole = null;
            }
            if (uDrug != null)
            {
                uDrug.Dispose();
                uDrug = null;
            }
            if (uDirection != null)
            {
                uDirection.Dispose();
                uDirection = null;
            }
            if (uWarning != null)
            {
                uWarning.Dispose();
                uWarning = null;
            }
            if (uPrintFoil != null)
            {
                uPrintFoil.Dispose();
                uPrintFoil = null;
            }
            if (uPrintFrontLabel != null)
            {
                uPrintFrontLabel.Dispose();
                uPrintFrontLabel = null;
            }
            if (uPrintDivider != null)
            {
                uPrintDivider.Dispose();
                uPrintDivider = null;
            }
            if (uprintSigningSheet != null)
            {
                uprintSigningSheet.Dispose();
                uprintSigningSheet = null;
            }
            if (uoptions != null)
            {
                uoptions.Dispose();
                uoptions = null;
            }
            if (uStockControl != null)
            {
                uStockControl.Dispose();
                uStockControl = null;
            }
            if (uDAAVolDataReport != null)
            {
                uDAAVolDataReport.Dispose();
                uDAAVolDataReport = null;
            }
            if (ureportInfo != null)
            {
                ureportInfo.Dispose();
                ureportInfo = null;
            }
            if (editprofile != null)
            {
                editprofile.Dispose();
                editprofile = null;
            }
            if (drugUsageReport != null)
            {
                drugUsageReport.Dispose();
                drugUsageReport = null;
            }
            if (scriptRequestReport != null)
            {
                scriptRequestReport.Dispose();
                scriptRequestReport = null;
            }
            if (torlarixCount != null)
            {
                torlarixCount.Dispose();
                torlarixCount = null;
            }
            if (uDoctors != null)
            {
                uDoctors.Dispose();
                uDoctors = null;
            }
            if (uConnectToICare != null)
            {
                uConnectToICare.Dispose();
                uConnectToICare = null;
            }
            if (ucSSachetOrder != null)
            {
                ucSSachetOrder.Dispose();
                ucSSachetOrder = null;
            }
            if (_uOrderHistory != null)
            {
                _uOrderHistory.Dispose();
                _uOrderHistory = null;
            }
            if (_uBulkSubstitution != null)
            {
                _uBulkSubstitution.Dispose();
                _uBulkSubstitution = null;
            }
            if (_uImportICarePillBalance != null)
            {
                _uImportICarePillBalance.Dispose();
                _uImportICarePillBalance = null;
            }
            if (_uMessaging != null)
            {
                _uMessaging.Dispose();
                _uMessaging = null;
            }
        }

        /// <summary>
        /// Applies the role to every control in the workspace, including the logo picture boxes and
        /// the hidden validator and upload controls.
        /// </summary>
        private void applyACLtoTopUserControl()
        {
            if (panelWorkspace.Controls.Count > 0)
            {
                foreach (Control c in panelWorkspace.Controls)
                {
                    Utils.ApplyACL(c, userSettings.CurrentUser.Role);
                }
            }
        }

        /// <summary>
        /// A system user hides the whole login box. Anyone else gets a header made of first name,
        /// last name and the role name in brackets. The pharmacy item shows the current pharmacy's
        /// name when one is set and otherwise keeps its current text.
        /// </summary>
        private void showLoginUser(User user)
        {
            if (user.IsSystemUser)
            {
                xpLoginUser.Visible = false;
            }
            else
            {
                xpLoginUser.Text = string.Format("{0} {1} ({2})", user.FirstName, user.LastName, user.Role.RoleName);
            }
            foreach (XPTaskBarItem o in xpLoginUser.Items)
            {
                if (o.Name == "xpPharmacy" && userSettings.CurrentPharmacy != null)
                {
                    o.Text = userSettings.CurrentPharmacy.Name;
                }
            }
        }

        /// <summary>
        /// Standard lazy pattern: create, dock, add to panelWorkspace once, then bring to front on
        /// each call, with the wait cursor reset in finally.
        /// </summary>
        private void ShowFacility()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (uFacility == null)
                {
                    uFacility = new uListFacility(this);
                    uFacility.Dock = DockStyle.Fill;
                    panelWorkspace.Controls.Add(uFacility);
                }
                uFacility.BringToFront();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// UpdateList runs on every show, including the first, so the list is reloaded each time it
        /// is opened.
        /// </summary>
        private void ShowPatient()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (uPatient == null)
                {
                    uPatient = new uListPatient(this);
                    uPatient.Dock = DockStyle.Fill;
                    panelWorkspace.Controls.Add(uPatient);
                }
                uPatient.UpdateList();
                uPatient.BringToFront();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        /// <summary>
        /// Same as ShowPatient: the user list is reloaded on every show.
        /// </summary>
        private void ShowUser()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (uUser == null)
                {
                    uUser = new uListUser(this);
                    uUser.Dock = DockStyle.Fill;
                    panelWorkspace.Controls.Add(uUser);
                }
                uUser.UpdateList();
                uUser.BringToFront();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void ShowRole()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (uRole == null)
                {
                    uRole = new uListRole(this);
                    uRole.Dock = DockStyle.Fill;
                    panelWorkspace.Controls.Add(uRole);
                }
                uRole.UpdateList();
                uRole.BringToFront();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The full doctor list is reloaded each time the panel is shown.
        /// </summary>
        private void ShowDoctors()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (uDoctors == null)
                {
                    uDoctors = new UserControls.uListDoctor(this);
                    uDoctors.Dock = DockStyle.Fill;
                    panelWorkspace.Controls.Add(uDoctors);
                }
                uDoctors.ListAllDoctors();
                uDoctors.BringToFront();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void ShowDrug()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (uDrug == null)
                {
                    uDrug = new uListDrug();
                    uDrug.Dock = DockStyle.Fill;
                    panelWorkspace.Controls.Add(uDrug);
                }
                uDrug.BringToFront();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void ShowDirection()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (uDirection == null)
                {
                    uDirection = new uListDirection();
                    uDirection.Dock = DockStyle.Fill;
                    panelWorkspace.Controls.Add(uDirection);
                }
                uDirection.BringToFront();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// No wait cursor here. The control is created on first use and reused afterwards.
        /// </summary>
        private void showBulkSubstitution()
        {

            if (_uBulkSubstitution == null)
            {
                _uBulkSubstitution = new UserControls.uBulkMain();
                _uBulkSubstitution.Dock = DockStyle.Fill;
                panelWorkspace.Controls.Add(_uBulkSubstitution);
            }
            _uBulkSubstitution.BringToFront();

        }
        /// <summary>
        /// Public so that other controls can open the pill-balance import panel.
        /// </summary>
        public void showImportICarePillBalance()
        {

            if (_uImportICarePillBalance == null)
            {
                _uImportICarePillBalance = new UserControls.uImportICarePillBalance();
                _uImportICarePillBalance.Dock = DockStyle.Fill;
                panelWorkspace.Controls.Add(_uImportICarePillBalance);
            }
            _uImportICarePillBalance.BringToFront();

        }

        public void showMessaging()
        {

            if (_uMessaging == null)
            {
                _uMessaging = new UserControls.uMessaging();
                _uMessaging.Dock = DockStyle.Fill;
                panelWorkspace.Controls.Add(_uMessaging);
            }
            _uMessaging.BringToFront();

        }

        /// <summary>
        /// The task-bar item for this panel is enabled by ApplyAdditionalUIRules only when the
        /// licence is granted.
        /// </summary>
        private void ShowTorlarixCount()
        {
            if (torlarixCount == null)
            {
                torlarixCount = new UserControls.uTorlarixCount(this);
                torlarixCount.Dock = DockStyle.Fill;
                panelWorkspace.Controls.Add(torlarixCount);
            }
            torlarixCount.BringToFront();
        }
        /// <summary>
        /// A new control is only created, while an existing one is reset with init(). Either way a
        /// pending printer change is then applied once.
        /// </summary>
        public void ShowFoil()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (uPrintFoil == null)
                {
                    uPrintFoil = new UserControls.uPrintFoil(this);
                    uPrintFoil.Dock = DockStyle.Fill;
                    panelWorkspace.Controls.Add(uPrintFoil);
                }
                else
                {
                    uPrintFoil.init();
                }
                if (isNewPrinterSetting_Foil)
                {
                    uPrintFoil.RefreshPrinterSetting();
                    isNewPrinterSetting_Foil = false;
                }
                uPrintFoil.BringToFront();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Same flow as ShowFoil, using the front-label control and its own printer flag.
        /// </summary>
        public void ShowPrintFront()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (uPrintFrontLabel == null)
                {
                    uPrintFrontLabel = new UserControls.uPrintFrontLabel(this);
                    uPrintFrontLabel.Dock = DockStyle.Fill;
                    panelWorkspace.Controls.Add(uPrintFrontLabel);
                }
                else
                {
                    uPrintFrontLabel.init();
                }
                if (isNewPrinterSetting_FontLabel)
                {
                    uPrintFrontLabel.RefreshPrinterSetting();
                    isNewPrinterSetting_FontLabel = false;
                }
                uPrintFrontLabel.BringToFront();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Same flow as ShowFoil, using the signing-sheet control and its own printer flag.
        /// </summary>
        public void ShowSigningSheet()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (uprintSigningSheet == null)
                {
                    uprintSigningSheet = new UserControls.uPrintSigningSheet();
                    uprintSigningSheet.Dock = DockStyle.Fill;
                    panelWorkspace.Controls.Add(uprintSigningSheet);
                }
                else
                {
                    uprintSigningSheet.init();
                }
                if (isNewPrintERSetting_Signing)
                {
                    uprintSigningSheet.RefreshPrinterSetting();
                    isNewPrintERSetting_Signing = false;
                }
                uprintSigningSheet.BringToFront();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Same flow as ShowFoil, using the divider control and its own printer flag.
        /// </summary>
        private void ShowPrintDivider()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (uPrintDivider == null)
                {
                    uPrintDivider = new UserControls.uPrintDivider();
                    uPrintDivider.Dock = DockStyle.Fill;
                    panelWorkspace.Controls.Add(uPrintDivider);
                }
                else
                {
                    uPrintDivider.init();
                }
                if (isNewPrinterSetting_Divider)
                {
                    uPrintDivider.RefreshPrinterSetting();
                    isNewPrinterSetting_Divider = false;
                }
                uPrintDivider.BringToFront();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// An existing report-info control is reset with init() before it is shown again.
        /// </summary>
        public void ShowReportInfo()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (ureportInfo == null)
                {
                    ureportInfo = new UserControls.uReportInfo();
                    ureportInfo.Dock = DockStyle.Fill;
                    panelWorkspace.Controls.Add(ureportInfo);
                }
                else
                {
                    ureportInfo.init();
                }
                ureportInfo.BringToFront();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        public void ShowPMP()
        {
            if (printpmp == null)
            {
                printpmp = new UserControls.uPrintPMP(this);
                printpmp.Dock = DockStyle.Fill;
                panelWorkspace.Controls.Add(printpmp);
            }
            printpmp.BringToFront();
        }
        private void ShowDrugUsageReport()
        {
            if (drugUsageReport == null)
            {
                drugUsageReport = new UserControls.uDrugUsageReport(this);
                drugUsageReport.Dock = DockStyle.Fill;
                panelWorkspace.Controls.Add(drugUsageReport);
            }
            drugUsageReport.BringToFront();
        }

        /// <summary>
        /// init() runs after BringToFront on every show, including the first.
        /// </summary>
        private void ShowScriptRequestReport()
        {
            if (scriptRequestReport == null)
            {
                scriptRequestReport = new UserControls.uScriptRequestReport(this);
                scriptRequestReport.Dock = DockStyle.Fill;
                panelWorkspace.Controls.Add(scriptRequestReport);
            }
            scriptRequestReport.BringToFront();
            scriptRequestReport.init();
        }

        /// <summary>
        /// Same entry point that the task bar uses, so the panel is refreshed when it is reopened.
        /// </summary>
        private void ShowDAAVolDataReport()
        {
            openDAAVolDataReportPanel();
        }
        private void ShowPatientWithOutdatedDrugs()
        {
            if (_uOutdatedPrescriptionReport == null)
            {
                _uOutdatedPrescriptionReport = new UserControls.uOutdatedPrescriptionReport();
                _uOutdatedPrescriptionReport.Dock = DockStyle.Fill;
                panelWorkspace.Controls.Add(_uOutdatedPrescriptionReport);

            }
            _uOutdatedPrescriptionReport.BringToFront();

        }

        private void ShowPatientOrderLogReport()
        {
            if (patientReport == null)
            {
                patientReport = new UserControls.uPatientReport();
                patientReport.Dock = DockStyle.Fill;
                panelWorkspace.Controls.Add(patientReport);
            }
            patientReport.BringToFront();
        }

        /// <summary>
        /// Each of these import and export entries shows a modal dialog and disposes it once the
        /// dialog closes.
        /// </summary>
        private void ShowImportFred()
        {
            var form = new fmImportFromFRED();
            form.ShowDialog();
            form.Dispose();
        }

        private void ShowImportFromLots()
        {
            var form = new fmImportFromLots();
            form.ShowDialog();
            form.Dispose();
        }

        private void ShowExportDrugXML()
        {
            fmExportDrugXML form = new fmExportDrugXML();
            form.ShowDialog();
            form.Dispose();
        }

        private void ShowImportFromXML()
        {
            fmImportFromXML form = new fmImportFromXML();
            form.ShowDialog();
            form.Dispose();
        }

        private void ShowImportFromPersopak()
        {
            fmImportFromPersopak form = new fmImportFromPersopak();
            form.ShowDialog();
            form.Dispose();
        }
        private void ShowImportFromWebster()
        {
            fmImportFromWebster form = new fmImportFromWebster();
            form.ShowDialog();
            form.Dispose();
        }
        private void ShowMIMS()
        {
            fmMIMS form = new fmMIMS();
            form.ShowDialog();
            form.Dispose();
        }

        private void ShowDownloadDrugPhotos()
        {
            // If the stored value does not start with "http", ignoring case through ToLower, a
            // fixed default is stored and saved before being opened.
            string link = userSettings.Get(Consts.DRUG_PHOTO_DOWNLOAD_URL);
            if (!link.ToLower().StartsWith("http"))
            {
                link = "http://www.mybelbevex.example/download/release.zip";
                userSettings.Set(Consts.DRUG_PHOTO_DOWNLOAD_URL, "http://www.mybelbevex.example/download/release.zip");
                userSettings.Save();
            }
            Process.Start(link);
        }
        private void ShowConnectToICareHealth()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (uConnectToICare == null)
                {
                    uConnectToICare = new UserControls.uICareHealthInterface(this);
                    uConnectToICare.Dock = DockStyle.Fill;
                    panelWorkspace.Controls.Add(uConnectToICare);
                }
                uConnectToICare.BringToFront();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Two preconditions: the export folder must exist and a pharmacy ID must be set. Each
        /// failure opens Options, which ShowOptions guarantees exists, and moves to the matching
        /// tab or field before returning.
        /// </summary>
        private void ShowSendSachetOrders()
        {
            if (!Directory.Exists(userSettings.SachetDATFileExportFolder))
            {
                MessageBox.Show("You must set the sachet DAT files export folder in Options first!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ShowOptions();
                uoptions.showFilePathTab();
                return;
            }
            if (string.IsNullOrEmpty(userSettings.PharmacyID))
            {
                MessageBox.Show("You must set the Pharmcy ID in Options first!", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                ShowOptions();
                uoptions.showFirstPageAndSetFocusToPhrmacyID();
                return;
            }
            try
            {
                Cursor = Cursors.WaitCursor;
                if (ucSSachetOrder == null)
                {
                    ucSSachetOrder = new UserControls.uSendSachetOrders(this);
                    ucSSachetOrder.Dock = DockStyle.Fill;
                    panelWorkspace.Controls.Add(ucSSachetOrder);
                }
                ucSSachetOrder.BringToFront();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Standard lazy pattern. ShowSendSachetOrders relies on uoptions being non-null after this
        /// call.
        /// </summary>
        private void ShowOptions()
        {
            try
            {

                Cursor = Cursors.WaitCursor;
                if (uoptions == null)
                {
                    uoptions = new UserControls.uOptions(this);
                    uoptions.Dock = DockStyle.Fill;
                    panelWorkspace.Controls.Add(uoptions);
                }
                uoptions.BringToFront();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }
        private void ShowBackupRestore()
        {
            var form = new fmBackupRestore();
            form.ShowDialog();
            form.Dispose();
        }

        /// <summary>
        /// The chosen dates are widened to whole days. The date form is disposed on both branches,
        /// before the log preview in the OK case.
        /// </summary>
        private void ShowEventlog()
        {
            fmSelectDates selectForm = new fmSelectDates();
            selectForm.ShowDialog();
            if (selectForm.DialogResult == DialogResult.OK)
            {
                var fromDate = Utils.ToStartOfDay(selectForm.FromDate);
                var toDate = Utils.ToEndOfDay(selectForm.ToDate);
                selectForm.Dispose();
                showEventLog(fromDate, toDate);
            }
            else
            {
                selectForm.Dispose();
            }
        }

        /// <summary>
        /// Starts the updater on demand. The returned process name is not stored in userSettings
        /// here.
        /// </summary>
        private void ShowUpdater()
        {
            Utils.startupUpdater(userSettings.IsInstalledAsClient);
        }

        /// <summary>
        /// The target address depends on the variant flag and is opened through the shell.
        /// </summary>
        private void ShowTrainingQuickHelp()
        {
            var url = "www.belbevex.example/training20150701";
            if (userSettings.ForCybeLix)
            {
                url = "https://belbevex.desk.example/";
            }
            Process.Start(url);
        }

        /// <summary>
        /// Uploads only in the ForCybeLix variant. It runs at start-up from DoSomeWork and on every
        /// tick of timerUploasSachetOrders.
        /// </summary>
        public void UploadSachetOrders()
        {
            if(userSettings.ForCybeLix)
            {
                uUploadSachetOrder1.Upload(userSettings);
            }
        }

        private void xpLoginUser_ItemClick(object sender, XPTaskBarItemClickArgs e)
        {
            // Only the alert item does anything. Clicking the pharmacy name item is ignored.
            XPTaskBarItem item = e.XPTaskBarItem;
            switch (item.Name)
            {
                case "pAlert":
                    var form = new fmAlert();
                    form.ShowDialog();
                    form.Dispose();
                    break;
            }
        }

        /// <summary>
        /// Collects one Alert for each facility whose IsPackingDueYesterdayTodayOrTomorrow is true,
        /// shows the pAlert item if any were found and hides it otherwise. When the login box has
        /// no item collection, an empty list is returned and visibility is left unchanged.
        /// </summary>
        private List<Alert> checkAlert()
        {
            List<Alert> result = new List<Alert>();

            if (xpLoginUser.Items == null)
            {
                return result;
            }
            Facility[] facilities = Facility.FindAll();
            foreach (Facility facility in facilities)
            {
                if (facility.IsPackingDueYesterdayTodayOrTomorrow)
                {
                    Alert alert = new Alert();
                    alert.Facility = facility;
                    result.Add(alert);
                }
            }
            if (result.Count > 0)
            {
                foreach (XPTaskBarItem o in xpLoginUser.Items)
                {
                    if (o.Name == "pAlert")
                    {
                        o.Visible = true;
                    }
                }
            }
            else
            {
                foreach (XPTaskBarItem o in xpLoginUser.Items)
                {
                    if (o.Name == "pAlert")
                    {
                        o.Visible = false;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// The timer is stopped during the work and started again afterwards, so the next tick
        /// comes a full interval (300000 ms, five minutes, from InitializeComponent) after this one
        /// finishes.
        /// </summary>
        private void timerUploasSachetOrders_Tick(object sender, EventArgs e)
        {
            timerUploasSachetOrders.Stop();
            UploadSachetOrders();
            uScriptTrackingValidator1.ValidateScripts(userSettings);
            timerUploasSachetOrders.Start();
        }

        /// <summary>
        /// Only the user list is reloaded. Other cached controls are not touched here.
        /// </summary>
        public void RefreshACLToUserControls()
        {
            if (uUser != null)
            {
                uUser.loadData();
            }
        }

        /// <summary>
        /// Init runs after BringToFront on every show, so the tracking view is refreshed each time
        /// it is opened.
        /// </summary>
        private void ShowScriptTracking()
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                if (_uScriptTracking == null)
                {
                    _uScriptTracking = new UserControls.uScriptTracking();
                    _uScriptTracking.Dock = DockStyle.Fill;
                    panelWorkspace.Controls.Add(_uScriptTracking);
                }
                _uScriptTracking.BringToFront();
                _uScriptTracking.Init();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// The validator passes its list of validated scripts as sender. For a non-empty list every
        /// item in the data-exchange box loses its image except pScriptTracking, which gets index
        /// 0, the single flag image in imageList1. An empty list leaves the images unchanged, and
        /// any exception, including a failed cast, is swallowed.
        /// </summary>
        private void uScriptTrackingValidator1_ScriptsValidated(object sender, EventArgs e)
        {
            try
            {
                List<ScriptTracking> validatedScripts = (List<ScriptTracking>)sender;
                if (validatedScripts.Count > 0)
                {
                    foreach (XPTaskBarItem o in xp_pnExchange.Items)
                    {
                        if (o.Name == "pScriptTracking")
                        {
                            o.ImageIndex = 0;
                        }
                        else
                        {
                            o.ImageIndex = -1;
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }
}
