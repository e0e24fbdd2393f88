// Stand-in for the autocomplete box of `Syncfusion.Windows.Controls.Input`: a plain editable combo box, which
// completes typed text from its items.
namespace Syncfusion.Windows.Controls.Input
{
    public class AutoComplete : System.Windows.Controls.ComboBox
    {
    }
}
