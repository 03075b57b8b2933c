/*
 * Static helpers for a WinForms app whose data layer is Castle ActiveRecord over NHibernate, plus
 * OLE DB connections to DBF and mdb data. Most members are forgiving converters that turn DataRow
 * cells, reader fields or plain objects into strings, numbers, booleans and dates, and return a
 * default instead of throwing. Other groups build grid views and queries from field metadata, hand
 * out sequential record IDs through KeyKeeper rows, and apply role-based enable or disable rules
 * to form controls. The rest encrypts and decrypts strings, resizes images, manages files under
 * the per-user company folder, rewrites dbconfig.xml and initialises ActiveRecord from it, and
 * starts or kills the updater process. The order of calls that matters is UpdateDbConfig writing
 * dbconfig.xml, then InitDatabase reading it, before any ActiveRecord model, GetConnection,
 * GetCurrentSession or GetNextID is used.
 */
using System;
using System.Collections.Generic;
using NorviDor.MIMS;
using System.Data;
using Castle.ActiveRecord;

using System.Windows.Forms;
using System.IO;
using NHibernate;
using Castle.ActiveRecord.Framework;
using NHibernate.Cfg;
using Castle.ActiveRecord.Framework.Config;
using System.CodeDom.Compiler;
using NHibernate.Connection;
using Newtonsoft.Json;
using Common;

using System.Data.SQLite;

using System.Data.OleDb;
using System.Data.Common;
using System.Security.Cryptography;
using System.Text;
using System.Management;
using NorviDor.Models;
using NLog;
using System.Net;
using System.Drawing;
using System.Xml;

namespace NorviDor
{
    /// <summary>
    /// Because the class is static, its methods declared with "this" (ToZ, ToI, ToD, ToDT, ToBool,
    /// toD, ToEndOfDay, ToStartOfDay) can be called as extension methods on DataRow, object and
    /// DateTime wherever the NorviDor namespace is imported.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// Rebuilds the grid's columns from the TableFieldView rows for tableName and returns a
        /// matching select statement. Each metadata row adds one column, with its header, width and
        /// visibility, bound to a field of the same name. For example, rows Name and Age give
        /// "select Name,Age from Patient" for table Patient. The returned SQL is only built here;
        /// the caller runs it and binds the result to the grid.
        /// </summary>
        internal static string CreateView(DbProviderFactory fact, DbConnection conn, string tableName, System.Windows.Forms.DataGridView dg)
        {
            dg.Columns.Clear();

            // Rows with fieldOrder 0 or below are left out of both the grid and the select list,
            // and the ordering keeps the column order the same in the grid and in the query.
            string sql = "select fieldName, displayName, fieldWidth, fieldVisible  from TableFieldView where TableName = @p and fieldOrder > 0 order by fieldOrder";
            DbCommand cmd = CreateCommand(fact, conn, sql);
            DbParameter p = CreateParameter(fact, DbType.String, "@p", tableName);
            cmd.Parameters.Add(p);

            DataTable tbl = CreateTable(fact, cmd);
            StringBuilder sb = new StringBuilder();
            sb.Append("select ");
            FieldViewObj f;
            foreach (DataRow r in tbl.Rows)
            {
                f = new FieldViewObj(r);
                dg.Columns.Add(f.Name, f.Display);
                // Columns.Add appends the new column, so the last index is the one just created
                // for this field.
                System.Windows.Forms.DataGridViewColumn clm = dg.Columns[dg.Columns.Count - 1];
                // DataPropertyName ties the column to the result column with the same field name
                // once the grid's DataSource is set to the query result.
                clm.DataPropertyName = f.Name;
                clm.Width = f.Width;
                clm.Visible = f.Visible;
                clm.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                sb.Append(f.Name);
                sb.Append(",");
            }
            // Drops the comma left after the last field, so "select Name,Age," becomes "select
            // Name,Age".
            sb.Remove(sb.Length - 1, 1);
            sb.Append(" from ");
            sb.Append(tableName);

            return sb.ToString();
        }

        /// <summary>
        /// Creates a provider-specific parameter from the factory, so the same code works for any
        /// ADO.NET provider whose factory is passed in.
        /// </summary>
        internal static DbParameter CreateParameter(DbProviderFactory fact, DbType dbtype, string pname, object value)
        {
            DbParameter p = fact.CreateParameter();
            p.DbType = dbtype;
            p.ParameterName = pname;
            p.Value = value;
            return p;
        }

        /// <summary>
        /// The command is created by the factory but runs on the caller's connection, so the
        /// connection and the factory must belong to the same provider.
        /// </summary>
        internal static DbCommand CreateCommand(DbProviderFactory fact, DbConnection conn, string sql)
        {
            DbCommand cmd = fact.CreateCommand();
            cmd.Connection = conn;
            cmd.CommandText = sql;
            return cmd;
        }

        /// <summary>
        /// Runs the select through a provider data adapter. The adapter opens and closes the
        /// connection itself if it is closed, and returns the first table of a fresh DataSet, named
        /// "t".
        /// </summary>
        internal static DataTable CreateTable(DbProviderFactory fact, DbCommand cmd)
        {
            DbDataAdapter adp = fact.CreateDataAdapter();
            adp.SelectCommand = cmd;
            DataSet set = new DataSet();
            adp.Fill(set, "t");
            return set.Tables[0];
        }

        /// <summary>
        /// Shared NLog logger used by every method here that logs an error before it returns a
        /// fallback value.
        /// </summary>
        private static NLog.Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Opens a new NHibernate session from the ActiveRecord session factory holder and returns
        /// only that session's ADO.NET connection. ActiveRecord must already be initialised by
        /// InitDatabase.
        /// </summary>
        internal static System.Data.IDbConnection GetConnection()
        {
            ISession ses = ActiveRecordMediator.GetSessionFactoryHolder().CreateSession(typeof(ActiveRecordBase));
            return ses.Connection;
        }

        /// <summary>
        /// Extension form of the string converter. Null and DBNull come back as "" from
        /// Convert.ToString, and surrounding whitespace is trimmed, so callers can compare the
        /// result without null checks.
        /// </summary>
        internal static string ToZ(this System.Object value)
        {
            string s = "";
            try
            {
                s = System.Convert.ToString(value).Trim();
            }
            catch { }

            return s;
        }

        /// <summary>
        /// Same as ToZ but also strips every colon, e.g. " 12:30 " becomes "1230".
        /// </summary>
        internal static string removeColon(System.Object value)
        {
            string s = "";
            try
            {
                s = System.Convert.ToString(value).Trim().Replace(":", "");
            }
            catch { }

            return s;
        }

        /// <summary>
        /// Reads column i of the current reader row as a trimmed string. An index out of range or a
        /// closed reader throws inside the try and gives "".
        /// </summary>
        internal static string ToZ(DbDataReader rs, int i)
        {
            string s = "";
            try
            {
                s = System.Convert.ToString(rs[i]).Trim();
            }
            catch { }
            return s;
        }
        /// <summary>
        /// Returns defaultValue for both null and "", so a whitespace-only firstChoice is still
        /// returned as is.
        /// </summary>
        internal static string ToZ(string firstChoice, string defaultValue)
        {
            if (string.IsNullOrEmpty(firstChoice)) { return defaultValue; } 
                return firstChoice;
        }
        /// <summary>
        /// Reads a named reader field. A missing field name throws inside the try, so the result is
        /// "" rather than an exception.
        /// </summary>
        internal static string ToZ(IDataReader rs, string fname)
        {
            string s = "";
            try
            {
                s = System.Convert.ToString(rs[fname]).Trim();
            }
            catch { }
            return s;
        }

        /// <summary>
        /// The column check returns "" before any read, so rows from tables without the field act
        /// like rows with an empty value.
        /// </summary>
        public static string ToZ(this System.Data.DataRow r, string fld)
        {
            if (!r.Table.Columns.Contains(fld))
                return "";
            string s = "";
            try
            {
                s = System.Convert.ToString(r[fld]).Trim();
            }
            catch { }
            return s;
        }

        /// <summary>
        /// Convert.ToBoolean accepts bool and numeric values (non-zero is true) and the strings
        /// "True" and "False". DBNull or any other text throws and leaves false.
        /// </summary>
        public static bool ToBool(this System.Data.DataRow r, string fld)
        {
            bool n = false;
            if (!r.Table.Columns.Contains(fld))
                return n;
            try
            {
                n = System.Convert.ToBoolean(r[fld]);
            }
            catch { }
            return n;
        }

        /// <summary>
        /// Normalises a time-of-day cell to "HH:mm". Colons are stripped first, so "9:30" and "930"
        /// both parse as 930. Text that does not parse as an integer is returned with its colons
        /// removed.
        /// </summary>
        public static string ToTimeslot(System.Data.DataRow r, string fld)
        {
            if (!r.Table.Columns.Contains(fld))
                return "";
            string s = "";
            try
            {
                s = System.Convert.ToString(r[fld]).Trim().Replace(":", "");
                int n = 0;
                bool success = Int32.TryParse(s, out n);
                if (success)
                {
                    // The last two digits are minutes and the rest are hours: 930 gives m = 30 and
                    // h = 9, formatted as "09:30"; 1445 gives "14:45".
                    int m = n % 100;
                    int h = (n - m) / 100;
                    return string.Format("{0:00}:{1:00}", h, m);
                }
                else
                    return s;
            }
            catch { }
            return s;
        }

