// Stand-in for the Syncfusion.XlsIO namespace: the engine, its application and workbooks, handed on to
// ClosedXML (ClosedXML.Excel). The engine is its own application and workbook collection; a workbook is
// its own worksheet collection and keeps the named styles itself, as ClosedXML has no named cell styles.
using System;
using System.Collections.Generic;
using ClosedXML.Excel;

namespace Syncfusion.XlsIO
{
    public class ExcelEngine : IDisposable, IApplication, IWorkbooks
    {
        private readonly List<Workbook> workbooks = new List<Workbook>();

        public IApplication Excel
        {
            get { return this; }
        }

        public IWorkbooks Workbooks
        {
            get { return this; }
        }

        public ExcelVersion DefaultVersion { get; set; }

        public IWorkbook Create()
        {
            var workbook = new XLWorkbook();
            workbook.AddWorksheet();
            return Keep(workbook);
        }

        public IWorkbook Open(string path, ExcelOpenType openType)
        {
            return Keep(new XLWorkbook(path));
        }

        public IWorkbook this[int index]
        {
            get { return workbooks[index]; }
        }

        private Workbook Keep(XLWorkbook book)
        {
            var workbook = new Workbook(book) { Version = DefaultVersion };
            workbooks.Add(workbook);
            return workbook;
        }

        public void Dispose()
        {
            workbooks.ForEach(workbook => workbook.Close());
            workbooks.Clear();
        }
    }

    internal class Workbook : IWorkbook, IWorksheets, IStyles
    {
        private readonly XLWorkbook book;
        private readonly Dictionary<IXLWorksheet, Worksheet> sheets = new Dictionary<IXLWorksheet, Worksheet>();
        private readonly Dictionary<string, Style> styles = new Dictionary<string, Style>();

        public Workbook(XLWorkbook book)
        {
            this.book = book;
        }

        // Kept only: ClosedXML always writes the xlsx format.
        public ExcelVersion Version { get; set; }

        public IWorksheets Worksheets
        {
            get { return this; }
        }

        public IStyles Styles
        {
            get { return this; }
        }

        public void Close()
        {
            book.Dispose();
        }

        public void SaveAs(string fileName)
        {
            book.SaveAs(fileName);
        }

        public int Count
        {
            get { return book.Worksheets.Count; }
        }

        public IWorksheet Create()
        {
            return Sheet(book.AddWorksheet());
        }

        public IWorksheet this[int index]
        {
            get { return Sheet(book.Worksheet(index + 1)); }
        }

        // One wrapper per worksheet, so that each keeps its own migrant range.
        private Worksheet Sheet(IXLWorksheet sheet)
        {
            Worksheet worksheet;
            if (!sheets.TryGetValue(sheet, out worksheet))
                sheets.Add(sheet, worksheet = new Worksheet(this, sheet));
            return worksheet;
        }

        public bool Contains(string name)
        {
            return styles.ContainsKey(name);
        }

        public IStyle this[string name]
        {
            get { return styles[name]; }
        }

        public IStyle Add(string name)
        {
            // A fresh default style that belongs to no cell.
            var style = XLWorkbook.DefaultStyle;
            var named = new Style(style, style, name);
            styles.Add(name, named);
            return named;
        }
    }
}
