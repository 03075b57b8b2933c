/*
 * Hands out sequential integer IDs per key code from the keykeeper table, over a connection the
 * caller supplies. Reading ID fetches the row for keyCode, adds one, writes that number back and
 * returns it, so every read advances the counter. The two Safe methods keep reading ID until the
 * value is absent from drug or from drugapn. Every public member catches and logs database errors,
 * so callers get false, -1 or a stale counter rather than an exception. Nothing here opens or
 * closes the connection.
 */
using NLog;
using System;
using System.Data;
using Common;
namespace PPPUpdate.Models
{
    public class NextID
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Every query runs on this connection as it is given. If it is closed, each call's error
        /// is logged and that method's default result is returned.
        /// </summary>
        private IDbConnection conn;
        private string keyCode;

        public NextID(IDbConnection _conn, String _keyCode)
        {
            conn = _conn;
            keyCode = _keyCode;
        }

        /// <summary>
        /// True only when a drug row with this drugid exists. A query error also yields false,
        /// which GetDrugIDSafe then treats as the ID being free.
        /// </summary>
        public bool IsExistingDrugID(int id)
        {
            bool result = false;

            try
            {
                var cmd = conn.CreateCommand();
                cmd.CommandText = "select drugid from drug where drugid = @id ";
                cmd.AddParameter("@id", id);

                var reader = cmd.ExecuteReader();
                if(reader.Read())
                    result = true;

                reader.Dispose();
                cmd.Dispose();

            }
            catch(Exception ex)
            {
                logger.Error(ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Same test against the id column of drugapn, with the same false-on-error result.
        /// </summary>
        public bool IsExistingDrugAPNID(int id)
        {
            bool result = false;

            try
            {
                var cmd = conn.CreateCommand();
                cmd.CommandText = "select id from drugapn where id = @id ";
                cmd.AddParameter("@id", id);

                var reader = cmd.ExecuteReader();
                if(reader.Read())
                    result = true;

                reader.Dispose();
                cmd.Dispose();

            }
            catch(Exception ex)
            {
                logger.Error(ex.Message);
            }

            return result;
        }
        
        /// <summary>
        /// Each read uses up one ID. For example, with next_id 41 stored, result is 42 and the row
        /// is set to 42, so the next read returns 43; the stored value is therefore the last ID
        /// handed out. With no row for keyCode, -1 is returned and a row with next_id 1 is created,
        /// so the following read returns 2.
        /// </summary>
        public int ID
        {
            get 
            {
                int result = -1;

                try
                {
                    string sql = "select next_id from keykeeper where key_code = @kcode";
                    var cmd = conn.CreateCommand();
                    cmd.CommandText = sql;
                    cmd.AddParameter("@kcode", keyCode);

                    var reader = cmd.ExecuteReader();
                    if(reader.Read())
                    {
                        int id = reader.GetInt32(0);
                        result = id + 1;
                    }

                    reader.Close();
                    reader.Dispose();
                    cmd.Dispose();

                    // Still -1 here only when no row was found, since an exception in the read
                    // jumps straight to the catch.
                    if(result == -1)
                        addID(1);
                    else
                        updateID(result); //update existing key

                }
                catch(Exception ex)
                {
                    logger.Error(ex.Message);
                }

                return result;
            }
        }


        /// <summary>
        /// Draws IDs until one is not a drugid in drug, trying at most max+1 values. If all of them
        /// are taken, the last one drawn is returned anyway, and with max 0 the first ID comes back
        /// unchecked. Every rejected ID is still used up from the counter.
        /// </summary>
        public int GetDrugIDSafe(int max)
        {
            int id = ID;
            for(int i=0; i<max; i++)
            {
                if(!IsExistingDrugID(id))
                    break;

                id = ID;
            }

            return id;
        }

        /// <summary>
        /// Same loop as GetDrugIDSafe, checked against drugapn instead. Both draw from this
        /// instance's single keyCode counter.
        /// </summary>
        public int GetDrugAPNIDSafe(int max)
        {
            int id = ID;
            for(int i=0; i<max; i++)
            {
                if(!IsExistingDrugAPNID(id))
                    break;

                id = ID;
            }

            return id;
        }


        /// <summary>
        /// Removes any row for keyCode before inserting, so the key ends with exactly one row
        /// holding id. The insert is skipped if the delete threw.
        /// </summary>
        private void addID(int id)
        {
            try
            {
                if(deleteKey())
                {
                    string sql = "insert into keykeeper (key_code, next_id) values (@kcode, @id)";
                    var cmd = conn.CreateCommand();
                    cmd.CommandText  = sql;
                    cmd.AddParameter("@kcode", keyCode);
                    cmd.AddParameter("@id", id);
                    cmd.ExecuteNonQuery();
                }
            }
            catch(Exception ex)
            {
                logger.Error(ex.Message);
            }
        }


        /// <summary>
        /// True whenever the delete ran without an exception, including when no row matched.
        /// </summary>
        private bool deleteKey()
        {
            bool result = false;

            try
            {
                string sql = "delete from keykeeper  where key_code = @kcode";
                var cmd = conn.CreateCommand();
                cmd.CommandText  = sql;
                cmd.AddParameter("@kcode", keyCode);
                cmd.ExecuteNonQuery();
                result = true;
            }
            catch(Exception ex)
            {
                logger.Error(ex.Message);
            }

            return result;
        }


        /// <summary>
        /// Only reached when the row was just read, so the update normally hits exactly one row. A
        /// failure is logged while the caller still returns the incremented number.
        /// </summary>
        private void updateID(int id)
        {
            try
            {
                string sql = "update keykeeper set  next_id = @id where key_code = @kcode";
                var cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                cmd.AddParameter("@id", id);
                cmd.AddParameter("@kcode", keyCode);
                cmd.ExecuteNonQuery();
            }
            catch(Exception ex)
            {
                logger.Error(ex.Message);
            }

        }


    }
}
