/*
 * Declares the handler signature that takes a sender and tree-grid PDF header/footer arguments.
 */
using System;

namespace Syncfusion.UI.Xaml.TreeGrid.Converter
{
    public delegate void TreeGridPdfHeaderFooterEventHandler(object sender, TreeGridPdfHeaderFooterEventArgs e);
}
