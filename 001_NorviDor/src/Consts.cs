/*
 * Gathers the program's shared constants in one static class. These are numeric flags, short codes
 * for pack frequency, dose time, pack type and route, names of settings and data keys,
 * event-history categories and actions, shared Arial fonts, and text column lengths. Most entries
 * are plain strings, and callers compare their values, so the text carries the meaning and the
 * field name does not. The foil printing classes in this program test facility frequencies, pack
 * types and dose times against these values, and they draw small text with the shared fonts.
 */
using System;
using System.Linq;
using System.Drawing;
using MelriMex;

namespace NorviDor
{
    /// <summary>
    /// Every member is static, so the class is used without instances. Most fields are mutable
    /// static fields rather than const, so code can reassign them at runtime and they cannot appear
    /// as switch case labels. FoilColumn.Print switches on the DOSETIME enum cast to int instead.
    /// </summary>
    public class Consts
    {

        // For displaying on the WARN screen
        public static int EXISTING_ROW = 1;
        public static int NEW_ROW = 2;
        public static int CONNECT_TO_ICAREHEALTH = 1;

        /// <summary>
        /// Community and nursing-home values are 0 and 1, so a zero-initialised int field already
        /// reads as the community case.
        /// </summary>
        public static int FOR_COMMUNITY_PATIENT = 0;
        public static int FOR_NURSING_HOME = 1;

        // When the pack length is 7 days
        public static int ODD_WEEK = 0;
        public static int EVEN_WEEK = 1;

        /// <summary>
        /// Dose Time of a Script
        /// </summary>
        public enum DOSETIME { BREAKFAST = 0, LUNCH = 1, DINNER = 2, BEDTIME = 3 }

        /// <summary>
        /// EmptyDate stands for no date. Its year equals NULL_YEAR, so a check on the full date and
        /// a check on just the year agree only while both stay at 1900.
        /// </summary>
        public static DateTime EmptyDate = new DateTime(1900, 1, 1);
        public static int NULL_YEAR = 1900;
        public static string TEMP_FILENAME = "tmp";

        // Font Size
        public static Font FontSize5 = new Font("arial", 5.0f);
        /// <summary>
        /// The fonts are System.Drawing objects created once when the type loads and shared by
        /// every caller for the life of the process. A caller that disposes one breaks every later
        /// draw with it. FontSize5Bold is the font FoilBlister.Print switches to when a patient's
        /// blister item count reaches the smaller-font threshold.
        /// </summary>
        public static Font FontSize5Bold = new Font("arial", 5.0f, FontStyle.Bold);

        public static Font FontSize6 = new Font("arial", 6.0f);
        public static Font FontSize6Bold = new Font("arial", 6.0f, FontStyle.Bold);

        /// <summary>
        /// The FontSuperFine pair has the same size and style as the FontSize6 pair but is a
        /// separate pair of instances. Either name gives a 6-point Arial.
        /// </summary>
        public static Font FontSuperFine = new Font("arial", 6.0f);
        public static Font FontSuperFineBold = new Font("arial", 6.0f, FontStyle.Bold);

        public static Font FontFine = new Font("arial", 7.0f);
        public static Font FontFineBold = new Font("arial", 7.0f, FontStyle.Bold);

        public static Font FontSmall = new Font("arial", 8.0f);
        public static Font FontSmallUnderline = new Font("arial", 8.0f, FontStyle.Underline);
        public static Font FontSmallBold = new Font("arial", 8.0f, FontStyle.Bold);

        public static Font FontMedium = new Font("arial", 10.0f);
        public static Font FontMediumBold = new Font("arial", 10.0f, FontStyle.Bold);
        public static Font FontMediumBoldUnderline = new Font("arial", 10.0f, FontStyle.Bold | FontStyle.Underline);

        public static Font FontLarge = new Font("arial", 12.0f);
        public static Font FontLargeBold = new Font("arial", 12.0f, FontStyle.Bold);
        public static Font FontLargeBoldUnderline = new Font("arial", 12.0f, FontStyle.Bold | FontStyle.Underline);

