// Stand-in for the Syncfusion.Pdf namespace: a document of pages; what is drawn on each page is handed on to
// PDFsharp-MigraDoc (one section per page, MigraDoc paginates) and rendered to a PDF file by Save, in the installed
// fonts that the styles name.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Windows;
using System.Windows.Media;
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
            if (GlobalFontSettings.FontResolver == null)
                GlobalFontSettings.FontResolver = new InstalledFontResolver();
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

    // Hands PDFsharp the font file of the installed face for a family, bold and italic, found through WPF's own
    // lookup; a family WPF has no face for goes to PDFsharp's platform resolver (Windows fonts where the host
    // allows them).
    internal class InstalledFontResolver : IFontResolver
    {
        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            GlyphTypeface face;
            var typeface = new Typeface(new System.Windows.Media.FontFamily(familyName), isItalic ? FontStyles.Italic : FontStyles.Normal,
                isBold ? FontWeights.Bold : FontWeights.Normal, FontStretches.Normal);
            if (!typeface.TryGetGlyphTypeface(out face) || !face.FontUri.IsFile)
                return PlatformFontResolver.ResolveTypeface(familyName, isBold, isItalic);
            return new FontResolverInfo(face.FontUri.LocalPath, (face.StyleSimulations & StyleSimulations.BoldSimulation) != 0,
                (face.StyleSimulations & StyleSimulations.ItalicSimulation) != 0);
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(faceName);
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
