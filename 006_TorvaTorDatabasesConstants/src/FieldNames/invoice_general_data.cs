/*
 * Holds the column names of an invoice header as string constants: the customer's details,
 * currency and notes, print layout measurements and images, invoice numbering, the shipping
 * destination and the issuing company's details. Each constant's value is the same text as its
 * identifier, so the C# name and the stored column name read alike. AllFields collects the 93
 * names into a list in declaration order, for code that needs the whole column set without naming
 * each constant.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class invoice_general_data
    {
        /// <summary>
        /// These are const fields, so their text is copied into each calling assembly at compile
        /// time. If a value here changes, those assemblies must be rebuilt, or they keep using the
        /// old column name.
        /// </summary>
        public const string IDDocument = "IDDocument";
        public const string CustomerErpCode = "CustomerErpCode";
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
        public const string Referent = "Referent";
        public const string IBANCode = "IBANCode";
        public const string SwiftCode = "SwiftCode";
        /// <summary>
        /// This has the same text as order_currencies.IDCurrency, so a list merged from both
        /// classes' AllFields contains "IDCurrency" twice.
        /// </summary>
        public const string IDCurrency = "IDCurrency";
        public const string CodeCurrency = "CodeCurrency";
        public const string GeneralNotes = "GeneralNotes";
        public const string DateCreation = "DateCreation";
        public const string IssueDate = "IssueDate";
        public const string CodeLanguage = "CodeLanguage";
        public const string Title = "Title";
        public const string Description = "Description";
        public const string InvoiceState = "InvoiceState";
        /// <summary>
        /// This has the same text as invoice_products.TotalPrice, so merging the two AllFields
        /// lists yields "TotalPrice" twice, once for each table.
        /// </summary>
        public const string TotalPrice = "TotalPrice";
        public const string TotalDiscPerc = "TotalDiscPerc";
        public const string TotalDiscVale = "TotalDiscVale";
        public const string UseVAT = "UseVAT";
        public const string HeaderImage = "HeaderImage";
        public const string ResellerLogo = "ResellerLogo";
        public const string FooterImage = "FooterImage";
        public const string BackgroundImage = "BackgroundImage";
        public const string PrintLayout = "PrintLayout";
        public const string PrintSettings = "PrintSettings";
        /// <summary>
        /// From here the header, footer, page margin and logo names are column names only. Nothing
        /// in this class sets their type or unit.
        /// </summary>
        public const string HeaderRightMargin = "HeaderRightMargin";
        public const string HeaderLeftMargin = "HeaderLeftMargin";
        public const string HeaderHeight = "HeaderHeight";
        public const string HeaderBottom = "HeaderBottom";
        public const string FooterRightMargin = "FooterRightMargin";
        public const string FooterLeftMargin = "FooterLeftMargin";
        public const string FooterHeight = "FooterHeight";
        public const string BottomMargin = "BottomMargin";
        public const string TopMargin = "TopMargin";
        public const string UnitPixelImage = "UnitPixelImage";
        public const string FooterTop = "FooterTop";
        public const string InvoiceDate = "InvoiceDate";
        public const string InvoiceNumber = "InvoiceNumber";
        public const string InvoiceYear = "InvoiceYear";
        public const string InvoiceType = "InvoiceType";
        public const string LogoRightMargin = "LogoRightMargin";
        public const string LogoLeftMargin = "LogoLeftMargin";
        public const string LogoHeight = "LogoHeight";
        public const string LogoWidth = "LogoWidth";
        public const string PrintLogoOnLeft = "PrintLogoOnLeft";
        public const string LogoTop = "LogoTop";
        /// <summary>
        /// The Ship-prefixed names repeat the customer address names with a prefix and add contact
        /// names. This lets a shipping address sit in the same row as the customer address without
        /// clashing.
        /// </summary>
        public const string ShipMyCompanyErpCode = "ShipMyCompanyErpCode";
        public const string ShipCorporateName2 = "ShipCorporateName2";
        public const string ShipAddress = "ShipAddress";
        public const string ShipZipCode = "ShipZipCode";
        public const string ShipCity = "ShipCity";
        public const string ShipProvince = "ShipProvince";
        public const string ShipISOStateCode = "ShipISOStateCode";
        public const string ShipPhoneNumber = "ShipPhoneNumber";
        public const string ShipFaxNumber = "ShipFaxNumber";
        public const string ShipNameContact = "ShipNameContact";
        public const string ShipContactPhoneNumber = "ShipContactPhoneNumber";
        public const string ShipContactEMail = "ShipContactEMail";
        public const string ShipContactMobilePhone = "ShipContactMobilePhone";
        public const string ShipContactFaxNumber = "ShipContactFaxNumber";
        /// <summary>
        /// The MyCompany-prefixed names repeat the customer block for the issuing company, so both
        /// parties' details fit in one row under distinct names.
        /// </summary>
        public const string MyCompanyCode = "MyCompanyCode";
        public const string MyCompanyCorporateName1 = "MyCompanyCorporateName1";
        public const string MyCompanyCorporateName2 = "MyCompanyCorporateName2";
        public const string MyCompanyFiscalCode = "MyCompanyFiscalCode";
        public const string MyCompanyTaxNumber = "MyCompanyTaxNumber";
        public const string MyCompanyVAT = "MyCompanyVAT";
        public const string MyCompanyAddress = "MyCompanyAddress";
        public const string MyCompanyZipCode = "MyCompanyZipCode";
        public const string MyCompanyCity = "MyCompanyCity";
        public const string MyCompanyProvince = "MyCompanyProvince";
        public const string MyCompanyISOStateCode = "MyCompanyISOStateCode";
        public const string MyCompanyPhoneNumber = "MyCompanyPhoneNumber";
        public const string MyCompanyFaxNumber = "MyCompanyFaxNumber";
        public const string MyCompanyEMail = "MyCompanyEMail";
        public const string MyCompanyWebsite = "MyCompanyWebsite";
        public const string MyCompanyReferent = "MyCompanyReferent";
        public const string MyCompanyIBANCode = "MyCompanyIBANCode";
        public const string MyCompanySwiftCode = "MyCompanySwiftCode";
        public const string TransportDate = "TransportDate";
        public const string WeightTotal = "WeightTotal";

        /// <summary>
        /// The getter builds a new List on each read, so every caller gets its own copy and adding
        /// or removing items never affects other callers. Reading it inside a loop allocates a
        /// 93-item list on every pass, so caching the result avoids that.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                // The initializer fixes the list order to declaration order: index 0 is IDDocument
                // and index 92 is WeightTotal. The list is written out by hand, so a new constant
                // appears here only once it is also added to this array.
                return new List<string>(new string[]
                {
                    IDDocument, CustomerErpCode, CorporateName1, CorporateName2, FiscalCode, TaxNumber, VAT, Address, ZipCode, City,
                    Province, ISOStateCode, PhoneNumber, FaxNumber, EMail, Website, Referent, IBANCode, SwiftCode, IDCurrency, CodeCurrency,
                    GeneralNotes, DateCreation, IssueDate, CodeLanguage, Title, Description, InvoiceState, TotalPrice, TotalDiscPerc, TotalDiscVale,
                    UseVAT, HeaderImage, ResellerLogo, FooterImage, BackgroundImage, PrintLayout, PrintSettings, HeaderRightMargin, HeaderLeftMargin,
                    HeaderHeight, HeaderBottom, FooterRightMargin, FooterLeftMargin, FooterHeight, BottomMargin, TopMargin, UnitPixelImage,
                    FooterTop, InvoiceDate, InvoiceNumber, InvoiceYear, InvoiceType, LogoRightMargin, LogoLeftMargin, LogoHeight, LogoWidth,
                    PrintLogoOnLeft, LogoTop, ShipMyCompanyErpCode, ShipCorporateName2, ShipAddress, ShipZipCode, ShipCity, ShipProvince, ShipISOStateCode,
                    ShipPhoneNumber, ShipFaxNumber, ShipNameContact, ShipContactPhoneNumber, ShipContactEMail, ShipContactMobilePhone, ShipContactFaxNumber,
                    MyCompanyCode, MyCompanyCorporateName1, MyCompanyCorporateName2, MyCompanyFiscalCode, MyCompanyTaxNumber, MyCompanyVAT, MyCompanyAddress,
                    MyCompanyZipCode, MyCompanyCity, MyCompanyProvince, MyCompanyISOStateCode, MyCompanyPhoneNumber, MyCompanyFaxNumber, MyCompanyEMail,
                    MyCompanyWebsite, MyCompanyReferent, MyCompanyIBANCode, MyCompanySwiftCode, TransportDate, WeightTotal
                });
            }
        }
    }
}
