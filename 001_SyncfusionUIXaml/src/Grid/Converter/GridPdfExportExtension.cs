#region Namespaces
using System.Collections.ObjectModel;
using System.Dynamic;
using System.Linq;
using System.Windows;
using Syncfusion.Data;
using Syncfusion.Pdf;
using Syncfusion.Pdf.Graphics;
using Syncfusion.Pdf.Grid;
using Syncfusion.UI.Xaml.Grid;
#endregion

namespace Syncfusion.UI.Xaml.Grid.Converter
{
    /// <summary>
    /// Provides extension method to SfDataGrid to export to PDF
    /// </summary>
    public static class GridPdfExportExtension
    {
        /// <summary>
        /// Creates PDF document with data in SfDataGrid
        /// </summary>
        /// <param name="sfgrid">Syncfusion DataGrid</param>
        /// <returns>Pdf Document</returns>
        public static PdfDocument ExportToPdf(this SfDataGrid sfgrid)
        {
            return ExportToPdf(sfgrid, sfgrid.View, new PdfExportingOptions());
        }

        /// <summary>
        /// Creates PDF document with data in SfDataGrid using the PDF exporting 
        /// options.
        /// </summary>
        /// <param name="sfgrid">Syncfusion DataGrid</param>
        /// <param name="pdfExportingOptions">PDF Export options</param>
        /// <returns>The PDF Document</returns>
        public static PdfDocument ExportToPdf(this SfDataGrid sfgrid, PdfExportingOptions pdfExportingOptions)
        {
            return ExportToPdf(sfgrid, sfgrid.View, pdfExportingOptions);
        }

        /// <summary>
        /// Creates PDF document with data in SfDataGrid using gridCollectionView
        /// and the exporting options.
        /// </summary>
        /// <param name="sfgrid">Syncfusion DataGrid</param>
        /// <param name="gridCollectionView">Collection view of the dataGrid</param>
        /// <param name="pdfExportingOptions">Pdf exporting options</param>
        /// <returns> The pdfDocument</returns>
        public static PdfDocument ExportToPdf(this SfDataGrid sfgrid, ICollectionViewAdv gridCollectionView, PdfExportingOptions pdfExportingOptions)
        {
            SfDataGridToPdfConverter gridConverter = new SfDataGridToPdfConverter();
            return gridConverter.ExportToPdf(sfgrid, gridCollectionView, pdfExportingOptions);
        }

        /// <summary>
        /// Creates PdfGrid with a collection view of SfDataGrid and export options.
        /// </summary>
        /// <param name="sfgrid">Syncfusion DataGrid</param>
        /// <param name="gridCollectionView">Collection view of the dataGrid</param>
        /// <param name="pdfExportingOptions">Pdf exporting options</param>
        /// <returns>Returns the PdfGrid exported from the SfDataGrid</returns>
        public static PdfGrid ExportToPdfGrid(this SfDataGrid sfgrid, ICollectionViewAdv gridCollectionView, PdfExportingOptions pdfExportingOptions)
        {
            SfDataGridToPdfConverter toPdfGridConverter = new SfDataGridToPdfConverter();
            return toPdfGridConverter.ExportToPdfGrid(sfgrid, gridCollectionView, pdfExportingOptions);
        }

        /// <summary>
        /// Creates PdfGrid with selected items in SfDataGrid and export options
        /// </summary>
        /// <param name="sfgrid">Syncfusion DataGrid</param>
        /// <param name="selectedItems">Collection of selected items in Syncfusion DataGrid</param>
        /// <param name="pdfExportingOptions">Pdf exporting options</param>
        /// <returns>Returns the PdfGrid exported from the SfDataGrid</returns>
        public static PdfGrid ExportToPdfGrid(this SfDataGrid sfgrid, ObservableCollection<object> selectedItems, PdfExportingOptions pdfExportingOptions)
        {
            SfDataGridToPdfConverter toPdfGridConverter = new SfDataGridToPdfConverter();
            return toPdfGridConverter.ExportToPdfGrid(sfgrid, selectedItems, pdfExportingOptions);
        }

        /// <summary>
        /// Creates pdfDocument with selected items in SfDataGrid and export options.
        /// </summary>
        /// <param name="sfgrid">Syncfusion DataGrid</param>
        /// <param name="selectedItems">Collection of selected items in Syncfusion DataGrid</param>
        /// <param name="pdfExportingOptions">PDF exporting options</param>
        /// <returns>Returns the PdfDocument exported from the SfDataGrid</returns>
        public static PdfDocument ExportToPdf(this SfDataGrid sfgrid, ObservableCollection<object> selectedItems, PdfExportingOptions pdfExportingOptions)
        {
            SfDataGridToPdfConverter converter = new SfDataGridToPdfConverter();
            return converter.ExportToPdf(sfgrid, selectedItems, pdfExportingOptions);
        }
    }

    /// <summary>
    /// Contains event data for exporting a grid to PDF.
    /// </summary>
    public sealed class GridPdfExportingEventArgs : GridEventArgs
    {
        /// <summary>
        /// Initializes a new instance of the GridPdfExportingEventArgs class.
        /// </summary>
        /// <param name="pdfGrid">Exported PdfGrid.</param>
        /// <param name="dataGrid">DataGrid</param>
        /// <param name="level">Level of the detail grid</param>
        public GridPdfExportingEventArgs(PdfGrid pdfGrid, object dataGrid, int level)
            : base(dataGrid)
        {
            PdfGrid = pdfGrid;
            Level = level;
        }

        /// <summary>
        /// Exported PdfGrid
        /// </summary>
        public PdfGrid PdfGrid
        {
            get;
            internal set;
        }

        /// <summary>
        /// Type of the cell.
        /// </summary>
        public ExportCellType CellType
        {
            get;
            internal set;
        }

        /// <summary>
        /// Gets or sets the grid cell style of the current cell, Can Used to set style for individual cell.
        /// </summary>
        public PdfGridCellStyle CellStyle
        {
            get;
            set;
        }

        /// <summary>
        /// Level of the detail grid
        /// </summary>
        public int Level
        {
            get;
            private set;
        }
    }

    /// <summary>
    /// Arguments are passed for the events header and footer
    /// </summary>
    public sealed class PdfHeaderFooterEventArgs : GridEventArgs
    {
        /// <summary>
        /// Private variable PdfPage
        /// </summary>
        private PdfPage _pdfPage;

        /// <summary>
        /// Public constructor for pdfHeaderFooterEventArgs class.
        /// </summary>
        /// <param name="dataGrid">Syncfusion DataGrid</param>
        /// <param name="pdfPage">Current PdfPage</param>
        /// <param name="pdfDocumentTemplate">Pdf document template</param>
        public PdfHeaderFooterEventArgs(SfDataGrid dataGrid, PdfPage pdfPage, PdfDocumentTemplate pdfDocumentTemplate)
            : base(dataGrid)
        {
            PdfPage = pdfPage;
            PdfDocumentTemplate = pdfDocumentTemplate;
        }

        /// <summary>
        /// PdfPage to be added header and footer
        /// </summary>
        public PdfPage PdfPage
        {
            get
            {
                return _pdfPage;
            }

            internal set
            {
                _pdfPage = value;
            }
        }

        /// <summary>
        /// Pdf Document Template
        /// </summary>
        public PdfDocumentTemplate PdfDocumentTemplate
        {
            get;
            private set;
        }
    }
}
