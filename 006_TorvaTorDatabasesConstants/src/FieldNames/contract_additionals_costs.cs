/*
 * Publishes each field name string of contract_additionals_costs as a constant and gathers all
 * eight into AllFields, so callers can refer to a field by member instead of retyping its string.
 * Because the members are const, their values are copied into every assembly that uses them at
 * build time, so a changed value reaches those callers only after they are rebuilt.
 */
namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    public static class contract_additionals_costs
    {
        /// <summary>
        /// The value is "IDAdditionalCost", not the member name; ServiceDescription
        /// ("AdditionalCostDescr") and DictSubCategoryCode ("SubcategoryCode") also carry values
        /// that differ from their member names.
        /// </summary>
        public const string ID = "IDAdditionalCost";
        public const string Formula = "Formula";
        public const string Increase = "Increase";
        public const string IDCurrency = "IDCurrency";
        public const string ServiceDescription = "AdditionalCostDescr";
        public const string CostPrice = "CostPrice";
        public const string SellPrice = "SellPrice";
        public const string DictSubCategoryCode = "SubcategoryCode";

        /// <summary>
        /// Expression-bodied, so every read builds a fresh list in declaration order, and a caller
        /// can add or remove entries without changing what other callers receive.
        /// </summary>
        public static List<string> AllFields => new List<string>
                                                    {
                                                        ID,
                                                        Formula,
                                                        Increase,
                                                        IDCurrency,
                                                        ServiceDescription,
                                                        CostPrice,
                                                        SellPrice,
                                                        DictSubCategoryCode
                                                    };
    }
}
