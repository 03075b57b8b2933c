// Stand-in for the Crystal Reports runtime: with no .rpt layout, a report is shown and exported
// as plain text lines: its name, its parameters and the rows of its data source.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;

namespace CrystalDecisions.CrystalReports.Engine {
    internal static class ReportText {
        internal static List<string> Lines(ReportDocument report) {
            List<string> lines = new List<string> { report.ReportName };
            if (report.Parameters.Count > 0) {
                lines.Add("Parameters");
                foreach (KeyValuePair<string, object> p in report.Parameters)
                    lines.Add("  " + p.Key + ": " + Format(p.Value));
            }
            object src = report.DataSource;
            if (src is DataSet) {
                foreach (DataTable t in ((DataSet)src).Tables)
                    if (t.Rows.Count > 0) AddTable(lines, t);
            }
            else if (src is DataTable)
                AddTable(lines, (DataTable)src);
            else if (src is IEnumerable) {
                List<object> items = ((IEnumerable)src).Cast<object>().ToList();
                lines.Add(string.Format("Data ({0} rows)", items.Count));
                foreach (object item in items)
                    lines.Add("  " + Row(item));
            }
            return lines;
        }

        private static void AddTable(List<string> lines, DataTable t) {
            lines.Add(string.Format("Data: {0} ({1} rows)", t.TableName, t.Rows.Count));
            List<DataColumn> cols = t.Columns.Cast<DataColumn>().Where(c => c.DataType != typeof(byte[])).ToList();
            foreach (DataRow r in t.Rows)
                if (r.RowState != DataRowState.Deleted)
                    lines.Add("  " + string.Join("; ", cols.Select(c => c.ColumnName + ": " + Format(r[c]))));
        }

        private static string Row(object item) {
            if (item == null || item is string || item.GetType().IsPrimitive) return Format(item);
            List<string> cells = new List<string>();
            foreach (PropertyInfo p in item.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)) {
                if (p.GetIndexParameters().Length > 0 || p.PropertyType == typeof(byte[])) continue;
                object v;
                try { v = p.GetValue(item, null); }
                catch (Exception) { continue; }
                cells.Add(p.Name + ": " + Format(v));
            }
            return string.Join("; ", cells);
        }

        private static string Format(object v) {
            return v == null || v is DBNull ? "" : v.ToString();
        }
    }
}
