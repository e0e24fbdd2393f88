// Stand-in for the tree grid model of the `Syncfusion.UI.Xaml.TreeGrid` namespace: a plain tree grid control (it
// renders nothing) whose view holds one node per item of its ItemsSource, child nodes read from the property
// that ChildPropertyName names, and its column classes.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Syncfusion.Data;
using Syncfusion.UI.Xaml.Grid;

[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.UI.Xaml.TreeGrid")]

namespace Syncfusion.UI.Xaml.TreeGrid
{
    public class SfTreeGrid : SfGridBase
    {
        private TreeGridView view;

        public GridColumnCollection<TreeGridColumn> Columns { get; } = new GridColumnCollection<TreeGridColumn>();

        /// <summary>The name of the items' property holding their child items.</summary>
        public string ChildPropertyName { get; set; }

        public TreeGridView View
        {
            get
            {
                if (view == null && ItemsSource != null)
                    view = new TreeGridView(this);
                return view;
            }
        }

        internal override IList<string> ColumnNames
        {
            get { return Columns.Select(column => column.MappingName).ToList(); }
        }

        protected override void OnItemsSourceChanged()
        {
            view = null;
        }
    }

    public class TreeGridView
    {
        private readonly IPropertyAccessProvider provider = new PropertyAccessProvider();

        internal TreeGridView(SfTreeGrid treeGrid)
        {
            TreeGrid = treeGrid;
            Nodes = new TreeGridNodeCollection(new TreeNodes(this, treeGrid.ItemsSource, 0));
        }

        internal SfTreeGrid TreeGrid { get; private set; }

        public TreeGridNodeCollection Nodes { get; private set; }

        public IPropertyAccessProvider GetPropertyAccessProvider()
        {
            return provider;
        }
    }

    public class TreeGridNodeCollection
    {
        internal TreeGridNodeCollection(TreeNodes rootNodes)
        {
            RootNodes = rootNodes;
        }

        public TreeNodes RootNodes { get; private set; }
    }

    public class TreeNodes : List<TreeNode>
    {
        internal TreeNodes(TreeGridView view, IEnumerable items, int level)
        {
            if (items != null)
                AddRange(items.Cast<object>().Select(item => new TreeNode(view, item, level)));
        }
    }

    public class TreeNode
    {
        private readonly TreeGridView view;

        internal TreeNode(TreeGridView view, object item, int level)
        {
            this.view = view;
            Item = item;
            Level = level;
            ChildNodes = new TreeNodes(view, null, level + 1);
        }

        public object Item { get; private set; }

        public int Level { get; private set; }

        public bool IsExpanded { get; set; }

        /// <summary>Empty until PopulateChildNodes runs.</summary>
        public TreeNodes ChildNodes { get; private set; }

        public bool HasChildNodes
        {
            get { return ChildItems != null && ChildItems.Cast<object>().Any(); }
        }

        private IEnumerable ChildItems
        {
            get
            {
                var name = view.TreeGrid.ChildPropertyName;
                return string.IsNullOrEmpty(name) ? null : view.GetPropertyAccessProvider().GetValue(Item, name) as IEnumerable;
            }
        }

        public void PopulateChildNodes()
        {
            if (ChildNodes.Count == 0)
                ChildNodes = new TreeNodes(view, ChildItems, Level + 1);
        }
    }

    public static class TreeGridIndexResolver
    {
        /// <summary>The scroll column index of a column: one more when the row header shows.</summary>
        public static int ResolveToScrollColumnIndex(SfTreeGrid treeGrid, int columnIndex)
        {
            return columnIndex + (treeGrid.ShowRowHeader ? 1 : 0);
        }
    }

    public abstract class TreeGridColumn : GridColumnBase
    {
    }

    public class TreeGridTextColumn : TreeGridColumn
    {
    }

    /// <summary>
    /// The tree grid columns here carry no format settings, unlike the library, whose tree grid
    /// date, numeric, currency and percent columns have the same pattern and number settings as the
    /// data grid's.
    /// </summary>
    public class TreeGridDateTimeColumn : TreeGridColumn
    {
    }

    public class TreeGridNumericColumn : TreeGridColumn
    {
    }

    public class TreeGridCurrencyColumn : TreeGridColumn
    {
    }

    public class TreeGridPercentColumn : TreeGridColumn
    {
    }

    public class TreeGridMaskColumn : TreeGridColumn
    {
    }

    public class TreeGridHyperlinkColumn : TreeGridColumn
    {
    }
}
