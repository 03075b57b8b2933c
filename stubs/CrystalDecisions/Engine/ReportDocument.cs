// Stand-in for the Crystal Reports runtime (CrystalDecisions.CrystalReports.Engine): a report
// keeps its data source and parameters; the viewer shows them and ExportToDisk writes them to a
// PDF (see ReportText and PdfExport). No .rpt layout is loaded or rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine {
    public class ReportDocument : Component {
        private readonly ReportDefinition reportDefinition = new ReportDefinition();
        private readonly PrintOptions printOptions = new PrintOptions();
        private readonly List<ReportDocument> subreports = new List<ReportDocument>();
        internal readonly Dictionary<string, object> Parameters = new Dictionary<string, object>();
        internal object DataSource;

        /// <summary>Raised when the data source or a parameter changes, so a viewer can refresh.</summary>
        internal event EventHandler Changed;

        public ReportDefinition ReportDefinition { get { return reportDefinition; } }
        public PrintOptions PrintOptions { get { return printOptions; } }

        /// <summary>Always empty: the subreports live in the .rpt layouts, which are not loaded.</summary>
        public IList<ReportDocument> Subreports { get { return subreports; } }

        public void SetDataSource(DataSet dataSet) { SetData(dataSet); }
        public void SetDataSource(DataTable dataTable) { SetData(dataTable); }
        public void SetDataSource(IEnumerable enumerable) { SetData(enumerable); }

        public void SetParameterValue(string name, object val) {
            Parameters[name] = val;
            OnChanged();
        }

        public void ExportToDisk(ExportFormatType formatType, string fileName) {
            PdfExport.Write(this, fileName);
        }

        /// <summary>The name shown as the report's title: the class name of the report.</summary>
        internal string ReportName { get { return GetType().Name; } }

        private void SetData(object source) {
            DataSource = source;
            OnChanged();
        }

        private void OnChanged() {
            if (Changed != null) Changed(this, EventArgs.Empty);
        }
    }

    /// <summary>Base of the generated strongly typed report wrappers.</summary>
    public class ReportClass : ReportDocument {
        public virtual string ResourceName { get; set; }
        public virtual bool NewGenerator { get; set; }
        public virtual string FullResourceName { get; set; }
    }
}
