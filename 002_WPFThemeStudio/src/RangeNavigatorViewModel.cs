/*
 * Generates 50 demo data points, each with a date and a value, for a range navigator preview.
 */
using System;
using System.Collections.ObjectModel;

namespace WPFThemeStudio
{
    public class RangeNavigatorModel
    {
        public DateTime Date
        {
            get;
            set;
        }

        public double Value
        {
            get;
            set;
        }
    }

    public class RangeNavigatorViewModel
    {
        public RangeNavigatorViewModel()
        {
            Statistics = new ObservableCollection<RangeNavigatorModel>();

            DateTime startDate = new DateTime(2014, 01, 01);

            // The Random instance is not seeded with a fixed value, so the values can change each
            // time the view model is built.
            Random random = new Random();

            for (int i = 0; i < 50; i++)
            {
                // Dates fall on consecutive days from 30 to 79 days after startDate. Next(10, 50)
                // excludes its upper bound, so each value is between 10 and 49.
                Statistics.Add(new RangeNavigatorModel()
                {
                    Date = startDate.AddDays(i + 30),
                    Value = random.Next(10, 50)
                });
            }
        }
        public ObservableCollection<RangeNavigatorModel> Statistics
        {
            get;
            set;
        }
    }
}
