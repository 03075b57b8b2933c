/*
 * Opens one OLE DB connection to a data folder at construction and runs the service's script
 * queries on it until Dispose. GetRrepeatsLeft selects a patient's scripts for a drug or its
 * generic code. It feeds each row into a RepeatManager that shares the connection, and first looks
 * up the generic code through GetScriptGenCode when the caller has none.
 * FindScriptsWithGenericCode lists the newest recent script per drug that carries a generic code.
 * CheckNewScriptsWithSameGeneric uses such a list to append matching rows to a results table.
 * Dispose closes the connection and sets it to null for good.
 */
using FredServices.Models;
using NLog;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Text;
using Common;

namespace FredServices.Manager
{
    public class ScriptManager : IDisposable
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        private OleDbConnection conn;
        public ScriptManager(string FredDataBaseFolder)
        {
            // Opened at once, so a bad folder or an unavailable provider makes the constructor
            // throw.
            string ConnStr = String.Format("Provider=VFPOLEDB.1;Data Source={0};Collating Sequence=machine;", FredDataBaseFolder);
            conn = new OleDbConnection(ConnStr);
            conn.Open();
        }

        public string GetScriptDirection(int scriptNum)
        {
            string dir = "";

            try
            {
                // Returns the trimmed ssigs of the script. An unknown number, a null column or any
                // exception gives an empty string, and an exception is logged by its message only.
                string where = String.Format("select ssigs from script where srxno={0}", scriptNum);

                OleDbCommand cmd = conn.CreateCommand();
                cmd.CommandText = where;
                OleDbDataReader rs = cmd.ExecuteReader();
                if (rs.Read() && rs.IsDBNull(0) == false)
                {
                    dir = rs.GetString(0).Trim();
                }

                rs.Close();
                rs.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }

            return dir;
        }

        public RepeatManager GetRrepeatsLeft(int fredPatientId, string drugCode, DateTime? dateImported, string gencode)
        {
            // Reopens the connection if it was closed since construction; the RepeatManager below
            // uses it as it is.
            if (conn.State != ConnectionState.Open)
                conn.Open();

            RepeatManager repeats = new RepeatManager(conn);

            // With no generic code given, uses the generic code of one of the patient's scripts
            // for this drug whose status is not 'X'.
            if(String.IsNullOrEmpty(gencode) == true)
                gencode = GetScriptGenCode(fredPatientId, drugCode); 

            string where = "";

            // Optional lower bound: only scripts dispensed on or after that calendar day match.
            // The time part of dateImported is dropped, so a value in the afternoon still matches
            // scripts dispensed earlier that day.
            if (dateImported.HasValue == true)
                where = String.Format(" and s.sdispdate >= datetime({0},{1},{2})", 
                            dateImported.Value.Year, dateImported.Value.Month, dateImported.Value.Day);


            string sql = String.Format(@"select  s.srxno, s.sdispdate, s.sdrugcode, s.sdrugdesc, s.saltdesc
                        , s.sqty , SRPTRXNO as RepeatScriptNum, SMAXDISP as MaxDispenseAllowed
                        , SDISPNO as RepeatNum, STYPE as ScriptType, SORIGRXNO as FirstScriptNum, 
Sstatus as ScriptStatus, SRPTNO, s.srxdate
                    from script s where s.spatno = {0} and s.sstatus <> 'X' 
                    and (s.sdrugcode = ? or s.sgencode  = ?) {1} order by s.srxno ", 
                fredPatientId, where);

            // OLE DB placeholders are positional, so the parameters must be added as drug code
            // then generic code; their names play no part.
            OleDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("sdrugcode", OleDbType.VarChar).Value = drugCode ?? "";
            cmd.Parameters.Add("sgencode", OleDbType.VarChar).Value = gencode ?? "";
            OleDbDataReader rs = cmd.ExecuteReader();
            // Rows arrive by ascending script number. Each goes to GetRepeats, which follows its
            // chain with further queries on this same connection while this reader is still open.
            // Rows already reached by an earlier chain are skipped there.
            while (rs.Read())
            {
                Repeat repeat = repeats.PopRepeat(rs);
                repeats.GetRepeats(repeat);
            }

            rs.Close();
            rs.Dispose();
            cmd.Dispose();
           
            return repeats;
        }

        public string GetScriptGenCode(int fredPatientId, string drugcode)
        {
            string gencode = "";

            // There is no ORDER BY, so when several scripts match, the provider's row order
            // decides which generic code is returned; no match gives an empty string.
            string sql = String.Format("select sgencode from script where sdrugcode = ? and spatno = {0} and sstatus <> 'X' ", 
                                        fredPatientId);
            OleDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            cmd.Parameters.Add("sdrugcode", OleDbType.VarChar).Value = drugcode ?? "";
            OleDbDataReader rs = cmd.ExecuteReader();
            if (rs.Read())
            {
                gencode = Utils.ToZ(rs, 0).Trim();
            }

            rs.Close();
            rs.Dispose();
            
            return gencode;
        }

