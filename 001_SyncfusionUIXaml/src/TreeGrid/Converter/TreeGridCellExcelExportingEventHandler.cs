/*
 * Declares the handler signature that takes a sender and tree-grid cell Excel export arguments.
 */
using System;

namespace Syncfusion.UI.Xaml.TreeGrid.Converter
{
    public delegate void TreeGridCellExcelExportingEventHandler(object sender, TreeGridCellExcelExportingEventArgs e);
}
