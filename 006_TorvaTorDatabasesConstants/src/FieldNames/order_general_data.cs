namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    /// <summary>
    /// Column names of the order header. It holds customer data, dates, totals, print layout
    /// settings, and the location, ship and bill addresses.
    /// </summary>
    public static class order_general_data
    {
        /// <summary>
        /// IDDocument field of the entity
        /// </summary>
        public const string IDDocument = "IDDocument";

        /// <summary>
        /// CorporateName1 field of the entity
        /// </summary>
        public const string CorporateName1 = "CorporateName1";

        /// <summary>
        /// CorporateName2 field of the entity
        /// </summary>
        public const string CorporateName2 = "CorporateName2";

        /// <summary>
        /// FiscalCode field of the entity
        /// </summary>
        public const string FiscalCode = "FiscalCode";

        /// <summary>
        /// TaxNumber field of the entity
        /// </summary>
        public const string TaxNumber = "TaxNumber";

        /// <summary>
        /// VAT field of the entity
        /// </summary>
        public const string VAT = "VAT";

        /// <summary>
        /// Address field of the entity
        /// </summary>
        public const string Address = "Address";

        /// <summary>
        /// ZipCode field of the entity
        /// </summary>
        public const string ZipCode = "ZipCode";

        /// <summary>
        /// City field of the entity
        /// </summary>
        public const string City = "City";

        /// <summary>
        /// Province field of the entity
        /// </summary>
        public const string Province = "Province";

        /// <summary>
        /// ISOStateCode field of the entity
        /// </summary>
        public const string ISOStateCode = "ISOStateCode";

        /// <summary>
        /// PhoneNumber field of the entity
        /// </summary>
        public const string PhoneNumber = "PhoneNumber";

        /// <summary>
        /// FaxNumber field of the entity
        /// </summary>
        public const string FaxNumber = "FaxNumber";

        /// <summary>
        /// EMail field of the entity
        /// </summary>
        public const string EMail = "EMail";

        /// <summary>
        /// Website field of the entity
        /// </summary>
        public const string Website = "Website";

        /// <summary>
        /// IBANCode field of the entity
        /// </summary>
        public const string IBANCode = "IBANCode";

        /// <summary>
        /// SwiftCode field of the entity
        /// </summary>
        public const string SwiftCode = "SwiftCode";

        /// <summary>
        /// GeneralNotes field of the entity
        /// </summary>
        public const string GeneralNotes = "GeneralNotes";

        /// <summary>
        /// DateCreation field of the entity
        /// </summary>
        public const string DateCreation = "DateCreation";

        /// <summary>
        /// ExtimatedDate field of the entity
        /// </summary>
        public const string ExtimatedDate = "ExitmatedDate";

        /// <summary>
        /// DeliveryDate field of the entity
        /// </summary>
        public const string DeliveryDate = "DeliveryDate";

        /// <summary>
        /// ExpirationDate field of the entity
        /// </summary>
        public const string ExpirationDate = "ExpirationDate";

        /// <summary>
        /// AlarmDate field of the entity
        /// </summary>
        public const string AlarmDate = "AlarmDate";

        /// <summary>
        /// AlarmType field of the entity
        /// </summary>
        public const string AlarmType = "AlarmType";

        /// <summary>
        /// CodeLanguage field of the entity
        /// </summary>
        public const string CodeLanguage = "CodeLanguage";

        /// <summary>
        /// Title field of the entity
        /// </summary>
        public const string Title = "Title";

        /// <summary>
        /// Description field of the entity
        /// </summary>
        public const string Description = "Description";

        /// <summary>
        /// Designer field of the entity
        /// </summary>
        public const string Designer = "Designer";

        /// <summary>
        /// NumberPosition field of the entity
        /// </summary>
        public const string NumberPosition = "NumberPosition";

        /// <summary>
        /// OfferState field of the entity
        /// </summary>
        public const string OrderState = "OfferState";

        /// <summary>
        /// ClosedAccepted field of the entity
        /// </summary>
        public const string ClosedAccepted = "ClosedAccepted";

        /// <summary>
        /// WorkHours field of the entity
        /// </summary>
        public const string WorkHours = "WorkHours";

         /// <summary>
        /// ExtimatedValue field of the entity
        /// </summary>
        public const string ExtimatedValue = "ExtimatedValue";

        /// <summary>
        /// TotalCost field of the entity
        /// </summary>
        public const string TotalCost = "TotalCost";

        /// <summary>
        /// TotalSale field of the entity
        /// </summary>
        public const string TotalSale = "TotalSale";

        /// <summary>
        /// TotalAdditionalCosts field of the entity
        /// </summary>
        public const string TotalAdditionalCosts = "TotalAdditionalCosts";

        /// <summary>
        /// TotalDiscPerc field of the entity
        /// </summary>
        public const string TotalDiscPerc = "TotalDiscPerc";

        /// <summary>
        /// TotalDiscPerc2 field of the entity
        /// </summary>
        public const string TotalDiscPerc2 = "TotalDiscPerc2";

        /// <summary>
        /// TotalDiscVale field of the entity
        /// </summary>
        public const string TotalDiscVale = "TotalDiscVale";

        /// <summary>
        /// TotalOffer field of the entity
        /// </summary>
        public const string TotalOrder = "TotalOffer";
       
        /// <summary>
        /// WorkRequired field of the entity
        /// </summary>
        public const string WorkRequired = "WorkRequired";

        /// <summary>
        /// Round field of the entity
        /// </summary>
        public const string Round = "Round";

        /// <summary>
        /// DecimalPlace field of the entity
        /// </summary>
        public const string DecimalPlace = "DecimalPlace";

        /// <summary>
        /// UseVAT field of the entity
        /// </summary>
        public const string UseVAT = "UseVAT";

        /// <summary>
        /// VatValue1 field of the entity
        /// </summary>
        public const string VATValue1 = "VAT1";

        /// <summary>
        /// VatValue2 field of the entity
        /// </summary>
        public const string VATValue2 = "VAT2";

        /// <summary>
        /// VatValue3 field of the entity
        /// </summary>
        public const string VATValue3 = "VAT3";

        /// <summary>
        /// TotalListPrice field of the entity
        /// </summary>
        public const string TotalListPrice = "TotalListPrice";

        /// <summary>
        /// TotalProductsDiscounted field of the entity
        /// </summary>
        public const string TotalProductsDiscounted = "TotalProductsDiscounted";

        /// <summary>
        /// UseKFactor field of the entity
        /// </summary>
        public const string Use_K_Factor = "Use_K_Factor";

        /// <summary>
        /// Global_K_Factor field of the entity
        /// </summary>
        public const string Global_K_Factor = "Global_K_Factor";

        /// <summary>
        /// OpeningText field of the entity
        /// </summary>
        public const string OpeningText = "OpeningText";

        /// <summary>
        /// SignText field of the entity
        /// </summary>
        public const string SignText = "SignText";

        /// <summary>
        /// SignImage field of the entity
        /// </summary>
        public const string SignImage = "SignImage";

        /// <summary>
        /// CustomerCode field of the entity
        /// </summary>
        public const string CustomerErpCode = "CustomerCode";

        /// <summary>
        /// Reference field of the entity
        /// </summary>
        public const string Reference = "Reference";

        /// <summary>
        /// ReferentPhone field of the entity
        /// </summary>
        public const string ReferentPhone = "ReferentPhone";

        /// <summary>
        /// ReferentEMail field of the entity
        /// </summary>
        public const string ReferentEMail = "ReferentEMail";

        /// <summary>
        /// ReferentMobilePhone field of the entity
        /// </summary>
        public const string ReferentMobilePhone = "ReferentMobilePhone";

        /// <summary>
        /// ReferentFax field of the entity
        /// </summary>
        public const string ReferentFax = "ReferentFax";

        /// <summary>
        /// HeaderImage field of the entity
        /// </summary>
        public const string HeaderImage = "HeaderImage";

        /// <summary>
        /// ResellerLogo field of the entity.
        /// </summary>
        public const string ResellerLogo = "ResellerLogo";

        /// <summary>
        /// FooterImage field of the entity
        /// </summary>
        public const string FooterImage = "FooterImage";

        /// <summary>
        /// BackgroundImage field of the entity.
        /// </summary>
        public const string BackgroundImage = "BackgroundImage";

        /// <summary>
        /// FirstPageImage field of the entity
        /// </summary>
        public const string FirstPageImage = "FirstPageImage";

        /// <summary>
        /// ForeColor field of the entity.
        /// </summary>
        public const string ForeColor = "ForeColor";

        /// <summary>
        /// ClosingText field of the entity
        /// </summary>
        public const string ClosingText = "ClosingText";

        /// <summary>
        /// SpecialDiscounts field of the entity
        /// </summary>
        public const string SpecialDiscounts = "SpecialDiscounts";

        /// <summary>
        /// Photo field of the entity
        /// </summary>
        public const string Photo = "Photo";

        /// <summary>
        /// PrintLayout field of the entity
        /// </summary>
        public const string PrintLayout = "PrintLayout";

        /// <summary>
        /// PrintSettings field of the entity
        /// </summary>
        public const string PrintSettings = "PrintSettings";

        /// <summary>
        /// UseOfferCurrencyForListPrice field of the entity
        /// </summary>
        public const string UseOrderCurrencyForListPrice = "UseOfferCurrencyForListPrice";

        /// <summary>
        /// UseOfferCurrencyForCostPrice field of the entity
        /// </summary>
        public const string UseOrderCurrencyForCostPrice = "UseOfferCurrencyForCostPrice";

        /// <summary>
        /// LogoRightMargin field of the entity
        /// </summary>
        public const string LogoRightMargin = "LogoRightMargin";

        /// <summary>
        /// LogoLeftMargin field of the entity
        /// </summary>
        public const string LogoLeftMargin = "LogoLeftMargin";

        /// <summary>
        /// LogoHeight field of the entity
        /// </summary>
        public const string LogoHeight = "LogoHeight";

        /// <summary>
        /// LogoWidth field of the entity
        /// </summary>
        public const string LogoWidth = "LogoWidth";

        /// <summary>
        /// PrintLogoOnLeft field of the entity
        /// </summary>
        public const string PrintLogoOnLeft = "PrintLogoOnLeft";

        /// <summary>
        /// HeaderRightMargin field of the entity
        /// </summary>
        public const string HeaderRightMargin = "HeaderRightMargin";

        /// <summary>
        /// HeaderLeftMargin field of the entity
        /// </summary>
        public const string HeaderLeftMargin = "HeaderLeftMargin";

        /// <summary>
        /// HeaderHeight field of the entity
        /// </summary>
        public const string HeaderHeight = "HeaderHeight";

        /// <summary>
        /// HeaderBottom field of the entity
        /// </summary>
        public const string HeaderBottom = "HeaderBottom";

        /// <summary>
        /// FooterRightMargin field of the entity
        /// </summary>
        public const string FooterRightMargin = "FooterRightMargin";

        /// <summary>
        /// FooterLeftMargin field of the entity
        /// </summary>
        public const string FooterLeftMargin = "FooterLeftMargin";

        /// <summary>
        /// FooterHeight field of the entity
        /// </summary>
        public const string FooterHeight = "FooterHeight";

        /// <summary>
        /// FooterTop field of the entity
        /// </summary>
        public const string FooterTop = "FooterTop";

        /// <summary>
        /// BottomMargin field of the entity
        /// </summary>
        public const string BottomMargin = "BottomMargin";

        /// <summary>
        /// TopMargin field of the entity
        /// </summary>
        public const string TopMargin = "TopMargin";

        /// <summary>
        /// UnitPixelImage field of the entity
        /// </summary>
        public const string UnitPixelImage = "UnitPixelImage";

        /// <summary>
        /// SignatureOnFirstPage field of the entity
        /// </summary>
        public const string SignatureOnFirstPage = "SignatureOnFirstPage";

        /// <summary>
        /// SignatureOnLastPage field of the entity
        /// </summary>
        public const string SignatureOnLastPage = "SignatureOnLastPage";

        /// <summary>
        /// SignatureOnEveryPage field of the entity
        /// </summary>
        public const string SignatureOnEveryPage = "SignatureOnEveryPage";

        /// <summary>
        /// TermsInFirstPage field of the entity
        /// </summary>
        public const string TermsInFirstPage = "TermsInFirstPage";

        /// <summary>
        /// LogoTop field of the entity
        /// </summary>
        public const string LogoTop = "LogoTop";

        /// <summary>
        /// SectionGap field of the entity
        /// </summary>
        public const string SectionGap = "SectionGap";

        /// <summary>
        /// CodeCurrency field of the entity
        /// </summary>
        public const string CodeCurrency = "CodeCurrency";

        /// <summary>
        /// OrderNumber field of the entity
        /// </summary>
        public const string OrderNumber = "OrderNumber";

        #region *** Location ***

        /// <summary>
        /// LocationMyCompanyErpCode field of the entity
        /// </summary>
        public const string LocationMyCompanyErpCode = "LocationMyCompanyErpCode";

        /// <summary>
        /// LocationCorporateName field of the entity
        /// </summary>
        public const string LocationCorporateName = "LocationCorporateName";

        /// <summary>
        /// LocationCorporateName2 field of the entity
        /// </summary>
        public const string LocationCorporateName2 = "LocationCorporateName2";

        /// <summary>
        /// LocationAddress field of the entity
        /// </summary>
        public const string LocationAddress = "LocationAddress";

        /// <summary>
        /// LocationZipCode field of the entity
        /// </summary>
        public const string LocationZipCode = "LocationZipCode";

        /// <summary>
        /// LocationCity field of the entity
        /// </summary>
        public const string LocationCity = "LocationCity";

        /// <summary>
        /// LocationProvince field of the entity
        /// </summary>
        public const string LocationProvince = "LocationProvince";

        /// <summary>
        /// LocationISOStateCode field of the entity
        /// </summary>
        public const string LocationISOStateCode = "LocationISOStateCode";

        /// <summary>
        /// LocationWebSite field of the entity
        /// </summary>
        public const string LocationWebSite = "LocationWebSite";

        /// <summary>
        /// LocationEMail field of the entity
        /// </summary>
        public const string LocationEMail = "LocationEMail";

        /// <summary>
        /// LocationPhoneNumber field of the entity
        /// </summary>
        public const string LocationPhoneNumber = "LocationPhoneNumber";

        /// <summary>
        /// LocationFaxNumber field of the entity
        /// </summary>
        public const string LocationFaxNumber = "LocationFaxNumber";

        /// <summary>
        /// LocationFiscalCode field of the entity
        /// </summary>
        public const string LocationFiscalCode = "LocationFiscalCode";

        /// <summary>
        /// LocationTaxNumber field of the entity
        /// </summary>
        public const string LocationTaxNumber = "LocationTaxNumber";

        /// <summary>
        /// LocationNameContact field of the entity
        /// </summary>
        public const string LocationNameContact = "LocationNameContact";

        /// <summary>
        /// LocationContactPhoneNumber field of the entity
        /// </summary>
        public const string LocationContactPhoneNumber = "LocationContactPhoneNumber";

        /// <summary>
        /// LocationContactEMail field of the entity
        /// </summary>
        public const string LocationContactEMail = "LocationContactEMail";

        /// <summary>
        /// LocationContactMobilePhone field of the entity
        /// </summary>
        public const string LocationContactMobilePhone = "LocationContactMobilePhone";

        /// <summary>
        /// LocationContactFaxNumber field of the entity
        /// </summary>
        public const string LocationContactFaxNumber = "LocationContactFaxNumber";

        #endregion

        #region *** Ship ***

        /// <summary>
        /// ShipMyCompanyErpCode field of the entity
        /// </summary>
        public const string ShipMyCompanyErpCode = "ShipMyCompanyErpCode";

        /// <summary>
        /// ShipCorporateName2 field of the entity
        /// </summary>
        public const string ShipCorporateName2 = "ShipCorporateName2";

        /// <summary>
        /// ShipAddress field of the entity
        /// </summary>
        public const string ShipAddress = "ShipAddress";

        /// <summary>
        /// ShipZipCode field of the entity
        /// </summary>
        public const string ShipZipCode = "ShipZipCode";

        /// <summary>
        /// ShipCity field of the entity
        /// </summary>
        public const string ShipCity = "ShipCity";

        /// <summary>
        /// ShipProvince field of the entity
        /// </summary>
        public const string ShipProvince = "ShipProvince";

        /// <summary>
        /// ShipISOStateCode field of the entity
        /// </summary>
        public const string ShipISOStateCode = "ShipISOStateCode";

        /// <summary>
        /// ShipPhoneNumber field of the entity
        /// </summary>
        public const string ShipPhoneNumber = "ShipPhoneNumber";

        /// <summary>
        /// ShipFaxNumber field of the entity
        /// </summary>
        public const string ShipFaxNumber = "ShipFaxNumber";

        /// <summary>
        /// ShipNameContact field of the entity
        /// </summary>
        public const string ShipNameContact = "ShipNameContact";

        /// <summary>
        /// ShipContactPhoneNumber field of the entity
        /// </summary>
        public const string ShipContactPhoneNumber = "ShipContactPhoneNumber";

        /// <summary>
        /// ShipContactEMail field of the entity
        /// </summary>
        public const string ShipContactEMail = "ShipContactEMail";

        /// <summary>
        /// ShipContactMobilePhone field of the entity
        /// </summary>
        public const string ShipContactMobilePhone = "ShipContactMobilePhone";

        /// <summary>
        /// ShipContactFaxNumber field of the entity
        /// </summary>
        public const string ShipContactFaxNumber = "ShipContactFaxNumber";

        #endregion

        #region *** Bill ***

        /// <summary>
        /// BillMyCompanyErpCode field of the entity
        /// </summary>
        public const string BillMyCompanyErpCode = "BillMyCompanyErpCode";

        /// <summary>
        /// BillCorporateName2 field of the entity
        /// </summary>
        public const string BillCorporateName2 = "BillCorporateName2";

        /// <summary>
        /// BillAddress field of the entity
        /// </summary>
        public const string BillAddress = "BillAddress";

        /// <summary>
        /// BillZipCode field of the entity
        /// </summary>
        public const string BillZipCode = "BillZipCode";

        /// <summary>
        /// BillCity field of the entity
        /// </summary>
        public const string BillCity = "BillCity";

        /// <summary>
        /// BillProvince field of the entity
        /// </summary>
        public const string BillProvince = "BillProvince";

        /// <summary>
        /// BillISOStateCode field of the entity
        /// </summary>
        public const string BillISOStateCode = "BillISOStateCode";

        /// <summary>
        /// BillPhoneNumber field of the entity
        /// </summary>
        public const string BillPhoneNumber = "BillPhoneNumber";

        /// <summary>
        /// BillFaxNumber field of the entity
        /// </summary>
        public const string BillFaxNumber = "BillFaxNumber";

        /// <summary>
        /// BillNameContact field of the entity
        /// </summary>
        public const string BillNameContact = "BillNameContact";

        /// <summary>
        /// BillContactPhoneNumber field of the entity
        /// </summary>
        public const string BillContactPhoneNumber = "BillContactPhoneNumber";

        /// <summary>
        /// BillContactEMail field of the entity
        /// </summary>
        public const string BillContactEMail = "BillContactEMail";

        /// <summary>
        /// BillContactMobilePhone field of the entity
        /// </summary>
        public const string BillContactMobilePhone = "BillContactMobilePhone";

        /// <summary>
        /// BillContactFaxNumber field of the entity
        /// </summary>
        public const string BillContactFaxNumber = "BillContactFaxNumber";

        #endregion

        #region Order


        /// <summary>
        /// OrderType field of the entity
        /// </summary>
        public const string OrderType = "OrderType";

        #endregion

        #region Properties


        /// <summary>
        /// Returns a new list on each call. Its order differs from the declarations:
        /// ReferentMobilePhone comes before ReferentPhone, and the logo, header and footer columns
        /// are grouped by kind. TermsInFirstPage is not listed. OrderType is last.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return new List<string>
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
                    OrderState,
                    ClosedAccepted,
                    WorkHours,
                    ExtimatedValue,
                    TotalCost,
                    TotalSale,
                    TotalAdditionalCosts,
                    TotalDiscPerc,
                    TotalDiscPerc2,
                    TotalDiscVale,
                    TotalOrder,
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
                    ReferentMobilePhone,
                    ReferentPhone,
                    ReferentEMail,
                    ReferentFax,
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
                    UseOrderCurrencyForListPrice,
                    UseOrderCurrencyForCostPrice,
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
                    SignatureOnEveryPage,
                    LogoTop,
                    SectionGap,
                    CodeCurrency,
                    OrderNumber,
                    LocationMyCompanyErpCode,
                    LocationCorporateName,
                    LocationCorporateName2,
                    LocationAddress,
                    LocationZipCode,
                    LocationCity,
                    LocationProvince,
                    LocationISOStateCode,
                    LocationWebSite,
                    LocationEMail,
                    LocationPhoneNumber,
                    LocationFaxNumber,
                    LocationFiscalCode,
                    LocationTaxNumber,
                    LocationNameContact,
                    LocationContactPhoneNumber,
                    LocationContactEMail,
                    LocationContactMobilePhone,
                    LocationContactFaxNumber,
                    ShipMyCompanyErpCode,
                    ShipCorporateName2,
                    ShipAddress,
                    ShipZipCode,
                    ShipCity,
                    ShipProvince,
                    ShipISOStateCode,
                    ShipPhoneNumber,
                    ShipFaxNumber,
                    ShipNameContact,
                    ShipContactPhoneNumber,
                    ShipContactEMail,
                    ShipContactMobilePhone,
                    ShipContactFaxNumber,
                    BillMyCompanyErpCode,
                    BillCorporateName2,
                    BillAddress,
                    BillZipCode,
                    BillCity,
                    BillProvince,
                    BillISOStateCode,
                    BillPhoneNumber,
                    BillFaxNumber,
                    BillNameContact,
                    BillContactPhoneNumber,
                    BillContactEMail,
                    BillContactMobilePhone,
                    BillContactFaxNumber,
                    OrderType
                };
            }
        }
        #endregion
    }
}
