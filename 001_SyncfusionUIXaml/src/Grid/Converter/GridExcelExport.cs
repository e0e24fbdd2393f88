/*
 * Exports a WPF SfDataGrid's collection view or its selected rows into an XlsIO workbook or into a
 * worksheet the caller supplies, and builds Excel number-format codes from the grid's column
 * settings. Each public extension method packs its arguments into an ExcelExportingOptions and
 * passes the work to a new SfDataGridToExcelConverter, so no export state carries over from one
 * call to the next. The options object holds the Excel version, start cell, page and column
 * choices and three callback delegates. The event-argument classes give handlers the worksheet and
 * cell style, and only WorkSheet and CellStyle can be reassigned. ExportFontInfo records which
 * font properties were actually changed, and GridFormatConversionHelper turns date, numeric,
 * currency, percent, mask and time-span column settings into format strings, reading numeric
 * settings through GetNumberFormatInfo.
 */
using System;
using System.Collections.Generic;
using Syncfusion.UI.Xaml.Grid;
using System.Collections.ObjectModel;
using Syncfusion.Data;
using Syncfusion.XlsIO;
using System.Globalization;
using System.Linq;
using Syncfusion.Pdf.Grid;
using Syncfusion.Pdf.Graphics;
using System.Drawing;

namespace Syncfusion.UI.Xaml.Grid.Converter
{
    /// <summary>
    /// This class have set of method to export <see cref="XlsIO.IWorksheet"/>/<see cref="XlsIO.ExcelEngine"/> from <see cref="Syncfusion.UI.Xaml.Grid.SfDataGrid"/>.
    /// </summary>
    public static class GridExcelExportExtension
    {
        #region Public Methods

        /// <summary>
        /// Exports the <see cref="ICollectionViewAdv"/> to <see cref="Syncfusion.XlsIO.ExcelEngine"/> and gets the <see cref="Syncfusion.XlsIO.ExcelEngine"/>.
        /// </summary>
        /// <param name="grid">The grid.</param>
        /// <param name="gridCollectionView">The grid collection view.</param>
        /// <returns></returns>
        public static Syncfusion.XlsIO.ExcelEngine ExportCollectionToExcel(this SfDataGrid grid, ICollectionViewAdv gridCollectionView)
        {
            // This is the shortest overload: Excel 2007 format, no handlers, and exportAllPages
            // false. Because it goes through the five-argument options constructor, outlining is
            // also off, whereas a parameterless ExcelExportingOptions defaults AllowOutlining to
            // true.
            return grid.ExportCollectionToExcel(gridCollectionView, ExcelVersion.Excel2007, null, null, false);
        }

        /// <summary>
        /// Exports the <see cref="ICollectionViewAdv"/> to <see cref="Syncfusion.XlsIO.ExcelEngine"/> and gets the <see cref="Syncfusion.XlsIO.ExcelEngine"/>.
        /// </summary>
        /// <param name="grid">The grid.</param>
        /// <param name="gridCollectionView">The grid collection view.</param>
        /// <param name="excelVersion">The excel version.</param>
        /// <returns></returns>
        public static XlsIO.ExcelEngine ExportCollectionToExcel(this SfDataGrid grid, ICollectionViewAdv gridCollectionView, ExcelVersion excelVersion)
        {
            // This overload uses the same defaults as the one above, except that the caller picks
            // the ExcelVersion. Both delegate to the full overload, so every collection export
            // passes through a single options-building path.
            return grid.ExportCollectionToExcel(gridCollectionView, excelVersion, null, null, false);
        }

        /// <summary>
        /// Exports the <see cref="ICollectionViewAdv"/> to <see cref="Syncfusion.XlsIO.ExcelEngine"/> and gets the <see cref="Syncfusion.XlsIO.ExcelEngine"/>.
        /// </summary>
        /// <param name="grid">The grid.</param>
        /// <param name="gridCollectionView">The grid collection view.</param>
        /// <param name="excelVersion">The excel version.</param>
        /// <param name="exportingHandler">The exporting handler.</param>
        /// <param name="cellsExportingHandler">The cells exporting handler.</param>
        /// <param name="exportAllPages">if set to <c>true</c> [export all pages].</param>
        /// <returns></returns>
        public static XlsIO.ExcelEngine ExportCollectionToExcel(this SfDataGrid grid, ICollectionViewAdv gridCollectionView, ExcelVersion excelVersion, GridExcelExportingEventhandler exportingHandler, GridCellExcelExportingEventHandler cellsExportingHandler, bool exportAllPages)
        {
            // The constructor takes (version, exportAllPages, allowOutlining, exporting,
            // cellsExporting), and the literal false is the outlining flag. Exports through these
            // overloads therefore always run with AllowOutlining false. The child-exporting
            // handler, start indexes, ExportMode and ExcludeColumns keep their field defaults: no
            // handler, row 1 and column 1, Value mode, and an empty list.
            var option = new ExcelExportingOptions(excelVersion, exportAllPages, false, exportingHandler, cellsExportingHandler);

            // A new options object is built on every call, so handlers and settings from one
            // export cannot reach the next one.
            return ExportToExcel(grid, gridCollectionView, option);
        }

        /// <summary>
        /// Exports to excel.
        /// </summary>
        /// <param name="grid">The grid.</param>
        /// <param name="gridCollectionView">The grid collection view.</param>
        /// <param name="excelExportingOptions">The excel exporting options.</param>
        /// <returns></returns>
        public static XlsIO.ExcelEngine ExportToExcel(this SfDataGrid grid, ICollectionViewAdv gridCollectionView, ExcelExportingOptions excelExportingOptions)
        {
            // A new converter is created for each export, so repeated or overlapping exports never
            // share a converter instance or whatever state it keeps.
            var converter = new SfDataGridToExcelConverter();

            // Nothing here disposes the returned ExcelEngine, so saving and releasing it is left
            // to the caller.
            return converter.ExportToExcel(grid, gridCollectionView, excelExportingOptions);
        }

