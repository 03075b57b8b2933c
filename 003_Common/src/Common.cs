/*
 * Shared constants and lenient conversion helpers. Consts groups the string names of application
 * settings, KeyKeeper keys, collections and tables. CommUtils converts loosely typed values,
 * including DataRow and IDataReader fields, into bool, double, int, DateTime or trimmed string. It
 * swallows every conversion exception and returns a fallback instead: 1 January 1900 for dates, 0
 * or a caller-supplied default for numbers, and an empty string for text. Callers therefore cannot
 * tell a failed conversion from a real zero or empty value.
 */
namespace Common
{
    using System;

    public class CommConsts
    {
        /// <summary>
        /// This is the fallback used by both toDT overloads. It holds the same moment as
        /// Consts.DefaultValue.EmptyDateTime, but it is a separate field.
        /// </summary>
        public static DateTime EmptyDate = new DateTime(1900, 1, 1);
    }

    public class Consts
    {
        public class AppSettings
        {
            public const string FirstRun = "FirstRun";
            public const string AutoRun = "AutoRun";
            public const string RestUri = "RestUri";
            public const string RestToken = "RestToken";
            public const string RestProxy = "RestProxy";
            public const string RestDBName = "RestDBName";
            public const string FirebirdAsDefault = "FirebirdAsDefault";
            public const string FBServer = "FBServer";
            public const string FBPort = "FBPort";
            public const string FBPath = "FBPath";
            public const string FBDbName = "FBDbName";
            public const string FBUserName = "FBUserName";
            public const string FBPassword = "FBPassword";
            public const string SqlServer = "SqlServer";
            public const string SqlDbName = "SqlDbName";
            public const string SqlTrustedConnect = "SqlTrustedConnect";
            public const string SqlUserName = "SqlUserName";
            public const string SqlPassword = "SqlPassword";
        }

        public class KeyKeeper
        {
            public const string KEY_PATIENT = "patient";
            public const string KEY_PHARMACY = "pharmacy";
            public const string KEY_FOIL = "foil";
            public const string KEY_PRESCRIPTION = "prescription";
            public const string KEY_DRUG = "drug";
            public const string KEY_DRUGAPN = "drugapn";
            public const string KEY_MEDCHANGE_HISTORY = "medchange";
            public const string KEY_DOCTOR = "doctor";
            public const string KEY_FACILITY = "facility";
            public const string KEY_VPB_HISTORY = "vpb_history";
            public const string KEY_VPB_BALANCE = "vpb_balance";
            public const string KEY_DIRECTION = "direction";
            public const string KEY_USER = "user";
            public const string KEY_USER_ACL = "user_acl";
            public const string KEY_USER_ROLE = "user_role";
            public const string KEY_MED_PROFILE_COMMENT = "med_comment";
            public const string KEY_SACHET_ORDER = "sachet_order";
            public const string KEY_PATIENT_DOCUMENT = "pat_document";
            public const string KEY_PATIENT_ORDER_LOG = "pat_order";
            public const string KEY_QUICK_DISPENSE = "q_dispense";
            public const string KEY_LOTS_DRUG_MAPPING = "lots_drug";
            public const string KEY_BULK_SUB = "bulk_sub";
            public const string KEY_SUBSCRIPTION = "subscription";
            public const string KEY_SCRIPT_TRACKING = "script_track";
            public const string KEY_SACHET_BATCH = "sachet_batch";
        }

        /// <summary>
        /// Tables holds every name in this class with identical values, plus Foil, Prescription and
        /// Role_Acl. Several values are plural: ROLE is "Roles" and USER is "Users".
        /// </summary>
        public class Collections
        {
            public const string PHARMACY = "Pharmacy";
            public const string FACILITY = "Facility";
            public const string PATIENT = "Patient";
            public const string DIRECTION = "Direction";
            public const string DOCTOR = "Doctor";
            public const string EVENT_LOG = "Event_Log";
            public const string MEDCHANGEHISTORY = "MedChangeHistory";
            public const string PATIENT_DOCUMENT = "Patient_Document";
            public const string ROLE = "Roles";
            public const string SACHET_ORDER = "Sachet_Orders";
            public const string USER = "Users";
            public const string VPB_BALANCE = "Vpb_Balance";
            public const string VPB_HISTORY = "Vpb_History";
        }

