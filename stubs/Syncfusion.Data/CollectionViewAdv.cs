// Stand-in for the data-view part of the `Syncfusion.Data` namespace: the record view a data grid builds from
// its ItemsSource (records, and groups from its group column descriptions) and the provider that reads a
// record's property values by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Syncfusion.Data
{
    public interface IPropertyAccessProvider
    {
        object GetValue(object record, string propertyName);

        object GetValue(object record, string propertyName, bool useValueBinding);

        object GetFormattedValue(object record, string propertyName);
    }

    public interface ICollectionViewAdv
    {
        /// <summary>The records in source order.</summary>
        IList<object> Records { get; }

        /// <summary>The top-level groups; empty when the view is not grouped.</summary>
        IList<Group> Groups { get; }

        IPropertyAccessProvider GetPropertyAccessProvider();
    }

    /// <summary>
    /// One group of records: its key, its level (1 for a top-level group), its sub-groups (none at the
    /// bottom level) and every record beneath it, in source order.
    /// </summary>
    public class Group
    {
        public object Key { get; internal set; }

        public int Level { get; internal set; }

        public IList<Group> Groups { get; internal set; }

        public IList<object> Records { get; internal set; }
    }

    /// <summary>
    /// Reads a property path ("Name" or "Customer.Name") of a record by reflection. The formatted value is the
    /// value's text under the current culture.
    /// </summary>
    internal class PropertyAccessProvider : IPropertyAccessProvider
    {
        public object GetValue(object record, string propertyName)
        {
            foreach (var name in propertyName.Split('.'))
            {
                if (record == null)
                    return null;
                var property = record.GetType().GetProperty(name);
                record = property == null ? null : property.GetValue(record, null);
            }
            return record;
        }

        public object GetValue(object record, string propertyName, bool useValueBinding)
        {
            return GetValue(record, propertyName);
        }

        public object GetFormattedValue(object record, string propertyName)
        {
            var value = GetValue(record, propertyName);
            return value == null ? null : Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }

    /// <summary>
    /// The view of a source collection, grouped by the column names the owner gives at the time the groups
    /// are read, so that groups added after the source was set are honoured.
    /// </summary>
    public class CollectionViewAdv : ICollectionViewAdv
    {
        private readonly IPropertyAccessProvider provider = new PropertyAccessProvider();
        private readonly Func<IList<string>> groupColumns;

        public CollectionViewAdv(IEnumerable source, Func<IList<string>> groupColumns)
        {
            Records = source.Cast<object>().ToList();
            this.groupColumns = groupColumns;
        }

        public IList<object> Records { get; private set; }

        public IList<Group> Groups
        {
            get { return GroupRecords(Records, groupColumns(), 1); }
        }

        public IPropertyAccessProvider GetPropertyAccessProvider()
        {
            return provider;
        }

        private IList<Group> GroupRecords(IList<object> records, IList<string> columns, int level)
        {
            if (columns.Count < level)
                return new List<Group>();
            return records.GroupBy(record => provider.GetValue(record, columns[level - 1]))
                .Select(group => new Group
                {
                    Key = group.Key,
                    Level = level,
                    Records = group.ToList(),
                    Groups = GroupRecords(group.ToList(), columns, level + 1)
                }).ToList();
        }
    }
}
