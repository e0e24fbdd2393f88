// Stand-in for the Syncfusion.XlsIO namespace: worksheets, ranges, styles and hyperlinks, handed on to
// ClosedXML (ClosedXML.Excel). Rows and columns count from 1 and indexers take absolute sheet coordinates.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ClosedXML.Excel;

namespace Syncfusion.XlsIO
{
    internal class Worksheet : IWorksheet, IPageSetup, IHyperLinks
    {
        internal readonly IXLWorksheet Sheet;
        // Names of the workbook styles applied through CellStyleName, by cell.
        internal readonly Dictionary<(int, int), string> StyleNames = new Dictionary<(int, int), string>();

        public Worksheet(IWorkbook workbook, IXLWorksheet sheet)
        {
            Workbook = workbook;
            Sheet = sheet;
            MigrantRange = new MigrantRange(this, sheet.Cell(1, 1).AsRange());
        }

        public IWorkbook Workbook { get; private set; }

        public IMigrantRange MigrantRange { get; private set; }

        public IPageSetup PageSetup
        {
            get { return this; }
        }

        public IHyperLinks HyperLinks
        {
            get { return this; }
        }

        public bool IsSummaryRowBelow
        {
            get { return Sheet.Outline.SummaryVLocation == XLOutlineSummaryVLocation.Bottom; }
            set { Sheet.Outline.SummaryVLocation = value ? XLOutlineSummaryVLocation.Bottom : XLOutlineSummaryVLocation.Top; }
        }

        public bool IsGridLinesVisible
        {
            get { return Sheet.ShowGridLines; }
            set { Sheet.ShowGridLines = value; }
        }

        public IRange this[int row, int column]
        {
            get { return this[row, column, row, column]; }
        }

        public IRange this[int firstRow, int firstColumn, int lastRow, int lastColumn]
        {
            get { return new Range(this, Sheet.Range(firstRow, firstColumn, lastRow, lastColumn)); }
        }

        public IRange Range
        {
            get { return new Range(this, Sheet.AsRange()); }
        }

        public IRange UsedRange
        {
            get { return new Range(this, Sheet.RangeUsed() ?? Sheet.Range(1, 1, 1, 1)); }
        }

        public void SetRowHeight(int row, double height)
        {
            Sheet.Row(row).Height = height;
        }

        // Widths count characters of the default font (11pt Calibri): a digit is 7 pixels wide and
        // a column adds 5 pixels of padding; columns below 12 pixels scale down linearly.
        public void SetColumnWidthInPixels(int column, int pixels)
        {
            Sheet.Column(column).Width = pixels < 12 ? pixels / 12.0 : (pixels - 5) / 7.0;
        }

        public IHyperLink Add(IRange range)
        {
            return new HyperLink(Sheet.Cell(range.Row, range.Column));
        }
    }

    internal class Range : IRange
    {
        protected readonly Worksheet sheet;
        protected IXLRange range;

        public Range(Worksheet sheet, IXLRange range)
        {
            this.sheet = sheet;
            this.range = range;
        }

        protected IXLCell FirstCell
        {
            get { return range.FirstCell(); }
        }

        public string Text
        {
            get { return FirstCell.GetFormattedString(); }
            set { range.Value = value; }
        }

        // A number (current culture) is stored as a number, else a date as a date, else text.
        public string Value
        {
            get { return Text; }
            set
            {
                double number;
                DateTime date;
                if (string.IsNullOrEmpty(value))
                    range.Value = Blank.Value;
                else if (double.TryParse(value, out number))
                    range.Value = number;
                else if (DateTime.TryParse(value, out date))
                    range.Value = date;
                else
                    range.Value = value;
            }
        }

        public int Row
        {
            get { return range.RangeAddress.FirstAddress.RowNumber; }
        }

        public int Column
        {
            get { return range.RangeAddress.FirstAddress.ColumnNumber; }
        }

        public IWorksheet Worksheet
        {
            get { return sheet; }
        }

        public IStyle CellStyle
        {
            get { return new Style(FirstCell.Style, range.Style); }
        }

        public string CellStyleName
        {
            get
            {
                string name;
                sheet.StyleNames.TryGetValue((Row, Column), out name);
                return name;
            }
            set
            {
                ((Style)sheet.Workbook.Styles[value]).ApplyTo(range.Style);
                foreach (var cell in range.Cells())
                    sheet.StyleNames[(cell.Address.RowNumber, cell.Address.ColumnNumber)] = value;
            }
        }

        public ExcelVAlign VerticalAlignment
        {
            get { return Enum.Parse<ExcelVAlign>("VAlign" + FirstCell.Style.Alignment.Vertical); }
            set { range.Style.Alignment.Vertical = Enum.Parse<XLAlignmentVerticalValues>(value.ToString().Substring(6)); }
        }

        public ExcelHAlign HorizontalAlignment
        {
            get { return Enum.Parse<ExcelHAlign>("HAlign" + FirstCell.Style.Alignment.Horizontal); }
            set { range.Style.Alignment.Horizontal = Enum.Parse<XLAlignmentHorizontalValues>(value.ToString().Substring(6)); }
        }

        public bool IsMerged
        {
            get { return FirstCell.IsMerged(); }
        }

        public IRange MergeArea
        {
            get
            {
                var merged = FirstCell.MergedRange();
                return merged == null ? null : new Range(sheet, merged);
            }
        }

