/*
 * Turns brushes into values the theme editor can bind to and store. GradientPointsConverter gives
 * a binding the GradientStops of a gradient brush, or builds two equal stops from a color string.
 * GradientToStringConverter writes a gradient brush as one pipe-separated string, or as a single
 * "#AARRGGBB" color when every stop has the same color. All numbers are written with the invariant
 * culture, so decimals use "." on any locale.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Serialization;

namespace WPFThemeStudio
{
    public class GradientPointsConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Linear and radial brushes hand back their own GradientStops collection. Any other
            // brush type reaches the string branch below.
            if (value is LinearGradientBrush)
            {
                return (value as LinearGradientBrush).GradientStops;
            }
            if (value is RadialGradientBrush)
            {
                return (value as RadialGradientBrush).GradientStops;
            }
            if (value != null)
            {
                // Any other non-null value goes through its ToString() and
                // ColorTranslator.FromHtml. For example "#0000FF" gives two blue stops at offsets
                // 0.0 and 1.0, so the result looks like a plain color.
                System.Drawing.Color color = System.Drawing.ColorTranslator.FromHtml(value.ToString());
                LinearGradientBrush lgColor = new LinearGradientBrush();
                GradientStop gStop = new GradientStop() { Color = Color.FromArgb(color.A, color.R, color.G, color.B), Offset = 0.0 };
                GradientStop gStop1 = new GradientStop() { Color = Color.FromArgb(color.A, color.R, color.G, color.B), Offset = 1.0 };
                lgColor.GradientStops.Add(gStop);
                lgColor.GradientStops.Add(gStop1);
                return lgColor.GradientStops;
            }
            // Only null reaches this line, and it is passed through as null.
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    public class GradientToStringConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                System.Text.StringBuilder strBuilder = new System.Text.StringBuilder();
                // A failed "as" cast gives null, so the "is" test below also rejects values that
                // are not linear brushes.
                LinearGradientBrush lgColor = value as LinearGradientBrush;
                if (lgColor is LinearGradientBrush)
                {
                    // Gathers the distinct stop colors. Their count decides between the full
                    // gradient string and a single color.
                    List<Color> colors = new List<Color>();
                    foreach (GradientStop gradientstop in lgColor.GradientStops)
                    {
                        if (!colors.Contains(gradientstop.Color))
                        {
                            colors.Add(gradientstop.Color);
                        }
                    }

                    // if gradient has more than one color then it will create converted string
                    if (colors.Count > 1)
                    {// format for converted string is "startPoint|endPoint|0.0,white|1.0,blue" 
                        // Example: StartPoint (0,0), EndPoint (1,1) and stops white at 0 and blue
                        // at 1 give "0,0|1,1|0,#FFFFFFFF|1,#FF0000FF". Each color is rebuilt from
                        // A, R, G, B so that ToString gives the "#AARRGGBB" form.
                        strBuilder.Append(lgColor.StartPoint.X.ToString(CultureInfo.InvariantCulture) + "," + lgColor.StartPoint.Y.ToString(CultureInfo.InvariantCulture));
                        strBuilder.Append("|" + lgColor.EndPoint.X.ToString(CultureInfo.InvariantCulture) + "," + lgColor.EndPoint.Y.ToString(CultureInfo.InvariantCulture));
                        foreach (GradientStop g in lgColor.GradientStops)
                        {
                            strBuilder.Append("|" + g.Offset.ToString(CultureInfo.InvariantCulture) + "," + Color.FromArgb(g.Color.A, g.Color.R, g.Color.G, g.Color.B).ToString());
                        }
                        return strBuilder.ToString();
                    }
                    // else it will return argb string.
                    else if (colors.Count > 0)
                    {
                        // Every stop has the same color, as in the two-stop brushes that
                        // GradientBox builds. Only that one color string is returned.
                        return Color.FromArgb(colors[0].A, colors[0].R, colors[0].G, colors[0].B).ToString();
                    }
                }

                // If a linear brush has no stops, this cast gives null and control falls through
                // to return the brush itself.
                RadialGradientBrush rgColor = value as RadialGradientBrush;
                if (rgColor is RadialGradientBrush)
                {
                    List<Color> colors = new List<Color>();
                    foreach (GradientStop gradientstop in rgColor.GradientStops)
                    {
                        if (!colors.Contains(gradientstop.Color))
                        {
                            colors.Add(gradientstop.Color);
                        }
                    }

                    // if gradient has more than one color then it will create converted string
                    if (colors.Count > 1)
                    {// format for converted string is "originPoint|centerPoint|radiusX|radiusY|0.0,white|1.0,blue" 
                        // Example: origin (0.5,0.5), center (0.5,0.5), radii 0.5 and stops white
                        // at 0 and blue at 1 give
                        // "0.5,0.5|0.5,0.5|0.5|0.5|0,#FFFFFFFF|1,#FF0000FF".
                        strBuilder.Append(rgColor.GradientOrigin.X.ToString(CultureInfo.InvariantCulture) + "," + rgColor.GradientOrigin.Y.ToString(CultureInfo.InvariantCulture));
                        strBuilder.Append("|" + rgColor.Center.X.ToString(CultureInfo.InvariantCulture) + "," + rgColor.Center.Y.ToString(CultureInfo.InvariantCulture));
                        strBuilder.Append("|" + rgColor.RadiusX.ToString(CultureInfo.InvariantCulture) + "|" + rgColor.RadiusY.ToString(CultureInfo.InvariantCulture));
                        foreach (GradientStop g in rgColor.GradientStops)
                        {
                            strBuilder.Append("|" + g.Offset.ToString(CultureInfo.InvariantCulture) + "," + Color.FromArgb(g.Color.A, g.Color.R, g.Color.G, g.Color.B).ToString());
                        }
                        return strBuilder.ToString();
                    }
                    // else it will return argb string.
                    else if (colors.Count > 0)
                    {
                        return Color.FromArgb(colors[0].A, colors[0].R, colors[0].G, colors[0].B).ToString();
                    }
                }
            }
            // Non-gradient values and gradients with no stops come back unchanged.
            return value;
        }
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
