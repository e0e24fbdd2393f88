/*
 * Declares the handler signature that takes a sender and grid PDF export arguments.
 */
using System;

namespace Syncfusion.UI.Xaml.Grid.Converter
{
    public delegate void GridPdfExportingEventhandler(object sender, GridPdfExportingEventArgs e);
}
