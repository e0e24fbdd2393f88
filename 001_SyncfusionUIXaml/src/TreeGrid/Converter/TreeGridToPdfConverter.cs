using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Grid;
using Syncfusion.Pdf.Interactive;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.UI.Xaml.Grid.Converter;
using Syncfusion.UI.Xaml.Grid.Helpers;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Data;
using System.Runtime;
#if !NETCORE
using System.Data;
#endif

namespace Syncfusion.UI.Xaml.TreeGrid.Converter
{
    /// <summary>
    /// Represents the TreeGrid To Pdf Converter
    /// </summary>
    public class TreeGridToPdfConverter
    {
        protected Syncfusion.Data.IPropertyAccessProvider PropertyAccessProvider;

        #region Private Fields

        private int maxlevel;

        private int startColIndex;

        #endregion Private Fields

        #region Export TreeGrid To PdfDocument

        /// <summary>
        /// Export the TreeGrid to pdf document with the given settings.
        /// </summary>
        /// <param name="treeGrid">Tree grid.</param>
        /// <param name="pdfExportingOptions">Export options.</param>
        /// <returns>Pdf document.</returns>
        public virtual PdfDocument ExportToPdf(SfTreeGrid treeGrid, TreeGridPdfExportingOptions pdfExportingOptions)
        {
            var pdfDocument = new PdfDocument();
            var pdfPage = pdfDocument.Pages.Add();
            var exportToPdfGrid = this.ExportToPdfGrid(treeGrid, pdfExportingOptions);
            var pageEvent = pdfExportingOptions.PageHeaderFooterEventHandler;
            if (pageEvent != null)
            {
                TreeGridPdfHeaderFooterEventArgs args = new TreeGridPdfHeaderFooterEventArgs(treeGrid, pdfPage, pdfDocument.Template);
                pageEvent(pdfDocument, args);
            }

            exportToPdfGrid.Draw(pdfPage, new PointF(), pdfExportingOptions.PdfGridLayoutFormat);
            return pdfDocument;
        }

