/*
 * Holds one order's ID, customer and country. The constructor fills all three through the property
 * setters, and later changes raise no change notification.
 */
namespace WPFThemeStudio
{
    public class OrderInfo
    {
        int orderID;

        public int OrderID
        {
            get { return orderID; }
            set { orderID = value; }
        }

        string customer;

        public string Customer
        {
            get { return customer; }
            set { customer = value; }
        }

		string country;

        public string Country
        {
            get { return country; }
            set { country = value; }
        }


        /// <summary>
        /// Initializes new instance of OrderInfo
        /// </summary>
        public OrderInfo(int orderId, string customer, string country)
        {
            // Each argument is stored as given, with no checks, so null customer or country values
            // are kept.
            OrderID = orderId;
            Customer = customer;
            Country = country;
        }
    }
}
