/*
 * Declares the handler signature that takes a sender and per-cell PDF export arguments.
 */
using System;

namespace Syncfusion.UI.Xaml.Grid.Converter
{
    public delegate void GridCellPdfExportingEventhandler(object sender, GridCellPdfExportingEventArgs e);
}
