/*
 * Sets the MyColors brush in one of three ways: typing a colour and pressing Enter, choosing one
 * from the popup palette, or tuning one in the advanced editor. Each way turns a colour string
 * into a brush with BrushConverter and assigns MyColors, which both the text box and the swatch
 * are bound to. The popup switches between the palette view and the editor view by changing
 * visibilities.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;

namespace WPFThemeStudio
{
    /// <summary>
    /// Interaction logic for SolidColorBox.xaml
    /// </summary>
    public partial class SolidColorBox : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Defaults to the white brush, so ToString gives "#FFFFFFFF" until a colour is set.
        /// </summary>
        public static readonly DependencyProperty MyColorsProperty = DependencyProperty.Register("MyColors", typeof(Brush), typeof(SolidColorBox), new PropertyMetadata(Brushes.White));

        public Brush MyColors
        {
            get { return (Brush)GetValue(MyColorsProperty); }
            set { SetValue(MyColorsProperty, value); }
        }

        public SolidColorBox()
        {
            InitializeComponent();
        }

        public override string ToString()
        {
            return MyColors.ToString();
        }

        /// <summary>
        /// Runs on every toggle click and resets the popup to the palette view.
        /// </summary>
        private void Button_Click_1(object sender, System.Windows.RoutedEventArgs e)
        {
            paletteGrid.Visibility = Visibility.Collapsed;
            ColorEdit1.Visibility = Visibility.Collapsed;
            pickerPalette.Visibility = Visibility.Visible;
            advancebtn.Visibility = Visibility.Visible;
        }

        private void TextBox_KeyDown_1(object sender,KeyEventArgs e)
        {
           
            if (e.Key == Key.Return)
            {
                // For example, "Red" becomes a red SolidColorBrush. Text that BrushConverter can't
                // parse throws, and MyColors keeps its old value.
                string colorText = (sender as System.Windows.Controls.TextBox).Text;
                var bindingExpression = (sender as System.Windows.Controls.TextBox).GetBindingExpression(System.Windows.Controls.TextBox.TextProperty);

                try
                {
                    MyColors = (Brush)new BrushConverter().ConvertFrom(colorText);
                    bindingExpression.UpdateSource();    //on enter update the source
                }
                catch
                {
                    bindingExpression.UpdateSource();    //on enter update the source
                }
            }

        }


        private void ColorPickerPalette_ColorChanged_1(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {

            // The selected colour goes through its string form, such as "#FFFF0000", to make a new
            // brush. Closing the popup also unchecks btn through the two-way IsOpen binding.
            Syncfusion.Windows.Tools.Controls.ColorPickerPalette palette = d as Syncfusion.Windows.Tools.Controls.ColorPickerPalette;
                tbox.Text = palette.SelectedItem.Color.ToString();
                MyColors = (SolidColorBrush)new BrushConverter().ConvertFrom(tbox.Text);
                if (colorpicker.IsOpen == true)
                {
                    colorpicker.IsOpen = false;
                }
           
        }

        private void advancebtn_Click_1(object sender, RoutedEventArgs e)
        {
            paletteGrid.Visibility = Visibility.Visible;
            ColorEdit1.Visibility = Visibility.Visible;
            pickerPalette.Visibility = Visibility.Collapsed;
            advancebtn.Visibility = Visibility.Collapsed;
        }

        private void palettebutton_Click_1(object sender, RoutedEventArgs e)
        {
            paletteGrid.Visibility = Visibility.Collapsed;
            ColorEdit1.Visibility = Visibility.Collapsed;
            pickerPalette.Visibility = Visibility.Visible;
            advancebtn.Visibility = Visibility.Visible;

            // Reopens the popup if it has closed, so the palette view is shown.
            if (colorpicker.IsOpen == false)
            {
                colorpicker.IsOpen = true;
            }

        }

        private void ColorEdit1_ColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            Syncfusion.Windows.Shared.ColorEdit colorEdit = d as Syncfusion.Windows.Shared.ColorEdit;
            // Unlike the palette, the editor leaves the popup open, so each change updates
            // MyColors as the user adjusts it.
            picker_btn.Text = colorEdit.Color.ToString();
            MyColors = (SolidColorBrush)new BrushConverter().ConvertFrom(picker_btn.Text);
        }
    }
}
