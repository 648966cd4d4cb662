/*
 * Names the fields of offer_term_sale and returns a list of them through AllFields, built anew on
 * each read.
 */
namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    public static class offer_term_sale
    {
        public const string TermSaleDescription = "TermSaleDescription";
        public const string TermSaleValue = "TermSaleValue";
        /// <summary>
        /// The value is the plain "ID", the same string as contract_call_costs.ID, so the member
        /// name IDTermOfSale cannot be used as the field string.
        /// </summary>
        public const string IDTermOfSale = "ID";
        public const string Order = "Order";
        /// <summary>
        /// IsNote is declared between Order and DateLastModify; in AllFields, Order is followed
        /// directly by DateLastModify.
        /// </summary>
        public const string IsNote = "IsNote";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";
        /// <summary>
        /// AllFields puts the two TermSale fields first and IDTermOfSale third, so code that maps
        /// by position must not assume the identifier leads the list.
        /// </summary>
        public static List<string> AllFields => new List<string>
                                                    {
                                                        TermSaleDescription, 
                                                        TermSaleValue, 
                                                        IDTermOfSale, 
                                                        Order, 
                                                        DateLastModify,
                                                        UserNameModify
                                                    };
    }
}
