/*
 * Loads a workstation's options from a key=value text file in a given folder into an in-memory
 * table, reads eight print margins from a companion margin file, and restores cybelix options from
 * an encrypted JSON file in the company working folder. The constructor runs both loaders, so the
 * values are ready as soon as the object exists. Pharmacy details load separately through
 * loadPharmacySetting, which fills the PharmacyName that the licence check reads. Most typed
 * properties go through Get and Set on the shared table, turning its strings into flags, numbers,
 * folders and connection strings. Some setters call Save to rewrite the whole file at once; the
 * rest change memory only until Save runs.
 */
namespace NorviDor
{
    #region
    using Common;
    using Models;
    using Newtonsoft.Json;
    using NLog;
    using System;
    using System.Collections;
    using System.IO;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    #endregion
    /// <summary>
    /// Holds workstation settings as key=value text plus fixed print margins and cybelix options.
    /// All values are strings, so each flag getter decides its own default when the key is absent.
    /// </summary>
    public class UserSettings
    {
        /// <summary>
        /// Joined to fpath by both loadSettings and Save, so reading and writing always hit the
        /// same file.
        /// </summary>
        private const string SETTING_FILE = "ppp.settings";
        /// <summary>
        /// Folder given to the constructor; it holds the settings file and NorviDor.EXE.margin,
        /// while the cybelix JSON comes from the company working folder instead.
        /// </summary>
        private string fpath;
        /// <summary>
        /// Margins follow the line order of the margin file: the first line is FoilTop, the second
        /// FoilLeft, and so on, with SigningLeft the eighth; all stay 0 unless that file has at
        /// least eight lines.
        /// </summary>
        public decimal FoilTop { get; set; }
        public decimal FoilLeft { get; set; }
        public decimal FrontLabelTop { get; set; }
        public decimal FrontLabelLeft { get; set; }
        public decimal DividerTop { get; set; }
        public decimal DividerLeft { get; set; }
        public decimal SigningTop { get; set; }
        public decimal SigningLeft { get; set; }

        public User CurrentUser { get; set; }
        public CybeLixConfig CybeLixConfigurations { get; set; }

        public Pharmacy CurrentPharmacy { get; set; }
        public string UpdaterProcessName { get; set; }

        public DateTime placeholderFromDate { get; set; }

        /// <summary>
        /// Raw string store behind Get and Set. Keys compare case-sensitively under the default
        /// Hashtable comparer, and its enumeration order is not load order, so Save may write lines
        /// in a different order than they were read.
        /// </summary>
        private Hashtable settings = new Hashtable();

        // constructor
        public UserSettings(string _fpath)
        {
            this.FoilTop = 0;
            this.FrontLabelTop = 0;
            this.FrontLabelLeft = 0;

            fpath = _fpath;
            // StartupDirectory is a plain property holding the same folder; changing it later does
            // not move where settings are read or saved, since those use fpath.
            StartupDirectory = fpath;
            // Key/value settings and margins load first. Cybelix settings load from a separate
            // JSON file.
            this.loadSettings();
            this.loadCybeLixSettings();
        }

        /// <summary>
        /// Always leaves CybeLixConfigurations non-null. A missing file, bad decryption or bad JSON
        /// keeps the fresh default object, and the error is only logged.
        /// </summary>
        private void loadCybeLixSettings()
        {
            CybeLixConfigurations = new CybeLixConfig();
            // The file name is the full type name of CybeLixConfig, so renaming or moving that
            // class orphans any saved file.
            string fName = string.Format("{0}\\{1}.json", Utils.GetCompanyWorkingFolder(), CybeLixConfigurations.GetType().ToString());

            if (File.Exists(fName))
            {
                // Only decryption and deserialization are inside the try; an error while reading
                // the file itself is not caught here and leaves the constructor.
                var json = System.IO.File.ReadAllText(fName);
                try
                {
                    json = AESEncryptHelper.DecryptString(json);
                    CybeLixConfigurations = JsonConvert.DeserializeObject<CybeLixConfig>(json);
                }
                catch (Exception ex)
                {
                    logger.Error(ex.Message);
                }
            }
        }

