/*
 * Lets the user pick a Brush and exposes it through the MyColors dependency property. A solid
 * color can be typed as "#..." text, chosen from a palette, or set in a ColorEdit, and it is
 * wrapped as a LinearGradientBrush with two equal stops. Clicking a rectangle copies its Fill,
 * gradient or not. The other handlers only switch which panels are visible. checkBox chooses
 * gradient mode, which shows gradientBorder and hides buttonGrid and the extra grid row.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using Syncfusion.Windows.Shared;
using Syncfusion.Windows.Tools.Controls;
using TextBox = System.Windows.Controls.TextBox;

namespace WPFThemeStudio
{
    public partial class GradientBox : UserControl
    {
        public GradientBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Default is null. ToString then returns an empty string instead of throwing.
        /// </summary>
        public static readonly DependencyProperty MyColorsProperty =
            DependencyProperty.Register("MyColors", typeof (Brush), typeof (GradientBox), new PropertyMetadata(null));

        public Brush MyColors
        {
            get { return (Brush)GetValue(MyColorsProperty); }
            set { SetValue(MyColorsProperty, value); }
        }


        public override string ToString()
        {
            return MyColors != null ? MyColors.ToString() : string.Empty;
        }

        /// <summary>
        /// Goes back to the basic view and hides the advanced editor. The checkbox decides whether
        /// the gradient border or the palette is shown.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            paletteGrid.Visibility = Visibility.Collapsed;
            ColorEdit1.Visibility = Visibility.Collapsed;
            if (checkBox.IsChecked != null && checkBox.IsChecked.Value)
            {
                pickerPalette.Visibility = Visibility.Collapsed;
                gradientBorder.Visibility = Visibility.Visible;
            }
            else
            {
                pickerPalette.Visibility = Visibility.Visible;
                gradientBorder.Visibility = Visibility.Collapsed;
            }
            advancebtn.Visibility = Visibility.Visible;
        }

        private void TextBox_KeyDown_1(object sender, KeyEventArgs e)
        {
            // Only Enter or Return commits the text, and only when it starts with "#".
            if (e.Key == Key.Enter || e.Key == Key.Return)
            {
                LinearGradientBrush lgColor = new LinearGradientBrush();
                if (tbox.Text.StartsWith("#"))
                {
                    String tboxText = (sender as TextBox).Text.Remove(0, 1);
                    System.Drawing.Color color = new System.Drawing.Color();
                    var binding = ((sender as TextBox).GetBindingExpression(TextBox.TextProperty));
                    int i = 0;
                    // The text after "#" must parse as a hex Int32, for example "FF8800" from
                    // "#FF8800". If it does not, for example "#GG0000", the else branch still
                    // sends the text to the binding source but MyColors is left unchanged.
                    if (Int32.TryParse(tboxText, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out i))
                    {
                        color = System.Drawing.ColorTranslator.FromHtml((sender as TextBox).Text);
                        // Two identical stops at 0.0 and 1.0 paint a flat color while keeping the
                        // LinearGradientBrush type. GradientToStringConverter turns such a brush
                        // back into a single color string.
                        GradientStop gStop = new GradientStop() {Color = Color.FromArgb(color.A, color.R, color.G, color.B), Offset = 0.0};
                        GradientStop gStop1 = new GradientStop() {Color = Color.FromArgb(color.A, color.R, color.G, color.B), Offset = 1.0};
                        lgColor.GradientStops.Add(gStop);
                        lgColor.GradientStops.Add(gStop1);
                        MyColors = lgColor;
                        binding.UpdateSource();
                    }
                    else
                    {
                        binding.UpdateSource();
                    }
                }
            }
        }

        /// <summary>
        /// The palette's choice is written to tbox first. Then the same text goes through FromHtml
        /// into the two-stop brush, and the popup closes if it is open.
        /// </summary>
        private void ColorPickerPalette_ColorChanged_1(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var palette = d as ColorPickerPalette;
            tbox.Text = palette.SelectedItem.Color.ToString();
            LinearGradientBrush lgColor = new LinearGradientBrush();
            System.Drawing.Color color = System.Drawing.ColorTranslator.FromHtml(tbox.Text);
            GradientStop gStop = new GradientStop() {Color = Color.FromArgb(color.A, color.R, color.G, color.B), Offset = 0.0};
            GradientStop gStop1 = new GradientStop() {Color = Color.FromArgb(color.A, color.R, color.G, color.B), Offset = 1.0};
            lgColor.GradientStops.Add(gStop);
            lgColor.GradientStops.Add(gStop1);
            MyColors = lgColor;
            if (colorpicker.IsOpen == true)
            {
                colorpicker.IsOpen = false;
            }
        }

        /// <summary>
        /// Switches to the advanced editor, hides the palette, and also hides the gradient border
        /// in gradient mode.
        /// </summary>
        private void advancebtn_Click_1(object sender, RoutedEventArgs e)
        {
            paletteGrid.Visibility = Visibility.Visible;
            ColorEdit1.Visibility = Visibility.Visible;
            pickerPalette.Visibility = Visibility.Collapsed;
            if (checkBox.IsChecked != null && checkBox.IsChecked.Value)
            {
                gradientBorder.Visibility = Visibility.Collapsed;
            }
            advancebtn.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// Returns from the advanced editor to the palette view and opens the colorpicker popup.
        /// </summary>
        private void palettebutton_Click_1(object sender, RoutedEventArgs e)
        {
            paletteGrid.Visibility = Visibility.Collapsed;
            ColorEdit1.Visibility = Visibility.Collapsed;
            pickerPalette.Visibility = Visibility.Visible;
            if (checkBox.IsChecked != null && checkBox.IsChecked.Value)
            {
                gradientBorder.Visibility = Visibility.Visible;
            }
            advancebtn.Visibility = Visibility.Visible;
            if (colorpicker.IsOpen == false)
            {
                colorpicker.IsOpen = true;
            }
        }

        /// <summary>
        /// Does the same as the palette handler, but the ColorEdit's color is shown in picker_btn
        /// and the popup is left as it is.
        /// </summary>
        private void ColorEdit1_ColorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var colorEdit = d as ColorEdit;
            picker_btn.Text = colorEdit.Color.ToString();
            LinearGradientBrush lgColor = new LinearGradientBrush();
            System.Drawing.Color color = System.Drawing.ColorTranslator.FromHtml(picker_btn.Text);
            GradientStop gStop = new GradientStop() {Color = Color.FromArgb(color.A, color.R, color.G, color.B), Offset = 0.0};
            GradientStop gStop1 = new GradientStop() {Color = Color.FromArgb(color.A, color.R, color.G, color.B), Offset = 1.0};
            lgColor.GradientStops.Add(gStop);
            lgColor.GradientStops.Add(gStop1);
            MyColors = lgColor;
        }

        private void Path_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Copies the rectangle's Fill as it is, so MyColors can get a real multi-color
            // gradient here and not only the two-stop wrapper.
            MyColors = (sender as Rectangle).Fill;
        }

        private void Rectangle_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MyColors = (sender as Rectangle).Fill;
            // Also unchecks btn, unlike Path_MouseDown.
            btn.IsChecked = false;
        }

        private void CheckBox_OnUnchecked(object sender, RoutedEventArgs e)
        {
            paletteGrid.Visibility = Visibility.Collapsed;
            ColorEdit1.Visibility = Visibility.Collapsed;
            pickerPalette.Visibility = Visibility.Visible;
            gradientBorder.Visibility = Visibility.Collapsed;
            advancebtn.Visibility = Visibility.Visible;
            buttonGrid.Visibility = Visibility.Visible;
            // Adds a 35-pixel row. CheckBox_OnChecked removes the last row again, so each check
            // undoes one uncheck and the row count stays balanced as the box is toggled.
            mainGrid.RowDefinitions.Add(new RowDefinition() {Height = new GridLength(35)});
        }

        private void CheckBox_OnChecked(object sender, RoutedEventArgs e)
        {
            paletteGrid.Visibility = Visibility.Collapsed;
            ColorEdit1.Visibility = Visibility.Collapsed;
            pickerPalette.Visibility = Visibility.Collapsed;
            gradientBorder.Visibility = Visibility.Visible;
            buttonGrid.Visibility = Visibility.Collapsed;
            // Removes the last row, which is the one CheckBox_OnUnchecked added.
            mainGrid.RowDefinitions.RemoveAt(mainGrid.RowDefinitions.Count - 1);
        }
    }
}
