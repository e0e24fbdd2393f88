/*
 * One salesperson's figures for a year: the four quarters, a total and the year, as SalesInfoViewModel fills them.
 */
namespace WPFThemeStudio
{
    public class SalesByYear
    {
        public string Name { get; set; }

        public int QS1 { get; set; }

        public int QS2 { get; set; }

        public int QS3 { get; set; }

        public int QS4 { get; set; }

        public int Total { get; set; }

        public int Year { get; set; }
    }
}
