/*
 * Collects, for one patient's drug, the last script of each chain of linked repeat scripts, then
 * answers questions about that set. A caller feeds rows to GetRepeats, usually rows built by
 * PopRepeat from its own query. Each new row starts a chain, which findLastRepeat follows by
 * calling getRepeat once per link until the chain ends. Only the chain's last script is kept.
 * processedScriptNumbers is shared by all chains, so a script already reached inside one chain is
 * skipped when it later arrives as a row of its own. The query methods then filter the kept
 * scripts by an expiry window given in months.
 */
using Common;
using FredServices.Models;
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;
using System.Text;

namespace FredServices.Manager
{
    public class RepeatManager
    {
        /// <summary>
        /// Borrowed from the caller and never opened or closed here; getRepeat runs its lookups on
        /// it.
        /// </summary>
        private OleDbConnection conn;
        /// <summary>
        /// Holds every script number visited by any chain, in visit order.
        /// </summary>
        private List<int> processedScriptNumbers = new List<int>();
        private List<Repeat> repeats = new List<Repeat>();
        /// <summary>
        /// Index into processedScriptNumbers where the current chain's entries begin, so the loop
        /// check in findLastRepeat only looks at scripts of this chain.
        /// </summary>
        private int chainStart;

        public RepeatManager(OleDbConnection _conn)
        {
            conn = _conn;
        }
        
        public void GetRepeats(Repeat repeat)
        {
            // Example: rows 100, 105 and 110, where 100 links to 105 and 105 to 110. The call for
            // 100 visits all three and keeps 110, and the later calls for 105 and 110 return here.
            if (processedScriptNumbers.Contains(repeat.ScriptNumber))
                return;
        
            chainStart = processedScriptNumbers.Count;
            Repeat latest = findLastRepeat(repeat);
            repeats.Add(latest);
        }

        public int RepeatsLeft(int monthsToExpired)
        {
            int left = 0;
            foreach (Repeat r in repeats)
            {
                if (r.HasExpired(monthsToExpired) == false)
                {
                    left += r.RepeatsLeft;
                }
            }
            return left;
        }

        public List<Repeat> Repeats
        {
            get { return repeats; }
        }

        public bool IsValid
        {
            get { return repeats.Count > 0; }
        }

        public DateTime DateDispensed
        {
            get
            {
                // Starts two years back, so an empty set, or one whose dates are all older, gives
                // now minus two years rather than DateTime.MinValue. Example: dispensings three
                // years ago and one month ago give one month ago.
                DateTime dt = DateTime.Now.AddYears(-2);
                foreach (Repeat r in repeats)
                {
                    if (r.DateDispensed > dt)
                        dt = r.DateDispensed;
                }
                return dt; ;
            }
        }

        public DateTime DateScripted
        {
            get
            {
                // Uses the same two-year floor as DateDispensed; HasExpired below is built on this
                // value.
                DateTime dt = DateTime.Now.AddYears(-2);
                foreach (Repeat r in repeats)
                {
                    if (r.DateScripted > dt)
                        dt = r.DateScripted;
                }
                return dt; ;
            }
        }

        /// <summary>
        /// Follows RepeatScriptNumber links until reaching a script that has no further link, or
        /// whose link leads back into the current chain, and marks each script as processed along the way.
        /// </summary>
        private Repeat findLastRepeat(Repeat repeat)
        {
            // Example of a loop: 100 links to 105 and 105 links back to 100. After 100 and 105 are
            // added, 100 is found at or after chainStart, so 105 is returned.
            processedScriptNumbers.Add(repeat.ScriptNumber);
            // A chain ends at a blank Repeat, which has RepeatScriptNumber 0, or at a link back
            // to a script already visited in this chain.
            if (repeat.RepeatScriptNumber > 0 && processedScriptNumbers.IndexOf(repeat.RepeatScriptNumber, chainStart) < 0) // this one is a repeat script
            {
                // getRepeat returns a blank Repeat when no row has that number, so a link to a
                // missing script ends the chain on that blank Repeat, which GetRepeats then keeps.
                repeat = getRepeat(repeat.RepeatScriptNumber);
                return findLastRepeat(repeat);
            }

            return repeat;
        }

