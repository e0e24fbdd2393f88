// Stand-in for `Syncfusion.Windows.Tools.Controls.TaskBar` and `TaskBarItem`: the side bar of brush editors, a
// plain tree view whose items are headed groups.
[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Tools.Controls")]

namespace Syncfusion.Windows.Tools.Controls
{
    public class TaskBar : System.Windows.Controls.TreeView
    {
    }

    public class TaskBarItem : System.Windows.Controls.TreeViewItem
    {
    }
}
