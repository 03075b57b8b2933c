/*
 * Holds the program's shared named values: integer status codes, dose-time and sheet-type enums
 * with integer mirrors, short letter codes, name strings, fixed fonts and a sentinel date. There
 * is no logic here beyond the static initializer, which builds the Font objects and EmptyDate
 * once, when the class is first touched. Fields marked const are fixed at compile time and copied
 * into any code that uses them. The many public static fields are ordinary variables that any code
 * can reassign at runtime. DataMigration reads EmptyDate and NULL_YEAR to replace missing or very
 * old dates while copying tables.
 */
using PPPUpdate;
using System;
using System.Drawing;

namespace PPPUpdate
{
    public class Consts
    {
        // PPP Schedule Status
        public const int NEW_FILE = 10;
        public const int DOWNLOADING = 20;
        /// <summary>
        /// The status codes step by ten from NEW_FILE at 10 to CANCELLED_BY_SYSTEM at 70, but
        /// DOWNLOAD_FAILED is 99, so it is numerically above every other status even though it is
        /// declared third; any ordering by value puts it last.
        /// </summary>
        public const int DOWNLOAD_FAILED = 99;
        public const int WAITING_FOR_PROCESSING = 30;
        public const int PROCESSED_SUCCCESSFUL = 40;
        public const int PROCESSED_FAILED = 50;
        public const int CANCELLED_BY_USER = 60;
        public const int CANCELLED_BY_SYSTEM = 70;

        /// <summary>
        /// These three action names are compile-time constants, so they can serve as case labels in
        /// a switch; their values are upper-case, and a plain string comparison against them is
        /// case-sensitive.
        /// </summary>
        public const string ACTION_RUN = "RUN";
        public const string ACTION_LOAD_MIMS = "LOAD_MIMS";
        public const string ACTION_UNZIP = "UNZIP";

        /// <summary>
        /// Members are numbered from zero in declaration order, so BREAKFAST is 0, LUNCH 1, DINNER
        /// 2 and BEDTIME 3; inserting a member in the middle would shift every later value and the
        /// DT_ mirrors below with it.
        /// </summary>
        public enum DOSETIME
        {
            BREAKFAST = 0,
            LUNCH,
            DINNER,
            BEDTIME
        }

        /// <summary>
        /// DT_ALL and DT_PRN are negative, so they can never equal a DOSETIME value, all of which
        /// lie from 0 to 3; the four following constants copy those enum values as plain ints.
        /// </summary>
        public const int DT_ALL = -1;
        public const int DT_PRN = -2;
        public const int DT_BREAKFAST = (int)DOSETIME.BREAKFAST;
        public const int DT_LUNCH = (int)DOSETIME.LUNCH;
        public const int DT_DINNER = (int)DOSETIME.DINNER;
        public const int DT_BEDTIME = (int)DOSETIME.BEDTIME;

        /// <summary>
        /// Values are written out explicitly, so reordering the members would not change their
        /// numbers.
        /// </summary>
        public enum SIGNINGSHEET_TYPE
        {
            SHORTCOURSE = 0,
            HIGHCARE = 1,
            LOWCARE = 2
        }

