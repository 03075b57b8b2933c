/*
 * Reads and writes drug groups kept in two tables: drug_group holds one header row per group id
 * with a name and a data version, and drug_group_code lists the drug codes in each group. An
 * instance is built from a connection and an id and keeps the name and code list in memory, so
 * HasDrugCode runs without touching the database. The static members maintain the tables, and
 * UpdateDrugGroupHeader replaces a header only when the incoming version is newer. A group's code
 * list is rebuilt by deleting its codes and inserting them one by one, and failures in these
 * writers are logged, not thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Common;
using NLog;

namespace NorviDor.Models
{
    public class DrugGroup
    {
        private List<string> codes;
        private string groupName;
        private int groupId;
        private int usage;
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public int Usage
        {
            get { return this.usage; }
            set { this.usage = value; }
        }

        public int GroupId
        {
            get { return this.groupId; }
            set { this.groupId = value; }
        }
        
        /// <summary>
        /// Runs two queries on the caller's open connection, codes first and then the name. Each
        /// reader is closed before the next command runs, which matters on providers that allow
        /// only one open reader per connection.
        /// </summary>
        public DrugGroup(IDbConnection conn, int _groupId)
        {
            this.groupId = _groupId;
            this.codes = loadDrugCode(conn, this.groupId);
            this.groupName = this.getGroupName(conn, this.groupId);
        }

        /// <summary>
        /// Returns an empty string when no drug_group row has this id, so a group with codes but no
        /// header still constructs, with a blank name.
        /// </summary>
        private string getGroupName(IDbConnection conn, int groupId)
        {
            string str = "";
            string commandText = "select group_name from drug_group where group_id = @id";
            IDbCommand command = conn.CreateCommand();
            command.CommandText = commandText;
            command.Parameters.Add(IDbUtils.CreateParameter(command, "@id", groupId));
            IDataReader reader = command.ExecuteReader();
            if (reader.Read())
            {
                str = reader.GetString(0);
            }
            reader.Close();
            reader.Dispose();
            command.Dispose();
            return str;
        }

        public string GroupName
        {
            get { return this.groupName; }
            set { this.groupName = value; }
        }

        /// <summary>
        /// Searches the cached list one item at a time using ordinal string equality, so "abc" does
        /// not match "ABC". Codes added to the database after construction are not seen.
        /// </summary>
        public bool HasDrugCode(string code)
        {
            return this.codes.Contains(code);
        }

        /// <summary>
        /// Collects every drug_group_code row for the group in the order the database returns them.
        /// An id with no rows gives an empty list, not null.
        /// </summary>
        private List<string> loadDrugCode(IDbConnection conn, int groupId)
        {
            List<string> list = new List<string>();
            string commandText = "select drug_code from drug_group_code where group_id = @id";
            IDbCommand command = conn.CreateCommand();
            command.CommandText = commandText;
            command.Parameters.Add(IDbUtils.CreateParameter(command, "@id", groupId));
            IDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                list.Add(reader.GetString(0));
            }
            reader.Close();
            reader.Dispose();
            command.Dispose();
            return list;
        }

        /// <summary>
        /// Lists all group ids in ascending order, or an empty list when the table has no rows.
        /// </summary>
        internal static List<int> GetGroupIds(IDbConnection conn)
        {
            List<int> list = new List<int>();
            string commandText = "select group_id from drug_group order by group_id";
            IDbCommand command = conn.CreateCommand();
            command.CommandText = commandText;
            IDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                list.Add(reader.GetInt32(0));
            }
            reader.Close();
            reader.Dispose();
            command.Dispose();
            return list;
        }

        internal static List<int> GetGroupIds(IDbConnection conn, int firstId, int lastId)
        {
            List<int> list = new List<int>();
            // SQL between is inclusive at both ends, so firstId 10 and lastId 20 returns 10 and 20
            // as well as every id between them. If firstId is greater than lastId, no rows match.
            string commandText = string.Format("select group_id from drug_group where group_id between {0} and {1} order by group_id", firstId, lastId);
            IDbCommand command = conn.CreateCommand();
            command.CommandText = commandText;
            IDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                list.Add(reader.GetInt32(0));
            }
            reader.Close();
            reader.Dispose();
            command.Dispose();
            return list;
        }

        /// <summary>
        /// Returns true only when the header was replaced. If isNewVersion finds the stored row as
        /// new or newer, nothing is written and false comes back. Any exception is logged with the
        /// arguments and also yields false.
        /// </summary>
        internal static bool UpdateDrugGroupHeader(IDbConnection conn, int groupId, string groupName, int dversion)
        {
            bool flag = false;
            try
            {
                if (!isNewVersion(conn, groupId, groupName, dversion))
                {
                    return flag;
                }
                // Replaces the header with a delete followed by an insert, so the same path serves
                // ids that have no row yet.
                string commandText = "delete from drug_group where group_id = @group_id";
                IDbCommand command = conn.CreateCommand();
                command.CommandText = commandText;
                command.Parameters.Add(IDbUtils.CreateParameter(command, "@group_id", groupId));
                command.ExecuteNonQuery();
                // Clears the parameters so the insert reuses the command without the delete's
                // @group_id still attached.
                command.Parameters.Clear();
                commandText = "insert into drug_group (group_id, group_name, data_version) values (@group_id, @group_name, @data_version)";
                command.CommandText = commandText;
                command.Parameters.Add(IDbUtils.CreateParameter(command, "@group_id", groupId));
                command.Parameters.Add(IDbUtils.CreateParameter(command, "@group_name", groupName));
                command.Parameters.Add(IDbUtils.CreateParameter(command, "@data_version", dversion));
                command.ExecuteNonQuery();
                command.Dispose();
                flag = true;
            }
            catch (Exception exception1)
            {
                logger.Error("{0}, id={1}, name={2}, ver={3}", new object[] { exception1.Message, groupId, groupName, dversion });
            }
            return flag;
        }

        /// <summary>
        /// Returns true when no header row exists or dversion is strictly greater than the stored
        /// version. For example, stored 3 with dversion 4 gives true, while dversion 3 or 2 gives
        /// false. A query failure is logged and returns false, which blocks the header update.
        /// </summary>
        private static bool isNewVersion(IDbConnection conn, int groupId, string groupName, int dversion)
        {
            bool flag = false;
            try
            {
                string commandText = "select data_version from drug_group where group_id = @groupId";
                IDbCommand command = conn.CreateCommand();
                command.CommandText = commandText;
                command.Parameters.Add(IDbUtils.CreateParameter(command, "@groupId", groupId));
                IDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    flag = dversion > reader.GetInt32(0);
                }
                else
                {
                    flag = true;
                }
                reader.Close();
                reader.Dispose();
                command.Dispose();
            }
            catch (Exception exception1)
            {
                logger.Error("{0}, name={1}, ver={2}", exception1.Message, groupName, dversion);
            }
            return flag;
        }

        /// <summary>
        /// Inserts a single code row and leaves existing ones in place, so replacing a group's list
        /// needs DeleteDrugGroupCodes first. A failing insert is only logged, so the caller can go
        /// on adding the remaining codes.
        /// </summary>
        internal static void UpdateDrugGroupCode(IDbConnection conn, int groupId, string code)
        {
            try
            {
                string commandText = "insert into drug_group_code (group_id, drug_code) values (@group_id, @drug_code)";
                IDbCommand command = conn.CreateCommand();
                command.CommandText = commandText;
                command.Parameters.Add(IDbUtils.CreateParameter(command, "@group_id", groupId));
                command.Parameters.Add(IDbUtils.CreateParameter(command, "@drug_code", code));
                command.ExecuteNonQuery();
                command.Dispose();
            }
            catch (Exception exception1)
            {
                logger.Error("{0}, id={1}, code={2}", new object[] { exception1.Message, groupId, code });
            }
        }

        /// <summary>
        /// Removes every code row for the group; a group with none is not an error.
        /// </summary>
        internal static void DeleteDrugGroupCodes(IDbConnection conn, int groupId)
        {
            try
            {
                string commandText = "delete from drug_group_code where group_id = @groupId";
                IDbCommand command = conn.CreateCommand();
                command.CommandText = commandText;
                command.Parameters.Add(IDbUtils.CreateParameter(command, "@groupId", groupId));
                command.ExecuteNonQuery();
                command.Dispose();
            }
            catch (Exception exception1)
            {
                logger.Error("{0}, id={1}", exception1.Message, groupId);
            }
        }
    }
}
