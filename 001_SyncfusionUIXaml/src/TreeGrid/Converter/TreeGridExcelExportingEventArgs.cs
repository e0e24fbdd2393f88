using System;
using Syncfusion.UI.Xaml.Grid.Converter;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.XlsIO;

namespace Syncfusion.UI.Xaml.TreeGrid.Converter
{
    /// <summary>
    /// Represents the argument while exporting the tree grid to excel
    /// </summary>
    public sealed class TreeGridCellExcelExportingEventArgs : GridHandledEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TreeGridCellExcelExportingEventArgs"/> class.
        /// </summary>
        /// <param name="exportRange">The excel export <c>Range</c>.</param>
        /// <param name="exportCellType">The <c>TreeGridCellType</c> of the cell being exported.</param> 
        /// <param name="cellValue">Value of the cell being exported.</param>
        /// <param name="exportNode">The <c>TreeNode</c> of the exported node.</param>
        /// <param name="columnName">The column name.</param>
        /// <param name="treeGrid">The Tree Grid</param>
        /// <param name="exportMode">The tree grid export mode.</param>
        public TreeGridCellExcelExportingEventArgs(IRange exportRange, TreeGridCellType exportCellType, object cellValue, object exportNode, string columnName, object treeGrid, TreeGridExportMode exportMode) :
            base(treeGrid)
        {
            CellType = exportCellType;
            Range = exportRange;
            CellValue = cellValue;
            Node = exportNode;
            ColumnName = columnName;
            ExportMode = exportMode;
        }

        /// <summary>
        /// Gets the cell type of the cell being exported.
        /// </summary>
        /// <value>The type of the cell.</value>
        public TreeGridCellType CellType { get; private set; }

        /// <summary>
        /// Gets the excel export range.
        /// </summary>
        /// <value>The range.</value>
        public IRange Range { get; set; }

        /// <summary>
        /// Gets the value of the cell being exported.
        /// </summary>
        /// <value>The cell value.</value>
        public object CellValue { get; private set; }

        /// <summary>
        /// Gets the node associated to the cell being exported.
        /// </summary>
        /// <value>The node.</value>
        public object Node { get; private set; }

        /// <summary>
        /// Gets the column name associated to the cell being exported.
        /// </summary>
        /// <value>The column.</value>
        public string ColumnName { get; private set; }

        /// <summary>
        /// Gets or sets the <c>TreeGridExportMode</c> of export.
        /// </summary>
        /// <value>The grid export mode.</value>
        public TreeGridExportMode ExportMode { get; set; }
    }

    /// <summary>
    /// Represents the argument while exporting the tree grid to excel
    /// </summary>
    public sealed class TreeGridExcelExportingEventArgs : GridHandledEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TreeGridExcelExportingEventArgs"/> class.
        /// </summary>
        /// <param name="worksheet">The excel export worksheet</param>
        /// <param name="exportCellType">The <c>TreeGridCellType</c> of the cell being exported.</param> 
        /// <param name="style">The style of the cell being exported.</param>
        /// <param name="treeGrid">The Tree Grid</param>
        public TreeGridExcelExportingEventArgs(IWorksheet worksheet, TreeGridCellType exportCellType, IStyle style, object treeGrid) :
            base(treeGrid)
        {
            WorkSheet = worksheet;
            CellType = exportCellType;
            Style = style;
        }

        /// <summary>
        /// Gets the excel export worksheet.
        /// </summary>
        /// <value>The WorkSheet.</value>
        public IWorksheet WorkSheet { get; set; }

        /// <summary>
        /// Gets the cell type of the cell being exported.
        /// </summary>
        /// <value>The type of the cell.</value>
        public TreeGridCellType CellType { get; private set; }

        /// <summary>
        /// Gets the style of the cell being exported.
        /// </summary>
        /// <value>The style.</value>
        public IStyle Style { get; private set; }
    }
}
