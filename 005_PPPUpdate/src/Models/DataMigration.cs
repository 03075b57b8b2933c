/*
 * Copies every user table from a Firebird database into an SQL Server database, replacing what the
 * target held. The constructor opens both connections, which stay open for the object's life. For
 * each Firebird table, CopyData clears the matching SQL Server table, then loads the source rows,
 * marks them as new, normalises their dates and inserts them through a command builder, reporting
 * progress to the given form as it goes. Errors are logged and rethrown, so the first failing
 * table stops the run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorviDor;
using System.Data;
using FirebirdSql.Data.FirebirdClient;
using Common;
using System.Windows.Forms;
using System.Data.SqlClient;
using PPPUpdate;

namespace PPPUpdate.Models
{
    public class DataMigration
    {
        private static CustomLogger logger = new CustomLogger(String.Format("{0}\\logs", Application.StartupPath));

        private FbConnection fbconn;
        private SqlConnection sqlconn;
        private bool _skipDrugTable;

        public DataMigration(string fbConnectionString, string sqlConnectionString, bool skipDrugTable)
        {
            fbconn = new FbConnection(fbConnectionString);
            fbconn.Open();
            sqlconn = new SqlConnection(sqlConnectionString);
            sqlconn.Open();
            _skipDrugTable = skipDrugTable;
        }
        public void CopyData(fmUpdater fmMain)
        {
            var allTables = getTablesToCopy(fbconn);
            fmMain.SetProgressBar(0, allTables.Count);
            // idx counts only tables actually copied, while the bar's maximum counts all of them.
            // The last index reported is one below the maximum, or two below when the drug table
            // is skipped.
            int idx = 0;
            foreach (var item in allTables)
            {
                // When skipping, the drug table is neither cleared nor copied, so the target keeps
                // its existing drug rows; the name is lowered first, so "DRUG" matches too.
                if (_skipDrugTable && item.ToLower() == "drug") // don't copy drug table
                {

                }
                else
                {
                    fmMain.ShowMigrationStatus(idx++, string.Format("Migrating table {0}", item));
                    // Clearing must come first, because copyTableData fills its table from the
                    // target and marks every row Added, so rows left in the target would be
                    // inserted again. The two steps share no transaction, so if the copy then
                    // fails, that table is left empty.
                    deleteExistingData(item, sqlconn);
                    copyTableData(item, fbconn, sqlconn);
                }
            }
            fmMain.ShowMigrationStatus(0, "Migration is complete");
        }
        private void deleteExistingData(string table, SqlConnection sqlconn)
        {
            try
            {
                // The name is bracket-quoted for SQL Server, while the Firebird query in
                // copyTableData uses it unquoted.
                var strSql = string.Format("DELETE FROM {0}", quoteSqlServerName(table));
                var command = sqlconn.CreateCommand();
                command.CommandText = strSql;
                command.ExecuteNonQuery();
                command.Dispose();
            }
            catch (Exception ex)
            {
                logger.WriteException(ex);
                throw;
            }
        }
        private void copyTableData(string tableName, FbConnection fbconn, SqlConnection sqlconn)
        {
            try
            {
                var strsql = string.Format("SELECT * FROM {0}", tableName);
                var dataFB = FB_DBUtils.GetData(strsql, fbconn);
                var dataSQL = new DataTable();
                // Setup Adapter for SQL
                var sqlServerSql = string.Format("SELECT * FROM {0}", quoteSqlServerName(tableName));
                // Because the target was just cleared, Fill gives an empty table with the target's
                // columns; SqlCommandBuilder derives the INSERT that adapter.Update runs from this
                // same SELECT.
                SqlDataAdapter adapter = new SqlDataAdapter(sqlServerSql, sqlconn);
                SqlCommandBuilder commandBuilder = new SqlCommandBuilder(adapter);
                adapter.Fill(dataSQL);

                // From Source Data Table
                foreach (DataRow row in dataFB.Rows)
                {
                    dataSQL.ImportRow(row);
                }

                // Set the DataTable row state to Added instead of unChanged
                foreach (DataRow row in dataSQL.Rows)
                {
                    // SetAdded makes Update send an INSERT for each row; the date clean-up runs
                    // afterwards and only changes values, leaving the Added state in place.
                    row.SetAdded();
                    cleanUpDateTime(tableName, row);
                }
                //Save to SQL
                adapter.Update(dataSQL);
            }
            catch (Exception ex)
            {
                logger.WriteException(ex);
                throw;
            }
        }

        private static string quoteSqlServerName(string name)
        {
            // Example: a name with trailing spaces such as "ORDER  " becomes "[ORDER]", and a]b
            // becomes [a]]b], since a closing bracket is escaped by doubling it; null is treated
            // as empty and gives "[]".
            return "[" + (name ?? "").Trim().Replace("]", "]]") + "]";
        }

        private void cleanUpDateTime(string tableName, DataRow row)
        {
            // Only columns whose .NET type is DateTime are changed. A null becomes EmptyDate, and
            // so does any year before NULL_YEAR; a value in year 1 is replaced, while one in year
            // 1899, such as EmptyDate itself, is kept.
            foreach (DataColumn item in row.Table.Columns)
            {
                var dataType = item.DataType.ToString().ToLower();
                if (dataType == "system.datetime")
                {
                    if (row.IsNull(item))
                    {
                        row[item] = Consts.EmptyDate;
                    }
                    else
                    {
                        var dateValue = (DateTime)row[item];
                        if (dateValue.Year < Consts.NULL_YEAR)
                        {
                            row[item] = Consts.EmptyDate;
                        }
                    }
                }
                // For the drug table, the image column is set to null on every row, so no images
                // are carried across.
                if ((tableName.ToLower() == "drug") && (item.ColumnName.ToLower() == "image"))
                {
                    row[item] = DBNull.Value;
                }
            }
        }

        private List<string> getTablesToCopy(FbConnection fbconn)
        {
            List<string> tables = new List<string>();

            // RDB$SYSTEM_FLAG = 0 leaves out Firebird's own tables, and RDB$VIEW_SOURCE IS NULL
            // leaves out views. With no ORDER BY, tables are copied in whatever order Firebird
            // returns them.
            string SQL = "SELECT RDB$RELATION_NAME AS TABLE_NAME FROM RDB$RELATIONS WHERE RDB$SYSTEM_FLAG = 0 AND RDB$VIEW_SOURCE IS NULL";
            var allTables = FB_DBUtils.GetData(SQL, fbconn);
            foreach (DataRow row in allTables.Rows)
            {
                tables.Add(row.ToZ("TABLE_NAME"));
            }
            return tables;
        }
    }
}
