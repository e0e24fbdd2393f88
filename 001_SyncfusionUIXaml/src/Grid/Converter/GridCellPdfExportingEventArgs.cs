using Syncfusion.Pdf.Grid;

namespace Syncfusion.UI.Xaml.Grid.Converter
{
    /// <summary>
    /// Contains event data for exporting one cell of <see cref="SfDataGrid"/> to a PDF grid cell.
    /// </summary>
    public sealed class GridCellPdfExportingEventArgs : GridHandledEventArgs
    {
        public GridCellPdfExportingEventArgs(SfDataGrid dataGrid, PdfGridCell pdfGridCell, ExportCellType exportCellType, object cellValue, string columnName)
            : base(dataGrid)
        {
            PdfGridCell = pdfGridCell;
            CellType = exportCellType;
            CellValue = cellValue;
            ColumnName = columnName;
        }

        public PdfGridCell PdfGridCell { get; private set; }

        public ExportCellType CellType { get; private set; }

        public object CellValue { get; set; }

        public string ColumnName { get; private set; }
    }
}
