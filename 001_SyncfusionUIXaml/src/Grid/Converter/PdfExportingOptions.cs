/*
 * Holds the settings and handlers that SfDataGridToPdfConverter reads for one export. These are
 * the layout, grid and cell styles copied from a new TreeGridPdfExportingOptions, and the columns
 * to exclude. They also include the header, width, height and format modes, and the handlers for
 * styles, cells, details views and the page header and footer.
 */
using System.Collections.Generic;
using Syncfusion.Pdf.Grid;
using Syncfusion.UI.Xaml.TreeGrid.Converter;

namespace Syncfusion.UI.Xaml.Grid.Converter
{
    /// <summary>
    /// Represents the PDF exporting options of <see cref="SfDataGrid"/>.
    /// </summary>
    public class PdfExportingOptions
    {
        public PdfExportingOptions()
        {
            // The same layout, grid style and cell styles as the tree grid's options start with.
            var defaults = new TreeGridPdfExportingOptions();
            PdfGridLayoutFormat = defaults.PdfGridLayoutFormat;
            PdfGridStyle = defaults.PdfGridStyle;
            HeaderCellStyle = defaults.HeaderCellStyle;
            StackedHeaderCellStyle = defaults.StackedHeaderCellStyle;
            RecordCellStyle = defaults.RecordCellStyle;
        }

        internal PdfGridLayoutFormat PdfGridLayoutFormat { get; set; }

        public PdfGridStyle PdfGridStyle { get; set; }

        public PdfGridCellStyle HeaderCellStyle { get; set; }

        public PdfGridCellStyle StackedHeaderCellStyle { get; set; }

        public PdfGridCellStyle RecordCellStyle { get; set; }

        /// <summary>
        /// Each export overwrites this with the mapping names left after exclusion, in grid column
        /// order. The header, stacked header and width code read it back from here.
        /// </summary>
        public List<string> Columns { get; internal set; } = new List<string>();

        public List<string> ExcludeColumns { get; set; } = new List<string>();

        public bool RepeatHeaders { get; set; } = true;

        public bool ExportStackedHeaders { get; set; }

        public bool AutoColumnWidth { get; set; }

        public bool AutoRowHeight { get; set; } = true;

        /// <summary>
        /// True writes the provider's formatted value of each cell; false writes the raw property
        /// value.
        /// </summary>
        public bool ExportFormat { get; set; } = true;

        /// <summary>
        /// When true, horizontal overflow is not switched on and grid column widths are not
        /// applied.
        /// </summary>
        public bool FitAllColumnsInOnePage { get; set; }

        public GridPdfExportingEventhandler ExportingEventHandler { get; set; }

        public GridCellPdfExportingEventhandler CellsExportingEventHandler { get; set; }

        public ChildGridPdfExportingEventhandler ChildGridExportingEventHandler { get; set; }

        public PdfHeaderFooterEventHandler PageHeaderFooterEventHandler { get; set; }
    }
}