        /// <summary>
        /// When the settings file is missing, the early return skips the margin file too, so every
        /// Get returns "" and every margin stays 0.
        /// </summary>
        private void loadSettings()
        {
            string fName = string.Format("{0}\\{1}", fpath, SETTING_FILE);
            if (!File.Exists(fName)) 
            {
                return;
            }

            string[] lines = File.ReadAllLines(fName);

            foreach(string line in lines) 
            {
                // Splitting into at most two parts keeps any later '=' in the value: "Path=a=b"
                // gives key "Path" and value "a=b". A line with no '=' yields one part and is
                // skipped. Nothing is trimmed, so "Key = x" stores key "Key ".
                string[] keyVal = line.Split(new char[] { '=' }, 2);
                // When a key repeats, the first occurrence wins; later duplicates are skipped
                // rather than overwriting it.
                if (keyVal.Length >= 2 && ! this.settings.ContainsKey (keyVal[0]))
                {
                    this.settings.Add(keyVal[0], keyVal[1]);
                }
            }

            // load extra info:
            fName = string.Format("{0}\\NorviDor.EXE.margin", fpath);
            if (File.Exists(fName))
            {
                string[] marginLines = File.ReadAllLines(fName);
                // Margins are all-or-nothing: a file with fewer than eight lines leaves every
                // margin unchanged, and lines after the eighth are ignored.
                if (marginLines.Length >= 8)
                {
                    this.FoilTop        = Utils.toDC(marginLines[0]);
                    this.FoilLeft       = Utils.toDC(marginLines[1]);
                    this.FrontLabelTop  = Utils.toDC(marginLines[2]);
                    this.FrontLabelLeft = Utils.toDC(marginLines[3]);
                    this.DividerTop     = Utils.toDC(marginLines[4]);
                    this.DividerLeft    = Utils.toDC(marginLines[5]);
                    this.SigningTop     = Utils.toDC(marginLines[6]);
                    this.SigningLeft    = Utils.toDC(marginLines[7]);
                }
            }
        }

        #region SettingsDatabase

        public string ApprovalNumber { get; set; }
        public string PharmacyID { get; set; }
        public string PharmacyName { get; set; }
        public string PharmacyPhone { get; set; }
        public string PharmacyAddress { get; set; }
        public string PharmacyHashCode { get; set; }
        public string PharmacyApprovalNumber { get; set; }

        /// <summary>
        /// Copies the first row of Pharmacy.FindAll into the flat pharmacy properties; with null or
        /// no rows each of them is set to "". PharmacyHashCode receives the row's
        /// TorlarixCountLicenceKey.
        /// </summary>
        public void loadPharmacySetting()
        {
            Pharmacy[] pharmacy = Pharmacy.FindAll();
            if (pharmacy!=null && pharmacy.Length > 0)
            {
                this.ApprovalNumber = pharmacy[0].ApprovalNumber;
                this.PharmacyID = pharmacy[0].PharmacyID;
                this.PharmacyName = pharmacy[0].Name;
                this.PharmacyPhone = pharmacy[0].Phone;
                this.PharmacyAddress = pharmacy[0].Address;
                this.PharmacyHashCode = pharmacy[0].TorlarixCountLicenceKey;
            }
            else
            {
                // init
                this.ApprovalNumber = "";
                this.PharmacyID = "";
                this.PharmacyName = "";
                this.PharmacyPhone = "";
                this.PharmacyAddress = "";
                this.PharmacyHashCode = "";
            }
        }

        #endregion

        /// <summary>
        /// Returns "" rather than null for a missing key, which is why flag getters compare against
        /// "" when picking a default.
        /// </summary>
        public string Get(string key)
        {
            if (!this.settings.ContainsKey (key)) {
                return "";
            }
            return (string)this.settings[key];
        }

        /// <summary>
        /// Adds or overwrites in memory only; nothing reaches disk until Save is called.
        /// </summary>
        public void Set(string key, string val)
        {
            if (!this.settings.ContainsKey (key)) {
                this.settings.Add (key, val);
                return ;
            }
            this.settings[key] = val;
        }