        // Pack Frequency
        public static string P_WEEKLY_UNITDOSE = "PWU";
        /// <summary>
        /// Frequency codes are three letters built from the single-letter codes below: PPAK or
        /// RPAK, then WEEKLY or MONTHLY, then UNITDOSE or MULTIDOSE. For example, PWM is P + W + M.
        /// FoilBlister.Print tests only the first letter with StartsWith(RPAK), while
        /// FoilColumn.Print compares the two weekly multidose codes in full.
        /// </summary>
        public static string P_WEEKLY_MULTIDOSE = "PWM";
        public static string P_MONTHLY_UNITDOSE = "PMU";

        public static string R_WEEKLY_UNITDOSE = "RWU";
        public static string R_WEEKLY_MULTIDOSE = "RWM";
        public static string R_MONTHLY_UNITDOSE = "RMU";

        /// <summary>
        /// SPAK is a whole four-letter code, not built from the letter scheme. It starts with
        /// neither PPAK nor RPAK, so a StartsWith(RPAK) test sends it down the non-R path.
        /// </summary>
        public static string SPAK = "SPAK";
        public static string PPAK = "P";
        public static string RPAK = "R";

        /// <summary>
        /// MONTHLY and MULTIDOSE share the text M, and PPAK shares P with PACKED. Which meaning
        /// applies depends on the field or letter position the value is compared against.
        /// </summary>
        public static string WEEKLY = "W";
        public static string MONTHLY = "M";

        /// <summary>
        /// These are single-letter dose-time codes. BEDTIME uses N, which keeps all four letters
        /// distinct.
        /// </summary>
        public static string BREAKFAST = "B";
        public static string LUNCH = "L";
        public static string DINNER = "D";
        public static string BEDTIME = "N";

        public static string UNITDOSE = "U";
        public static string MULTIDOSE = "M";

        // Label types
        public static string HEATSEAL = "HEAT";
        public static string FRONTLABEL = "FTLB";

        // Pack Types
        public static string PACKED = "P";
        /// <summary>
        /// PRN is matched against Prescription.PackType in FoilBlister.Print. An item with this
        /// code always takes its count from Dose1z, whatever its dose time.
        /// </summary>
        public static string UNPACKED = "U";
        public static string PRN = "W";

        // Route

        // All these must be coded as 2 character strings
        public static string ORAL = "OR";
        public static string INJECTION = "IN";
        public static string NASAL = "NA";
        public static string EAR = "EA";
        public static string EYE = "EY";
        public static string SKIN = "SA";
        public static string RECTUM = "RT";
        public static string VAGINAL = "VA";

        public static string RECTUM_ICARE = "PERINEUM";
        public static string VAGINAL_ICARE = "PV";

        // When we need to map with iCare
        public static string INTRAMUSCULAR = "IM";
        public static string INTRAVENOUS = "IV";
        public static string SUBLINGUAL = "SL";
        public static string INHALED = "IH";
        public static string SUBCUTANEOUS = "SC";

        // //** SETTING CONSTANTS ***//
        public static String REVERSE_FRONTLABEL_HEADINGS = "ReverseFrontLabelHeadings";
        /// <summary>
        /// NEW_DRUG_FILE is a file name, not a setting key, although it sits among the setting
        /// keys.
        /// </summary>
        public static String NEW_DRUG_FILE = "newdrugs.xml";

        /// <summary>
        /// Each setting key's value is the stored key text. Renaming a field is harmless, but
        /// changing its string value makes it name a different setting.
        /// </summary>
        public static String PHARMACY_APPROVAL_NUMBER = "PharmacyApprovalNumber";


        // For printing DAA label on a packApproved
        // Default value is 28 - meaning show for Super Admin and print from January 2013 onwards
        // If Super Admin Access, show.
        // If packapproved is years ago then do not print
        public static String DAA_VOLUME_MAX_YEAR = "DAA_VOLUME_MAX_YEAR";
        // If 1, volume only for community patients
        public static String SETTING_DAA_COMMUNITY_PATIENT_ONLY = "SETTING_DAA_COMMUNITY_PATIENT_ONLY";
        public static String SETTING_DAA_FOIL = "SETTING_DAA_FOIL";
        public static String SETTING_DAA_DIVIDER = "SETTING_DAA_DIVIDER";
        public static String SETTING_SHOW_PRINT_DATE_ON_FOIL = "SETTING_SHOW_PRINT_DATE_ON_FOIL";
        public static String FRONT_LABEL_SHOW_PACK_START_DATE = "FRONT_LABEL_SHOW_PACK_START_DATE";
        public static String SETTING_DAA_FRONTLABEL = "SETTING_DAA_FRONTLABEL";
        public static String NO_PRINTING_UNPACKITEMS_IN_FRONTLABLES = "NO_PRINTING_UNPACKITEMS_IN_FRONTLABLES";


