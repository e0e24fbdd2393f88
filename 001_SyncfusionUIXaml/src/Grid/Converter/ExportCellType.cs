/*
 * Lists the cell kinds an export can report, from headers and records through group and table
 * summaries to indent, stacked header and unbound cells.
 */
using System;

namespace Syncfusion.UI.Xaml.Grid.Converter
{
    public enum ExportCellType
    {
        HeaderCell,
        RecordCell,
        GroupCaptionCell,
        GroupSummaryCell,
        TableSummaryCell,
        TopTableSummaryCell,
        IndentCell,
        StackedHeaderCell,
        FrozenUnBoundCell,
        TopUnBoundCell,
        FooterUnBoundCell,
        BottomUnBoundCell,
    }
}
