// Stand-in for `Syncfusion.UI.Xaml.Grid.Helpers.StackedHeadersHelper`: works out which grid columns a stacked
// header spans, from the stacked columns' child-column names. Column ranges in a CoveredCellInfo are scroll
// column indexes (the column index plus one when the row header shows).
using System.Collections.Generic;
using System.Linq;

namespace Syncfusion.UI.Xaml.Grid.Helpers
{
    public static class StackedHeadersHelper
    {
        /// <summary>Column indexes of the stacked column's child columns; names that are no column are skipped.</summary>
        public static List<int> GetChildSequence(this SfGridBase grid, StackedColumn stackedColumn, int rowIndex)
        {
            var names = grid.ColumnNames;
            return stackedColumn.ChildColumns.Split(',').Select(name => names.IndexOf(name.Trim())).Where(index => index >= 0).ToList();
        }

        /// <summary>Columns of the sequence already spanned by a stacked column before this one in its row.</summary>
        public static List<int> IntersectedChildColumn(this SfGridBase grid, List<int> childSequence, StackedHeaderRow stackedHeaderRow, StackedColumn stackedColumn)
        {
            return stackedHeaderRow.StackedColumns.TakeWhile(column => column != stackedColumn)
                .SelectMany(column => grid.GetChildSequence(column, 0)).Intersect(childSequence).ToList();
        }

        /// <summary>
        /// Columns spanned by the stacked columns of the row above that share a column with the sequence, so a
        /// header does not reach past its parents; the sequence itself when no parent shares one.
        /// </summary>
        public static List<int> CheckChildSequence(this SfGridBase grid, List<int> childSequence, StackedHeaderRow previousRow, StackedColumn stackedColumn)
        {
            var parents = previousRow.StackedColumns.Select(column => grid.GetChildSequence(column, 0))
                .Where(sequence => sequence.Intersect(childSequence).Any()).SelectMany(sequence => sequence).ToList();
            return parents.Count > 0 ? parents : childSequence;
        }

        /// <summary>
        /// How many stacked rows, from rowIndex upwards, span none of the columns in range: a header cell there
        /// grows up over them.
        /// </summary>
        public static int GetHeightIncrementationLimit(this SfGridBase grid, CoveredCellInfo range, int rowIndex)
        {
            var offset = grid.ShowRowHeader ? 1 : 0;
            var count = 0;
            for (var row = rowIndex; row >= 0 && row < grid.StackedHeaderRows.Count; row--, count++)
            {
                if (grid.StackedHeaderRows[row].StackedColumns.Any(column => grid.GetChildSequence(column, row).Any(index => index + offset >= range.Left && index + offset <= range.Right)))
                    break;
            }
            return count;
        }
    }
}
