/*
 * Binds rows of the offer file's supplier-discount table: a supplier code, four level codes, a
 * cost-price flag, a fixed increase, five discounts and five increases. It derives from DBEntity,
 * and OfferSchema registers it with the identity flag off and
 * PrimaryKeys.OFFER_DISCOUNT_SUPPLIERS_PK as its key.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Offer.Entities
{
    /// <summary>
    /// The discounts and increases of the offer's customer on a supplier's products of some levels.
    /// </summary>
    [DBTable(TableNames.offer_discount_suppliers, InOfferFile = true)]
    internal class OfferDiscountSupplierEntity : DBEntity
    {
        public OfferDiscountSupplierEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(offer_discount_suppliers.SupplierCode)]
        public string SupplierCode { get; set; }

        /// <summary>
        /// CodeLevel1 to CodeLevel4 are strings, so OfferSchema adds no type for them.
        /// </summary>
        [DBColumn(offer_discount_suppliers.CodeLevel1)]
        public string CodeLevel1 { get; set; }

        [DBColumn(offer_discount_suppliers.CodeLevel2)]
        public string CodeLevel2 { get; set; }

        [DBColumn(offer_discount_suppliers.CodeLevel3)]
        public string CodeLevel3 { get; set; }

        [DBColumn(offer_discount_suppliers.CodeLevel4)]
        public string CodeLevel4 { get; set; }

        /// <summary>
        /// A bool, typed Boolean in the offer schema.
        /// </summary>
        [DBColumn(offer_discount_suppliers.IsForCostPrice)]
        public bool IsForCostPrice { get; set; }

        /// <summary>
        /// An int, unlike the double discounts and increases, so it gets an Integer column.
        /// </summary>
        [DBColumn(offer_discount_suppliers.FixedPricelistIncrease)]
        public int FixedPricelistIncrease { get; set; }

        /// <summary>
        /// Discount1 to Discount5 are five doubles, each with a Double column.
        /// </summary>
        [DBColumn(offer_discount_suppliers.Discount1)]
        public double Discount1 { get; set; }

        [DBColumn(offer_discount_suppliers.Discount2)]
        public double Discount2 { get; set; }

        [DBColumn(offer_discount_suppliers.Discount3)]
        public double Discount3 { get; set; }

        [DBColumn(offer_discount_suppliers.Discount4)]
        public double Discount4 { get; set; }

        [DBColumn(offer_discount_suppliers.Discount5)]
        public double Discount5 { get; set; }

        /// <summary>
        /// Increase1 to Increase5 mirror the five discounts as doubles with Double columns.
        /// </summary>
        [DBColumn(offer_discount_suppliers.Increase1)]
        public double Increase1 { get; set; }

        [DBColumn(offer_discount_suppliers.Increase2)]
        public double Increase2 { get; set; }

        [DBColumn(offer_discount_suppliers.Increase3)]
        public double Increase3 { get; set; }

        [DBColumn(offer_discount_suppliers.Increase4)]
        public double Increase4 { get; set; }

        [DBColumn(offer_discount_suppliers.Increase5)]
        public double Increase5 { get; set; }
    }
}
