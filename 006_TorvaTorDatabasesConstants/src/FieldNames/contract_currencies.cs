/*
 * Names the five fields of contract_currencies and returns them through AllFields in declaration
 * order, as a new list on each read.
 */
namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    public static class contract_currencies
    {
        /// <summary>
        /// contract_additionals_costs.IDCurrency uses the same value, "IDCurrency", so both classes
        /// name the currency field with one string.
        /// </summary>
        public const string IDCurrency = "IDCurrency";
        public const string CurrencyCode = "CurrencyCode";
        public const string CurrencyDescr = "CurrencyDescr";
        public const string ChangeValue = "ChangeValue";
        /// <summary>
        /// The value keeps the member's capitalisation, "ISDefault", so any case-sensitive
        /// comparison must use exactly this spelling.
        /// </summary>
        public const string ISDefault = "ISDefault";
        public static List<string> AllFields => new List<string>
                                                    {
                                                        IDCurrency,
                                                        CurrencyCode,
                                                        CurrencyDescr,
                                                        ChangeValue,
                                                        ISDefault
                                                    };
    }
}
