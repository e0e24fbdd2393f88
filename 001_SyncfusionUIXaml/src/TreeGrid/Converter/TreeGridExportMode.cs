/*
 * Two-member enum that chooses between Text and Value for a tree-grid export.
 */
using System;

namespace Syncfusion.UI.Xaml.TreeGrid.Converter
{
    public enum TreeGridExportMode
    {
        Text,
        Value
    }
}
