/*
 * Binds rows of the offer file's currency table, which OfferSchema registers with the identity
 * flag on.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Offer.Entities
{
    /// <summary>
    /// A currency of the offer; the offer's own is the one marked default.
    /// </summary>
    [DBTable(TableNames.offer_currencies, InOfferFile = true)]
    public class OfferCurrenciesEntity : EntityWithID
    {
        public OfferCurrenciesEntity(DataBaseProvider provider) : base(provider)
        {
        }

        /// <summary>
        /// Property CodeCurrency is bound to column CurrencyCode; the attribute, not the property
        /// name, picks the column.
        /// </summary>
        [DBColumn(offer_currencies.CurrencyCode)]
        public string CodeCurrency { get; set; }

        [DBColumn(offer_currencies.CurrencyDescr)]
        public string CurrencyDescription { get; set; }

        /// <summary>
        /// A double, so the offer schema types this column Double.
        /// </summary>
        [DBColumn(offer_currencies.ChangeValue)]
        public double ChangeValue { get; set; }

        [DBColumn(offer_currencies.ISDefault)]
        public bool ISDefault { get; set; }
    }
}
