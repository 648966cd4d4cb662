/*
 * Names the columns of a product receipt record, which ties a received quantity and a note to a
 * product, a TD number and a TD date. AllFields returns all six names as a new list.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class order_product_received
    {
        public const string IDProductReceived = "IDProductReceived";
        /// <summary>
        /// This has the same text as IDProduct in invoice_products and order_connection.
        /// </summary>
        public const string IDProduct = "IDProduct";
        public const string NumberTD = "NumberTD";
        public const string DateTD = "DateTD";
        public const string QuantityReceived = "QuantityReceived";
        public const string ReceivedNote = "ReceivedNote";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>(new string[]
                {
                    IDProductReceived, IDProduct, NumberTD, DateTD, QuantityReceived, ReceivedNote
                });
            }
        }
    }
}