        public const int SECRET_NUMBER = 12345;
        /// <summary>
        /// Unlike the constants above, this and every later field is static but neither const nor
        /// readonly, so its value can be changed while the program runs, and all code reading it
        /// afterwards sees the change.
        /// </summary>
        public static int EXISTING_ROW = 1;
        public static int NEW_ROW = 2;
        /// <summary>
        /// The values 0 and 1 are reused across unrelated meanings: CONNECT_TO_ICAREHEALTH,
        /// FOR_NURSING_HOME and EVEN_WEEK are all 1, so a bare number does not tell which of these
        /// fields it came from.
        /// </summary>
        public static int CONNECT_TO_ICAREHEALTH = 1;
        public static int FOR_COMMUNITY_PATIENT = 0;
        public static int FOR_NURSING_HOME = 1;
        public static int ODD_WEEK = 0;
        public static int EVEN_WEEK = 1;
        /// <summary>
        /// EmptyDate marks a missing date. Its year, 1899, equals NULL_YEAR, so a test of Year &lt;
        /// NULL_YEAR leaves EmptyDate itself alone; DataMigration writes this value in place of
        /// null or earlier DateTime values.
        /// </summary>
        public static DateTime EmptyDate = new DateTime(1899, 12, 31);
        public static int NULL_YEAR = 1899;
        public static string TEMP_FILENAME = "tmp";
        /// <summary>
        /// Each font is created once and shared by every reader, so disposing one through any
        /// reference affects all code that uses it; sizes run 6, 7, 8, 10 and 12 points in Arial,
        /// with bold and underline combined through FontStyle flags.
        /// </summary>
        public static Font FontSuperFine = new Font("arial", 6);
        public static Font FontSuperFineBold = new Font("arial", 6, FontStyle.Bold);
        public static Font FontFine = new Font("arial", 7);
        public static Font FontFineBold = new Font("arial", 7, FontStyle.Bold);
        public static Font FontSmall = new Font("arial", 8);
        public static Font FontSmallUnderline = new Font("arial", 8, FontStyle.Underline);
        public static Font FontSmallBold = new Font("arial", 8, FontStyle.Bold);
        public static Font FontMedium = new Font("arial", 10);
        public static Font FontMediumBold = new Font("arial", 10, FontStyle.Bold);
        public static Font FontMediumBoldUnderline = new Font("arial", 10, FontStyle.Bold | FontStyle.Underline);
        public static Font FontLarge = new Font("arial", 12);
        public static Font FontLargeBold = new Font("arial", 12, FontStyle.Bold);
        public static Font FontLargeBoldUnderline = new Font("arial", 12, FontStyle.Bold | FontStyle.Underline);
        /// <summary>
        /// Each three-letter pack code joins one letter each from the single-letter codes below:
        /// pack kind, period and dose type. For example, P_WEEKLY_UNITDOSE is PPAK "P" + WEEKLY "W"
        /// + UNITDOSE "U" = "PWU". The strings are written out rather than built from those fields,
        /// so changing a letter below does not change them.
        /// </summary>
        public static String P_WEEKLY_UNITDOSE = "PWU";
        public static String P_WEEKLY_MULTIDOSE = "PWM";
        public static String P_MONTHLY_UNITDOSE = "PMU";
        public static String R_WEEKLY_UNITDOSE = "RWU";
        public static String R_WEEKLY_MULTIDOSE = "RWM";
        public static String R_MONTHLY_UNITDOSE = "RMU";

        public static String SPAK = "SPAK";
        /// <summary>
        /// Several letters repeat: PPAK and PACKED are both "P", MONTHLY and MULTIDOSE are both
        /// "M", WEEKLY and PRN are both "W", and UNITDOSE and UNPACKED are both "U". A single
        /// letter can only be read correctly when it is known which group of fields it belongs to.
        /// </summary>
        public static String PPAK = "P";
        public static String RPAK = "R";
        public static String WEEKLY = "W";
        public static String MONTHLY = "M";
        public static String BREAKFAST = "B";
        public static String LUNCH = "L";
        public static String DINNER = "D";
        public static String BEDTIME = "N";
        public static String UNITDOSE = "U";
        public static String MULTIDOSE = "M";
        public static String HEATSEAL = "HEAT";
        public static String FRONTLABEL = "FTLB";
        public static String PACKED = "P";
        public static String UNPACKED = "U";
        public static String PRN = "W";
        /// <summary>
        /// Route codes are two upper-case letters, while the two _ICARE fields at the end hold
        /// longer strings instead of a two-letter code.
        /// </summary>
        public static String ORAL = "OR";
        public static String INJECTION = "IN";
        public static String NASAL = "NA";
        public static String EAR = "EA";
        public static String EYE = "EY";
        public static String SKIN = "SA";
        public static String RECTUM = "RT";
        public static String VAGINAL = "VA";
        public static String RECTUM_ICARE = "PERINEUM";
        public static String VAGINAL_ICARE = "PV";

