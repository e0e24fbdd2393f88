using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using Syncfusion.Data;
using Syncfusion.UI.Xaml.Grid.Helpers;
using Syncfusion.XlsIO;

namespace Syncfusion.UI.Xaml.Grid.Converter
{
    /// <summary>
    /// Provides option to export <see cref="SfDataGrid"/> to MS Excel: stacked headers, the header row, records
    /// or group caption rows with their records, details-view rows, merged cells and column widths.
    /// </summary>
    /// <seealso cref="ExcelExportingOptions"/>
    public class SfDataGridToExcelConverter
    {
        private int excelRowIndex;

        /// <summary>
        /// The worksheet row of each exported record, for the merged cells.
        /// </summary>
        private readonly Dictionary<object, int> recordRows = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);

        /// <summary>
        /// Column code format for updated number formats in ExportToExcel method.
        /// </summary>
        protected Dictionary<string, string> ColumnFormat = new Dictionary<string, string>();

        protected IPropertyAccessProvider PropertyAccessProvider;

        #region ExportMethod

        /// <summary>
        /// Converts the collection view of <see cref="SfDataGrid"/> to a new workbook.
        /// </summary>
        public virtual ExcelEngine ExportToExcel(SfDataGrid grid, ICollectionViewAdv view, ExcelExportingOptions excelExportingOptions)
        {
            var excelEngine = new ExcelEngine();
            ExportToExcel(grid, view, CreateWorksheet(excelEngine, excelExportingOptions), excelExportingOptions);
            return excelEngine;
        }

        /// <summary>
        /// Converts the selected items of <see cref="SfDataGrid"/> to a new workbook.
        /// </summary>
        public virtual ExcelEngine ExportToExcel(SfDataGrid grid, ObservableCollection<object> selectedItems, ExcelExportingOptions excelExportingOptions)
        {
            var excelEngine = new ExcelEngine();
            ExportToExcel(grid, selectedItems, CreateWorksheet(excelEngine, excelExportingOptions), excelExportingOptions);
            return excelEngine;
        }

        /// <summary>
        /// Converts the collection view of <see cref="SfDataGrid"/> to the given worksheet.
        /// </summary>
        public virtual void ExportToExcel(SfDataGrid grid, ICollectionViewAdv view, IWorksheet sheet, ExcelExportingOptions excelExportingOptions)
        {
            var groups = view.Groups;
            excelExportingOptions.GroupColumnDescriptionsCount = groups.Count > 0 ? grid.GroupColumnDescriptions.Count : 0;
            ExportToExcel(grid, view.Records, groups, sheet, excelExportingOptions);
        }

        /// <summary>
        /// Converts the selected items of <see cref="SfDataGrid"/> to the given worksheet.
        /// </summary>
        public virtual void ExportToExcel(SfDataGrid grid, ObservableCollection<object> selectedItems, IWorksheet sheet, ExcelExportingOptions excelExportingOptions)
        {
            excelExportingOptions.GroupColumnDescriptionsCount = 0;
            ExportToExcel(grid, selectedItems, null, sheet, excelExportingOptions);
        }

        private static IWorksheet CreateWorksheet(ExcelEngine excelEngine, ExcelExportingOptions excelExportingOptions)
        {
            var workbook = excelEngine.Excel.Workbooks.Create();
            workbook.Version = excelExportingOptions.ExcelVersion;
            return workbook.Worksheets[0];
        }

        private void ExportToExcel(SfDataGrid grid, IList<object> records, IList<Group> groups, IWorksheet sheet, ExcelExportingOptions excelExportingOptions)
        {
            sheet.PageSetup.IsSummaryRowBelow = false;
            PropertyAccessProvider = grid.View.GetPropertyAccessProvider();
            excelRowIndex = excelExportingOptions.StartRowIndex;
            recordRows.Clear();
            excelExportingOptions.CoveredCells = excelExportingOptions.ExportMergedCells ? grid.CoveredCells : null;
            ExportToExcelWorksheet(grid, records, groups, sheet, excelExportingOptions);
            if (excelExportingOptions.CoveredCells != null)
                ExportMergedCellsToExcel(grid, sheet, excelExportingOptions);
        }

