/*
 * Three-member enum that separates header, record and stacked header cells in a tree-grid export.
 */
namespace Syncfusion.UI.Xaml.TreeGrid.Converter
{
    public enum TreeGridCellType
    {
         HeaderCell,
         RecordCell,
         StackedHeaderCell,
    }
}
