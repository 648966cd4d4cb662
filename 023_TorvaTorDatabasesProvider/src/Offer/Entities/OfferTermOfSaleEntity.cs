/*
 * Binds rows of the offer file's term-of-sale table, which OfferSchema registers with the identity
 * flag on. Description and Value are strings, and Order, an int, is the only property here given a
 * schema type, Integer.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Offer.Entities
{
    /// <summary>
    /// A term of sale of the offer.
    /// </summary>
    [DBTable(TableNames.offer_term_sale, InOfferFile = true)]
    internal class OfferTermOfSaleEntity : EntityWithID
    {
        public OfferTermOfSaleEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(offer_term_sale.TermSaleDescription)]
        public string Description { get; set; }

        [DBColumn(offer_term_sale.TermSaleValue)]
        public string Value { get; set; }

        [DBColumn(offer_term_sale.Order)]
        public int Order { get; set; }
    }
}
