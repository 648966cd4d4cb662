/*
 * Names the columns of a company location record as string constants: identity and tax data,
 * address, phone and web contacts, bank details, opening hours, distances from headquarters and
 * discounts. AllFields gathers all thirty-eight of these constants into a new list on each call,
 * so a caller can select or map the whole row by iterating it and may change its copy without
 * affecting other callers.
 */
using System;
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_company_locations
    {
        public const string IDCompanyLocation = "IDCompanyLocation";
        public const string IDCompany = "IDCompany";
        public const string CorporateName = "CorporateName";
        public const string FiscalCode = "FiscalCode";
        public const string TaxNumber = "TaxNumber";
        public const string VAT = "VAT";
        public const string Address = "Address";
        public const string ZipCode = "ZipCode";
        public const string City = "City";
        public const string Province = "Province";
        public const string IDState = "IDState";
        public const string PhoneNumber = "PhoneNumber";
        public const string FaxNumber = "FaxNumber";
        public const string EMailLocation = "EMailLocation";
        public const string WebsiteLocation = "WebsiteLocation";
        public const string IBANCode = "IBANCode";
        public const string SwiftCode = "SwiftCode";
        public const string IDCurrency = "IDCurrency";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";
        public const string ClosingMorning = "ClosingMorning";
        public const string OpeningAfternoon = "OpeningAfternoon";
        public const string ClosingAfternoon = "ClosingAfternoon";
        public const string ClosingDay = "ClosingDay";
        public const string OpeningMorning = "OpeningMorning";
        public const string LogoLocation = "LogoLocation";
        public const string StatusLocation = "StatusLocation";
        public const string DistanceHeadquarterKm = "DistanceHeadquarterKm";
        public const string DistanceHeadquarterHours = "DistanceHeadquarterHours";
        /// <summary>
        /// The value is LocationCode rather than the constant's own name, so every lookup through
        /// InternalMscCode reads or writes the LocationCode column; changing this value changes
        /// which column all those users touch.
        /// </summary>
        public const string InternalMscCode = "LocationCode";
        public const string LocationERPCode = "LocationERPCode";
        public const string FinalDiscount1 = "FinalDiscount1";
        public const string FinalDiscount2 = "FinalDiscount2";
        public const string HashCode = "HashCode";
        public const string MobileLocation = "MobileLocation";
        public const string SkypeLocation = "SkypeLocation";
        
        public const string CorporateName2 = "CorporateName2";
        public const string BankName = "BankName";


        /// <summary>
        /// The list keeps declaration order except that LocationERPCode comes after HashCode
        /// instead of after InternalMscCode, so any code that pairs these names with values by
        /// position must follow the list, not the declarations. A constant added above appears here
        /// only if it is also added to this array.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return new List<string>(
                    new string[] { IDCompanyLocation, IDCompany, CorporateName, FiscalCode, TaxNumber,
                    VAT, Address, ZipCode, City, Province, IDState, PhoneNumber, FaxNumber, EMailLocation,
                    WebsiteLocation, IBANCode, SwiftCode, IDCurrency, DateLastModify, UserNameModify,
                    ClosingMorning, OpeningAfternoon, ClosingAfternoon, ClosingDay, OpeningMorning,
                    LogoLocation, StatusLocation, DistanceHeadquarterKm, DistanceHeadquarterHours,
                    InternalMscCode, FinalDiscount1, FinalDiscount2, HashCode, LocationERPCode, 
                    MobileLocation, SkypeLocation, CorporateName2, BankName}
                    );
            }
        }
    }
}
