// Stand-in for `Syncfusion.Windows.Tools.Controls.ColorPickerPalette`: a list box of swatches of the named WPF brushes;
// choosing one makes it the SelectedItem (whose Color the caller reads) and raises ColorChanged.
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;

namespace Syncfusion.Windows.Tools.Controls
{
    public class ColorPickerPalette : ListBox
    {
        public ColorPickerPalette()
        {
            FrameworkElementFactory panel = new FrameworkElementFactory(typeof(UniformGrid));
            panel.SetValue(UniformGrid.ColumnsProperty, 16);
            FrameworkElementFactory swatch = new FrameworkElementFactory(typeof(Border));
            swatch.SetValue(WidthProperty, 12.0);
            swatch.SetValue(HeightProperty, 12.0);
            swatch.SetBinding(Border.BackgroundProperty, new Binding());
            ItemsPanel = new ItemsPanelTemplate(panel);
            ItemTemplate = new DataTemplate { VisualTree = swatch };
            ItemsSource = typeof(Brushes).GetProperties().Select(property => property.GetValue(null)).ToList();
        }

        public new SolidColorBrush SelectedItem
        {
            get { return (SolidColorBrush)base.SelectedItem; }
        }

        public event PropertyChangedCallback ColorChanged;

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            // A cleared selection (Ctrl+click) chooses no colour.
            if (SelectedItem != null)
                ColorChanged?.Invoke(this, new DependencyPropertyChangedEventArgs(Selector.SelectedItemProperty, e.RemovedItems.Count > 0 ? e.RemovedItems[0] : null, SelectedItem));
        }
    }
}
