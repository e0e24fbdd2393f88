// Stand-in for `Syncfusion.Windows.Tools.Controls.TabControlExt` and `TabItemExt`: the preview tabs, a plain tab
// control and tab items.
namespace Syncfusion.Windows.Tools.Controls
{
    public class TabControlExt : System.Windows.Controls.TabControl
    {
    }

    public class TabItemExt : System.Windows.Controls.TabItem
    {
    }
}
