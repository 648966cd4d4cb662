/*
 * Holds the string keys that name the order band's columns: two image columns (state and payment
 * state) alongside data columns and the IDState key.
 */
namespace TorvaTor.Elvero.Constants
{
    public static class ColumnNamesBandOrders
    {
        public const string ID = "ID";
        public const string COL_STATE_IMAGE = "State";
        public const string COL_PAY_IMAGE = "StatePay";
        public const string ORDERNUMBER = "OrderNumber";
        public const string ORDERDATA = "OrderData";
        public const string TITLE = "Title";
        /// <summary>
        /// The key is "TotalPrice", not a pay name, so anything looked up through TOTAL_PAY
        /// addresses the TotalPrice column.
        /// </summary>
        public const string TOTAL_PAY = "TotalPrice";
        public const string PARTIAL_PAY = "PartialPay";
        public const string VENDOR = "Vendor";
        public const string ADDRESS = "Address";
        public const string NOTE = "Note";
        public const string IDSTATE = "IDState";
        public const string ORDERDELIVERY = "OrderDelivery";
    }
}
