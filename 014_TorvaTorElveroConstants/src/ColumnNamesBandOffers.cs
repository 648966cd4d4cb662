/*
 * Holds the string keys that name the offer band's columns, one constant per column, each value
 * written without spaces.
 */
namespace TorvaTor.Elvero.Constants
{
    public static class ColumnNamesBandOffers
    {
        public const string ID = "ID";
        public const string OFFER_NAME = "OfferName";
        public const string OFFER_DATA = "OfferData";
        public const string CUSTOMER_NAME = "CustomerName";
        public const string CUSTOMER_ADDRESS = "CustomerAddress";
        public const string OFFER_NOTE = "OfferNote";
    }
}
