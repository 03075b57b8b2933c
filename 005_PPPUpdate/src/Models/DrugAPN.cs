/*
 * Keeps the drugapn table, which pairs a drug code and its drug id with APN values, in step with
 * imported rows through a caller-supplied connection. IsNewDrugAPN finds a code/APN pair and fills
 * ID and DrugID on a hit. AddDrugAPN inserts only for codes already in the drug table, and
 * UpdateDrugAPN writes back using the ID and DrugID the lookup left. Errors are logged and
 * reported through the bool result.
 */
using System;
using System.Data;
using Common;
using NorviDor;

namespace PPPUpdate.Models
{
    public class DrugAPN
    {
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        private IDbConnection conn;
        public int ID { get; set; }
        public int DrugID { get; set; }
        public string Code { get; set; }
        public string APN { get; set; }

        public DrugAPN(IDbConnection _conn)
        {
            this.conn = _conn;
        }
        /// <summary>
        /// Matches on both code and APN, so one code may own many rows. Returns false on a hit; a
        /// miss or any exception returns true.
        /// </summary>
        public bool IsNewDrugAPN(string drugcode, string apn)
        {
            bool result = true;
            try
            {
                string sql = "select drugcode, drugapn, drug_id, id from drugapn where drugcode = @code and drugapn = @apn";
                IDbCommand cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                cmd.AddParameter("@code", drugcode);
                cmd.AddParameter("@apn", apn);
                IDataReader rs = cmd.ExecuteReader();
                try {
                if (rs.Read()) {
                    this.Code = rs.GetString(0);
                    this.APN = rs.GetString(1);
                    this.DrugID = rs.GetInt32(2);
                    this.ID = rs.GetInt32(3);
                    result = false;
                }
                } finally {
                    rs.Close();
                    rs.Dispose();
                }
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Sets only Code and APN, so ID and DrugID keep whatever the lookup stored.
        /// </summary>
        private void popData(DataRow row) {
            Code = Utils.ToZ(row, "DRUGCODE");
            APN = Utils.ToZ(row, "DRUGAPN");
        }

        /// <summary>
        /// Removes every row of drugapn with no filter; true means the delete ran, not that any
        /// rows existed.
        /// </summary>
        static public bool DeleteRecordsInDrugAPNTable(IDbConnection conn)
        {
            bool result = false;
            try
            {
                IDbCommand cmd = conn.CreateCommand();
                cmd.CommandText = "delete from drugapn";
                cmd.ExecuteNonQuery();
                cmd.Dispose();
                result = true;
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
            return result;
        }
        public bool AddDrugAPN(DataRow row)
        {
            bool result = false;
            try
            {
                popData(row);
                Drug drug = new Drug(conn);
                // A code unknown to the drug table, or a lookup that threw, returns false and
                // inserts nothing; on a hit, drug.Id supplies drug_id.
                if (drug.IsNewDrug(Code))
                {
                    return result;
                }
                NextID nextId = new NextID(conn, Consts.KEY_DRUGAPN);
                // A fresh id comes from NextID for every insert, replacing any ID left by an
                // earlier lookup.
                ID = nextId.GetDrugAPNIDSafe(100);
                string sql = @"insert into drugapn (id, drug_id, drugcode, drugapn)
values (@id, @drug_id, @drugcode, @drugapn)";
                IDbCommand cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                cmd.AddParameter("@id", ID);
                cmd.AddParameter("@drug_id", drug.Id);
                cmd.AddParameter("@drugcode", Code);
                cmd.AddParameter("@drugapn", APN);
                cmd.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
            return result;
        }
        /// <summary>
        /// Writes drug_id from the DrugID stored by IsNewDrugAPN rather than looking it up again in
        /// the drug table, and targets the row by ID; without a prior hit both are 0.
        /// </summary>
        public bool UpdateDrugAPN(DataRow row)
        {
            bool result = false;
            try
            {
                popData(row);
                string sql = @"update drugapn set drug_id = @drug_id, 
drugcode = @drugcode, drugapn = @drugapn where id = @id";
                IDbCommand cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                cmd.AddParameter("@drug_id", DrugID);
                cmd.AddParameter("@drugcode", Code);
                cmd.AddParameter("@drugapn", APN);
                cmd.AddParameter("@id", ID);
                cmd.ExecuteNonQuery();
                result = true;
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
            return result;
        }
    }
}