        // ** These below 4 settings cannot use inside .exe. Declared here just for the inno installation process
        // Client mode uses machine wide paths - do not change
        // On the server side, just set the folder name, not the whole path
        // ********************************************
        public static String INSTALL_AS_CLIENT = "INSTALL_AS_CLIENT"; // value should be 0 or 1
        public static String FRED_DBFS_FOLDER = "FRED_DBFS_FOLDER";
        public static String FREDPAK_DBFS_FOLDER = "FREDPAK_DBFS_FOLDER"; 
        public static String LOTS_DATABASE_FOLDER = "LOTS_DATABASE_FOLDER";
        public static String LIST_PATIENT_BY_ROOM = "LIST_PATIENT_BY_ROOM";

        public static string PRINT_SPAK_FOIL_IN_REVERSE = "PRINT_SPAK_FOIL_IN_REVERSE";
        public static string USE_PRINTER_PAPER_SIZE_FOR_SPAK = "USE_PRINTER_PAPER_SIZE_FOR_SPAK";

        public static String FRONT_LABEL_DRUG_NAME_LENGTH = "FRONT_LABEL_DRUG_NAME_LENGTH";
        public static String FRONT_LABEL_PRN_DRUG_NAME_LENGTH = "FRONT_LABEL_PRN_DRUG_NAME_LENGTH";
        public static String FRONT_LABEL_UNIT_DOSE_DRUG_NAME_LENGTH = "FRONT_LABEL_UNIT_DOSE_DRUG_NAME_LENGTH";
        public static String FOIL_DRUG_NAME_LENGTH = "FOIL_DRUG_NAME_LENGTH";

        public static String FOIL_MAX_ITEM_PER_BLISTER = "FOIL_MAX_ITEM_PER_BLISTER";
        public static String FRONT_LABEL_MAX_ITEM_PER_BLISTER = "FRONT_LABEL_MAX_ITEM_PER_BLISTER";

        public static String MAX_DAYS_TO_CHECK_SCRIPT = "MAX_DAYS_TO_CHECK_SCRIPT";

        public static String PACK_START_DATE = "PACK_START_DATE";
        public static String PACK_PRINT_DATE = "PACK_PRINT_DATE";
        public static String PACK_EXPIRY_DATE = "PACK_EXPIRY_DATE";

        public static String SPAK_BUBBLE_FONT = "SPAK_BUBBLE_FONT";
        public static String SPAK_PRINT_DRUG_PHOTO = "SPAK_PRINT_DRUG_PHOTO";

        public static String SPAK_BUBBLE_TOP = "SPAK_BUBBLE_TOP";
        public static String SPAK_BUBBLE_LEFT = "SPAK_BUBBLE_LEFT";
        public static String SPAK_BUBBLE_WIDTH = "SPAK_BUBBLE_WIDTH";
        public static String SPAK_BUBBLE_HEIGHT = "SPAK_BUBBLE_HEIGHT";
        public static String SPAK_BUBBLE_GAP = "SPAK_BUBBLE_GAP";

        public static String SPAK_TOP_MARGIN = "SPAK_TOP_MARGIN";
        public static String SPAK_LEFT_MARGIN = "SPAK_LEFT_MARGIN";
        public static String SPAK_PAPER_WIDTH = "SPAK_PAPER_WIDTH";
        public static String SPAK_PAPER_HEIGHT = "SPAK_PAPER_HEIGHT";
        public static String USE_ACROBAT_FOR_PREVIEW = "USE_ACROBAT_FOR_PREVIEW";

        public static string PRINT_GENERIC_NAME_STRENGTH_FORM_ONLY = "PRINT_GENERIC_NAME_STRENGTH_FORM_ONLY";

        public static string PRINT_TRADE_NAME_STRENGTH_FORM_ONLY = "PRINT_TRADE_NAME_STRENGTH_FORM_ONLY";

        public static string PRINT_GENERIC_NAME_FIRST = "PRINT_GENERIC_NAME_FIRST";

