/*
 * Two-member enum that chooses between Text and Value when cells are exported.
 */
using System;

namespace Syncfusion.UI.Xaml.Grid.Converter
{
    public enum ExportMode
    {
        Text,
        Value
    }
}
