// Stand-in for the Syncfusion.Pdf.Grid namespace: a grid of columns, header rows and rows whose cells carry a
// value, a style and spans. Drawn on a page, it is handed on to PDFsharp-MigraDoc as a table when the document
// is saved; MigraDoc paginates it and repeats the header rows when asked.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using MigraDoc.DocumentObjectModel;
using MigraDoc.DocumentObjectModel.Tables;
using Syncfusion.Pdf.Graphics;

namespace Syncfusion.Pdf.Grid
{
    public class PdfGrid
    {
        public PdfGrid()
        {
            Columns = new PdfGridColumnCollection();
            Headers = new PdfGridHeaderCollection(Columns);
            Rows = new PdfGridRowCollection(Columns);
        }

        public PdfGridColumnCollection Columns { get; }

        public PdfGridHeaderCollection Headers { get; }

        public PdfGridRowCollection Rows { get; }

        public bool RepeatHeader { get; set; }

        public PdfGridStyle Style { get; set; } = new PdfGridStyle();

        // Recorded on the page and laid out when the document is saved; MigraDoc always paginates and fits the
        // page, which is all the format can ask for.
        public void Draw(PdfPage page, PointF location, PdfGridLayoutFormat format)
        {
            page.Drawn.Add((this, location));
        }

        // Adds the grid to the section as a table; columns without a width share the free width, and all are
        // scaled down together where they are wider than the page.
        internal void AddTo(Section section, PointF location, float pageWidth)
        {
            if (Columns.Count == 0)
            {
                return;
            }

            var freeWidth = pageWidth - location.X;
            var unset = Columns.Count(column => column.Width <= 0);
            var share = unset == 0 ? 0 : Math.Max((freeWidth - Columns.Sum(column => column.Width)) / unset, freeWidth / Columns.Count);
            var widths = Columns.Select(column => column.Width > 0 ? column.Width : share).ToList();
            var scale = Math.Min(1, freeWidth / widths.Sum());

            if (location.Y > 0)
            {
                var space = section.AddParagraph();
                space.Format.LineSpacingRule = LineSpacingRule.Exactly;
                space.Format.LineSpacing = location.Y;
            }

            var table = section.AddTable();
            table.Rows.LeftIndent = location.X;
            Style.CellPadding?.ApplyTo(table);
            widths.ForEach(width => table.AddColumn(width * scale));

            var rows = Headers.Concat(Rows).ToList();
            var covered = new HashSet<(int, int)>();
            for (int r = 0; r < rows.Count; r++)
            {
                var row = table.AddRow();
                row.HeadingFormat = RepeatHeader && r < Headers.Count;
                if (rows[r].Height > 0)
                {
                    row.Height = rows[r].Height;
                    row.HeightRule = RowHeightRule.AtLeast;
                }

                for (int c = 0; c < Columns.Count; c++)
                {
                    if (covered.Contains((r, c)))
                    {
                        continue;
                    }

                    var cell = rows[r].Cells[c];
                    var target = row.Cells[c];
                    var right = Math.Min(cell.ColumnSpan, Columns.Count - c) - 1;
                    var down = Math.Min(cell.RowSpan, rows.Count - r) - 1;
                    target.MergeRight = right;
                    target.MergeDown = down;
                    for (int i = r; i <= r + down; i++)
                    {
                        for (int j = c; j <= c + right; j++)
                        {
                            covered.Add((i, j));
                        }
                    }

                    (cell.Style ?? new PdfGridCellStyle()).ApplyTo(target);
                    if (cell.Value != null)
                    {
                        target.AddParagraph(cell.Value.ToString());
                    }
                }
            }
        }
    }

    public class PdfGridColumnCollection : ReadOnlyCollection<PdfGridColumn>
    {
        internal PdfGridColumnCollection()
            : base(new List<PdfGridColumn>())
        {
        }

