/*
 * Supplies five ChartModel rows that pair a demand category with a 2010 value and a 2011 value, so
 * a chart preview can plot two series over the same categories.
 */
using System.Collections.ObjectModel;

namespace WPFThemeStudio
{ 
    public class ChartViewModel
    {
        public ChartViewModel()
        {
            Demands = new ObservableCollection<ChartModel>()
                     {
                         new ChartModel(){ Demand = "Jewelry", Year2010 = 1998,Year2011 = 2361.2 },
                         new ChartModel(){ Demand = "Electronics", Year2010 = 1284,Year2011 = 1328 },
                         new ChartModel(){ Demand = "Research", Year2010 = 1090.5 ,Year2011 = 1032 },
                         new ChartModel(){ Demand = "Investment", Year2010 = 1643,Year2011 = 1898 },
                         new ChartModel(){ Demand = "Bank", Year2010 = 987,Year2011 = 887 },
                     };

        }
        /// <summary>
        /// Filled once in the constructor. Because it is an ObservableCollection, later adds and
        /// removes notify bound views.
        /// </summary>
        public ObservableCollection<ChartModel> Demands { get; set; }

    }
}
