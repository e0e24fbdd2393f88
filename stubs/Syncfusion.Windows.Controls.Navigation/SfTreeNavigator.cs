// Stand-in for `Syncfusion.Windows.Controls.Navigation.SfTreeNavigator`: a plain tree view.
namespace Syncfusion.Windows.Controls.Navigation
{
    public class SfTreeNavigator : System.Windows.Controls.TreeView
    {
    }
}