        public void Add(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Items.Add(new PdfGridColumn());
            }
        }
    }

    public class PdfGridColumn
    {
        // 0 means: share the free width of the page.
        public float Width { get; set; }
    }

    public class PdfGridHeaderCollection : ReadOnlyCollection<PdfGridRow>
    {
        private readonly PdfGridColumnCollection columns;

        internal PdfGridHeaderCollection(PdfGridColumnCollection columns)
            : base(new List<PdfGridRow>())
        {
            this.columns = columns;
        }

        public void Add(int count)
        {
            for (int i = 0; i < count; i++)
            {
                Items.Add(new PdfGridRow(columns.Count));
            }
        }
    }

    public class PdfGridRowCollection : ReadOnlyCollection<PdfGridRow>
    {
        private readonly PdfGridColumnCollection columns;

        internal PdfGridRowCollection(PdfGridColumnCollection columns)
            : base(new List<PdfGridRow>())
        {
            this.columns = columns;
        }

        public PdfGridRow Add()
        {
            var row = new PdfGridRow(columns.Count);
            Items.Add(row);
            return row;
        }
    }

    public class PdfGridRow
    {
        internal PdfGridRow(int cellCount)
        {
            Cells = new PdfGridCellCollection(Enumerable.Range(0, cellCount).Select(i => new PdfGridCell()).ToList());
        }

        public PdfGridCellCollection Cells { get; }

        // 0 means: as high as the content needs.
        public float Height { get; set; }

        public void ApplyStyle(PdfGridCellStyle style)
        {
            foreach (var cell in Cells)
            {
                cell.Style = style;
            }
        }
    }

    public class PdfGridCellCollection : ReadOnlyCollection<PdfGridCell>
    {
        internal PdfGridCellCollection(IList<PdfGridCell> cells)
            : base(cells)
        {
        }
    }

    public class PdfGridCell
    {
        public object Value { get; set; }

        public PdfGridCellStyle Style { get; set; } = new PdfGridCellStyle();

        public int ColumnSpan { get; set; } = 1;

        public int RowSpan { get; set; } = 1;
    }

    public enum PdfHorizontalOverflowType { NextPage }

    public class PdfGridStyle
    {
        public bool AllowHorizontalOverflow { get; set; }

        public PdfHorizontalOverflowType HorizontalOverflowType { get; set; }

        public PdfPaddings CellPadding { get; set; }
    }

    public class PdfPaddings
    {
        private readonly float left, right, top, bottom;

        public PdfPaddings(float left, float right, float top, float bottom)
        {
            this.left = left;
            this.right = right;
            this.top = top;
            this.bottom = bottom;
        }

        internal void ApplyTo(Table table)
        {
            table.LeftPadding = left;
            table.RightPadding = right;
            table.TopPadding = top;
            table.BottomPadding = bottom;
        }
    }

    public class PdfGridCellStyle
    {
        public PdfFont Font { get; set; }

        public PdfStringFormat StringFormat { get; set; }

        public PdfBorders Borders { get; private set; } = new PdfBorders();

        public PdfBrush TextBrush { get; set; }

        public PdfBrush BackgroundBrush { get; set; }

        public object Clone()
        {
            var copy = (PdfGridCellStyle)MemberwiseClone();
            copy.Borders = Borders.Clone();
            copy.StringFormat = StringFormat == null ? null : new PdfStringFormat(StringFormat.Alignment, StringFormat.LineAlignment);
            return copy;
        }

        internal void ApplyTo(Cell cell)
        {
            Font?.ApplyTo(cell.Format.Font);
            StringFormat?.ApplyTo(cell);
            if (TextBrush != null)
            {
                cell.Format.Font.Color = TextBrush.ToMigraDoc();
            }

            if (BackgroundBrush != null)
            {
                cell.Shading.Color = BackgroundBrush.ToMigraDoc();
            }

            Borders.ApplyTo(cell.Borders);
        }
    }

    public class PdfBorders
    {
        public PdfPen All
        {
            set { Left = Right = Top = Bottom = value; }
        }

        public PdfPen Left { get; set; } = new PdfPen(PdfBrushes.Black);

        public PdfPen Right { get; set; } = new PdfPen(PdfBrushes.Black);

        public PdfPen Top { get; set; } = new PdfPen(PdfBrushes.Black);

        public PdfPen Bottom { get; set; } = new PdfPen(PdfBrushes.Black);

        internal PdfBorders Clone()
        {
            return (PdfBorders)MemberwiseClone();
        }

        internal void ApplyTo(MigraDoc.DocumentObjectModel.Borders borders)
        {
            Left?.ApplyTo(borders.Left);
            Right?.ApplyTo(borders.Right);
            Top?.ApplyTo(borders.Top);
            Bottom?.ApplyTo(borders.Bottom);
        }
    }

    public class PdfGridLayoutFormat
    {
        public PdfLayoutType Layout { get; set; }

        public PdfLayoutBreakType Break { get; set; }
    }
}
