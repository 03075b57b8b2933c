/*
 * Loads all settings once in the constructor from the folder passed in, then serves them through
 * typed properties, each reading the in-memory table by a key from Consts. Get returns "" for a
 * missing key, and each property decides what "" means: some treat an unset key as on, others as
 * off, and numeric ones pass the text to Utils.ToI. Set changes memory only, while Save rewrites
 * the whole ppp.settings file. The setters of ForBelveNix, ForCybeLix, MaxDaysToCheckScript and
 * WantToImportNewDrugsFromFRED call Save immediately. Margins and the CybeLix config are read here
 * but never written back.
 */
using NLog;
using Common;
using System;
using System.Collections;
using System.IO;
using System.Text;
using PPPUpdate;

namespace NorviDor
{
    /// <summary>
    /// Key=value settings from ppp.settings in the given folder, print margins from
    /// NorviDor.EXE.margin, and a separate encrypted JSON config. Values are held as strings;
    /// booleans compare against "True" or "False" exactly, as Convert.ToString(bool) writes them.
    /// </summary>
    public class UserSettings
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        private const string SETTING_FILE = "ppp.settings";

        /// <summary>
        /// Keys compare case-sensitively and each is held once; on load the first line for a key
        /// wins.
        /// </summary>
        private Hashtable settings = new Hashtable();
        private string fpath;

        public decimal FoilTop {get;set;}
        public decimal FoilLeft {get;set;}
        public decimal FrontLabelTop {get;set;}
        public decimal FrontLabelLeft {get;set;}
        public decimal DividerTop {get;set;}
        public decimal DividerLeft {get;set;}
        public decimal SigningTop {get;set;}
        public decimal SigningLeft {get;set;}

        public CybeLixConfig CybeLixConfigurations { get; set; }

        /// <summary>
        /// All eight margins stay 0 unless the margin file supplies them.
        /// </summary>
        public UserSettings(string _fpath)
        {
            FoilTop = 0;
            FrontLabelTop = 0;
            FrontLabelLeft = 0;

            fpath = _fpath;
            StartupDirectory = fpath;

            // Both loaders run only here, so later changes to the files are not seen by this
            // instance.
            loadSettings();
            loadCybeLixSettings();
        }

        /// <summary>
        /// A missing file keeps the default instance created on the first line.
        /// </summary>
        private void loadCybeLixSettings()
        {
            CybeLixConfigurations = new CybeLixConfig();
            // The file name is the full type name of CybeLixConfig plus ".json", in the company
            // working folder.
            String JsonFilePath = String.Format("{0}\\{1}.json", Utils.GetCompanyWorkingFolder(), CybeLixConfigurations.GetType().ToString());
            if (File.Exists(JsonFilePath))
            {
                String EncryptedString = File.ReadAllText(JsonFilePath);
                try
                {
                    EncryptedString = AESEncryptHelper.DecryptString(EncryptedString);
                    // A decrypt or parse failure is logged and leaves the default CybeLixConfig
                    // in place. JSON "null" would leave the property null.
                    CybeLixConfigurations = Newtonsoft.Json.JsonConvert.DeserializeObject<CybeLixConfig>(EncryptedString);
                }
                catch (Exception ex)
                {
                    logger.Error(ex.Message);
                }
            }
        }
        
        private void loadSettings()
        {
            string path = string.Format("{0}\\{1}", fpath, SETTING_FILE);
			// Returning here also skips the margin file, so the margins stay 0 even if
			// NorviDor.EXE.margin exists.
			if (!File.Exists(path))
			{
				return;
			}

            string[] vals = File.ReadAllLines(path);
            foreach(string v in vals) 
            {
                // Splits on every '='. Lines without one, blank lines included, are skipped, and
                // keys and values are not trimmed, so "a = b" stores key "a " with value " b".
                // Extra parts are rejoined: "Conn=Server=x;Db=y" splits into three parts and
                // stores key "Conn" with value "Server=x;Db=y".
                string[] parts = v.Split(new char[]{'='});
                if (parts.Length >= 2 && !settings.ContainsKey(parts[0]))
                {
                    if (parts.Length == 2)
                    {
                        settings.Add(parts[0], parts[1]);
                    }
                    else
                    {
                        var temp = new string[parts.Length - 1];
                        for (int i = 1; i < parts.Length; i++)
                        {
                            temp[i-1] = parts[i];
                        }
                        settings.Add(parts[0], String.Join("=", temp));
                    }
                }
            }

            path = string.Format("{0}\\NorviDor.EXE.margin", fpath);
            if(File.Exists(path)) {
                string[] vlist = File.ReadAllLines(path);
                // Needs at least eight lines, one per margin in the order assigned below. A
                // shorter file loads none of them, and extra lines are ignored.
                if(vlist.Length >= 8) {
                    FoilTop = Utils.toDC(vlist[0]);
                    FoilLeft = Utils.toDC(vlist[1]);
                    FrontLabelTop = Utils.toDC(vlist[2]);
                    FrontLabelLeft = Utils.toDC(vlist[3]);
                    DividerTop = Utils.toDC(vlist[4]);
                    DividerLeft = Utils.toDC(vlist[5]);
                    SigningTop = Utils.toDC(vlist[6]);
                    SigningLeft = Utils.toDC(vlist[7]);
                }
            }

        }
        
