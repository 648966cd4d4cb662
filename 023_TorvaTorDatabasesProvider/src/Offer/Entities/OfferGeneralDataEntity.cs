/*
 * Binds the offer file's general-data table to one class: customer identity and contacts, dates,
 * state, texts, totals and print images, each property tied to its column by DBColumn. It derives
 * from DBEntity, and OfferSchema registers the table with the identity flag off and
 * PrimaryKeys.OFFER_GENERAL_DATA as its key. The property types decide the column types there:
 * DBDateTime gives DateTime; int, long and enum give Integer; double gives Double; bool gives
 * Boolean; strings are left untyped.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldConstrains;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Offer.Entities
{
    /// <summary>
    /// The offer's own data (customer, dates, state, texts, totals): one row, keyed by the document.
    /// </summary>
    [DBTable(TableNames.offer_general_data, InOfferFile = true)]
    public class OfferGeneralDataEntity : DBEntity
    {
        public OfferGeneralDataEntity(DataBaseProvider provider) : base(provider)
        {
        }

        /// <summary>
        /// IdDocument is a long, typed Integer in the offer schema.
        /// </summary>
        [DBColumn(offer_general_data.IDDocument)]
        public long IdDocument { get; set; }

        /// <summary>
        /// Property CorporateName is bound to column CorporateName1. The attribute picks the
        /// column, so renaming the property does not change the stored column.
        /// </summary>
        [DBColumn(offer_general_data.CorporateName1)]
        public string CorporateName { get; set; }

        [DBColumn(offer_general_data.CorporateName2)]
        public string CorporateName2 { get; set; }

        [DBColumn(offer_general_data.Reference)]
        public string Reference { get; set; }

        [DBColumn(offer_general_data.FiscalCode)]
        public string FiscalCode { get; set; }

        [DBColumn(offer_general_data.TaxNumber)]
        public string TaxNumber { get; set; }

        /// <summary>
        /// Vat is a string, while VatValue1 below is a double; they are separate columns.
        /// </summary>
        [DBColumn(offer_general_data.VAT)]
        public string Vat { get; set; }

        [DBColumn(offer_general_data.Address)]
        public string Address { get; set; }

        [DBColumn(offer_general_data.ZipCode)]
        public string ZipCode { get; set; }

        [DBColumn(offer_general_data.City)]
        public string City { get; set; }

        [DBColumn(offer_general_data.Province)]
        public string Province { get; set; }

        /// <summary>
        /// Property StateISOCode is bound to column ISOStateCode.
        /// </summary>
        [DBColumn(offer_general_data.ISOStateCode)]
        public string StateISOCode { get; set; }

        [DBColumn(offer_general_data.PhoneNumber)]
        public string PhoneNumber { get; set; }

        [DBColumn(offer_general_data.FaxNumber)]
        public string FaxNumber { get; set; }

        [DBColumn(offer_general_data.EMail)]
        public string EMail { get; set; }

        [DBColumn(offer_general_data.MobilePhone)]
        public string MobilePhone { get; set; }

        [DBColumn(offer_general_data.Website)]
        public string Website { get; set; }

        [DBColumn(offer_general_data.GeneralNotes)]
        public string GeneralNotes { get; set; }

        /// <summary>
        /// CreationDate through AlarmeDate are DBDateTime values, which OfferSchema.TypeOf maps to
        /// DateTime columns.
        /// </summary>
        [DBColumn(offer_general_data.DateCreation)]
        public DBDateTime CreationDate { get; set; }

        [DBColumn(offer_general_data.ExtimatedDate)]
        public DBDateTime ExtimatedDate { get; set; }

        [DBColumn(offer_general_data.DeliveryDate)]
        public DBDateTime DeliveryDate { get; set; }

        [DBColumn(offer_general_data.ExpirationDate)]
        public DBDateTime ExpirationDate { get; set; }

        /// <summary>
        /// Property AlarmeDate is bound to column AlarmDate.
        /// </summary>
        [DBColumn(offer_general_data.AlarmDate)]
        public DBDateTime AlarmeDate { get; set; }

        /// <summary>
        /// AlarmType is a plain int, not an enum, yet both kinds get Integer columns.
        /// </summary>
        [DBColumn(offer_general_data.AlarmType)]
        public int AlarmType { get; set; }

        [DBColumn(offer_general_data.CodeLanguage)]
        public string CodeLanguage { get; set; }

        [DBColumn(offer_general_data.Title)]
        public string Title { get; set; }

        [DBColumn(offer_general_data.Description)]
        public string Description { get; set; }

        [DBColumn(offer_general_data.Designer)]
        public string Designer { get; set; }

        /// <summary>
        /// NumberPosition is an int with an Integer column.
        /// </summary>
        [DBColumn(offer_general_data.NumberPosition)]
        public int NumberPosition { get; set; }

        /// <summary>
        /// An OfferState enum, which TypeOf maps to an Integer column.
        /// </summary>
        [DBColumn(offer_general_data.OfferState)]
        public OfferState OfferState { get; set; }

        /// <summary>
        /// PercentOfferState, ClosedAccepted and WorkHours are ints, and each gets an Integer
        /// column.
        /// </summary>
        [DBColumn(offer_general_data.PercentOfferState)]
        public int PercentOfferState { get; set; }

        [DBColumn(offer_general_data.ClosedAccepted)]
        public int ClosedAccepted { get; set; }

        /// <summary>
        /// CommercialManager and Operator are strings and get no schema type.
        /// </summary>
        [DBColumn(offer_general_data.CommercialManager)]
        public string CommercialManager { get; set; }

        [DBColumn(offer_general_data.Operator)]
        public string Operator { get; set; }

        [DBColumn(offer_general_data.WorkHours)]
        public int WorkHours { get; set; }

        /// <summary>
        /// ExtimatedValue and every Total amount below are doubles, each with a Double column.
        /// </summary>
        [DBColumn(offer_general_data.ExtimatedValue)]
        public double ExtimatedValue { get; set; }

        [DBColumn(offer_general_data.TotalCost)]
        public double TotalCost { get; set; }

        [DBColumn(offer_general_data.TotalSale)]
        public double TotalSale { get; set; }

        [DBColumn(offer_general_data.TotalAdditionalCosts)]
        public double TotalAdditionalCosts { get; set; }

        [DBColumn(offer_general_data.TotalDiscPerc)]
        public double TotalDiscPerc { get; set; }

        [DBColumn(offer_general_data.TotalDiscPerc2)]
        public double TotalDiscPerc2 { get; set; }

        /// <summary>
        /// Property TotalDiscValue is bound to column TotalDiscVale.
        /// </summary>
        [DBColumn(offer_general_data.TotalDiscVale)]
        public double TotalDiscValue { get; set; }

        [DBColumn(offer_general_data.TotalOffer)]
        public double TotalOffer { get; set; }

        [DBColumn(offer_general_data.WorkRequired)]
        public string WorkRequired { get; set; }

        /// <summary>
        /// Round is a double and DecimalPlace an int, so they get Double and Integer columns.
        /// </summary>
        [DBColumn(offer_general_data.Round)]
        public double Round { get; set; }

        [DBColumn(offer_general_data.DecimalPlace)]
        public int DecimalPlace { get; set; }

        /// <summary>
        /// UseVAT and Use_K_Factor below are bools with Boolean columns.
        /// </summary>
        [DBColumn(offer_general_data.UseVAT)]
        public bool UseVAT { get; set; }

        [DBColumn(offer_general_data.VATValue1)]
        public double VatValue1 { get; set; }

        [DBColumn(offer_general_data.TotalListPrice)]
        public double TotalListPrice { get; set; }

        [DBColumn(offer_general_data.TotalProductsDiscounted)]
        public double TotalProductsDiscounted { get; set; }

        [DBColumn(offer_general_data.Use_K_Factor)]
        public bool Use_K_Factor { get; set; }

        [DBColumn(offer_general_data.Global_K_Factor)]
        public double Global_K_Factor { get; set; }

        /// <summary>
        /// The texts and the image fields from here to the end are strings, which OfferSchema
        /// leaves out of its type list.
        /// </summary>
        [DBColumn(offer_general_data.OpeningText)]
        public string OpeningText { get; set; }

        [DBColumn(offer_general_data.ClosingText)]
        public string ClosingText { get; set; }

        [DBColumn(offer_general_data.SignText)]
        public string SignText { get; set; }

        [DBColumn(offer_general_data.SignImage)]
        public string SignImage { get; set; }

        [DBColumn(offer_general_data.HeaderImage)]
        public string HeaderImage { get; set; }

        [DBColumn(offer_general_data.ResellerLogo)]
        public string ResellerLogo { get; set; }

        [DBColumn(offer_general_data.FooterImage)]
        public string FooterImage { get; set; }

        [DBColumn(offer_general_data.BackgroundImage)]
        public string BackgroundImage { get; set; }

        [DBColumn(offer_general_data.FirstPageImage)]
        public string FirstPageImage { get; set; }
    }
}
