// Stand-in for `Syncfusion.Windows.Controls.Input.SfMaskedEdit` and `InputValidationMode`: a plain text box carrying
// the culture and validation mode a masked edit is given.
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

[assembly: System.Windows.Markup.XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Controls.Input")]

namespace Syncfusion.Windows.Controls.Input
{
    public class SfMaskedEdit : TextBox
    {
        public static readonly DependencyProperty CultureProperty = DependencyProperty.Register("Culture", typeof(CultureInfo), typeof(SfMaskedEdit));

        public static readonly DependencyProperty ValidationModeProperty = DependencyProperty.Register("ValidationMode", typeof(InputValidationMode), typeof(SfMaskedEdit));

        public CultureInfo Culture
        {
            get { return (CultureInfo)GetValue(CultureProperty); }
            set { SetValue(CultureProperty, value); }
        }

        public InputValidationMode ValidationMode
        {
            get { return (InputValidationMode)GetValue(ValidationModeProperty); }
            set { SetValue(ValidationModeProperty, value); }
        }
    }

    /// <summary>The program names none of the modes; it only carries the default one.</summary>
    public enum InputValidationMode
    {
    }
}
