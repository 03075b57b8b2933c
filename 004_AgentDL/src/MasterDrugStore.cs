/*
 * Looks up a DRUG table row for a script by AUSTR or barcode; with no table of its own to build or
 * clear, CreateTable and TruncateTable just return a default response.
 */
using Agent.Models;
using Agent.Utility;
using System;
using System.Text;

namespace Agent.DL
{
    public class MasterDrugStore : ObjectStore
    {
        public MasterDrugStore(string connectionString) : base(connectionString)
        {

        }

        public override DLResponse CreateTable()
        {
            return new DLResponse();
        }

        public override DLResponse TruncateTable()
        {
            return new DLResponse();
        }

        /// <summary>
        /// Returns the first matching row, or null when no row matches; if the trimmed AUSTR is
        /// empty and the trimmed barcode is "123", only rows whose APNCODE is "123" can match.
        /// </summary>
        public MasterDrug FindDrug(Script script)
        {
            MasterDrug output = null;
            string sql = "SELECT DRUGID, CODE, DNAME, STRENGTH, AUSTR, APNCODE FROM DRUG WHERE AUSTR = ? OR APNCODE = ?";
            cmd.CommandText = sql;
            cmd.Parameters.Clear();
            // A null or empty trimmed value is sent as DBNull so it matches no row.
            var austr = Toolkit.Trim(script.AUSTR);
            var barcode = Toolkit.Trim(script.Barcode);
            cmd.Parameters.AddWithValue("AUSTR", string.IsNullOrEmpty(austr) ? (object)DBNull.Value : austr);
            cmd.Parameters.AddWithValue("APNCODE", string.IsNullOrEmpty(barcode) ? (object)DBNull.Value : barcode);
            var reader = cmd.ExecuteReader();
            // The break keeps only the first row; if several rows match, which one is returned
            // depends on the order in which the database returns them.
            while (reader.Read())
            {
                output = new MasterDrug();
                output.ID = reader.GetInt32(0);
                output.DrugCode = reader.GetString(1);
                output.DrugName = reader.GetString(2);
                output.Strength = reader.GetString(3);
                output.AUSTR = reader.GetString(4);
                output.Barcode = reader.GetString(5);
                break;
            }
            reader.Close();
            reader.Dispose();
            return output;
        }
    }
}