        /// <summary>
        /// Exports to excel directly in the given worksheet.
        /// </summary>
        /// <param name="grid">The grid.</param>
        /// <param name="gridCollectionView">The grid collection view.</param>
        /// <param name="excelExportingOptions">The excel exporting options.</param>
        /// <param name="worksheet">The worksheet.</param>
        public static void ExportToExcel(this SfDataGrid grid, ICollectionViewAdv gridCollectionView, ExcelExportingOptions excelExportingOptions, IWorksheet worksheet)
        {
            // This overload writes into an existing sheet and returns nothing. The caller keeps
            // the engine that owns the sheet and decides when to save or dispose it.
            var converter = new SfDataGridToExcelConverter();
            // The converter method takes the worksheet before the options, the reverse of this
            // method's own parameter order.
            converter.ExportToExcel(grid, gridCollectionView, worksheet, excelExportingOptions);
        }

        /// <summary>
        /// Exports to excel.
        /// </summary>
        /// <param name="grid">The grid.</param>
        /// <param name="selectedItems">The selected items.</param>
        /// <param name="excelExportingOptions">The excel exporting options.</param>
        /// <returns></returns>
        public static XlsIO.ExcelEngine ExportToExcel(this SfDataGrid grid, ObservableCollection<object> selectedItems, ExcelExportingOptions excelExportingOptions)
        {
            // This overload passes the caller's selected items instead of an ICollectionViewAdv.
            // The options object reaches the converter as given, with no defaults filled in here.
            var converter = new SfDataGridToExcelConverter();

            // As with the collection-view overload, the engine is returned undisposed and belongs
            // to the caller from here on.
            return converter.ExportToExcel(grid, selectedItems, excelExportingOptions);
        }

        /// <summary>
        /// Exports to excel directly in the given worksheet.
        /// </summary>
        /// <param name="grid">The grid.</param>
        /// <param name="selectedItems">The selected items.</param>
        /// <param name="excelExportingOptions">The excel exporting options.</param>
        /// <param name="sheet">The worksheet.</param>
        public static void ExportToExcel(this SfDataGrid grid, ObservableCollection<object> selectedItems, ExcelExportingOptions excelExportingOptions, IWorksheet sheet)
        {
            // This is the worksheet variant of the selected-items export. Again, the converter
            // takes the sheet before the options, and nothing is returned.
            var converter = new SfDataGridToExcelConverter();
            converter.ExportToExcel(grid, selectedItems, sheet, excelExportingOptions);
        }
        #endregion
    }
    /// <summary>
    /// Represent the excel exporting options settings.
    /// </summary>
    public class ExcelExportingOptions
    {
        /// <summary>
        /// Holds the Column collection
        /// </summary>
        List<string> columns = new List<string>();

        /// <summary>
        /// Exclude the specified columns from the grid
        /// </summary>
        public List<string> ExcludeColumns = new List<string>();

        /// <summary>
        /// This field backs ExportAllPages. It is false unless set through the property or copied
        /// from the five-argument constructor's argument.
        /// </summary>
        bool exportAllPages;

        /// <summary>
        /// The three handler fields are null by default. The constructor can set only the exporting
        /// and cell handlers; the child handler is set only through ChildExportingEventHandler.
        /// </summary>
        GridCellExcelExportingEventHandler cellsExportingEventHandler;

        GridExcelExportingEventhandler exportingEventHandler;

        GridChildExportingEventHandler childExportingEventHandler;

        /// <summary>
        /// This field is set only through the internal GridViewDefinition property, so it stays
        /// null on an options object built by a caller.
        /// </summary>
        ViewDefinition viewDefinition;

        /// <summary>
        /// This field backs the internal ChildLevel property and is 0 until code in this assembly
        /// assigns it.
        /// </summary>
        int childLevel;

        /// <summary>
        /// This field backs the public RowIndex and defaults to 0. It is separate from
        /// startRowIndex, which defaults to 1.
        /// </summary>
        int rowIndex;

        /// <summary>
        /// This field stays null unless a caller assigns ExportPageOptions.
        /// </summary>
        ExportPageOptions exportPageOptions;

        /// <summary>
        /// Stacked headers and merged cells are both off by default and are switched on only
        /// through their public properties.
        /// </summary>
        bool exportStackedHeaders = false;

        /// <summary>
        /// The default matches the version the shortest extension overload passes, so both routes
        /// start at Excel 2007.
        /// </summary>
        ExcelVersion excelVersion = ExcelVersion.Excel2007;

        /// <summary>
        /// This field starts as true, but the five-argument constructor always overwrites it. Which
        /// constructor is used therefore decides the default.
        /// </summary>
        bool allowOutlining = true;

        /// <summary>
        /// XlsIO counts rows and columns from 1, so a start row of 1 and a start column of 1 name
        /// cell A1. The setters below do no range check.
        /// </summary>
        int startColumnIndex = 1;

        int startRowIndex = 1;

        /// <summary>
        /// Value is the default ExportMode and stays in place unless the ExportMode property is
        /// set.
        /// </summary>
        ExportMode exportMode = ExportMode.Value;

        bool exportMergedCells = false;

        /// <summary>
        /// This field stays null until code in this assembly assigns it through the internal
        /// CoveredCells property.
        /// </summary>
        CoveredCellInfoCollection coveredCells;

        /// <summary>
        /// This field backs the public ExportUnBoundRows property and is false by default.
        /// </summary>
        bool exportUnBoundRows;

