/*
 * Fills the NURSING table with facility codes and names. CreateTable either empties the table,
 * when NURSING.DBF is found in the current directory, or creates it with fifteen columns. Save
 * then inserts one row per facility, supplying only NCODE and NNAME.
 */
using Agent.Models;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Linq;

namespace Agent.DL
{
    public class FacilityStore : ObjectStore
    {
        public FacilityStore(string connectionString) : base(connectionString)
        {

        }

        /// <summary>
        /// Unlike the doctor and patient saves, this method does not clear the table, so new rows
        /// are added to whatever CreateTable left.
        /// </summary>
        public DLResponse Save(List<Facility> facilities)
        {
            string sql = "INSERT INTO NURSING (NCODE, NNAME) VALUES (?, ?)";
            cmd.CommandText = sql;
            // The parameters are bound to the two ? markers by order of addition, so p1 feeds
            // NCODE and p2 feeds NNAME.
            cmd.Parameters.Add(new OleDbParameter("p1", OleDbType.VarChar));
            cmd.Parameters.Add(new OleDbParameter("p2", OleDbType.VarChar));
           
            foreach (var facility in facilities)
            {
                cmd.Parameters["p1"].Value = facility.Code;
                cmd.Parameters["p2"].Value = facility.Name;
                cmd.ExecuteNonQuery();
            }
            return new DLResponse();
        }

        public override DLResponse TruncateTable()
        {
            string sql = "delete from NURSING";
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
            return new DLResponse();
        }

        public override DLResponse CreateTable()
        {
            var filename = "NURSING.DBF";
            if (System.IO.File.Exists(filename))
            {
                TruncateTable(); 
            }
            else
            {
                string sql = @"CREATE TABLE NURSING (NCODE C(4), NNAME C(40), NADDRESS C(40), 
NSUBURB C(24), NPCODE C(4), NPHONE C(12), NFAX C(12), 
NTIMESLOT1 C(6), NTIMESLOT2 C(6), NTIMESLOT3 C(6), NTIMESLOT4 C(6),
NTIMESLOT5 C(6), NTIMESLOT6 C(6), NTIMESLOT7 C(6), NTIMESLOT8 C(6))";
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
            return new DLResponse();
        }
    }
}
