/*
 * Builds a PdfGrid from an SfDataGrid and draws it from the first page of a new PdfDocument.
 * ExportToPdfGrid fixes the exported columns and the PDF column count, then writes the header
 * rows. It then writes either group caption rows, recursing down to their records, or the records
 * directly. Each record row is followed by a header row and record rows for each of its details
 * views, shifted one PDF column right per level by an indent cell. Cell styles come from
 * GetCellStyle, which raises the exporting handler once per cell type and level. Every value
 * passes through ExportCellValue, where the cells exporting handler may change or take over the
 * cell.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using Syncfusion.Data;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Grid;

namespace Syncfusion.UI.Xaml.Grid.Converter
{
    /// <summary>
    /// Represents the SfDataGrid to PDF converter: header rows (stacked when asked), records or group caption rows
    /// with their records, and the rows of the details views, one column further in per level.
    /// </summary>
    public class SfDataGridToPdfConverter
    {
        /// <summary>
        /// Set from the exported grid's view at the start of ExportToPdfGrid. It is then used for
        /// every value read, including child records of details views and their relational columns.
        /// </summary>
        protected IPropertyAccessProvider PropertyAccessProvider;

        /// <summary>
        /// The cell style of each cell type and details-view level, as the exporting handler left it.
        /// </summary>
        private readonly Dictionary<string, PdfGridCellStyle> cellStyles = new Dictionary<string, PdfGridCellStyle>();

        #region Export DataGrid To PdfDocument

        /// <summary>
        /// Uses the view's records, or its top-level groups when it has any, and draws the result
        /// into a new document.
        /// </summary>
        public virtual PdfDocument ExportToPdf(SfDataGrid dataGrid, ICollectionViewAdv gridCollectionView, PdfExportingOptions pdfExportingOptions)
        {
            return ExportToPdf(dataGrid, ExportToPdfGrid(dataGrid, gridCollectionView, pdfExportingOptions), pdfExportingOptions);
        }

        /// <summary>
        /// The given items are written as plain record rows in their given order; no groups are
        /// used.
        /// </summary>
        public virtual PdfDocument ExportToPdf(SfDataGrid dataGrid, ObservableCollection<object> selectedItems, PdfExportingOptions pdfExportingOptions)
        {
            return ExportToPdf(dataGrid, ExportToPdfGrid(dataGrid, selectedItems, pdfExportingOptions), pdfExportingOptions);
        }

        private PdfDocument ExportToPdf(SfDataGrid dataGrid, PdfGrid pdfGrid, PdfExportingOptions pdfExportingOptions)
        {
            var pdfDocument = new PdfDocument();
            var pdfPage = pdfDocument.Pages.Add();
            // The handler is raised once, before drawing, with the document as sender and the
            // first page and the document template in its arguments.
            var pageEvent = pdfExportingOptions.PageHeaderFooterEventHandler;
            if (pageEvent != null)
                pageEvent(pdfDocument, new PdfHeaderFooterEventArgs(dataGrid, pdfPage, pdfDocument.Template));

            // PointF() is the page's top-left corner; the options' layout format is passed to Draw
            // to govern how the grid is laid out over pages.
            pdfGrid.Draw(pdfPage, new PointF(), pdfExportingOptions.PdfGridLayoutFormat);
            return pdfDocument;
        }

        #endregion

        #region Export DataGrid To PdfGrid

        public virtual PdfGrid ExportToPdfGrid(SfDataGrid dataGrid, ICollectionViewAdv gridCollectionView, PdfExportingOptions pdfExportingOptions)
        {
            // When the view has groups, ExportToPdfGrid writes the groups and never reads the
            // records list.
            return ExportToPdfGrid(dataGrid, gridCollectionView.Records, gridCollectionView.Groups, pdfExportingOptions);
        }

        public virtual PdfGrid ExportToPdfGrid(SfDataGrid dataGrid, ObservableCollection<object> selectedItems, PdfExportingOptions pdfExportingOptions)
        {
            return ExportToPdfGrid(dataGrid, selectedItems, null, pdfExportingOptions);
        }

        protected virtual PdfGrid ExportToPdfGrid(SfDataGrid dataGrid, IEnumerable<object> records, IList<Group> groups, PdfExportingOptions pdfExportingOptions)
        {
            var pdfGrid = new PdfGrid();
            PropertyAccessProvider = dataGrid.View.GetPropertyAccessProvider();
            // This writes to the options' own PdfGridStyle object, which the next step assigns to
            // the PDF grid.
            if (!pdfExportingOptions.FitAllColumnsInOnePage)
                pdfExportingOptions.PdfGridStyle.AllowHorizontalOverflow = true;
            if (pdfExportingOptions.PdfGridStyle != null)
                pdfGrid.Style = pdfExportingOptions.PdfGridStyle;

            // The list is stored in the options because the header, stacked header and width code
            // read it from there. With no columns left, the grid comes back without columns,
            // headers or rows.
            var columns = pdfExportingOptions.Columns = GetColumns(dataGrid, pdfExportingOptions.ExcludeColumns);
            if (columns.Count <= 0)
                return pdfGrid;

            pdfGrid.RepeatHeader = pdfExportingOptions.RepeatHeaders;
            // Reserves room for the details views. For example, 3 own columns and a details grid
            // of 4 columns give max(3, 1 + 4) = 5 PDF columns.
            pdfGrid.Columns.Add(GetColumnCount(dataGrid, columns.Count));
            if (!pdfExportingOptions.AutoColumnWidth && !pdfExportingOptions.FitAllColumnsInOnePage)
                SetColumnWidth(dataGrid, pdfGrid, pdfExportingOptions);

            // Headers go into pdfGrid.Headers, which repeat on each page when RepeatHeader is
            // true. Groups take precedence over records.
            ExportHeadersToPdf(dataGrid, pdfGrid, pdfExportingOptions);
            if (groups != null && groups.Count > 0)
                ExportGroupsToPdf(dataGrid, groups, pdfGrid, pdfExportingOptions);
            else
                ExportRecordsToPdf(dataGrid, records, columns, pdfGrid, pdfExportingOptions, 0);
            return pdfGrid;
        }

        private static List<string> GetColumns(SfDataGrid dataGrid, List<string> excludeColumns)
        {
            // Keeps the grid's column order; a name in excludeColumns that matches no mapping name
            // has no effect.
            return dataGrid.Columns.Where(column => !excludeColumns.Contains(column.MappingName)).Select(column => column.MappingName).ToList();
        }

        /// <summary>
        /// The PDF grid columns a grid's rows need: its own, or one more than its details views need.
        /// </summary>
        private static int GetColumnCount(SfDataGrid dataGrid, int columnCount)
        {
            // Each nesting level adds one. A details grid of 4 columns whose own details grid has
            // 2 gets max(4, 1 + 2) = 4, and a 3-column parent gets max(3, 1 + 4) = 5. Child counts
            // use all the child grid's columns before exclusion, so child rows fit after any
            // exclusion.
            foreach (var definition in dataGrid.DetailsViewDefinition.OfType<GridViewDefinition>())
                columnCount = Math.Max(columnCount, 1 + GetColumnCount(definition.DataGrid, definition.DataGrid.Columns.Count));
            return columnCount;
        }

        protected virtual void SetColumnWidth(SfDataGrid dataGrid, PdfGrid pdfGrid, PdfExportingOptions pdfExportingOptions)
        {
            // Only the top grid's exported columns get widths, matched by position. A grid column
            // 150 wide gets 150 / 1.5 = 100. The extra columns kept for details views are left as
            // they are.
            var index = 0;
            foreach (var column in pdfExportingOptions.Columns)
            {
                // A NaN ActualWidth leaves that PDF column's width untouched.
                if (!double.IsNaN(dataGrid.Columns[column].ActualWidth))
                    pdfGrid.Columns[index].Width = (float)(dataGrid.Columns[column].ActualWidth / 1.5);
                index++;
            }
        }

        protected virtual void ExportRowHeight(SfDataGrid dataGrid, PdfGridRow row, PdfExportingOptions pdfExportingOptions)
        {
            // Fixed heights apply only when AutoRowHeight is off: RowHeight 28 gives 28 / 1.4 =
            // 20.
            if (!pdfExportingOptions.AutoRowHeight)
                row.Height = (float)(dataGrid.RowHeight / 1.4);
        }

        /// <summary>
        /// The style of a cell type at a details-view level: a copy of the options' style, as the exporting handler
        /// leaves it when raised, once, for that type and level.
        /// </summary>
        protected PdfGridCellStyle GetCellStyle(SfDataGrid dataGrid, PdfGrid pdfGrid, PdfExportingOptions pdfExportingOptions, ExportCellType cellType, int level)
        {
            PdfGridCellStyle style;
            // The key joins the cell type name and the level, such as "RecordCell,1", so each
            // details-view level can be styled separately.
            var key = cellType + "," + level;
            // A stored null also counts as found, so the handler is never raised twice for one key
            // on this converter instance, across exports too.
            if (cellStyles.TryGetValue(key, out style))
                return style;

            // Group caption and record cells both start from RecordCellStyle.
            style = cellType == ExportCellType.HeaderCell ? pdfExportingOptions.HeaderCellStyle
                : cellType == ExportCellType.StackedHeaderCell ? pdfExportingOptions.StackedHeaderCellStyle
                : pdfExportingOptions.RecordCellStyle;
            // Cloning keeps the handler's changes away from the options' style objects, which
            // other types and levels also start from.
            style = style == null ? null : (PdfGridCellStyle)style.Clone();
            if (pdfExportingOptions.ExportingEventHandler != null)
            {
                var argument = new GridPdfExportingEventArgs(pdfGrid, dataGrid, level) { CellType = cellType, CellStyle = style };
                pdfExportingOptions.ExportingEventHandler(dataGrid, argument);
                // The handler may change the copy or replace it, even with null; callers then
                // leave the cell's style as it is.
                style = argument.CellStyle;
            }
            cellStyles[key] = style;
            return style;
        }

        /// <summary>
        /// Raises the cells exporting event for a cell and writes its value unless the handler handled it.
        /// </summary>
        private void ExportCellValue(SfDataGrid dataGrid, PdfGridCell pdfGridCell, ExportCellType cellType, object cellValue, string columnName, PdfExportingOptions pdfExportingOptions)
        {
            var exportingEvent = pdfExportingOptions.CellsExportingEventHandler;
            // With a handler attached, it sees the cell and value first. If it sets Handled,
            // nothing is written and the cell keeps whatever the handler put there. Otherwise its
            // possibly changed CellValue is written.
            if (exportingEvent != null)
            {
                var argument = new GridCellPdfExportingEventArgs(dataGrid, pdfGridCell, cellType, cellValue, columnName);
                exportingEvent(dataGrid, argument);
                if (argument.Handled)
                    return;
                cellValue = argument.CellValue;
            }
            // Every value is written as text: null becomes an empty string, anything else its
            // ToString().
            pdfGridCell.Value = cellValue != null ? cellValue.ToString() : string.Empty;
        }

        /// <summary>
        /// Lays a row out at a details-view level: a borderless indent cell spanning the levels, and the last cell
        /// spanning the columns the row does not fill.
        /// </summary>
        private static void ExportIndentCells(PdfGridRow row, int level, int columnCount)
        {
            // At a details-view level, cell 0 spans one column per level; level 2 makes it span
            // the first two columns. Its borders are transparent.
            if (level > 0)
            {
                row.Cells[0].ColumnSpan = level;
                row.Cells[0].Style.Borders.All = new PdfPen(PdfBrushes.Transparent);
            }
            // The last data cell takes up the rest of the row. With 6 PDF columns, level 1 and 3
            // data columns, cell 3 spans 6 - 1 - 3 + 1 = 3. GetColumnCount keeps level +
            // columnCount within the row's cells.
            row.Cells[level + columnCount - 1].ColumnSpan = row.Cells.Count - level - columnCount + 1;
        }

        protected virtual void ExportHeadersToPdf(SfDataGrid dataGrid, PdfGrid pdfGrid, PdfExportingOptions pdfExportingOptions)
        {
            var stackedRowCount = pdfExportingOptions.ExportStackedHeaders ? dataGrid.StackedHeaderRows.Count : 0;
            // All header rows are added in one call. With 2 stacked rows, Headers[0] and
            // Headers[1] are stacked and Headers[2] holds the column headers.
            pdfGrid.Headers.Add(stackedRowCount + 1);
            for (var rowIndex = 0; rowIndex < stackedRowCount; rowIndex++)
                ExportStackedHeaderToPdf(dataGrid, pdfGrid, pdfExportingOptions, dataGrid.StackedHeaderRows[rowIndex], rowIndex);
            ExportHeaderRowToPdf(dataGrid, pdfGrid, pdfGrid.Headers[stackedRowCount], pdfExportingOptions.Columns, pdfExportingOptions, 0);
        }

        protected virtual void ExportStackedHeaderToPdf(SfDataGrid dataGrid, PdfGrid pdfGrid, PdfExportingOptions pdfExportingOptions, StackedHeaderRow stackedHeaderRow, int rowIndex)
        {
            var headerRow = pdfGrid.Headers[rowIndex];
            // Header rows use RowHeight / 1.38 when heights are fixed, so RowHeight 28 gives about
            // 20.3.
            if (!pdfExportingOptions.AutoRowHeight)
                headerRow.Height = (float)(dataGrid.RowHeight / 1.38);
            // The level 0 layout stretches the last exported column's cell to the end of the row,
            // as in the column header row.
            ExportIndentCells(headerRow, 0, pdfExportingOptions.Columns.Count);
            var style = GetCellStyle(dataGrid, pdfGrid, pdfExportingOptions, ExportCellType.StackedHeaderCell, 0);
            if (style != null)
                headerRow.ApplyStyle(style);

            foreach (var stackedColumn in stackedHeaderRow.StackedColumns)
            {
                // One stacked column can give several spans. Children at exported positions 0, 1
                // and 3 give [0,1] and [3,3], and each span gets the header text.
                foreach (var span in SfDataGridToExcelConverter.GetStackedHeaderSpans(dataGrid, pdfExportingOptions.Columns, stackedHeaderRow, stackedColumn, rowIndex))
                {
                    var headerCell = headerRow.Cells[span[0]];
                    // A span ending at the last exported column runs to the row end. With 4
                    // exported of 6 PDF columns, [2,3] spans 6 - 2 = 4 cells, while [0,1] spans 2.
                    headerCell.ColumnSpan = span[1] == pdfExportingOptions.Columns.Count - 1 ? headerRow.Cells.Count - span[0] : span[1] - span[0] + 1;
                    ExportCellValue(dataGrid, headerCell, ExportCellType.StackedHeaderCell, stackedColumn.HeaderText, string.Empty, pdfExportingOptions);
                }
            }
        }

        /// <summary>
        /// Converts the header cells of a grid, or of a details view, into a row.
        /// </summary>
        protected virtual void ExportHeaderRowToPdf(SfDataGrid dataGrid, PdfGrid pdfGrid, PdfGridRow headerRow, List<string> columns, PdfExportingOptions pdfExportingOptions, int level)
        {
            if (!pdfExportingOptions.AutoRowHeight)
                headerRow.Height = (float)(dataGrid.RowHeight / 1.38);
            ExportIndentCells(headerRow, level, columns.Count);
            // The header style is looked up per level, so details-view header rows can be styled
            // apart from the top header.
            var style = GetCellStyle(dataGrid, pdfGrid, pdfExportingOptions, ExportCellType.HeaderCell, level);
            for (var index = 0; index < columns.Count; index++)
            {
                var column = dataGrid.Columns[columns[index]];
                var headerCell = headerRow.Cells[level + index];
                if (style != null)
                    headerCell.Style = style;
                // A null HeaderText falls back to the mapping name. The mapping name always goes
                // to the handler as the column name.
                ExportCellValue(dataGrid, headerCell, ExportCellType.HeaderCell, column.HeaderText ?? column.MappingName, column.MappingName, pdfExportingOptions);
            }
        }

        protected virtual void ExportGroupsToPdf(SfDataGrid dataGrid, IList<Group> groups, PdfGrid pdfGrid, PdfExportingOptions pdfExportingOptions)
        {
            // Groups are not indented: each caption fills a whole row, and the records below start
            // in the first column whatever the group depth.
            foreach (var group in groups)
            {
                var row = pdfGrid.Rows.Add();
                ExportRowHeight(dataGrid, row, pdfExportingOptions);
                var captionCell = row.Cells[0];
                // The caption spans every PDF column, including those kept for details views.
                captionCell.ColumnSpan = row.Cells.Count;
                var style = GetCellStyle(dataGrid, pdfGrid, pdfExportingOptions, ExportCellType.GroupCaptionCell, 0);
                if (style != null)
                    captionCell.Style = style;
                // For a first-level group on Country with key France and 3 records, the caption
                // reads "Country: France - 3 Items".
                ExportCellValue(dataGrid, captionCell, ExportCellType.GroupCaptionCell, SfDataGridToExcelConverter.GetGroupCaption(dataGrid, group), string.Empty, pdfExportingOptions);

                // The recursion ends at leaf groups, whose records use the top grid's exported
                // columns at level 0.
                if (group.Groups.Count > 0)
                    ExportGroupsToPdf(dataGrid, group.Groups, pdfGrid, pdfExportingOptions);
                else
                    ExportRecordsToPdf(dataGrid, group.Records, pdfExportingOptions.Columns, pdfGrid, pdfExportingOptions, 0);
            }
        }

        /// <summary>
        /// Converts each record to a row, followed by the rows of its details views.
        /// </summary>
        protected virtual void ExportRecordsToPdf(SfDataGrid dataGrid, IEnumerable<object> records, List<string> columns, PdfGrid pdfGrid, PdfExportingOptions pdfExportingOptions, int level)
        {
            // The style is fetched once, so every record row of this call shares the same style
            // object.
            var style = GetCellStyle(dataGrid, pdfGrid, pdfExportingOptions, ExportCellType.RecordCell, level);
            foreach (var record in records)
            {
                var row = pdfGrid.Rows.Add();
                ExportRowHeight(dataGrid, row, pdfExportingOptions);
                ExportIndentCells(row, level, columns.Count);
                for (var index = 0; index < columns.Count; index++)
                    ExportCellToPdf(dataGrid, dataGrid.Columns[columns[index]], record, row.Cells[level + index], style, pdfExportingOptions);
                // A record's details rows follow it directly, before the next record.
                ExportDetailsViewToPdf(dataGrid, record, pdfGrid, pdfExportingOptions, level);
            }
        }

        protected virtual void ExportCellToPdf(SfDataGrid dataGrid, GridColumn column, object record, PdfGridCell pdfGridCell, PdfGridCellStyle style, PdfExportingOptions pdfExportingOptions)
        {
            if (style != null)
                pdfGridCell.Style = style;
            // Either value becomes text in ExportCellValue.
            var value = pdfExportingOptions.ExportFormat
                ? PropertyAccessProvider.GetFormattedValue(record, column.MappingName)
                : PropertyAccessProvider.GetValue(record, column.MappingName);
            ExportCellValue(dataGrid, pdfGridCell, ExportCellType.RecordCell, value, column.MappingName, pdfExportingOptions);
        }

        /// <summary>
        /// Converts the records under each details-view definition of the grid: a header row and a row per child
        /// record, one column further in.
        /// </summary>
        protected virtual void ExportDetailsViewToPdf(SfDataGrid dataGrid, object record, PdfGrid pdfGrid, PdfExportingOptions pdfExportingOptions, int level)
        {
            foreach (var definition in dataGrid.DetailsViewDefinition.OfType<GridViewDefinition>())
            {
                // The handler receives the child level and an empty exclude list it may fill. The
                // child grid comes from the definition.
                var argument = new ChildGridPdfExportingEventArgs(record, definition.RelationalColumn, level + 1, new List<string>(), definition.DataGrid);
                if (pdfExportingOptions.ChildGridExportingEventHandler != null)
                {
                    pdfExportingOptions.ChildGridExportingEventHandler(dataGrid, argument);
                    // A cancelled definition is skipped for this record only; other definitions
                    // and records still export.
                    if (argument.Cancel)
                        continue;
                }

                // Child records are read through the top grid's provider. A null or non-enumerable
                // value is skipped, as is a details view whose columns are all excluded.
                var childRecords = PropertyAccessProvider.GetValue(record, definition.RelationalColumn) as IEnumerable;
                var columns = GetColumns(definition.DataGrid, argument.ExcludeColumns);
                if (childRecords == null || columns.Count <= 0)
                    continue;
                // The details header is added as a body row, once for each parent record, so it
                // does not repeat as a page header.
                ExportHeaderRowToPdf(definition.DataGrid, pdfGrid, pdfGrid.Rows.Add(), columns, pdfExportingOptions, level + 1);
                // Going through ExportRecordsToPdf lets nested details views export one level
                // further in.
                ExportRecordsToPdf(definition.DataGrid, childRecords.Cast<object>(), columns, pdfGrid, pdfExportingOptions, level + 1);
            }
        }

        #endregion
    }
}
