/*
 * Reads and writes the drug and drugapn tables over a connection the caller supplies. Each method
 * opens that connection if it is not open and leaves it open afterwards. The reader-based methods
 * map rows into hdDrug objects, trimming most text columns, and close their reader before anything
 * else runs a command on the same connection. After that LoadDrugs runs one extra alt-brand query
 * per drug, and FindDrug runs one formulation lookup. _LoadDrugs and AddDrug work through typed
 * dbFRED datasets and a data adapter instead, and LoadAPNs groups APN values by drug code into
 * APNList objects.
 */
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using HealthDataModel;
using System.Text;
using System;
using NLog;
using FredServices.Manager;

namespace FredServices
{
    public class DrugManager
    {
        /// <summary>
        /// Cap on the rows added by either FindDrugs overload when imposeMaxLimit is true. Drugs
        /// skipped by isBlank do not count toward it.
        /// </summary>
        private const int MAX_SEARCH_RESULT = 50;
        /// <summary>
        /// Name of the dbFRED table that the adapters fill and update.
        /// </summary>
        private const string TABLE_NAME = "drug";

        private static Logger logger = LogManager.GetCurrentClassLogger();

        /**
         *   Load all drug database in dbFRED table instance.  This is for sharing.
         */
        public static dbFRED _LoadDrugs(OleDbConnection conn)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }

            // The whole table is loaded unfiltered and sorted by dname into a new dbFRED on every
            // call.
            OleDbCommand cmd = Utils.GetCommand(conn, "select dcode, dname, dformabb, dstrength, dgenname, dschedule from drug order by dname");
            OleDbDataAdapter da = new OleDbDataAdapter(cmd);
            dbFRED fredDS = new dbFRED();

            da.Fill(fredDS, TABLE_NAME);