        /// <summary>
        /// Rewrites the whole settings file from the table, one "key=value" line per entry, each
        /// ending in "\n". A write failure is logged and swallowed, so callers get no signal that
        /// the save did not happen.
        /// </summary>
        public void Save()
        {
            StringBuilder buffer = new StringBuilder();
            foreach(string k in this.settings.Keys) {
                buffer.Append(string.Format("{0}={1}\n", k, this.settings[k]));
            }

            string fName = string.Format("{0}\\{1}", fpath, SETTING_FILE);
            try 
            {
                File.WriteAllText(fName, buffer.ToString());
            }
            catch(Exception e)
            {
                logger.Error(e.Message);
            }
        }

        #region C_C_S_I

        /// <summary>
        /// Flags compare with "True" exactly and case-sensitively, so "true" or "1" read as false.
        /// The setters store "True"/"False" or Convert.ToString(bool), which produces the same
        /// spelling.
        /// </summary>
        public bool IsSortPatientByRoom
        {
            get
            {
                return Get(Consts.LIST_PATIENT_BY_ROOM) == "True";
            }
        }

        public bool IsPrintSpakFoilInReverse
        {
            get
            {
                return Get(Consts.PRINT_SPAK_FOIL_IN_REVERSE) == "True";
            }
        }

        public bool UsePrinterPaperSizeForSpak
        {
            get
            {
                // Any stored value other than "True", such as "False", turns this off; only an
                // absent key falls back to on.
                return Get(Consts.USE_PRINTER_PAPER_SIZE_FOR_SPAK) == "True" ||
                        Get(Consts.USE_PRINTER_PAPER_SIZE_FOR_SPAK) == ""; //default value;
            }
        }

        public string TorlarixCareApiURL
        {
            get
            {
                // Comes from Consts, not from the settings table, so it cannot differ per
                // workstation.
                return Consts.URL_BELBEVEX_API;
            }
        }

        public string TorlarixCareApiCheckPharmacyURL
        {
            get
            {
                return TorlarixCareApiURL + Consts.ACTION_CHECK_PHARMACY;
            }
        }

        #endregion

        public string StartupDirectory { get; set; }

        /// <summary>
        /// Runs a fresh Pharmacy.FindAll on every read and checks only the first row; no rows gives
        /// false.
        /// </summary>
        public bool TorlarixCountLicenceGranted
        {
            get
            {
                bool rs = false;

                Pharmacy[] pharmacy = Pharmacy.FindAll();
                if (pharmacy != null && pharmacy.Length > 0)
                {
                    // Uses the PharmacyName property set by loadPharmacySetting, not the row's own
                    // name. Example: if the name hashes to 1000, the stored key must parse to
                    // 11345 for the licence to count as granted.
                    var licenceNumber = PharmacyName.GetHashCode();
                    rs = Utils.ToI(pharmacy[0].TorlarixCountLicenceKey) == licenceNumber + 12345;
                }
                return rs;
            }
        }

        #region For Fred
        /// <summary>
        /// Linked only when the configured folder exists and contains patient.dbf; an unset key
        /// gives "", for which Directory.Exists returns false.
        /// </summary>
        public bool IsLinkedToFred
        {
            get
            {
                bool rs = false;

                string folder = Get(Consts.FRED_DBFS_FOLDER);
                if (Directory.Exists(folder))
                {
                    string fName = folder + "\\patient.dbf";
                    rs = File.Exists(fName);
                }

                return rs;
            }
        }
        #endregion

        #region For FredPak
        /// <summary>
        /// Same test as IsLinkedToFred, but looks for patdet.dbf in the FredPak folder.
        /// </summary>
        public bool IsLinkedToFredPak
        {
            get
            {
                bool rs = false;

                string folder = Get(Consts.FREDPAK_DBFS_FOLDER);
                if (Directory.Exists(folder))
                {
                    string fName = folder + "\\patdet.dbf";
                    rs = File.Exists(fName);
                }

                return rs;
            }
        }
        #endregion

        #region For Lots
        public bool IsLinkedToLots
        {
            get
            {
                bool rs = false;

                // With SQL turned on, the link is reported without looking at the folder or
                // lots.mdb.
                if (LotsUseSQL)
                {
                    return true;
                }

                string folder = Get(Consts.LOTS_DATABASE_FOLDER);
                if (Directory.Exists(folder))
                {
                    string fName = folder + "\\lots.mdb";
                    rs = File.Exists(fName);
                }

                return rs;
            }
        }
        #endregion

