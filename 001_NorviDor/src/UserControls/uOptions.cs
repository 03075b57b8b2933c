/*
 * Shows the program's settings as tab pages and writes them back on Save. buildOptions describes
 * each setting as an Option, and addRow turns it into a check box, printer combo or text box. It
 * adds the control to a page and appends the Option to options, so buildOptions must run before
 * loadData. loadData fills the boxes from UserSettings, or from CybeLixConfigurations by
 * reflection, and fills the fixed Pharmacy page from the first Pharmacy record. saveOptions
 * reverses that path: it sets every key, saves the settings and the Pharmacy record, and, for
 * CybeLix, writes the configuration as encrypted JSON.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Common;
using Newtonsoft.Json;
using NorviDor.Objs;

namespace NorviDor.UserControls
{
    /// <summary>
    /// The settings of the program: the pharmacy details (kept in the Pharmacy record), and the
    /// keys of Consts that the program reads through UserSettings.Get, kept in the settings file.
    /// For CybeLix its tab holds the settings of its configuration file, which UserSettings reads
    /// at start: the upload paths uSendSachetOrders checks, the DORPTS path uQuickDispense asks for,
    /// and the server the updater fetches the medicine file from.
    /// </summary>
    public partial class uOptions : UserControl
    {
        /// <summary>
        /// One setting of the settings file. A flag is stored as "True"/"False"; an empty value
        /// means the reader's own default, shown here as Default.
        /// </summary>
        private class Option
        {
            /// <summary>
            /// The settings key, or for a CybeLix option the name of the CybeLixConfig property
            /// that loadData and saveOptions reach by reflection.
            /// </summary>
            public string Key;
            public string Text;
            /// <summary>
            /// Shown when the stored value is empty. CybeLix options leave it null because loadData
            /// never uses it for them.
            /// </summary>
            public string Default;
            public bool IsFlag;
            public bool IsFolder;
            public bool IsPassword;
            /// <summary>
            /// The box is a combo listing the installed printers instead of a text box.
            /// </summary>
            public bool IsPrinter;
            /// <summary>The key is a property of CybeLixConfig.</summary>
            public bool IsCybeLix;
            /// <summary>
            /// The control made by addRow. loadData and saveOptions go through its Text, or its
            /// Checked state for a flag.
            /// </summary>
            public Control Box;
        }

        /// <summary>
        /// Kept in the order addRow was called, which starts with the File Paths page.
        /// showFilePathTab relies on this to reach the first folder box through index 0.
        /// </summary>
        private readonly List<Option> options = new List<Option>();

        private TabControl tabOptions;
        private TabPage tpPharmacy;
        private TabPage tpFilePaths;
        private TabPage tpPrinting;
        private TabPage tpSachet;
        private TabPage tpDataExchange;
        private TabPage tpCybeLix;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Label label5;
        private TextBox txPharmacyName;
        private TextBox txPharmacyID;
        private TextBox txApprovalNumber;
        private TextBox txPhone;
        private TextBox txAddress;
        private Panel pnButtons;
        private Button bSave;
        private Button bUndo;

        public uOptions(fmPPP fm)
        {
            InitializeComponent();
            buildOptions();
            loadData();
            Utils.ApplyACL(this, fmPPP.userSettings.CurrentUser.Role);
        }

        private void buildOptions()
        {
            // Each page starts at y = 15 and addRow moves down 28 per row. For example, the fifth
            // row on a page sits at 15 + 4 × 28 = 127.
            int y = 15;
            foreach (var o in new[] {
                folder(Consts.SACHET_DAT_FILE_EXPORT_FOLDER, "Sachet DAT files export folder"),
                folder(Consts.FRED_DBFS_FOLDER, "FRED folder"),
                folder(Consts.FREDPAK_DBFS_FOLDER, "FREDPak folder"),
                folder(Consts.LOTS_DATABASE_FOLDER, "Lots database folder") })
            {
                addRow(tpFilePaths, o, ref y);
            }

            y = 15;
            // The order of this array is the order on the Printing page. The four printer combos
            // come first, then the flags and the number fields.
            foreach (var o in new[] {
                printer(PrintFormatType.FOIL, "Foil printer"),
                printer(PrintFormatType.FONTLABEL, "Front label printer"),
                printer(PrintFormatType.DIVIDERLABEL, "Divider label printer"),
                printer(PrintFormatType.SIGNINGSHEET, "Signing sheet printer"),
                flag(Consts.LIST_PATIENT_BY_ROOM, "List patients by room", false),
                flag(Consts.PRINT_FOIL_LABEL, "Print foil label", false),
                flag(Consts.PRINT_PACK_NUMBER, "Print pack number", false),
                flag(Consts.PRINT_DO_NOT_CRUSH, "Print 'do not crush'", false),
                flag(Consts.SETTING_SHOW_PRINT_DATE_ON_FOIL, "Show print date on foil", false),
                flag(Consts.SHOW_DATES_IN_WEEKLY_PPAK, "Show dates in weekly PPAK", false),
                flag(Consts.PRINT_GENERIC_NAME_FIRST, "Print generic name first", false),
                flag(Consts.PRINT_GENERIC_NAME_STRENGTH_FORM_ONLY, "Print generic name, strength and form only", false),
                flag(Consts.PRINT_TRADE_NAME_STRENGTH_FORM_ONLY, "Print trade name, strength and form only", true),
                flag(Consts.REVERSE_FRONTLABEL_HEADINGS, "Reverse front label headings", false),
                flag(Consts.FRONT_LABEL_SHOW_PACK_START_DATE, "Show pack start date on front labels", true),
                flag(Consts.NO_PRINTING_UNPACKITEMS_IN_FRONTLABLES, "Do not print unpacked items on front labels", false),
                flag(Consts.PRINT_SPECIFIC_DAY_FRONT_LABEL, "Print front labels for specific days", true),
                flag(Consts.PRINT_DOSAGE_IN_UNIT_DOSE_FRONT_LABEL, "Print dosage on unit dose front labels", false),
                flag(Consts.PRINT_DIRECTION_IN_UNIT_DOSE_FRONT_LABEL, "Print direction on unit dose front labels", false),
                flag(Consts.HIDE_DOCTOR_SIGNATURE_IN_PATIENT_CHECKING_SHEET, "Hide doctor signature in patient checking sheets", false),
                flag(Consts.PRINT_NURSENAMES_INITITALS_IN_SIGNINGSHEETS, "Print nurse names and initials in signing sheets", false),
                flag(Consts.USE_ACROBAT_FOR_PREVIEW, "Use the PDF viewer for previews", false),
                text(Consts.FOIL_DRUG_NAME_LENGTH, "Foil drug name length", "15"),
                text(Consts.FRONT_LABEL_DRUG_NAME_LENGTH, "Front label drug name length", "31"),
                text(Consts.FRONT_LABEL_UNIT_DOSE_DRUG_NAME_LENGTH, "Unit dose front label drug name length", "22"),
                text(Consts.FRONT_LABEL_PRN_DRUG_NAME_LENGTH, "PRN front label drug name length", "50"),
                text(Consts.USE_SMALLER_FONT_ONCE_MAX_ITEM_IS_OVER, "Use a smaller font once items per blister are over", "10") })
            {
                addRow(tpPrinting, o, ref y);
            }

            y = 15;
            foreach (var o in new[] {
                flag(Consts.TURN_ON_BLISTER, "Turn on blister packing", false),
                flag(Consts.TURN_OFF_SMART_FOIL, "Turn off smart foil", true),
                flag(Consts.PRINT_SPAK_FOIL_IN_REVERSE, "Print SPAK foils in reverse", false),
                flag(Consts.USE_PRINTER_PAPER_SIZE_FOR_SPAK, "Use the printer's paper size for SPAK", true),
                flag(Consts.SPAK_PRINT_DRUG_PHOTO, "Print drug photos on SPAK foils", false),
                text(Consts.SPAK_BUBBLE_FONT, "SPAK bubble font", ""),
                text(Consts.SPAK_BUBBLE_TOP, "SPAK bubble top", "284"),
                text(Consts.SPAK_BUBBLE_LEFT, "SPAK bubble left", "148"),
                text(Consts.SPAK_BUBBLE_WIDTH, "SPAK bubble width", "40"),
                text(Consts.SPAK_BUBBLE_HEIGHT, "SPAK bubble height", "24"),
                text(Consts.SPAK_BUBBLE_GAP, "SPAK bubble gap", "30"),
                text(Consts.SPAK_TOP_MARGIN, "SPAK top margin", "0"),
                text(Consts.SPAK_LEFT_MARGIN, "SPAK left margin", "0"),
                text(Consts.SPAK_PAPER_WIDTH, "SPAK paper width", "790"),
                text(Consts.SPAK_PAPER_HEIGHT, "SPAK paper height", "1250") })
            {
                addRow(tpSachet, o, ref y);
            }

            y = 15;
            foreach (var o in new[] {
                flag(Consts.FRED_DRUG_ONLY, "Search FRED drugs only", true),
                flag(Consts.WANT_TO_IMPORT_NEW_DRUGS_FROM_FRED, "Import new drugs from FRED", true),
                text(Consts.MAX_DAYS_FOR_LOTS_SCRIPT, "Maximum days to check scripts", "60"),
                flag(Consts.LOTS_USE_SQL, "Lots uses SQL Server", false),
                text(Consts.LOTS_SQL_HOST, "Lots SQL host", ""),
                text(Consts.LOTS_SQL_DATABASE, "Lots SQL database", ""),
                flag(Consts.LOTS_SQL_USE_TRUSTED_CONNECTION, "Lots SQL trusted connection", false),
                text(Consts.LOTS_SQL_USERNAME, "Lots SQL user name", ""),
                password(Consts.LOTS_SQL_PASSWORD, "Lots SQL password"),
                flag(Consts.WEBSTER_USE_ACCESS, "Webster uses Access", true),
                flag(Consts.WEBSTER_USE_SQL, "Webster uses SQL Server", false),
                text(Consts.WEBSTER_SQL_SERVERNAME, "Webster SQL server", ""),
                text(Consts.WEBSTER_SQL_DATABASE, "Webster SQL database", ""),
                flag(Consts.WEBSTER_SQL_TRUSTED_CONNECTION, "Webster SQL trusted connection", false),
                text(Consts.WEBSTER_SQL_USERNAME, "Webster SQL user name", ""),
                password(Consts.WEBSTER_SQL_PASSWORD, "Webster SQL password"),
                flag(Consts.PRACTICOUNT_PACKING_FOR_UNIT_DOSE, "TorlarixCount packing for unit dose", false),
                flag(Consts.PRACTICOUNT_RECORD_DATE_PACKED_BY_PACKER, "TorlarixCount records the date packed by the packer", false),
                text(Consts.DRUG_PHOTO_DOWNLOAD_URL, "Drug photo download URL", "") })
            {
                addRow(tpDataExchange, o, ref y);
            }

            y = 15;
            // nameof keeps each key equal to a CybeLixConfig property name, which GetProperty
            // needs. Only PathForDORPTS gets a browse button.
            foreach (var o in new[] {
                cybelix(nameof(CybeLixConfig.UploadRegularPath), "Upload path for regular orders"),
                cybelix(nameof(CybeLixConfig.UploadOutOfCyclePath), "Upload path for out of cycle orders"),
                cybelix(nameof(CybeLixConfig.PathForDORPTS), "Path to create DORPTS.DBF", true),
                cybelix(nameof(CybeLixConfig.DownloadServerIP), "Medicine file server"),
                cybelix(nameof(CybeLixConfig.DownloadUserName), "Medicine file user name"),
                cybelix(nameof(CybeLixConfig.DownloadPassword), "Medicine file password", isPassword: true),
                cybelix(nameof(CybeLixConfig.MedicineFileNamePrefix), "Medicine file name prefix") })
            {
                addRow(tpCybeLix, o, ref y);
            }
        }

        private static Option flag(string key, string text, bool def)
        {
            // The default is written in the same "True"/"False" form that loadData compares
            // against and saveOptions writes.
            return new Option { Key = key, Text = text, IsFlag = true, Default = def ? "True" : "False" };
        }

        private static Option text(string key, string text, string def)
        {
            return new Option { Key = key, Text = text, Default = def };
        }

        private static Option folder(string key, string text)
        {
            return new Option { Key = key, Text = text, Default = "", IsFolder = true };
        }

        /// <summary>
        /// The printer of a print format, under the key PrinterSettingsObj reads.
        /// </summary>
        private static Option printer(PrintFormatType type, string text)
        {
            // An enum value appended to a string gives its name, so PrintFormatType.FOIL is stored
            // under the key PRINTER_FOIL.
            return new Option { Key = "PRINTER_" + type, Text = text, Default = "", IsPrinter = true };
        }

        private static Option cybelix(string property, string text, bool isFolder = false, bool isPassword = false)
        {
            return new Option { Key = property, Text = text, IsFolder = isFolder, IsPassword = isPassword, IsCybeLix = true };
        }

        private static Option password(string key, string text)
        {
            return new Option { Key = key, Text = text, Default = "", IsPassword = true };
        }

        /// <summary>
        /// Puts the option's box on the page; the box is named after the key.
        /// </summary>
        private void addRow(TabPage page, Option o, ref int y)
        {
            // A flag is one check box that carries its own text, so it gets no separate label.
            if (o.IsFlag)
            {
                o.Box = new CheckBox { Text = o.Text, Location = new Point(15, y), Size = new Size(600, 22) };
            }
            else
            {
                // The label sits 3 pixels lower than the box so its text lines up with the box's
                // text.
                page.Controls.Add(new Label { Text = o.Text, Location = new Point(15, y + 3), Size = new Size(330, 20) });
                if (o.IsPrinter)
                {
                    // The combo keeps its default drop-down style. Its Text can therefore hold a
                    // stored printer name even when that printer is not in the list.
                    var cb = new ComboBox { Location = new Point(350, y), Size = new Size(330, 22) };
                    foreach (string name in PrinterSettings.InstalledPrinters)
                        cb.Items.Add(name);
                    o.Box = cb;
                }
                else
                    o.Box = new TextBox { Location = new Point(350, y), Size = new Size(o.IsFolder ? 330 : 250, 22), UseSystemPasswordChar = o.IsPassword };
                if (o.IsFolder)
                {
                    // A folder box is always a TextBox here, since no option is both a folder and
                    // a printer. bBrowse_Click relies on that when it casts the Tag.
                    var b = new Button { Text = "...", Location = new Point(685, y - 1), Size = new Size(30, 24), Tag = o.Box };
                    b.Click += bBrowse_Click;
                    page.Controls.Add(b);
                }
            }
            o.Box.Name = o.Key;
            page.Controls.Add(o.Box);
            options.Add(o);
            y += 28;
        }

        private void loadData()
        {
            UserSettings us = fmPPP.userSettings;
            foreach (Option o in options)
            {
                if (o.IsCybeLix)
                {
                    // The property is read as a string. A key that named no property would make
                    // GetProperty return null and this line throw.
                    o.Box.Text = (string)typeof(CybeLixConfig).GetProperty(o.Key).GetValue(us.CybeLixConfigurations);
                    continue;
                }
                // An empty stored value falls back to the default. For example, with nothing
                // stored for FOIL_DRUG_NAME_LENGTH the box shows 15.
                string v = us.Get(o.Key);
                if (v == "")
                {
                    v = o.Default;
                }
                if (o.IsFlag)
                {
                    ((CheckBox)o.Box).Checked = v == "True";
                }
                else
                {
                    o.Box.Text = v;
                }
            }

            // Without a Pharmacy record the boxes take the values of a new, unsaved Pharmacy.
            Pharmacy ph = Pharmacy.First() ?? new Pharmacy();
            txPharmacyName.Text = ph.Name;
            txPharmacyID.Text = ph.PharmacyID;
            txApprovalNumber.Text = ph.ApprovalNumber;
            txPhone.Text = ph.Phone;
            txAddress.Text = ph.Address;

            if (!us.ForCybeLix)
            {
                // Only the page is removed. The CybeLix entries stay in options and are still read
                // and set on CybeLixConfigurations.
                tabOptions.TabPages.Remove(tpCybeLix);
            }
        }

        /// <summary>
        /// Writes the settings file, the Pharmacy record and, for CybeLix, its configuration file.
        /// </summary>
        internal void saveOptions()
        {
            UserSettings us = fmPPP.userSettings;
            foreach (Option o in options)
            {
                if (o.IsCybeLix)
                {
                    // The value is set on the in-memory configuration. It reaches the
                    // configuration file only through the write at the end, and only for CybeLix.
                    typeof(CybeLixConfig).GetProperty(o.Key).SetValue(us.CybeLixConfigurations, o.Box.Text.Trim());
                }
                else if (o.IsFlag)
                {
                    // Flags are stored as "True"/"False", the form loadData tests for.
                    us.Set(o.Key, ((CheckBox)o.Box).Checked ? "True" : "False");
                }
                else
                {
                    // A cleared box stores an empty string, so the next loadData shows that
                    // option's Default again.
                    us.Set(o.Key, o.Box.Text.Trim());
                }
            }
            us.Save();
            // Open print screens reload their printer when shown again.
            fmPPP.ReSetPrinterSettingMark();

            // Updates the first Pharmacy record, or creates one when there is none.
            Pharmacy ph = Pharmacy.First() ?? new Pharmacy();
            ph.Name = txPharmacyName.Text.Trim();
            ph.PharmacyID = txPharmacyID.Text.Trim();
            ph.ApprovalNumber = txApprovalNumber.Text.Trim();
            ph.Phone = txPhone.Text.Trim();
            ph.Address = txAddress.Text.Trim();
            ph.SmartSave();
            // The pharmacy settings are reloaded after the record is saved, and the saved instance
            // then becomes CurrentPharmacy.
            us.loadPharmacySetting();
            us.CurrentPharmacy = ph;

            if (us.ForCybeLix)
            {
                CybeLixConfig cfg = us.CybeLixConfigurations;
                // The same file UserSettings.loadCybeLixSettings reads.
                string fName = string.Format("{0}\\{1}.json", Utils.GetCompanyWorkingFolder(), cfg.GetType().ToString());
                // The whole configuration is serialised to JSON, encrypted as a string and written
                // over any existing file.
                File.WriteAllText(fName, AESEncryptHelper.EncryptString(JsonConvert.SerializeObject(cfg)));
            }
        }

        public void showFilePathTab()
        {
            tabOptions.SelectedTab = tpFilePaths;
            // This is the first box on the File Paths page, because that page's options are built
            // first.
            options[0].Box.Select();
        }

        public void showFirstPageAndSetFocusToPhrmacyID()
        {
            tabOptions.SelectedTab = tpPharmacy;
            txPharmacyID.Select();
        }

        private void bSave_Click(object sender, EventArgs e)
        {
            // The pharmacy name is the only field checked before saving. When it is empty, the
            // Pharmacy page is shown and nothing is saved.
            if (txPharmacyName.Text.Trim().Length == 0)
            {
                MessageBox.Show("The pharmacy name must be given.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                showFirstPageAndSetFocusToPhrmacyID();
                return;
            }
            try
            {
                // An exception from saveOptions still restores the cursor and then propagates, so
                // the "Options saved" message appears only after a full save.
                Cursor = Cursors.WaitCursor;
                saveOptions();
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            MessageBox.Show("Options saved.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void bUndo_Click(object sender, EventArgs e)
        {
            // Refills every box from the stored settings and the Pharmacy record, which discards
            // any unsaved edits.
            loadData();
        }

        private void bBrowse_Click(object sender, EventArgs e)
        {
            // The Tag was set to the option's box in addRow.
            var box = (TextBox)((Button)sender).Tag;
            using (var dlg = new FolderBrowserDialog())
            {
                // The dialog opens at the folder already typed in the box, and the box changes
                // only when the user confirms with OK.
                dlg.SelectedPath = box.Text;
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    box.Text = dlg.SelectedPath;
                }
            }
        }

        private void InitializeComponent()
        {
            this.tabOptions = new TabControl();
            this.tpPharmacy = new TabPage();
            this.tpFilePaths = new TabPage();
            this.tpPrinting = new TabPage();
            this.tpSachet = new TabPage();
            this.tpDataExchange = new TabPage();
            this.tpCybeLix = new TabPage();
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.txPharmacyName = new TextBox();
            this.txPharmacyID = new TextBox();
            this.txApprovalNumber = new TextBox();
            this.txPhone = new TextBox();
            this.txAddress = new TextBox();
            this.pnButtons = new Panel();
            this.bSave = new Button();
            this.bUndo = new Button();
            this.tabOptions.SuspendLayout();
            this.tpPharmacy.SuspendLayout();
            this.tpFilePaths.SuspendLayout();
            this.pnButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabOptions
            // 
            this.tabOptions.Controls.Add(this.tpPharmacy);
            this.tabOptions.Controls.Add(this.tpFilePaths);
            this.tabOptions.Controls.Add(this.tpPrinting);
            this.tabOptions.Controls.Add(this.tpSachet);
            this.tabOptions.Controls.Add(this.tpDataExchange);
            this.tabOptions.Controls.Add(this.tpCybeLix);
            this.tabOptions.Dock = DockStyle.Fill;
            this.tabOptions.Name = "tabOptions";
            this.tabOptions.TabIndex = 0;
            // 
            // tpPharmacy
            // 
            this.tpPharmacy.Controls.Add(this.label1);
            this.tpPharmacy.Controls.Add(this.txPharmacyName);
            this.tpPharmacy.Controls.Add(this.label2);
            this.tpPharmacy.Controls.Add(this.txPharmacyID);
            this.tpPharmacy.Controls.Add(this.label3);
            this.tpPharmacy.Controls.Add(this.txApprovalNumber);
            this.tpPharmacy.Controls.Add(this.label4);
            this.tpPharmacy.Controls.Add(this.txPhone);
            this.tpPharmacy.Controls.Add(this.label5);
            this.tpPharmacy.Controls.Add(this.txAddress);
            this.tpPharmacy.Name = "tpPharmacy";
            this.tpPharmacy.Text = "Pharmacy";
            // 
            // label1
            // 
            this.label1.Location = new Point(15, 18);
            this.label1.Name = "label1";
            this.label1.Size = new Size(150, 20);
            this.label1.Text = "Pharmacy Name";
            // 
            // txPharmacyName
            // 
            this.txPharmacyName.Location = new Point(170, 15);
            this.txPharmacyName.MaxLength = 250;
            this.txPharmacyName.Name = "txPharmacyName";
            this.txPharmacyName.Size = new Size(400, 22);
            this.txPharmacyName.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.Location = new Point(15, 46);
            this.label2.Name = "label2";
            this.label2.Size = new Size(150, 20);
            this.label2.Text = "Pharmacy ID";
            // 
            // txPharmacyID
            // 
            this.txPharmacyID.Location = new Point(170, 43);
            this.txPharmacyID.MaxLength = 4;
            this.txPharmacyID.Name = "txPharmacyID";
            this.txPharmacyID.Size = new Size(80, 22);
            this.txPharmacyID.TabIndex = 1;
            // 
            // label3
            // 
            this.label3.Location = new Point(15, 74);
            this.label3.Name = "label3";
            this.label3.Size = new Size(150, 20);
            this.label3.Text = "Approval Number";
            // 
            // txApprovalNumber
            // 
            this.txApprovalNumber.Location = new Point(170, 71);
            this.txApprovalNumber.MaxLength = 100;
            this.txApprovalNumber.Name = "txApprovalNumber";
            this.txApprovalNumber.Size = new Size(200, 22);
            this.txApprovalNumber.TabIndex = 2;
            // 
            // label4
            // 
            this.label4.Location = new Point(15, 102);
            this.label4.Name = "label4";
            this.label4.Size = new Size(150, 20);
            this.label4.Text = "Phone";
            // 
            // txPhone
            // 
            this.txPhone.Location = new Point(170, 99);
            this.txPhone.MaxLength = 20;
            this.txPhone.Name = "txPhone";
            this.txPhone.Size = new Size(200, 22);
            this.txPhone.TabIndex = 3;
            // 
            // label5
            // 
            this.label5.Location = new Point(15, 130);
            this.label5.Name = "label5";
            this.label5.Size = new Size(150, 20);
            this.label5.Text = "Address";
            // 
            // txAddress
            // 
            this.txAddress.Location = new Point(170, 127);
            this.txAddress.MaxLength = 1024;
            this.txAddress.Multiline = true;
            this.txAddress.Name = "txAddress";
            this.txAddress.Size = new Size(400, 80);
            this.txAddress.TabIndex = 4;
            // 
            // tpFilePaths
            // 
            this.tpFilePaths.AutoScroll = true;
            this.tpFilePaths.Name = "tpFilePaths";
            this.tpFilePaths.Text = "File Paths";
            // 
            // tpPrinting
            // 
            this.tpPrinting.AutoScroll = true;
            this.tpPrinting.Name = "tpPrinting";
            this.tpPrinting.Text = "Printing";
            // 
            // tpSachet
            // 
            this.tpSachet.AutoScroll = true;
            this.tpSachet.Name = "tpSachet";
            this.tpSachet.Text = "Packing";
            // 
            // tpDataExchange
            // 
            this.tpDataExchange.AutoScroll = true;
            this.tpDataExchange.Name = "tpDataExchange";
            this.tpDataExchange.Text = "Data Exchange";
            // 
            // tpCybeLix
            // 
            this.tpCybeLix.AutoScroll = true;
            this.tpCybeLix.Name = "tpCybeLix";
            this.tpCybeLix.Text = "CybeLix";
            // 
            // pnButtons
            // 
            this.pnButtons.BackColor = Color.FromArgb(192, 192, 255);
            this.pnButtons.Controls.Add(this.bSave);
            this.pnButtons.Controls.Add(this.bUndo);
            this.pnButtons.Dock = DockStyle.Bottom;
            this.pnButtons.Name = "pnButtons";
            this.pnButtons.Size = new Size(1002, 45);
            // 
            // bSave
            // 
            this.bSave.Location = new Point(15, 8);
            this.bSave.Name = "bSave";
            this.bSave.Size = new Size(100, 30);
            this.bSave.TabIndex = 1;
            this.bSave.Text = "Save";
            this.bSave.Click += new EventHandler(this.bSave_Click);
            // 
            // bUndo
            // 
            this.bUndo.Location = new Point(125, 8);
            this.bUndo.Name = "bUndo";
            this.bUndo.Size = new Size(100, 30);
            this.bUndo.TabIndex = 2;
            this.bUndo.Text = "Undo";
            this.bUndo.Click += new EventHandler(this.bUndo_Click);
            // 
            // uOptions
            // 
            this.AutoScaleDimensions = new SizeF(7F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tabOptions);
            this.Controls.Add(this.pnButtons);
            this.Font = new Font("Arial", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "uOptions";
            this.Size = new Size(1002, 600);
            this.tabOptions.ResumeLayout(false);
            this.tpPharmacy.ResumeLayout(false);
            this.tpPharmacy.PerformLayout();
            this.tpFilePaths.ResumeLayout(false);
            this.tpFilePaths.PerformLayout();
            this.pnButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