        /// <summary>
        /// Unlike ToZ, the value is not trimmed, so leading and trailing spaces stored in the cell
        /// are kept.
        /// </summary>
        public static string ToZAsIs(System.Data.DataRow r, string fld)
        {
            if (!r.Table.Columns.Contains(fld))
                return "";
            string s = "";
            try
            {
                s = System.Convert.ToString(r[fld]);
            }
            catch { }
            return s;
        }

        /// <summary>
        /// A missing column, DBNull or unconvertible content all return the fixed default date set
        /// first, so callers test for that date rather than for an exception.
        /// </summary>
        public static DateTime ToDT(this System.Data.DataRow r, string fld)
        {
            DateTime d = new DateTime(1899, 12, 30);
            if (!r.Table.Columns.Contains(fld))
                return d;
            try
            {
                d = System.Convert.ToDateTime(r[fld]);
            }
            catch { }
            return d;
        }

        /// <summary>
        /// Replaces a leading capital letter A to J with the two digits 10 to 19 and keeps the
        /// rest, so "B123" becomes "11123". Lowercase letters and any other first character leave
        /// the string unchanged, apart from the trim.
        /// </summary>
        public static string ToAustr(System.Data.DataRow r, string fld)
        {
            if (!r.Table.Columns.Contains(fld))
                return "";
            string s = "";
            try
            {
                s = System.Convert.ToString(r[fld]).Trim();
                if (s.Length > 0)
                {
                    if (s.Substring(0, 1) == "A")
                        s = "10" + s.Substring(1);
                    else if (s.Substring(0, 1) == "B")
                        s = "11" + s.Substring(1);
                    else if (s.Substring(0, 1) == "C")
                        s = "12" + s.Substring(1);
                    else if (s.Substring(0, 1) == "D")
                        s = "13" + s.Substring(1);
                    else if (s.Substring(0, 1) == "E")
                        s = "14" + s.Substring(1);
                    else if (s.Substring(0, 1) == "F")
                        s = "15" + s.Substring(1);
                    else if (s.Substring(0, 1) == "G")
                        s = "16" + s.Substring(1);
                    else if (s.Substring(0, 1) == "H")
                        s = "17" + s.Substring(1);
                    else if (s.Substring(0, 1) == "I")
                        s = "18" + s.Substring(1);
                    else if (s.Substring(0, 1) == "J")
                        s = "19" + s.Substring(1);
                }
            }
            catch { }
            return s;
        }

        /// <summary>
        /// Truncates to at most len characters without trimming; null becomes "". For example,
        /// ("ABCDEF", 3) gives "ABC".
        /// </summary>
        public static string ToZ(String s, int len)
        {
            if (s == null) return "";
            if (s.Length > len)
                return s.Substring(0, len);
            else
                return s;
        }

        /// <summary>
        /// Missing column, DBNull or non-numeric text all give 0. Text is parsed with the current
        /// culture's number format.
        /// </summary>
        public static double ToD(this System.Data.DataRow r, string fld)
        {
            double n = 0;
            if (!r.Table.Columns.Contains(fld))
                return n;
            try
            {
                n = System.Convert.ToDouble(r[fld]);
            }
            catch { }
            return n;
        }

        /// <summary>
        /// Same contract as ToD but for float: 0 when the column is missing or the value cannot be
        /// converted.
        /// </summary>
        public static float ToF(System.Data.DataRow r, string fld)
        {
            float n = 0;
            if (!r.Table.Columns.Contains(fld))
                return n;
            try
            {
                n = System.Convert.ToSingle(r[fld]);
            }
            catch { }
            return n;
        }

        /// <summary>
        /// Convert.ToInt32 rounds fractional values to the nearest even integer (2.5 gives 2, 3.5
        /// gives 4). Values outside the int range overflow inside the try and give 0.
        /// </summary>
        public static int ToI(this System.Data.DataRow r, string fld)
        {
            int n = 0;
            if (!r.Table.Columns.Contains(fld))
                return n;
            try
            {
                n = System.Convert.ToInt32(r[fld]);
            }
            catch { }
            return n;
        }

        /// <summary>
        /// Like ToI, but the caller's defaultValue is returned for a missing column, DBNull, bad
        /// text or overflow, so 0 can be told apart from a failure.
        /// </summary>
        public static int ToI(System.Data.DataRow r, string fld, int defaultValue)
        {
            int n = defaultValue;
            if (!r.Table.Columns.Contains(fld))
                return n;
            try
            {
                n = System.Convert.ToInt32(r[fld]);
            }
            catch { }
            return n;
        }

        /// <summary>
        /// Values outside -32768..32767 overflow inside the try and give 0; for example, 40000
        /// becomes 0.
        /// </summary>
        public static Int16 ToSmallInt(System.Data.DataRow r, string fld)
        {
            Int16 n = 0;
            if (!r.Table.Columns.Contains(fld))
                return n;
            try
            {
                n = System.Convert.ToInt16(r[fld]);
            }
            catch { }
            return n;
        }

        /// <summary>
        /// Object form of ToSmallInt with the same rules: null, DBNull, bad text and overflow all
        /// give 0.
        /// </summary>
        public static Int16 ToSmallInt(object fld)
        {
            Int16 n = 0;
            try
            {
                n = System.Convert.ToInt16(fld);
            }
            catch { }
            return n;
        }

        /// <summary>
        /// Reader form; an unknown field name or DBNull gives 0.
        /// </summary>
        public static int ToI(System.Data.IDataReader r, string fld)
        {
            int n = 0;
            try
            {
                n = System.Convert.ToInt32(r[fld]);
            }
            catch { }
            return n;
        }

        /// <summary>
        /// Used by ToN, ParseDateTime and IsValidDate on strings. Surrounding whitespace is
        /// accepted, while "", letters and out-of-range numbers give 0.
        /// </summary>
        internal static int ToI(this System.Object value)
        {
            int n = 0;
            try
            {
                n = System.Convert.ToInt32(value);
            }
            catch { }
            return n;
        }

        /// <summary>
        /// Returns defaultVal whenever the conversion throws. Null still gives 0, because
        /// Convert.ToInt32(null) returns 0 without throwing.
        /// </summary>
        internal static int ToI(System.Object value, int defaultVal)
        {
            int n = defaultVal;
            try
            {
                n = System.Convert.ToInt32(value);
            }
            catch { }
            return n;
        }

        /// <summary>
        /// Strict conversion: "True" and "false" parse, but "Y" or "N" throw and give false. A call
        /// with a string typed argument binds to the ToBool(string) overload below instead of this
        /// one.
        /// </summary>
        internal static bool ToBool(this System.Object value)
        {
            bool b = false;
            try
            {
                b = System.Convert.ToBoolean(value);
            }
            catch { }
            return b;
        }

        /// <summary>
        /// Lenient flag reading: only "N" or Consts.NO give false, so null, "", "Y" and any other
        /// text give true.
        /// </summary>
        internal static bool ToBool(string value)
        {
            bool b = true;
            try
            {
                if (value == "N" || value == Consts.NO)
                    b = false;
            }
            catch { }
            return b;
        }


        /// <summary>
        /// Parses with the current culture; text that cannot be read returns Consts.EmptyDate.
        /// </summary>
        internal static DateTime toDT(string p)
        {
            DateTime d = Consts.EmptyDate;
            try
            {
                d = System.Convert.ToDateTime(p);
            }
            catch { }
            return d;
        }

        /// <summary>
        /// Object overload; DBNull and unconvertible values return Consts.EmptyDate.
        /// </summary>
        internal static DateTime toDT(object p)
        {
            DateTime d = Consts.EmptyDate;
            try
            {
                d = System.Convert.ToDateTime(p);
            }
            catch { }
            return d;
        }

        /// <summary>
        /// Extension on any object; null gives 0, and DBNull or non-numeric text also give 0.
        /// </summary>
        internal static double toD(this object p)
        {
            double d = 0;
            try
            {
                d = System.Convert.ToDouble(p);
            }
            catch { }
            return d;
        }

        /// <summary>
        /// Decimal counterpart of toD, with the same zero fallback for DBNull, bad text or
        /// overflow.
        /// </summary>
        internal static decimal toDC(object p)
        {
            decimal d = 0m;
            try
            {
                d = System.Convert.ToDecimal(p);
            }
            catch { }
            return d;
        }

        /// <summary>
        /// Maps 10..26 to the capital letters J..Z in order; every other number is returned as its
        /// decimal text, e.g. 9 gives "9" and 27 gives "27".
        /// </summary>
        internal static string toLetter(int n)
        {
            if (n == 10) return "J";
            if (n == 11) return "K";
            if (n == 12) return "L";
            if (n == 13) return "M";
            if (n == 14) return "N";
            if (n == 15) return "O";
            if (n == 16) return "P";
            if (n == 17) return "Q";
            if (n == 18) return "R";
            if (n == 19) return "S";
            if (n == 20) return "T";
            if (n == 21) return "U";
            if (n == 22) return "V";
            if (n == 23) return "W";
            if (n == 24) return "X";
            if (n == 25) return "Y";
            if (n == 26) return "Z";
            return "" + n;
        }


