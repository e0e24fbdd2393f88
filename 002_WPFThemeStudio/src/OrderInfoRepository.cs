/*
 * Builds an in-memory list of six sample orders for binding. The constructor creates an
 * ObservableCollection and fills it at once, so OrderInfoCollection is never empty right after
 * construction. Adding or removing items notifies bound views, but replacing the collection
 * through the setter raises no notification.
 */
using System.Collections.ObjectModel;

namespace WPFThemeStudio
{
    public class OrderInfoRepository
    {
        //Collection of order details
        ObservableCollection<OrderInfo>

            orderCollection;

        public ObservableCollection<OrderInfo> OrderInfoCollection
        {
            get { return orderCollection; }
            set { orderCollection = value; }
        }

        /// <summary>
        /// Initializes new instance of OrderInfoRepository
        /// </summary>
        public OrderInfoRepository()
        {
            // The collection must exist before GenerateOrders runs, since every Add writes into
            // it.
            orderCollection = new ObservableCollection<OrderInfo>();
            GenerateOrders();

        }
        private void GenerateOrders()
        {
            // IDs run 1001 to 1006 in insertion order; Mexico and Germany each appear twice.
            orderCollection.Add(new OrderInfo(1001, "Lena Ostrov", "Germany"));

            orderCollection.Add(new OrderInfo(1002, "Pia Ramsey", "Mexico"));

            orderCollection.Add(new OrderInfo(1003, "Carl Vesting", "Mexico"));

            orderCollection.Add(new OrderInfo(1004, "Mark Ellison", "UK"));

            orderCollection.Add(new OrderInfo(1005, "Nora Quist", "Sweden"));

            orderCollection.Add(new OrderInfo(1006, "Ida Falk", "Germany"));

        }
    }
}