        /// <summary>
        /// Converts the columns, headers and rows of a grid, or of a details view, to the worksheet.
        /// </summary>
        protected virtual void ExportToExcelWorksheet(SfDataGrid grid, IEnumerable<object> records, IList<Group> groups, IWorksheet sheet, ExcelExportingOptions excelExportingOptions)
        {
            excelExportingOptions.Columns = grid.Columns.Where(column => !excelExportingOptions.ExcludeColumns.Contains(column.MappingName))
                            .Select(column => column.MappingName).ToList();
            if (excelExportingOptions.Columns.Count <= 0)
                return;
            InitializeCellStyle(grid, sheet, excelExportingOptions);
            ExportHeadersToExcel(grid, sheet, excelExportingOptions);
            if (groups != null && groups.Count > 0)
                ExportGroupsToExcel(grid, groups, sheet, excelExportingOptions);
            else
                ExportRecordsToExcel(grid, records, sheet, excelExportingOptions);
            SetColumnWidth(grid, sheet, excelExportingOptions);
        }

        /// <summary>
        /// The first worksheet column of the grid's cells: after one indent column per group level.
        /// </summary>
        private static int FirstColumn(ExcelExportingOptions excelExportingOptions)
        {
            return excelExportingOptions.StartColumnIndex + excelExportingOptions.GroupColumnDescriptionsCount;
        }

        /// <summary>
        /// Converts the stacked header rows, when asked, and the header row.
        /// </summary>
        protected virtual void ExportHeadersToExcel(SfDataGrid grid, IWorksheet sheet, ExcelExportingOptions excelExportingOptions)
        {
            if (excelExportingOptions.ExportStackedHeaders)
            {
                for (var rowIndex = 0; rowIndex < grid.StackedHeaderRows.Count; rowIndex++)
                    ExportStackedHeaderToExcel(grid, sheet, excelExportingOptions, grid.StackedHeaderRows[rowIndex], rowIndex);
            }

            var columns = excelExportingOptions.Columns;
            var firstColumn = FirstColumn(excelExportingOptions);
            ExportRowStyle(sheet[excelRowIndex, firstColumn, excelRowIndex, firstColumn + columns.Count - 1], excelExportingOptions.HeaderCellStyle);
            for (var index = 0; index < columns.Count; index++)
            {
                var gridColumn = grid.Columns[columns[index]];
                var excelrange = sheet[excelRowIndex, firstColumn + index];
                excelrange.VerticalAlignment = ExcelVAlign.VAlignCenter;
                excelrange.HorizontalAlignment = ExcelHAlign.HAlignCenter;
                if (!RaiseCellsExportingHandler(grid, excelrange, ExportCellType.HeaderCell, excelExportingOptions))
                    excelrange.Text = gridColumn.HeaderText ?? gridColumn.MappingName;
            }
            excelRowIndex++;
        }

        /// <summary>
        /// Converts one stacked header row: each stacked column becomes merged cells over its exported child columns.
        /// </summary>
        protected virtual void ExportStackedHeaderToExcel(SfDataGrid grid, IWorksheet sheet, ExcelExportingOptions excelExportingOptions, StackedHeaderRow stackedHeaderRow, int rowIndex)
        {
            var firstColumn = FirstColumn(excelExportingOptions);
            foreach (var stackedColumn in stackedHeaderRow.StackedColumns)
            {
                foreach (var span in GetStackedHeaderSpans(grid, excelExportingOptions.Columns, stackedHeaderRow, stackedColumn, rowIndex))
                {
                    var excelrange = sheet[excelRowIndex, firstColumn + span[0], excelRowIndex, firstColumn + span[1]];
                    excelrange.Merge();
                    excelrange.VerticalAlignment = ExcelVAlign.VAlignCenter;
                    excelrange.HorizontalAlignment = ExcelHAlign.HAlignCenter;
                    ExportRowStyle(excelrange, excelExportingOptions.StackedHeaderCellStyle);
                    if (!RaiseCellsExportingHandler(grid, excelrange, ExportCellType.StackedHeaderCell, excelExportingOptions))
                        excelrange.Text = stackedColumn.HeaderText;
                }
            }
            excelRowIndex++;
        }

