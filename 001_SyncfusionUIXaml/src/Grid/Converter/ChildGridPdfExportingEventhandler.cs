/*
 * Declares the handler signature that takes a sender and child-grid PDF export arguments.
 */
using System;

namespace Syncfusion.UI.Xaml.Grid.Converter
{
    public delegate void ChildGridPdfExportingEventhandler(object sender, ChildGridPdfExportingEventArgs e);
}
