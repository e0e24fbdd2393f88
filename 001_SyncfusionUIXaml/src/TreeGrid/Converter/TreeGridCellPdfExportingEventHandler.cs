/*
 * Declares the handler signature that takes a sender and tree-grid cell PDF export arguments.
 */
namespace Syncfusion.UI.Xaml.TreeGrid.Converter
{
    public delegate void TreeGridCellPdfExportingEventHandler(object sender, TreeGridCellPdfExportingEventArgs e);
}
