/*
 * Names the columns of a supplier row: price list descriptions, pricing flags and a fixed
 * increase, five cost and five sell discounts and increases, language and set columns, K factors,
 * order contact columns, a note and a hash. The same pricing block is declared again under a
 * Components prefix. AllFields lists the 38 columns without that prefix, so a column set built
 * from it leaves out all 28 Components columns.
 */
namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    public static class dict_suppliers
    {
        #region Fields

        /// <summary>
        /// SupplierCode is the same string used by dict_customers_discounts and
        /// dict_products_default_additional_services.
        /// </summary>
        public const string SupplierCode = "SupplierCode";

        /// <summary>
        /// These six columns follow SupplierCode in AllFields, but there the three flags come
        /// first, in the order SellIncreaseAsCoefficient, CostTaxesAreIncremental,
        /// CostDiscountAsCoefficient, and FixedPricelistIncrease comes last.
        /// </summary>
        public const string CostPriceListDescr = "CostPriceListDescr";
        public const string SellPriceListDescr = "SellPriceListDescr";
        public const string FixedPricelistIncrease = "FixedPricelistIncrease";
        public const string SellIncreaseAsCoefficient = "SellIncreaseAsCoefficient";
        public const string CostDiscountAsCoefficient = "CostDiscountAsCoefficient";
        public const string CostTaxesAreIncremental = "CostTaxesAreIncremental";

        /// <summary>
        /// The cost discounts, cost increases, sell discounts and sell increases each run from 1 to
        /// 5. AllFields keeps these 20 in declaration order, so index 7 is CostDisc1 and index 26
        /// is SellInc5.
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
        /// LanguageCode, CostSet and SellSet follow the twenty price columns in AllFields, at
        /// indexes 27 to 29.
        /// </summary>
        public const string LanguageCode = "LanguageCode";
        public const string CostSet = "CostSet";
        public const string SellSet = "SellSet";

        /// <summary>
        /// CostKFactor and SellKFactor come next in AllFields, followed by the four order columns.
        /// SellKFactor is the same string as order_products.SellKFactor.
        /// </summary>
        public const string CostKFactor= "CostKFactor";
        public const string SellKFactor= "SellKFactor";
        public const string OrderType = "OrderType";
        public const string OrderText = "OrderText";
        public const string OrderEmail = "OrderEmail";
        public const string OrderFax = "OrderFax";

        /// <summary>
        /// Note and PricelistHashCode close AllFields, at indexes 36 and 37.
        /// </summary>
        public const string Note = "Note";
        public const string PricelistHashCode = "PricelistHashCode";

        /// <summary>
        /// Everything from here down repeats the pricing columns above under a Components prefix.
        /// None of these constants appear in AllFields, so code that needs them must name them
        /// directly.
        /// </summary>
        public const string ComponentsCostPriceListDescr = "ComponentsCostPriceListDescr";
        public const string ComponentsSellPriceListDescr = "ComponentsSellPriceListDescr";

        public const string ComponentsFixedPricelistIncrease = "ComponentsFixedPricelistIncrease";
        public const string ComponentsSellIncreaseAsCoefficient = "ComponentsSellIncreaseAsCoefficient";
        public const string ComponentsCostDiscountAsCoefficient = "ComponentsCostDiscountAsCoefficient";
        public const string ComponentsCostTaxesAreIncremental = "ComponentsCostTaxesAreIncremental";

        /// <summary>
        /// The component discount and increase columns run from 1 to 5 like the plain ones, giving
        /// another 20 columns.
        /// </summary>
        public const string ComponentsCostDisc1 = "ComponentsCostDisc1";
        public const string ComponentsCostDisc2 = "ComponentsCostDisc2";
        public const string ComponentsCostDisc3 = "ComponentsCostDisc3";
        public const string ComponentsCostDisc4 = "ComponentsCostDisc4";
        public const string ComponentsCostDisc5 = "ComponentsCostDisc5";

        public const string ComponentsCostInc1 = "ComponentsCostInc1";
        public const string ComponentsCostInc2 = "ComponentsCostInc2";
        public const string ComponentsCostInc3 = "ComponentsCostInc3";
        public const string ComponentsCostInc4 = "ComponentsCostInc4";
        public const string ComponentsCostInc5 = "ComponentsCostInc5";

        public const string ComponentsSellDisc1 = "ComponentsSellDisc1";
        public const string ComponentsSellDisc2 = "ComponentsSellDisc2";
        public const string ComponentsSellDisc3 = "ComponentsSellDisc3";
        public const string ComponentsSellDisc4 = "ComponentsSellDisc4";
        public const string ComponentsSellDisc5 = "ComponentsSellDisc5";

        public const string ComponentsSellInc1 = "ComponentsSellInc1";
        public const string ComponentsSellInc2 = "ComponentsSellInc2";
        public const string ComponentsSellInc3 = "ComponentsSellInc3";
        public const string ComponentsSellInc4 = "ComponentsSellInc4";
        public const string ComponentsSellInc5 = "ComponentsSellInc5";

        /// <summary>
        /// ComponentsCostSet and ComponentsSellSet pair with CostSet and SellSet. No Components
        /// counterpart is declared for LanguageCode, the K factors, the order columns, Note or
        /// PricelistHashCode.
        /// </summary>
        public const string ComponentsCostSet = "ComponentsCostSet";
        public const string ComponentsSellSet = "ComponentsSellSet";
        #endregion

        #region Properties

        /// <summary>
        /// Each read builds a new list of 38 strings.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return new List<string>
                {
                    SupplierCode, 
                    CostPriceListDescr,
                    SellPriceListDescr,
                    SellIncreaseAsCoefficient,
                    CostTaxesAreIncremental,
                    CostDiscountAsCoefficient,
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
                    LanguageCode,
                    CostSet,
                    SellSet,

                    CostKFactor,
                    SellKFactor,
                    OrderType,
                    OrderText,
                    OrderEmail,
                    OrderFax,
                    Note,
                    PricelistHashCode
                };
            }
        }


        #endregion

    }
}
