// Stand-in for the grid model of the `Syncfusion.UI.Xaml.Grid` namespace: a plain data grid control (it renders
// nothing) holding its columns, stacked header rows, group column descriptions, details-view definitions and
// covered cells, with the record view built from its ItemsSource, and the grid event arguments.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Syncfusion.Data;

[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.UI.Xaml.Grid")]

namespace Syncfusion.UI.Xaml.Grid
{
    /// <summary>What the data grid and the tree grid share: the items source, stacked headers and row metrics.</summary>
    public abstract class SfGridBase : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty = DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(SfGridBase), new PropertyMetadata(null, ItemsSourceChanged));

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        public StackedHeaderRowCollection StackedHeaderRows { get; } = new StackedHeaderRowCollection();

        public bool ShowRowHeader { get; set; }

        public double RowHeight { get; set; } = 24;

        /// <summary>The mapping names of the grid's columns, in column order.</summary>
        internal abstract IList<string> ColumnNames { get; }

        protected abstract void OnItemsSourceChanged();

        // The view is dropped when the source changes and, for an observable source, when its items do.
        private static void ItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var grid = (SfGridBase)d;
            var oldItems = e.OldValue as INotifyCollectionChanged;
            if (oldItems != null)
                oldItems.CollectionChanged -= grid.OnItemsChanged;
            var newItems = e.NewValue as INotifyCollectionChanged;
            if (newItems != null)
                newItems.CollectionChanged += grid.OnItemsChanged;
            grid.OnItemsSourceChanged();
        }

        private void OnItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            OnItemsSourceChanged();
        }
    }

    public class SfDataGrid : SfGridBase
    {
        private ICollectionViewAdv view;

        public GridColumnCollection<GridColumn> Columns { get; } = new GridColumnCollection<GridColumn>();

        public ObservableCollection<GroupColumnDescription> GroupColumnDescriptions { get; } = new ObservableCollection<GroupColumnDescription>();

        public ObservableCollection<ViewDefinition> DetailsViewDefinition { get; } = new ObservableCollection<ViewDefinition>();

        /// <summary>Merged cell ranges: Left/Right are column indexes, Top/Bottom record indexes in the view.</summary>
        public CoveredCellInfoCollection CoveredCells { get; } = new CoveredCellInfoCollection();

        public ICollectionViewAdv View
        {
            get
            {
                if (view == null && ItemsSource != null)
                    view = new CollectionViewAdv(ItemsSource, () => GroupColumnDescriptions.Select(description => description.ColumnName).ToList());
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

    public class GridColumnCollection<T> : ObservableCollection<T> where T : GridColumnBase
    {
        public T this[string mappingName]
        {
            get { return this.FirstOrDefault(column => column.MappingName == mappingName); }
        }
    }

    public class StackedHeaderRowCollection : ObservableCollection<StackedHeaderRow>
    {
    }

    public class StackedHeaderRow
    {
        public ObservableCollection<StackedColumn> StackedColumns { get; } = new ObservableCollection<StackedColumn>();
    }

    public class StackedColumn
    {
        public string HeaderText { get; set; }

        /// <summary>Comma-separated mapping names of the columns this header spans.</summary>
        public string ChildColumns { get; set; }
    }

    public class GroupColumnDescription
    {
        public string ColumnName { get; set; }
    }

    public abstract class ViewDefinition
    {
        public string RelationalColumn { get; set; }
    }

    /// <summary>A details view: the records under RelationalColumn shown with the columns of DataGrid.</summary>
    public class GridViewDefinition : ViewDefinition
    {
        public SfDataGrid DataGrid { get; set; }
    }

    public class CoveredCellInfo
    {
        public CoveredCellInfo(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; private set; }

        public int Right { get; private set; }

        public int Top { get; private set; }

        public int Bottom { get; private set; }
    }

    public class CoveredCellInfoCollection : List<CoveredCellInfo>
    {
    }

    public class GridEventArgs : EventArgs
    {
        public GridEventArgs(object originalSource)
        {
        }
    }

    public class GridHandledEventArgs : GridEventArgs
    {
        public GridHandledEventArgs(object originalSource)
            : base(originalSource)
        {
        }

        public bool Handled { get; set; }
    }

    public class GridCancelEventArgs : GridEventArgs
    {
        public GridCancelEventArgs(object originalSource)
            : base(originalSource)
        {
        }

        public bool Cancel { get; set; }
    }
}