        private Repeat getRepeat(int scriptNumber)
        {
            Repeat rep = new Repeat();
            string where = String.Format("select  s.srxno, s.sdispdate, s.sdrugcode, s.sdrugdesc, s.saltdesc"+
                        ", s.sqty , SRPTRXNO as RepeatScriptNum, SMAXDISP as MaxDispenseAllowed"+ 
                        ", SDISPNO as RepeatNum, STYPE as ScriptType, SORIGRXNO as FirstScriptNum, "+
                        "Sstatus as ScriptStatus, SRPTNO, s.srxdate from script s where s.srxno = {0} ", scriptNumber);

            OleDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = where;
            OleDbDataReader rs = cmd.ExecuteReader();
            // Only the first row is read; an unknown number leaves the new, blank Repeat created
            // above.
            if (rs.Read())
            {
                rep = PopRepeat(rs);
            }

            rs.Close();
            rs.Dispose();
            cmd.Dispose();

            return rep;
        }

        public Repeat PopRepeat(OleDbDataReader rs)
        {
            // Reads by position, so any query passed in must select these fourteen columns in this
            // order, as getRepeat and ScriptManager.GetRrepeatsLeft do; the typed getters throw on
            // a null column.
            Repeat script = new Repeat();

            int index = 0;
            script.ScriptNumber = rs.GetDecimal(index++).ToI();
            script.DateDispensed = rs.GetDateTime(index++);
            script.DrugCode = rs.GetString(index++).ToZ();
            script.DrugName = rs.GetString(index++).ToZ();
            script.AltName = rs.GetString(index++).ToZ();
            script.Qty = rs.GetDecimal(index++).ToDouble();
            script.RepeatScriptNumber = rs.GetDecimal(index++).ToI();  // to expand repeats
            script.MaxDispense = rs.GetDecimal(index++).ToI();
            script.RepeatCounter = rs.GetDecimal(index++).ToI(); // current count
            script.ScriptType = rs.GetString(index++).ToZ();
            script.OriginalScriptNumber = rs.GetString(index++).ToZ();
            script.ScriptStatus = rs.GetString(index++).ToZ();
            script.RepeatCode = rs.GetString(index++).ToZ();
            script.DateScripted = rs.GetDateTime(index++);

            return script;
        }

        public bool HasExpired(int month)
        {
            // Compares the latest scripted date of all kept scripts. Example: month 6 on a set
            // last scripted eight months ago gives true. On an empty set, the two-year floor makes
            // this true for any month below 24.
            return DateScripted < DateTime.Now.Date.AddMonths(month * -1);
        }

        public string cuiDrugName(int monthsToExpired)
        {
            if (repeats.Count == 0)
                return "";
            else
            {
                // OldestRepeat gives a new, blank Repeat when no chain qualifies, and the result
                // stays empty unless the chosen Repeat's IsValid is true. The text is the lowered
                // alt name, " - ", the drug name, then the code in brackets.
                Repeat repeat = OldestRepeat(monthsToExpired);
                if (repeat.IsValid == true)
                {
                    return String.Format("{0} - {1} ({2})", repeat.AltName.ToLower(), repeat.DrugName, repeat.DrugCode);
                }
            }

            return "";
        }

        public Repeat OldestRepeat(int monthsToExpired)
        {
            //first find not expired one that has repeats
            if (repeats.Count == 0)
                return new Repeat(); // a fake repeat to return empty results

            Repeat oldest = new Repeat();
            // Picks the first qualifying entry in the order GetRepeats kept them, which follows
            // the caller's row order.
            foreach (Repeat repeat in repeats) // assume they are in decending order
            {
                if (repeat.HasExpired(monthsToExpired) == false && repeat.RepeatsLeft > 0)
                {
                    oldest = repeat;
                    break;
                }
            }

            return oldest;
        }

        public bool IsAnyScriptOwing(int monthsToExpired)
        {
            bool owing = false;
            foreach (Repeat repeat in repeats)
            {
                if (repeat.HasExpired(monthsToExpired) == false && repeat.IsOwing == true)
                {
                    owing = true;
                    break;
                }
            }

            return owing;
        }

        public bool IsRepeatScript(int monthsToExpired)
        {
            bool rscript = false;

            foreach (Repeat r in repeats)
            {
                if (r.HasExpired(monthsToExpired) == false && r.MaxDispense > 1)
                {
                    rscript = true;
                    break;
                }
            }

            return rscript;
        }

        public bool IsAllScriptsExpired(int monthsToExpired)
        {
            // An empty set counts as not all expired, unlike HasExpired, which is true for an
            // empty set whenever the window is under two years.
            if (repeats.Count == 0)
                return false;

            bool allExpired = true;
            foreach (Repeat r in repeats)
            {
                if (r.HasExpired(monthsToExpired) == false)
                {
                    allExpired = false;
                    break;
                }
            }
            return allExpired;
        }
    }
}
