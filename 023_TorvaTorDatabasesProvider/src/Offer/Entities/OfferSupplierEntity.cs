/*
 * Binds rows of the offer file's supplier table: a supplier and producer pair with price-list
 * names, cost and sell discounts, sell increases, K factors and two enum settings. It derives from
 * DBEntity, and OfferSchema registers the table with the identity flag off and
 * PrimaryKeys.OFFER_SUPPLIER as its key.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldConstrains;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Offer.Entities
{
    /// <summary>
    /// The discounts, increases and price lists of a supplier and producer of the offer's rows.
    /// </summary>
    [DBTable(TableNames.offer_offer_supplier, InOfferFile = true)]
    public class OfferSupplierEntity : DBEntity
    {
        public OfferSupplierEntity(DataBaseProvider provider) : base(provider)
        {
        }

        /// <summary>
        /// Supplier and Producer are strings and get no type in the offer schema.
        /// </summary>
        [DBColumn(offer_offer_supplier.Supplier)]
        public string Supplier { get; set; }

        [DBColumn(offer_offer_supplier.Producer)]
        public string Producer { get; set; }

        [DBColumn(offer_offer_supplier.CostPriceListDescr)]
        public string CostPriceListDescr { get; set; }

        [DBColumn(offer_offer_supplier.SellPriceListDescr)]
        public string SellPriceListDescr { get; set; }

        /// <summary>
        /// CostTaxesAreIncremental is a bool with a Boolean column.
        /// </summary>
        [DBColumn(offer_offer_supplier.CostTaxesAreIncremental)]
        public bool CostTaxesAreIncremental { get; set; }

        /// <summary>
        /// CostDisc1 to CostDisc5 are five doubles, each typed Double.
        /// </summary>
        [DBColumn(offer_offer_supplier.CostDisc1)]
        public double CostDisc1 { get; set; }

        [DBColumn(offer_offer_supplier.CostDisc2)]
        public double CostDisc2 { get; set; }

        [DBColumn(offer_offer_supplier.CostDisc3)]
        public double CostDisc3 { get; set; }

        [DBColumn(offer_offer_supplier.CostDisc4)]
        public double CostDisc4 { get; set; }

        [DBColumn(offer_offer_supplier.CostDisc5)]
        public double CostDisc5 { get; set; }

        /// <summary>
        /// SellDisc1 to SellDisc5 are the five sell-side discount doubles.
        /// </summary>
        [DBColumn(offer_offer_supplier.SellDisc1)]
        public double SellDisc1 { get; set; }

        [DBColumn(offer_offer_supplier.SellDisc2)]
        public double SellDisc2 { get; set; }

        [DBColumn(offer_offer_supplier.SellDisc3)]
        public double SellDisc3 { get; set; }

        [DBColumn(offer_offer_supplier.SellDisc4)]
        public double SellDisc4 { get; set; }

        [DBColumn(offer_offer_supplier.SellDisc5)]
        public double SellDisc5 { get; set; }

        /// <summary>
        /// SellInc1 to SellInc5 are five doubles; this class has no matching cost-side increases.
        /// </summary>
        [DBColumn(offer_offer_supplier.SellInc1)]
        public double SellInc1 { get; set; }

        [DBColumn(offer_offer_supplier.SellInc2)]
        public double SellInc2 { get; set; }

        [DBColumn(offer_offer_supplier.SellInc3)]
        public double SellInc3 { get; set; }

        [DBColumn(offer_offer_supplier.SellInc4)]
        public double SellInc4 { get; set; }

        [DBColumn(offer_offer_supplier.SellInc5)]
        public double SellInc5 { get; set; }

        /// <summary>
        /// OrderType is a string, unlike the enum-typed CostSet and SellSet below.
        /// </summary>
        [DBColumn(offer_offer_supplier.OrderType)]
        public string OrderType { get; set; }

        /// <summary>
        /// SellKFactor and CostKFactor are doubles with Double columns.
        /// </summary>
        [DBColumn(offer_offer_supplier.SellKFactor)]
        public double SellKFactor { get; set; }

        [DBColumn(offer_offer_supplier.CostKFactor)]
        public double CostKFactor { get; set; }

        /// <summary>
        /// CostSet and SellSet are enums, so TypeOf maps both to Integer columns.
        /// </summary>
        [DBColumn(offer_offer_supplier.CostSet)]
        public CostSet CostSet { get; set; }

        [DBColumn(offer_offer_supplier.SellSet)]
        public SellSet SellSet { get; set; }

        /// <summary>
        /// LanguageCode is a string and stays untyped in the schema.
        /// </summary>
        [DBColumn(offer_offer_supplier.LanguageCode)]
        public string LanguageCode { get; set; }
    }
}
