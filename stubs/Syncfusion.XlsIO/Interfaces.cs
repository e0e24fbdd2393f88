// Stand-in for the Syncfusion.XlsIO namespace: the interfaces and enums the export code calls.
// The classes behind them (ExcelEngine.cs, Worksheet.cs) hand every call on to ClosedXML.
using System;
using System.Drawing;

namespace Syncfusion.XlsIO
{
    /// <summary>
    /// Only two versions exist here. Syncfusion's ExcelVersion also has Excel97to2003 and later
    /// versions.
    /// </summary>
    public enum ExcelVersion { Excel2007, Excel2010 }

    public enum ExcelOpenType { Automatic }

    public enum ExcelGroupBy { ByRows }

    /// <summary>
    /// Only the centre value exists here and in ExcelHAlign below. Syncfusion's alignment enums
    /// also have top, bottom, left, right and other values.
    /// </summary>
    public enum ExcelVAlign { VAlignCenter }

    public enum ExcelHAlign { HAlignCenter }

    public enum ExcelHyperLinkType { Url }

    public enum ExcelUnderline { None, Single, Double }

    public interface IApplication
    {
        IWorkbooks Workbooks { get; }
        ExcelVersion DefaultVersion { get; set; }
    }

    public interface IWorkbooks
    {
        IWorkbook Create();
        IWorkbook Open(string path, ExcelOpenType openType);
        IWorkbook this[int index] { get; }
    }

    public interface IWorkbook
    {
        ExcelVersion Version { get; set; }
        IWorksheets Worksheets { get; }
        IStyles Styles { get; }
        void Close();
        void SaveAs(string fileName);
    }

    public interface IWorksheets
    {
        int Count { get; }
        IWorksheet Create();
        IWorksheet this[int index] { get; }
    }

    public interface IStyles
    {
        bool Contains(string name);
        IStyle this[string name] { get; }
        IStyle Add(string name);
    }

    public interface IStyle
    {
        string Name { get; }
        bool IsInitialized { get; }
        string NumberFormat { get; set; }
        Color Color { get; set; }
        IFont Font { get; }
    }

    public interface IFont
    {
        bool Bold { get; set; }
        bool Italic { get; set; }
        double Size { get; set; }
        string FontName { get; set; }
        ExcelUnderline Underline { get; set; }
        Color RGBColor { get; set; }
    }

    public interface IPageSetup
    {
        bool IsSummaryRowBelow { get; set; }
    }

    public interface IWorksheet
    {
        IPageSetup PageSetup { get; }
        bool IsGridLinesVisible { get; set; }
        IWorkbook Workbook { get; }
        IRange this[int row, int column] { get; }
        IRange this[int firstRow, int firstColumn, int lastRow, int lastColumn] { get; }
        IRange Range { get; }
        IMigrantRange MigrantRange { get; }
        IHyperLinks HyperLinks { get; }
        IRange UsedRange { get; }
        void SetRowHeight(int row, double height);
        void SetColumnWidthInPixels(int column, int pixels);
    }

    public interface IRange
    {
        string Text { get; set; }
        string Value { get; set; }
        int Row { get; }
        int Column { get; }
        IWorksheet Worksheet { get; }
        IStyle CellStyle { get; }
        string CellStyleName { get; set; }
        ExcelVAlign VerticalAlignment { get; set; }
        ExcelHAlign HorizontalAlignment { get; set; }
        bool IsMerged { get; }
        IRange MergeArea { get; }
        IRange this[int row, int column] { get; }
        IRange this[int firstRow, int firstColumn, int lastRow, int lastColumn] { get; }
        IRange[] Rows { get; }
        IRange[] Columns { get; }
        void Merge();
        void Group(ExcelGroupBy groupBy);
        void CollapseGroup(ExcelGroupBy groupBy);
    }

    public interface IMigrantRange : IRange
    {
        void ResetRowColumn(int row, int column);
        void SetValue(DateTime value);
    }

    public interface IHyperLinks
    {
        IHyperLink Add(IRange range);
    }

    public interface IHyperLink
    {
        ExcelHyperLinkType Type { get; set; }
        string TextToDisplay { get; set; }
        string Address { get; set; }
    }
}