        public List<Script> FindScriptsWithGenericCode(int patientId, int fredPatientId, string firstName, 
                string lastName, int daysOld, List<string> drugsCodeToExclude)
        {
            List<Script> scripts = new List<Script>();

            List<string> drugCodes = new List<string>();

            if (conn.State != ConnectionState.Open)
                conn.Open();

            // Joins each script to its drug row to take dglcode as the generic code. It keeps rows
            // whose status is not 'X' and that were dispensed after the start of the day daysOld
            // days back, newest script number first; for example, daysOld 30 starts 30 days before
            // today.
            string sql = String.Format( "select  s.srxno, s.sdispdate, s.sdrugcode, s.sdrugdesc, s.saltdesc"+
                        ", s.sqty , SRPTRXNO as RepeatScriptNum, SMAXDISP as MaxDispenseAllowed"+
                        ", SDISPNO as RepeatNum, STYPE as ScriptType, SORIGRXNO as FirstScriptNum, "+
                        "Sstatus as ScriptStatus, d.dglcode "+
                    "from script s, drug d where s.sdrugcode = d.dcode and s.spatno = {0} "+
                    "and s.sstatus <> 'X' and s.sdispdate > ? order by s.srxno desc", fredPatientId);

            OleDbCommand cmd = conn.CreateCommand();
            cmd.Parameters.Add("dispdate", OleDbType.Date).Value = DateTime.Now.Date.AddDays(daysOld * -1);

            cmd.CommandText = sql;
            OleDbDataReader rs = cmd.ExecuteReader();
            while (rs.Read())
            {
                Script script = new Script();
                int index = 0;
                script.PatientId = patientId;
                script.FredPatientId = fredPatientId;
                script.FirstName = firstName;
                script.LastName = lastName;

                script.ScriptNumber = rs.GetDecimal(index++).ToI();
              

                script.DateDispensed = rs.GetDateTime(index++);
                script.DrugCode = rs.GetString(index++).ToZ();
                // drugsCodeToExclude must not be null. Only the first row per drug code is
                // considered, because the code is recorded before the generic code and link are
                // checked. So an older row of the same drug is skipped even when that first row is
                // not added. Example: script 300 links to 250 for the same drug; 300 is recorded
                // but not added, 250 is skipped, and the drug yields nothing.
                if (drugsCodeToExclude.Contains(script.DrugCode) == true || drugCodes.Contains(script.DrugCode) == true)
                    continue;

                drugCodes.Add(script.DrugCode);

                script.DrugName = rs.GetString(index++).ToZ();
                script.AltName = rs.GetString(index++).ToZ();
                script.Qty = rs.GetDecimal(index++).ToDouble();
                script.RepeatScriptNumber = rs.GetDecimal(index++).ToI();  // to expand repeats
                script.MaxDispenseAllowed = rs.GetDecimal(index++).ToI();
                script.RepeatNumber = rs.GetDecimal(index++).ToI(); // current count
                script.Type = rs.GetString(index++).ToZ();
                script.FirstScriptNumber = rs.GetString(index++).ToZ();
                script.Status = rs.GetString(index++).ToZ();
                script.GenericCode = rs.GetString(index++).ToZ();
                // Kept only when the generic code is non-empty and RepeatScriptNumber is zero or
                // below.
                if (String.IsNullOrEmpty(script.GenericCode) == false && script.RepeatScriptNumber <= 0)
                    scripts.Add(script);
            }

            rs.Close();
            rs.Dispose();
            cmd.Dispose();

            return scripts;
        }

        public void Dispose()
        {
            if (conn.State == System.Data.ConnectionState.Open)
                conn.Close();

            conn.Dispose();
            // Left null, so any later query on this manager fails; GetScriptDirection catches that
            // failure, logs it and returns an empty string.
            conn = null;
        }

        /// <summary>
        /// For each existing row, it appends one new row for the first script of the same patient
        /// whose generic code or drug code equals the row's generic code, skipping scripts for the
        /// row's own drug code. Comparisons ignore case.
        /// </summary>
        public void CheckNewScriptsWithSameGeneric(List<Script> scripts, DataTable tb)
        {
            // The count is taken before the loop, so rows appended here are not scanned
            // themselves, and the break lets each existing row gain at most one row. Scripts are
            // matched on PatientId, not FredPatientId. The table must have every column named
            // below, or the indexer throws.
            int tot = tb.Rows.Count;
            for (int i = 0; i < tot; i++)
            {
                DataRow dr = tb.Rows[i];
                int patientId = dr["PatientId"].ToI();
                string drugCode = dr["DrugCode"].ToZ();
                string gCode = dr["GenericCode"].ToZ();

                foreach (Script script in scripts)
                {
                    if (patientId == script.PatientId && !script.DrugCode.Equals(drugCode, StringComparison.OrdinalIgnoreCase))
                    {
                        if (script.GenericCode.Equals(gCode, StringComparison.OrdinalIgnoreCase) || 
                            script.DrugCode.Equals(gCode, StringComparison.OrdinalIgnoreCase))
                        {
                            DataRow row = tb.NewRow();
                            row["PatientName"] = script.FirstNameLastName;
                            row["Medication"] = String.Format("{0} ({1})", script.DrugName, script.DrugCode);
                            row["DrugCode"] = script.DrugCode;
                            row["GenericCode"] = script.GenericCode;
                            row["PatientId"] = script.PatientId;

                            row["FredPatientId"] = script.FredPatientId;
                            row["RepeatsLeft"] = script.RepeatsLeft;
                            // LastDispense is stored as day/month/year text. DaysSinceLastDispense
                            // counts whole calendar days, so a dispensing at any time ten days
                            // before today gives 10.
                            row["LastDispense"] = script.DateDispensed.ToString("dd/MM/yyyy");
                            row["DaysSinceLastDispense"] = (DateTime.Now.Date - script.DateDispensed.Date).Days;
                            row["ToQP"] = false;
                            row["NewScript"] = "Y";
                            tb.Rows.Add(row);
                            break;
                        }
                    }
                }
            }
        }
    }
}
