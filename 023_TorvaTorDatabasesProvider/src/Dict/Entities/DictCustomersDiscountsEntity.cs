/*
 * Maps one row of the customer discount table onto properties that EntityMap fills and reads
 * through the DBColumn attributes. It derives from DBEntity rather than EntityWithID, so EntityMap
 * adds no ID column and the row's key is whatever the table schema lists.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Dict.Entities
{
    /// <summary>
    /// The discounts and increases a customer gets on a supplier's products of some levels ("*"
    /// stands for any level).
    /// </summary>
    [DBTable(TableNames.dict_customers_discounts)]
    public class DictCustomersDiscountsEntity : DBEntity
    {
        public DictCustomersDiscountsEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(dict_customers_discounts.CustomerInternalMscCode)]
        public string CustomerInternalMscCode { get; set; }

        [DBColumn(dict_customers_discounts.SupplierCode)]
        public string SupplierCode { get; set; }

        /// <summary>
        /// The four level codes narrow the rule down from the supplier; a null code is written to
        /// the table as DBNull.
        /// </summary>
        [DBColumn(dict_customers_discounts.CodeLevel1)]
        public string CodeLevel1 { get; set; }

        [DBColumn(dict_customers_discounts.CodeLevel2)]
        public string CodeLevel2 { get; set; }

        [DBColumn(dict_customers_discounts.CodeLevel3)]
        public string CodeLevel3 { get; set; }

        [DBColumn(dict_customers_discounts.CodeLevel4)]
        public string CodeLevel4 { get; set; }

        /// <summary>
        /// A column that reads as DBNull comes back as 0 here, because EntityMap returns the
        /// default of a value type.
        /// </summary>
        [DBColumn(dict_customers_discounts.Discount1)]
        public double Discount1 { get; set; }

        [DBColumn(dict_customers_discounts.Discount2)]
        public double Discount2 { get; set; }

        [DBColumn(dict_customers_discounts.Discount3)]
        public double Discount3 { get; set; }

        [DBColumn(dict_customers_discounts.Discount4)]
        public double Discount4 { get; set; }

        [DBColumn(dict_customers_discounts.Discount5)]
        public double Discount5 { get; set; }

        /// <summary>
        /// The same five steps as the discounts; OfferProvider.CreateNewDiscountCustomer copies
        /// each of these fields into an offer's supplier discount row.
        /// </summary>
        [DBColumn(dict_customers_discounts.Increase1)]
        public double Increase1 { get; set; }

        [DBColumn(dict_customers_discounts.Increase2)]
        public double Increase2 { get; set; }

        [DBColumn(dict_customers_discounts.Increase3)]
        public double Increase3 { get; set; }

        [DBColumn(dict_customers_discounts.Increase4)]
        public double Increase4 { get; set; }

        [DBColumn(dict_customers_discounts.Increase5)]
        public double Increase5 { get; set; }

        /// <summary>
        /// The values are margins on the cost price, not discounts and increases.
        /// </summary>
        [DBColumn(dict_customers_discounts.IsForCostPrice)]
        public bool IsForCostPrice { get; set; }

        /// <summary>
        /// An int, so EntityMap writes it as Int64 and converts it back to int on read.
        /// </summary>
        [DBColumn(dict_customers_discounts.FixedPricelistIncrease)]
        public int FixedPricelistIncrease { get; set; }
    }
}
