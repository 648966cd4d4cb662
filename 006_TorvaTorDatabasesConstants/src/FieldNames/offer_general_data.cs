/*
 * Defines the field name strings of offer_general_data and returns them through AllFields as a new
 * list on each read. Beyond the fields it shares with contract_general_data, it adds work and K
 * factor fields, currency-use flags, print settings, and a large group of layout values for logo,
 * header, footer, margins, signature placement and units. Most values equal their member names,
 * but ExtimatedDate, CustomerErpCode and VATValue1 to VATValue3 differ. Being const, the strings
 * are copied into calling assemblies at build time, so a changed value takes effect there only
 * after those callers are rebuilt.
 */
namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    public static class offer_general_data
    {
        /// <summary>
        /// IDDocument has the same value as contract_general_data.IDDocument, so both document
        /// classes name their identifier with one string.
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
        /// The value is "ExitmatedDate", whose letters differ from the member name and from
        /// contract_general_data.ExtimatedDate's "ExtimatedDate". Code must take the string from
        /// this constant rather than build it from the member name.
        /// </summary>
        public const string ExtimatedDate = "ExitmatedDate";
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
        /// OfferState shares its value with contract_general_data.ContractState, so the same field
        /// string holds the state in both classes.
        /// </summary>
        public const string OfferState = "OfferState";
        public const string PercentOfferState = "PercentOfferState";
        public const string ClosedAccepted = "ClosedAccepted";
        public const string CommercialManager = "CommercialManager";
        public const string Operator = "Operator";
        public const string WorkHours = "WorkHours";
        public const string ExtimatedValue = "ExtimatedValue";
        public const string TotalCost = "TotalCost";
        public const string TotalSale = "TotalSale";
        public const string TotalAdditionalCosts = "TotalAdditionalCosts";
        public const string TotalDiscPerc = "TotalDiscPerc";
        public const string TotalDiscPerc2 = "TotalDiscPerc2";
        public const string TotalDiscVale = "TotalDiscVale";
        public const string TotalOffer = "TotalOffer";
        /// <summary>
        /// WorkRequired has no counterpart in contract_general_data, which goes straight from
        /// TotalOffer to Round; in both classes' AllFields this field sits between TotalOffer and
        /// Round.
        /// </summary>
        public const string WorkRequired = "WorkRequired";
        public const string Round = "Round";
        public const string DecimalPlace = "DecimalPlace";
        public const string UseVAT = "UseVAT";
        /// <summary>
        /// VATValue1 to VATValue3 carry the values "VAT1" to "VAT3", separate from VAT's value
        /// "VAT".
        /// </summary>
        public const string VATValue1 = "VAT1";
        public const string VATValue2 = "VAT2";
        public const string VATValue3 = "VAT3";
        public const string TotalListPrice = "TotalListPrice";
        public const string TotalProductsDiscounted = "TotalProductsDiscounted";
        /// <summary>
        /// Use_K_Factor and Global_K_Factor keep their underscores in the value, unlike SellKFactor
        /// and CostKFactor in offer_offer_supplier, so the two spellings are different field
        /// strings.
        /// </summary>
        public const string Use_K_Factor = "Use_K_Factor";
        public const string Global_K_Factor = "Global_K_Factor";
        public const string OpeningText = "OpeningText";
        public const string SignText = "SignText";
        public const string SignImage = "SignImage";
        /// <summary>
        /// The value is "CustomerCode", the same as contract_general_data.CustomerErpCode, not the
        /// member name.
        /// </summary>
        public const string CustomerErpCode = "CustomerCode";
        public const string Reference = "Reference";
        public const string MobilePhone = "MobilePhone";
        public const string HeaderImage = "HeaderImage";
        public const string ResellerLogo = "ResellerLogo";
        public const string FooterImage = "FooterImage";
        public const string BackgroundImage = "BackgroundImage";
        public const string FirstPageImage = "FirstPageImage";
        /// <summary>
        /// ForeColor, SpecialDiscounts, Photo, PrintLayout and PrintSettings appear here but have
        /// no counterparts in contract_general_data.
        /// </summary>
        public const string ForeColor = "ForeColor";
        public const string ClosingText = "ClosingText";
        public const string SpecialDiscounts = "SpecialDiscounts";
        public const string Photo = "Photo";
        public const string PrintLayout = "PrintLayout";
        public const string PrintSettings = "PrintSettings";
        /// <summary>
        /// These are two separate flags, one for the list price and one for the cost price, and
        /// AllFields keeps the list-price flag first.
        /// </summary>
        public const string UseOfferCurrencyForListPrice = "UseOfferCurrencyForListPrice";
        public const string UseOfferCurrencyForCostPrice = "UseOfferCurrencyForCostPrice";
        /// <summary>
        /// The Logo, Header and Footer groups each have left margin, right margin and height
        /// fields. In addition, Logo has width and top, Header has bottom, and Footer has top.
        /// </summary>
        public const string LogoRightMargin = "LogoRightMargin";
        public const string LogoLeftMargin = "LogoLeftMargin";
        public const string LogoHeight = "LogoHeight";
        public const string LogoWidth = "LogoWidth";
        public const string PrintLogoOnLeft = "PrintLogoOnLeft";
        /// <summary>
        /// In AllFields the Header and Footer groups, and the Logo margin and height trio, appear
        /// in reverse of their declared order. For example, the header entries run from
        /// HeaderBottom to HeaderRightMargin there, while HeaderRightMargin is declared first.
        /// </summary>
        public const string HeaderRightMargin = "HeaderRightMargin";
        public const string HeaderLeftMargin = "HeaderLeftMargin";
        public const string HeaderHeight = "HeaderHeight";
        public const string HeaderBottom = "HeaderBottom";
        public const string FooterRightMargin = "FooterRightMargin";
        public const string FooterLeftMargin = "FooterLeftMargin";
        public const string FooterHeight = "FooterHeight";
        public const string FooterTop = "FooterTop";
        public const string BottomMargin = "BottomMargin";
        public const string TopMargin = "TopMargin";
        /// <summary>
        /// UnitPixelImage comes directly after TopMargin in both the declarations and AllFields,
        /// ahead of the two signature placement flags.
        /// </summary>
        public const string UnitPixelImage = "UnitPixelImage";
        public const string SignatureOnFirstPage = "SignatureOnFirstPage";
        public const string SignatureOnLastPage = "SignatureOnLastPage";
        /// <summary>
        /// TermsInFirstPage is declared between SignatureOnLastPage and LogoTop; in AllFields,
        /// SignatureOnLastPage is followed directly by LogoTop.
        /// </summary>
        public const string TermsInFirstPage = "TermsInFirstPage";
        public const string LogoTop = "LogoTop";
        public const string SectionGap = "SectionGap";
        /// <summary>
        /// The value keeps the member's spelling, "LenghtUM". This field and WeightUM, VolumeUM and
        /// GasUM are the last four entries of AllFields.
        /// </summary>
        public const string LenghtUM = "LenghtUM";
        public const string WeightUM = "WeightUM";
        public const string VolumeUM = "VolumeUM";
        public const string GasUM = "GasUM";

        /// <summary>
        /// Code that maps fields by position must follow this order rather than the declarations,
        /// since the layout groups are reordered here.
        /// </summary>
        public static List<string> AllFields => new List<string>
                                                    {
                                                        IDDocument,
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
                                                        OfferState,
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
                                                        WorkRequired,
                                                        Round,
                                                        DecimalPlace,
                                                        UseVAT,
                                                        VATValue1,
                                                        VATValue2,
                                                        VATValue3,
                                                        TotalListPrice,
                                                        TotalProductsDiscounted,
                                                        Use_K_Factor,
                                                        Global_K_Factor,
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
                                                        ForeColor,
                                                        ClosingText,
                                                        SpecialDiscounts,
                                                        Photo,
                                                        PrintLayout,
                                                        PrintSettings,
                                                        UseOfferCurrencyForListPrice,
                                                        UseOfferCurrencyForCostPrice,
                                                        LogoHeight,
                                                        LogoLeftMargin,
                                                        LogoRightMargin,
                                                        LogoWidth,
                                                        PrintLogoOnLeft,
                                                        HeaderBottom,
                                                        HeaderHeight,
                                                        HeaderLeftMargin,
                                                        HeaderRightMargin,
                                                        FooterTop,
                                                        FooterHeight,
                                                        FooterLeftMargin,
                                                        FooterRightMargin,
                                                        BottomMargin,
                                                        TopMargin,
                                                        UnitPixelImage,
                                                        SignatureOnFirstPage,
                                                        SignatureOnLastPage,
                                                        LogoTop,
                                                        SectionGap,
                                                        LenghtUM,
                                                        WeightUM,
                                                        VolumeUM,
                                                        GasUM
                                                    };
    }
}
