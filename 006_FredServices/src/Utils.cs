namespace FredServices
{
    using System;
    using System.Data;
    using System.Data.OleDb;

    /// <summary>
    /// Reader and row helpers of the managers.
    /// </summary>
    public class Utils
    {
        /// <summary>
        /// The date the dispensing database holds for an empty date, and that marks an active
        /// facility (nursing.nendate).
        /// </summary>
        public static readonly DateTime EmptyDate = new DateTime(1899, 12, 30);

        public static OleDbCommand GetCommand(OleDbConnection conn, string sql)
        {
            OleDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            return cmd;
        }

        /// <summary>
        /// The value as trimmed text; "" for DBNull or on error.
        /// </summary>
        public static string ToZ(OleDbDataReader rs, int i)
        {
            string s = "";
            try
            {
                s = Convert.ToString(rs[i]).Trim();
            }
            catch { }
            return s;
        }

        /// <summary>
        /// 0 for DBNull or on error.
        /// </summary>
        public static decimal ToDecimal(OleDbDataReader rs, int i)
        {
            decimal n = 0;
            try
            {
                n = Convert.ToDecimal(rs[i]);
            }
            catch { }
            return n;
        }

        /// <summary>
        /// EmptyDate for DBNull or on error.
        /// </summary>
        public static DateTime ToDT(OleDbDataReader rs, int i)
        {
            DateTime d = EmptyDate;
            try
            {
                d = Convert.ToDateTime(rs[i]);
            }
            catch { }
            return d;
        }

        /// <summary>
        /// Trims the text of every row; the fixed-width columns come back padded.
        /// </summary>
        public static void TrimDataTable(DataTable table)
        {
            foreach (DataRow row in table.Rows)
            {
                TrimDataRow(row);
            }
        }

        public static void TrimDataRow(DataRow row)
        {
            foreach (DataColumn col in row.Table.Columns)
            {
                if (col.DataType == typeof(string) && !col.ReadOnly && !row.IsNull(col))
                {
                    row[col] = ((string)row[col]).Trim();
                }
            }
        }

        /// <summary>
        /// Gives every column still DBNull its empty value ("" for text, 0 for numbers, false,
        /// EmptyDate for dates), so that an insert writes no nulls.
        /// </summary>
        public static void FillDBNull<T>(ref T row) where T : DataRow
        {
            foreach (DataColumn col in row.Table.Columns)
            {
                if (col.ReadOnly || col.AutoIncrement || !row.IsNull(col))
                    continue;

                Type type = col.DataType;
                if (type == typeof(string))
                    row[col] = "";
                else if (type == typeof(DateTime))
                    row[col] = EmptyDate;
                else if (type == typeof(bool))
                    row[col] = false;
                else if (type.IsPrimitive || type == typeof(decimal))
                    row[col] = Convert.ChangeType(0, type);
            }
        }

        /// <summary>
        /// The dispensing database's store of numbering options is not shown in the source, so the
        /// value is not kept: this returns defaultValue, and GetNextPatientNumber then uses
        /// max(pnumber) + 1.
        /// </summary>
        public static int GetOptionIntValue(OleDbConnection conn, string table, int key, int defaultValue)
        {
            return defaultValue;
        }

        /// <summary>
        /// See GetOptionIntValue: nothing is stored.
        /// </summary>
        public static void UpdateOptionValue(OleDbConnection conn, string table, int key, int value)
        {
        }
    }
}