        /// <summary>
        /// Never returns null for a missing key; "" is the signal the properties test for the unset
        /// case.
        /// </summary>
        public string Get(string key)
        {
            if(!settings.ContainsKey(key))
            {
                return "";
            }
            else
            {
                return (string)settings[key];
            }
        }
        
        /// <summary>
        /// Memory only: the file is unchanged until Save runs.
        /// </summary>
        public void Set(string key, string val)
        {
            if(!settings.ContainsKey(key))
            {
                settings.Add(key, val);
            }
            else
            {
                settings[key] = val;
            }
        }
        
        /// <summary>
        /// Writes each key as key=value with \n line endings, in Hashtable enumeration order, which
        /// need not match the original file order. Lines skipped on load, and repeated keys after
        /// the first, are not written back. A write failure is logged, and the in-memory values
        /// remain.
        /// </summary>
        public void Save()
        {
            StringBuilder sb = new StringBuilder();
            foreach(string s in settings.Keys)
            {
                sb.Append(string.Format("{0}={1}\n", s, settings[s]));
            }

            string file = string.Format("{0}\\{1}", fpath, SETTING_FILE);
            try
            {
                System.IO.File.WriteAllText(file, sb.ToString());
            }
            catch(Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        public bool IsSortPatientByRoom
        {
            get { return Get(Consts.LIST_PATIENT_BY_ROOM) == "True"; }
        }
        
        public bool IsPrintSpakFoilInReverse
        {
            get{ return Get(Consts.PRINT_SPAK_FOIL_IN_REVERSE) == "True"; }
        }

        public bool UsePrinterPaperSizeForSpak
        {
            // Unset counts as true here, unlike the two properties above.
            get { return Get(Consts.USE_PRINTER_PAPER_SIZE_FOR_SPAK) == "True" || Get(Consts.USE_PRINTER_PAPER_SIZE_FOR_SPAK) == ""; }
        }
        
        public string BelbeVexApiURL
        {
             // Comes from a constant, not from ppp.settings, so Set cannot change it.
             get { return Consts.URL_BELBEVEX_API; }
        }
        
        public string BelbeVexApiCheckPharmacyURL
        {
             get { return BelbeVexApiURL + Consts.ACTION_CHECK_PHARMACY; }
        }
        
        /// <summary>
        /// Set to the constructor's folder. Assigning it does not change where Save writes, which
        /// stays fpath.
        /// </summary>
        public string StartupDirectory  { get; set;}
        
        /// <summary>
        /// True only when the configured folder exists and holds patient.dbf. An unset key gives
        /// "", which Directory.Exists rejects.
        /// </summary>
        public bool IsLinkedToFred 
        {
            get
            {
                bool result = false;
                string fredpath = Get(Consts.FRED_DBFS_FOLDER);
                if(Directory.Exists(fredpath))
                {
                    string p = string.Format("{0}\\patient.dbf", fredpath);
                    result = File.Exists(p);
                }
                return result;
            }
        }        

        /// <summary>
        /// Same test with the FredPak folder and patdet.dbf.
        /// </summary>
        public bool IsLinkedToFredPak
        {
            get
            {
                bool result = false;
                string fredpath = Get(Consts.FREDPAK_DBFS_FOLDER);
                if(Directory.Exists(fredpath))
                {
                    string p = string.Format("{0}\\patdet.dbf", fredpath);
                    result = File.Exists(p);
                }
                return result;
            }
        }
        
        /// <summary>
        /// Same test with the Lots folder and lots.mdb.
        /// </summary>
        public bool IsLinkedToLots
        {
            get
            {
                bool result = false;
                string lotspath = Get(Consts.LOTS_DATABASE_FOLDER);
                if(Directory.Exists(lotspath))
                {
                    string p = string.Format("{0}\\lots.mdb", lotspath);
                    result = File.Exists(p);
                }
                return result;
            }
        }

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
            // On when unset or exactly "True"; any other text, such as "true", means off.
            get
            {
                string val = Get(Consts.FRED_DRUG_ONLY);
                return val == "" || val == "True";
            }
        }
        
        public int FrontLabelMaxItemPerBilster
        {
            get
            {
                // The stored text goes to Utils.ToI with 10 as its second argument.
                return Utils.ToI(Get(Consts.FRONT_LABEL_MAX_ITEM_PER_BLISTER), 10); 
            }
        }

        /// <summary>
        /// Reads the same key as MaxDaysToCheckScript but passes 42 where that property passes 60.
        /// Setting MaxDaysToCheckScript also changes what this reads.
        /// </summary>
        public int MaxDayAllowedForImportingScript
        {
            get
            {
                return Utils.ToI(Get(Consts.MAX_DAYS_FOR_LOTS_SCRIPT), 42); 
            }
        }
        
        public string FredPakPath
        {
             get { return Get(Consts.FREDPAK_DBFS_FOLDER); }
        }
        
        public bool IsInstalledAsClient
        {
            get { return Get(Consts.INSTALL_AS_CLIENT) == "True"; }
        }
        
        public bool IsToPrintSpecificDayFrontLabel
        {
            get
            {
                string val = Get(Consts.PRINT_SPECIFIC_DAY_FRONT_LABEL);
                return val == "" || val == "True";
            }
        }
        
        public bool IsToUseAcrobatForPreview
        {
            get
            {
                string val = Get(Consts.USE_ACROBAT_FOR_PREVIEW);
                return val == "True";
            }
        }
        
        /// <summary>
        /// The stored key turns printing off, so unset or "False" returns true and "True" returns
        /// false.
        /// </summary>
        public bool IsToPrintUnpackedItemInFrontLabel
        {
            get
            {
                string val = Get(Consts.NO_PRINTING_UNPACKITEMS_IN_FRONTLABLES);
                return val == "" || val == "False";
            }
        }
        
        public bool IsToPrintGenericNameStrengthFormOnly
        {
            get
            {
                string val = Get(Consts.PRINT_GENERIC_NAME_STRENGTH_FORM_ONLY);
                return val == "True";
            }
        }

        /// <summary>
        /// Unlike the generic-name variant above, an unset key counts as on here.
        /// </summary>
        public bool IsToPrintTradeNameStrengthFormOnly
        {
            get
            {
                string val = Get(Consts.PRINT_TRADE_NAME_STRENGTH_FORM_ONLY);
                return val == "" || val == "True";
            }
        }
        
        public bool IsToPrintGenericNameFirst
        {
            get
            {
                string val = Get(Consts.PRINT_GENERIC_NAME_FIRST);
                return val == "True";
            }
        }
        
        public bool IsToPrintFoilLabel
        {
            get
            {
                string val = Get(Consts.PRINT_FOIL_LABEL);
                return val == "True";
            }
        }
        
        public bool IsToPrintPackNumber
        {
            get
            {
                string val = Get(Consts.PRINT_PACK_NUMBER);
                return val == "True";
            }
        }
        
        public bool IsToPrintDonotCrush
        {
            get
            {
                string val = Get(Consts.PRINT_DO_NOT_CRUSH);
                return val == "True";
            }
        }
        
        public bool HideDoctorSignatureAreaInPatientCheckingSheet
        {
            get
            {
                string val = Get(Consts.HIDE_DOCTOR_SIGNATURE_IN_PATIENT_CHECKING_SHEET);
                return val == "True";
            }
        }
        
        public bool ShowDatesInWeeklyPPAK
        {
            get
            {
                string val = Get(Consts.SHOW_DATES_IN_WEEKLY_PPAK);
                return val == "True";
            }
        }
        
        public bool PrintDosageInUnitDoseFrontLabel
        {
            get
            {
                string val = Get(Consts.PRINT_DOSAGE_IN_UNIT_DOSE_FRONT_LABEL);
                return val == "True";
            }
        }

        /// <summary>
        /// The setter stores "True" or "False" through Convert.ToString and saves the whole file at
        /// once.
        /// </summary>
        public bool ForBelveNix
        {
            get 
            {
                string val = Get(Consts.FOR_BELVENIX);
                return val == "True";
            }

            set
            {
                Set(Consts.FOR_BELVENIX, Convert.ToString(value));
                Save();
            }
        }

        public bool ForCybeLix
        {
            get
            {
                string val = Get(Consts.FOR_CYBELIX);
                return val == "True";
            }

            // Turning this on also clears FOR_BELVENIX before the single save. Turning it off
            // leaves FOR_BELVENIX unchanged.
            set
            {
                Set(Consts.FOR_CYBELIX, Convert.ToString(value));
                // Reads back through the getter, which is true only when value was true.
                if (ForCybeLix)
                {
                    Set(Consts.FOR_BELVENIX, Convert.ToString(false));
                }

                Save();
            }
        }

        /// <summary>
        /// Unset counts as true, so this returns true unless the key holds text other than "True".
        /// </summary>
        public bool TurnOffSmartFoil
        {
            get
            {
                string val = Get(Consts.TURN_OFF_SMART_FOIL);
                return val == "" || val == "True";
            }
        }

        public bool TorlarixCountPackingForUnitDose
        {
            get
            {
                string val = Get(Consts.PRACTICOUNT_PACKING_FOR_UNIT_DOSE);
                return val == "True";
            }
        }
        
        public bool PrintDirectionInUnitDoseFrontLabel
        {
            get
            {
                string val = Get(Consts.PRINT_DIRECTION_IN_UNIT_DOSE_FRONT_LABEL);
                return val == "True";
            }
        }

        public int MaxDaysToCheckScript
        {
            get
            {
                return Utils.ToI(Get(Consts.MAX_DAYS_FOR_LOTS_SCRIPT), 60);
            }

            set
            {
            
                // Utils.ToZ supplies the stored text. The write goes to the key shared with
                // MaxDayAllowedForImportingScript and is saved at once.
                Set(Consts.MAX_DAYS_FOR_LOTS_SCRIPT, Utils.ToZ(value));
                Save();
            }
        }

        /// <summary>
        /// Unset counts as true. The setter stores the same "True" or "False" text the getters test
        /// for, then saves immediately.
        /// </summary>
        public bool WantToImportNewDrugsFromFRED
        {
            get 
            {
                string val = Get(Consts.WANT_TO_IMPORT_NEW_DRUGS_FROM_FRED);
                return val == "" || val == "True";
            }
            set
            {
                if (value)
                    Set(Consts.WANT_TO_IMPORT_NEW_DRUGS_FROM_FRED, "True");
                else
                    Set(Consts.WANT_TO_IMPORT_NEW_DRUGS_FROM_FRED, "False");
                Save();
            }
        }

        /// <summary>
        /// A null or empty value falls back to "07:00". The next three headings follow the same
        /// pattern with "12:00", "18:00" and "22:00".
        /// </summary>
        public String SmartFoilHeading1
        {
            get
            {
                String val = Get(Consts.SMART_FOIL_HEADING1);
                if(String.IsNullOrEmpty(val)) 
                { 
                    return "07:00";
                }

                return val;
            }
        }

        public String SmartFoilHeading2
        {
            get
            {
                String val = Get(Consts.SMART_FOIL_HEADING2);
                if (String.IsNullOrEmpty(val))
                {
                    return "12:00";
                }

                return val;
            }
        }

        public String SmartFoilHeading3
        {
            get
            {
                String val = Get(Consts.SMART_FOIL_HEADING3);
                if (String.IsNullOrEmpty(val))
                {
                    return "18:00";
                }

                return val;
            }
        }

        public String SmartFoilHeading4
        {
            get
            {
                String val = Get(Consts.SMART_FOIL_HEADING4);
                if (String.IsNullOrEmpty(val))
                {
                    return "22:00";
                }

                return val;
            }
        }

        public String SachetDATFileExportFolder
        {
            get
            {
                return Get(Consts.SACHET_DAT_FILE_EXPORT_FOLDER);
            }
        }

        public String PharmacyID
        {
            get
            {
                return Get(Consts.PHARMACY_ID);
            }
        }

        /// <summary>
        /// Blank or whitespace-only values fall back to the enum member name "Firebird", so an
        /// unconfigured install reports Firebird.
        /// </summary>
        public string DatabaseName
        {
            get
            {
                string val = Get(Consts.Database_Name);
                if (string.IsNullOrWhiteSpace(val))
                {
                    val = Common.DatabaseType.Firebird.ToString();
                }

                return val;
            }
        }

        /// <summary>
        /// Returned exactly as stored, or "" when unset, with none of the placeholder substitution
        /// UpdateDB applies to dbconfig.xml values.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                string val = Get(Consts.Database_Connection_String);
                return val;
            }
        }

    }
}
