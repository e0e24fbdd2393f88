/*
 * Passes a tree-grid export's current PdfPage and a PdfDocumentTemplate to header/footer handlers,
 * with the grid given to the base event-args class.
 */
using Syncfusion.Pdf;
using Syncfusion.UI.Xaml.Grid;
using Syncfusion.UI.Xaml.Grid.Converter;

namespace Syncfusion.UI.Xaml.TreeGrid.Converter
{

    public sealed class TreeGridPdfHeaderFooterEventArgs : GridEventArgs
    {
        PdfPage _pdfPage;

        public TreeGridPdfHeaderFooterEventArgs(SfTreeGrid treeGrid, PdfPage pdfPage, PdfDocumentTemplate pdfDocumentTemplate)
            : base(treeGrid)
        {
            PdfPage = pdfPage;
            PdfDocumentTemplate = pdfDocumentTemplate;
         }

        /// <summary>
        /// The internal setter lets export code point the same args at another page, while the
        /// template stays fixed from construction.
        /// </summary>
        public PdfPage PdfPage 
        {
             get { return _pdfPage; }
             internal set { _pdfPage = value; }
        }

        public PdfDocumentTemplate PdfDocumentTemplate 
        {
            get; 
            private set;
        }
    }
}
