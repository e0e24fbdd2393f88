/*
 * Holds the settings a tree-grid PDF export reads: column include and exclude lists, styles for
 * header, stacked header and record cells, grid layout and overflow, sizing flags, and optional
 * handlers for each cell and for page header/footer. The constructor fills every style and the
 * layout format with defaults, so callers can adjust the existing objects instead of building new
 * ones. RowIndex and PdfGridLayoutFormat are internal, and Columns can only be replaced
 * internally.
 */
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Grid;
using System.Collections.Generic;
using System.Drawing;
using Syncfusion.UI.Xaml.Grid.Converter;

namespace Syncfusion.UI.Xaml.TreeGrid.Converter
{
    public class TreeGridPdfExportingOptions
    {
        #region"Variables"

        List<string> excludeColumns = new List<string>();
        /// <summary>
        /// Flags left unassigned start false, so stacked headers, auto column width and
        /// fit-to-one-page are off until set. Row height auto-sizing and format export start on.
        /// </summary>
        bool exportStackedHeaders;
        int rowIndex;
        bool autoColumnWidth;
        bool autoRowHeight = true;
        bool treeGridExportFormat = true;
        List<string> columns = new List<string>();
        bool fitAllColumnsInSinglePage;
        PdfGridStyle _pdfGridStyle;
        PdfGridCellStyle _headerCellStyle;
        PdfGridCellStyle _recordCellStyle;
        PdfGridLayoutFormat _pdfGridLayoutFormat;
        PdfGridCellStyle _stackedHeaderCellStyle;

        #endregion

        #region "Constructor"

        public TreeGridPdfExportingOptions()
        {
            // The Paginate layout lets a long grid continue onto the following pages.
            _pdfGridLayoutFormat = new PdfGridLayoutFormat() { Layout = PdfLayoutType.Paginate, Break = PdfLayoutBreakType.FitPage };
            // Columns that overflow horizontally move to a next page, and cell padding is 3, 3, 2,
            // 2.
            _pdfGridStyle = new PdfGridStyle() { HorizontalOverflowType = PdfHorizontalOverflowType.NextPage, CellPadding = new PdfPaddings(3, 3, 2, 2) };
             // Headers use 10 pt Segoe UI, and this Font object seeds both header styles before
             // the variable is reassigned to 9 pt for records.
             Font font = new Font("Segoe UI", 10, FontStyle.Regular);
            _headerCellStyle = new PdfGridCellStyle() { Font = new PdfTrueTypeFont(font, true), StringFormat = new PdfStringFormat(PdfTextAlignment.Center, PdfVerticalAlignment.Middle) };
            // Each style gets its own dark gray pen, 0.2 wide, on all borders.
            _headerCellStyle.Borders.All = new PdfPen(PdfBrushes.DarkGray, 0.2f);
            _stackedHeaderCellStyle = new PdfGridCellStyle() { Font = new PdfTrueTypeFont(font, true), StringFormat = new PdfStringFormat(PdfTextAlignment.Center, PdfVerticalAlignment.Middle) };
            _stackedHeaderCellStyle.Borders.All = new PdfPen(PdfBrushes.DarkGray, 0.2f);
            // Reassigning the local variable leaves the header styles unchanged, because they
            // already wrap the 10 pt font.
            font = new Font("Segoe UI", 9, FontStyle.Regular);
            // Unlike the header styles, no StringFormat is set here, so this style does not centre
            // record text.
            _recordCellStyle = new PdfGridCellStyle() { Font = new PdfTrueTypeFont(font, true) };
            _recordCellStyle.Borders.All = new PdfPen(PdfBrushes.DarkGray, 0.2f);
        }

        #endregion

        #region"Properties"

        /// <summary>
        /// Internal only, so callers of the public API can neither read nor set it.
        /// </summary>
        internal int RowIndex 
        {
            get { return rowIndex; }
            set { rowIndex = value; }
        }

        /// <summary>
        /// Internal, so callers always get the paginate format from the constructor unless internal
        /// code replaces it.
        /// </summary>
        internal PdfGridLayoutFormat PdfGridLayoutFormat 
        {
            get { return _pdfGridLayoutFormat; }
            set { _pdfGridLayoutFormat = value; }
        }

        /// <summary>
        /// Each style setter stores the given object as is, with no null check.
        /// </summary>
        public PdfGridStyle PdfGridStyle 
        {
            get { return _pdfGridStyle; }
            set { _pdfGridStyle = value; }
        }

        public PdfGridCellStyle HeaderCellStyle 
        {
            get { return _headerCellStyle; }
            set { _headerCellStyle = value; }
        }

        public PdfGridCellStyle StackedHeaderCellStyle 
        {
            get { return _stackedHeaderCellStyle; }
            set { _stackedHeaderCellStyle = value; }
        }

        public PdfGridCellStyle RecordCellStyle 
        {
          get { return _recordCellStyle; }
          set { _recordCellStyle = value; }
        }

        /// <summary>
        /// The setter is internal, so public callers can add to this list but cannot replace it,
        /// unlike ExcludeColumns.
        /// </summary>
        public List<string> Columns 
        {
             get { return columns; }
             internal set { columns = value; }
        }

        /// <summary>
        /// Repeated headers, the indent column and hyperlink export all start true by default.
        /// </summary>
        bool repeatHeaders = true;
        public bool RepeatHeaders 
        {
             get { return repeatHeaders; }
             set { repeatHeaders = value; }
        }

        bool allowIndentColumn = true;
        public bool AllowIndentColumn 
        {
             get { return allowIndentColumn; }
             set { allowIndentColumn = value; }
        }

        public bool ExportStackedHeaders 
        {
             get { return exportStackedHeaders; }
             set { exportStackedHeaders = value; }
        }

        public List<string> ExcludeColumns 
        {
             get { return excludeColumns; }
             set { excludeColumns = value; }
        }

        public bool AutoColumnWidth 
        {
             get { return autoColumnWidth; }
             set { autoColumnWidth = value; }
        }

        public bool AutoRowHeight 
        {
            get { return autoRowHeight; }
            set { autoRowHeight = value; }
        } 

        public bool ExportFormat
        {
             get { return treeGridExportFormat; }
             set { treeGridExportFormat = value; }
        }

        public bool FitAllColumnsInOnePage
        {
            get { return fitAllColumnsInSinglePage; }
            set { fitAllColumnsInSinglePage = value; }
        }

        bool exportLink = true;
        public bool CanExportHyperLink
        {
            get { return exportLink; }
            set { exportLink = value; }
        }

        /// <summary>
        /// Neither handler is set by the constructor, so both start null.
        /// </summary>
        public TreeGridCellPdfExportingEventHandler CellsExportingEventHandler 
        {
            get;
            set;
        }

        public TreeGridPdfHeaderFooterEventHandler PageHeaderFooterEventHandler 
        {
            get; 
            set;
        }

        #endregion      
    }
}
