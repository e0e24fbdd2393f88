// Stand-in for `Syncfusion.UI.Xaml.Charts.SfChart`: a plain items control listing the chart's data points.
[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.UI.Xaml.Charts")]

namespace Syncfusion.UI.Xaml.Charts
{
    public class SfChart : System.Windows.Controls.ItemsControl
    {
    }
}
