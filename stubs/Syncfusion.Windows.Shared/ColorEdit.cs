// Stand-in for `Syncfusion.Windows.Shared.ColorEdit`: a colour editor, here a text box whose text (a colour name or
// #AARRGGBB) is the Color; each change of Color raises ColorChanged.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Syncfusion.Windows.Shared
{
    public class ColorEdit : TextBox
    {
        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register("Color", typeof(Color), typeof(ColorEdit), new PropertyMetadata((d, e) => ((ColorEdit)d).ColorChanged?.Invoke(d, e)));

        public ColorEdit()
        {
            // The colour is taken when the entry is finished (focus leaves); text that is no colour leaves Color as it is.
            SetBinding(TextProperty, new Binding("Color") { RelativeSource = RelativeSource.Self });
        }

        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        public event PropertyChangedCallback ColorChanged;
    }
}
