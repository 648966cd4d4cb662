/*
 * Defines the field name strings of contract_general_data and returns them through AllFields. The
 * constants cover party identity and contact data, dates and alarm settings, document texts,
 * totals and discounts, rounding and VAT settings, print images, travel and technician charges,
 * and warranty and renewal settings. Most values equal their member names, but ContractState,
 * CustomerErpCode and VATValue1 to VATValue3 do not. Many values are the same strings used in
 * offer_general_data, and AllFields builds a new list on every read.
 */
namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    public static class contract_general_data
    {
        /// <summary>
        /// IDDocument shares its value with offer_general_data.IDDocument and is the first entry of
        /// AllFields.
        /// </summary>
        public const string IDDocument = "IDDocument";
        public const string CorporateName1 = "CorporateName1";
        public const string CorporateName2 = "CorporateName2";
        public const string FiscalCode = "FiscalCode";
        public const string TaxNumber = "TaxNumber";
        public const string VAT = "VAT";
        public const string Address = "Address";
        public const string ZipCode = "ZipCode";
        public const string City = "City";
        public const string Province = "Province";
        public const string ISOStateCode = "ISOStateCode";
        public const string PhoneNumber = "PhoneNumber";
        public const string FaxNumber = "FaxNumber";
        public const string EMail = "EMail";
        public const string Website = "Website";
        public const string IBANCode = "IBANCode";
        public const string SwiftCode = "SwiftCode";
        public const string GeneralNotes = "GeneralNotes";
        public const string DateCreation = "DateCreation";
        /// <summary>
        /// The value here is "ExtimatedDate", while offer_general_data.ExtimatedDate has the value
        /// "ExitmatedDate", so the two members share a name but not a field string.
        /// </summary>
        public const string ExtimatedDate = "ExtimatedDate";
        public const string DeliveryDate = "DeliveryDate";
        public const string ExpirationDate = "ExpirationDate";
        public const string AlarmDate = "AlarmDate";
        public const string AlarmType = "AlarmType";
        public const string CodeLanguage = "CodeLanguage";
        public const string Title = "Title";
        public const string Description = "Description";
        public const string Designer = "Designer";
        public const string NumberPosition = "NumberPosition";
        /// <summary>
        /// The value is "OfferState", the same string as offer_general_data.OfferState, so both
        /// classes refer to this field by one name even though the members are named differently.
        /// </summary>
        public const string ContractState = "OfferState";
        public const string PercentOfferState = "PercentOfferState";
        public const string ClosedAccepted = "ClosedAccepted";
        public const string CommercialManager = "CommercialManager";
        public const string Operator = "Operator";
        public const string WorkHours = "WorkHours";
        public const string ExtimatedValue = "ExtimatedValue";
        public const string TotalCost = "TotalCost";
        public const string TotalSale = "TotalSale";
        public const string TotalAdditionalCosts = "TotalAdditionalCosts";
        /// <summary>
        /// TotalDiscPerc and TotalDiscPerc2 are two separate percentage fields, kept next to
        /// TotalDiscVale in both the declarations and AllFields.
        /// </summary>
        public const string TotalDiscPerc = "TotalDiscPerc";
        public const string TotalDiscPerc2 = "TotalDiscPerc2";
        public const string TotalDiscVale = "TotalDiscVale";
        public const string TotalOffer = "TotalOffer";
        public const string Round = "Round";
        public const string DecimalPlace = "DecimalPlace";
        public const string UseVAT = "UseVAT";
        /// <summary>
        /// VATValue1 to VATValue3 carry the values "VAT1" to "VAT3", which are distinct from VAT's
        /// own value "VAT".
        /// </summary>
        public const string VATValue1 = "VAT1";
        public const string VATValue2 = "VAT2";
        public const string VATValue3 = "VAT3";
        public const string TotalListPrice = "TotalListPrice";
        public const string TotalProductsDiscounted = "TotalProductsDiscounted";
        public const string OpeningText = "OpeningText";
        public const string SignText = "SignText";
        public const string SignImage = "SignImage";
        /// <summary>
        /// The value is "CustomerCode", so a search of field strings for "CustomerErpCode" will not
        /// find this field.
        /// </summary>
        public const string CustomerErpCode = "CustomerCode";
        public const string Reference = "Reference";
        public const string MobilePhone = "MobilePhone";
        public const string HeaderImage = "HeaderImage";
        public const string ResellerLogo = "ResellerLogo";
        public const string FooterImage = "FooterImage";
        public const string BackgroundImage = "BackgroundImage";
        public const string FirstPageImage = "FirstPageImage";
        public const string ClosingText = "ClosingText";
        public const string GeneralTechnicianSell = "GeneralTechnicianSell";
        public const string TranferCost = "TranferCost";
        public const string TranferSell = "TranferSell";
        public const string DistanceKm = "DistanceKm";
        public const string DistanceHours = "DistanceHours";
        /// <summary>
        /// SetWarrantyDate, DefaultWarrantyDate and AutomaticRenewal appear here but have no
        /// counterparts in offer_general_data.
        /// </summary>
        public const string SetWarrantyDate = "SetWarrantyDate";
        public const string DefaultWarrantyDate = "DefaultWarrantyDate";
        public const string AutomaticRenewal = "AutomaticRenewal";
        public const string ContractLayout = "ContractLayout";
        public const string CalendarizeAlsoForFirstDay = "CalendarizeAlsoForFirstDay";

        /// <summary>
        /// AllFields lists IDDocument, then DistanceHours and DistanceKm, and after that follows
        /// the declaration order. Code that maps fields by position must use this order: for
        /// example, CorporateName1 is fourth in the list though it is declared second.
        /// </summary>
        public static List<string> AllFields
            =>
            new List<string>
                {
                    IDDocument,
                    DistanceHours,
                    DistanceKm,
                    CorporateName1,
                    CorporateName2,
                    FiscalCode,
                    TaxNumber,
                    VAT,
                    Address,
                    ZipCode,
                    City,
                    Province,
                    ISOStateCode,
                    PhoneNumber,
                    FaxNumber,
                    EMail,
                    Website,
                    IBANCode,
                    SwiftCode,
                    GeneralNotes,
                    DateCreation,
                    ExtimatedDate,
                    DeliveryDate,
                    ExpirationDate,
                    AlarmDate,
                    AlarmType,
                    CodeLanguage,
                    Title,
                    Description,
                    Designer,
                    NumberPosition,
                    ContractState,
                    PercentOfferState,
                    ClosedAccepted,
                    CommercialManager,
                    Operator,
                    WorkHours,
                    ExtimatedValue,
                    TotalCost,
                    TotalSale,
                    TotalAdditionalCosts,
                    TotalDiscPerc,
                    TotalDiscPerc2,
                    TotalDiscVale,
                    TotalOffer,
                    Round,
                    DecimalPlace,
                    UseVAT,
                    VATValue1,
                    VATValue2,
                    VATValue3,
                    TotalListPrice,
                    TotalProductsDiscounted,
                    OpeningText,
                    SignText,
                    SignImage,
                    CustomerErpCode,
                    Reference,
                    MobilePhone,
                    HeaderImage,
                    ResellerLogo,
                    FooterImage,
                    BackgroundImage,
                    FirstPageImage,
                    ClosingText,
                    GeneralTechnicianSell,
                    TranferCost,
                    TranferSell,
                    SetWarrantyDate,
                    DefaultWarrantyDate,
                    AutomaticRenewal,
                    ContractLayout,
                    CalendarizeAlsoForFirstDay
                };
    }
}
