/*
 * Defines the dictionary categories, numbered 1 to 42 without gaps, and, separately, the
 * subcategory codes. The subcategory codes are string constants, not enum members, so code
 * compares them as text.
 */
namespace TorvaTor.Databases.Constants.FieldConstrains
{
    public enum DictCategories
    {
        DictOpeningText = 1,
        DictClosingText = 2,
        DictSign = 3,
        DictImageFile = 4,
        DictPlanner = 5,
        DictOperator = 6,
        DictCommercialManager = 7,
        DictTermOfSales = 8,
        DictAdditionalServices = 9,
        DictHeaderImage = 10,
        DictBackgroundImage = 11,
        DictFirstPageImage = 12,
        DictFooterImage = 13,
        DictDealerLogo = 14,
        DictOrderType = 15,
        DictServiceContractAdditionalCost = 16,
        DictWarehouseMovimentsCausal = 17,
        DictContractOpeningText = 18,
        DictContractClosingText = 19,
        DictContractSign = 20,
        DictContractTermOfSales = 21,
        DictContractHeaderImage = 22,
        DictContractBackgroundImage = 23,
        DictContractFirstPageImage = 24,
        DictContractFooterImage = 25,
        DictContractDealerLogo = 26,
        DictContractImageFile = 27,
        DictNote = 28,
        DictZone = 29,
        DictNotesOfSale = 30,
        DictOrderOpeningText = 31,
        DictOrderClosingText = 32,
        DictOrderSign = 33,
        DictOrderTermOfSales = 34,
        DictOrderHeaderImage = 35,
        DictOrderBackgroundImage = 36,
        DictOrderFirstPageImage = 37,
        DictOrderFooterImage = 38,
        DictOrderDealerLogo = 39,
        DictOrderImageFile = 40,
        DictPurchaseTerm = 41,
        DictInvoiceEMail = 42,
        // The names 016 uses for the two categories above: the legacy terms of sale are its
        // category 8.
        TermsOfSaleType = DictTermOfSales,
        /// <summary>
        /// These aliases share the values 8 and 9. Enum.Parse accepts either name, while ToString
        /// and Enum.GetName on 8 or 9 may return either name. A switch cannot list an alias and its
        /// original as separate cases, because they are the same value.
        /// </summary>
        AdditionalServiceType = DictAdditionalServices,
    }

    /// <summary>
    /// These codes are const strings, so they are copied into calling code at build time. Nothing
    /// in this code links their digits to any DictCategories value.
    /// </summary>
    public static class DictSubCategories
    {
        public const string BodyEMailInvoice = "68";
        public const string BodyEMailCreditNote = "69";
        public const string BodyEMailDebitNote = "70";
        public const string BodyEMailProForma = "71";
        public const string BodyEMailTransportDocument = "72";
        public const string SignEMail = "73";

        public const string BodyEMailOffer = "74";
        public const string BodyEMailOrder = "75";
    }
}
