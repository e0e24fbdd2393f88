// Stand-in for the Syncfusion.Pdf namespace: a document of pages; what is drawn on each page is handed on to
// PDFsharp-MigraDoc (one section per page, MigraDoc paginates) and rendered to a PDF file by Save.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using MigraDoc.DocumentObjectModel;
using MigraDoc.Rendering;
using PdfSharp.Fonts;
using Syncfusion.Pdf.Grid;

namespace Syncfusion.Pdf
{
    public class PdfDocument
    {
        static PdfDocument()
        {
            GlobalFontSettings.UseWindowsFontsUnderWindows = true;
        }

        public PdfPageCollection Pages { get; } = new PdfPageCollection();

        public PdfDocumentTemplate Template { get; } = new PdfDocumentTemplate();

        public void Save(string fileName)
        {
            var document = new Document();
            var setup = document.DefaultPageSetup;
            var pageWidth = (float)(setup.PageWidth.Point - setup.LeftMargin.Point - setup.RightMargin.Point);
            foreach (var page in Pages)
            {
                var section = document.AddSection();
                page.Drawn.ForEach(drawn => drawn.Grid.AddTo(section, drawn.Location, pageWidth));
            }

            var renderer = new PdfDocumentRenderer { Document = document };
            renderer.RenderDocument();
            renderer.Save(fileName);
        }
    }

    public class PdfPageCollection : ReadOnlyCollection<PdfPage>
    {
        internal PdfPageCollection()
            : base(new List<PdfPage>())
        {
        }

        public PdfPage Add()
        {
            var page = new PdfPage();
            Items.Add(page);
            return page;
        }
    }

    public class PdfPage
    {
        internal List<(PdfGrid Grid, PointF Location)> Drawn { get; } = new List<(PdfGrid Grid, PointF Location)>();
    }

    public class PdfDocumentTemplate
    {
    }
}
