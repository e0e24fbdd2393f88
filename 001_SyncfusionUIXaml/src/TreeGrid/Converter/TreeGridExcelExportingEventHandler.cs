/*
 * Declares the handler signature that takes a sender and tree-grid Excel export arguments.
 */
using System;

namespace Syncfusion.UI.Xaml.TreeGrid.Converter
{
    public delegate void TreeGridExcelExportingEventHandler(object sender, TreeGridExcelExportingEventArgs e);
}