        public IRange this[int row, int column]
        {
            get { return sheet[row, column]; }
        }

        public IRange this[int firstRow, int firstColumn, int lastRow, int lastColumn]
        {
            get { return sheet[firstRow, firstColumn, lastRow, lastColumn]; }
        }

        public IRange[] Rows
        {
            get
            {
                var last = range.RangeAddress.LastAddress;
                return Enumerable.Range(Row, range.RowCount()).Select(row => sheet[row, Column, row, last.ColumnNumber]).ToArray();
            }
        }

        public IRange[] Columns
        {
            get
            {
                var last = range.RangeAddress.LastAddress;
                return Enumerable.Range(Column, range.ColumnCount()).Select(column => sheet[Row, column, last.RowNumber, column]).ToArray();
            }
        }

        // A merge keeps the range's data: the first non-empty cell's value, with its number format, moves to the
        // top-left cell before ClosedXML's merge clears the others.
        public void Merge()
        {
            var filled = range.Cells(cell => !cell.Value.IsBlank).FirstOrDefault();
            if (filled != null)
            {
                FirstCell.Value = filled.Value;
                FirstCell.Style.NumberFormat = filled.Style.NumberFormat;
            }
            range.Merge();
        }

        // ByRows is the only grouping: the rows of the range form an outline group. Rows that an inner
        // group collapsed (and so hid) stay collapsed.
        public void Group(ExcelGroupBy groupBy)
        {
            foreach (var row in OutlineRows())
                row.Group(row.IsHidden);
        }

        /// <summary>
        /// The argument is ignored here as in Group, so the rows are always collapsed. In
        /// Syncfusion, ByColumns would collapse columns.
        /// </summary>
        public void CollapseGroup(ExcelGroupBy groupBy)
        {
            OutlineRows().Collapse();
        }

        private IXLRows OutlineRows()
        {
            return sheet.Sheet.Rows(Row, range.RangeAddress.LastAddress.RowNumber);
        }
    }

    // One per worksheet, moved from cell to cell.
    internal class MigrantRange : Range, IMigrantRange
    {
        public MigrantRange(Worksheet sheet, IXLRange range) : base(sheet, range)
        {
        }

        public void ResetRowColumn(int row, int column)
        {
            range = sheet.Sheet.Cell(row, column).AsRange();
        }

        public void SetValue(DateTime value)
        {
            FirstCell.Value = value;
        }
    }

    // A live view of a range's style (read from its first cell, set on all its cells), or a named
    // workbook style that records the settings made on it and copies just those onto the cells it is
    // applied to.
    internal class Style : IStyle, IFont
    {
        private readonly IXLStyle style;
        private readonly IXLStyle target;
        private readonly List<Action<IXLStyle>> settings;

        public Style(IXLStyle style, IXLStyle target, string name = null)
        {
            this.style = style;
            this.target = target;
            Name = name;
            if (name != null)
                settings = new List<Action<IXLStyle>>();
        }

        public string Name { get; private set; }

        public bool IsInitialized
        {
            get { return settings == null || settings.Count > 0; }
        }

        private void Set(Action<IXLStyle> setting)
        {
            setting(target);
            if (settings != null)
                settings.Add(setting);
        }

        internal void ApplyTo(IXLStyle cells)
        {
            settings.ForEach(setting => setting(cells));
        }

        public string NumberFormat
        {
            get { return style.NumberFormat.Format; }
            set { Set(s => s.NumberFormat.Format = value); }
        }

        public Color Color
        {
            get { return style.Fill.BackgroundColor.Color; }
            set { Set(s => s.Fill.BackgroundColor = XLColor.FromColor(value)); }
        }

        public IFont Font
        {
            get { return this; }
        }

        public bool Bold
        {
            get { return style.Font.Bold; }
            set { Set(s => s.Font.Bold = value); }
        }

        public bool Italic
        {
            get { return style.Font.Italic; }
            set { Set(s => s.Font.Italic = value); }
        }

        public double Size
        {
            get { return style.Font.FontSize; }
            set { Set(s => s.Font.FontSize = value); }
        }

        public string FontName
        {
            get { return style.Font.FontName; }
            set { Set(s => s.Font.FontName = value); }
        }

        public ExcelUnderline Underline
        {
            get { return Enum.Parse<ExcelUnderline>(style.Font.Underline.ToString()); }
            set { Set(s => s.Font.Underline = Enum.Parse<XLFontUnderlineValues>(value.ToString())); }
        }

        public Color RGBColor
        {
            get { return style.Font.FontColor.Color; }
            set { Set(s => s.Font.FontColor = XLColor.FromColor(value)); }
        }
    }

    internal class HyperLink : IHyperLink
    {
        private readonly IXLCell cell;

        public HyperLink(IXLCell cell)
        {
            this.cell = cell;
        }

        public ExcelHyperLinkType Type { get; set; }

        public string TextToDisplay
        {
            get { return cell.GetFormattedString(); }
            set { cell.Value = value; }
        }

        private string address = string.Empty;

        // The type is always Url: the address is an outside link as given. An empty one (a cell without
        // a value) makes no link.
        public string Address
        {
            get { return address; }
            set
            {
                address = value;
                if (value.Length > 0)
                    cell.SetHyperlink(new XLHyperlink(new Uri(value, UriKind.RelativeOrAbsolute)));
            }
        }
    }
}