        /// <summary>
        /// The runs of adjacent exported column positions that a stacked column spans, each as its first and last position.
        /// </summary>
        internal static List<int[]> GetStackedHeaderSpans(SfDataGrid grid, List<string> columns, StackedHeaderRow stackedHeaderRow, StackedColumn stackedColumn, int rowIndex)
        {
            var childSequence = grid.GetChildSequence(stackedColumn, rowIndex);
            childSequence = childSequence.Except(grid.IntersectedChildColumn(childSequence, stackedHeaderRow, stackedColumn)).ToList();
            if (rowIndex > 0)
                childSequence = grid.CheckChildSequence(childSequence, grid.StackedHeaderRows[rowIndex - 1], stackedColumn).Intersect(childSequence).ToList();

            var spans = new List<int[]>();
            foreach (var position in childSequence.Select(index => columns.IndexOf(grid.Columns[index].MappingName)).Where(position => position >= 0).Distinct().OrderBy(position => position))
            {
                if (spans.Count > 0 && spans[spans.Count - 1][1] == position - 1)
                    spans[spans.Count - 1][1] = position;
                else
                    spans.Add(new[] { position, position });
            }
            return spans;
        }

        /// <summary>
        /// The caption of a group row, such as "Country: Germany - 2 Items".
        /// </summary>
        internal static string GetGroupCaption(SfDataGrid grid, Group group)
        {
            return string.Format("{0}: {1} - {2} Items", grid.GroupColumnDescriptions[group.Level - 1].ColumnName, group.Key, group.Records.Count);
        }

        /// <summary>
        /// Converts each group to a caption row, starting in the indent column of its level, with its sub-groups or
        /// records beneath; the rows beneath are outlined under the caption when outlining is allowed.
        /// </summary>
        protected virtual void ExportGroupsToExcel(SfDataGrid grid, IList<Group> groups, IWorksheet sheet, ExcelExportingOptions excelExportingOptions)
        {
            foreach (var group in groups)
            {
                var excelrange = sheet[excelRowIndex, excelExportingOptions.StartColumnIndex + group.Level - 1, excelRowIndex, FirstColumn(excelExportingOptions) + excelExportingOptions.Columns.Count - 1];
                excelrange.Merge();
                ExportRowStyle(excelrange, excelExportingOptions.GroupCaptionCellStyle);
                if (!RaiseCellsExportingHandler(grid, excelrange, ExportCellType.GroupCaptionCell, excelExportingOptions))
                    excelrange.Text = GetGroupCaption(grid, group);

                var startIndex = ++excelRowIndex;
                if (group.Groups.Count > 0)
                    ExportGroupsToExcel(grid, group.Groups, sheet, excelExportingOptions);
                else
                    ExportRecordsToExcel(grid, group.Records, sheet, excelExportingOptions);
                OutlineRows(sheet, startIndex, excelExportingOptions);
            }
        }

        private void OutlineRows(IWorksheet sheet, int startIndex, ExcelExportingOptions excelExportingOptions)
        {
            if (excelExportingOptions.AllowOutlining && excelRowIndex > startIndex)
                sheet.Range[startIndex, 1, excelRowIndex - 1, 1].Group(ExcelGroupBy.ByRows);
        }

