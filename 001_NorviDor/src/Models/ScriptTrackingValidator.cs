/*
 * Finds tracked scripts whose state in the linked dispensing system has changed, imports newly
 * dispensed scripts, and returns both in one list. Validate opens the FRED database connection
 * when the settings link to FRED. It then passes every stored ScriptTracking to hasScriptChanged,
 * which rereads that script's status and quantity and saves any change. Finally it hands the list
 * to checkForNewScripts, which appends new rows. All the FRED methods share the connection field,
 * which stays open after Validate returns until Dispose closes it. For a Lots link the work goes
 * to hasScriptChangedInLots and importNewScriptsFromLots instead, and no connection is opened
 * here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data.OleDb;
using NLog;
using System.Data;
using Castle.ActiveRecord;

namespace NorviDor.Models
{
    public partial class ScriptTrackingValidator : IDisposable
    {
        private UserSettings userSettings;
        /// <summary>
        /// Opened by Validate only for a FRED link and null otherwise; while it is null the FRED
        /// methods return without querying.
        /// </summary>
        private OleDbConnection conn;
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Lower bound on dispense date for the FRED import, used only when no tracked script
        /// exists yet to continue from.
        /// </summary>
        private DateTime fromDate;

        public ScriptTrackingValidator(UserSettings _userSettings)
        {
            this.userSettings = _userSettings;

            // Use the trackables from imported repeats from the last time we imported repeats
            fromDate = userSettings.placeholderFromDate;

            // A year at or below Consts.NULL_YEAR is treated as an unset date and replaced by
            // today, so the first FRED import reads only scripts dispensed from today on.
            if (fromDate.Year <= Consts.NULL_YEAR) // Precautionary to avoid setting this date to some time in the distant past
            {
                fromDate = DateTime.Now.Date;
            }
        }

        public List<ScriptTracking> Validate()
        {
            // The database folder comes from the shared fmPPP.userSettings, not from the settings
            // instance passed to the constructor.
            string strDatabase = string.Format("Provider=VFPOLEDB.1;Data Source={0};Collating Sequence=machine;", fmPPP.userSettings.FredDataBaseFolder);
            // Only a FRED link opens the FRED tables here; the Lots half opens its own database.
            if (userSettings.IsLinkedToFred)
            {
                conn = new OleDbConnection(strDatabase);
                conn.Open();
            }

            List<ScriptTracking> changedScripts = new List<ScriptTracking>();
            // Keyed by ExternalPatientID, it keeps the first tracking row met for each patient and
            // is passed on for the Lots import.
            Dictionary<int, ScriptTracking> usedPatients = new Dictionary<int, ScriptTracking>();
            ScriptTracking[] sts;

            // Every stored tracking row is rechecked on each run.
            sts = ScriptTracking.FindAll();
            foreach (ScriptTracking st in sts)
            {
                // Rows already flagged new, cancelled or changed are returned whatever the recheck
                // says, but they are still rechecked so that a later cancellation or quantity
                // change is saved on them.
                if (st.IsScriptNewCancelledOrChanged)
                {
                    hasScriptChanged(st);
                    changedScripts.Add(st); // Return these new, cancelled or changed scripts
                }
                else
                {
                    // hasScriptChanged returns true when the row's status or quantity is updated,
                    // so those scripts are added here.
                    if (hasScriptChanged(st))
                    {
                        changedScripts.Add(st);
                    }
                }

                if (!usedPatients.ContainsKey(st.ExternalPatientID))
                {
                    usedPatients.Add(st.ExternalPatientID, st);
                }
            }

            // The last tracked script decides where the FRED import resumes: above its script
            // number, or from fromDate when there is none.
            ScriptTracking script = ScriptTracking.LastScript();

            changedScripts = checkForNewScripts(changedScripts, script, usedPatients);

            return (changedScripts);
        }

        private List<ScriptTracking> checkForNewScripts(List<ScriptTracking> changedScripts, ScriptTracking script, Dictionary<int, ScriptTracking> usedPatients)
        {
            // FRED takes precedence when both links are set; with neither link the list comes back
            // unchanged.
            if (userSettings.IsLinkedToFred)
            {
                changedScripts = importNewScriptsFromFred(changedScripts, userSettings, script);
            }
            else if (userSettings.IsLinkedToLots)
            {
                changedScripts = importNewScriptsFromLots(changedScripts, userSettings, script, usedPatients);
            }

            return (changedScripts);
        }

        private List<ScriptTracking> importNewScriptsFromFred(List<ScriptTracking> changedScripts, UserSettings userSettings, ScriptTracking script)
        {
            if (conn == null)
            {
                return (null);
            }

            try
            {
                // Reopens the shared connection if it was closed after Validate opened it.
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }

                String cmdTxt = "";
                // Example: if the last tracked script is number 5000, only FRED rows with SRXNO
                // 5001 and above are read; with no tracked script, rows dispensed on or after
                // fromDate are read instead.
                if (script != null)
                {
                    cmdTxt = "SELECT SRXNO, SPATNO, SSTATUS, SDRUGCODE, SDISPDATE, SQTY FROM SCRIPT WHERE SRXNO > ?";
                }
                else
                {
                    cmdTxt = "SELECT SRXNO, SPATNO, SSTATUS, SDRUGCODE, SDISPDATE, SQTY FROM SCRIPT WHERE SDISPDATE >= ?";
                }

                OleDbCommand cmd = conn.CreateCommand();
                cmd.CommandText = cmdTxt;

                if (script == null)
                {
                    // OLE DB binds ? markers by position, so the empty parameter name plays no
                    // part.
                    cmd.Parameters.Add(new OleDbParameter("", fromDate));
                }
                else
                {
                    cmd.Parameters.Add(new OleDbParameter("", script.ScriptNumber));
                }

                OleDbDataReader r = cmd.ExecuteReader();

                while (r.Read())
                {
                    // FRED returns these numbers as decimals, which are converted here to int and
                    // double.
                    int SRXNO = Utils.ToI(r.GetDecimal(0));
                    int SPATNO = Utils.ToI(r.GetDecimal(1));
                    String SSTATUS = r.GetString(2);
                    String SDRUGCODE = r.GetString(3).Trim();
                    DateTime SDISPDATE = r.GetDateTime(4);
                    double SQTY = Utils.toD(r.GetDecimal(5));

                    if (SSTATUS == ScriptTrackingStatus.ScriptDeferred) // Deferred Scripts don't get imported because there is no point (for now).
                    {
                        continue;
                    }

                    // Scripts for patients not found locally, or whose FRED patient id is not
                    // above zero, are skipped.
                    Patient pat = Patient.FindByFredPatientNumber(SPATNO);
                    if ((pat != null) && (pat.FredPatientId > 0))
                    {
                        // Each imported script is stored with status New and a blank substituted
                        // drug code, then added to the returned list.
                        ScriptTracking stNew = ScriptTracking.AddScriptToTrack(pat, SRXNO, SDRUGCODE, ScriptTrackingStatus.New, SDISPDATE, SQTY, Consts.BLANK_SUBSTITUTED_DRUG_CODE);
                        changedScripts.Add(stNew);
                    }
                }
                r.Close();
                r.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                // Only the message is logged; scripts imported before the failure stay in the
                // returned list.
                logger.Error(ex.Message);
            }
            return (changedScripts);
        }

        private bool hasScriptChanged(ScriptTracking st)
        {
            bool bRet = false;

            // Returns false when the settings link to neither system.
            if (userSettings.IsLinkedToFred)
            {
                bRet = hasScriptChangedInFred(userSettings, st);
            }
            else if (userSettings.IsLinkedToLots)
            {
                bRet = hasScriptChangedInLots(userSettings, st);
            }

            return (bRet);
        }

        /// <summary>
        /// Returns true when the script is newly cancelled or its quantity has changed, after the
        /// new status and quantities are saved.
        /// </summary>
        private bool hasScriptChangedInFred(UserSettings userSettings, ScriptTracking st)
        {
            bool bRet = false;

            // A tracked script that is already cancelled is never rechecked or changed.
            if (st.Status == ScriptTrackingStatus.Cancelled)
            {
                return (bRet);
            }

            try
            {
                if (conn == null)
                {
                    return (bRet);
                }

                String cmdTxt = "SELECT SSTATUS, SQTY FROM SCRIPT WHERE SRXNO = ?";

                OleDbCommand cmd = conn.CreateCommand();
                cmd.CommandText = cmdTxt;
                cmd.Parameters.Add(new OleDbParameter("", st.ScriptNumber));
                OleDbDataReader r = cmd.ExecuteReader();

                // When FRED has no row for the script number, the tracking is left untouched and
                // false is returned.
                if (r.Read())
                {
                    String SSTATUS = r.GetString(0);
                    Double SQTY = Utils.toD(r.GetDecimal(1));

                    // A FRED cancellation turns New into Ceased with Quantity 0, and turns Active
                    // or Owing into Cancelled; any other tracked status is left as is and false is
                    // returned.
                    if (SSTATUS == ScriptTrackingStatus.Cancelled)
                    {
                        if (st.Status == ScriptTrackingStatus.New) // The old quantity for this script was 0
                        {
                            st.Status = ScriptTrackingStatus.Ceased; // This edge case isn't very important so it's ok if it's not newly cancelled but ceased instead
                            bRet = true;
                            st.Quantity = 0;
                            st.NewQuantity = SQTY;
                        }
                        else if (st.Status == ScriptTrackingStatus.Active || st.Status == ScriptTrackingStatus.ScriptOwing)
                        {
                            st.Status = ScriptTrackingStatus.Cancelled;
                            bRet = true;
                            st.NewQuantity = SQTY;
                        }

                        st.SmartSave(); // Do nothing when nothing has changed
                    }
                    else if ((st.Status != ScriptTrackingStatus.Cancelled) && (st.Status != ScriptTrackingStatus.Ceased) && (SQTY != st.Quantity) && (st.NewQuantity != SQTY))
                    {
                        if (st.Status == ScriptTrackingStatus.New) // The old quantity for this script was 0
                        {
                            st.Quantity = 0;
                            st.NewQuantity = SQTY;
                        }
                        else
                        {
                            st.NewQuantity = SQTY;
                        }
                        // Example: tracked Quantity 60, NewQuantity 0 and FRED quantity 90 give
                        // QuantityChanged with NewQuantity 90 and true; a later run with FRED
                        // still at 90 matches NewQuantity and returns false without saving.
                        st.Status = ScriptTrackingStatus.QuantityChanged;
                        bRet = true;
                        st.SmartSave(); // Do nothing when nothing has changed
                    }
                }

                r.Close();
                r.Dispose();
                cmd.Dispose();
            }
            catch (Exception)
            {

            }
            // Exceptions are swallowed, so a failed read returns whatever bRet held at that
            // moment.
            return (bRet);
        }

        /// <summary>
        /// As an explicit interface member it is reached only through IDisposable or a using block.
        /// It closes the connection only if open and then drops it, so a second call does nothing.
        /// </summary>
        void IDisposable.Dispose()
        {
            if ((conn != null) && (conn.State == ConnectionState.Open))
            {
                conn.Close();
            }
            conn = null;
        }
    }
}
