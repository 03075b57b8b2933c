/*
 * Static helpers that run SQL on a connection passed in as IDbConnection. Each method casts the
 * connection to Firebird types inside its try block, so a connection from another provider is
 * handled like any other error. Several methods maintain db_update_log, a table of file names with
 * their applied or failed timestamps. Applied reads the table, AddApplied replaces a file's row,
 * AddFailed and UpdateFailed record failures, and ResetUpdateLog empties it. Errors are logged
 * through NLog and not rethrown. Callers see them only as a default result (false, an empty table
 * or null) or as the message that ExecuteStatement returns.
 */
namespace Common
{
    using FirebirdSql.Data.FirebirdClient;
    using NLog;
    using System;
    using System.Data;
    using System.Data.Common;

    public class FB_DBUtils
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();

        public static void AddApplied(string fname, IDbConnection conn)
        {
            // Deleting and then inserting leaves exactly one row for the file after a successful
            // run. This also clears any earlier failure time or error message for it.
            string cmdText = "delete from db_update_log where filename =  @p1";
            string str2 = "insert into db_update_log (filename, tsApplied) values (@p1, @p2)";
            try
            {
                FbCommand command = (FbCommand) conn.CreateCommand();
                command.CommandText = cmdText;
                command.Parameters.Add("@p1", fname);
                command.ExecuteNonQuery();
                command.Dispose();
                FbCommand command2 = (FbCommand) conn.CreateCommand();
                command2.CommandText = str2;
                command2.Parameters.Add("@p1", fname);
                // The timestamp is sent as a local-time string in yyyy-MM-dd HH:mm:ss form, not as
                // a DateTime, so Firebird performs the conversion.
                command2.Parameters.Add("@p2", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                command2.ExecuteNonQuery();
                command2.Dispose();
            }
            catch (Exception exception)
            {
                logger.Error(exception.Message);
            }
        }

        public static void AddFailed(string fname, string errorMessage, IDbConnection conn)
        {
            // Inserts a new row without removing older ones, so repeated failures can add several
            // rows for one file. If the insert throws, UpdateFailed stamps the existing rows
            // instead.
            string cmdText = "insert into db_update_log (filename, tsFailed) values (@p1, @p2)";
            try
            {
                FbCommand command = (FbCommand) conn.CreateCommand();
                command.CommandText = cmdText;
                command.Parameters.Add("@p1", fname);
                command.Parameters.Add("@p2", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                command.ExecuteNonQuery();
                command.Dispose();
            }
            catch (Exception exception)
            {
                UpdateFailed(fname, errorMessage, conn);
                logger.Error(exception.Message);
            }
        }

        public static bool Applied(string fname, IDbConnection conn)
        {
            bool flag = false;
            // Counts the file's rows that have an applied timestamp, so a row that only records a
            // failure does not count. Any error leaves the result false.
            string str = "select count(*) from db_update_log where filename = @p1 and (tsApplied is not null)";
            try
            {
                FbCommand command = (FbCommand) conn.CreateCommand();
                command.CommandText = str;
                command.Parameters.Add("@p1", fname);
                FbDataReader reader = command.ExecuteReader();
                if (reader.Read())
                {
                    flag = reader.GetInt32(0) > 0;
                }
                reader.Close();
                reader.Dispose();
                command.Dispose();
            }
            catch (Exception exception)
            {
                logger.Error(exception.Message);
            }
            return flag;
        }

        /// <summary>
        /// Returns an empty string on success and the exception message on failure. Callers check
        /// for an empty string rather than catching exceptions.
        /// </summary>
        public static string ExecuteStatement(string sqlstmt, IDbConnection conn)
        {
            string message = "";
            try
            {
                FbCommand command = (FbCommand) conn.CreateCommand();
                command.CommandText = sqlstmt;
                command.ExecuteNonQuery();
                command.Dispose();
            }
            catch (Exception exception)
            {
                message = exception.Message;
                logger.Error(exception.Message);
            }
            return message;
        }

        public static DataTable GetData(string sqlstmt, IDbConnection conn)
        {
            DataTable dataTable = new DataTable();
            try
            {
                // On failure the table comes back empty and without columns, so Rows.Count alone
                // cannot tell an error apart from a query that returned no rows.
                new FbDataAdapter(sqlstmt, (FbConnection) conn).Fill(dataTable);
            }
            catch (Exception exception)
            {
                logger.Error(exception.Message);
            }
            return dataTable;
        }

        public static DataTable GetTableStructure(string tableName, IDbConnection conn)
        {
            DataTable dataTable = new DataTable();
            try
            {
                // Reads the Firebird system tables, giving one row per column of the table,
                // ordered by column position. Each row carries the column's type name, length,
                // null flag, default, computed source, collation, subtype and precision. RDB$TYPES
                // holds codes for many system fields, so the RDB$FIELD_TYPE filter makes each
                // column match exactly one type name. tableName must match the stored name, which
                // is upper case for unquoted identifiers.
                string selectCommandText = "SELECT   \r\n                                    RF.RDB$FIELD_NAME AS FieldName, \r\n                                    T.RDB$TYPE_NAME AS DataType, \r\n                                    F.RDB$FIELD_LENGTH AS FieldLength, \r\n                                    RF.RDB$NULL_FLAG AS AllowNulls, \r\n                                    RF.RDB$DEFAULT_SOURCE AS Defaultvalue, \r\n                                    CS.RDB$DEFAULT_COLLATE_NAME AS CharacterSet, \r\n                                    F.RDB$COMPUTED_SOURCE AS ComputedSource, \r\n                                    F.RDB$FIELD_SUB_TYPE AS SubType, \r\n                                    F.RDB$FIELD_PRECISION AS FieldPrecision \r\n                                FROM RDB$RELATION_FIELDS RF \r\n                                LEFT JOIN RDB$FIELDS F ON (F.RDB$FIELD_NAME = RF.RDB$FIELD_SOURCE) \r\n                                LEFT JOIN RDB$TYPES T ON (T.RDB$TYPE = F.RDB$FIELD_TYPE) \r\n                                LEFT JOIN RDB$CHARACTER_SETS CS ON (CS.RDB$CHARACTER_SET_ID = F.RDB$CHARACTER_SET_ID) \r\n                                WHERE RF.RDB$RELATION_NAME = @p1 \r\n                                    AND T.RDB$FIELD_NAME = 'RDB$FIELD_TYPE' \r\n                                ORDER BY RF.RDB$FIELD_POSITION;";
                FbDataAdapter adapter = new FbDataAdapter { SelectCommand = new FbCommand(selectCommandText, (FbConnection) conn) };
                adapter.SelectCommand.Parameters.Add("@p1", tableName);
                adapter.Fill(dataTable);
            }
            catch (Exception exception)
            {
                logger.Error(exception.Message);
            }
            return dataTable;
        }

        public static string[] GetPrimaryKeys(string tableName, IDbConnection conn)
        {
            string str = string.Empty;
            try
            {
                // Joins each primary-key constraint to its index and index segments, which yields
                // one row per key column. A composite key therefore returns several rows.
                string cmdText = "SELECT RC.RDB$CONSTRAINT_NAME AS CONSTRAINT_NAME,\r\n                                I.RDB$RELATION_NAME AS TABLE_NAME,\r\n                                S.RDB$FIELD_NAME AS COLUMN_NAME\r\n                            FROM RDB$RELATION_CONSTRAINTS RC\r\n                                LEFT JOIN RDB$INDICES I ON (I.RDB$INDEX_NAME = RC.RDB$INDEX_NAME)\r\n                                LEFT JOIN RDB$INDEX_SEGMENTS S ON (S.RDB$INDEX_NAME = I.RDB$INDEX_NAME)\r\n                            WHERE (RC.RDB$CONSTRAINT_TYPE = 'PRIMARY KEY') \r\n                            AND (I.RDB$RELATION_NAME = @p1)";
                FbCommand command = (FbCommand) conn.CreateCommand();
                command.CommandText = cmdText;
                command.Parameters.Add("@p1", tableName);
                FbDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // Builds a comma-separated list such as "ID,CODE," and then drops the final
                    // comma. Names in the system tables are blank-padded, so they are trimmed.
                    str = str + reader["COLUMN_NAME"].ToString().ToUpper().Trim() + ",";
                }
                if (str.Length > 0)
                {
                    str = str.Substring(0, str.Length - 1);
                }
                reader.Close();
            }
            catch (Exception exception)
            {
                logger.Error(exception.Message);
            }
            // A table with no primary key, or any error, returns null rather than an empty array.
            // Otherwise the list is split back into column names.
            return ((str.Length <= 0) ? null : str.Split(new char[] { ',' }));
        }

        /// <summary>
        /// Deletes every row of db_update_log, so Applied then returns false for every file. The
        /// method returns true only when the delete ran without error.
        /// </summary>
        public static bool ResetUpdateLog(IDbConnection conn)
        {
            bool flag = false;
            string cmdText = "delete from db_update_log ";
            try
            {
                FbCommand command = (FbCommand) conn.CreateCommand();
                command.CommandText = cmdText;
                command.ExecuteNonQuery();
                command.Dispose();
                flag = true;
            }
            catch (Exception exception)
            {
                logger.Error(exception.Message);
            }
            return flag;
        }

        /// <summary>
        /// Sets the failure time and message on every row for the file name, including a row
        /// written by AddApplied. A file with no row is left unchanged.
        /// </summary>
        public static void UpdateFailed(string fname, string errorMessage, IDbConnection conn)
        {
            string cmdText = "update db_update_log set tsFailed= @p2, errorMessage = @p3 where filename=@p1";
            try
            {
                FbCommand command = (FbCommand) conn.CreateCommand();
                command.CommandText = cmdText;
                command.Parameters.Add("@p1", fname);
                command.Parameters.Add("@p2", DateTime.Now.ToString("yyyy-MM-dd  HH:mm:ss"));
                command.Parameters.Add("@p3", errorMessage);
                command.ExecuteNonQuery();
                command.Dispose();
            }
            catch (Exception exception)
            {
                logger.Error(exception.Message);
            }
        }
    }
}
