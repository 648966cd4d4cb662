/*
 * Names the seven columns of an order term-of-sale row and lists them in AllFields.
 */
namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;
    using System.Linq;

    public static class order_term_sale
    {
        /// <summary>
        /// Unlike contract_term_sale, where the key comes first, this class declares and lists the
        /// description and value ahead of the key. The two AllFields lists therefore differ in
        /// order as well as in length.
        /// </summary>
        public const string TermSaleDescription = "TermSaleDescription";
        public const string TermSaleValue = "TermSaleValue";
        /// <summary>
        /// Stored as "ID", the same key string contract_term_sale uses.
        /// </summary>
        public const string IDTermOfSale = "ID";
        public const string Order = "Order";
        public const string IsNote = "IsNote";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// Returns a new list on each call; the modification user and date columns come last.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return new List<string>
                {
                    order_term_sale.TermSaleDescription,
                    order_term_sale.TermSaleValue,
                    order_term_sale.IDTermOfSale,
                    order_term_sale.Order,
                    order_term_sale.IsNote,
                    order_term_sale.DateLastModify,
                    order_term_sale.UserNameModify,
                };
            }
        }
    }
}