        public static string HIDE_DOCTOR_SIGNATURE_IN_PATIENT_CHECKING_SHEET = "HIDE_DOCTOR_SIGNATURE_IN_PATIENT_CHECKING_SHEET";

        public static string MAX_DAYS_TO_CHECK_SCRIPT_IN_FRED = "MAX_DAYS_TO_CHECK_SCRIPT_IN_FRED";
        public static string WANT_TO_IMPORT_NEW_DRUGS_FROM_FRED = "WANT_TO_IMPORT_NEW_DRUGS_FROM_FRED";

        public static string PRINT_FOIL_LABEL = "PRINT_FOIL_LABEL";
        public static string PRINT_PACK_NUMBER = "PRINT_PACK_NUMBER";
        public static string PRINT_DO_NOT_CRUSH = "PRINT_DO_NOT_CRUSH";

        public static string SHOW_DATES_IN_WEEKLY_PPAK = "SHOW_DATES_IN_WEEKLY_PPAK";
        
        public static string FOR_BELVENIX = "FOR_BELVENIX";
        public static string FOR_CYBELIX = "FOR_CYBELIX";

        // SMARTPAK SETTINGS HEADING 1 TO 4
        public static string SMART_FOIL_HEADING1 = "SMART_FOIL_HEADING1";
        /// <summary>
        /// The four heading keys are numbered 1 to 4, so a fifth heading would need a new key here.
        /// </summary>
        public static string SMART_FOIL_HEADING2 = "SMART_FOIL_HEADING2";
        public static string SMART_FOIL_HEADING3 = "SMART_FOIL_HEADING3";
        public static string SMART_FOIL_HEADING4 = "SMART_FOIL_HEADING4";

        // TO START LOADING NEW DESIGN OF FOIL
        public static string TURN_OFF_SMART_FOIL = "TURN_OFF_SMART_FOIL";

        public static string SACHET_DAT_FILE_EXPORT_FOLDER = "SACHET_DAT_FILE_EXPORT_FOLDER";
        /// <summary>
        /// This is one group of connection keys: a use flag, a trusted-connection flag, host, user,
        /// password and database. Each value is the name of a setting, not the setting's content.
        /// </summary>
        public static string LOTS_USE_SQL = "LOTS_USE_SQL";
        public static string LOTS_SQL_USE_TRUSTED_CONNECTION = "LOTS_SQL_USE_TRUSTED_CONNECTION";
        public static string LOTS_SQL_HOST = "LOTS_SQL_HOST";
        public static string LOTS_SQL_USERNAME = "LOTS_SQL_USERNAME";
        public static string LOTS_SQL_PASSWORD = "LOTS_SQL_PASSWORD";
        public static string LOTS_SQL_DATABASE = "LOTS_SQL_DATABASE";
        public static string USE_SMALLER_FONT_ONCE_MAX_ITEM_IS_OVER = "USE_SMALLER_FONT_ONCE_MAX_ITEM_IS_OVER";
        public static string PHARMACY_ID = "PHARMACY_ID";
        public static string PRACTICOUNT_PACKING_FOR_UNIT_DOSE = "PRACTICOUNT_PACKING_FOR_UNIT_DOSE";
        public static string PRACTICOUNT_RECORD_DATE_PACKED_BY_PACKER = "PRACTICOUNT_RECORD_DATE_PACKED_BY_PACKER";

        public static string PRINT_DOSAGE_IN_UNIT_DOSE_FRONT_LABEL = "PRINT_DOSAGE_IN_UNIT_DOSE_FRONT_LABEL";

        public static string PRINT_DIRECTION_IN_UNIT_DOSE_FRONT_LABEL = "PRINT_DIRECTION_IN_UNIT_DOSE_FRONT_LABEL";
        public static string PRINT_SPECIFIC_DAY_FRONT_LABEL = "PRINT_SPECIFIC_DAY_FRONT_LABEL";
         
        /// <summary>
        /// This is another connection key group with the same pieces, plus two flags choosing
        /// between an Access store and a SQL store.
        /// </summary>
        public static string WEBSTER_SQL_SERVERNAME = "WEBSTER_SQL_SERVERNAME";
        public static string WEBSTER_SQL_DATABASE = "WEBSTER_SQL_DATABASE";
        public static string WEBSTER_SQL_USERNAME = "WEBSTER_SQL_USERNAME";
        public static string WEBSTER_SQL_PASSWORD = "WEBSTER_SQL_PASSWORD";
        public static string WEBSTER_SQL_TRUSTED_CONNECTION = "WEBSTER_SQL_TRUSTED_CONNECTION";
        public static string WEBSTER_USE_ACCESS = "WEBSTER_USE_ACCESS";
        public static string WEBSTER_USE_SQL = "WEBSTER_USE_SQL";

