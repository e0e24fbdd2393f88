/*
 * Two-member enum that chooses between one sheet and separate sheets for an export.
 */
using System;

namespace Syncfusion.UI.Xaml.Grid.Converter
{
    public enum ExportPageOptions
    {
        ExportToSingleSheet,
        ExportToDifferentSheets
    }
}