        public class Tables
        {
            public const string PHARMACY = "Pharmacy";
            public const string FACILITY = "Facility";
            public const string PATIENT = "Patient";
            public const string FOIL = "Foil";
            public const string PRESCRIPTION = "Prescription";
            public const string DIRECTION = "Direction";
            public const string DOCTOR = "Doctor";
            public const string EVENT_LOG = "Event_Log";
            public const string MEDCHANGEHISTORY = "MedChangeHistory";
            public const string PATIENT_DOCUMENT = "Patient_Document";
            public const string ROLE = "Roles";
            public const string ROLE_ACL = "Role_Acl";
            public const string SACHET_ORDER = "Sachet_Orders";
            public const string USER = "Users";
            public const string VPB_BALANCE = "Vpb_Balance";
            public const string VPB_HISTORY = "Vpb_History";
        }

        public class DefaultValue
        {
            public static readonly DateTime EmptyDateTime = new DateTime(1900, 1, 1, 0, 0, 0);
        }
    }

    public class CommUtils
    {
        /// <summary>
        /// Convert.ToBoolean accepts bools, numbers (non-zero is true) and "True" or "False" in any
        /// case. Null gives false, and a string such as "yes" or "1" throws, so it also gives
        /// false.
        /// </summary>
        public static bool ToBool(object value)
        {
            bool flag = false;
            try
            {
                flag = Convert.ToBoolean(value);
            }
            catch
            {
            }
            return flag;
        }

        /// <summary>
        /// Strings are parsed with the current culture, so "1,5" can mean 1.5 or 15 depending on
        /// the locale. Null and failed parses give 0.0.
        /// </summary>
        public static double ToDouble(object p)
        {
            double num = 0.0;
            try
            {
                num = Convert.ToDouble(p);
            }
            catch
            {
            }
            return num;
        }

        /// <summary>
        /// A missing column returns 0 without reading the row. DBNull makes Convert.ToInt32 throw,
        /// which also gives 0. Doubles are rounded to the nearest even number, so 2.5 gives 2 and
        /// 3.5 gives 4.
        /// </summary>
        public static int ToI(System.Data.DataRow r, string fld)
        {
            int num = 0;
            if (r.Table.Columns.Contains(fld))
            {
                try
                {
                    num = Convert.ToInt32(r[fld]);
                }
                catch
                {
                }
            }
            return num;
        }

        /// <summary>
        /// There is no column check here. An unknown field name throws from the reader's indexer
        /// and is caught like a bad value, so both cases return 0.
        /// </summary>
        public static int ToI(System.Data.IDataReader r, string fld)
        {
            int num = 0;
            try
            {
                num = Convert.ToInt32(r[fld]);
            }
            catch
            {
            }
            return num;
        }

        public static int ToI(object value)
        {
            int num = 0;
            try
            {
                num = Convert.ToInt32(value);
            }
            catch
            {
            }
            return num;
        }

        /// <summary>
        /// Works like the two-argument DataRow overload, except that the caller's default replaces
        /// 0 for a missing column or a value that cannot be converted.
        /// </summary>
        public static int ToI(System.Data.DataRow r, string fld, int defaultValue)
        {
            int num = defaultValue;
            if (r.Table.Columns.Contains(fld))
            {
                try
                {
                    num = Convert.ToInt32(r[fld]);
                }
                catch
                {
                }
            }
            return num;
        }

        /// <summary>
        /// A string must be a whole integer: "42" gives 42, while "42.0" throws and returns
        /// defaultVal.
        /// </summary>
        public static int ToI(object value, int defaultVal)
        {
            int num = defaultVal;
            try
            {
                num = Convert.ToInt32(value);
            }
            catch
            {
            }
            return num;
        }

        /// <summary>
        /// Parsing follows the current culture's date format. A null string does not reach the 1900
        /// fallback, because Convert.ToDateTime returns DateTime.MinValue for null without
        /// throwing.
        /// </summary>
        public static DateTime toDT(string p)
        {
            DateTime emptyDate = CommConsts.EmptyDate;
            try
            {
                emptyDate = Convert.ToDateTime(p);
            }
            catch
            {
            }
            return emptyDate;
        }

        public static DateTime toDT(object p)
        {
            DateTime emptyDate = CommConsts.EmptyDate;
            try
            {
                emptyDate = Convert.ToDateTime(p);
            }
            catch
            {
            }
            return emptyDate;
        }

        /// <summary>
        /// Convert.ToString gives an empty string for null and for DBNull, so both return "". Any
        /// other value is trimmed of surrounding whitespace.
        /// </summary>
        public static string ToZ(object value)
        {
            string str = "";
            try
            {
                str = Convert.ToString(value).Trim();
            }
            catch
            {
            }
            return str;
        }
    }
}
