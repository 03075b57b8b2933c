/*
 * Records a quick dispense in two places: FoxPro free tables opened through the vfpoledb OLE DB
 * provider, and the application's own QuickDispense table. Save sets or removes the norptprn.dat
 * marker file, creates DORPTS if it is missing, picks the patient's oldest repeat and inserts its
 * code into DORPTS, then saves a QuickDispense record. Reset empties DORPTS. Every path is derived
 * from FredDataPath and DoRptsPath.
 */
using FredServices.Manager;
using FredServices.Models;
using System;
using System.Data.OleDb;
using System.IO;

namespace NorviDor.Models
{
    public class FredQuickDispense
    {
        const string DORPTS_DBF = "DORPTS.DBF";
        const string NORPTPRN_DAT = "norptprn.dat";

        public int PatientNumber { get; set; }
        public string DrugCode { get; set; }
        public string DrugName { get; set; }
        public string FredDataPath { get; set; }
        public string DoRptsPath { get; set; }

        public FredQuickDispense(int patientNumber, string drugCode, string fredDataPath, string doRptsPath, string drugName)
        {
            PatientNumber = patientNumber;
            DrugCode = drugCode;
            DrugName = drugName;
            FredDataPath = fredDataPath;
            DoRptsPath = doRptsPath;
        }

        OleDbConnection GetConnection(string path)
        {
            // Data Source is a folder, so an unqualified table name such as DORPTS resolves to the
            // .DBF file of that name inside it.
            string connStr = string.Format("Provider=vfpoledb;Data Source={0};Collating Sequence=machine;", path);

            return new OleDbConnection(connStr);
        }

        //Saved into the database
        public void Save(bool switchOffPrinting, DateTime? dateImported, bool expiredScript, Drug drug)
        {
            //Open the drug file first
            OleDbConnection drugFileConn = GetConnection(FredDataPath);
            // The drug-file connection is opened here but is not used again; it is closed at the
            // end of this method.
            drugFileConn.Open();

            OleDbConnection repeatConn = GetConnection(DoRptsPath);
            repeatConn.Open();

            // Save sets the marker on every call, present when printing is off and absent
            // otherwise, so no earlier setting carries over.
            if (switchOffPrinting)
            {
                makeSureNORPTPRN_DATExists();
            }
            else
            {
                makeSureNORPTPRN_DATNotPresent();
            }

            // This runs before the INSERT so the table exists when it is written to, and it needs
            // repeatConn already open.
            makeSureDORPTSTableExists(repeatConn);

            ScriptManager man = new ScriptManager(FredDataPath);

            RepeatManager repeatMan = man.GetRrepeatsLeft(PatientNumber, DrugCode, dateImported, drug.GenericCode);
            man.Dispose();

            // The choice of repeat depends on the drug's MonthsToExpire. An invalid repeat is
            // handled the same way as an expired script.
            Repeat oldestRepeat = repeatMan.OldestRepeat(drug.MonthsToExpire);
            if (!oldestRepeat.IsValid)
            {
                expiredScript = true;
            }

            //HACK: Clear the repeat code here so fred package actually uses our HAND entered drug
            if (expiredScript)
            {
                oldestRepeat.RepeatCode = "";
            }

            string sql = "INSERT INTO DORPTS (DPATNO, DRPTNO) VALUES (?, ?)";
            OleDbCommand cmd = repeatConn.CreateCommand();
            cmd.CommandText = sql;
            // OleDb binds the ? placeholders by position, not by name, so these calls must stay in
            // the INSERT's column order. A null repeat code goes in as "", while the record below
            // keeps the raw value.
            cmd.Parameters.AddWithValue("DPATNO", PatientNumber);
            cmd.Parameters.AddWithValue("DRPTNO", oldestRepeat.RepeatCode ?? "");
            cmd.ExecuteNonQuery();
            cmd.Dispose();


            QuickDispense rec = new QuickDispense()
            {
                FredPatientID = PatientNumber,
                RepeatCode = oldestRepeat.RepeatCode,
                DrugCode = DrugCode,
                DrugName = DrugName,
            };

            // The new record has ID 0, so SmartSave inserts it and each Save adds one queue entry.
            rec.SmartSave();

            repeatConn.Close();
            drugFileConn.Close();
        }

        // Reset the dinispensing printing mechanism, that is erase flags and settings
        public void Reset()
        {
            OleDbConnection repeatConn = GetConnection(DoRptsPath);
            repeatConn.Open();

            // Only the DORPTS rows go. The table, the marker file and any QuickDispense rows stay.
            string sql = "DELETE FROM DORPTS ";
            OleDbCommand cmd = repeatConn.CreateCommand();
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
            cmd.Dispose();

            repeatConn.Close();
        }

        public void makeSureNORPTPRN_DATExists()
        {
            // The marker sits in a data folder beside DoRptsPath. For C:\P\rpts this gives
            // C:\P\rpts\..\data\norptprn.dat, which is C:\P\data\norptprn.dat. An existing file is
            // left as it is.
            string path = string.Format(@"{0}\..\data\{1}", DoRptsPath, NORPTPRN_DAT);

            if (File.Exists(path))
                return;

            File.WriteAllText(path, "");
        }

        public void makeSureNORPTPRN_DATNotPresent()
        {
            string path = string.Format(@"{0}\..\data\{1}", DoRptsPath, NORPTPRN_DAT);

            if (File.Exists(path))
                File.Delete(path);
        }

        public bool IsNORPTPRN_DATPresent()
        {
            string path = string.Format(@"{0}\..\data\{1}", DoRptsPath, NORPTPRN_DAT);

            return File.Exists(path);
        }

        void makeSureDORPTSTableExists(OleDbConnection conn)
        {
            string path = string.Format(@"{0}\{1}", DoRptsPath, DORPTS_DBF);

            if (File.Exists(path))
                return;

            // conn must be open on DoRptsPath so the created file is the one checked above. DPATNO
            // holds up to six digits and DRPTNO six characters.
            string sql = "CREATE TABLE DORPTS.DBF ( DPATNO N(6), DRPTNO C(6) )";
            OleDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
            cmd.Dispose();
        }
    }
}
