using System.Collections.Generic;

namespace Syncfusion.UI.Xaml.Grid.Converter
{
    /// <summary>
    /// Contains event data for exporting the details view of a record to PDF; cancel it to skip that details view.
    /// </summary>
    public sealed class ChildGridPdfExportingEventArgs : GridCancelEventArgs
    {
        public ChildGridPdfExportingEventArgs(object nodeEntry, string relationalColumn, int childLevel, List<string> excludeColumns, SfDataGrid dataGrid)
            : base(dataGrid)
        {
            NodeEntry = nodeEntry;
            RelationalColumn = relationalColumn;
            Level = childLevel;
            ExcludeColumns = excludeColumns;
        }

        public List<string> ExcludeColumns { get; private set; }

        public object NodeEntry { get; private set; }

        public string RelationalColumn { get; private set; }

        public int Level { get; private set; }
    }
}