        /// <summary>
        /// Converts each record to a row, followed by the rows of its details views.
        /// </summary>
        protected virtual void ExportRecordsToExcel(SfDataGrid grid, IEnumerable<object> records, IWorksheet sheet, ExcelExportingOptions excelExportingOptions)
        {
            var columns = excelExportingOptions.Columns;
            var firstColumn = FirstColumn(excelExportingOptions);
            foreach (var record in records)
            {
                ExportRowStyle(sheet[excelRowIndex, firstColumn, excelRowIndex, firstColumn + columns.Count - 1], excelExportingOptions.RecordCellStyle);
                for (var index = 0; index < columns.Count; index++)
                    ExportCellToExcel(grid, grid.Columns[columns[index]], record, sheet[excelRowIndex, firstColumn + index], excelExportingOptions);
                if (excelExportingOptions.ChildLevel == 0)
                    recordRows[record] = excelRowIndex;
                excelRowIndex++;
                ExportDetailsViewToExcel(grid, record, sheet, excelExportingOptions);
            }
        }

        /// <summary>
        /// Converts the records under each details-view definition of the grid: below the parent record, one column
        /// further in and outlined, or into a new worksheet of the workbook for each parent record.
        /// </summary>
        protected virtual void ExportDetailsViewToExcel(SfDataGrid grid, object record, IWorksheet sheet, ExcelExportingOptions excelExportingOptions)
        {
            foreach (var definition in grid.DetailsViewDefinition.OfType<GridViewDefinition>())
            {
                var childLevel = excelExportingOptions.ChildLevel + 1;
                var childArgs = new GridChildExportingEventArgs(record, definition.RelationalColumn, childLevel, new List<string>(), definition.DataGrid);
                if (excelExportingOptions.ChildExportingEventHandler != null)
                {
                    excelExportingOptions.ChildExportingEventHandler(grid, childArgs);
                    if (childArgs.Cancel)
                        continue;
                }

                var childRecords = PropertyAccessProvider.GetValue(record, definition.RelationalColumn) as IEnumerable;
                if (childRecords == null)
                    continue;
                var toDifferentSheets = excelExportingOptions.ExportPageOptions == ExportPageOptions.ExportToDifferentSheets;
                var childOptions = new ExcelExportingOptions(excelExportingOptions.ExcelVersion, false, excelExportingOptions.AllowOutlining, excelExportingOptions.ExportingEventHandler, excelExportingOptions.CellsExportingEventHandler)
                {
                    ChildExportingEventHandler = excelExportingOptions.ChildExportingEventHandler,
                    ExportMode = excelExportingOptions.ExportMode,
                    ExportPageOptions = excelExportingOptions.ExportPageOptions,
                    ExportStackedHeaders = excelExportingOptions.ExportStackedHeaders,
                    StartRowIndex = excelExportingOptions.StartRowIndex,
                    StartColumnIndex = toDifferentSheets ? excelExportingOptions.StartColumnIndex : FirstColumn(excelExportingOptions) + 1,
                    ExcludeColumns = childArgs.ExcludeColumns,
                    ChildLevel = childLevel,
                    GridViewDefinition = definition
                };

                var parentRowIndex = excelRowIndex;
                if (toDifferentSheets)
                    excelRowIndex = childOptions.StartRowIndex;
                var childSheet = toDifferentSheets ? sheet.Workbook.Worksheets.Create() : sheet;
                ExportToExcelWorksheet(definition.DataGrid, childRecords.Cast<object>(), null, childSheet, childOptions);
                if (toDifferentSheets)
                    excelRowIndex = parentRowIndex;
                else
                    OutlineRows(sheet, parentRowIndex, excelExportingOptions);
            }
        }

