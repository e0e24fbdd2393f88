// Stand-in for `Syncfusion.Windows.Shared.ChromelessWindow`: the program's main window, a plain WPF window.
[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Shared")]

namespace Syncfusion.Windows.Shared
{
    public class ChromelessWindow : System.Windows.Window
    {
    }
}
