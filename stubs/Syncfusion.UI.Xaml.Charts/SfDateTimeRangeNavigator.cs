// Stand-in for `Syncfusion.UI.Xaml.Charts.SfDateTimeRangeNavigator`: a plain items control listing the navigator's
// data points.
namespace Syncfusion.UI.Xaml.Charts
{
    public class SfDateTimeRangeNavigator : System.Windows.Controls.ItemsControl
    {
    }
}
