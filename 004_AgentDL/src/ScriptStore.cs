/*
 * Writes dispensed scripts into the SCRIPT table, filling in each script's drug code from a master
 * drug list on a second connection. CreateTable builds the 17-column table and TruncateTable
 * deletes its rows. Save clears old rows when SCRIPT.DBF is found in the current directory. Then,
 * for each script, it asks MasterDrugStore.FindDrug for a match on AUSTR or barcode before
 * inserting one row with a single reused set of parameters.
 */
using Agent.Models;
using System;
using System.Collections.Generic;
using System.Data.OleDb;

namespace Agent.DL
{
    public class ScriptStore : ObjectStore
    {
        public ScriptStore(string connectionString) : base(connectionString)
        {

        }

        public override DLResponse CreateTable()
        {
            // SDISPDATE is a date-only column, SQTY holds up to two decimal places, and SRXNO,
            // SPATNO and SRPTRXNO are whole ten-digit numbers.
            string sql = @"CREATE TABLE SCRIPT (
SRXNO N(10,0), SPATNO N(10,0), SDISPDATE D, SDRUGCODE C(12), SDRUGDESC C(42), 
SALTDESC C(42), SSIGS C(100), SSTATUS C(1), SQTY N(10,2), SRPTNO C(6),
SRPTRXNO N(10,0), SMAXDISP N(4,0), SDISPNO N(4,0), STYPE C(4), SORIGRXNO C(10),
AUSTR C(20), BARCODE C(50)
)";
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
            return new DLResponse();
        }

        public override DLResponse TruncateTable()
        {
            string sql = "DELETE FROM SCRIPT";
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
            return new DLResponse();
        }

        public DLResponse Save(List<Script> scripts, string SQLConnectionString)
        {
            var filename = "SCRIPT.DBF";
            // When SCRIPT.DBF exists, the table is emptied before the scripts are inserted.
            if (System.IO.File.Exists(filename))
            {
                TruncateTable();
            }
            {
                // The master drug lookup uses its own connection, opened from SQLConnectionString
                // and separate from this store's connection, so FindDrug's parameter changes do
                // not touch the insert command.
                MasterDrugStore drugStore = new MasterDrugStore(SQLConnectionString);

                string sql = @"INSERT INTO SCRIPT (
SRXNO, SPATNO, SDISPDATE, SDRUGCODE, SDRUGDESC, 
SALTDESC, SSIGS, SSTATUS, SQTY, SRPTNO,
SRPTRXNO, SMAXDISP, SDISPNO, STYPE, SORIGRXNO,
AUSTR, BARCODE
) VALUES (
?, ?, ?, ?, ?,
?, ?, ?, ?, ?,
?, ?, ?, ?, ?,
?, ?
)";
                cmd.CommandText = sql;
                // The 17 parameters are bound to the ? markers by position, so their order must
                // match the INSERT column list, even though the loop below sets their values by
                // name in a different order.
                cmd.Parameters.Add(new OleDbParameter("SRXNO", OleDbType.Decimal));
                cmd.Parameters.Add(new OleDbParameter("SPATNO", OleDbType.Decimal));
                cmd.Parameters.Add(new OleDbParameter("SDISPDATE", OleDbType.Date));
                cmd.Parameters.Add(new OleDbParameter("SDRUGCODE", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("SDRUGDESC", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("SALTDESC", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("SSIGS", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("SSTATUS", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("SQTY", OleDbType.Decimal));
                cmd.Parameters.Add(new OleDbParameter("SRPTNO", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("SRPTRXNO", OleDbType.Decimal));
                cmd.Parameters.Add(new OleDbParameter("SMAXDISP", OleDbType.Decimal));
                cmd.Parameters.Add(new OleDbParameter("SDISPNO", OleDbType.Decimal));
                cmd.Parameters.Add(new OleDbParameter("STYPE", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("SORIGRXNO", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("AUSTR", OleDbType.VarChar));
                cmd.Parameters.Add(new OleDbParameter("BARCODE", OleDbType.VarChar));

                foreach (var script in scripts)
                {
                    var drug = drugStore.FindDrug(script);
                    // A match overwrites DrugCode on the caller's Script object itself, so the
                    // change is still visible after Save returns; with no match, the script's own
                    // code is kept.
                    if (drug != null)
                    {
                        script.DrugCode = drug.DrugCode;
                    }
                    cmd.Parameters["SRXNO"].Value = script.ScriptNumber;
                    cmd.Parameters["SPATNO"].Value = script.PatientId;
                    // DateDispensed must have a value, because .Value throws otherwise, and .Date
                    // drops the time of day to suit the date-only column.
                    cmd.Parameters["SDISPDATE"].Value = script.DateDispensed.Value.Date;
                    cmd.Parameters["SDRUGCODE"].Value = script.DrugCode;
                    cmd.Parameters["SDRUGDESC"].Value = script.DrugName;
                    // SALTDESC reads AltName through script.Drug, so each script needs a non-null
                    // Drug.
                    cmd.Parameters["SALTDESC"].Value = script.Drug.AltName; 
                    cmd.Parameters["SSIGS"].Value = script.Direction1; 
                    cmd.Parameters["SSTATUS"].Value = script.Status; 
                    cmd.Parameters["SQTY"].Value = script.Qty; 
                    // Repeat count goes into SMAXDISP; SRPTNO, SRPTRXNO and SDISPNO are written
                    // blank in this loop.
                    cmd.Parameters["SRPTNO"].Value = "";
                    cmd.Parameters["SRPTRXNO"].Value = 0;
                    cmd.Parameters["SDISPNO"].Value = 0;
                    cmd.Parameters["SMAXDISP"].Value = script.NumOfRepeats;
                    cmd.Parameters["STYPE"].Value = script.Type;
                    cmd.Parameters["SORIGRXNO"].Value = script.PreviousScriptNumber;
                    cmd.Parameters["AUSTR"].Value = script.AUSTR;
                    cmd.Parameters["BARCODE"].Value = script.Barcode;

                    cmd.ExecuteNonQuery();
                }
            }
            return new DLResponse();
        }

    }
}
