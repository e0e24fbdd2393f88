/*
 * Writes an SfTreeGrid's columns and tree of nodes into an XlsIO worksheet, one row per node in
 * depth-first order, with optional indent columns, row outlining, stacked headers and per-cell
 * events. The ExportToExcel overloads all lead to ExportToExcelWorksheet. It resets the row and
 * column cursors, measures tree depth into maxlevel, prepares named styles and builds the exported
 * column list. It then writes indent widths, headers, nodes and column widths, in that order. The
 * excelRowIndex and excelColumnIndex cursors are shared mutable state: header writers advance the
 * row per stacked row, each node pre-increments it, and each cell advances the column.
 * ColumnFormat caches number formats per mapping name for the converter's lifetime.
 */
using Syncfusion.Data;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.UI.Xaml.Grid.Converter;
using Syncfusion.UI.Xaml.Grid.Helpers;
using Syncfusion.UI.Xaml.TreeGrid;
using Syncfusion.XlsIO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace Syncfusion.UI.Xaml.TreeGrid.Converter
{
    /// <summary>
    /// Provides option to export <see cref="SfTreeGrid"/> to MS Excel.
    /// </summary>
    /// <seealso cref="TreeGridExcelExportingOptions"/>
    /// <seealso cref="Syncfusion.XlsIO.ExcelEngine"/>
    /// <seealso cref="Syncfusion.XlsIO.IWorkbook"/>
    /// <seealso cref="Syncfusion.XlsIO.IWorksheet"/>
    public class TreeGridToExcelConverter
    {                                                                               
		/// <summary>
		/// Row cursor holding the last row written, so ExportNodeToExcel increments it before
		/// writing. The initial 1 is replaced by ExcelStartRowIndex at the start of each worksheet
		/// export.
		/// </summary>
		private int excelRowIndex = 1;
        /// <summary>
        /// Column code format for updated number formats in ExportToExcel method.
        /// </summary>

        protected Dictionary<string, string> ColumnFormat = new Dictionary<string, string>();     

		/// <summary>
		/// Number of indent columns placed left of the data columns: one more than the highest
		/// Level among nodes that have children, or 0 when AllowIndentColumn is off. Every data,
		/// header and stacked-header column position is offset by it.
		/// </summary>
		private int maxlevel;

        /// <summary>
        /// Set from the tree grid's view on each export; GetCellValue returns null for every cell
        /// while it is unset.
        /// </summary>
        protected IPropertyAccessProvider PropertyAccessProvider;

        /// <summary>
        /// Gets and sets the current excel row index while converting <see cref="SfTreeGrid"/> to MS Excel.
        /// </summary>
        protected int ExcelRowIndex
        {
            get { return this.excelRowIndex; }
            set { this.excelRowIndex = value; }
        }

        /// <summary>
        /// Column cursor. It is reset to ExcelStartColumnIndex + maxlevel before each node row and
        /// incremented once per exported cell. Before the first node it still equals
        /// ExcelStartColumnIndex, and the header and stacked-header writers read it in that state.
        /// </summary>
        private int excelColumnIndex;
        protected int ExcelColumnIndex
        {
            get
            {
                return this.excelColumnIndex;
            }
            set
            {
                this.excelColumnIndex = value;
            }
        }    

        #region ExportMethod

        /// <summary>
        /// Converts <see cref="SfTreeGrid"/> to MS Excel.
        /// </summary>
        /// <param name="treeGrid"><see cref="SfTreeGrid"/> to convert.</param>
        /// <param name="excelExportingOptions">The <see cref="TreeGridExcelExportingOptions"/>.</param>
        /// <seealso cref="SfTreeGrid"/>
        /// <seealso cref="TreeGridExcelExportingOptions"/>
        /// <returns>Returns the implementation of <see cref="ExcelEngine"/> interface.</returns>
        public virtual ExcelEngine ExportToExcel(SfTreeGrid treeGrid, TreeGridExcelExportingOptions excelExportingOptions)
        {
            // A fresh engine and workbook are created per call, and the workbook version from the
            // options is set before any cell is written; the returned engine gives access to the
            // filled workbook.
            var excelEngine             = new ExcelEngine();
               var workbook =     excelEngine.Excel.Workbooks.Create();
               workbook.Version            = excelExportingOptions.ExcelVersion;
               ExportToExcel(treeGrid, workbook, excelExportingOptions);
               return excelEngine;
                               
        }

        /// <summary>
        /// Converts <see cref="SfTreeGrid"/> to MS Excel.
        /// </summary>
        /// <param name="treeGrid"><see cref="SfTreeGrid"/> to convert.</param>
        /// <param name="workbook">The <see cref="IWorkbook"/> instance.</param>
        /// <param name="excelExportingOptions">The <see cref="TreeGridExcelExportingOptions"/>.</param>
        /// <seealso cref="SfTreeGrid"/>
        /// <seealso cref="IWorkbook"/>
        /// <seealso cref="TreeGridExcelExportingOptions"/>
        public virtual void ExportToExcel(SfTreeGrid treeGrid, IWorkbook workbook, TreeGridExcelExportingOptions excelExportingOptions)
        {
            // A workbook with no sheets gets one created; the export always targets the first
            // worksheet and leaves any others untouched.
            if (workbook.Worksheets.Count == 0)
                workbook.Worksheets.Create();
            this.ExportToExcelWorksheet(treeGrid, workbook.Worksheets[0], excelExportingOptions);
        }

        /// <summary>
        /// Converts <see cref="SfTreeGrid"/> to MS Excel.
        /// </summary>
        /// <param name="treeGrid"><see cref="SfTreeGrid"/> to convert.</param>
        /// <param name="sheet">The <see cref="IWorksheet"/> instance.</param>
        /// <param name="excelExportingOptions">The <see cref="TreeGridExcelExportingOptions"/>.</param>
        /// <seealso cref="SfTreeGrid"/>
        /// <seealso cref="IWorksheet"/>
        /// <seealso cref="TreeGridExcelExportingOptions"/>
        public virtual void ExportToExcel(SfTreeGrid treeGrid, IWorksheet sheet, TreeGridExcelExportingOptions excelExportingOptions)
        {            
            this.ExportToExcelWorksheet(treeGrid, sheet, excelExportingOptions);
        }

		/// <summary>
		/// Walks the whole tree depth-first and populates the children of every parent node,
		/// collapsed ones included, so that their descendants are visited too. It raises maxlevel
		/// to Level + 1 of each parent found; leaves do not raise it. Example: a Level 0 node with
		/// a Level 1 child that has no children yields 1; a flat list yields 0.
		/// </summary>
		protected void GetMaxLevel(TreeNodes nodes, ref int maxlevel)
		{
			foreach (var treeNode in nodes)
			{
				if (treeNode.HasChildNodes)
				{
					treeNode.PopulateChildNodes();
					if(maxlevel<treeNode.Level+1)
					maxlevel = treeNode.Level+1 ;

					GetMaxLevel(treeNode.ChildNodes,ref maxlevel);
				}
			}
		}

        /// <summary>
        /// Converts <see cref="SfTreeGrid"/> to MS Excel's worksheet.
        /// </summary>
        /// <param name="treeGrid"><see cref="SfTreeGrid"/> to convert.</param>
        /// <param name="sheet">The worksheet</param>
        /// <param name="excelExportingOptions">The <see cref="TreeGridExcelExportingOptions"/>.</param>
        /// <seealso cref="SfTreeGrid"/>
        /// <seealso cref="IWorksheet"/>
        /// <seealso cref="TreeGridExcelExportingOptions"/>
        protected virtual void ExportToExcelWorksheet(SfTreeGrid treeGrid, IWorksheet sheet,TreeGridExcelExportingOptions excelExportingOptions)
        {
            // Summary rows above details match parents being written above their children. These
            // two settings are applied before the null-view check, so they take effect even when
            // nothing else is exported.
            sheet.PageSetup.IsSummaryRowBelow   = false;
            sheet.IsGridLinesVisible            = excelExportingOptions.IsGridLinesVisible;

            if (treeGrid.View == null)
                return;

            // Cursors are reset from the options here, so one converter can export more than once;
            // ColumnFormat, by contrast, is not cleared between exports.
            this.PropertyAccessProvider         = treeGrid.View.GetPropertyAccessProvider();
            excelRowIndex                       = excelExportingOptions.ExcelStartRowIndex;
            excelColumnIndex                    = excelExportingOptions.ExcelStartColumnIndex;
			var nodes = treeGrid.View.Nodes.RootNodes;
			// maxlevel must be known before styles, headers and rows are placed, because all of
			// them are shifted right by it.
			this.maxlevel = 0;
			if (excelExportingOptions.AllowIndentColumn)
			GetMaxLevel(nodes, ref maxlevel);
			// Styles are prepared before any row is written so the record, header and
			// stacked-header writers can apply them by name.
			this.InitializeCellStyle(treeGrid, sheet, excelExportingOptions);
			
			// The options' Columns list is overwritten on each export with the mapping names of
			// all grid columns not in ExcludeColumns, in grid column order; this becomes the cell
			// order of every row. With nothing left to export, the sheet gets no headers or rows.
			excelExportingOptions.Columns = treeGrid.Columns.Where(column => !excelExportingOptions.ExcludeColumns.Contains(column.MappingName))
							.Select(column => column.MappingName).ToList();
            if (excelExportingOptions.Columns.Count <= 0)
                return;
			// Indent widths are set first and SetColumnWidth runs last, so the first data column,
			// which falls inside the indent range, ends with its own width rather than 20 pixels.
			// Headers come before nodes because node rows start just below the row the headers
			// leave the cursor on.
			this.ExportIndentColumn(sheet, excelExportingOptions);
            this.ExportHeadersToExcel(treeGrid, sheet, excelExportingOptions);
			this.ExportNodesToExcel(treeGrid, nodes, sheet, excelExportingOptions);
            this.SetColumnWidth(treeGrid, sheet, excelExportingOptions);
        }

		/// <summary>
		/// Writes sibling nodes in order, each followed immediately by its whole subtree, so rows
		/// come out depth-first with parents above their children.
		/// </summary>
		protected virtual void ExportNodesToExcel(SfTreeGrid treeGrid, TreeNodes nodes, IWorksheet sheet, TreeGridExcelExportingOptions excelExportingOptions)
		{
            for (int i = 0; i < nodes.Count ; i++)
			{
				var node = nodes[i];
				if (node.HasChildNodes)
				{
					// Children are populated before the node is written and recursed into;
					// HasChildNodes is checked again afterwards to decide on the recursion.
					node.PopulateChildNodes();
				}
				this.ExportNodeToExcel(treeGrid, node, sheet, excelExportingOptions);
				if (node.HasChildNodes)
				{
                    // First row of this node's subtree: the parent sits on excelRowIndex and each
                    // descendant row is pre-incremented. Example: a parent on row 4 with three
                    // descendants leaves excelRowIndex at 7, so rows 5 to 7 are grouped.
                    var startindex = this.excelRowIndex+1;
                    this.ExportNodesToExcel(treeGrid, node.ChildNodes, sheet, excelExportingOptions);

                    if (excelExportingOptions.AllowOutliningGroups)
                    {
                        // Skips a subtree that wrote no rows. Grouping by rows on column 1
                        // outlines whole rows; nested calls group inner subtrees before outer
                        // ones, giving deeper subtrees deeper outline levels.
                        if (excelRowIndex >= startindex)
                            sheet.Range[startindex, 1, excelRowIndex, 1].Group(ExcelGroupBy.ByRows);                       

                        // ExpandAll leaves every group open, and CollapseAll collapses every
                        // group. Any other mode collapses a group only when its parent node is not
                        // expanded in the tree grid.
                        if (excelExportingOptions.NodeExpandMode != NodeExpandMode.ExpandAll)
                        {
                            if (!(node.IsExpanded) || excelExportingOptions.NodeExpandMode == NodeExpandMode.CollapseAll)
                                sheet.Range[startindex, 1, excelRowIndex, 1].CollapseGroup(ExcelGroupBy.ByRows);                            
                        }
                    }
				}

			}

		}

        /// <summary>
        /// Converts <see cref="TreeNode"/> to MS Excel's worksheet.
        /// </summary>
        /// <param name="treeGrid"><see cref="SfTreeGrid"/> to convert.</param>
        /// <param name="node"><see cref="TreeNode"/> to convert.</param>
        /// <param name="sheet">The worksheet</param>
        /// <param name="excelExportingOptions">The <see cref="TreeGridExcelExportingOptions"/>.</param>
        /// <seealso cref="TreeNode"/>
        /// <seealso cref="IWorksheet"/>
        /// <seealso cref="TreeGridExcelExportingOptions"/>
		protected void ExportNodeToExcel(SfTreeGrid treeGrid, TreeNode node, IWorksheet sheet, TreeGridExcelExportingOptions excelExportingOptions)
		{
            // Pre-increment: the row cursor then points at this node's row for the rest of the
            // method.
            excelRowIndex++;
            // Data cells start after the indent columns; ExportCellToExcel advances the cursor by
            // one per column.
            ExcelColumnIndex = excelExportingOptions.ExcelStartColumnIndex + maxlevel;
			var columns = excelExportingOptions.Columns;
			// The record style is applied to the row before its values are written;
			// ExportRecordStyleToExcel decides how far the styled range reaches.
			ExportRecordStyleToExcel(node, columns, sheet, excelExportingOptions);
			foreach (var columnName in columns)
			{
                // The range is taken at the current column before ExportCellToExcel increments the
                // cursor, so consecutive columns land in consecutive cells even when a handler
                // marks a cell handled.
                var range = sheet.MigrantRange[ExcelRowIndex, ExcelColumnIndex];
				ExportCellToExcel(treeGrid, node, columnName, sheet, range, excelExportingOptions);
			}

			if (excelExportingOptions.AllowIndentColumn)
			{
				// Merges the indent cells from the node's own level through the first data column,
				// so the first value visually starts at the node's depth. Example with
				// ExcelStartColumnIndex 1 and maxlevel 2: a Level 0 node merges columns 1 to 3, a
				// Level 1 node merges 2 to 3, and a Level 2 node gets the single cell 3.
				sheet.MigrantRange[ExcelRowIndex, excelExportingOptions.ExcelStartColumnIndex + node.Level, ExcelRowIndex, (excelExportingOptions.ExcelStartColumnIndex + maxlevel)].Merge();
				if (node.Level > 1)
				{
					// From Level 2 down, the indent cells left of the node's level are merged into
					// one blank block; at Level 1 that block would be a single cell, so it is
					// skipped. Example with start 1 and Level 3: columns 1 to 3 are merged.
					sheet.MigrantRange[ExcelRowIndex, excelExportingOptions.ExcelStartColumnIndex, ExcelRowIndex, (excelExportingOptions.ExcelStartColumnIndex + node.Level - 1)].Merge();

				}
			}
			// Every node row gets the same height from the options, regardless of content.
			sheet.SetRowHeight(ExcelRowIndex,excelExportingOptions.DefaultRowHeight);
		}

        /// <summary>
        /// Converts <see cref="TreeGridColumn"/> to MS Excel's cell.
        /// </summary>
        /// <param name="treeGrid"><see cref="SfTreeGrid"/> to convert.</param>
        /// <param name="node"><see cref="TreeNode"/> to convert.</param>
        /// <param name="columnName">The <see cref="TreeGridColumn"/>.</param>
        /// <param name="sheet">The worksheet</param>
        /// <param name="excelrange">The excel cell range.</param>
        /// <param name="excelExportingOptions">The <see cref="TreeGridExcelExportingOptions"/>.</param>
        /// <seealso cref="IRange"/>
        /// <seealso cref="TreeNode"/>
        /// <seealso cref="IWorksheet"/>
        /// <seealso cref="TreeGridExcelExportingOptions"/>
        protected void ExportCellToExcel(SfTreeGrid treeGrid, TreeNode node, string columnName, IWorksheet sheet, IRange excelrange, TreeGridExcelExportingOptions excelExportingOptions)
        {
            // The column is looked up by mapping name, so each name in the options' Columns must
            // match a grid column.
            var gridColumn = treeGrid.Columns[columnName];
            // Incremented before any early return, so ExcelColumnIndex always points at the next
            // cell for the caller.
            this.excelColumnIndex++;
            var excelCellExportingHandler = excelExportingOptions.CellsExportingEventHandler;
            var exportMode = excelExportingOptions.TreeGridExportMode;
            // Text mode yields the formatted display value; any other mode yields the raw property
            // value.
            object cellValue = GetCellValue(gridColumn, node.Item, exportMode);

            if (excelCellExportingHandler != null)
            {
                // The handler sees the value and may replace it and the export mode, and those
                // changes drive the writing below. Setting Handled skips all writing for this
                // cell, leaving the cell to the handler.
                var cellArgs = new TreeGridCellExcelExportingEventArgs(excelrange, TreeGridCellType.RecordCell, cellValue, node.Item, gridColumn.MappingName, treeGrid, excelExportingOptions.TreeGridExportMode);
                excelCellExportingHandler.Invoke(treeGrid,cellArgs);
                if (cellArgs.Handled)
                    return;

                exportMode = cellArgs.ExportMode;
                cellValue = cellArgs.CellValue;
            }

            // Text mode writes plain text for every column type except hyperlink columns, which go
            // on to the hyperlink branch so they can still become links; null becomes an empty
            // string.
            if (exportMode == TreeGridExportMode.Text && !(gridColumn is TreeGridHyperlinkColumn))
            {
                excelrange.Text = cellValue == null ? string.Empty : cellValue.ToString();
                return;
            }

            if (gridColumn is TreeGridDateTimeColumn)
            {
                if (cellValue != null)
                {
                    // Repositions the worksheet's MigrantRange onto this cell and then writes
                    // through it.
                    excelrange.Worksheet.MigrantRange.ResetRowColumn(excelrange.Row, excelrange.Column);
                    DateTime dateTime;
                    // The value goes through its string form, so a DateTime or any parseable date
                    // string is stored as a date value. The column's number format is applied
                    // after the parse attempt.
                    if (DateTime.TryParse(cellValue.ToString(), out dateTime))
                        excelrange.Worksheet.MigrantRange.SetValue(dateTime);
                    ExportNumberFormatToExcel(excelrange, gridColumn, dateTime);
                }
            }
            else if ((gridColumn is TreeGridCurrencyColumn) || ((gridColumn is TreeGridPercentColumn)
                || (gridColumn is TreeGridNumericColumn)))
            {
                // Numeric, currency and percent columns share one path: the value's string form is
                // written, a "NaN" string and null both become empty, and the column's number
                // format is applied.
                excelrange.Worksheet.MigrantRange.ResetRowColumn(excelrange.Row, excelrange.Column);
                if (cellValue != null)
                {
                    if (cellValue.ToString() == "NaN")
                    {
                        excelrange.Value = string.Empty;
                    }
                    else
                    {
                        excelrange.Worksheet.MigrantRange.Value = cellValue.ToString();
                    }
                }
                else
                {
                    excelrange.Value = string.Empty;
                }
                ExportNumberFormatToExcel(excelrange, gridColumn, cellValue);
            }
            else if (gridColumn is TreeGridMaskColumn)
            {

                excelrange.Worksheet.MigrantRange.ResetRowColumn(excelrange.Row, excelrange.Column);
                // Mask columns are written as their string form, null as empty, with the column's
                // converted number format.
                excelrange.Worksheet.MigrantRange.Value = cellValue == null ? string.Empty : cellValue.ToString();
                ExportNumberFormatToExcel(excelrange, gridColumn, cellValue);

            }
            else if (gridColumn is TreeGridHyperlinkColumn)
            {
                // With hyperlink export off, the cell gets plain text even outside Text mode.
                if (!excelExportingOptions.CanExportHyperLink)
                {
                    excelrange.Text = cellValue == null ? string.Empty : cellValue.ToString();
                }
                else
                {
                    // A hyperlink entry is added over this cell's range and typed as a URL.
                    var hyperLink = excelrange.Worksheet.HyperLinks.Add(excelrange);
                    hyperLink.Type = ExcelHyperLinkType.Url;
                    // When the DisplayBinding and ValueBinding paths differ, the link text is the
                    // formatted value and the address is the value PropertyAccessProvider.GetValue
                    // returns for the mapping name. When both paths are the same, the cell value
                    // is used as both text and address.
                    if ((gridColumn.DisplayBinding as System.Windows.Data.Binding).Path != (gridColumn.ValueBinding as System.Windows.Data.Binding).Path)
                    {
                        var displayValue = GetCellValue(gridColumn, node.Item, TreeGridExportMode.Text);
                        hyperLink.TextToDisplay = displayValue == null ? string.Empty : displayValue.ToString();
                        var value = PropertyAccessProvider.GetValue(node.Item, gridColumn.MappingName,true);
                        // A null value leaves the address unset.
                        if (value != null)
                            hyperLink.Address = value.ToString();
                    }
                    else
                    {
                        hyperLink.TextToDisplay = (cellValue == null) ? string.Empty : cellValue.ToString();
                        hyperLink.Address = (cellValue == null) ? string.Empty : cellValue.ToString();
                    }

                }
            }
            else
            {
                // Any other column type is written as the value's string form, null as empty.
                excelrange.Worksheet.MigrantRange.ResetRowColumn(excelrange.Row, excelrange.Column);
                excelrange.Worksheet.MigrantRange.Value = cellValue == null ? string.Empty : cellValue.ToString();
            }
        }

		/// <summary>
		/// Sets the indent columns to a fixed 20 pixels. The loop is inclusive and covers maxlevel
		/// + 1 columns: with start 1 and maxlevel 2, columns 1 to 3, the last being the first data
		/// column, which SetColumnWidth resizes afterwards. With maxlevel 0 only the first data
		/// column is touched.
		/// </summary>
		protected virtual void ExportIndentColumn(IWorksheet sheet, TreeGridExcelExportingOptions excelExportingOptions)
		{
			var index = excelExportingOptions.ExcelStartColumnIndex;
			var end = index + this.maxlevel;
			for (var i = index; i <= end; i++)
			{
				sheet.SetColumnWidthInPixels(i, 20);
			}
		}

        /// <summary>
        /// Converts the column width from <see cref="SfTreeGrid" /> instance to MS Excel's column width and apply in corresponding worksheet.
        /// </summary>
        /// <param name="treeGrid">The <see cref="SfTreeGrid" /> instance.</param>
        /// <param name="sheet">The <see cref="IWorksheet"/> instance</param>
        /// <param name="excelExportingOptions">The Excel exporting options.</param>
		/// <seealso cref="SfTreeGrid"/>
        /// <seealso cref="IWorksheet"/>
        /// <seealso cref="TreeGridExcelExportingOptions"/>
        protected virtual void SetColumnWidth(SfTreeGrid treeGrid, IWorksheet sheet, TreeGridExcelExportingOptions excelExportingOptions)
        {
            // Entry i of the export list is sized at ExcelStartColumnIndex + maxlevel + i,
            // matching where ExportNodeToExcel writes it.
            var index = excelExportingOptions.ExcelStartColumnIndex;
            foreach (var columnName in excelExportingOptions.Columns)
            {
				// The grid's ActualWidth is used only when ExportColumnWidth is set and the width
				// is not NaN; otherwise the options' DefaultColumnWidth applies. Widths are
				// truncated to whole pixels, so 120.7 becomes 120.
				if (excelExportingOptions.ExportColumnWidth && !double.IsNaN(treeGrid.Columns[columnName].ActualWidth))
				{
               int width = (int)treeGrid.Columns[columnName].ActualWidth;
               sheet.SetColumnWidthInPixels(index + maxlevel, width);
				}
				else
				{
				int width = (int)excelExportingOptions.DefaultColumnWidth;
				sheet.SetColumnWidthInPixels(index + maxlevel, width);
					
				}
                index++;               
            }
        }

        /// <summary>
        /// Initializes style of header, record and stacked header cell while exporting to MS Excel.
        /// </summary>
        /// <param name="treeGrid"><see cref="SfTreeGrid"/> to convert.</param>
        /// <param name="sheet">The worksheet.</param>
        /// <param name="excelExportingOptions">The <see cref="TreeGridExcelExportingOptions"/>.</param>
        /// <seealso cref="IWorksheet"/>
        /// <seealso cref="SfTreeGrid"/>
        /// <seealso cref="TreeGridExcelExportingOptions"/>
        protected virtual void InitializeCellStyle(SfTreeGrid treeGrid, IWorksheet sheet, TreeGridExcelExportingOptions excelExportingOptions)
        {
            // Each cell type gets one named workbook style. Each is null unless an
            // ExportingEventHandler exists, and ExportRowStyle ignores null styles.
            excelExportingOptions.HeaderCellStyle           = RaiseExportingHandler(treeGrid, sheet, excelExportingOptions, TreeGridCellType.HeaderCell);
            excelExportingOptions.StackedHeaderCellStyle    = RaiseExportingHandler(treeGrid, sheet, excelExportingOptions, TreeGridCellType.StackedHeaderCell);
            excelExportingOptions.RecordCellStyle           = RaiseExportingHandler(treeGrid, sheet, excelExportingOptions, TreeGridCellType.RecordCell);
        }

        /// <summary>
        /// Converts number format from <see cref="SfTreeGrid"/> instance and apply in specified excel cell using specified treegrid column instance.
        /// </summary>
        /// <param name="excelrange">The excel cell range.</param>
        /// <param name="treeGridColumn">The <see cref="TreeGridColumn"/> instance for number format.</param>
        /// <param name="cellValue">The excel cell value.</param>
        /// <seealso cref="IRange"/>
        /// <seealso cref="TreeGridColumn"/>
        protected virtual void ExportNumberFormatToExcel(IRange excelrange, TreeGridColumn treeGridColumn,object cellValue)
        {
            // Caches by mapping name. The first cell of a column converts the column's format and
            // stores what the cell ends up with. Later cells of that column, in this export or a
            // later one by the same converter, reuse it without converting again.
            if (ColumnFormat.ContainsKey(treeGridColumn.MappingName))
                excelrange.CellStyle.NumberFormat = ColumnFormat[treeGridColumn.MappingName];
            else
            {
                excelrange.CellStyle.NumberFormat = GridFormatConversionHelper.ConvertNumberFormatToExcel(treeGridColumn);
                                ColumnFormat.Add(treeGridColumn.MappingName, excelrange.CellStyle.NumberFormat);
                            }
        }

        /// <summary>
        /// Exports only the stacked header from the TreeGrid instance to the Excel worksheet.
        /// </summary>
        /// <param name="grid">The TreeGrid instance.</param>
        /// <param name="sheet">The worksheet to which the stacked header should be exported.</param>
        /// <param name="exportingOptions">The TreeGrid Excel exporting options.</param>
        /// <param name="stackedHeaderRow">The StackedHeaderRow.</param>
        /// <seealso cref="IWorksheet"/>
        /// <seealso cref="SfTreeGrid"/>
        /// <seealso cref="TreeGridExcelExportingOptions"/>
        protected virtual void ExportStackedHeaderToExcel(SfTreeGrid grid, IWorksheet sheet, TreeGridExcelExportingOptions exportingOptions, StackedHeaderRow stackedHeaderRow)
        {
            // Stacked headers use the same column offset as plain headers: the start column plus
            // the indent width.
            var colIndex = exportingOptions.ExcelStartColumnIndex + maxlevel;
            // Position of this row among the grid's stacked rows; it is used to resolve child
            // columns and to compare against the row above.
            var rowIndex = grid.StackedHeaderRows.IndexOf(stackedHeaderRow);

            var excelCellExportingHandler = exportingOptions.CellsExportingEventHandler;

            foreach (var stackedColumn in stackedHeaderRow.StackedColumns)
            {
                var stackedColumnIndex = stackedHeaderRow.StackedColumns.IndexOf(stackedColumn);

                // Grid column indices under this stacked column, sorted, minus those the grid
                // reports as intersected within this row. From the second row on, they are also
                // limited to those that pass the check against the row above.
                var childSequence = grid.GetChildSequence(stackedColumn, rowIndex);
                childSequence.Sort();
                childSequence = childSequence.Except(grid.IntersectedChildColumn(childSequence, stackedHeaderRow, stackedColumn)).ToList();

                if (rowIndex - 1 >= 0)
                {
                    var previousStackedColumns = grid.CheckChildSequence(childSequence, grid.StackedHeaderRows[rowIndex - 1], stackedColumn);
                    childSequence = previousStackedColumns.Intersect(childSequence).ToList();
                }

                // Splits the indices into runs of consecutive numbers, keying each element by the
                // last number of the run that starts at it. Example: 1,2,3,5,6 gives keys
                // 3,3,3,6,6, so the runs are 1-3 and 5-6. Each run becomes its own merged header,
                // so children split by another column are exported as separate blocks.
                var groupedSequence = childSequence
                                      .GroupBy(num => childSequence
                                                      .Where(candidate => candidate >= num)
                                                      .OrderBy(candidate => candidate)
                                                      .TakeWhile((candidate, index) => candidate == num + index)
                                                      .Last())
                                      .Select(seq => seq.OrderBy(num => num));

                foreach (var seq in groupedSequence)
                {
                    var cols = seq.ToList();
                    // Run bounds as grid column positions, shifted by the resolver's offset for
                    // column 0 and by maxlevel.
                    var right = cols.Max() + TreeGridIndexResolver.ResolveToScrollColumnIndex(grid, 0) + maxlevel;
                    var left = cols.Min() + TreeGridIndexResolver.ResolveToScrollColumnIndex(grid, 0) + maxlevel;

                    // Converts the bounds to sheet columns. When ExcelColumnIndex is 0, they are
                    // 1-based positions clamped to colIndex; otherwise colIndex is added. Example
                    // with ExcelColumnIndex 1, maxlevel 0, resolver offset 0 and run 0-2: colIndex
                    // is 1, left 0, right 2, so the limits are 1 and 3.
                    var limitMin = (ExcelColumnIndex == 0) ? ((left + 1 < colIndex) ? colIndex : (left + 1)) : (left + colIndex);
                    var limitMax = ExcelColumnIndex == 0 ? right + 1 : right + colIndex;

                    // A row header takes a grid position but is not exported, so both limits move
                    // one column left, the lower one not below colIndex.
                    if (grid.ShowRowHeader)
                    {
                        limitMin = (limitMin - 1 >= colIndex) ? (limitMin - 1) : colIndex; 
                        limitMax--;
                    }
                    // Excluded columns before the run shift both limits left by their count,
                    // clamped at colIndex; Enumerable.Range(0, left) covers positions 0 to left -
                    // 1. Excluded columns inside the run shorten it from the right.
                    if (exportingOptions.ExcludeColumns.Count > 0)
                    {
                        var count = 0;
                        var excludeIndices = exportingOptions.ExcludeColumns.Select(col => grid.Columns.IndexOf(grid.Columns[col]) + TreeGridIndexResolver.ResolveToScrollColumnIndex(grid, 0) + maxlevel);

                        if (limitMin > colIndex)
                        {
                            count = excludeIndices.Count(index => Enumerable.Range(0, left).Contains(index));
                            limitMin = (limitMin - count < colIndex) ? colIndex : limitMin - count;
                            limitMax = (limitMax - count < colIndex) ? colIndex : limitMax - count;
                        }

                        count = excludeIndices.Count(index => Enumerable.Range(left, right - left + 1).Contains(index));
                        limitMax -= count;
                    }

                    // An inverted range is skipped, for example a one-column run whose column is
                    // excluded.
                    if (limitMin > limitMax)
                        continue;

                    // Number of rows above this one that the stacked cell also spans, computed by
                    // the grid from the run's unshifted bounds and the previous row index; the
                    // merge is extended upward by this many rows.
                    var incrementCount = grid.GetHeightIncrementationLimit(new CoveredCellInfo(left - maxlevel, right - maxlevel, 0, 0), rowIndex - 1);

                    // maxlevel enters limitMin twice, through left and through colIndex, so
                    // subtracting it once gives the data column. For the first stacked column it
                    // is subtracted twice, which widens the header left over the indent columns.
                    // With start 1, maxlevel 2, resolver offset 0 and run 0-2: limitMin is 5, so
                    // the first stacked column starts at column 1 and others at column 3, both
                    // ending at column 5.
                    var firstCell = sheet[excelRowIndex, (stackedColumnIndex == 0) ? limitMin - (maxlevel * 2) : limitMin - maxlevel];
                    // If that cell already lies in a merged area, the new range starts at that
                    // area's first column.
                    firstCell = firstCell.IsMerged ? firstCell.MergeArea : firstCell;
                    var headerRange = sheet[excelRowIndex - incrementCount, firstCell.Column, excelRowIndex, limitMax - maxlevel];
                        headerRange.Merge();
                        headerRange.VerticalAlignment = ExcelVAlign.VAlignCenter;
                        headerRange.HorizontalAlignment = ExcelHAlign.HAlignCenter;
                        this.ExportRowStyle(headerRange, exportingOptions.StackedHeaderCellStyle);

                    // Without a handler, the header text is written as is. With one, the text is
                    // written only when the handler leaves the cell unhandled and supplies a
                    // non-null value.
                    if (excelCellExportingHandler != null)
                    {
                        var cellArgs = new TreeGridCellExcelExportingEventArgs(headerRange, TreeGridCellType.StackedHeaderCell,
                                        stackedColumn.HeaderText, null, string.Empty, grid, exportingOptions.TreeGridExportMode);
                        excelCellExportingHandler.Invoke(grid, cellArgs);
                        if (!cellArgs.Handled && cellArgs.CellValue != null)
                            headerRange.Text = cellArgs.CellValue.ToString();
                    }
                    else
                     headerRange.Text = stackedColumn.HeaderText;
                }
                
            }
               
            // Each stacked row takes one sheet row; the cursor moves down so the next stacked row,
            // or the column header row, goes below it.
            excelRowIndex++;           
        }

        /// <summary>
        /// Stacked rows are written top to bottom in grid order.
        /// </summary>
        internal void ExportStackedHeaderToExcel(SfTreeGrid grid, IWorksheet sheet, TreeGridExcelExportingOptions exportingOptions)
        {
            foreach (var stackedHeaderRow in grid.StackedHeaderRows)
            {
                this.ExportStackedHeaderToExcel(grid, sheet, exportingOptions, stackedHeaderRow);                
            }
        }

        /// <summary>
        /// Converts <see cref="SfTreeGrid"/> to MS Excel's header row.
        /// </summary>
        /// <param name="treeGrid"><see cref="SfTreeGrid"/> to convert.</param>
        /// <param name="sheet">The worksheet.</param>
        /// <param name="excelExportingOptions">The <see cref="TreeGridExcelExportingOptions"/>.</param>
        /// <seealso cref="IWorksheet"/>
        /// <seealso cref="SfTreeGrid"/>
        /// <seealso cref="TreeGridExcelExportingOptions"/>
        protected virtual void ExportHeadersToExcel(SfTreeGrid treeGrid, IWorksheet sheet, TreeGridExcelExportingOptions excelExportingOptions)
        {
            var colIndex = excelExportingOptions.ExcelStartColumnIndex + this.maxlevel;
            var gridColumns = excelExportingOptions.Columns;
            // Stacked headers are written only when requested and present; they advance the row
            // cursor, which puts the column header row beneath them.
            if (excelExportingOptions.ExportStackedHeaders && treeGrid.StackedHeaderRows.Count > 0)
            {               
                this.ExportStackedHeaderToExcel(treeGrid, sheet, excelExportingOptions);                
            }
            else
            {
                // When stacked rows exist but are not exported, their count is added to the
                // options' ExcelStartRowIndex; the row cursor for this export was already read
                // from that option.
                excelExportingOptions.ExcelStartRowIndex += treeGrid.StackedHeaderRows.Count;
            }

            // The header style covers one cell per exported column, starting after the indent
            // columns.
            var excelRange = sheet[excelRowIndex, colIndex, excelRowIndex,
                                    colIndex + ((gridColumns.Count() > 0) ? gridColumns.Count() - 1 : 0)];
            this.ExportRowStyle(excelRange, excelExportingOptions.HeaderCellStyle);

            var excelCellExportingHandler = excelExportingOptions.CellsExportingEventHandler;

            foreach (var columnName in gridColumns)
            {
                var gridColumn = treeGrid.Columns[columnName];
                var excelrange = sheet.MigrantRange[this.excelRowIndex, colIndex];
                // HeaderText falls back to the mapping name when it is null.
                var cellValue = gridColumn.HeaderText != null ? gridColumn.HeaderText : gridColumn.MappingName;
                excelrange.VerticalAlignment = ExcelVAlign.VAlignCenter;
                excelrange.HorizontalAlignment = ExcelHAlign.HAlignCenter;
                // A handler can replace the header text, or set Handled so that no text is written
                // here.
                if (excelCellExportingHandler != null)
                {
                    var cellArgs = new TreeGridCellExcelExportingEventArgs(excelrange, TreeGridCellType.HeaderCell, cellValue, null, cellValue, treeGrid, excelExportingOptions.TreeGridExportMode);
                    excelCellExportingHandler.Invoke(treeGrid, cellArgs);
                    if (!cellArgs.Handled && cellArgs.CellValue != null)
                        excelrange.Text = cellArgs.CellValue.ToString();
                }
                else
                {
                    excelrange.Text = cellValue.ToString();
                }
                colIndex++;
            }
            // excelColumnIndex still equals ExcelStartColumnIndex at this point, so this merges
            // the indent header cells with the first column header. With maxlevel 0 it spans just
            // that one cell.
            sheet.MigrantRange[this.excelRowIndex, this.excelColumnIndex, this.excelRowIndex, this.excelColumnIndex + maxlevel].Merge();
            sheet.SetRowHeight(this.excelRowIndex, excelExportingOptions.DefaultRowHeight);
		}

        /// <summary>
        /// Returns null when no property accessor is set; Text mode asks for the formatted value,
        /// other modes for the raw value.
        /// </summary>
        internal virtual object GetCellValue(TreeGridColumn gridColumn, object record, TreeGridExportMode exportMode)
        {
            object cellValue = null;
            if (this.PropertyAccessProvider != null)
            {
                if (exportMode == TreeGridExportMode.Text)
                    cellValue = PropertyAccessProvider.GetFormattedValue(record, gridColumn.MappingName);
                else
                    cellValue = PropertyAccessProvider.GetValue(record, gridColumn.MappingName);
            }
            return cellValue;
        }
        
        /// <summary>
        /// Applies style for entire record row while exporting to MS Excel.
        /// </summary>
        /// <param name="node">The <see cref="TreeNode"/> instance which require for style.</param>
        /// <param name="gridColumns">The <see cref="TreeGridColumn"/> instance which require for cell style.</param>
        /// <param name="sheet">The worksheet.</param>
        /// <param name="excelExportingOptions">The <see cref="TreeGridExcelExportingOptions"/>.</param>
        /// <seealso cref="IWorksheet"/>
        /// <seealso cref="TreeNode"/>
        /// <seealso cref="SfTreeGrid"/>
        /// <seealso cref="TreeGridColumn"/>
        /// <seealso cref="TreeGridExcelExportingOptions"/>
        private void ExportRecordStyleToExcel(TreeNode node, IList gridColumns, IWorksheet sheet, TreeGridExcelExportingOptions excelExportingOptions)
        {
            // Without indenting, the styled range runs from the start column through the last data
            // column. With indenting it starts at the node's level, so indent cells left of the
            // node stay unstyled. Example with start 1, maxlevel 2, three columns and a Level 1
            // node: columns 2 to 5.
            IRange excelRange;
			if (!excelExportingOptions.AllowIndentColumn)
			{
			excelRange = sheet[ExcelRowIndex, excelExportingOptions.ExcelStartColumnIndex, ExcelRowIndex, ExcelColumnIndex + gridColumns.Count - 1];
			}
			else
			{
				excelRange = sheet[ExcelRowIndex, excelExportingOptions.ExcelStartColumnIndex + node.Level, ExcelRowIndex, ExcelColumnIndex + gridColumns.Count - 1];
			}

            this.ExportRowStyle(excelRange, excelExportingOptions.RecordCellStyle, node);
        }

        /// <summary>
        /// Applies style for entire stacked header, record and header row while exporting to MS Excel.
        /// </summary>
        /// <param name="excelRange">The <see cref="IRange"/> instance which require for style.</param>
        /// <param name="style">The <see cref="IStyle"/> instance which require for style.</param>
        /// <param name="node">The <see cref="TreeNode"/> instance which require for style.</param>
        /// <seealso cref="IRange"/>
        /// <seealso cref="IStyle"/>
        /// <seealso cref="TreeNode"/>
		protected virtual void ExportRowStyle(IRange excelRange, IStyle style, TreeNode node = null)
        {
            // Only a non-null, initialized style is applied, and it is applied by name, so the
            // range refers to the workbook's shared named style.
            if (style == null || !style.IsInitialized)
                return;
            excelRange.CellStyleName = style.Name;
        }

        /// <summary>
        /// Raises required exporting event with TreeGridExcelExportingEventArgs while exporting to Excel.
        /// </summary>
        /// <param name="treeGrid"><see cref="SfTreeGrid"/> which is being converted.</param>
        /// <param name="sheet">The worksheet.</param>
        /// <param name="excelExportingOptions">The <see cref="TreeGridExcelExportingOptions"/>.</param>
        /// <param name="exportCellType">The treegrid cell type.</param>
        /// <seealso cref="IWorksheet"/>
        /// <seealso cref="SfTreeGrid"/>
        /// <seealso cref="TreeGridCellType"/>
        /// <seealso cref="TreeGridExcelExportingOptions"/>
        private IStyle RaiseExportingHandler(SfTreeGrid treeGrid, IWorksheet sheet, TreeGridExcelExportingOptions excelExportingOptions, TreeGridCellType exportCellType)
        {
            // Returns null when no ExportingEventHandler is set. Otherwise a style named from the
            // cell type, such as "TreeGridHeaderCellStyle", is reused from the workbook if
            // present, without raising the event. If not present, a new one is added and offered
            // to the handler, and it is returned only if the handler sets Handled. An unhandled
            // new style stays in the workbook, so a later export into the same workbook reuses it
            // without raising the event again.
            var excelCellExportingHandler = excelExportingOptions.ExportingEventHandler;
            IStyle style = null;
            if (excelCellExportingHandler != null)
            {
                if (sheet.Workbook.Styles.Contains("TreeGrid" + exportCellType + "Style"))
                    style = sheet.Workbook.Styles["TreeGrid" + exportCellType + "Style"];
                else
                {
                    style = sheet.Workbook.Styles.Add("TreeGrid" + exportCellType + "Style");
                    var exportCellArgs = new TreeGridExcelExportingEventArgs(sheet, exportCellType, style, treeGrid);
                    excelExportingOptions.ExportingEventHandler.Invoke(treeGrid, exportCellArgs);
                    if (!exportCellArgs.Handled)
                        return null;                              
                }
            }
            return style;
        }

        #endregion
    }
}
