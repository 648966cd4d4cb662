/*
 * Names the four columns of a contract term-of-sale row and lists them in AllFields, key first.
 */
namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;
    using System.Linq;

    public static class contract_term_sale
    {
        /// <summary>
        /// The key column is stored as plain "ID", the same string order_term_sale.IDTermOfSale
        /// uses, so both tables share this key column name.
        /// </summary>
        public const string IDTermOfSale = "ID";
        public const string TermSaleDescription = "TermSaleDescription";
        public const string TermSaleValue = "TermSaleValue";
        public const string Order = "Order";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>
                {
                    contract_term_sale.IDTermOfSale, 
                    contract_term_sale.TermSaleDescription,
                    contract_term_sale.TermSaleValue,
                    contract_term_sale.Order,
                };
            }
        }
    }
}
