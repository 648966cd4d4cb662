/*
 * Names the columns of a sale-term record: description, value, id, ordering, note flag and
 * last-modification stamp. AllFields returns them as a new list on each access.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class invoice_term_sale
    {
        public const string TermSaleDescription = "TermSaleDescription";
        public const string TermSaleValue = "TermSaleValue";
        /// <summary>
        /// The identifier differs from its value, so anything built from this constant uses the
        /// column name "ID", not "IDTermOfSale".
        /// </summary>
        public const string IDTermOfSale = "ID";
        public const string Order = "Order";
        public const string IsNote = "IsNote";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// The list holds all seven names, so queries built from AllFields include every column.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return new List<string>(new string[]
                {
                    TermSaleDescription, TermSaleValue, IDTermOfSale, Order, IsNote, DateLastModify, UserNameModify
                });
            }
        }
    }
}