        protected virtual void GetMaxLevel(TreeNodes nodes)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.HasChildNodes)
                {
                    node.PopulateChildNodes();
                    if (maxlevel < node.Level + 1)
                    {
                        maxlevel = node.Level + 1;
                    }

                    this.GetMaxLevel(node.ChildNodes);
                }
            }
        }

        #endregion

        #region Export TreeGrid To PdfGrid

        public virtual PdfGrid ExportToPdfGrid(SfTreeGrid treeGrid, TreeGridPdfExportingOptions pdfExportingOptions)
        {
            var pdfGrid = new PdfGrid();
            PropertyAccessProvider = treeGrid.View.GetPropertyAccessProvider();
            if (!pdfExportingOptions.FitAllColumnsInOnePage)
            {
                pdfExportingOptions.PdfGridStyle.AllowHorizontalOverflow = true;
            }

            if (pdfExportingOptions.PdfGridStyle != null)
            {
                pdfGrid.Style = pdfExportingOptions.PdfGridStyle;
            }

            var nodes = treeGrid.View.Nodes.RootNodes;
            pdfExportingOptions.Columns = treeGrid.Columns.Where(column => !pdfExportingOptions.ExcludeColumns.Contains(column.MappingName)).Select(column => column.MappingName).ToList();
            if (pdfExportingOptions.Columns.Count <= 0)
            {
                return pdfGrid;
            }

            if (pdfExportingOptions.RepeatHeaders)
            {
                pdfGrid.RepeatHeader = true;
            }

            pdfExportingOptions.RowIndex = 0;
            this.CreateColumnsForPdfGrid(treeGrid, nodes, pdfGrid, pdfExportingOptions);

            this.ExportHeadersToPdf(treeGrid, pdfGrid, pdfExportingOptions);
            this.ExportNodesToPdf(treeGrid, nodes, pdfGrid, pdfExportingOptions);
            return pdfGrid;
        }

        private void CreateColumnsForPdfGrid(SfTreeGrid treeGrid, TreeNodes nodes, PdfGrid pdfGrid, TreeGridPdfExportingOptions pdfExportingOptions)
        {
            if (pdfExportingOptions.AllowIndentColumn)
            {
                this.GetMaxLevel(nodes);
                pdfGrid.Columns.Add(pdfExportingOptions.Columns.Count + maxlevel);
                for (int i = maxlevel, j = 0; j < i; j++)
                {
                    pdfGrid.Columns[j].Width = 14;
                }
            }
            else
            {
                pdfGrid.Columns.Add(pdfExportingOptions.Columns.Count);
            }

            if (!pdfExportingOptions.AutoColumnWidth && !pdfExportingOptions.FitAllColumnsInOnePage)
            {
                this.SetColumnWidth(treeGrid, pdfGrid, pdfExportingOptions);
            }
        }

        private void ExportIndentColumns(TreeNode node, PdfGridRow row, PdfGrid pdfGrid, TreeGridPdfExportingOptions pdfExportingOptions)
        {
            if (node.Level > 0)
            {
                row.Cells[node.Level].ColumnSpan = maxlevel - node.Level + 1;
            }
            else
            {
                row.Cells[node.Level].ColumnSpan = maxlevel + 1;
            }

            if (pdfExportingOptions.RecordCellStyle != null)
            {
                row.Cells[node.Level].Style = pdfExportingOptions.RecordCellStyle;
            }

            row.Cells[node.Level].Value = row.Cells[maxlevel].Value;
        }

        protected virtual void ExportRowHeight(SfTreeGrid treeGrid, PdfGridRow row, TreeGridPdfExportingOptions pdfExportingOptions)
        {
            if (!pdfExportingOptions.AutoRowHeight)
            {
                row.Height = (float)(treeGrid.RowHeight / 1.4);
            }
        }

        protected virtual void SetColumnWidth(SfTreeGrid treeGrid, PdfGrid pdfGrid, TreeGridPdfExportingOptions pdfExportingOptions)
        {
            var index = pdfExportingOptions.AllowIndentColumn ? maxlevel : 0;
            foreach (var column in pdfExportingOptions.Columns)
            {
                if (!double.IsNaN(treeGrid.Columns[column].ActualWidth))
                {
                    var actualColumn = treeGrid.Columns[column];
                    var width = (float)(actualColumn.ActualWidth / 1.5);
                    pdfGrid.Columns[index].Width = width;
                }

                index++;
            }
        }

        protected virtual void ExportNodesToPdf(SfTreeGrid treeGrid, TreeNodes nodes, PdfGrid pdfGrid, TreeGridPdfExportingOptions pdfExportingOptions)
        {
            for (int rowIndex = 0; rowIndex < nodes.Count; rowIndex++)
            {

                var rowData = nodes[rowIndex];
                if (rowData.HasChildNodes)
                {
                    rowData.PopulateChildNodes();
                }

                this.ExportNodeToPdf(treeGrid, rowData, pdfGrid, pdfExportingOptions);
                if (rowData.HasChildNodes)
                {
                    this.ExportNodesToPdf(treeGrid, rowData.ChildNodes, pdfGrid, pdfExportingOptions);
                }
            }
        }

        protected void ExportNodeToPdf(SfTreeGrid treeGrid, TreeNode node, PdfGrid pdfGrid, TreeGridPdfExportingOptions pdfExportingOptions)
        {
            var columns = pdfExportingOptions.Columns;
            int index;

            var row = pdfGrid.Rows.Add();
            this.ExportRowHeight(treeGrid, row, pdfExportingOptions);

            if (pdfExportingOptions.AllowIndentColumn)
            {
                if (node.Level != 0)
                {
                    row.Cells[0].Style.Borders.All = new PdfPen(PdfBrushes.Transparent);
                    row.Cells[0].ColumnSpan = node.Level;
                }

                index = maxlevel;
            }
            else
            {
                index = 0;
            }

            foreach (var columnName in columns)
            {
                var column = treeGrid.Columns[columnName];
                var pdfGridCell = row.Cells[index];
                this.ExportCellToPdf(treeGrid, node, column, pdfGridCell, pdfExportingOptions);
                index++;
            }

            if (pdfExportingOptions.AllowIndentColumn)
            {
                this.ExportIndentColumns(node, row, pdfGrid, pdfExportingOptions);
            }
        }

        protected void ExportCellToPdf(SfTreeGrid treeGrid, TreeNode node, TreeGridColumn column, PdfGridCell pdfGridCell, TreeGridPdfExportingOptions pdfExportingOptions)
        {
            if (pdfExportingOptions.RecordCellStyle != null)
            {
                pdfGridCell.Style = pdfExportingOptions.RecordCellStyle;
            }

            object value = null;
            if (pdfExportingOptions.ExportFormat)
            {
                value = PropertyAccessProvider.GetFormattedValue(node.Item, column.MappingName);
            }
            else
            {
                value = PropertyAccessProvider.GetValue(node.Item, column.MappingName);
            }

            var exportingEvent = pdfExportingOptions.CellsExportingEventHandler;
            if (exportingEvent != null)
            {
                var argument = new TreeGridCellPdfExportingEventArgs(treeGrid, pdfGridCell, TreeGridCellType.RecordCell, value, column.MappingName);
                exportingEvent(treeGrid, argument);
                if (argument.Handled)
                {
                    return;
                }

                value = argument.CellValue;
            }

            if (!(column is TreeGridHyperlinkColumn) || !pdfExportingOptions.CanExportHyperLink)
            {
                pdfGridCell.Value = value != null ? value.ToString() : string.Empty;
            }

            else
            {
                PdfTextWebLink pdfTextWebLink = new PdfTextWebLink();
                pdfTextWebLink.Text = value != null ? value.ToString() : string.Empty;
                if ((column.DisplayBinding as Binding).Path != (column.ValueBinding as Binding).Path)
                {
                    var link = PropertyAccessProvider.GetFormattedValue(node.Item, column.MappingName);
                    if (link != null)
                    {
                        pdfTextWebLink.Url = link.ToString();
                    }
                }
                else
                {
                    pdfTextWebLink.Url = pdfTextWebLink.Text;
                }

                pdfGridCell.Style = pdfGridCell.Style != null ? pdfGridCell.Style.Clone() as PdfGridCellStyle : new PdfGridCellStyle();
                pdfGridCell.Style.TextBrush = PdfBrushes.Blue;
                using System.Drawing.Font font = new System.Drawing.Font("Segoe UI", 9, FontStyle.Underline);
                pdfGridCell.Style.Font = new PdfTrueTypeFont(font);
                pdfGridCell.Value = value != null ? value.ToString() : string.Empty;
            }
        }

        protected virtual void ExportStackedHeaderToPdf(SfTreeGrid treeGrid, PdfGrid pdfGrid, TreeGridPdfExportingOptions pdfExportingOptions, StackedHeaderRow stackedHeaderRow)
        {
            var columnCount = -1;
            if (pdfExportingOptions.AllowIndentColumn)
            {
                columnCount = maxlevel;
            }
            else
            {
                columnCount = 0;
            }

            var columnIndex = columnCount;
            var rowIndex = pdfExportingOptions.RowIndex;
            var pdfGridRow = pdfGrid.Headers[rowIndex];
            if (startColIndex != columnIndex)
            {
                pdfGrid.Headers[rowIndex].Cells[startColIndex].ColumnSpan = columnIndex + 1;
            }

            if (pdfExportingOptions.StackedHeaderCellStyle != null)
            {
                pdfGridRow.ApplyStyle(pdfExportingOptions.StackedHeaderCellStyle);
            }

            foreach (var stackedColumn in stackedHeaderRow.StackedColumns)
            {
                var childSequence = StackedHeadersHelper.GetChildSequence(treeGrid, stackedColumn, rowIndex);
                childSequence.Sort();
                childSequence = childSequence.Except(StackedHeadersHelper.IntersectedChildColumn(treeGrid, childSequence, stackedHeaderRow, stackedColumn)).ToList();
                if (rowIndex - 1 >= 0)
                {
                    var intersectedSequence = StackedHeadersHelper.CheckChildSequence(treeGrid, childSequence, treeGrid.StackedHeaderRows[rowIndex - 1], stackedColumn);
                    childSequence = intersectedSequence.Intersect(childSequence).ToList();
                }

                var consecutiveGroup =
                                  childSequence
                                      .GroupBy(num => childSequence.Where((candidate) => { return (candidate >= num); })
                                                                   .OrderBy(candidate => candidate)
                                                                   .TakeWhile((candidate, index) => candidate == (num + index))
                                                                   .Last());
                var consecutiveSequence = from seq in consecutiveGroup
                                          select seq.OrderBy(num => num);

                foreach (var column in consecutiveSequence)
                {
                    var childColumns = column.ToList();
                    var right = childColumns.Max() + TreeGridIndexResolver.ResolveToScrollColumnIndex(treeGrid, 0) + maxlevel;
                    var left = childColumns.Min() + TreeGridIndexResolver.ResolveToScrollColumnIndex(treeGrid, 0) + maxlevel;
                    var startIndex = left == columnCount ? startColIndex : left;
                    var endIndex = right;
                    if (treeGrid.ShowRowHeader)
                    {
                        startIndex = startIndex - 1 == columnCount ? startColIndex : startIndex - 1;
                        endIndex -= 1;
                    }

                    var count = endIndex - startIndex + 1;

                    if (pdfExportingOptions.ExcludeColumns.Count > 0)
                    {
                        int excludeIndices = 0;
                        var excludedColumns = pdfExportingOptions.ExcludeColumns;
                        var excludedIndices = excludedColumns.Select(col => treeGrid.Columns.IndexOf(treeGrid.Columns[col]) + TreeGridIndexResolver.ResolveToScrollColumnIndex(treeGrid, 0) + maxlevel);
                        if (startIndex > 0)
                        {
                            excludeIndices = excludedIndices.Count(index => Enumerable.Range(0, left).Contains(index));
                            startIndex = (startIndex - excludeIndices) <= 0 ? 0 : startIndex - excludeIndices;
                        }

                        if (startIndex != 0 && startIndex - TreeGridIndexResolver.ResolveToScrollColumnIndex(treeGrid, 0) <= 0)
                        {
                            startIndex = 0;
                            count += TreeGridIndexResolver.ResolveToScrollColumnIndex(treeGrid, 0);
                        }

                        excludeIndices = excludedIndices.Count(index => Enumerable.Range(left, right - left + 1).Contains(index));
                        count -= excludeIndices;
                        if (left == columnCount && (count - left <= 0))
                        {
                            count = 0;
                        }
                    }

                    if (count > 0)
                    {
                        var headerCell = pdfGridRow.Cells[startIndex];
                        var incrementalLimit = StackedHeadersHelper.GetHeightIncrementationLimit(treeGrid, new CoveredCellInfo(left - maxlevel, right - maxlevel, 0, 0), rowIndex - 1);
                        if (incrementalLimit > 0)
                        {
                            headerCell = pdfGrid.Headers[rowIndex - incrementalLimit].Cells[startIndex];
                            headerCell.RowSpan = incrementalLimit + 1;
                        }

                        headerCell.ColumnSpan = count;
                        var cellValue = stackedColumn.HeaderText;
                        TreeGridCellPdfExportingEventHandler exportingEvent = pdfExportingOptions.CellsExportingEventHandler;
                        if (exportingEvent != null)
                        {
                            var argument = new TreeGridCellPdfExportingEventArgs(treeGrid, headerCell, TreeGridCellType.StackedHeaderCell, cellValue, string.Empty);
                            exportingEvent(treeGrid, argument);
                            if (argument.Handled)
                            {
                                continue;
                            }
                        }

                        headerCell.Value = cellValue != null ? cellValue.ToString() : string.Empty;
                    }
                }
            }
        }

        protected virtual void ExportHeadersToPdf(SfTreeGrid treeGrid, PdfGrid pdfGrid, TreeGridPdfExportingOptions pdfExportingOptions)
        {
            var columns = pdfExportingOptions.Columns;
            var headerIndex = 1;
            var columnCount = -1;
            if (pdfExportingOptions.AllowIndentColumn)
            {
                columnCount = maxlevel;
            }
            else
            {
                columnCount = 0;
            }

            var columnIndex = columnCount;
            if (pdfExportingOptions.ExportStackedHeaders && treeGrid.StackedHeaderRows.Count > 0)
            {
                headerIndex = treeGrid.StackedHeaderRows.Count + 1;
            }

            pdfGrid.Headers.Add(headerIndex);
            for (int rIndex = 0; rIndex < headerIndex; rIndex++)
            {
                var headerRow = pdfGrid.Headers[rIndex];
                if (!pdfExportingOptions.AutoRowHeight)
                {
                    headerRow.Height = (float)(treeGrid.RowHeight / 1.38);
                }

                if (pdfExportingOptions.ExportStackedHeaders && rIndex < treeGrid.StackedHeaderRows.Count)
                {
                    this.ExportStackedHeaderToPdf(treeGrid, pdfGrid, pdfExportingOptions, treeGrid.StackedHeaderRows[rIndex]);
                    pdfExportingOptions.RowIndex += 1;
                }
                else
                {
                    if (!pdfExportingOptions.ExportStackedHeaders && treeGrid.StackedHeaderRows.Count > 0)
                    {
                        pdfExportingOptions.RowIndex += treeGrid.StackedHeaderRows.Count;
                    }

                    if (startColIndex != columnIndex)
                    {
                        pdfGrid.Headers[rIndex].Cells[startColIndex].ColumnSpan = columnIndex + 1;
                    }

                    if (pdfExportingOptions.HeaderCellStyle != null)
                    {
                        headerRow.ApplyStyle(pdfExportingOptions.HeaderCellStyle);
                    }

                    foreach (var columnName in columns)
                    {
                        var column = treeGrid.Columns[columnName];
                        int index = columnIndex == columnCount ? startColIndex : columnIndex;
                        var headerCell = pdfGrid.Headers[rIndex].Cells[index];
                        if (pdfExportingOptions.ExportStackedHeaders && treeGrid.StackedHeaderRows.Count > 0)
                        {
                            var columnIdx = treeGrid.Columns.IndexOf(column) + TreeGridIndexResolver.ResolveToScrollColumnIndex(treeGrid, 0);
                            var incrementalLimit = StackedHeadersHelper.GetHeightIncrementationLimit(treeGrid, new CoveredCellInfo(columnIdx, columnIdx, 0, 0), rIndex - 1);
                            if (incrementalLimit > 0)
                            {
                                headerCell = pdfGrid.Headers[rIndex - incrementalLimit].Cells[index];
                                headerCell.RowSpan = incrementalLimit + 1;
                                if (columnIndex == columnCount)
                                {
                                    headerCell.ColumnSpan = columnIndex + 1;
                                }
                            }
                        }

                        headerCell.Style = pdfExportingOptions.HeaderCellStyle;
                        var cellValue = column.HeaderText ?? column.MappingName;
                        TreeGridCellPdfExportingEventHandler exportingEvent = pdfExportingOptions.CellsExportingEventHandler;
                        if (exportingEvent != null)
                        {
                            var argument = new TreeGridCellPdfExportingEventArgs(treeGrid, headerCell, TreeGridCellType.HeaderCell, cellValue, column.MappingName);
                            exportingEvent(treeGrid, argument);
                            cellValue = argument.CellValue != null ? argument.CellValue.ToString() : string.Empty;
                            if (argument.Handled)
                            {
                                columnIndex++;
                                continue;
                            }
                        }

                        headerCell.Value = cellValue != null ? cellValue : string.Empty;
                        columnIndex++;
                    }
                }
            }
        }

        #endregion
    }
}
