using Syncfusion.Pdf;
using Syncfusion.Pdf.Grid;
using Syncfusion.UI.Xaml.Grid.Converter;
namespace Syncfusion.UI.Xaml.TreeGrid.Converter
{
    public static class TreeGridPdfExportExtension
    {
        public static PdfDocument ExportToPdf(this SfTreeGrid treeGrid, TreeGridPdfExportingOptions pdfExportingOptions)
        {
            TreeGridToPdfConverter treeGridToPdfConverter = new TreeGridToPdfConverter();
            PdfDocument result = treeGridToPdfConverter.ExportToPdf(treeGrid, pdfExportingOptions);
            treeGridToPdfConverter = null;
            return result;
        }
        
        public static PdfGrid ExportToPdfGrid(this SfTreeGrid treeGrid, TreeGridPdfExportingOptions pdfExportingOptions)
        {
            TreeGridToPdfConverter treeGridToPdfConverter = new TreeGridToPdfConverter();
            PdfGrid result = treeGridToPdfConverter.ExportToPdfGrid(treeGrid, pdfExportingOptions);
            treeGridToPdfConverter = null;
            return result;
        }
    }
}
