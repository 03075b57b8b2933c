/*
 * Copies the rows of every user table in a Firebird database into SQL Server; the constructor
 * opens both connections and Dispose closes them. Apply walks the Firebird tables, reads each
 * one's primary keys, structure and rows, and has GenerateInsertDataSql turn the rows into one
 * batch of INSERT statements, which it runs on SQL Server. All of this happens inside one
 * TransactionScope with a 60-minute timeout. Progress goes to the given ProgressBar, and messages
 * go to the Label and a log file. Apply returns how many tables had their batch run, or 0 when the
 * transaction block itself fails.
 */
using Common;
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Linq;
using System.Text;
using System.Transactions;
using System.Windows.Forms;

namespace PPPUpdate.Models
{
    public class MigrateDB : IDisposable
    {
        private static Func<DataRow, string> q;
        private static CustomLogger logger = new CustomLogger(Application.StartupPath + "\\logs");
        /// <summary>
        /// Names here are upper case and compared against tableName.ToUpper(); for these tables,
        /// when primary keys are found, the first key column is left out of the generated INSERTs.
        /// </summary>
        private static readonly string[] TableNameHasIdentity = { "EVENT_LOG", "PATIENT_ORDER_LOG" };
        FbConnection fbConn;
        SqlConnection sqlConn;

        /// <summary>
        /// Both connections are opened here. An open failure is rethrown as a plain Exception
        /// naming which side failed, without the original attached as inner exception.
        /// </summary>
        public MigrateDB(string fbConnString, string sqlConnString)
        {
            fbConn = new FbConnection(fbConnString);
            sqlConn = new SqlConnection(sqlConnString);
            try { fbConn.Open(); }
            catch (Exception) { throw new Exception("Firebird Failed"); }
            try { sqlConn.Open(); }
            catch (Exception) { throw new Exception("Sql Failed"); }
        }