        public string FredDataBaseFolder
        {
            get 
            {
                return Get(Consts.FRED_DBFS_FOLDER);
            }
        }

        public string LotsDataBaseFolder
        {
            get
            {
                return Get(Consts.LOTS_DATABASE_FOLDER);
            }
        }

        public bool IsSearchFredDrugOnly
        {
            get
            {
                string result = Get(Consts.FRED_DRUG_ONLY);
                return result == "" || result == "True"; // search drugs only is default is nothing is set;
            }
        }

        public int FrontLabelMaxItemPerBilster
        {
            get
            {
                return Utils.ToI(Get(Consts.FRONT_LABEL_MAX_ITEM_PER_BLISTER), 10);
            }
        }

        public int MaxDayAllowedForImportingScript
        {
            get
            {
                // Shares MAX_DAYS_FOR_LOTS_SCRIPT with MaxDaysToCheckScript, so setting that
                // property changes this value too; the calls pass different second arguments to
                // Utils.ToI (42 here, 60 there).
                return Utils.ToI(Get(Consts.MAX_DAYS_FOR_LOTS_SCRIPT), 42);
            }
        }

        public string FredPakPath
        {
            get
            {
                return Get(Consts.FREDPAK_DBFS_FOLDER);
            }
        }

        public bool IsInstalledAsClient
        {
            get
            {
                return Get(Consts.INSTALL_AS_CLIENT) == "True";
            }
        }

        public bool IsToPrintSpecificDayFrontLabel
        {
            get
            {
                string result = Get(Consts.PRINT_SPECIFIC_DAY_FRONT_LABEL);
                return result == "" || result == "True";
            }
        }

        public bool IsToUseAcrobatForPreview
        {
            get
            {
                string result = Get(Consts.USE_ACROBAT_FOR_PREVIEW);
                return result == "True";
            }
        }

        public bool IsToPrintUnpackedItemInFrontLabel
        {
            get
            {
                // The stored key is the negative form, so this inverts it: "" or "False" means
                // print unpacked items, while "True" or any other value means don't.
                string result = Get(Consts.NO_PRINTING_UNPACKITEMS_IN_FRONTLABLES);
                return result == "" || result == "False";
            }
        }

        public bool IsToPrintGenericNameStrengthFormOnly
        {
            get
            {
                string result = Get(Consts.PRINT_GENERIC_NAME_STRENGTH_FORM_ONLY);
                return result == "True";
            }
        }

        public bool IsToPrintTradeNameStrengthFormOnly
        {
            get
            {
                string result = Get(Consts.PRINT_TRADE_NAME_STRENGTH_FORM_ONLY);
                // Absent key reads as true; only a stored value other than "True" turns it off.
                return result == "" || result == "True";
            }
        }

        public bool IsToPrintGenericNameFirst
        {
            get
            {
                string result = Get(Consts.PRINT_GENERIC_NAME_FIRST);
                return result == "True";
            }
        }

        public bool IsToPrintFoilLabel
        {
            get
            {
                string result = Get(Consts.PRINT_FOIL_LABEL);
                return result == "True";
            }
        }

        public bool IsToPrintPackNumber
        {
            get
            {
                string result = Get(Consts.PRINT_PACK_NUMBER);
                return result == "True";
            }
        }

        public bool IsToPrintDonotCrush
        {
            get
            {
                string result = Get(Consts.PRINT_DO_NOT_CRUSH);
                return result == "True";
            }
        }

        public bool HideDoctorSignatureAreaInPatientCheckingSheet
        {
            get
            {
                string result = Get(Consts.HIDE_DOCTOR_SIGNATURE_IN_PATIENT_CHECKING_SHEET);
                return result == "True";
            }
        }

        public bool ShowDatesInWeeklyPPAK
        {
            get
            {
                string result = Get(Consts.SHOW_DATES_IN_WEEKLY_PPAK);
                return result == "True";
            }
        }

        public bool PrintDosageInUnitDoseFrontLabel
        {
            get
            {
                string result = Get(Consts.PRINT_DOSAGE_IN_UNIT_DOSE_FRONT_LABEL);
                return result == "True";
            }
        }

