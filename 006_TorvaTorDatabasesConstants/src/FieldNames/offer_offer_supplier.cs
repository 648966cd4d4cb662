/*
 * Defines the field name strings of offer_offer_supplier and returns them through AllFields as a
 * new list per read. The fields describe cost and sell price lists for a supplier and producer:
 * flags for how discounts, increases and taxes apply, five-step cost and sell discount and
 * increase series, K factors, order channel fields and a language code. Only Supplier's value
 * differs from its member name.
 */
namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    public static class offer_offer_supplier
    {
        /// <summary>
        /// The value is "SupplierCorporateName1", not "Supplier" as in offer_products and
        /// contract_components, so the Supplier string from those classes does not name this field.
        /// </summary>
        public const string Supplier = "SupplierCorporateName1";
        public const string Producer = "Producer";
        public const string CostPriceListDescr = "CostPriceListDescr";
        public const string SellPriceListDescr = "SellPriceListDescr";
        /// <summary>
        /// SellIncreaseAsCoefficient, CostDiscountAsCoefficient and CostTaxesAreIncremental are
        /// declared in this order but appear in AllFields in the reverse order, starting with
        /// CostTaxesAreIncremental.
        /// </summary>
        public const string SellIncreaseAsCoefficient = "SellIncreaseAsCoefficient";
        public const string CostDiscountAsCoefficient = "CostDiscountAsCoefficient";
        public const string CostTaxesAreIncremental = "CostTaxesAreIncremental";
        public const string FixedPricelistIncrease = "FixedPricelistIncrease";
        /// <summary>
        /// Each series runs from 1 to 5 and builds its value as prefix plus number: "CostDisc" + 3
        /// gives "CostDisc3", the value of CostDisc3. The same pattern holds for CostInc, SellDisc
        /// and SellInc.
        /// </summary>
        public const string CostDisc1 = "CostDisc1";
        public const string CostDisc2 = "CostDisc2";
        public const string CostDisc3 = "CostDisc3";
        public const string CostDisc4 = "CostDisc4";
        public const string CostDisc5 = "CostDisc5";
        public const string CostInc1 = "CostInc1";
        public const string CostInc2 = "CostInc2";
        public const string CostInc3 = "CostInc3";
        public const string CostInc4 = "CostInc4";
        public const string CostInc5 = "CostInc5";
        public const string SellDisc1 = "SellDisc1";
        public const string SellDisc2 = "SellDisc2";
        public const string SellDisc3 = "SellDisc3";
        public const string SellDisc4 = "SellDisc4";
        public const string SellDisc5 = "SellDisc5";
        public const string SellInc1 = "SellInc1";
        public const string SellInc2 = "SellInc2";
        public const string SellInc3 = "SellInc3";
        public const string SellInc4 = "SellInc4";
        public const string SellInc5 = "SellInc5";
        /// <summary>
        /// OrderType, OrderText, OrderFax and OrderEmail are four separate fields, listed together
        /// in AllFields in declaration order.
        /// </summary>
        public const string OrderType = "OrderType";
        public const string OrderText = "OrderText";
        public const string OrderFax = "OrderFax";
        public const string OrderEmail = "OrderEmail";
        /// <summary>
        /// SellKFactor has the same value as offer_products.SellKFactor, while CostKFactor has no
        /// counterpart in offer_products.
        /// </summary>
        public const string SellKFactor = "SellKFactor";
        public const string CostKFactor = "CostKFactor";
        /// <summary>
        /// CostSet and SellSet follow the K factors in both the declarations and AllFields.
        /// </summary>
        public const string CostSet = "CostSet";
        public const string SellSet = "SellSet";
        /// <summary>
        /// The value "LanguageCode" differs from offer_products.LangCode ("LangCode") and
        /// contract_general_data.CodeLanguage ("CodeLanguage"), so each class keeps its own
        /// spelling for its language field.
        /// </summary>
        public const string LanguageCode = "LanguageCode";
        /// <summary>
        /// Apart from the three reversed flag fields, AllFields keeps the declaration order, so
        /// code that maps by position must account for that swap.
        /// </summary>
        public static List<string> AllFields => new List<string>
                                                    {
                                                        Supplier, 
                                                        Producer, 
                                                        CostPriceListDescr, 
                                                        SellPriceListDescr,
                                                        CostTaxesAreIncremental,
                                                        CostDiscountAsCoefficient,
                                                        SellIncreaseAsCoefficient,
                                                        FixedPricelistIncrease,
                                                        CostDisc1,
                                                        CostDisc2,
                                                        CostDisc3,
                                                        CostDisc4,
                                                        CostDisc5,
                                                        CostInc1,
                                                        CostInc2,
                                                        CostInc3,
                                                        CostInc4,
                                                        CostInc5,
                                                        SellDisc1,
                                                        SellDisc2,
                                                        SellDisc3,
                                                        SellDisc4,
                                                        SellDisc5,
                                                        SellInc1,
                                                        SellInc2,
                                                        SellInc3,
                                                        SellInc4,
                                                        SellInc5,
                                                        OrderType,
                                                        OrderText,
                                                        OrderFax,
                                                        OrderEmail,
                                                        SellKFactor,
                                                        CostKFactor,
                                                        CostSet,
                                                        SellSet,
                                                        LanguageCode
                                                    };
    }
}
