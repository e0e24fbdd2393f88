// Stand-in for the Syncfusion.Pdf.Graphics namespace: brushes, pens, fonts and string formats kept as plain
// values; the grid stand-in hands them on to PDFsharp-MigraDoc (cell font, colours, borders, alignment).
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;

namespace Syncfusion.Pdf.Graphics
{
    public abstract class PdfBrush
    {
        internal abstract Color ToMigraDoc();
    }

    public class PdfSolidBrush : PdfBrush
    {
        public PdfSolidBrush(System.Drawing.Color color)
        {
            Color = color;
        }

        public System.Drawing.Color Color { get; }

        internal override Color ToMigraDoc()
        {
            return new Color(Color.A, Color.R, Color.G, Color.B);
        }
    }

    public static class PdfBrushes
    {
        public static PdfBrush DarkGray { get; } = new PdfSolidBrush(System.Drawing.Color.DarkGray);

        public static PdfBrush Blue { get; } = new PdfSolidBrush(System.Drawing.Color.Blue);

        public static PdfBrush Transparent { get; } = new PdfSolidBrush(System.Drawing.Color.Transparent);

        public static PdfBrush Black { get; } = new PdfSolidBrush(System.Drawing.Color.Black);

        public static PdfBrush White { get; } = new PdfSolidBrush(System.Drawing.Color.White);
    }

    public class PdfPen
    {
        private readonly PdfBrush brush;
        private readonly float width;

        public PdfPen(PdfBrush brush, float width = 1)
        {
            this.brush = brush;
            this.width = width;
        }

        // A transparent pen draws no line.
        internal void ApplyTo(Border border)
        {
            var color = brush.ToMigraDoc();
            border.Visible = color.A > 0 && width > 0;
            border.Color = color;
            border.Width = width;
        }
    }

    public abstract class PdfFont
    {
        internal abstract void ApplyTo(Font font);
    }

    public class PdfTrueTypeFont : PdfFont
    {
        private readonly string name;
        private readonly float size;
        private readonly bool bold, italic, underline;

        // PDFsharp picks the encoding each text needs (Unicode where WinAnsi falls short): the flag adds nothing.
        public PdfTrueTypeFont(System.Drawing.Font font, bool unicode = false)
        {
            name = font.Name;
            size = font.SizeInPoints;
            bold = font.Bold;
            italic = font.Italic;
            underline = font.Underline;
        }

        internal override void ApplyTo(Font font)
        {
            font.Name = name;
            font.Size = size;
            font.Bold = bold;
            font.Italic = italic;
            font.Underline = underline ? Underline.Single : Underline.None;
        }
    }

    public enum PdfTextAlignment { Left, Center, Right }

    public enum PdfVerticalAlignment { Top, Middle, Bottom }

    public class PdfStringFormat
    {
        public PdfStringFormat(PdfTextAlignment alignment, PdfVerticalAlignment lineAlignment)
        {
            Alignment = alignment;
            LineAlignment = lineAlignment;
        }

        public PdfTextAlignment Alignment { get; set; }

        public PdfVerticalAlignment LineAlignment { get; set; }

        internal void ApplyTo(Cell cell)
        {
            cell.Format.Alignment = new[] { ParagraphAlignment.Left, ParagraphAlignment.Center, ParagraphAlignment.Right }[(int)Alignment];
            cell.VerticalAlignment = new[] { VerticalAlignment.Top, VerticalAlignment.Center, VerticalAlignment.Bottom }[(int)LineAlignment];
        }
    }

    public enum PdfLayoutType { Paginate }

    public enum PdfLayoutBreakType { FitPage }
}