        /// <summary>
        /// String to float with the current culture; null gives 0, and so does text that cannot be
        /// parsed.
        /// </summary>
        internal static float ToF(string p)
        {
            float f = 0;
            try
            {
                f = System.Convert.ToSingle(p);
            }
            catch { }
            return f;
        }

        /// <summary>
        /// Writes flags as "Y" or "N"; ToBool(string) reads "N" back as false and anything else as
        /// true.
        /// </summary>
        internal static string BoolToZ(bool b)
        {
            if (b) return "Y";
            return "N";
        }

        /// <summary>
        /// Serialises the whole DataSet, schema included, to an XML string. Any failure is written
        /// to the console and gives "".
        /// </summary>
        public static string ConvertToString(DataSet set)
        {
            string str = "";
            try
            {
                StringBuilder sb = new StringBuilder();
                StringWriter writer = new StringWriter(sb);
                // WriteSchema puts the column types in the XML so that ConvertToDataSet, which
                // reads with ReadSchema, rebuilds the same typed tables.
                set.WriteXml(writer, XmlWriteMode.WriteSchema);
                str = sb.ToString();
                writer.Close();
                writer.Dispose();
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }
            return str;
        }

        /// <summary>
        /// Loads XML made by ConvertToString into the caller's DataSet, merging into whatever
        /// tables it already holds. Null or "" input leaves the DataSet unchanged and still returns
        /// true; only a parse failure returns false.
        /// </summary>
        public static bool ConvertToDataSet(string xmlString, ref DataSet dataSet)
        {
            bool success = true;
            if (!string.IsNullOrEmpty(xmlString))
            {
                try
                {
                    StringReader reader = new StringReader(xmlString);
                    XmlTextReader xreader = new XmlTextReader(reader);
                    // DTDs are refused and the resolver is null, so the XML reader does not fetch
                    // external entities or documents while parsing.
                    xreader.DtdProcessing = DtdProcessing.Prohibit;
                    xreader.XmlResolver = null;
                    dataSet.ReadXml(xreader, XmlReadMode.ReadSchema);
                }
                catch (System.Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                    success = false;
                }
            }
            return success;
        }

        /// <summary>
        /// Keeps the date and sets the time to 23:59:59 with zero milliseconds, so an upper bound
        /// built this way leaves out the last second of the day. The result's Kind is Unspecified.
        /// </summary>
        public static DateTime ToEndOfDay(this DateTime dt)
        {
            return new DateTime(dt.Year, dt.Month, dt.Day, 23, 59, 59);
        }