        /// <summary>
        /// These first three values differ from their field names in case or form; from
        /// DAA_VOLUME_MAX_YEAR onward, each value is its own field name as a string. Any comparison
        /// sees only the string, so renaming a field leaves behaviour alone while editing a value
        /// does not.
        /// </summary>
        public static String REVERSE_FRONTLABEL_HEADINGS = "ReverseFrontLabelHeadings";
        public static String NEW_DRUG_FILE = "newdrugs.xml";
        public static String PHARMACY_APPROVAL_NUMBER = "PharmacyApprovalNumber";
        public static String DAA_VOLUME_MAX_YEAR = "DAA_VOLUME_MAX_YEAR";
        public static string SETTING_DAA_COMMUNITY_PATIENT_ONLY = "SETTING_DAA_COMMUNITY_PATIENT_ONLY";
        public static string SETTING_DAA_FOIL = "SETTING_DAA_FOIL";
        public static string SETTING_DAA_DIVIDER = "SETTING_DAA_DIVIDER";
        public static string SETTING_SHOW_PRINT_DATE_ON_FOIL = "SETTING_SHOW_PRINT_DATE_ON_FOIL";
        public static string FRONT_LABEL_SHOW_PACK_START_DATE = "FRONT_LABEL_SHOW_PACK_START_DATE";
        public static string SETTING_DAA_FRONTLABEL = "SETTING_DAA_FRONTLABEL";
        public static string NO_PRINTING_UNPACKITEMS_IN_FRONTLABLES = "NO_PRINTING_UNPACKITEMS_IN_FRONTLABLES";
        public static string INSTALL_AS_CLIENT = "INSTALL_AS_CLIENT";
        public static string FRED_DBFS_FOLDER = "FRED_DBFS_FOLDER";
        public static string FREDPAK_DBFS_FOLDER = "FREDPAK_DBFS_FOLDER";
        public static string LOTS_DATABASE_FOLDER = "LOTS_DATABASE_FOLDER";
        public static string LIST_PATIENT_BY_ROOM = "LIST_PATIENT_BY_ROOM";
        public static string PRINT_SPAK_FOIL_IN_REVERSE = "PRINT_SPAK_FOIL_IN_REVERSE";
        public static string USE_PRINTER_PAPER_SIZE_FOR_SPAK = "USE_PRINTER_PAPER_SIZE_FOR_SPAK";
        public static string FRONT_LABEL_DRUG_NAME_LENGTH = "FRONT_LABEL_DRUG_NAME_LENGTH";
        public static string FRONT_LABEL_PRN_DRUG_NAME_LENGTH = "FRONT_LABEL_PRN_DRUG_NAME_LENGTH";
        public static string FOIL_DRUG_NAME_LENGTH = "FOIL_DRUG_NAME_LENGTH";
        public static string FOIL_MAX_ITEM_PER_BLISTER = "FOIL_MAX_ITEM_PER_BLISTER";
        public static string FRONT_LABEL_MAX_ITEM_PER_BLISTER = "FRONT_LABEL_MAX_ITEM_PER_BLISTER";
        public static string MAX_DAYS_TO_CHECK_SCRIPT = "MAX_DAYS_TO_CHECK_SCRIPT";
        public static string PACK_START_DATE = "PACK_START_DATE";
        public static string PACK_PRINT_DATE = "PACK_PRINT_DATE";
        public static string PACK_EXPIRY_DATE = "PACK_EXPIRY_DATE";
        public static string SPAK_BUBBLE_FONT = "SPAK_BUBBLE_FONT";
        public static string SPAK_PRINT_DRUG_PHOTO = "SPAK_PRINT_DRUG_PHOTO";
        public static string SPAK_BUBBLE_TOP = "SPAK_BUBBLE_TOP";
        public static string SPAK_BUBBLE_LEFT = "SPAK_BUBBLE_LEFT";
        public static string SPAK_BUBBLE_WIDTH = "SPAK_BUBBLE_WIDTH";
        public static string SPAK_BUBBLE_HEIGHT = "SPAK_BUBBLE_HEIGHT";
        public static string SPAK_BUBBLE_GAP = "SPAK_BUBBLE_GAP";
        public static string SPAK_TOP_MARGIN = "SPAK_TOP_MARGIN";
        public static string SPAK_LEFT_MARGIN = "SPAK_LEFT_MARGIN";
        public static string SPAK_PAPER_WIDTH = "SPAK_PAPER_WIDTH";
        public static string SPAK_PAPER_HEIGHT = "SPAK_PAPER_HEIGHT";

        public static string USE_ACROBAT_FOR_PREVIEW = "USE_ACROBAT_FOR_PREVIEW";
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
        public static string SMART_FOIL_HEADING1 = "SMART_FOIL_HEADING1";
        public static string SMART_FOIL_HEADING2 = "SMART_FOIL_HEADING2";
        public static string SMART_FOIL_HEADING3 = "SMART_FOIL_HEADING3";
        public static string SMART_FOIL_HEADING4 = "SMART_FOIL_HEADING4";
        public static string TURN_OFF_SMART_FOIL = "TURN_OFF_SMART_FOIL";
        public static string SACHET_DAT_FILE_EXPORT_FOLDER = "SACHET_DAT_FILE_EXPORT_FOLDER";
        public static string PHARMACY_ID = "PHARMACY_ID";

        public static string PRACTICOUNT_PACKING_FOR_UNIT_DOSE = "PRACTICOUNT_PACKING_FOR_UNIT_DOSE";

        /// <summary>
        /// The VPB codes are three upper-case letters each, while SECOND_FRONT_LABEL differs in
        /// form, starting and ending with an underscore.
        /// </summary>
        public static string VPB_DISPENSING = "DIS";
        public static string VPB_PACKING = "PAK";
        public static string VPB_ADJUST = "ADJ";
        public static string SECOND_FRONT_LABEL = "_2ND_LABEL_";

        public static string PRINT_DOSAGE_IN_UNIT_DOSE_FRONT_LABEL = "PRINT_DOSAGE_IN_UNIT_DOSE_FRONT_LABEL";
        public static string PRINT_DIRECTION_IN_UNIT_DOSE_FRONT_LABEL = "PRINT_DIRECTION_IN_UNIT_DOSE_FRONT_LABEL";
        public static string PRINT_SPECIFIC_DAY_FRONT_LABEL = "PRINT_SPECIFIC_DAY_FRONT_LABEL";

