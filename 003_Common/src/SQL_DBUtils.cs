/*
 * Runs SQL Server statements through a caller-supplied IDbConnection that is cast to SqlConnection
 * or SqlCommand, and keeps a db_update_log table of file names marked applied or failed. Applied,
 * AddApplied, AddFailed, UpdateFailed and ResetUpdateLog all act on that table, and AddFailed
 * falls back to UpdateFailed when its insert throws. GenCreateTableQuery turns Firebird column
 * metadata into a SQL Server CREATE TABLE statement, using MappingDataTypeFromFB for the type
 * names. Every method catches its exceptions and logs them, so a failure shows up only as a
 * default result such as false, an empty table, zero or an error string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using NLog;

namespace Common
{
    /// <summary>
    /// This class provide the helper methods to execute sql with sqlserver connection.
    /// </summary>
    public class SQL_DBUtils
    {
        /// <summary>
        /// Shared by all the static methods, and each one writes only ex.Message to it.
        /// </summary>
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Size suffix used only for varbinary columns, so that they are declared as
        /// varbinary(MAX).
        /// </summary>
        private const string MAX_SIZE = "(MAX)";

        /// <summary>
        /// Lower-case SQL Server type names that take no size suffix. The check is case-sensitive,
        /// which works because MappingDataTypeFromFB returns lower case. Any type missing from this
        /// list, such as varchar, char, decimal or numeric, gets a size taken from column 2 of the
        /// metadata.
        /// </summary>
        private static readonly string[] TypeWithoutSize =
            new[] {"int", "smallint", "bit", "tinyint", "float", "timestamp", "image", "datetime", "text", "date"};

        /// <summary>
        /// Tables whose primary-key columns are declared identity(1,1). Contains here is ordinal,
        /// so the table name must match in upper case.
        /// </summary>
        private static readonly string[] TableNameHasIdentity = new string[] { "EVENT_LOG", "PATIENT_ORDER_LOG" };

        /// <summary>
        /// Check applied or not.
        /// </summary>
        /// <param name="fname">file name</param>
        /// <param name="conn">sqlserver conn</param>
        /// <returns>bool</returns>
        public static bool Applied(string fname, IDbConnection conn)
        {
            // Also stays false when the query throws, so a database error reads the same as a file
            // that was never applied.
            var result = false;
            var sqlstmt = @"select count(*) from db_update_log where filename = @p1 and (tsApplied is not null)";
            try
            {
                var command = (SqlCommand)conn.CreateCommand();
                command.CommandText = sqlstmt;
                command.Parameters.AddWithValue("@p1", fname);
                // Counts only rows with a non-null tsApplied. A row written by AddFailed sets only
                // tsFailed, so it does not count as applied.
                var reader = command.ExecuteReader();
                if (reader.Read())
                {
                    result = reader.GetInt32(0) > 0;
                }
                reader.Close();
                reader.Dispose();
                command.Dispose();

            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Add applied
        /// </summary>
        /// <param name="fname">file name</param>
        /// <param name="conn">sqlserver conn</param>
        public static void AddApplied(string fname, IDbConnection conn)
        {
            // Any earlier row for the file is deleted before the insert, which leaves at most one
            // row per file name, and a failed row is replaced by an applied one. The two
            // statements run outside any transaction, so if the insert throws, the file is left
            // with no row.
            var sqlstmt1 = @"delete from db_update_log where filename =  @p1";
            var sqlstmt = @"insert into db_update_log (filename, tsApplied) values (@p1, @p2)";
            try
            {
                var command1 = (SqlCommand)conn.CreateCommand();
                command1.CommandText = sqlstmt1;
                command1.Parameters.AddWithValue("@p1", fname);
                command1.ExecuteNonQuery();
                command1.Dispose();

                var command = (SqlCommand)conn.CreateCommand();
                command.CommandText = sqlstmt;
                command.Parameters.AddWithValue("@p1", fname);
                // The current local time is sent as a string such as 2024-01-31 13:05:00, and SQL
                // Server converts it to the column's type.
                command.Parameters.AddWithValue("@p2", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                command.ExecuteNonQuery();
                command.Dispose();
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }

        }

        /// <summary>
        /// Execute statement
        /// </summary>
        /// <param name="sqlstmt">sql statement</param>
        /// <param name="conn">sqlserver conn</param>
        /// <returns></returns>
        public static object ExecuteStatement(string sqlstmt, IDbConnection conn)
        {
            // Returns the affected-row count as a boxed int on success and the exception message
            // as a string on failure, so callers must check the type. A call with only two
            // arguments binds to this overload instead of the one below.
            object result = null;

            try
            {
                var command = (SqlCommand)conn.CreateCommand();
                command.CommandText = sqlstmt;
                result = command.ExecuteNonQuery();
                command.Dispose();
            }
            catch (Exception ex)
            {
                result = ex.Message;
                logger.Error(ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Execute statement
        /// </summary>
        /// <param name="sqlstmt">sql statement</param>
        /// <param name="conn">sqlserver conn</param>
        /// <param name="parameters">parameters</param>
        /// <returns></returns>
        public static object ExecuteStatement(string sqlstmt, IDbConnection conn, List<DbParameter> parameters = null)
        {
            object result = null;

            try
            {
                var command = (SqlCommand)conn.CreateCommand();
                command.CommandText = sqlstmt;

                // A null or empty list runs the statement with no parameters. The parameters go
                // into a SqlParameterCollection, so they need to be SqlParameter instances, or the
                // resulting error message is returned.
                if (parameters != null && parameters.Count > 0)
                {
                    command.Parameters.AddRange(parameters.ToArray());
                }

                result = command.ExecuteNonQuery();
                command.Dispose();
            }
            catch (Exception ex)
            {
                result = ex.Message;
                logger.Error(ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Get data
        /// </summary>
        /// <param name="sqlstmt">sql statement</param>
        /// <param name="conn">database connection</param>
        /// <returns>row</returns>
        public static DataTable GetData(string sqlstmt, IDbConnection conn)
        {
            // If Fill throws, the table is returned as it stands after the failure, not null.
            var dataTable = new DataTable();
            try
            {
                // The connection must really be a SqlConnection, or the cast throws and an empty
                // table is returned. Fill opens a closed connection for the query and closes it
                // again afterwards.
                var dataAdapter = new SqlDataAdapter(sqlstmt, (SqlConnection)conn);
                var commandBuilder = new SqlCommandBuilder(dataAdapter);

                dataAdapter.Fill(dataTable);
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }

            return dataTable;
        }

        /// <summary>
        /// Add fail
        /// </summary>
        /// <param name="fname">file name</param>
        /// <param name="errorMessage">error message</param>
        /// <param name="conn">sqlserver conn</param>
        public static void AddFailed(string fname, string errorMessage, IDbConnection conn)
        {
            // Every call inserts a new row, so repeated failures of one file add more rows.
            // errorMessage is written only by the UpdateFailed fallback below.
            var sqlstmt = @"insert into db_update_log (filename, tsFailed) values (@p1, @p2)";
            try
            {
                var command = (SqlCommand)conn.CreateCommand();
                command.CommandText = sqlstmt;
                command.Parameters.AddWithValue("@p1", fname);
                command.Parameters.AddWithValue("@p2", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                command.ExecuteNonQuery();
                command.Dispose();
            }
            catch (Exception ex)
            {
                // When the insert throws, for example on a key conflict with an existing row, the
                // time and message are written onto the file's existing rows.
                UpdateFailed(fname, errorMessage, conn);
                logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Check exist table.
        /// </summary>
        /// <param name="tableName">table name</param>
        /// <param name="conn">Sqlserver conn</param>
        /// <returns></returns>
        public static bool ExistTable(string tableName, IDbConnection conn)
        {
            var count = 0;
            // Counts user tables (type 'u') with the given name. Name matching follows the
            // database collation.
            var sqlstmt = @"SELECT COUNT(*) FROM SYS.TABLES WHERE [NAME] = @P1 AND [TYPE] = 'u'";
            try
            {
                var command = (SqlCommand)conn.CreateCommand();
                command.CommandText = sqlstmt;
                command.Parameters.AddWithValue("@p1", tableName);

                // COUNT(*) comes back as an int. If the query throws, count stays 0 and the method
                // returns false.
                count = (int)command.ExecuteScalar();
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }

            return count > 0;
        }

        /// <summary>
        /// Generate the create table script.
        /// </summary>
        /// <param name="columns"></param>
        /// <param name="tableName"></param>
        /// <param name="tableStruct">table struct</param>
        /// <param name="primaryKeys">primary keys</param>
        /// <returns></returns>
        public static string GenCreateTableQuery(List<DataCell> columns, string tableName, DataTable tableStruct,
            string[] primaryKeys)
        {
            // With no metadata rows the method returns an empty string and leaves columns
            // unchanged.
            if (tableStruct == null || tableStruct.Rows.Count == 0)
                return string.Empty;
            // Each row of tableStruct describes one column: [0] name, [1] Firebird type name, [2]
            // size, [3] null flag, [4] default value.
            var sqlBuilder = new StringBuilder();
            sqlBuilder.AppendFormat("CREATE TABLE {0} (", tableName);
            // Computed once for the whole table and used only together with isPrimaryKey.
            var isIdentity = TableNameHasIdentity.Contains(tableName);
            for (var i = 0; i < tableStruct.Rows.Count; i++)
            {
                var colName = tableStruct.Rows[i][0].ToString().Trim();
                var dataTypeIdentify = "";
                // These named columns are forced to image, whatever their Firebird type.
                if ((tableName.Equals("DRUG", StringComparison.OrdinalIgnoreCase) &&
                     (colName.Equals("IMAGE", StringComparison.OrdinalIgnoreCase) ||
                      colName.Equals("PMPIMG", StringComparison.OrdinalIgnoreCase)))
                    ||
                    (tableName.Equals("PATIENT", StringComparison.OrdinalIgnoreCase) &&
                     colName.Equals("PHOTO", StringComparison.OrdinalIgnoreCase)))
                {
                    dataTypeIdentify = "image";
                }
                else if (tableName.Equals("Patient_Document", StringComparison.OrdinalIgnoreCase) &&
                         colName.Equals("DOC_CONTENT", StringComparison.OrdinalIgnoreCase))
                {
                    // Gives "varbinary". The size check below turns this into varbinary(MAX).
                    dataTypeIdentify = SQLDataType.VARBINARY.ToString().ToLower();
                }
                else
                {
                    // The type text is upper-cased, trailing spaces are trimmed and inner spaces
                    // become underscores, so "double precision " parses as DOUBLE_PRECISION. A
                    // name that is not in FBDataType makes Enum.Parse throw, and the exception
                    // leaves this method because nothing here catches it.
                    var fbType = (FBDataType)Enum.Parse(typeof (FBDataType),
                        tableStruct.Rows[i][1].ToString().ToUpper().TrimEnd().Replace(" ", "_"));
                    dataTypeIdentify = MappingDataTypeFromFB(fbType);
                }
                // Adds one entry per column, in metadata order, to the list owned by the caller.
                columns.Add(new DataCell
                {
                    ColumnName = colName,
                    ColumnDataType = dataTypeIdentify
                });
                // Keys are matched against the upper-cased column name, so primaryKeys must hold
                // exact upper-case names.
                var isPrimaryKey = primaryKeys != null && primaryKeys.Contains(colName.ToUpper());
                // An empty flag or a value of 0 or less means nullable, and "1" means NOT NULL. A
                // flag that is not a number makes Convert.ToInt32 throw out of the method.
                var allowNull = (string.IsNullOrEmpty(tableStruct.Rows[i][3].ToString())) ||
                                Convert.ToInt32(tableStruct.Rows[i][3].ToString()) <= 0;

                // A non-empty default is later wrapped in single quotes exactly as given, so
                // DEFAULT 'x' is emitted even for numeric columns.
                var columnDefault = tableStruct.Rows[i][4].ToString();
                // For example, varchar with size 50 gives "varchar(50)", int gives "int", and
                // varbinary gives "varbinary(MAX)".
                var colSize = "";
                if (dataTypeIdentify.Equals(SQLDataType.VARBINARY.ToString(), StringComparison.OrdinalIgnoreCase))
                    colSize = MAX_SIZE;
                else if (!TypeWithoutSize.Contains(dataTypeIdentify))
                    colSize = "(" + tableStruct.Rows[i][2] + ")";
                // Every column except the last gets a trailing comma, so the optional PRIMARY KEY
                // clause can append its own leading comma.
                if (i < tableStruct.Rows.Count - 1)
                {
                    //Add constraint
                    if (isPrimaryKey && isIdentity == true)
                    {
                        // For EVENT_LOG with key ID and row ("ID","INTEGER",4,"1","") this writes
                        // "ID int  identity(1,1) ,". NOT NULL is left out for key columns.
                        sqlBuilder.AppendFormat("{0} {1}{2} {3} identity(1,1) {4},",
                            colName,
                            dataTypeIdentify,
                            colSize,
                            allowNull || isPrimaryKey ? "" : "NOT NULL",
                            !string.IsNullOrEmpty(columnDefault) ? "DEFAULT '" + columnDefault + "'" : "");
                    }
                    else
                    {
                        sqlBuilder.AppendFormat("{0} {1}{2} {3} {4},",
                        colName,
                        dataTypeIdentify,
                        colSize,
                        allowNull || isPrimaryKey ? "" : "NOT NULL",
                        !string.IsNullOrEmpty(columnDefault) ? "DEFAULT '" + columnDefault + "'" : "");
                    }
                }
                else
                {
                    if (isPrimaryKey && isIdentity == true)
                    {
                        sqlBuilder.AppendFormat("{0} {1}{2} {3} identity(1,1) {4}",
                           colName,
                           dataTypeIdentify,
                           colSize,
                           allowNull || isPrimaryKey ? "" : "NOT NULL",
                           !string.IsNullOrEmpty(columnDefault) ? "DEFAULT '" + columnDefault + "'" : "");
                    }
                    else
                    {
                        sqlBuilder.AppendFormat("{0} {1}{2} {3} {4}",
                             colName,
                             dataTypeIdentify,
                             colSize,
                             allowNull || isPrimaryKey ? "" : "NOT NULL",
                             !string.IsNullOrEmpty(columnDefault) ? "DEFAULT '" + columnDefault + "'" : "");
                    }
                }

            }
            // The key list is written as passed in, for example ", PRIMARY KEY(ID,CODE)", after
            // the last column.
            if (primaryKeys != null && primaryKeys.Length > 0)
            {
                sqlBuilder.AppendFormat(", PRIMARY KEY({0})", string.Join(",", primaryKeys));
            }
            sqlBuilder.Append(")");
            return sqlBuilder.ToString();
        }

        /// <summary>
        /// Update failed
        /// </summary>
        /// <param name="fname">file name</param>
        /// <param name="errorMessage">error message</param>
        /// <param name="conn">sqlserver conn</param>
        public static void UpdateFailed(string fname, string errorMessage, IDbConnection conn)
        {
            // Updates every row with this file name, and it is not an error when there are none.
            // This is also the fallback path of AddFailed.
            var sqlstmt = @"update db_update_log set tsFailed= @p2, errorMessage = @p3 where filename=@p1";
            try
            {
                var command = (SqlCommand)conn.CreateCommand();
                command.CommandText = sqlstmt;
                command.Parameters.AddWithValue("@p1", fname);
                command.Parameters.AddWithValue("@p2", DateTime.Now.ToString("yyyy-MM-dd  HH:mm:ss"));
                command.Parameters.AddWithValue("@p3", errorMessage);
                command.ExecuteNonQuery();
                command.Dispose();
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }

        /// <summary>
        /// Clear db_updage_log
        /// </summary>
        /// <param name="conn">sqlserver conn</param>
        /// <returns></returns>
        public static bool ResetUpdateLog(IDbConnection conn)
        {
            var result = false;
            // Removes every row, so afterwards Applied returns false for all files. True is
            // returned only when the delete did not throw.
            var sqlstmt = @"delete from db_update_log ";
            try
            {
                var command = (SqlCommand)conn.CreateCommand();
                command.CommandText = sqlstmt;
                command.ExecuteNonQuery();
                command.Dispose();
                result = true;
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }

            return result;
        }

        /// <summary>
        /// Mapping Firebird Data Type To SQLServer Data Type
        /// </summary>
        /// <param name="fbType">firebird data type</param>
        /// <param name="timeSpanToDateTime"></param>
        /// <returns></returns>
        public static string MappingDataTypeFromFB(FBDataType fbType, bool timeSpanToDateTime = false)
        {
            // INT64 and LONG both map to int, BLOB maps to text, and VARCHAR, VARYING and any
            // other value fall through to varchar.
            SQLDataType sqlDataType;
            switch (fbType)
            {
                case FBDataType.INTEGER:
                case FBDataType.INT64:
                case FBDataType.LONG:
                    sqlDataType = SQLDataType.INT;
                    break;
                case FBDataType.SMALLINT:
                case FBDataType.SHORT:
                    sqlDataType = SQLDataType.SMALLINT;
                    break;
                case FBDataType.FLOAT:
                case FBDataType.DOUBLE:
                case FBDataType.DOUBLE_PRECISION:
                    sqlDataType = SQLDataType.FLOAT;
                    break;
                case FBDataType.DECIMAL:
                    sqlDataType = SQLDataType.DECIMAL;
                    break;
                case FBDataType.NUMERIC:
                    sqlDataType = SQLDataType.NUMERIC;
                    break;
                case FBDataType.DATE:
                    sqlDataType = SQLDataType.DATE;
                    break;
                case FBDataType.TIME:
                    sqlDataType = SQLDataType.TIME;
                    break;
                case FBDataType.TIMESTAMP:
                    sqlDataType = SQLDataType.DATETIME;
                    break;
                case FBDataType.TEXT:
                case FBDataType.CHAR:
                    sqlDataType = SQLDataType.CHAR;
                    break;
                case FBDataType.BLOB:
                    sqlDataType = SQLDataType.TEXT;
                    break;
                default:
                    sqlDataType = SQLDataType.VARCHAR;
                    break;
            }

            // Lower case is needed because TypeWithoutSize and the size checks compare the name as
            // text. For example, TIMESTAMP gives "datetime".
            return sqlDataType.ToString().ToLower();
        }

        /// <summary>
        /// Create database
        /// </summary>
        /// <param name="dbName"></param>
        /// <param name="connectString"></param>
        public static void CreateDatabase(string dbName, string connectString)
        {
            try
            {
                // The name is bracket-quoted with any "]" doubled, so "a]b" becomes [a]]b]. A null
                // name gives an empty bracketed name.
                var sqlstmt = "CREATE DATABASE [" + (dbName ?? string.Empty).Replace("]", "]]") + "]";
                // Opens its own connection from connectString rather than using one passed in.
                var conn = new SqlConnection(connectString);
                conn.Open();
                var command = conn.CreateCommand();
                command.CommandText = sqlstmt;
                command.ExecuteNonQuery();
                command.Dispose();
            }
            catch (Exception ex)
            {
                logger.Error(ex.Message);
            }
        }
    }
}