            return fredDS;
        }

        /**
         *   Load all drugs in a List of hdDrug object.  
         */ 
        public static List<hdDrug> LoadDrugs(OleDbConnection conn)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            
            List<hdDrug> ls = new List<hdDrug>();
            // Columns are read by ordinal below, so this select list must stay in step with
            // indices 0 to 13.
            OleDbCommand cmd = Utils.GetCommand(conn, string.Format(@"select dcode, dname, dgenname, dstrength, dformabb, dausregno, 
                                dwarnlbls, dmanfcode, dglcode, DAPNCODE1, DSCHEDULE, DINTGROUP, DGENSUBST, DPACKSIZE from drug "));

            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                hdDrug drug = new hdDrug();
                drug.Code = Utils.ToZ(dr, 0).Trim();
                drug.TradeName = Utils.ToZ(dr, 1).Trim();
                drug.AltName = Utils.ToZ(dr, 2).Trim();
                drug.Strength = Utils.ToZ(dr, 3).Trim();
                drug.FormAbbrev = Utils.ToZ(dr, 4).Trim();
                // Austr is the only text column here that is not trimmed.
                drug.Austr = Utils.ToZ(dr, 5);
                drug.WarningLabels = Utils.ToZ(dr, 6).Trim();
                drug.ManufactureCode = Utils.ToZ(dr, 7).Trim();
                drug.GenericCode = Utils.ToZ(dr, 8).Trim();
                drug.APNCode = Utils.ToZ(dr, 9).Trim();
                drug.Schedule = Utils.ToZ(dr, 10).Trim();
                // Column 11 goes through a decimal and then Convert.ToInt16, which throws
                // OverflowException for values outside -32768 to 32767.
                drug.IntGroup = Convert.ToInt16(Utils.ToDecimal(dr, 11));
                drug.GenericSubstituteFlag = Utils.ToZ(dr, 12).Trim();
                int ps;
                // A pack size that does not parse as an int, such as an empty value, leaves ps at
                // 0.
                int.TryParse(dr[13].ToString(), out ps);
                drug.PackSize = ps;
                if (!drug.isBlank)
                {
                    ls.Add(drug);
                }
            }
            // The reader must be closed here, before the loop below opens a new reader per drug on
            // the same connection.
            dr.Close();
            dr.Dispose();
            cmd.Dispose();
             
            // loook for alt names.
            foreach (hdDrug drug in ls)
            {
                // One query per drug, keyed by its trimmed generic code, so drugs that share a
                // code each get the same comma-separated list of trade names.
                drug.AltBrands = _getAltBrands(conn, drug.GenericCode);
            }

            return ls;
        }

        /// <summary>
        /// Joins every trimmed dname whose dglcode equals gencode into a single comma-separated
        /// string.
        /// </summary>
        private static string _getAltBrands(OleDbConnection conn, string gencode)
        {
            StringBuilder sb = new StringBuilder();
            string strSQL = @"select dname from drug where dglcode = ?";
            OleDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = strSQL;
            cmd.Parameters.Add("dglcode", OleDbType.VarChar).Value = gencode ;

            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                sb.Append(Utils.ToZ(dr, 0).Trim());
                sb.Append(", ");
            }

            dr.Close();
            dr.Dispose();
            cmd.Dispose();

            // Trace for names A and B: the builder holds "A, B, ", Trim gives "A, B," and
            // Substring drops the final comma to give "A, B". With no rows the string is empty and
            // "" is returned.
            string s = sb.ToString().Trim();
            if (s.Length > 1)
            {
                return s.Substring(0, s.Length - 1);
            }
            else
            {
                return "";
            }
        }


        public static List<hdDrug> FindDrugs(OleDbConnection conn, string term, bool imposeMaxLimit)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            // Only the first term.Length characters of dname are compared, upper-cased, so this is
            // a case-insensitive prefix match. For "pan" the test is UPPER(LEFT(dname,3)) = 'PAN'.
            // The length goes into the SQL text, while the term itself is bound as a parameter.
            int lenName = term.Length;
            List<hdDrug> ls = new List<hdDrug>();

            OleDbCommand cmd = Utils.GetCommand(conn, string.Format(@"select dcode, dname, dgenname, dstrength, dformabb, dausregno from drug where UPPER(LEFT(dname,{0})) = ? order by dname", lenName));
            cmd.Parameters.Add("dname", OleDbType.VarChar).Value = term.ToUpper();

            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                hdDrug drug = new hdDrug();
                drug.Code = Utils.ToZ(dr, 0).Trim() ;
                drug.TradeName = Utils.ToZ(dr, 1).Trim();
                drug.AltName = Utils.ToZ(dr, 2).Trim();
                drug.Strength = Utils.ToZ(dr, 3).Trim();
                drug.FormAbbrev = Utils.ToZ(dr, 4).Trim();
                drug.Austr = Utils.ToZ(dr, 5);
                if (!drug.isBlank)
                {
                    ls.Add(drug);
                }

                // With the limit on, reading stops as soon as the 50th non-blank drug is added, so
                // rows later in dname order are never read.
                if (imposeMaxLimit && ls.Count >= MAX_SEARCH_RESULT)
                {
                    // stop loading if reaches max.
                    break;
                }
            }
            dr.Close();
            dr.Dispose();
            cmd.Dispose();

            return ls;
        }

        public static List<hdDrug> FindDrugs(OleDbConnection conn, string term, string term2, bool imposeMaxLimit)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            // Each bound is compared on a prefix of its own length, against both dname and
            // dgenname. For term "A" and term2 "C", a name matches when its first letter,
            // upper-cased, lies between A and C inclusive, so names starting with B or C also
            // qualify.
            int term1Len = term.Length;
            int term2Len = term2.Length;
            List<hdDrug> ls = new List<hdDrug>();


            OleDbCommand cmd = Utils.GetCommand(conn, string.Format(@"select dcode, dname, dgenname, dstrength, dformabb, dausregno from drug where (UPPER(LEFT(dname,{0})) >= ? and UPPER(LEFT(dname,{1})) <= ?) or (UPPER(LEFT(dgenname, {0})) >= ? and UPPER(LEFT(dgenname, {1})) <= ?)  order by dname", term1Len, term2Len ) );
            // OleDb binds ? placeholders by position, not by name, so these four Adds must keep
            // the order of the placeholders: lower and upper bound for dname, then the same for
            // dgenname.
            cmd.Parameters.Add("dname", OleDbType.VarChar).Value = term.ToUpper();
            cmd.Parameters.Add("dname2", OleDbType.VarChar).Value = term2.ToUpper();
            cmd.Parameters.Add("dgenname", OleDbType.VarChar).Value = term.ToUpper();
            cmd.Parameters.Add("dgenname2", OleDbType.VarChar).Value = term2.ToUpper();

            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                hdDrug drug = new hdDrug();
                drug.Code = Utils.ToZ(dr, 0).Trim();
                drug.TradeName = Utils.ToZ(dr, 1).Trim();
                drug.AltName = Utils.ToZ(dr, 2).Trim();
                drug.Strength = Utils.ToZ(dr, 3).Trim();
                drug.FormAbbrev = Utils.ToZ(dr, 4).Trim();
                drug.Austr = Utils.ToZ(dr, 5);
                if (!drug.isBlank)
                {
                    ls.Add(drug);
                }

                if (imposeMaxLimit && ls.Count >= MAX_SEARCH_RESULT)
                {
                    // stop loading if reaches max.
                    break;
                }
            }
            dr.Close();
            dr.Dispose();
            cmd.Dispose();

            return ls;
        }

        public static hdDrug FindDrug(OleDbConnection conn, string drugCode)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }

            // Created before the query, so when no row has this code the caller still gets an
            // hdDrug holding only its constructor defaults.
            hdDrug drug = new hdDrug();
            OleDbCommand cmd = Utils.GetCommand(conn, @"select dcode, dname, dgenname, dstrength, dformabb, dausregno from drug where dcode = ?  ");
            cmd.Parameters.Add("dcode", OleDbType.VarChar).Value = drugCode;

            OleDbDataReader dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                drug.Code = Utils.ToZ(dr, 0) .Trim();
                drug.TradeName = Utils.ToZ(dr, 1).Trim();
                drug.AltName = Utils.ToZ(dr, 2) .Trim();
                drug.Strength = Utils.ToZ(dr, 3) .Trim();
                drug.FormAbbrev = Utils.ToZ(dr, 4) .Trim();
                drug.Austr = Utils.ToZ(dr, 5);
            }
            // The reader is closed before GetFormulation runs its own reader on the same
            // connection.
            dr.Close();
            dr.Dispose();
            cmd.Dispose();

            // The formulation lookup runs even when no drug was found, using whatever FormAbbrev
            // holds at that point.
            drug.Formulation = FormulationManager.GetFormulation(conn, drug.FormAbbrev);

            return drug;
        }

        public static void DeleteDrug(OleDbConnection conn, hdDrug drug)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }

            OleDbCommand cmd = Utils.GetCommand(conn, "delete from drug where dcode = ?");
            cmd.Parameters.Add("dcode", OleDbType.VarChar).Value = drug.Code;
            // Removes every row with this code. The number of affected rows is not checked.
            cmd.ExecuteNonQuery();
        }

        public static void AddDrug(OleDbConnection conn, dbFRED ds, dbFRED.drugRow drug)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }

            // The literal '???' filter lets Fill bring the drug schema into ds while loading no
            // row unless one has that exact code. The OleDbCommandBuilder created next attaches to
            // the adapter and generates the insert that Update sends.
            OleDbCommand cmd = Utils.GetCommand(conn, "select * from drug where dcode = '???'");
            OleDbDataAdapter da = new OleDbDataAdapter(cmd);
            new OleDbCommandBuilder(da);
            da.Fill(ds, TABLE_NAME);

            // Adding the row to ds.drug marks it as Added, which is what makes Update issue an
            // insert for it.
            ds.drug.AdddrugRow(drug);
            da.Update(ds.drug);
        }

        public static Dictionary<string, APNList> LoadAPNs(OleDbConnection conn)
        {
            Dictionary<string, APNList> dict = new Dictionary<string, APNList>();

            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }

            OleDbCommand cmd = Utils.GetCommand(conn, string.Format(@"select DADCODE, DAAPN from drugapn "));

            OleDbDataReader dr = cmd.ExecuteReader();
            while (dr.Read())
            {
                // GetString throws on a null value, so every drugapn row needs a non-null code and
                // APN.
                string code = dr.GetString(0).Trim();
                string apn = dr.GetString(1).Trim();

                // The first APN seen for a code creates its APNList, and later ones are appended
                // in reader order, duplicates included. The query has no order by, so
                // APNList.First is simply the first row the reader returns for that code.
                if (!dict.ContainsKey(code))
                {
                    dict.Add(code, new APNList());
                    dict[code].Add(apn);
                }
                else
                {
                    dict[code].Add(apn);
                }
            }
            dr.Close();
            dr.Dispose();
            cmd.Dispose();

            return dict;
        }
    }
}