        /// <summary>
        /// Setting this to true forces ForCybeLix to "False", so at most one of the two is ever
        /// stored as "True" through these setters.
        /// </summary>
        public bool ForBelveNix
        {
            get
            {
                string result = Get(Consts.FOR_BELVENIX);
                return result == "True";
            }
            set
            {
                Set(Consts.FOR_BELVENIX, Convert.ToString(value));

                // Reads back through the getter so the check sees the value just stored; Save then
                // persists both flags together.
                if (ForBelveNix)
                {
                    Set(Consts.FOR_CYBELIX, "False");
                }
                Save();
            }
        }

        public bool ForCybeLix
        {
            get
            {
                string result = Get(Consts.FOR_CYBELIX);
                return result == "True";
            }
            set
            {
                // Mirror of ForBelveNix: turning this on turns that flag off before saving.
                Set(Consts.FOR_CYBELIX, Convert.ToString(value));

                if (ForCybeLix)
                {
                    Set(Consts.FOR_BELVENIX, "False");
                }
                Save();
            }
        }
        public bool TorlarixCountPackingForUnitDose
        {
            get
            {
                string result = Get(Consts.PRACTICOUNT_PACKING_FOR_UNIT_DOSE);
                return result == "True";
            }
        }

        public bool TorlarixCountRecordDatePackedByPacker
        {
            get
            {
                string result = Get(Consts.PRACTICOUNT_RECORD_DATE_PACKED_BY_PACKER);
                return result == "True";
            }
        }

        public bool PrintDirectionInUnitDoseFrontLabel
        {
            get
            {
                string result = Get(Consts.PRINT_DIRECTION_IN_UNIT_DOSE_FRONT_LABEL);
                return result == "True";
            }
        }

        public int MaxDaysToCheckScript
        {
            get
            {
                return Utils.ToI(Get(Consts.MAX_DAYS_FOR_LOTS_SCRIPT), 60);
            }
            // Saves immediately, and because the key is shared it also changes
            // MaxDayAllowedForImportingScript.
            set
            {
                Set(Consts.MAX_DAYS_FOR_LOTS_SCRIPT, Utils.ToZ(value));
                Save();
            }
        }

        public bool WantToImportNewDrugsFromFRED
        {
            get
            {
                string result = Get(Consts.WANT_TO_IMPORT_NEW_DRUGS_FROM_FRED);
                // Absent key counts as yes; the setter writes an explicit "True" or "False" and
                // saves.
                return result == "" || result == "True";
            }
            set
            {
                if (value)
                {
                    Set(Consts.WANT_TO_IMPORT_NEW_DRUGS_FROM_FRED, "True");
                }
                else
                {
                    Set(Consts.WANT_TO_IMPORT_NEW_DRUGS_FROM_FRED, "False");
                }
                Save();
            }
        }

        #region Sachet

        public bool TurnOffSmartFoil
        {
            get
            {
                string result = Get(Consts.TURN_OFF_SMART_FOIL);
                // Default is on: only an exact "False" gives false, while "", "True" or any other
                // text give true.
                if (result == "False")
                {
                    return false;
                }

                //default is ON
                return true;
            }

            // Unlike the Lots flags, this setter does not call Save, so the change is lost unless
            // something saves later.
            set
            {
                if (value)
                {
                    Set(Consts.TURN_OFF_SMART_FOIL, "True");
                }
                else
                {
                    Set(Consts.TURN_OFF_SMART_FOIL, "False");
                }
            }
        }

        public string SachetDATFileExportFolder
        {
            get
            {
                return Get(Consts.SACHET_DAT_FILE_EXPORT_FOLDER);
            }
        }

        #endregion

        #region  Lots
        /// <summary>
        /// Setter saves at once; the host, user name, password and database setters below only
        /// change memory.
        /// </summary>
        public bool LotsUseSQL
        {
            get
            {
                string result = Get(Consts.LOTS_USE_SQL);
                return result == "True";
            }
            set
            {
                if (value)
                {
                    Set(Consts.LOTS_USE_SQL, "True");
                }
                else
                {
                    Set(Consts.LOTS_USE_SQL, "False");
                }
                Save();
            }
        }

