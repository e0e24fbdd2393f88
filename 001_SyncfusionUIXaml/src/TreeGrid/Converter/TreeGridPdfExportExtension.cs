/*
 * Adds extension methods on SfTreeGrid that each build a fresh TreeGridToPdfConverter and hand it
 * the grid and options. One method returns a whole PdfDocument and the other returns only a
 * PdfGrid.
 */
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
            return treeGridToPdfConverter.ExportToPdf(treeGrid, pdfExportingOptions);
        }
        
        /// <summary>
        /// Each call builds its own converter instance, so no converter instance is reused between
        /// the two methods or across exports.
        /// </summary>
        public static PdfGrid ExportToPdfGrid(this SfTreeGrid treeGrid, TreeGridPdfExportingOptions pdfExportingOptions)
        {
            TreeGridToPdfConverter treeGridToPdfConverter = new TreeGridToPdfConverter();
            return treeGridToPdfConverter.ExportToPdfGrid(treeGrid, pdfExportingOptions);
        }
    }
}
