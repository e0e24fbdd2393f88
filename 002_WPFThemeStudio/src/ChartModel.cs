/*
 * Pairs a text label with two double values, all plain settable properties.
 */
namespace WPFThemeStudio
{
    public class ChartModel
    {
        public string Demand { get; set; }

        public double Year2010 { get; set; }

        public double Year2011 { get; set; }

    }
}