        public static string TURN_ON_BLISTER = "TURN_ON_BLISTER";
        public static string PRINT_NURSENAMES_INITITALS_IN_SIGNINGSHEETS = "PRINT_NURSENAMES_INITITALS_IN_SIGNINGSHEETS";


        // Event History Module
        public static String CATEGORY_FACILITY = "FACILITY";
        /// <summary>
        /// Categories and the ACT_ actions below are upper-case texts. PRINT_LOG_FOIL and
        /// CATEGORY_FOIL share the text FOIL, so a stored value alone does not show which list it
        /// came from.
        /// </summary>
        public static String CATEGORY_PATIENT = "PATIENT";
        public static String CATEGORY_DRUG = "DRUG";
        public static String CATEGORY_PRESCRIPTION = "PRESCRIPTION";
        public static String CATEGORY_FOIL = "FOIL";
        public static String CATEGORY_DIRECTION = "DIRECTION";
        public static String CATEGORY_DOCTOR = "DOCTOR";
        public static String CATEGORY_SYSTEM = "SYSTEM";
        public static String CATEGORY_PATIENT_PHOTO = "PAT_PHOTO";
        public static String CATEGORY_DRUG_PHOTO = "DRUG_PHOTO";
        public static String CATEGORY_USER = "USER";
        public static String CATEGORY_USER_ROLE = "USER_ROLE";

        public static String ACT_IMPORT_DRUG = "IMPORT_DRUG";
        public static String ACT_ADD = "ADD";
        public static String ACT_DELETE = "DELETE";
        public static String ACT_UPDATE = "UPDATE";
        public static String ACT_BACKUP = "BACKUP";
        public static String ACT_RESTORE = "RESTORE";

        public static String PRINT_LOG_FOIL = "FOIL";
        public static String PRINT_LOG_FRONTLABEL = "FRONTLB";
        public static String PRINT_LOG_DIVIDER = "DIVIDER";

        public static String SYSTEM_USER = "sysadmin";

        /// <summary>
        /// YES and NO are capitalised words, so an ordinal string comparison against yes or YES
        /// will not match them.
        /// </summary>
        public static String YES = "Yes";
        public static String NO = "No";


        // ***** KEYS ************/
        public static String FRED_DATA = "FRED";
        public static String FREDPAK_DATA = "FREDPAK";
        public static String LOTS_DATA = "LOTS";

        // To be used only for printing drug and not for the patient
        public static String FRED_DRUG_ONLY = "FRED_DRUG_ONLY";

        public static String DRUG_PHOTO_DOWNLOAD_URL = "DRUG_PHOTO_DOWNLOAD_URL";
        public static String DEFAULT_DRUG_PHOTO_DOWNLOAD_URL = "http://www.pakvendor.example/download/release.zip";

        // SACHET
        public static string URL_BELBEVEX_API = "http://www.pakvendor.example/pakapi/api/";
        public static string ACTION_CHECK_PHARMACY = "checkphy";
        public static string ACTION_LIST_PHARMACY = "listphy";
        public static string ACTION_REMOVE_PHARMACY = "removephy";
        public static string ACTION_ADD_PHARMACY = "addphy";


        /// <summary>
        /// Data keys are lower-case and several are shortened, such as q_dispense and pat_order.
        /// Use the constant rather than retyping the text, since the text is what gets matched.
        /// </summary>
        public static String KEY_PATIENT = "patient";
        public static String KEY_PHARMACY = "pharmacy";
        public static String KEY_FOIL = "foil";
        public static String KEY_PRESCRIPTION = "prescription";
        public static String KEY_DRUG = "drug";
        public static String KEY_DRUGAPN = "drugapn";
        public static String KEY_MEDCHANGE_HISTORY = "medchange";
        public static String KEY_DOCTOR = "doctor";
        public static String KEY_FACILITY = "facility";
        public static String KEY_VPB_HISTORY = "vpb_history";
        public static String KEY_VPB_BALANCE = "vpb_balance";
        public static String KEY_DIRECTION = "direction";
        public static String KEY_USER = "user";
        public static String KEY_USER_ACL = "user_acl";
        public static String KEY_USER_ROLE = "user_role";
        public static String KEY_MED_PROFILE_COMMENT = "med_comment";
        public static String KEY_SACHET_ORDER = "sachet_order";
        public static String KEY_PATIENT_DOCUMENT = "pat_document";
        public static String KEY_PATIENT_ORDER_LOG = "pat_order";
        public static String KEY_QUICK_DISPENSE = "q_dispense";
        public static String KEY_LOTS_DRUG_MAPPING = "lots_drug";
        public static String KEY_BULK_SUB = "bulk_sub"; 

