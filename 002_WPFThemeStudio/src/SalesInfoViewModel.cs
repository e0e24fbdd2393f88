/*
 * Produces deterministic sales rows for a grid preview. The constructor calls GetSalesInfo(15),
 * and GetSalesInfo builds each row with GetSales. GetSales picks a salesperson name by index and
 * derives every figure from that index with modulo arithmetic, so the data is the same on every
 * run.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace WPFThemeStudio
{
    public class SalesInfoViewModel 
    {
        private ObservableCollection<SalesByYear> _SalesDetails;
        private readonly List<string> _salesPersonNames = new List<string>
                                                              {
                                                                  "Gary Drury", "Maciej Dusza",
                                                                  "Shelley Dyck",
                                                                  "Linda Ecoffey", "Carla Eldridge",
                                                                  "Carol Elliott",
                                                                  "Shannon Elliott",
                                                                  "Jauna Elson", "Michael Emanuel",
                                                                  "Terry Eminhizer",
                                                                  "John Emory", "Gail Erickson",
                                                                  "Mark Erickson",
                                                                  "Martha Espinoza", "Julie Estes",
                                                                  "Janeth Esteves",
                                                                  "Twanna Evans"
                                                              };
        public SalesInfoViewModel()
        {
            _SalesDetails = GetSalesInfo(15);
        }

        public ObservableCollection<SalesByYear> YearlySalesDetails
        {
            get
            {
                return _SalesDetails;
            }
        }

        /// <summary>
        /// The loop starts at 1, so count 15 yields 14 rows for indices 1 to 14, and the first name
        /// in the list is never used. A count of 1 or less returns an empty collection. Any count
        /// above 18 reaches an index past the 17 names, and the List indexer then throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public ObservableCollection<SalesByYear> GetSalesInfo(int count)
        {
            ObservableCollection<SalesByYear> list = new ObservableCollection<SalesByYear>();

            for (int i = 1; i < count; i++)
            {
                list.Add(GetSales(i));
            }
            return list;
        }

        /// <summary>
        /// Each figure is ((i + 35) % m) + i with its own modulus. For i = 1: QS1 = 6 + 1 = 7, QS2
        /// = 4 + 1 = 5, QS3 = 17 + 1 = 18, QS4 = 3 + 1 = 4, Total = 2 + 1 = 3 and Year = 15 + 1 =
        /// 16. Total is computed on its own, not as the sum of the quarters.
        /// </summary>
        private SalesByYear GetSales(int i)
        {
            return new SalesByYear
            {
                Name = _salesPersonNames[i],
                QS1 = ((i + 35) % 10) + i,
                QS2 = ((i + 35) % 16) + i,
                QS3 = ((i + 35) % 19) + i,
                QS4 = ((i + 35) % 11) + i,
                Total = ((i + 35) % 17) + i,
                Year = ((i + 35) % 21) + i,
            };
        }
    }
}
