/*
 * Carries one tree-grid cell's PDF export state to a handler: the target PdfGridCell, its cell
 * kind, its column name and its value. The grid itself goes to the base handled-args class.
 */
using Syncfusion.Pdf.Grid;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.UI.Xaml.Grid.Converter;

namespace Syncfusion.UI.Xaml.TreeGrid.Converter
{
    public sealed class TreeGridCellPdfExportingEventArgs : GridHandledEventArgs
    {
        public TreeGridCellPdfExportingEventArgs(SfTreeGrid treeGrid, PdfGridCell pdfGridCell,
            TreeGridCellType exportCellType, object cellValue, string columnName)
            : base(treeGrid) 
        {
            PdfGridCell = pdfGridCell;
            CellType = exportCellType;
            CellValue = cellValue;
            ColumnName = columnName;
        }

        public PdfGridCell PdfGridCell
        {
            get;
            private set;
        }

        public TreeGridCellType CellType
        {
            get;
            private set;
        }

        /// <summary>
        /// This is the only property with a public setter, so a handler can replace the value
        /// exported for the cell while the other properties stay as constructed.
        /// </summary>
        public object CellValue
        {
            get;
            set;
        }

        public string ColumnName
        {
            get;
            private set;
        }
    }
}
