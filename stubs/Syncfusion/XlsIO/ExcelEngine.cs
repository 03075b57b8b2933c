// Stand-in for Syncfusion.XlsIO (ExcelEngine, IApplication, IWorkbook, IWorksheet, IRange) as used by 001_NorviDor
// (uTorlarixCount export/import); the .xlsx work is done with ClosedXML.
using System;
using System.Collections.Generic;
using System.Linq;
using ClosedXML.Excel;

namespace Syncfusion.XlsIO
{
    public enum ExcelVersion { Excel2010 }

    public interface IApplication
    {
        ExcelVersion DefaultVersion { get; set; }
        IWorkbooks Workbooks { get; }
    }

    public interface IWorkbooks
    {
        IWorkbook Create(int sheetCount);
        IWorkbook Open(string fileName);
    }

    public interface IWorkbook
    {
        IWorksheets Worksheets { get; }
        IWorksheet ActiveSheet { get; }
        void SaveAs(string fileName);
        void Close();
    }

    public interface IWorksheets
    {
        IWorksheet this[int index] { get; }
    }

    public interface IWorksheet
    {
        string Name { get; set; }
        IRange Range { get; }
        IRange[] Rows { get; }
        object GetValueRowCol(int row, int column);
    }

    public interface IRange
    {
        IRange this[string address] { get; }
        string Text { get; set; }
        object Value2 { get; set; }
    }

    public class ExcelEngine : IDisposable
    {
        private readonly Application application = new Application();

        public IApplication Excel { get { return application; } }

        public void Dispose()
        {
            foreach (Workbook w in application.Opened) w.Close();
        }
    }

    internal class Application : IApplication, IWorkbooks
    {
        internal readonly List<Workbook> Opened = new List<Workbook>();

        /// <summary>
        /// DefaultVersion is stored but ignored: ClosedXML always writes .xlsx, whereas XlsIO
        /// writes the format of the chosen version.
        /// </summary>
        public ExcelVersion DefaultVersion { get; set; }
        public IWorkbooks Workbooks { get { return this; } }

        public IWorkbook Create(int sheetCount)
        {
            XLWorkbook book = new XLWorkbook();
            for (int i = 1; i <= sheetCount; i++) book.AddWorksheet("Sheet" + i);
            return Add(new Workbook(book));
        }

        public IWorkbook Open(string fileName)
        {
            return Add(new Workbook(new XLWorkbook(fileName)));
        }

        private Workbook Add(Workbook w)
        {
            Opened.Add(w);
            return w;
        }
    }

    internal class Workbook : IWorkbook, IWorksheets
    {
        private XLWorkbook book;

        public Workbook(XLWorkbook book) { this.book = book; }

        public IWorksheets Worksheets { get { return this; } }
        public IWorksheet this[int index] { get { return new Worksheet(book.Worksheet(index + 1)); } }

        public IWorksheet ActiveSheet
        {
            get { return new Worksheet(book.Worksheets.FirstOrDefault(w => w.TabActive) ?? book.Worksheet(1)); }
        }

        public void SaveAs(string fileName) { book.SaveAs(fileName); }

        public void Close()
        {
            if (book != null) book.Dispose();
            book = null;
        }
    }

    internal class Worksheet : IWorksheet
    {
        private readonly IXLWorksheet sheet;

        public Worksheet(IXLWorksheet sheet) { this.sheet = sheet; }

        public string Name { get { return sheet.Name; } set { sheet.Name = value; } }
        public IRange Range { get { return new Range(sheet, sheet.Range(1, 1, XLHelper.MaxRowNumber, XLHelper.MaxColumnNumber)); } }

        /// <summary>One range per row, from row 1 to the last used row.</summary>
        public IRange[] Rows
        {
            get
            {
                IXLRow last = sheet.LastRowUsed();
                int count = last == null ? 0 : last.RowNumber();
                return Enumerable.Range(1, count).Select(r => (IRange)new Range(sheet, sheet.Row(r).AsRange())).ToArray();
            }
        }

        public object GetValueRowCol(int row, int column)
        {
            return Syncfusion.XlsIO.Range.ValueOf(sheet.Cell(row, column));
        }
    }

    internal class Range : IRange
    {
        private readonly IXLWorksheet sheet;
        private readonly IXLRange range;

        public Range(IXLWorksheet sheet, IXLRange range)
        {
            this.sheet = sheet;
            this.range = range;
        }

        public IRange this[string address] { get { return new Range(sheet, sheet.Range(address)); } }

        public string Text
        {
            get { return range.FirstCell().GetFormattedString(); }
            set { foreach (IXLCell cell in range.Cells()) cell.Value = value; }
        }

        /// <summary>Numbers stay numbers; a text starting with an apostrophe is stored as text without it.</summary>
        public object Value2
        {
            get { return ValueOf(range.FirstCell()); }
            set
            {
                foreach (IXLCell cell in range.Cells())
                {
                    string s = value as string;
                    if (value == null || value is DBNull) cell.Value = Blank.Value;
                    else if (s != null && s.StartsWith("'")) cell.Value = s.Substring(1);
                    else cell.Value = XLCellValue.FromObject(value);
                }
            }
        }

        internal static object ValueOf(IXLCell cell)
        {
            XLCellValue v = cell.Value;
            if (v.IsBlank) return "";
            if (v.IsNumber) return v.GetNumber();
            if (v.IsBoolean) return v.GetBoolean();
            if (v.IsDateTime) return v.GetDateTime();
            if (v.IsText) return v.GetText();
            return v.ToString();
        }
    }
}