        public static string Database_Name = "Database_Name";
        public static string Database_Connection_String = "Database_Connection_String";
        /// <summary>
        /// CATEGORY_FOIL and PRINT_LOG_FOIL below both hold "FOIL", so a stored "FOIL" does not by
        /// itself tell which group it belongs to.
        /// </summary>
        public static string CATEGORY_FACILITY = "FACILITY";
        public static string CATEGORY_PATIENT = "PATIENT";
        public static string CATEGORY_DRUG = "DRUG";
        public static string CATEGORY_PRESCRIPTION = "PRESCRIPTION";
        public static string CATEGORY_FOIL = "FOIL";
        public static string CATEGORY_DIRECTION = "DIRECTION";
        public static string CATEGORY_SYSTEM = "SYSTEM";
        public static string CATEGORY_PATIENT_PHOTO = "PAT_PHOTO";
        public static string CATEGORY_DRUG_PHOTO = "DRUG_PHOTO";
        public static string ACT_IMPORT_DRUG = "IMPORT_DRUG";
        public static string ACT_ADD = "ADD";
        public static string ACT_DELETE = "DELETE";
        public static string ACT_UPDATE = "UPDATE";
        public static string ACT_BACKUP = "BACKUP";
        public static string ACT_RESTORE = "RESTORE";

        public static string PRINT_LOG_FOIL = "FOIL";
        public static string PRINT_LOG_FRONTLABEL = "FRONTLB";
        public static string PRINT_LOG_DIVIDER = "DIVIDER";
        /// <summary>
        /// YES and NO are mixed case, so an exact comparison with "YES" or "NO" does not match
        /// them.
        /// </summary>
        public static string YES = "Yes";
        public static string NO = "No";

        public static string FRED_DATA = "FRED";
        public static string FREDPAK_DATA = "FREDPAK";

        public static string LOTS_DATA = "LOTS";
        public static string FRED_DRUG_ONLY = "FRED_DRUG_ONLY";

        /// <summary>
        /// This field holds a name in the same self-named style as the ones above, while the next
        /// field holds a full address; the two are different kinds of value despite their similar
        /// names.
        /// </summary>
        public static string DRUG_PHOTO_DOWNLOAD_URL = "DRUG_PHOTO_DOWNLOAD_URL";
        public static string DEFAULT_DRUG_PHOTO_DOWNLOAD_URL = "http://www.vendor.example/download/release.zip";
        public static string URL_BELBEVEX_API = "http://www.vendor.example/vendorapi/api/";

        /// <summary>
        /// The pharmacy action codes are short lower-case strings, unlike the upper-case action
        /// names near the top of the class.
        /// </summary>
        public static string ACTION_CHECK_PHARMACY = "checkphy";
        public static string ACTION_LIST_PHARMACY = "listphy";
        public static string ACTION_REMOVE_PHARMACY = "removephy";
        public static string ACTION_ADD_PHARMACY = "addphy";

        /// <summary>
        /// INCLUDE_IN_REPORT and ZERO_PATIENT are both 0, and UNKNOWN_PATIENT is -1. All four are
        /// Int16, so comparing them with an int widens them without trouble, but storing an int
        /// expression back into one needs a cast.
        /// </summary>
        public static Int16 INCLUDE_IN_REPORT = 0;
        public static Int16 EXCLUDE_FROM_REPORT = 1;
        public static Int16 UNKNOWN_PATIENT = -1;
        public static Int16 ZERO_PATIENT = 0;

        public static string SUPPORT_LINE = "Belbevex Support and Ordering Phone 1800 000 000";

        public static string MAX_DAYS_FOR_LOTS_SCRIPT = "MAX_DAYS_FOR_LOTS_SCRIPT";

        /// <summary>
        /// The KEY_ values are lower-case, unlike the upper-case CATEGORY_ values for similar
        /// subjects, so a case-sensitive match between the groups fails: KEY_DRUG "drug" is not
        /// CATEGORY_DRUG "DRUG".
        /// </summary>
        public static string KEY_PATIENT = "patient";
        public static string KEY_FOIL = "foil";
        public static string KEY_PRESCRIPTION = "prescription";
        public static string KEY_DRUG = "drug";
        public static string KEY_DRUGAPN = "drugapn";
        public static string KEY_MEDCHANGE_HISTORY = "medchange";
        public static string KEY_DOCTOR = "doctor";
        public static string KEY_FACILITY = "facility";
        public static string KEY_VPB_HISTORY = "vpb_history";
        public static string KEY_VPB_BALANCE = "vpb_balance";
        public static string KEY_DIRECTION = "direction";

        public static string UNKNOWN_DRUG_CODE = "Z";
    }
}