        public bool LotsSQLUseTrustedConnection
        {
            get
            {
                string result = Get(Consts.LOTS_SQL_USE_TRUSTED_CONNECTION);
                return result == "True";
            }
            set
            {
                if (value)
                {
                    Set(Consts.LOTS_SQL_USE_TRUSTED_CONNECTION, "True");
                }
                else
                {
                    Set(Consts.LOTS_SQL_USE_TRUSTED_CONNECTION, "False");
                }
                Save();
            }
        }

        /// <summary>
        /// Held in memory until Save runs, unlike LotsUseSQL, which saves on each set.
        /// </summary>
        public string LotsSQLHost
        {
            get
            {
                return Get(Consts.LOTS_SQL_HOST);
            }
            set
            {
                Set(Consts.LOTS_SQL_HOST, value);
            }
        }

        public string LotsSQLUserName
        {
            get
            {
                return Get(Consts.LOTS_SQL_USERNAME);
            }
            set
            {
                Set(Consts.LOTS_SQL_USERNAME, value);
            }
        }

        public string LotsSQLPassword
        {
            get
            {
                return Get(Consts.LOTS_SQL_PASSWORD);
            }
            set
            {
                Set(Consts.LOTS_SQL_PASSWORD, value);
            }
        }

        public string LotsSQLDatabase
        {
            get
            {
                return Get(Consts.LOTS_SQL_DATABASE);
            }
            set
            {
                Set(Consts.LOTS_SQL_DATABASE, value);
            }
        }

        /// <summary>
        /// An empty value returns 10 before Utils.ToI is reached. The setter stores the number's
        /// default string form and does not save.
        /// </summary>
        public int UseSmallerFontIfMaxItemIsOver
        {
            get
            {
                string result = Get(Consts.USE_SMALLER_FONT_ONCE_MAX_ITEM_IS_OVER);
                if (result == "")
                {
                    return 10;
                }
                return Utils.ToI(result, 10);
            }
            set
            {
                Set(Consts.USE_SMALLER_FONT_ONCE_MAX_ITEM_IS_OVER, Convert.ToString(value));
            }
        }

        #region Derive
        /// <summary>
        /// Rebuilt from the table on every read, whether or not LotsUseSQL is on. Trusted mode uses
        /// Integrated Security=SSPI and leaves out user name and password; otherwise all four
        /// stored values go into the string as they are.
        /// </summary>
        public string LotsSQLConnectionStringOleDB
        {
            get
            {
                if (LotsSQLUseTrustedConnection)
                {
                    return string.Format("Provider=sqloledb;Data Source={0};Initial Catalog={1};Integrated Security=SSPI",
                        LotsSQLHost,
                        LotsSQLDatabase);
                }
                else
                {
                    return string.Format("Provider=sqloledb;Data Source={0};Initial Catalog={1};User Id={2};Password={3}",
                        LotsSQLHost,
                        LotsSQLDatabase,
                        LotsSQLUserName,
                        LotsSQLPassword);
                }
            }
        }
        #endregion

        #endregion

        #region Webster
        public bool WebsterUseAccess
        {
            get
            {
                // Absent key means Access is used; this is independent of WebsterUseSQL, so both
                // can read true at once.
                return Get(Consts.WEBSTER_USE_ACCESS) == "True" || Get(Consts.WEBSTER_USE_ACCESS) == ""; // default value
            }
            // None of the Webster setters call Save; their changes stay in memory until something
            // saves.
            set
            {
                if (value)
                {
                    Set(Consts.WEBSTER_USE_ACCESS, "True");
                }
                else
                {
                    Set(Consts.WEBSTER_USE_ACCESS, "False");
                }
            }
        }

        public bool WebsterUseSQL
        {
            get
            {
                return Get(Consts.WEBSTER_USE_SQL) == "True";
            }
            set
            {
                if (value)
                {
                    Set(Consts.WEBSTER_USE_SQL, "True");
                }
                else
                {
                    Set(Consts.WEBSTER_USE_SQL, "False");
                }
            }
        }

