/*
 * Reads a patient's recent scripts from the LOTS database over OleDb when constructed. For each
 * local drug code it keeps the script row that comes last in ScriptID order. Each row is matched
 * to a local Drug first by AUSTR and then through Drug.FindByCode2, and a row that matches neither
 * is dropped. FindLastScript then answers lookups from that in-memory map without touching the
 * database again.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;

namespace NorviDor.Models
{
    public class PatientLotsScripts
    {
        /// <summary>
        /// holds the latest script per drug code for the patient, read from the LOTS data
        /// within the allowed import period
        /// </summary>
        Dictionary<string, DrugData> scripts = new Dictionary<string, DrugData>();

        public PatientLotsScripts(OleDbConnection lotsconn, int patientId)
        {
            string strsql = @"
SELECT Script.DrugID as SDRUGCODE
, MultiDrug.CPINumber AS AUSTR
, Script.ScriptNumber, Script.DateDispensed, Script.Quantity, Script.ExpiryDate
FROM ((Script INNER JOIN Drug ON Script.DrugID = Drug.DrugID) INNER JOIN MultiDrug ON 
Script.MultiDrugID = MultiDrug.MultiDrugID) 
 where script.PersonID = ? and DateDispensed > ?
order by ScriptID";

            OleDbCommand cmd = lotsconn.CreateCommand();
            cmd.CommandText = strsql;
            // OleDb binds "?" markers by position, not by name, so these two Add calls must stay
            // in the same order as the markers. That is also why the second parameter can have an
            // empty name.
            cmd.Parameters.Add("@PersonID", OleDbType.Integer).Value = patientId;
            // we only apply the life time for LOTS data
            cmd.Parameters.Add("", OleDbType.Date).Value = DateTime.Now.AddDays(fmPPP.userSettings.MaxDayAllowedForImportingScript * -1);
            OleDbDataAdapter da = new OleDbDataAdapter(cmd);
            DataSet ds = new DataSet();
            // Fill opens the connection if it is closed and closes it again afterwards; a
            // connection that was already open is left open.
            da.Fill(ds, "T");
            foreach (DataRow r in ds.Tables[0].Rows)
            {
                DrugData d = new DrugData();
                d.IsLotsScript = true;
                d.Code = Utils.ToZ(r, "SDRUGCODE");
                string austr = Utils.ToZ(r, "AUSTR");
                d.Austr = austr;
                d.ScriptNumber = Utils.ToZ(r, "ScriptNumber");
                d.DateDispensed = Utils.ToDT(r, "DateDispensed");
                d.ExpiryDate = Utils.ToDT(r, "ExpiryDate");
                d.Quantity = Utils.ToD(r, "quantity");

                // Rows arrive in ScriptID order, so a later row for the same local drug overwrites
                // the earlier one. The map therefore ends up with the highest ScriptID per drug.
                Drug drugByAustr = Drug.FindByAUSTR(d.Austr);
                if (drugByAustr != null)
                {
                    // ok we are on the class now, find it
                    if (scripts.ContainsKey(drugByAustr.Code))
                        scripts[drugByAustr.Code] = d;
                    else
                        scripts.Add(drugByAustr.Code, d);
                }
                else
                {
                    Drug drugByCode2 = Drug.FindByCode2(d.Code);
                    if (drugByCode2 != null)
                    {
                        // ok we are on the class now, find it
                        if (scripts.ContainsKey(drugByCode2.Code))
                        {
                            scripts[drugByCode2.Code] = d;
                        }
                        else
                            scripts.Add(drugByCode2.Code, d);
                    }
                }
            }

            cmd.Dispose();
            da.Dispose();
            ds.Dispose();
        }

        /// <summary>
        /// Returns null when no script for that code was found within the period.
        /// </summary>
        public DrugData FindLastScript(string code)
        {
            if (scripts.ContainsKey(code))
                return scripts[code];

            return null;
        }
    }
}