        /// <summary>
        /// Same day at midnight, used as the inclusive lower bound that pairs with ToEndOfDay.
        /// </summary>
        public static DateTime ToStartOfDay(this DateTime dt)
        {
            return new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0);
        }

        /// <summary>
        /// Maps each digit and '-' to one character from a fixed table; any other input character
        /// becomes 'Z'. _convert applies the reverse table, so a string passed through both comes
        /// back unchanged for those eleven characters.
        /// </summary>
        internal static char convert(char ch)
        {
            char retch = '?';
            switch (ch)
            {
                case '0':
                    retch = 'A';
                    break;
                case '1':
                    retch = '8';
                    break;
                case '2':
                    retch = 'B';
                    break;
                case '3':
                    retch = 'F';
                    break;
                case '4':
                    retch = 'U';
                    break;
                case '5':
                    retch = 'E';
                    break;
                case '6':
                    retch = '7';
                    break;
                case '7':
                    retch = '1';
                    break;
                case '8':
                    retch = '6';
                    break;
                case '9':
                    retch = 'G';
                    break;
                case '-':
                    retch = 'N';
                    break;
                default:
                    retch = 'Z';
                    break;
            }
            return retch;
        }

        /// <summary>
        /// Reverse of convert for the eleven characters convert can produce apart from 'Z'. A 'Z'
        /// or any other unknown character gives 'Z', so an unmapped character does not survive the
        /// round trip.
        /// </summary>
        internal static char _convert(char ch)
        {
            char retch = '?';
            switch (ch)
            {
                case 'A':
                    retch = '0';
                    break;
                case '8':
                    retch = '1';
                    break;
                case 'B':
                    retch = '2';
                    break;
                case 'F':
                    retch = '3';
                    break;
                case 'U':
                    retch = '4';
                    break;
                case 'E':
                    retch = '5';
                    break;
                case '7':
                    retch = '6';
                    break;
                case '1':
                    retch = '7';
                    break;
                case '6':
                    retch = '8';
                    break;
                case 'G':
                    retch = '9';
                    break;
                case 'N':
                    retch = '-';
                    break;
                default:
                    retch = 'Z';
                    break;
            }
            return retch;
        }

        /// <summary>
        /// Lists the MAC addresses of IP-enabled network adapters through the WMI class
        /// Win32_NetworkAdapterConfiguration, without duplicates.
        /// </summary>
        public static List<string> getMAC()
        {
            List<string> macs = new List<string>();
            try
            {
                ManagementClass mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
                ManagementObjectCollection moc = mc.GetInstances();
                string s;
                foreach (ManagementObject mo in moc)
                {
                    // Adapters that are not IP-enabled are skipped, and each ManagementObject is
                    // disposed as the loop passes it.
                    if ((bool)mo["IPEnabled"])
                    {
                        s = mo["MacAddress"].ToString();
                        if (!macs.Contains(s))
                            macs.Add(s);
                    }
                    mo.Dispose();
                }
            }
            catch (Exception e)
            {
                logger.Error(e.Message);
                // On any WMI error the message is logged and one fixed entry is added, so a failed
                // query gives a one-element list instead of an exception.
                macs.Add("1234567890");
            }
            return macs;
        }

        /// <summary>
        /// Encrypts with Rijndael in CBC mode and returns Base64 text. The key comes from
        /// passPhrase, saltValue, hashAlgorithm and passwordIterations through PasswordDeriveBytes.
        /// Decrypt must be given exactly the same six parameters to recover the text.
        /// </summary>
        public static string Encrypt(string plainText, string passPhrase, string saltValue,
            string hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(initVector);
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);
            byte[] plainTextBytes = Encoding.UTF8.GetBytes(plainText);

            // Derive encryption key from specified passphrase.
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, hashAlgorithm, passwordIterations);
            // keySize is in bits, so 256 asks for 32 key bytes; it must be a key size Rijndael
            // accepts (128, 192 or 256).
            byte[] keyBytes = password.GetBytes(keySize / 8);

            // Initialize encryption engine.
            RijndaelManaged symmetricKey = new RijndaelManaged();
            // With the default 128-bit block size, the IV must be 16 bytes, that is 16 ASCII
            // characters in initVector; otherwise CreateEncryptor throws.
            symmetricKey.Mode = CipherMode.CBC;

            // Encrypt data using specified parameters.
            ICryptoTransform encryptor = symmetricKey.CreateEncryptor(keyBytes, initVectorBytes);
            MemoryStream memoryStream = new MemoryStream();
            CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write);
            cryptoStream.Write(plainTextBytes, 0, plainTextBytes.Length);
            // FlushFinalBlock pads and writes the last block; without it the final partial block
            // would not reach memoryStream.
            cryptoStream.FlushFinalBlock();

            // Convert encrypted data into a base64-encoded string.
            byte[] cipherTextBytes = memoryStream.ToArray();

            // Release resources.
            memoryStream.Close();
            cryptoStream.Close();

            // Base64 makes the binary ciphertext storable as text; Decrypt reverses it with
            // Convert.FromBase64String.
            string base64cipherText = Convert.ToBase64String(cipherTextBytes);

            // Return encrypted string.
            return base64cipherText;
        }

        public static string Decrypt(string cipherText, string passPhrase, string saltValue,
            string hashAlgorithm, int passwordIterations, string initVector, int keySize)
        {
            // Convert strings defining encryption key characteristics into byte
            // arrays. Let us assume that strings only contain ASCII codes.
            // If strings include Unicode characters, use Unicode, UTF7, or UTF8
            // encoding.
            byte[] initVectorBytes = Encoding.ASCII.GetBytes(initVector);
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(saltValue);

            // Convert our ciphertext into a byte array.
            byte[] cipherTextBytes = Convert.FromBase64String(cipherText);

            // First, we must create a password, from which the key will be 
            // derived. This password will be generated from the specified 
            // passphrase and salt value. The password will be created using
            // the specified hash algorithm. Password creation can be done in
            // several iterations.
            PasswordDeriveBytes password = new PasswordDeriveBytes(passPhrase, saltValueBytes, hashAlgorithm, passwordIterations);

            // Use the password to generate pseudo-random bytes for the encryption
            // key. Specify the size of the key in bytes (instead of bits).
            byte[] keyBytes = password.GetBytes(keySize / 8);

            // Create uninitialized Rijndael encryption object.
            RijndaelManaged symmetricKey = new RijndaelManaged();

            // It is reasonable to set encryption mode to Cipher Block Chaining
            // (CBC). Use default options for other symmetric key parameters.
            symmetricKey.Mode = CipherMode.CBC;

            // Generate decryptor from the existing key bytes and initialization 
            // vector. Key size will be defined based on the number of the key 
            // bytes.
            ICryptoTransform decryptor = symmetricKey.CreateDecryptor(keyBytes, initVectorBytes);

            // Define memory stream which will be used to hold encrypted data.
            MemoryStream memoryStream = new MemoryStream(cipherTextBytes);

            // Define cryptographic stream which will decrypt the data.
            CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read);

            // Since at this point we don't know what the size of decrypted data
            // will be, allocate the buffer long enough to hold ciphertext;
            // plaintext is never longer than ciphertext.
            byte[] plainTextBytes = new byte[cipherTextBytes.Length];

            // Start decrypting.
            int decryptedByteCount = cryptoStream.Read(plainTextBytes, 0, plainTextBytes.Length);

            // Close both streams.
            memoryStream.Close();
            // Both streams are closed once the read has finished; the byte count read so far
            // limits the UTF-8 decode that follows.
            cryptoStream.Close();

            // Convert decrypted data into a string. 
            // Let us assume that the original plaintext string was UTF8-encoded.
            string plainText = Encoding.UTF8.GetString(plainTextBytes,
                                                       0,
                                                       decryptedByteCount);

            // Return decrypted string.   
            return plainText;
        }

        /// <summary>
        /// Builds a key from today's date: the date formatted as "ddddyyMMdd" (weekday name,
        /// two-digit year, month, day) is hashed with string.GetHashCode, and each character of the
        /// hash's decimal text is mapped through convert. A negative hash starts with '-', which
        /// convert turns into 'N'.
        /// </summary>
        internal static string createRegKey()
        {
            StringBuilder sb;
            string s;
            DateTime dt = System.DateTime.Now;
            new Random(dt.Second);
            sb = new StringBuilder();
            s = string.Format("{0}", System.DateTime.Now.ToString("ddddyyMMdd").GetHashCode());
            foreach (char c in s)
            {
                sb.Append(convert(c));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Maps each character back through _convert, turning a key from createRegKey into the
        /// decimal hash text again.
        /// </summary>
        internal static string decipherRegKey(string str)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in str)
            {
                sb.Append(_convert(ch));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Picks a when t is true, otherwise b. Both arguments are evaluated before the call.
        /// </summary>
        internal static string iif(bool t, string a, string b)
        {
            if (t) return a;
            else return b;
        }

        /// <summary>
        /// Returns a thumbnail scaled to NewWidth while keeping the aspect ratio, capped at
        /// MaxHeight. The sizes use integer arithmetic, so fractions are dropped.
        /// </summary>
        public static Image ResizeImage(Image FullsizeImage, int NewWidth, int MaxHeight, bool OnlyResizeIfWider)
        {
            // The two 180-degree turns cancel out, leaving the pixels in their original
            // orientation, but they change the caller's Image object in place.
            FullsizeImage.RotateFlip(RotateFlipType.Rotate180FlipNone);
            FullsizeImage.RotateFlip(RotateFlipType.Rotate180FlipNone);

            if (OnlyResizeIfWider)
            {
                // With OnlyResizeIfWider, an image already no wider than NewWidth keeps its own
                // width and is not enlarged.
                if (FullsizeImage.Width <= NewWidth)
                {
                    NewWidth = FullsizeImage.Width;
                }
            }

            // Example: an 800x600 image with NewWidth 400 gives NewHeight 600*400/800 = 300. With
            // MaxHeight 200 that is too tall, so the width becomes 800*200/600 = 266 and the
            // height 200.
            int NewHeight = FullsizeImage.Height * NewWidth / FullsizeImage.Width;
            if (NewHeight > MaxHeight)
            {
                // Resize with height instead
                NewWidth = FullsizeImage.Width * MaxHeight / FullsizeImage.Height;
                NewHeight = MaxHeight;
            }

            return FullsizeImage.GetThumbnailImage(NewWidth, NewHeight, null, IntPtr.Zero);
        }


        /// <summary>
        /// Fits the picture into a newWidth x newWidth white square while keeping its aspect ratio,
        /// and returns the square as BMP bytes. Null input returns null.
        /// </summary>
        public static byte[] ConvertToSquareImage(byte[] imgs, int newWidth)
        {
            if (imgs == null) return null;

            MemoryStream ms = new MemoryStream();
            ms.Write(imgs, 0, imgs.Length);
            Image img = Image.FromStream(ms);

            Bitmap blankBmp = new Bitmap(newWidth, newWidth);
            int newW = blankBmp.Width;
            // Landscape or square images are scaled to the full width: 200x100 into 100 gives
            // 100x50. Portrait images take the full height instead, so 100x200 gives 50x100.
            int newH = Convert.ToInt32(((float)blankBmp.Width / (float)img.Width) * img.Height);
            if (img.Height > img.Width)
            {
                newH = blankBmp.Height;
                newW = Convert.ToInt32(((float)blankBmp.Height / (float)img.Height) * img.Width);
            }

            Graphics g = Graphics.FromImage(blankBmp);
            g.FillRectangle(Brushes.White, 0, 0, blankBmp.Width, blankBmp.Height);
            // The scaled image is drawn at the top-left corner, so the unused strip at the bottom
            // or right stays white.
            g.DrawImage(img, 0, 0, newW, newH);

            MemoryStream newms = new MemoryStream();
            blankBmp.Save(newms, System.Drawing.Imaging.ImageFormat.Bmp);
            return newms.ToArray();
        }

        /// <summary>
        /// Sorts the array in place in ascending order with a bubble sort of n passes, using
        /// string.CompareTo (culture-sensitive), and returns the same array instance.
        /// </summary>
        internal static string[] SortIt(ref string[] files)
        {
            int n = files.Length;
            for (int pass = 0; pass < n; pass++)
            {
                for (int i = 0; i < n - 1; i++)
                {
                    if (files[i].CompareTo(files[i + 1]) > 0)
                    {
                        String temp = files[i];
                        files[i] = files[i + 1];
                        files[i + 1] = temp;
                    }
                }
            }
            return files;
        }

        /// <summary>
        /// Reads "day/month/year" text: the first three parts split on '/' are day, month and year,
        /// and any later parts are ignored. Parts that are not numbers become 0, which makes the
        /// DateTime constructor throw. Text with fewer than three parts gives a fixed fallback date
        /// instead of null.
        /// </summary>
        internal static DateTime? ParseDateTime(string p)
        {
            string[] ds = p.Split('/');
            if (ds.Length >= 3)
            {
                int day = NorviDor.Utils.ToI(ds[0]);
                int month = NorviDor.Utils.ToI(ds[1]);
                int year = NorviDor.Utils.ToI(ds[2]);

                return new DateTime(year, month, day);
            }
            return new DateTime(1900, 1,1);
        }

        /// <summary>
        /// Same splitting as ParseDateTime, but returns false instead of throwing when the day,
        /// month or year cannot form a real date, e.g. day 31 in a 30-day month or any non-numeric
        /// part (read as 0).
        /// </summary>
        internal static bool IsValidDate(string p)
        {
            string[] ds = p.Split('/');
            if (ds.Length >= 3)
            {
                int day = NorviDor.Utils.ToI(ds[0]);
                int month = NorviDor.Utils.ToI(ds[1]);
                int year = NorviDor.Utils.ToI(ds[2]);
                bool flag = false;
                try
                {
                    DateTime d = new DateTime(year, month, day);
                    flag = true;
                }
                catch { }
                return flag;
            }
            return false;
        }

        /// <summary>
        /// Downloads the named image from a fixed web location, decodes it, and returns it
        /// re-encoded as JPEG bytes. On any error the message is logged and the stream's contents
        /// so far, normally empty, are returned.
        /// </summary>
        internal static byte[] DownloadImage(string fname, ref bool isOk)
        {
            MemoryStream stream = new MemoryStream();
            try
            {
                string _URL = string.Format("http://www.drugimages.example/mims/{0}", fname);

                WebClient wc = new WebClient();
                Stream inputStream = wc.OpenRead(_URL);
                Bitmap bitmap = new Bitmap(inputStream);
                inputStream.Flush();
                inputStream.Close();


                // Saving through Bitmap turns whatever format the server sent into JPEG before it
                // reaches the caller.
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Jpeg);
                wc.Dispose();
                bitmap.Dispose();

                // isOk is only ever set to true here, never to false, so callers need to pass it
                // in as false to detect a failure.
                isOk = true;
            }
            catch (Exception e)
            {
                logger.Error(e.Message);
            }
            return stream.ToArray();
        }
        
        /// <summary>
        /// Turns stored bytes back into an Image. An empty buffer or bytes that are not a valid
        /// image give null; a null buffer throws before the check.
        /// </summary>
        internal static Image ToImage(byte[] buf)
        {
            if (buf.Length > 0)
            {
                try
                {
                    // The stream is left open because GDI+ needs the source stream for as long as
                    // the Image made by Image.FromStream is in use.
                    MemoryStream stream = new MemoryStream();
                    stream.Write(buf, 0, buf.Length);
                    Image returnImage = Image.FromStream(stream);
                    return returnImage;
                }
                catch
                {
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Keeps only the digits and reads them as one number, so "Room 12B" gives 12 and "1-2"
        /// gives 12. Null, "", text without digits and values too large for an int all give 0.
        /// </summary>
        internal static int ToN(string str)
        {
            if (str == null || str == "") return 0;
            string justNumbers = System.Text.RegularExpressions.Regex.Replace(str, "[^0-9]", string.Empty);
            return ToI(justNumbers);
        }

        /// <summary>
        /// Moves forward to the next date whose DayOfWeek equals p (0 = Sunday .. 6 = Saturday),
        /// counting the start day itself. From a Wednesday (3) with p = 1, diff is (1 - 3 + 7) % 7
        /// = 5, the following Monday; with p = 3 the diff is 0 and the same date comes back.
        /// </summary>
        internal static DateTime FindNextNDay(DateTime adminStartDate, int p)
        {
            int diff = (p - (int)adminStartDate.DayOfWeek + 7) % 7;
            return adminStartDate.AddDays((double)diff);
        }

        /// <summary>
        /// True only when all five DBF tables are present: NURSING, PATIENT and DOCTOR in fredPath,
        /// PATDET and MED in fredPakPath. The paths are joined with a backslash, so the folders
        /// should be passed without a trailing one.
        /// </summary>
        internal static bool RequiredTablesForFredBulkImportPresent(string fredPath, string fredPakPath)
        {
            string t_NURSING = string.Format("{0}\\{1}.DBF", fredPath, "NURSING");
            string t_PATIENT = string.Format("{0}\\{1}.DBF", fredPath, "PATIENT");
            string t_DOCTOR = string.Format("{0}\\{1}.DBF", fredPath, "DOCTOR");
            string t_PATDET = string.Format("{0}\\{1}.DBF", fredPakPath, "PATDET");
            string t_MED = string.Format("{0}\\{1}.DBF", fredPakPath, "MED");

            return File.Exists(t_NURSING) && File.Exists(t_PATDET)
                && File.Exists(t_PATIENT) && File.Exists(t_DOCTOR)
                && File.Exists(t_MED);
        }

        /// <summary>
        /// Checks for lots.mdb directly inside lotsPath.
        /// </summary>
        internal static bool RequiredTablesForLotsBulkImportPresent(string lotsPath)
        {
            string a_ccess = string.Format("{0}\\{1}.mdb", lotsPath, "lots");

            return File.Exists(a_ccess);
        }

        /// <summary>
        /// Hands out the next number for a key code from its KeyKeeper row. The first call for a
        /// code creates the row with 1 and returns 1; later calls store and return the previous
        /// value plus 1. Each change is flushed at once, so the counter has advanced even if the
        /// check below then throws.
        /// </summary>
        public static int GetNextID(string code)
        {
            int n = 1;
            KeyKeeper kk = KeyKeeper.FindByCode(code);
            if (kk == null)
            {
                kk = new KeyKeeper();
                kk.Id = KeyKeeper.NextKeeperID;
                kk.NextID = n;
                kk.Code = code;
                kk.CreateAndFlush();
            }
            else
            {
                // Example: with NextID at 41, 42 is written and flushed first, then checked
                // against the entity table.
                n = kk.NextID + 1;
                kk.NextID = n;
                kk.UpdateAndFlush();
            }

            // For the known key codes the new number is checked against that entity's table, and a
            // number already in use throws a retry message. Because the counter has moved on, the
            // next attempt gets a higher number. Codes not listed here are returned unchecked.
            if (code == Consts.KEY_PATIENT)
            {
                if (Patient.IsExistingID(n))
                    throw new Exception("Unable to save this patient right now.\nTry to save again in 5 seconds.");
            }
            else if (code == Consts.KEY_FOIL)
            {
                if (Foil.IsExistingID(n))
                    throw new Exception("Unable to save this foil right now.\nTry to save again in 5 seconds.");
            }
            else if (code == Consts.KEY_FACILITY)
            {
                if (Facility.IsExistingID(n))
                    throw new Exception("Unable to save this facility right now.\nTry to save again in 5 seconds.");
            }
            else if (code == Consts.KEY_DIRECTION)
            {
                if (Direction.IsExistingID(n))
                    throw new Exception("Unable to save this direction right now.\nTry to save again in 5 seconds.");
            }
            else if (code == Consts.KEY_DOCTOR)
            {
                if (Doctor.IsExistingID(n))
                    throw new Exception("Unable to save this doctor right now.\nTry to save again in 5 seconds.");
            }
            else if (code == Consts.KEY_DRUG)
            {
                if (Drug.IsExistingID(n))
                    throw new Exception("Unable to save this drug right now.\nTry to save again in 5 seconds.");
            }
            else if (code == Consts.KEY_MEDCHANGE_HISTORY)
            {
                if (MedChangeHistory.IsExistingID(n))
                    throw new Exception("Unable to save this medication change history right now.\nTry to save again in 5 seconds.");
            }
            else if (code == Consts.KEY_PRESCRIPTION)
            {
                if (Prescription.IsExistingID(n))
                    throw new Exception("Unable to save this prescription right now.\nTry to save again in 5 seconds.");
            }
            else if (code == Consts.KEY_VPB_BALANCE)
            {
                if (VPB_Balance.IsExistingID(n))
                    throw new Exception("Unable to save this virtual pill box balance right now.\nTry to save again in 5 seconds.");
            }
            else if (code == Consts.KEY_VPB_HISTORY)
            {
                if (VPB_History.IsExistingID(n))
                    throw new Exception("Unable to save this virtual pill box history right now.\nTry to save again in 5 seconds.");
            }
            else if (code == Consts.KEY_DRUGAPN)
            {
                if (NorviDor.Models.DrugAPN.IsExistingID(n))
                    throw new Exception("Unable to save this DRUG APN right now.\nTry to save again in 5 seconds.");
            }
            return n;
        }

        /// <summary>
        /// Zero-pads (or pads with charForPadding) the digits in a room-like string and moves them
        /// to the front. "12A" with length 4 and '0' gives "0012A", and "A12" also gives "0012A". A
        /// string with no digits is returned unchanged.
        /// </summary>
        internal static string PadNumericString(string _room, int lengthForPadding, char charForPadding)
        {
            string justNumbers = System.Text.RegularExpressions.Regex.Replace(_room, "[^0-9]", "");
            if (justNumbers == "") return _room;
            // Replace removes every occurrence of the joined digit string from the original. Here
            // that is the digit run itself, because digits found in separate places no longer form
            // one substring.
            string s1 = string.Format("{0}{1}", justNumbers.PadLeft(lengthForPadding, charForPadding), _room.Replace(justNumbers, ""));
            return s1;
        }

        /// <summary>
        /// Loads the DINTGRP code-to-name pairs from an open connection. The decimal code is turned
        /// into a string key, and the first name seen for each code wins.
        /// </summary>
        internal static Dictionary<string, string> LoadAllergies(OleDbConnection fredconn)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            string s = "SELECT DINTCODE, DINTNAME FROM DINTGRP ";
            OleDbCommand cmd = fredconn.CreateCommand();
            cmd.CommandText = s;
            OleDbDataReader rs = cmd.ExecuteReader();
            while (rs.Read())
            {
                string field1 = ToZ(rs.GetDecimal(0));
                string field2 = ToZ(rs.GetString(1));
                // Repeated codes are skipped rather than passed to Dictionary.Add, which would
                // throw on a duplicate key.
                if (!dict.ContainsKey(field1))
                {
                    dict.Add(field1, field2);
                }
            }
            rs.Close();
            rs.Dispose();
            cmd.Dispose();
            return dict;
        }

        /// <summary>
        /// Builds an unsaved Doctor with only Lastname and Phone filled from the PATDET row of the
        /// given patient number. A null or closed connection, or no row, gives an empty Doctor
        /// instead of null.
        /// </summary>
        internal static Doctor GetDoctorFromFredPatDetTable(OleDbConnection fredpakconn, int fredPatNumber)
        {
            Doctor d = new Doctor();
            if (fredpakconn == null || fredpakconn.State != ConnectionState.Open) return d;
            string sql1 = string.Format(@"SELECT PDDOCTOR, DOCPHNO
                FROM PATDET WHERE PDNUMBER = {0}", fredPatNumber);
            OleDbCommand cmd1 = fredpakconn.CreateCommand();
            cmd1.CommandText = sql1;
            OleDbDataReader rs1 = cmd1.ExecuteReader();
            if (rs1.Read())
            {
                string doc_name = ToZ(rs1, 0);
                string doc_phone = ToZ(rs1, 1);
                d.Lastname = doc_name;
                d.Phone = doc_phone;
            }
            rs1.Close();
            rs1.Dispose();
            cmd1.Dispose();

            return d;
        }

        /// <summary>
        /// Joins the descriptions of a person's non-deleted allergy conditions (InteractType 0)
        /// into one alphabetical, comma-separated string, or "" when there are none.
        /// </summary>
        internal static string GetPatientAllergiesFromLots(OleDbConnection conn, int pnumber, bool IsSQLServer)
        {
            StringBuilder sb = new StringBuilder();

            string q = string.Format(@"SELECT MicromedexAllergyConditions.Description
FROM MicromedexAllergyConditions INNER JOIN PersonAllergyConditions ON MicromedexAllergyConditions.InteractID = PersonAllergyConditions.InteractID
WHERE (((PersonAllergyConditions.PersonID)={0}) AND ((MicromedexAllergyConditions.Deleted)=""N""))
AND (PersonAllergyConditions.InteractType = 0)
ORDER BY MicromedexAllergyConditions.Description;", pnumber);
            // The two queries differ only in the quotes around 'N': double quotes for the default
            // Access-style SQL and single quotes for SQL Server.
            if (IsSQLServer)
            {
                q = string.Format(@"SELECT MicromedexAllergyConditions.Description
FROM MicromedexAllergyConditions INNER JOIN PersonAllergyConditions ON MicromedexAllergyConditions.InteractID = PersonAllergyConditions.InteractID
WHERE (((PersonAllergyConditions.PersonID)={0}) AND ((MicromedexAllergyConditions.Deleted)='N'))
AND (PersonAllergyConditions.InteractType = 0)
ORDER BY MicromedexAllergyConditions.Description;", pnumber);
            }
            OleDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = q;
            OleDbDataReader rs = null;
            try
            {
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    sb.Append(rs.GetString(0));
                    sb.Append(", ");
                }
                rs.Close();
            }
            finally
            {
                if (rs != null) rs.Dispose();
                cmd.Dispose();
            }

            // Each description is followed by ", ", so "A, B, " is trimmed to "A, B," and the
            // final comma is cut, giving "A, B".
            if (sb.Length <= 1)
                return "";
            else
            {
                string s = sb.ToString().Trim();
                return s.Substring(0, s.Length - 1);
            }
        }

        /// <summary>
        /// Same query and joining as GetPatientAllergiesFromLots, but selects InteractType 1 rows,
        /// so it returns the person's non-deleted diagnoses as one comma-separated string.
        /// </summary>
        internal static string GetPatientDiagnosisFromLots(OleDbConnection conn, int pnumber, bool isSQLServer)
        {
            StringBuilder sb = new StringBuilder();

            string q = string.Format(@"SELECT MicromedexAllergyConditions.Description
FROM MicromedexAllergyConditions INNER JOIN PersonAllergyConditions ON MicromedexAllergyConditions.InteractID = PersonAllergyConditions.InteractID
WHERE (((PersonAllergyConditions.PersonID)={0}) AND ((MicromedexAllergyConditions.Deleted)=""N""))
AND (PersonAllergyConditions.InteractType = 1)
ORDER BY MicromedexAllergyConditions.Description;", pnumber);
            if (isSQLServer)
            {
                q = string.Format(@"SELECT MicromedexAllergyConditions.Description
FROM MicromedexAllergyConditions INNER JOIN PersonAllergyConditions ON MicromedexAllergyConditions.InteractID = PersonAllergyConditions.InteractID
WHERE (((PersonAllergyConditions.PersonID)={0}) AND ((MicromedexAllergyConditions.Deleted)='N'))
AND (PersonAllergyConditions.InteractType = 1)
ORDER BY MicromedexAllergyConditions.Description;", pnumber);
            }
            OleDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = q;
            OleDbDataReader rs = null;
            try
            {
                rs = cmd.ExecuteReader();
                while (rs.Read())
                {
                    sb.Append(rs.GetString(0));
                    sb.Append(", ");
                }
                rs.Close();
            }
            finally
            {
                if (rs != null) rs.Dispose();
                cmd.Dispose();
            }

            if (sb.Length <= 1)
                return "";
            else
            {
                string s = sb.ToString().Trim();
                return s.Substring(0, s.Length - 1);
            }
        }

        /// <summary>
        /// Returns the first Pharmacy record, or a new unsaved Pharmacy when none exist, so callers
        /// never get null from this method.
        /// </summary>
        internal static Pharmacy GetPharmacy()
        {
            Pharmacy p = new Pharmacy();
            Pharmacy[] a = Pharmacy.FindAll();
            if (a != null && a.Length > 0)
            {
                p = a[0];
            }
            return p;
        }

        /// <summary>
        /// Applies the role's access rules whose FormName equals this form's Name, searching the
        /// form's control tree for each rule's ControlName. A null role or no rules leaves every
        /// control unchanged.
        /// </summary>
        internal static void ApplyACL(System.Windows.Forms.Control control, UserRole role)
        {
            if (role == null) return;
            RoleACL [] controlsAcls = RoleACL.AccessControls(role.ID);
            if (controlsAcls == null) return;
            foreach(RoleACL acl in controlsAcls)
            {
                if(acl.FormName == control.Name)
                {
                    switchControl(control, acl);
                }
            }
        }

        /// <summary>
        /// Decides whether a named control is allowed for the role. The first rule with a matching
        /// ControlName (case-insensitive, on any form) decides: level above 0 allows, 0 or below
        /// denies. A control with no rule is allowed, but a null role or null rule list denies.
        /// </summary>
        internal static bool CheckACL(UserRole role, string controlName)
        {
            if (role == null) return false;
            RoleACL[] controlsAcls = RoleACL.AccessControls(role.ID);
            if (controlsAcls == null) return false;
            foreach (RoleACL acl in controlsAcls)
            {
                if (acl.ControlName.Equals(controlName, StringComparison.OrdinalIgnoreCase))
                {
                    return acl.AccessLevel > 0;
                }
            }

            //by default let it open
            return true;
        }

        /// <summary>
        /// Depth-first search for the rule's control. A direct name match sets Enabled and returns
        /// true, which stops the search in the parent's loop.
        /// </summary>
        private static bool switchControl(Control control, RoleACL acl)
        {
            bool found = false;
            if (control.Name == acl.ControlName)
            {
                // Level 1 enables and level 0 disables; any other level leaves Enabled as it was,
                // yet still counts as found.
                if (acl.AccessLevel == 1)
                {
                    control.Enabled = true;
                }
                else if (acl.AccessLevel == 0)
                {
                    control.Enabled = false;
                }
                found = true;
            }
            else if (control is ToolStrip)
            {
                // ToolStrip items are matched by name, but the method still returns false here, so
                // the parent keeps searching its other children and the ToolStrip's own child
                // controls are not searched.
                ToolStrip t = (ToolStrip)control;
                foreach (ToolStripItem it in t.Items)
                {
                    if (it.Name == acl.ControlName)
                    {
                        if (acl.AccessLevel == 1)
                        {
                            it.Enabled = true;
                        }
                        else if (acl.AccessLevel == 0)
                        {
                            it.Enabled = false;
                        }
                    }
                }
            }
            else if (control is Syncfusion.Windows.Forms.Tools.XPTaskBarBox)
            {
                // Task bar box items are handled like ToolStrip items: enabled or disabled by
                // name, without reporting the match upward.
                Syncfusion.Windows.Forms.Tools.XPTaskBarBox xptb = (Syncfusion.Windows.Forms.Tools.XPTaskBarBox)control;
                foreach (Syncfusion.Windows.Forms.Tools.XPTaskBarItem it in xptb.Items)
                {
                    if (it.Name == acl.ControlName)
                    {
                        if (acl.AccessLevel == 1)
                        {
                            it.Enabled = true;
                        }
                        else if (acl.AccessLevel == 0)
                        {
                            it.Enabled = false;
                        }
                    }
                }
            }
            else
            {
                // Other containers are searched child by child, stopping at the first child
                // subtree that reports a direct name match.
                foreach (Control c in control.Controls)
                {
                    found = switchControl(c, acl);
                    if (found) break;
                }
            }
            return found;
        }

        /// <summary>
        /// Per-user folder: the LocalApplicationData path joined with Application.CompanyName. It
        /// is not created here; CreateDirectory creates sub-folders, which also creates this
        /// folder.
        /// </summary>
        public static string GetCompanyWorkingFolder()
        {
            string folder = string.Format(@"{0}\{1}", System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData), Application.CompanyName);
            return folder;
        }

        /// <summary>
        /// Builds a path directly in the company folder, e.g. ("pharmacy", "json") gives
        /// "...\&lt;CompanyName&gt;\pharmacy.json".
        /// </summary>
        public static string GetFileName(string name, string ext)
        {
            string file_name = string.Format(@"{0}\{1}.{2}", GetCompanyWorkingFolder(), name, ext);
            return file_name;
        }

        /// <summary>
        /// Same as the two-argument form with one sub-folder level between the company folder and
        /// the file name.
        /// </summary>
        public static string GetFileName(string subDir, string name, string ext)
        {
            string file_name = string.Format(@"{0}\{1}\{2}.{3}", GetCompanyWorkingFolder(), subDir, name, ext);
            return file_name;
        }

        /// <summary>
        /// Tests for name.ext in the company folder, using the same path as GetFileName(name, ext).
        /// </summary>
        public static bool ExistFile(string name, string ext)
        {
            string file_name = string.Format(@"{0}\{1}.{2}", GetCompanyWorkingFolder(), name, ext);
            return File.Exists(file_name);
        }

        /// <summary>
        /// Tests for a sub-folder of the company folder.
        /// </summary>
        public static bool ExistDirectory(string dirName)
        {
            string d = string.Format(@"{0}\{1}", GetCompanyWorkingFolder(), dirName);
            return Directory.Exists(d);
        }

        /// <summary>
        /// Directory.CreateDirectory does nothing if the folder already exists and creates any
        /// missing parent folders.
        /// </summary>
        public static void CreateDirectory(string dirName)
        {
            string d = string.Format(@"{0}\{1}", GetCompanyWorkingFolder(), dirName);
            Directory.CreateDirectory(d);
        }
        
        /// <summary>
        /// Deletes the sub-folder with everything in it; a missing folder is not an error.
        /// </summary>
        public static void DeleteDirectory(string dirName)
        {
            string d = string.Format(@"{0}\{1}", GetCompanyWorkingFolder(), dirName);
            if (Directory.Exists(d))
            {
                Directory.Delete(d, true);
            }
        }

        /// <summary>
        /// Initialises ActiveRecord from dbconfig.xml next to the executable and registers every
        /// model type listed below. Returns true only when this call did the initialisation; an
        /// already initialised setup returns false unless canUpdate is set. Errors are logged and
        /// also give false.
        /// </summary>
        internal static bool InitDatabase(bool canUpdate = false)
        {
            bool success = false;
            if (!ActiveRecordStarter.IsInitialized)
            {
                try
                {
                    FileInfo fi = new FileInfo(Application.ExecutablePath);
                    string contents = File.ReadAllText(fi.DirectoryName + @"\dbconfig.xml");
                    // [CURDIR] in the config is replaced with the startup folder, so paths in the
                    // file can be relative to the program.
                    contents = contents.Replace("[CURDIR]", Application.StartupPath);
                    // The MultiUser setting maps to "0" when true and "1" when false in place of
                    // [MULTIUSER].
                    if (Properties.Settings.Default.MultiUser)
                    {
                        contents = contents.Replace("[MULTIUSER]", "0");
                    }
                    else
                    {
                        contents = contents.Replace("[MULTIUSER]", "1");
                    }
                    StringReader reader = new StringReader(contents);

                    IConfigurationSource source = new XmlConfigurationSource(reader);
                    reader.Close();

                    // Only types listed here are mapped by ActiveRecord, so a new model class must
                    // be added to this list before it can be loaded or saved.
                    ActiveRecordStarter.Initialize(source, 
                        typeof(Doctor),
                        typeof(Drug),
                        typeof(Facility),
                        typeof(Patient),
                        typeof(Foil),
                        typeof(Direction),
                        typeof(Warning),
                        typeof(Prescription),
                        typeof(Generic),

                        typeof(zProdDat),
                        typeof(ManIdDat),
                        typeof(CmpManDat),
                        typeof(GenManDat),
                        typeof(GmMan),
                        typeof(GsmMan),
                        
                        typeof(MedChangeHistory),
                        typeof(PatientMap),
                        typeof(FoilMap),

                        typeof(ProdDat),
                        typeof(FormDat),
                        typeof(CmpManDat),
                        typeof(PackDat),
                        typeof(ActiveComposition),
                        typeof(PackItem),
                        typeof(GenManDat),
                        typeof(FacilityMap),
                        typeof(DoctorMap),
                        typeof(MIMSDrug),
                        typeof(GenDat),
                        typeof(PackItemImages),
                        typeof(EquivDat),
                        typeof(ItemMaster),
                        typeof(ItemUsage),


                        typeof(EventLog),
                        typeof(PrintLog),
                        typeof(VPB_History),
                        typeof(VPB_Balance),
                        typeof(KeyKeeper),
                        typeof(DrugAPN),
                        typeof(Pharmacy),
                        typeof(WebsterMappedDrug),

                        typeof(User),
                        typeof(UserRole),
                        typeof(RoleACL),
                        typeof(MedProfileComment),
                        typeof(SachetOrder),
                        typeof(PatientOrderLog),
                        typeof(QuickDispense),
                        typeof(LotsDrugMapping),
                        typeof(PatientDocument),
                        typeof(BulkSubLog),
                        typeof(ScriptTracking),
                        typeof(Subscription)

                        );

                    success = true;
                }
                catch (Exception e)
                {
                    logger.Error(e.Message);
                }
            }
            else if (canUpdate)
            {
                // canUpdate clears the flag and calls InitDatabase again, so a dbconfig.xml
                // rewritten by UpdateDbConfig is read by the running program.
                ActiveRecordStarter.ResetInitializationFlag();
                return InitDatabase();
            }
            return success;
        }

        /// <summary>
        /// Rewrites the driver, dialect, provider and connection string entries in dbconfig.xml for
        /// either Firebird or SQL Server. Any other DatabaseType value gets the SQL Server
        /// settings. The change is only on disk, so it takes effect at the next InitDatabase, e.g.
        /// InitDatabase(true).
        /// </summary>
        internal static void UpdateDbConfig(Common.Database database)
        {
            string conStr = string.Empty;
            try
            {
                string CurrentPath = string.Format(@"{0}\dbconfig.xml", Application.StartupPath);
                // On first use the config is created from dbconfig-template.xml, so that template
                // must ship beside the program.
                if (!File.Exists(CurrentPath)) File.Copy(string.Format(@"{0}\dbconfig-template.xml", Application.StartupPath), CurrentPath);
                string xmlData = System.IO.File.ReadAllText(CurrentPath);
                XmlDocument dictconf1 = new XmlDocument();
                dictconf1.XmlResolver = null;
                dictconf1.LoadXml(xmlData);
                // Only the add elements under activerecord/config are visited; each is matched on
                // its key attribute, and keys not named below are left as they are.
                XmlNodeList list = dictconf1.DocumentElement.SelectNodes("//activerecord/config/add");
                foreach (XmlNode node in list)
                {

                    String akey = node.Attributes["key"].Value;
                    // The type is compared case-insensitively with the Firebird enum name; every
                    // other type falls into the SQL Server branch.
                    if (database.DatabaseType.Equals(Common.DatabaseType.Firebird.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        if (akey == "connection.driver_class")
                        {
                            node.Attributes.Remove(node.Attributes["value"]);
                            node.Attributes.Append(CreateAttribute(node, "value", "NHibernate.Driver.FirebirdClientDriver"));
                        }
                        if (akey == "dialect")
                        {
                            node.Attributes.Remove(node.Attributes["value"]);
                            node.Attributes.Append(CreateAttribute(node, "value", "NHibernate.Dialect.FirebirdDialect"));
                        }
                        if (akey == "connection.provider")
                        {
                            node.Attributes.Remove(node.Attributes["value"]);
                            node.Attributes.Append(CreateAttribute(node, "value", "NHibernate.Connection.DriverConnectionProvider"));
                        }

                        if (akey == "connection.connection_string")
                        {
                            node.Attributes.Remove(node.Attributes["value"]);
                            // Trailing backslashes are cut from the path and the name is joined
                            // with '/', so path "C:\db\" and name "x.fdb" give
                            // Database=C:\db/x.fdb.
                            conStr = string.Format("Server={0};Port={1};Database={2}/{3};User={4};password={5};ServerType=1;ClientLibrary=libfbclient.so.2;Pooling=false",
                                    database.Server,
                                    database.Port,
                                    database.DatabasePath.TrimEnd(new char[] { '\\' }),
                                    database.DatabaseName,
                                    database.UserName,
                                    database.Password);
                            node.Attributes.Append(CreateAttribute(node, "value", conStr));
                        }
                    }
                    else 
                    {
                        if (akey == "connection.driver_class")
                        {
                            node.Attributes.Remove(node.Attributes["value"]);
                            node.Attributes.Append(CreateAttribute(node, "value", "NHibernate.Driver.SqlClientDriver"));
                        }
                        if (akey == "dialect")
                        {
                            node.Attributes.Remove(node.Attributes["value"]);
                            node.Attributes.Append(CreateAttribute(node, "value", "NHibernate.Dialect.MsSql2008Dialect"));
                        }
                        if (akey == "connection.provider")
                        {
                            node.Attributes.Remove(node.Attributes["value"]);
                            node.Attributes.Append(CreateAttribute(node, "value", "NHibernate.Connection.DriverConnectionProvider"));
                        }

                        if (akey == "connection.connection_string")
                        {
                            node.Attributes.Remove(node.Attributes["value"]);
                            // Server=[SERVER]; Database=[DATABASE_NAME]; Integrated Security=SSPI;
                            // "User ID=[USER_ID]; Password=[PASSWORD]; Trusted_Connection=False";
                            if (database.TrustConnect)
                            {
                                // With TrustConnect the Windows login is used and the user name
                                // and password are not written to the file; otherwise both are
                                // stored in plain text in dbconfig.xml.
                                conStr = string.Format("Server={0};Database={1};Integrated Security=SSPI;", database.Server, database.DatabaseName);
                            }
                            else
                            {
                                conStr = string.Format("Server={0};Database={1};User ID={2};Password={3};Trusted_Connection=False",
                                        database.Server,
                                        database.DatabaseName,
                                        database.UserName,
                                        database.Password);
                            }
                            node.Attributes.Append(CreateAttribute(node, "value", conStr));
                        }
                    }
                }
                // Saving replaces dbconfig.xml in the startup folder, so the process needs write
                // access there.
                dictconf1.Save(CurrentPath);
            }
            catch (Exception ex)
            {
                // Errors are passed back to the caller after the try, and the file is not saved
                // when one happens before this point.
                throw ex;
            }

        }
        /// <summary>
        /// Creates the attribute in the node's own document, sets its value and attaches it to the
        /// node through SetNamedItem, replacing any attribute of that name, then returns it. A
        /// failure is logged and gives null.
        /// </summary>
        static XmlAttribute CreateAttribute(XmlNode node, string attributeName, string value)
        {
            try
            {
                XmlDocument doc = node.OwnerDocument;
                XmlAttribute attr = null;
                attr = doc.CreateAttribute(attributeName);
                attr.Value = value;
                node.Attributes.SetNamedItem(attr);
                return attr;
            }
            catch (System.Exception ex)
            {
                logger.Error(ex.Message);
                return null;
            }
        }

        // The updater processes this program started; only these are ended by ShutdownUpdater.
        private static readonly List<System.Diagnostics.Process> updaters = new List<System.Diagnostics.Process>();

        /// <summary>
        /// Starts pppupdate.exe from the startup folder unless createdByClient is true, records the
        /// process for ShutdownUpdater, and returns its process name. It returns "" when the
        /// program is absent or no start is asked for.
        /// </summary>
        internal static string startupUpdater(bool createdByClient)
        {
            if (!createdByClient)
            {
                System.Diagnostics.Process ps = new System.Diagnostics.Process();
                string s1 = Application.StartupPath;
                ps.StartInfo.FileName = Path.Combine(s1, "pppupdate.exe");
                ps.StartInfo.WorkingDirectory = string.Format(@"{0}", s1);
                ps.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                // The file check comes before Start so a missing updater returns "" instead of
                // throwing.
                if (!File.Exists(ps.StartInfo.FileName)) return "";
                ps.Start();
                updaters.Add(ps);
                return ps.ProcessName;
            }
            return "";
        }

        /// <summary>
        /// Reads pharmacy.json from the company folder, decrypts it with Common.AESEncryptHelper
        /// and deserialises it. A missing file gives a new empty PharmaciesConfig.
        /// </summary>
        internal static PharmaciesConfig ReadPharmacyJson()
        {
            string fileName = Utils.GetFileName("pharmacy", "json");
            if (System.IO.File.Exists(fileName))
            {
                JsonSerializerSettings jss = new JsonSerializerSettings();
                jss.NullValueHandling = NullValueHandling.Ignore;
                string json1 = System.IO.File.ReadAllText(fileName);
                json1 = Common.AESEncryptHelper.DecryptString(json1);
                return JsonConvert.DeserializeObject<Common.PharmaciesConfig>(json1);
            }
            return new PharmaciesConfig();
        }

        /// <summary>
        /// Serialises the config without null properties, encrypts it with the same helper
        /// ReadPharmacyJson uses, and overwrites pharmacy.json. The company folder must already
        /// exist, since File.WriteAllText does not create directories.
        /// </summary>
        internal static void SavePharmacyJson(PharmaciesConfig config)
        {
            string fileName = Utils.GetFileName("pharmacy", "json");
            JsonSerializerSettings jss = new JsonSerializerSettings();
            jss.NullValueHandling = NullValueHandling.Ignore;
            string json1 = JsonConvert.SerializeObject(config, jss);
            json1 = Common.AESEncryptHelper.EncryptString(json1);
            System.IO.File.WriteAllText(fileName, json1, Encoding.UTF8);
        }

        /// <summary>
        /// Kills every updater process started through startupUpdater that is still running, then
        /// forgets them. Nothing happens when the name is null or "", and any error is logged
        /// rather than thrown.
        /// </summary>
        internal static void ShutdownUpdater(string pppUpdateProcName)
        {
            try
            {
                if (!string.IsNullOrEmpty(pppUpdateProcName))
                {
                    foreach (System.Diagnostics.Process p in updaters)
                    {
                        if (!p.HasExited) p.Kill();
                    }
                    updaters.Clear();
                }
            }
            catch (Exception e)
            {
                logger.Error(e.Message);
            }
        }

        /// <summary>
        /// Tests a Firebird connection string by opening and closing a connection; any failure is
        /// logged and gives false.
        /// </summary>
        internal static bool CheckFBConnection(string connectionString)
        {
            try
            {
                using (var conn = new FirebirdSql.Data.FirebirdClient.FbConnection(connectionString))
                {
                    conn.Open();
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// SQL Server counterpart of CheckFBConnection: opens and closes a connection, and logs and
        /// returns false on failure.
        /// </summary>
        internal static bool CheckSqlConnection(string connectionString)
        {
            try
            {
                using (var conn = new System.Data.SqlClient.SqlConnection(connectionString))
                {
                    conn.Open();
                }
                return true;
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns the text between the first '[' and the first ']' after it, e.g. "Tablet [X12]"
        /// gives "X12". No brackets, or a ']' before the '[', gives "".
        /// </summary>
        internal static string ExtractDrugCode(string drugname)
        {
            int n = drugname.IndexOf("[");
            int n2 = drugname.IndexOf("]");
            if (n > -1 && n2 > -1 && n2 > n)
                return drugname.Substring(n + 1, n2 - n - 1);
            return "";
        }

        /// <summary>
        /// Returns p2 unless it is null or "", in which case p1 is returned.
        /// </summary>
        internal static string ChooseLeftIfRightIsNull(string p1, string p2)
        {
            if (string.IsNullOrEmpty(p2)) return p1;
            return p2;
        }

        /// <summary>
        /// Unlike ToZ(string, int), the text is trimmed before it is cut to len characters.
        /// </summary>
        internal static string Left(string allergy, int len)
        {
            if (allergy == null) return "";
            allergy = allergy.Trim();
            if (allergy.Length > len)
                return allergy.Substring(0, len);
            return allergy;
        }

        /// <summary>
        /// Returns the session of the registered thread scope when that scope already knows the
        /// ActiveRecord session factory. Otherwise it opens a new session: through the holder when
        /// there is no scope, or straight from the factory when the scope does not know it yet.
        /// </summary>
        internal static ISession GetCurrentSession()
        {
            ISessionFactoryHolder sfh = ActiveRecordMediator.GetSessionFactoryHolder();
            ISessionScope sc = sfh.ThreadScopeInfo.GetRegisteredScope();
            ISession session = null;
            ISessionFactory sf = sfh.GetSessionFactory(typeof(ActiveRecordBase));
            if (sc == null)
                session = sfh.CreateSession(typeof(ActiveRecordBase));
            else
            {
                if (sc.IsKeyKnown(sf))
                    session = sc.GetSession(sf);
                else
                    session = sfh.GetSessionFactory(typeof(ActiveRecordBase)).OpenSession();
            }
            return session;
        }

        /// <summary>
        /// Opens a Visual FoxPro OLE DB connection to the DBF folder with machine collation. Any
        /// failure, including a missing provider, gives null, so callers check the result before
        /// use.
        /// </summary>
        internal static OleDbConnection GetFREDConnection(string fredpath)
        {
            try
            {
                OleDbConnection fredconn = new OleDbConnection();
                 string constr = string.Format("Provider=VFPOLEDB.1;Data Source={0};Collating Sequence=machine;",
                     fredpath);
                fredconn.ConnectionString = constr;
                fredconn.Open();
                return fredconn;
            }
            catch { return null; }
        }

        /// <summary>
        /// Cuts the text at "#RACFID" and removes the #ns/#np markers and runs of z or Z, then
        /// trims. With "Take one #RACFID 12" the marker is at index 9 and the first 8 characters,
        /// "Take one", are kept. A marker at index 0 does not cut anything.
        /// </summary>
        internal static string RemoveRACFIDAndNoises(string ssigs)
        {
            string s = ssigs;
            try
            {
                int indxrac = ssigs.IndexOf("#RACFID");
                if (indxrac > 0)
                {
                    s = ssigs.Substring(0, indxrac - 1);
                }
                // "zzz" is removed before "zz", so three z's vanish in one step, while "zzzz"
                // leaves a single "z" behind.
                return s.Replace("#ns", "").Replace("#NS", "").Replace("#np", "").Replace("#NP", "")
                    .Replace("zzz", "").Replace("ZZZ", "").Replace("zz", "").Replace("ZZ", "").Trim();
            }
            catch
            {
                return s;
            }
        }

    }
}
