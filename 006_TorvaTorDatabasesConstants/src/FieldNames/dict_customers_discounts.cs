/*
 * Names the columns of a customer discount row: a supplier code and a customer code, four code
 * levels, five discounts, five increases and a cost-price flag. AllFields lists all 18 in
 * declaration order, as a new list on each read.
 */
namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    public static class dict_customers_discounts
    {
        #region Fields

        public const string SupplierCode = "SupplierCode";
        /// <summary>
        /// The constant is CustomerInternalMscCode, but the stored column is "CustomerCode", the
        /// same string order_general_data.CustomerErpCode uses.
        /// </summary>
        public const string CustomerInternalMscCode = "CustomerCode";
        public const string FixedPricelistIncrease = "FixedPricelistIncrease";
        public const string CodeLevel1 = "CodeLevel1";
        public const string CodeLevel2 = "CodeLevel2";
        public const string CodeLevel3 = "CodeLevel3";
        public const string CodeLevel4 = "CodeLevel4";
       
        /// <summary>
        /// Discount1 to Discount5 carry the same strings as order_products.Discount1 to Discount5,
        /// so these column names match across both tables.
        /// </summary>
        public const string Discount1 = "Discount1";
        public const string Discount2 = "Discount2";
        public const string Discount3 = "Discount3";
        public const string Discount4 = "Discount4";
        public const string Discount5 = "Discount5";

        /// <summary>
        /// Increase1 to Increase5 mirror the five discount columns one to one, and AllFields places
        /// all the discounts before all the increases.
        /// </summary>
        public const string Increase1 = "Increase1";
        public const string Increase2 = "Increase2";
        public const string Increase3 = "Increase3";
        public const string Increase4 = "Increase4";
        public const string Increase5 = "Increase5";

        public const string IsForCostPrice = "IsForCostPrice";
        #endregion

        #region Properties

        public static List<string> AllFields
        {
            get
            {
                return new List<string>
                {
                    SupplierCode,
                    CustomerInternalMscCode,
                    FixedPricelistIncrease,
                    CodeLevel1,
                    CodeLevel2,
                    CodeLevel3,
                    CodeLevel4,
                    Discount1,
                    Discount2,
                    Discount3,
                    Discount4,
                    Discount5,
                    Increase1,
                    Increase2,
                    Increase3,
                    Increase4,
                    Increase5,
                    IsForCostPrice
                };
            }
        }
        #endregion


    }
}