        public int Apply(ProgressBar bar, Label label)
        {
            int result = 0;
            // RDB$SYSTEM_FLAG = 0 keeps only user tables, and RDB$VIEW_SOURCE IS NULL drops views.
            String query = "SELECT RDB$RELATION_NAME AS TABLE_NAME FROM RDB$RELATIONS WHERE RDB$SYSTEM_FLAG = 0 AND RDB$VIEW_SOURCE IS NULL";
            DataTable tableNames = FB_DBUtils.GetData(query, fbConn);
            // There is one bar step per table, and Value is increased before any work on the
            // table, so empty or failing tables still advance it.
            bar.Maximum = tableNames.Rows.Count;

            try
            {
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, TimeSpan.FromMinutes(60)))
                {
                    // sqlConn was opened before the scope existed, so it must be enlisted
                    // explicitly to take part in the transaction; the Firebird reads are not
                    // enlisted.
                    sqlConn.EnlistTransaction(Transaction.Current);
                    foreach (DataRow tableNameInFB in tableNames.Rows)   // for all tables in FB
                    {
                        bar.Value += 1;
                        // Firebird returns relation names padded with spaces, hence the Trim.
                        String tableName = tableNameInFB[0].ToString().Trim();
                        logger.WriteLine(String.Format("Table {0} will be copied.", tableName));

                        Boolean isTableExist = SQL_DBUtils.ExistTable(tableName, sqlConn);
                        
                        String[] primaryKeys = FB_DBUtils.GetPrimaryKeys(tableName, fbConn);
                        DataTable tableStructInFB = FB_DBUtils.GetTableStructure(tableName, fbConn);

                        List<DataCell> columnData = new List<DataCell>();
                        // columnData is passed in empty and is later searched by
                        // GenerateInsertDataSql for each column's data type, so this call has to
                        // come first.
                        query = SQL_DBUtils.GenCreateTableQuery(columnData, tableName, tableStructInFB, primaryKeys);

                        int resultInsertData = 0;
                        query = "SELECT * FROM " + tableName;
                        DataTable tableData = FB_DBUtils.GetData(query, fbConn);
                        try
                        {
                            if (tableData.Rows.Count == 0)
                            {
                                logger.WriteLine(String.Format("Table {0} has 0 rows of data", tableName));
                                // continue skips result++, so empty tables are not counted in
                                // Apply's return value.
                                continue;
                            }
                            var parameters = new List<DbParameter>();
                            logger.WriteLine(String.Format("Table {0} has {1} rows of data", tableName, tableData.Rows.Count));
                            var failed = 0;
                            if (TableNameHasIdentity.Contains(tableName.ToUpper()) && primaryKeys != null)
                            {
                                query = GenerateInsertDataSql(tableData, tableStructInFB, tableName, columnData, parameters, 
                                    primaryKey: primaryKeys.First());
                            }
                            else
                            {
                                query = GenerateInsertDataSql(tableData, tableStructInFB, tableName, columnData, parameters);
                            }
                            // The result is read as an affected-row count when it parses as an
                            // integer, and is otherwise logged as an error message. For example,
                            // 120 source rows and x = 118 give failed = 2 and a log line starting
                            // with ===>.
                            var x = SQL_DBUtils.ExecuteStatement(query, sqlConn, parameters);
                            if (Int32.TryParse(x.ToString(), out resultInsertData))
                            {
                                failed = tableData.Rows.Count - (int)x;
                                var words = "";
                                if (failed > 0)
                                {
                                    words = "===>";
                                }
                                logger.WriteLine(String.Format("{0}{1} of records from the source table {2} copied successfully.\r\n{3} of records from the source table {2} failed.\r\n", words, x, tableName, failed));
                            }
                            else
                                logger.WriteLine(String.Format("===>Error message for table {0}: {1}\r\nparameters size: {2}", tableName, x.ToString(), parameters.Count));
                            // The table is counted once its batch has run, whether the result
                            // parsed as a count or was logged as an error.
                            result++;
                        }
                        catch (Exception dataEx)
                        {
                            // A failure in one table is logged and shown in the label, the loop
                            // moves on to the next table, and the transaction still completes.
                            logger.WriteException(dataEx);
                            label.Text = dataEx.Message;
                        }
                    }
                    // Complete is reached only after every table. An exception escaping to the
                    // outer catch leaves the scope without Complete, so SQL Server rolls back
                    // every inserted table and Apply returns 0.
                    scope.Complete();
                }
            }
            catch (Exception ex)
            {
                result = 0;
                logger.WriteException(ex);
                label.Text = ex.Message;
            }
            return result;
        }
        /// <summary>
        /// Builds one INSERT per source row, separated by CRLF. Values are written inline as quoted
        /// literals, except image columns outside the drug table, which are bound as SqlParameter
        /// objects appended to parameters. Column order comes from the first column of tableStruct,
        /// upper-cased; when primaryKey is given, that column is left out of both the column list
        /// and the values.
        /// </summary>
        private string GenerateInsertDataSql(DataTable tableData, DataTable tableStruct, String tableName,
            List<DataCell> columns, List<DbParameter> parameters, String primaryKey = null)
        {
            var sb = new StringBuilder();
            foreach (DataRow r in tableData.Rows)
            {
                sb.AppendFormat("INSERT INTO {0} (", tableName);
                List<String> columnNames = tableStruct.Select().Select(t => t[0].ToString().Trim().ToUpper()).ToList();
                if (primaryKey != null)
                {
                    columnNames.Remove(primaryKey.ToUpper());
                }
                sb.Append(String.Join(",", columnNames.ToArray()));
                sb.Append(") VALUES (");

                for (int k = 0; k < tableStruct.Rows.Count; k++)
                {
                    String colName = tableStruct.Rows[k][0].ToString().ToUpper().Trim();
                    if (primaryKey == null || !colName.Equals(primaryKey))
                    {
                        #region
                        // First throws when columnData has no entry for the column; Apply's
                        // per-table catch then logs the error and skips the table.
                        var col = columns.First(t => t.ColumnName.Equals(colName, StringComparison.OrdinalIgnoreCase));
                        // DBNull converts to an empty string, so nulls and blank text both take
                        // this branch and are replaced according to the column type.
                        if (String.IsNullOrEmpty(r[colName].ToString().Trim()))
                        {
                            // This is a substring test on the literal list: varchar, char and text
                            // match, while nvarchar or ntext do not and fall through to null.
                            if ("char, varchar, text".Contains(col.ColumnDataType.ToLower()))
                            {
                                // Every value except the one for the last structure column is
                                // followed by a comma.
                                if (k < tableStruct.Rows.Count - 1)
                                {
                                    sb.Append(" '', ");
                                }
                                else
                                {
                                    sb.Append(" '' ");
                                }
                            }
                            else if (col.ColumnDataType.Equals("datetime"))
                            {
                                if (k < tableStruct.Rows.Count - 1)
                                {
                                    // Blank datetime values become SqlDateTime.MinValue, 1 January
                                    // 1753, the earliest SQL Server datetime.
                                    sb.AppendFormat(" '{0}', ", SqlDateTime.MinValue);
                                }
                                else
                                {
                                    sb.AppendFormat(" '{0}' ", SqlDateTime.MinValue);
                                }
                            }
                            else
                            {
                                if (k < tableStruct.Rows.Count - 1)
                                {
                                    sb.Append(" null, ");
                                }
                                else
                                {
                                    sb.Append(" null ");
                                }
                            }
                        }
                        else if (col.ColumnDataType.Equals("image", StringComparison.OrdinalIgnoreCase))
                        {
                            // Image data of the drug table is not copied; those columns receive
                            // null.
                            if (tableName.ToLower() == "drug")
                            {
                                if (k < tableStruct.Rows.Count - 1)
                                {
                                    sb.Append(" null, ");
                                }
                                else
                                {
                                    sb.Append(" null ");
                                }
                            }
                            else
                            {
                                if (k < tableStruct.Rows.Count - 1)
                                {
                                    // The suffix is the parameter count before Add, so names stay
                                    // unique across rows: with one image column PHOTO, the first
                                    // row gets @PHOTO0 and the next @PHOTO1.
                                    sb.AppendFormat(" @{0}{1}, ", colName, parameters.Count);
                                    var param = new SqlParameter(String.Format("@{0}{1}", colName, parameters.Count), SqlDbType.Image)
                                    {
                                        Value = (byte[])r[colName]
                                    };
                                    parameters.Add(param);
                                }
                                else
                                {
                                    sb.AppendFormat(" @{0}{1} ", colName, parameters.Count);
                                    var param = new SqlParameter(String.Format("@{0}{1}", colName, parameters.Count), SqlDbType.Image)
                                    {
                                        Value = (byte[])r[colName]
                                    };
                                    parameters.Add(param);
                                }
                            }
                        }
                        else if (!col.ColumnDataType.Equals("DATETIME", StringComparison.OrdinalIgnoreCase))
                        {
                            if (k < tableStruct.Rows.Count - 1)
                            {
                                // Every other value, numbers included, is sent as a quoted string
                                // with single quotes doubled, so O'Brien becomes 'O''Brien'.
                                sb.AppendFormat(" '{0}', ", r[colName].ToString().Replace("'", "''"));
                            }
                            else
                            {
                                sb.AppendFormat(" '{0}'", r[colName].ToString().Replace("'", "''"));
                            }
                        }
                        else
                        {
                            var datevalue = Convert.ToDateTime(r[colName]);
                            // Dates before 1900 are replaced by SqlDateTime.MinValue; a value of
                            // 1899-12-30 is stored as 1753-01-01.
                            if (datevalue.Year < 1900)
                            {
                                if (k < tableStruct.Rows.Count - 1)
                                {
                                    sb.AppendFormat(" '{0}', ", SqlDateTime.MinValue.ToSqlString());
                                }
                                else
                                {
                                    sb.AppendFormat(" '{0}'", SqlDateTime.MinValue.ToSqlString());
                                }
                            }
                            else if (k < tableStruct.Rows.Count - 1)
                            {
                                // This format keeps whole seconds only, so fractions of a second
                                // are dropped.
                                sb.AppendFormat(" '{0}', ", datevalue.ToString("yyyy-MM-dd HH:mm:ss"));
                            }
                            else
                            {
                                sb.AppendFormat(" '{0}' ", datevalue.ToString("yyyy-MM-dd HH:mm:ss"));
                            }
                        }
                        #endregion
                    }
                }
                sb.Append(")\r\n");
            }
            return sb.ToString();
        }

        /// <summary>
        /// A state is never both Closed and Broken, so each test is true for any non-null
        /// connection: Close runs and the field is cleared. A second Dispose finds both fields null
        /// and does nothing.
        /// </summary>
        public void Dispose()
        {
            if (fbConn != null)
            {
                if (fbConn.State != ConnectionState.Closed || fbConn.State != ConnectionState.Broken)
                {
                    fbConn.Close();
                    fbConn = null;
                }
            }
            if (sqlConn != null)
            {
                if (sqlConn.State != ConnectionState.Closed || sqlConn.State != ConnectionState.Broken)
                {
                    sqlConn.Close();
                    sqlConn = null;
                }
            }
        }
    }
}