        public bool PrintNurseNamesInititalsInSigningSheets
        {
            get
            {
                return Get(Consts.PRINT_NURSENAMES_INITITALS_IN_SIGNINGSHEETS) == "True";
            }
            set
            {
                if (value)
                {
                    Set(Consts.PRINT_NURSENAMES_INITITALS_IN_SIGNINGSHEETS, "True");
                }
                else
                {
                    Set(Consts.PRINT_NURSENAMES_INITITALS_IN_SIGNINGSHEETS, "False");
                }
            }
        }


        public bool WebsterUseTrustedConnection
        {
            get
            {
                return Get(Consts.WEBSTER_SQL_TRUSTED_CONNECTION) == "True";
            }
            set
            {
                if (value)
                {
                    Set(Consts.WEBSTER_SQL_TRUSTED_CONNECTION, "True");
                }
                else
                {
                    Set(Consts.WEBSTER_SQL_TRUSTED_CONNECTION, "False");
                }
            }
        }

        public string WebsterSQLUsername
        {
            get
            {
                return Get(Consts.WEBSTER_SQL_USERNAME);
            }
            set
            {
                Set(Consts.WEBSTER_SQL_USERNAME, value);
            }
        }

        public string WebsterSQLPassword
        {
            get
            {
                return Get(Consts.WEBSTER_SQL_PASSWORD);
            }
            set
            {
                Set(Consts.WEBSTER_SQL_PASSWORD, value);
            }
        }

        public string WebsterSQLServer
        {
            get
            {
                return Get(Consts.WEBSTER_SQL_SERVERNAME);
            }
            set
            {
                Set(Consts.WEBSTER_SQL_SERVERNAME, value);
            }
        }

        public string WebsterSQLDatabase
        {
            get
            {
                return Get(Consts.WEBSTER_SQL_DATABASE);
            }
            set
            {
                Set(Consts.WEBSTER_SQL_DATABASE, value);
            }
        }

        /// <summary>
        /// With SQL off this is always true. With a trusted connection only server and database
        /// must be non-empty; otherwise user name and password are needed too. Example: SQL on,
        /// trusted off, empty password gives false.
        /// </summary>
        public bool IsWebsterSQLSettingsComplete
        {
            get
            {
                if (WebsterUseSQL)
                {
                    if (WebsterUseTrustedConnection)
                    {
                        return !string.IsNullOrEmpty(WebsterSQLServer)
                            && !string.IsNullOrEmpty(WebsterSQLDatabase);
                    }
                    else
                    {
                        return !string.IsNullOrEmpty(WebsterSQLUsername)
                            && !string.IsNullOrEmpty(WebsterSQLPassword)
                            && !string.IsNullOrEmpty(WebsterSQLServer)
                            && !string.IsNullOrEmpty(WebsterSQLDatabase);
                    }
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Does not check WebsterUseSQL or completeness; it formats whatever is stored, picking
        /// Trusted_Connection or user credentials by the trusted flag alone.
        /// </summary>
        public string WebsterSQLConnectionString
        {
            get
            {
                if (WebsterUseTrustedConnection)
                {
                    return string.Format("Server={0};Database={1};Trusted_Connection=True;",
                        WebsterSQLServer,
                        WebsterSQLDatabase);
                }
                else
                {
                    return string.Format("Server={0};Database={1};User Id={2};Password={3};",
                        WebsterSQLServer,
                        WebsterSQLDatabase,
                        WebsterSQLUsername,
                        WebsterSQLPassword);
                }
            }
        }

        #endregion

        #region Blister
        public bool TurnOnBlister
        {
            get
            {
                // True only for an exact stored "True"; an absent key reads as off, and the setter
                // does not save.
                return !string.IsNullOrEmpty(Get(Consts.TURN_ON_BLISTER)) && Get(Consts.TURN_ON_BLISTER).Equals("True");
            }
            set
            {
                if (value)
                {
                    Set(Consts.TURN_ON_BLISTER, "True");
                }
                else
                {
                    Set(Consts.TURN_ON_BLISTER, "False");
                }
            }
        }
        #endregion

        #region Garbage
        #region Logger
        /// <summary>
        /// Static, so all instances share it; the cybelix loader and Save log their caught error
        /// messages through it.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();
        #endregion
        #endregion
    }
}