        #region Internal Fields

        /// <summary>
        /// These IStyle fields are internal and have no public setter, so callers cannot assign
        /// them; they stay null until code in this assembly fills them.
        /// </summary>
        internal IStyle HeaderCellStyle;

        internal IStyle RecordCellStyle;

        internal IStyle GroupCaptionCellStyle;

        internal IStyle GroupSummaryCellStyle;

        internal IStyle TableSummaryCellStyle;

        internal IStyle TopTableSummaryCellStyle;

        internal IStyle StackedHeaderCellStyle;
        
        internal IStyle FrozenUnBoundCellStyle;

        internal IStyle TopUnBoundCellStyle;

        internal IStyle FooterUnBoundCellStyle;

        internal IStyle BottomUnBoundCellStyle;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ExcelExportingOptions"/> class.
        /// </summary>
        public ExcelExportingOptions()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExcelExportingOptions"/> class.
        /// </summary>
        /// <param name="ExcelVersion">The excel version.</param>
        /// <param name="ExportAllPages">if set to <c>true</c> [export all pages].</param>
        /// <param name="AllowOutlining">if set to <c>true</c> [allow outlining].</param>
        /// <param name="ExportingEventHandler">The exporting event handler.</param>
        /// <param name="CellsExportingEventHandler">The cells exporting event handler.</param>
        public ExcelExportingOptions(ExcelVersion ExcelVersion, bool ExportAllPages, bool AllowOutlining, GridExcelExportingEventhandler ExportingEventHandler, GridCellExcelExportingEventHandler CellsExportingEventHandler)
        {
            // The parameters are PascalCase and share the property names, so inside this
            // constructor ExcelVersion means the parameter. Each line writes the lower-case
            // backing field directly, and every field not listed keeps its initializer value.
            excelVersion = ExcelVersion;
            exportAllPages = ExportAllPages;
            allowOutlining = AllowOutlining;
            exportingEventHandler = ExportingEventHandler;
            cellsExportingEventHandler = CellsExportingEventHandler;
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// Gets or sets the child level.
        /// </summary>
        /// <value>The child level.</value>
        internal int ChildLevel
        {
            // ChildLevel is internal and does no validation, so any int, including a negative one,
            // is stored as given.
            get { return childLevel; }
            set { childLevel = value; }
        }

        /// <summary>
        /// Gets or sets the grid view definition.
        /// </summary>
        /// <value>The grid view definition.</value>
        internal ViewDefinition GridViewDefinition
        {
            // GridViewDefinition and CoveredCells are internal pass-throughs with no checks; null
            // is accepted and stored.
            get { return viewDefinition; }
            set { viewDefinition = value; }
        }

        /// <summary>
        /// Gets or sets the covered cells.
        /// </summary>
        /// <value>The covered cells.</value>
        internal CoveredCellInfoCollection CoveredCells
        {
            get { return coveredCells; }
            set { coveredCells = value; }
        }

        /// <summary>
        /// Only group column descriptions count will accessed
        /// </summary>
        internal int GroupColumnDescriptionsCount { get; set; }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the columns.
        /// </summary>
        /// <value>The columns.</value>
        public List<string> Columns
        {
            // The getter returns the live list, which starts empty. Callers can add or remove
            // column names in place, even though only code in this assembly can replace the list
            // itself.
            get { return columns; }
            internal set { columns = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [allow outlining].
        /// </summary>
        /// <value><c>true</c> if [allow outlining]; otherwise, <c>false</c>.</value>
        public bool AllowOutlining
        {
            // This setter and the others below simply store the value; nothing here validates the
            // value or reacts to the change.
            get { return allowOutlining; }
            set { allowOutlining = value; }
        }

        /// <summary>
        /// Gets or sets the cells exporting event handler.
        /// </summary>
        /// <value>The cells exporting event handler.</value>
        public GridCellExcelExportingEventHandler CellsExportingEventHandler
        {
            get { return cellsExportingEventHandler; }
            set { cellsExportingEventHandler = value; }
        }

        /// <summary>
        /// Gets or sets the child exporting event handler.
        /// </summary>
        /// <value>The child exporting event handler.</value>
        public GridChildExportingEventHandler ChildExportingEventHandler
        {
            get { return childExportingEventHandler; }
            set { childExportingEventHandler = value; }
        }

        /// <summary>
        /// Gets or sets the excel version.
        /// </summary>
        /// <value>The excel version.</value>
        public ExcelVersion ExcelVersion
        {
            get { return excelVersion; }
            set { excelVersion = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [export all pages].
        /// </summary>
        /// <value><c>true</c> if [export all pages]; otherwise, <c>false</c>.</value>
        public bool ExportAllPages
        {
            // ExportAllPages is false unless set, here or through the five-argument constructor.
            get { return exportAllPages; }
            set { exportAllPages = value; }
        }

        /// <summary>
        /// Gets or sets the exporting event handler.
        /// </summary>
        /// <value>The exporting event handler.</value>
        public GridExcelExportingEventhandler ExportingEventHandler
        {
            // Handlers are stored by reference, so assigning null removes a handler that was set
            // earlier.
            get { return exportingEventHandler; }
            set { exportingEventHandler = value; }
        }

        /// <summary>
        /// Gets or sets the start index of the column.
        /// </summary>
        /// <value>The start index of the column.</value>
        public int StartColumnIndex
        {
            // No check is made here, so values below 1 are stored even though XlsIO indexes from
            // 1.
            get { return startColumnIndex; }
            set { startColumnIndex = value; }
        }

        /// <summary>
        /// Gets or sets the start index of the row.
        /// </summary>
        /// <value>The start index of the row.</value>
        public int StartRowIndex
        {
            get { return startRowIndex; }
            set { startRowIndex = value; }
        }

        /// <summary>
        /// Gets or sets the export page options.
        /// </summary>
        /// <value>
        /// The export page options.
        /// </value>
        public ExportPageOptions ExportPageOptions
        {
            // This property returns null until a caller assigns a value.
            get { return exportPageOptions; }
            set { exportPageOptions = value; }
        }

        /// <summary>
        /// Gets or sets the export mode.
        /// </summary>
        /// <value>
        /// The export mode.
        /// </value>
        public ExportMode ExportMode 
        { 
            get { return exportMode; }
            set { exportMode = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [export stacked headers].
        /// </summary>
        /// <value>
        /// <c>true</c> if [export stacked headers]; otherwise, <c>false</c>.
        /// </value>
        public bool ExportStackedHeaders 
        {
            get { return exportStackedHeaders; }
            set { exportStackedHeaders = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [export unbound rows].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [export unbound rows]; otherwise, <c>false</c>.
        /// </value>
        public bool ExportUnBoundRows
        {
            // Note the capital B in UnBound. This property reads and writes exportUnBoundRows, and
            // its default is false.
            get { return exportUnBoundRows; }
            set { exportUnBoundRows = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [export merged cells].
        /// </summary>
        /// <value>
        /// <c>true</c> if [export merged cells]; otherwise, <c>false</c>.
        /// </value>
        public bool ExportMergedCells 
        {
            get { return exportMergedCells; }
            set { exportMergedCells = value; }
        }

        /// <summary>
        /// Gets or sets the row position.
        /// </summary>
        /// <value>The row position.</value>
        public int RowIndex 
        { 
            // RowIndex is a plain stored int with no validation and no link to StartRowIndex in
            // this class.
            get { return rowIndex; } 
            set { rowIndex = value; } 
        }
        #endregion 
    }

    /// <summary>
    /// Represent the Exporting event arguments.
    /// </summary>
    public sealed class GridExcelExportingEventArgs : GridHandledEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GridExcelExportingEventArgs"/> class.
        /// </summary>
        /// <param name="worksheet">The worksheet.</param>
        /// <param name="exportCellType">Type of the export cell.</param>
        /// <param name="exportCellStyle">The export cell style.</param>
        /// <param name="dataGrid">The data grid.</param>
        public GridExcelExportingEventArgs(Syncfusion.XlsIO.IWorksheet worksheet, ExportCellType exportCellType, ExportCellStyle exportCellStyle, object dataGrid)
            : base(dataGrid)
        {
            // This constructor leaves Style null and Level 0; only the six-argument constructor
            // sets them.
            this.WorkSheet = worksheet;
            this.CellType = exportCellType;
            this.CellStyle = exportCellStyle;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GridExcelExportingEventArgs"/> class.
        /// </summary>
        /// <param name="worksheet">The worksheet.</param>
        /// <param name="exportCellType">Type of the export cell.</param>
        /// <param name="style">The export cell style.</param>
        /// <param name="exportCellStyle">The export cell style.</param>
        /// <param name="childLevel">The child level.</param>
        /// <param name="dataGrid">The data grid.</param>
        public GridExcelExportingEventArgs(Syncfusion.XlsIO.IWorksheet worksheet, ExportCellType exportCellType, Syncfusion.XlsIO.IStyle style, ExportCellStyle exportCellStyle, int childLevel, object dataGrid)
            : base(dataGrid)
        {
            // Both the XlsIO IStyle and the ExportCellStyle are kept. Style has a private setter,
            // so handlers can only read it, while CellStyle and WorkSheet have public setters a
            // handler may use to replace them.
            WorkSheet = worksheet;
            CellType = exportCellType;
            CellStyle = exportCellStyle;
            Level = childLevel;
            // Style is stored as given; nothing here copies or checks it, so a null style stays
            // null.
            Style = style;
        }

        /// <summary>
        /// Gets or sets the work sheet.
        /// </summary>
        /// <value>The work sheet.</value>
        public IWorksheet WorkSheet { get; set; }

        /// <summary>
        /// Gets or sets the type of the export cell.
        /// </summary>
        /// <value>The type of the export cell.</value>
        public ExportCellType CellType { get; private set; }

        /// <summary>
        /// Gets or sets the Style.
        /// </summary>
        /// <value>The Style.</value>
        public Syncfusion.XlsIO.IStyle Style { get; private set; }

        /// <summary>
        /// Gets or sets the export cell style.
        /// </summary>
        /// <value>The export cell style.</value>
        public ExportCellStyle CellStyle { get; set; }

        /// <summary>
        /// Gets or sets the level.
        /// </summary>
        /// <value>The level.</value>
        public int Level { get; private set; }
    }

    /// <summary>
    /// Represent the child grid exporting event arguments.
    /// </summary>
    public sealed class GridChildExportingEventArgs : GridCancelEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="GridChildExportingEventArgs"/> class.
        /// </summary>
        /// <param name="nodeEntry">The node entry.</param>
        /// <param name="relationalColumn">The relational column.</param>
        /// <param name="childLevel">The child level.</param>
        /// <param name="excludeColumns">The ExcludeColumns.</param>
        /// <param name="dataGrid">The data grid.</param>
        public GridChildExportingEventArgs(object nodeEntry, string relationalColumn, int childLevel, List<string> excludeColumns, SfDataGrid dataGrid)
            : base(dataGrid)
        {
            // The list reference passed in is stored, not copied. Although the ExcludeColumns
            // setter is private, a handler can still add or remove names in that same list object,
            // and the caller's list sees those changes.
            NodeEntry = nodeEntry;
            RelationalColumn = relationalColumn;
            // Level is fixed at construction, because every property of this class has a private
            // setter.
            Level = childLevel;
            ExcludeColumns = excludeColumns;
        }

        /// <summary>
        /// Gets or sets the exclude columns.
        /// </summary>
        /// <value>
        /// The exclude columns.
        /// </value>
        public List<string> ExcludeColumns { get; private set; }

        /// <summary>
        /// Gets or sets the node entry.
        /// </summary>
        /// <value>The node entry.</value>
        public object NodeEntry { get; private set; }

        /// <summary>
        /// Gets or sets the relational column.
        /// </summary>
        /// <value>The relational column.</value>
        public string RelationalColumn { get; private set; }

        /// <summary>
        /// Gets or sets the level.
        /// </summary>
        /// <value>The level.</value>
        public int Level { get; private set; }
    }

    /// <summary>
    /// Represent the Excel exporting event handler.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="Syncfusion.UI.Xaml.Grid.Converter.GridExcelExportingEventArgs"/> instance containing the event data.</param>
    public delegate void GridExcelExportingEventhandler(object sender, GridExcelExportingEventArgs e);

    /// <summary>
    /// Represent the child exporting event handler.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="Syncfusion.UI.Xaml.Grid.Converter.GridChildExportingEventArgs"/> instance containing the event data.</param>
    public delegate void GridChildExportingEventHandler(object sender, GridChildExportingEventArgs e);

    /// <summary>
    /// Represent the export cell style.
    /// </summary>
    public class ExportCellStyle
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportCellStyle"/> class.
        /// </summary>
        public ExportCellStyle()
        {
            // Both constructors create a new ExportFontInfo, so FontInfo is not null right after
            // construction and no two styles share a font object. Later assignment through the
            // public setter can still make it null or shared.
            FontInfo = new ExportFontInfo();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExportCellStyle"/> class.
        /// </summary>
        /// <param name="backGroundBrush">The back ground brush.</param>
        /// <param name="foreGroundBrush">The fore ground brush.</param>
        public ExportCellStyle(System.Windows.Media.Brush backGroundBrush, System.Windows.Media.Brush foreGroundBrush)
        {
            // Brushes are stored as given and may be null; the parameterless constructor leaves
            // both brushes null.
            BackGroundBrush = backGroundBrush;

            ForeGroundBrush = foreGroundBrush;

            FontInfo = new ExportFontInfo();
        }


        /// <summary>
        /// Gets or sets the back ground brush.
        /// </summary>
        /// <value>The back ground brush.</value>
        public System.Windows.Media.Brush BackGroundBrush { get; set; }

        /// <summary>
        /// Gets or sets the fore ground brush.
        /// </summary>
        /// <value>The fore ground brush.</value>
        public System.Windows.Media.Brush ForeGroundBrush { get; set; }

        /// <summary>
        /// Gets or sets the font info.
        /// </summary>
        /// <value>The font info.</value>
        public ExportFontInfo FontInfo { get; set; }
    }

    /// <summary>
    /// Class which holds the font information.
    /// </summary>
    public class ExportFontInfo
    {
        #region Data Members

        /// <summary>
        /// Holds the font bold property
        /// </summary>
        bool _bold;

        /// <summary>
        /// Holds the font italic property
        /// </summary>
        bool _italic;

        /// <summary>
        /// Holds the font size property
        /// </summary>
        double _size = 11;

        /// <summary>
        /// Holds the font name property
        /// </summary>
        string _fontName = "Calibri";

        /// <summary>
        /// Holds the font underline property
        /// </summary>
        ExcelUnderline _underline;

        #endregion

        #region Internal Fields
        /// <summary>
        /// Each flag turns true only when its setter receives a value that differs from the current
        /// one, and nothing in this class sets a flag back to false. For example, Size = 11 on a
        /// new instance leaves isFontSizeChanged false, because 11 is already the default. Bold =
        /// true followed by Bold = false leaves isBoldChanged true even though the value is back to
        /// its default.
        /// </summary>
        internal bool isBoldChanged;
        internal bool isItalicChanged;
        internal bool isFontSizeChanged;
        internal bool isFontNameChanged;
        internal bool isUnderlineChanged;
        #endregion

        #region Public Properties
        #region Properties
        /// <summary>
        /// Gets or sets the bold.
        /// </summary>
        /// <value>The bold.</value>
        public bool Bold
        {
            get
            {
                return this._bold;
            }
            set
            {
                // The comparison guards the flag, so assigning the current value again changes
                // nothing. Italic, Size, Underline and FontName follow the same rule.
                if (_bold != value)
                {
                    this._bold = value;
                    this.isBoldChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the italic.
        /// </summary>
        /// <value>The italic.</value>
        public bool Italic
        {
            get
            {
                return this._italic;
            }
            set
            {
                if (_italic != value)
                {
                    this._italic = value;
                    this.isItalicChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the size.
        /// </summary>
        /// <value>The size.</value>
        public double Size
        {
            get
            {
                return this._size;
            }
            set
            {
                // This is an exact double comparison, so 11.0 equals the default 11 and raises no
                // flag, while 11.5 does.
                if (_size != value)
                {
                    this._size = value;
                    this.isFontSizeChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the underline.
        /// </summary>
        /// <value>The underline.</value>
        public ExcelUnderline Underline
        {
            get
            {
                return this._underline;
            }
            set
            {
                // _underline starts at the enum's zero value, so assigning that same value leaves
                // isUnderlineChanged false.
                if (_underline != value)
                {
                    this._underline = value;
                    this.isUnderlineChanged = true;
                }
            }
        }

        /// <summary>
        /// Gets or sets the name of the font.
        /// </summary>
        /// <value>The name of the font.</value>
        public string FontName
        {
            get
            {
                return this._fontName;
            }
            set
            {
                // The string != operator compares by value and is case-sensitive, so "calibri"
                // counts as a change from the default "Calibri", and assigning null also counts as
                // a change.
                if (_fontName != value)
                {
                    this._fontName = value;
                    this.isFontNameChanged = true;
                }
            }
        }
        #endregion
        #endregion
    }

    /// <summary>
    /// Specifies callback delegate for configuring and customizing cells <see cref="SfDataGrid"/> as <see cref="XlsIO.IWorksheet"/>. 
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="Syncfusion.UI.Xaml.Grid.Converter.GridExcelExportingEventArgs"/> instance containing the event data.</param>
    public delegate void GridCellExcelExportingEventHandler(object sender, GridExcelExportingEventArgs e);

    /// <summary>
    /// This class contains methods to convert number format settings of <see cref="SfDataGrid"/> to its equivalent Excel format format.
    /// </summary>
    public static class GridFormatConversionHelper
    {
        #region Internal Methods      

        /// <summary>
        /// Converts the number format to Excel.
        /// </summary>
        /// <param name="gridColumn">The grid column.</param>
        /// <returns></returns>
        internal static string ConvertNumberFormatToExcel(GridColumnBase gridColumn)
        {
            // "General" is kept for any column type not matched below, and for a mask column whose
            // Mask is null or empty.
            var columnFormat = "General";

            // negativeFormat is used only by the numeric, currency and percent branches, each of
            // which overwrites it before use.
            var negativeFormat = string.Empty;

            // The branches are tested in order and the first match wins. Here the numeric test
            // runs before the currency and percent tests, the reverse of the order in
            // GetNumberFormatInfo.
            if (gridColumn is GridDateTimeColumn)
            {
                var dateTimeColumn = gridColumn as GridDateTimeColumn;

                // Pattern selects which string from the column's DateTimeFormat is copied. That
                // .NET pattern string is used as the Excel format as it stands, with no
                // translation of individual specifiers.
                var pattern = dateTimeColumn.Pattern;

                var info = dateTimeColumn.DateTimeFormat;

                switch (pattern)
                {
                    case Windows.Shared.DateTimePattern.ShortDate:
                        columnFormat = info.ShortDatePattern;
                        break;
                    case Windows.Shared.DateTimePattern.LongDate:
                        columnFormat = info.LongDatePattern;
                        break;
                    case Windows.Shared.DateTimePattern.LongTime:
                        columnFormat = info.LongTimePattern;
                        break;
                    case Windows.Shared.DateTimePattern.ShortTime:
                        columnFormat = info.ShortTimePattern;
                        break;
                    case Windows.Shared.DateTimePattern.FullDateTime:
                        columnFormat = info.FullDateTimePattern;
                        break;
                    case Windows.Shared.DateTimePattern.RFC1123:
                        columnFormat = info.RFC1123Pattern;
                        break;
                    case Windows.Shared.DateTimePattern.SortableDateTime:
                        columnFormat = info.SortableDateTimePattern;
                        break;
                    case Windows.Shared.DateTimePattern.UniversalSortableDateTime:
                        columnFormat = info.UniversalSortableDateTimePattern;
                        break;
                    case Windows.Shared.DateTimePattern.YearMonth:
                        columnFormat = info.YearMonthPattern;
                        break;
                    case Windows.Shared.DateTimePattern.MonthDay:
                        columnFormat = info.MonthDayPattern;
                        break;
                    // A custom pattern is copied word for word. A null CustomPattern therefore
                    // makes the method return null.
                    case Windows.Shared.DateTimePattern.CustomPattern:
                        columnFormat = dateTimeColumn.CustomPattern;
                        break;
                    // Any other pattern value falls back to the short date pattern, the same
                    // result as ShortDate.
                    default:
                        columnFormat = info.ShortDatePattern;
                        break;
                }
            }
            else if (gridColumn is GridNumericColumn)
            {
                // Only NumberDecimalDigits and NumberNegativePattern are read below. The
                // separators that GetNumberFormatInfo copies are not used, and this branch adds no
                // thousands grouping.
                var numberFormat = GetNumberFormatInfo(gridColumn);

                //0.00_);(0.00);        

                columnFormat = "0";

                // This appends one "0" per decimal digit after a "."; for example, 3 digits give
                // "0.000". With 0 digits the format stays "0" and has no decimal point.
                if (numberFormat.NumberDecimalDigits > 0)
                {
                    columnFormat += ".";

                    for (var i = 0; i < numberFormat.NumberDecimalDigits; i++)
                    {
                        columnFormat += "0";
                    }
                }

                // NumberNegativePattern values 0 to 4 map onto Excel negative sections, and any
                // other value falls back to the parenthesised form used for 0.
                switch (numberFormat.NumberNegativePattern)
                {
                    case 0:
                        negativeFormat = "(" + columnFormat + ")";
                        break;
                    case 1:
                        negativeFormat = "-" + columnFormat;
                        break;
                    case 2:
                        negativeFormat = "- " + columnFormat;
                        break;
                    case 3:
                        negativeFormat = columnFormat + "-";
                        break;
                    case 4:
                        negativeFormat = columnFormat + " -";
                        break;
                    default:
                        negativeFormat = "(" + columnFormat + ")";
                        break;
                }

                // "_)" reserves the width of ")" in the positive section, so positive values line
                // up with parenthesised negatives. Excel uses the section after ";" for negative
                // values and shows them without their own minus sign. Trace: with 2 digits and
                // pattern 1, "0.00" becomes "-0.00", giving "0.00_);-0.00".
                columnFormat = columnFormat + "_);" + negativeFormat;
            }
            else if (gridColumn is GridCurrencyColumn)
            {
                // Unlike the numeric branch, currency starts from "#,##0" and so shows thousands
                // grouping.
                var currencyFormat = GetNumberFormatInfo(gridColumn);

                // $0.00_);($0.00);

                columnFormat = "#,##0";

                string positiveFormat;

                // "[$...]" is Excel's bracketed currency-symbol syntax, so the symbol appears as
                // literal text; the symbol "$" becomes "[$$]".
                var symbol = "[$" + currencyFormat.CurrencySymbol + "]";

                if (currencyFormat.CurrencyDecimalDigits > 0)
                {
                    columnFormat += ".";

                    for (var i = 0; i < currencyFormat.CurrencyDecimalDigits; i++)
                    {
                        columnFormat += "0";
                    }
                }

                // Positive patterns 0 to 3 place the symbol before or after the number, with or
                // without a space. Any other value falls back to pattern 0.
                switch (currencyFormat.CurrencyPositivePattern)
                {
                    case 0:
                        positiveFormat = symbol + columnFormat;
                        break;
                    case 1:
                        positiveFormat = columnFormat + symbol;
                        break;
                    case 2:
                        positiveFormat = symbol + " " + columnFormat;
                        break;
                    case 3:
                        positiveFormat = columnFormat + " " + symbol;
                        break;
                    default:
                        positiveFormat = symbol + columnFormat;
                        break;
                }

                // Negative patterns 0 to 15 each place the minus sign or parentheses, the symbol
                // and a space in a different order. For example, pattern 8 with "$" and 2 digits
                // gives "-#,##0.00 [$$]", and any other value falls back to pattern 0.
                switch (currencyFormat.CurrencyNegativePattern)
                {
                    case 0:
                        negativeFormat = "(" + symbol + columnFormat + ")";
                        break;
                    case 1:
                        negativeFormat = "-" + symbol + columnFormat;
                        break;
                    case 2:
                        negativeFormat = symbol + "-" + columnFormat;
                        break;
                    case 3:
                        negativeFormat = symbol + columnFormat + "-";
                        break;
                    case 4:
                        negativeFormat = "(" + columnFormat + symbol + ")";
                        break;
                    case 5:
                        negativeFormat = "-" + columnFormat + symbol;
                        break;
                    case 6:
                        negativeFormat = columnFormat + "-" + symbol;
                        break;
                    case 7:
                        negativeFormat = columnFormat + symbol + "-";
                        break;
                    case 8:
                        negativeFormat = "-" + columnFormat + " " + symbol;
                        break;
                    case 9:
                        negativeFormat = "-" + symbol + " " + columnFormat;
                        break;
                    case 10:
                        negativeFormat = columnFormat + " " + symbol + "-";
                        break;
                    case 11:
                        negativeFormat = symbol + " " + columnFormat + "-";
                        break;
                    case 12:
                        negativeFormat = symbol + " -" + columnFormat;
                        break;
                    case 13:
                        negativeFormat = columnFormat + "- " + symbol;
                        break;
                    case 14:
                        negativeFormat = "(" + symbol + " " + columnFormat + ")";
                        break;
                    case 15:
                        negativeFormat = "(" + columnFormat + " " + symbol + ")";
                        break;
                    default:
                        negativeFormat = "(" + symbol + columnFormat + ")";
                        break;
                }

                // Trace: with 2 digits, symbol "$", positive pattern 0 and negative pattern 0, the
                // result is "[$$]#,##0.00_);([$$]#,##0.00)".
                columnFormat = positiveFormat + "_);" + negativeFormat;
            }
            else if (gridColumn is GridPercentColumn)
            {
                // Percent has no grouping and starts from "0", like the numeric branch.
                var percentFormat = GetNumberFormatInfo(gridColumn);

                columnFormat = "0";

                string positiveFormat;

                // The percent symbol goes into the same "[$...]" wrapper, so "%" becomes "[$%]"
                // and is written as literal text.
                var symbol = "[$" + percentFormat.PercentSymbol + "]";

                if (percentFormat.PercentDecimalDigits > 0)
                {
                    columnFormat += ".";

                    for (var i = 0; i < percentFormat.PercentDecimalDigits; i++)
                    {
                        columnFormat += "0";
                    }
                }

                // Positive patterns 0 to 3 place the symbol after or before the number, with or
                // without a space, and other values fall back to pattern 0. Trace: with 1 digit,
                // symbol "%", positive pattern 1 and negative pattern 1, the result is
                // "0.0[$%]_);-0.0[$%]".
                switch (percentFormat.PercentPositivePattern)
                {
                    case 0:
                        positiveFormat = columnFormat + " " + symbol;
                        break;
                    case 1:
                        positiveFormat = columnFormat + symbol;
                        break;
                    case 2:
                        positiveFormat = symbol + columnFormat;
                        break;
                    case 3:
                        positiveFormat = symbol + " " + columnFormat;
                        break;
                    default:
                        positiveFormat = columnFormat + " " + symbol;
                        break;
                }

                // Negative patterns 0 to 11 each produce a distinct layout, and any other value
                // falls back to pattern 0, "-" + digits + " " + symbol.
                switch (percentFormat.PercentNegativePattern)
                {
                    case 0:
                        negativeFormat = "-" + columnFormat + " " + symbol;
                        break;
                    case 1:
                        negativeFormat = "-" + columnFormat + symbol;
                        break;
                    case 2:
                        negativeFormat = "-" + symbol + columnFormat;
                        break;
                    case 3:
                        negativeFormat = symbol + "-" + columnFormat;
                        break;
                    case 4:
                        negativeFormat = symbol + columnFormat + "-";
                        break;
                    case 5:
                        negativeFormat = columnFormat + "-" + symbol;
                        break;
                    case 6:
                        negativeFormat = columnFormat + symbol + "-";
                        break;
                    case 7:
                        negativeFormat = "-" + symbol + " " + columnFormat;
                        break;
                    case 8:
                        negativeFormat = columnFormat + " " + symbol + "-";
                        break;
                    case 9:
                        negativeFormat = symbol + " " + columnFormat + "-";
                        break;
                    case 10:
                        negativeFormat = symbol + " -" + columnFormat;
                        break;
                    case 11:
                        negativeFormat = columnFormat + "- " + symbol;
                        break;
                    default:
                        negativeFormat = "-" + columnFormat + " " + symbol;
                        break;
                }

                columnFormat = positiveFormat + "_);" + negativeFormat;
            }
            else if (gridColumn is GridMaskColumn)
            {
                // The mask is converted character by character rather than parsed.
                var maskedColumn = gridColumn as GridMaskColumn;

                var maskformat = maskedColumn.Mask;

                if (!string.IsNullOrEmpty(maskformat))
                {
                    columnFormat = maskformat;

                    // '9' and '#' become the digit placeholder '0', and ':' becomes '.'. For
                    // example, "99:99" becomes "00.00" and "(999) 999-9999" becomes "(000)
                    // 000-0000". All other mask characters pass through unchanged.
                    columnFormat = columnFormat.Replace('9', '0');

                    columnFormat = columnFormat.Replace('#', '0');

                    columnFormat = columnFormat.Replace(':', '.');
                }
            }
            else if (gridColumn is GridTimeSpanColumn)
            {
                // Format is read with no null check. Enumerable.Count on a null string throws
                // ArgumentNullException, so a non-null Format is a precondition for this branch.
                columnFormat = (gridColumn as GridTimeSpanColumn).Format;

                // This counts every 'z' in the whole string, not only one run of adjacent
                // characters.
                var zCount = columnFormat.Count(character => character == 'z');

                // With fewer than four, each 'z' becomes '0'; for example, "hh:mm:ss.zz" becomes
                // "hh:mm:ss.00". A format with no 'z' is returned unchanged.
                if (zCount < 4)
                {
                    columnFormat = columnFormat.Replace('z', '0');
                }
                else
                {
                    // With four or more, zCount characters are removed starting at the first 'z',
                    // and then "000" is appended. For example, "hh:mm:ss.zzzz" has its first 'z'
                    // at index 9, which leaves "hh:mm:ss." and gives "hh:mm:ss.000". If the z's
                    // are not adjacent, or not at the end, other characters are removed too and
                    // "000" still lands at the end.
                    columnFormat = columnFormat.Remove(columnFormat.IndexOf('z'), zCount);
                    columnFormat += "000";
                }
            }

            return columnFormat;
        }

        /// <summary>
        /// Gets the number format info.
        /// </summary>
        /// <param name="gridColumn">The grid column.</param>
        /// <returns></returns>
        internal static NumberFormatInfo GetNumberFormatInfo(GridColumnBase gridColumn)
        {
            // Checks run in the order currency, percent, numeric, and each check returns at once.
            // A column that passes more than one test therefore gets the settings of the first
            // match.
            if (gridColumn is GridCurrencyColumn)
            {
                var format = gridColumn as GridCurrencyColumn;

                // A new instance is created on each call and only the currency fields are copied;
                // everything else keeps NumberFormatInfo's culture-independent defaults. Its
                // setters check their input, so an out-of-range pattern or digit count, or a null
                // symbol or separator, throws at this point.
                var currencyInfo = new NumberFormatInfo();

                currencyInfo.CurrencyDecimalDigits = format.CurrencyDecimalDigits;

                currencyInfo.CurrencyDecimalSeparator = format.CurrencyDecimalSeparator;

                currencyInfo.CurrencyGroupSeparator = format.CurrencyGroupSeparator;

                currencyInfo.CurrencyNegativePattern = format.CurrencyNegativePattern;

                currencyInfo.CurrencyPositivePattern = format.CurrencyPositivePattern;

                currencyInfo.CurrencySymbol = format.CurrencySymbol;

                return currencyInfo;
            }

            if (gridColumn is GridPercentColumn)
            {
                var format = gridColumn as GridPercentColumn;

                // The percent branch copies only the percent fields. The currency and number
                // fields of this instance keep their defaults.
                var percentInfo = new NumberFormatInfo();

                percentInfo.PercentDecimalDigits = format.PercentDecimalDigits;

                percentInfo.PercentDecimalSeparator = format.PercentDecimalSeparator;

                percentInfo.PercentGroupSeparator = format.PercentGroupSeparator;

                percentInfo.PercentNegativePattern = format.PercentNegativePattern;

                percentInfo.PercentPositivePattern = format.PercentPositivePattern;

                percentInfo.PercentSymbol = format.PercentSymbol;

                return percentInfo;
            }

            if (gridColumn is GridNumericColumn)
            {
                var format = gridColumn as GridNumericColumn;

                var numberInfo = new NumberFormatInfo();

                // Numeric columns copy four number fields. NumberFormatInfo has no positive number
                // pattern, so none is copied.
                numberInfo.NumberDecimalDigits = format.NumberDecimalDigits;

                numberInfo.NumberDecimalSeparator = format.NumberDecimalSeparator;

                numberInfo.NumberGroupSeparator = format.NumberGroupSeparator;

                numberInfo.NumberNegativePattern = format.NumberNegativePattern;

                return numberInfo;
            }

            // Any other column type gets a default NumberFormatInfo. ConvertNumberFormatToExcel
            // calls this method only from its numeric, currency and percent branches.
            return new NumberFormatInfo();
        }
        #endregion
    }
}