        /// <summary>
        /// Converts a record's value in a column to an Excel cell: typed values with the column's number format, or
        /// the formatted text in Text mode.
        /// </summary>
        protected virtual void ExportCellToExcel(SfDataGrid grid, GridColumn gridColumn, object record, IRange excelrange, ExcelExportingOptions excelExportingOptions)
        {
            if (RaiseCellsExportingHandler(grid, excelrange, ExportCellType.RecordCell, excelExportingOptions))
                return;

            if (excelExportingOptions.ExportMode == ExportMode.Text)
            {
                var displayValue = PropertyAccessProvider.GetFormattedValue(record, gridColumn.MappingName);
                excelrange.Text = displayValue == null ? string.Empty : displayValue.ToString();
                return;
            }

            var cellValue = PropertyAccessProvider.GetValue(record, gridColumn.MappingName);
            var text = cellValue == null ? string.Empty : cellValue.ToString();
            DateTime dateTime;
            if (gridColumn is GridDateTimeColumn && DateTime.TryParse(text, out dateTime))
            {
                excelrange.Worksheet.MigrantRange.ResetRowColumn(excelrange.Row, excelrange.Column);
                excelrange.Worksheet.MigrantRange.SetValue(dateTime);
            }
            else
            {
                excelrange.Value = text == "NaN" ? string.Empty : text;
            }

            if (!(gridColumn is GridTextColumn))
                ExportNumberFormatToExcel(excelrange, gridColumn);
        }

        /// <summary>
        /// Applies the Excel number format of the column's settings to the cell.
        /// </summary>
        protected virtual void ExportNumberFormatToExcel(IRange excelrange, GridColumn gridColumn)
        {
            string format;
            if (!ColumnFormat.TryGetValue(gridColumn.MappingName, out format))
            {
                format = GridFormatConversionHelper.ConvertNumberFormatToExcel(gridColumn);
                ColumnFormat.Add(gridColumn.MappingName, format);
            }
            excelrange.CellStyle.NumberFormat = format;
        }

        /// <summary>
        /// Merges the cells the grid's covered cells span, where both corner records were exported.
        /// </summary>
        protected virtual void ExportMergedCellsToExcel(SfDataGrid grid, IWorksheet sheet, ExcelExportingOptions excelExportingOptions)
        {
            var records = grid.View.Records;
            var firstColumn = FirstColumn(excelExportingOptions);
            foreach (var coveredCell in excelExportingOptions.CoveredCells)
            {
                int top, bottom;
                var left = excelExportingOptions.Columns.IndexOf(grid.Columns[coveredCell.Left].MappingName);
                var right = excelExportingOptions.Columns.IndexOf(grid.Columns[coveredCell.Right].MappingName);
                if (left >= 0 && right >= 0 && recordRows.TryGetValue(records[coveredCell.Top], out top) && recordRows.TryGetValue(records[coveredCell.Bottom], out bottom))
                    sheet[Math.Min(top, bottom), firstColumn + left, Math.Max(top, bottom), firstColumn + right].Merge();
            }
        }

        /// <summary>
        /// Sets the indent columns narrow and each exported column to its grid width.
        /// </summary>
        protected virtual void SetColumnWidth(SfDataGrid grid, IWorksheet sheet, ExcelExportingOptions excelExportingOptions)
        {
            var index = FirstColumn(excelExportingOptions);
            for (var indentIndex = excelExportingOptions.StartColumnIndex; indentIndex < index; indentIndex++)
                sheet.SetColumnWidthInPixels(indentIndex, 20);
            foreach (var columnName in excelExportingOptions.Columns)
            {
                var width = grid.Columns[columnName].ActualWidth;
                if (!double.IsNaN(width))
                    sheet.SetColumnWidthInPixels(index, (int)width);
                index++;
            }
        }

        /// <summary>
        /// Raises the exporting event once per cell type with a named workbook style of that type and level.
        /// </summary>
        protected virtual void InitializeCellStyle(SfDataGrid grid, IWorksheet sheet, ExcelExportingOptions excelExportingOptions)
        {
            excelExportingOptions.HeaderCellStyle = RaiseExportingHandler(grid, sheet, excelExportingOptions, ExportCellType.HeaderCell);
            excelExportingOptions.StackedHeaderCellStyle = RaiseExportingHandler(grid, sheet, excelExportingOptions, ExportCellType.StackedHeaderCell);
            excelExportingOptions.RecordCellStyle = RaiseExportingHandler(grid, sheet, excelExportingOptions, ExportCellType.RecordCell);
            excelExportingOptions.GroupCaptionCellStyle = RaiseExportingHandler(grid, sheet, excelExportingOptions, ExportCellType.GroupCaptionCell);
        }

