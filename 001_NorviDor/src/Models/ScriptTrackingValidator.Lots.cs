using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

namespace NorviDor.Models
{
    /// <summary>
    /// The Lots half of the validator: the same checks as the FRED half, against the Script table of
    /// the Lots database (lots.mdb, or the same schema on SQL Server). Lots patients are linked by
    /// PersonID in FredPatientId, and the script's DrugID is the tracked drug code.
    /// </summary>
    public partial class ScriptTrackingValidator
    {
        /// <summary>
        /// Opens the Lots database into conn on first use; it stays open until Dispose.
        /// </summary>
        private void openLotsConnection(UserSettings userSettings)
        {
            if (conn == null)
            {
                string cs = String.Format(@"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}\lots.mdb", userSettings.LotsDataBaseFolder);
                if (userSettings.LotsUseSQL)
                {
                    cs = userSettings.LotsSQLConnectionStringOleDB;
                }
                conn = new OleDbConnection(cs);
            }

            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
        }

        /// <summary>
        /// Tracks the Lots scripts dispensed since the last tracked script (or since fromDate when
        /// none is tracked) that are not tracked yet. Deferred scripts and scripts of patients not
        /// linked here are skipped. Failures are only logged, and the scripts collected so far are
        /// returned.
        /// </summary>
        private List<ScriptTracking> importNewScriptsFromLots(List<ScriptTracking> changedScripts, UserSettings userSettings, ScriptTracking script, Dictionary<int, ScriptTracking> usedPatients)
        {
            try
            {
                openLotsConnection(userSettings);

                DateTime since = fromDate;
                if (script != null && script.DateDispensed.HasValue)
                {
                    since = script.DateDispensed.Value.Date;
                }

                OleDbCommand cmd = conn.CreateCommand();
                cmd.CommandText = "SELECT ScriptNumber, PersonID, DrugID, DateDispensed, Quantity, [Deferred] FROM Script WHERE DateDispensed >= ?";
                cmd.Parameters.Add(new OleDbParameter("", since));
                OleDbDataReader r = cmd.ExecuteReader();

                while (r.Read())
                {
                    // Lots stores true as -1.
                    if (Utils.ToI(r["Deferred"]) != 0)
                    {
                        continue;
                    }

                    int scriptNum = Utils.ToI(r["ScriptNumber"]);
                    int personId = Utils.ToI(r["PersonID"]);

                    // A patient seen among the tracked scripts is taken from there.
                    Patient pat = null;
                    if (usedPatients.ContainsKey(personId))
                    {
                        pat = Patient.FindById(usedPatients[personId].PatientID);
                    }
                    else
                    {
                        pat = Patient.FindByFredPatientNumber(personId);
                    }

                    // The date window re-reads scripts already tracked; tracking them again would
                    // set them back to New.
                    if ((pat != null) && (pat.FredPatientId > 0) && ScriptTracking.FindByPatientScript(pat.Id, scriptNum).Length == 0)
                    {
                        ScriptTracking stNew = ScriptTracking.AddScriptToTrack(pat, scriptNum, Utils.ToZ(r["DrugID"]), ScriptTrackingStatus.New,
                            Utils.toDT(r["DateDispensed"]), Utils.toD(r["Quantity"]), Consts.BLANK_SUBSTITUTED_DRUG_CODE);
                        changedScripts.Add(stNew);
                    }
                }
                r.Close();
                r.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
            return (changedScripts);
        }

        /// <summary>
        /// Lots has no script status, so a script no longer in its Script table counts as
        /// cancelled; otherwise only a changed quantity is recorded, as in the FRED half. Returns
        /// true when the tracked script was changed and saved.
        /// </summary>
        private bool hasScriptChangedInLots(UserSettings userSettings, ScriptTracking st)
        {
            bool bRet = false;

            if (st.Status == ScriptTrackingStatus.Cancelled)
            {
                return (bRet);
            }

            try
            {
                openLotsConnection(userSettings);

                OleDbCommand cmd = conn.CreateCommand();
                cmd.CommandText = "SELECT Quantity FROM Script WHERE ScriptNumber = ? AND PersonID = ?";
                cmd.Parameters.Add(new OleDbParameter("", st.ScriptNumber));
                cmd.Parameters.Add(new OleDbParameter("", st.ExternalPatientID));
                OleDbDataReader r = cmd.ExecuteReader();

                if (!r.Read())
                {
                    if (st.Status == ScriptTrackingStatus.New)
                    {
                        st.Status = ScriptTrackingStatus.Ceased;
                        st.NewQuantity = st.Quantity;
                        st.Quantity = 0;
                        bRet = true;
                    }
                    else if (st.Status == ScriptTrackingStatus.Active || st.Status == ScriptTrackingStatus.ScriptOwing)
                    {
                        st.Status = ScriptTrackingStatus.Cancelled;
                        st.NewQuantity = st.Quantity;
                        bRet = true;
                    }
                }
                else
                {
                    double qty = Utils.toD(r["Quantity"]);
                    if ((st.Status != ScriptTrackingStatus.Ceased) && (qty != st.Quantity) && (st.NewQuantity != qty))
                    {
                        if (st.Status == ScriptTrackingStatus.New)
                        {
                            st.Quantity = 0;
                        }
                        st.NewQuantity = qty;
                        st.Status = ScriptTrackingStatus.QuantityChanged;
                        bRet = true;
                    }
                }

                if (bRet)
                {
                    st.SmartSave();
                }

                r.Close();
                r.Dispose();
                cmd.Dispose();
            }
            catch (Exception)
            {
            }
            return (bRet);
        }
    }
}