        public static String KEY_SUBSCRIPTION = "subscription";
        public static String KEY_SCRIPT_TRACKING = "script_track";

        public static string KEY_SACHET_BATCH = "sachet_batch";

        /// <summary>
        /// Signing sheet type codes are strings. The SIGNINGSHEET_TYPE enum below numbers its own
        /// three members 0 to 2, and nothing here ties an enum member to a code.
        /// </summary>
        public static String SIGNINGSHEET_TYPE_FULL = "CHFULL";
        public static String SIGNINGSHEET_TYPE_HIGHCARE = "CHHIGH";
        public static String SIGNINGSHEET_TYPE_LOWCARE = "CHLOW";

        public enum SIGNINGSHEET_TYPE { SHORTCOURSE = 0, HIGHCARE = 1, LOWCARE = 2 }

        /// <summary>
        /// The report flag is a short: 0 includes and 1 excludes, so a zero-initialised short
        /// already reads as included.
        /// </summary>
        public static short INCLUDE_IN_REPORT = 0;
        public static short EXCLUDE_FROM_REPORT = 1;

        /// <summary>
        /// UNKNOWN_PATIENT is -1, so it cannot collide with ZERO_PATIENT or with any patient count,
        /// which starts at 0.
        /// </summary>
        public static short UNKNOWN_PATIENT = -1;
        public static short ZERO_PATIENT = 0;

        public static String VPB_DISPENSING = "DIS";
        public static String VPB_PACKING = "PAK";
        public static String VPB_ADJUST = "ADJ";


        public static String IMPORT_SOURCE_SACHET = "SACHET";

        public static String BLANK_SUBSTITUTED_DRUG_CODE = "";
        public static string SECOND_FRONT_LABEL = "_2ND_LABEL_";

        public static string UNKNOWN_DRUG_CODE = "Z";

        public static string SUPPORT_LINE = "Belbevex Support and Ordering Phone 1800 555 010";

        public const int SECRET_NUMBER = 12345;

        public static String MAX_DAYS_FOR_LOTS_SCRIPT = "MAX_DAYS_FOR_LOTS_SCRIPT";

        public static String PHARMACIST_TO_INSERT = "pharmacist to insert";

        /// <summary>
        /// DT_ALL and DT_PRN are negative, so they can never be taken for one of the dose-time
        /// indexes 0 to 3 declared below.
        /// </summary>
        public const int DT_ALL = -1;
        public const int DT_PRN= -2;

        // This is the order in which they are assigned in the array dgvArray
        // in formPARK.cs
        public const int DT_BREAKFAST = 0;
        /// <summary>
        /// These values match the DOSETIME enum (0 breakfast to 3 bedtime) and the SpecificDoseTime
        /// values that FoilBlister.Print maps to Dose1z through Dose4z. Changing one set without
        /// the others puts doses in the wrong place.
        /// </summary>
        public const int DT_LUNCH = 1;
        public const int DT_DINNER = 2;
        public const int DT_BEDTIME = 3;

        // Column lengths of the mapped text columns
        public const int VAR_CHAR_12 = 12;
        /// <summary>
        /// Const values are compiled into the code that reads them, so a change here reaches other
        /// assemblies only after they are rebuilt.
        /// </summary>
        public const int VAR_CHAR_32 = 32;
        public const int VAR_CHAR_50 = 50;
        public const int VAR_CHAR_100 = 100;
        public const int VAR_CHAR_200 = 200;
        public const int VAR_CHAR_250 = 250;
        public const int VAR_CHAR_255 = 255;
        public const int VAR_CHAR_512 = 512;

    }
}
