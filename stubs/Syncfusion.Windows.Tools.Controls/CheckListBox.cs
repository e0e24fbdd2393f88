// Stand-in for `Syncfusion.Windows.Tools.Controls.CheckListBox`: a list box whose items can be picked together.
namespace Syncfusion.Windows.Tools.Controls
{
    public class CheckListBox : System.Windows.Controls.ListBox
    {
    }
}
