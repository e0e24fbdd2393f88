// Stand-in for the Syncfusion.Pdf.Interactive namespace: a web link's text and address, held for the callers
// (they fill it but draw the cell's text instead, so nothing is handed on to PDFsharp-MigraDoc from here).
namespace Syncfusion.Pdf.Interactive
{
    public class PdfTextWebLink
    {
        public string Text { get; set; }

        public string Url { get; set; }
    }
}