        /// <summary>
        /// Applies the named style to the whole row range once the handler has set it up.
        /// </summary>
        protected virtual void ExportRowStyle(IRange excelRange, IStyle style)
        {
            if (style == null || !style.IsInitialized)
                return;
            excelRange.CellStyleName = style.Name;
        }

        /// <summary>
        /// Copies what the handler set in an <see cref="ExportCellStyle"/> to an Excel style: solid brushes, and
        /// the font settings that were changed.
        /// </summary>
        protected virtual void ApplyCellStyle(IStyle style, ExportCellStyle cellStyle)
        {
            if (cellStyle == null)
                return;
            var backGround = cellStyle.BackGroundBrush as SolidColorBrush;
            if (backGround != null)
                style.Color = System.Drawing.Color.FromArgb(backGround.Color.A, backGround.Color.R, backGround.Color.G, backGround.Color.B);
            var foreGround = cellStyle.ForeGroundBrush as SolidColorBrush;
            if (foreGround != null)
                style.Font.RGBColor = System.Drawing.Color.FromArgb(foreGround.Color.A, foreGround.Color.R, foreGround.Color.G, foreGround.Color.B);

            var fontInfo = cellStyle.FontInfo;
            if (fontInfo == null)
                return;
            if (fontInfo.isBoldChanged)
                style.Font.Bold = fontInfo.Bold;
            if (fontInfo.isItalicChanged)
                style.Font.Italic = fontInfo.Italic;
            if (fontInfo.isFontSizeChanged)
                style.Font.Size = fontInfo.Size;
            if (fontInfo.isFontNameChanged)
                style.Font.FontName = fontInfo.FontName;
            if (fontInfo.isUnderlineChanged)
                style.Font.Underline = fontInfo.Underline;
        }

        /// <summary>
        /// Raises the cells exporting event for a cell, applies the cell style the handler filled, and tells whether
        /// the handler handled the cell, so the default value is not written.
        /// </summary>
        private bool RaiseCellsExportingHandler(SfDataGrid grid, IRange excelrange, ExportCellType exportCellType, ExcelExportingOptions excelExportingOptions)
        {
            var excelCellExportingHandler = excelExportingOptions.CellsExportingEventHandler;
            if (excelCellExportingHandler == null)
                return false;
            var cellArgs = new GridExcelExportingEventArgs(excelrange.Worksheet, exportCellType, new ExportCellStyle(), grid);
            excelCellExportingHandler.Invoke(grid, cellArgs);
            ApplyCellStyle(excelrange.CellStyle, cellArgs.CellStyle);
            return cellArgs.Handled;
        }

        private IStyle RaiseExportingHandler(SfDataGrid grid, IWorksheet sheet, ExcelExportingOptions excelExportingOptions, ExportCellType exportCellType)
        {
            IStyle style = null;
            if (excelExportingOptions.ExportingEventHandler != null)
            {
                var styleName = "DataGrid" + exportCellType + "Style" + excelExportingOptions.ChildLevel;
                if (sheet.Workbook.Styles.Contains(styleName))
                    style = sheet.Workbook.Styles[styleName];
                else
                {
                    style = sheet.Workbook.Styles.Add(styleName);
                    var exportCellArgs = new GridExcelExportingEventArgs(sheet, exportCellType, style, new ExportCellStyle(), excelExportingOptions.ChildLevel, grid);
                    excelExportingOptions.ExportingEventHandler.Invoke(grid, exportCellArgs);
                    if (!exportCellArgs.Handled)
                        return null;
                    ApplyCellStyle(style, exportCellArgs.CellStyle);
                }
            }
            return style;
        }

        #endregion
    }
}
