/*
 * Names the columns of a currency record: its code, description, exchange value, default flag and
 * last-modification stamp. AllFields returns all seven names as a new list on each read.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class order_currencies
    {
        /// <summary>
        /// This has the same text as invoice_general_data.IDCurrency, so both classes' column lists
        /// contain "IDCurrency".
        /// </summary>
        public const string IDCurrency = "IDCurrency";
        public const string CurrencyCode = "CurrencyCode";
        public const string CurrencyDescr = "CurrencyDescr";
        public const string ChangeValue = "ChangeValue";
        public const string ISDefault = "ISDefault";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>(new string[]
                {
                    IDCurrency, CurrencyCode, CurrencyDescr, ChangeValue, ISDefault, DateLastModify, UserNameModify
                });
            }
        }
    }
}
