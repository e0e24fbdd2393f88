/*
 * Three-member enum for tree node expansion during export: Default, ExpandAll or CollapseAll.
 */
using System;

namespace Syncfusion.UI.Xaml.TreeGrid.Converter
{
    public enum NodeExpandMode
    {
        Default,
        ExpandAll,
        CollapseAll
    }
}
