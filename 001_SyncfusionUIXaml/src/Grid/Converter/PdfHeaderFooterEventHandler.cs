/*
 * Declares the handler signature that takes a sender and PDF header/footer event arguments.
 */
using System;

namespace Syncfusion.UI.Xaml.Grid.Converter
{
    public delegate void PdfHeaderFooterEventHandler(object sender, PdfHeaderFooterEventArgs e);
}
