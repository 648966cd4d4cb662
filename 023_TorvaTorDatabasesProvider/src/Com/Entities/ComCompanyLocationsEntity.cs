/*
 * Maps a row of com_company_locations: one seat of a company (IdCompany), with its identity codes,
 * address, contact channels, bank data, opening hours, distances from the headquarters and final
 * discounts. Each stored value is a property tagged with its column. CorporateName1 is the one
 * property with no column; it only forwards to CorporateName, so both names read and write the
 * same stored value. ComCompaniesEntity uses LocationErpCode of the company's default location as
 * the company's own ERP code.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Com.Entities
{
    /// <summary>
    /// A seat of a company; plants belong to one.
    /// </summary>
    [DBTable(TableNames.com_company_locations)]
    public class ComCompanyLocationsEntity : EntityWithID
    {
        public ComCompanyLocationsEntity(DataBaseProvider provider) : base(provider)
        {
        }

        /// <summary>
        /// Id of the owning company row; ComCompaniesEntity.IDDefaultLocation points back from the
        /// company to one of its locations.
        /// </summary>
        [DBColumn(com_company_locations.IDCompany)]
        public long IdCompany { get; set; }

        [DBColumn(com_company_locations.CorporateName)]
        public string CorporateName { get; set; }

        [DBColumn(com_company_locations.HashCode)]
        public string HashCode { get; set; }

        [DBColumn(com_company_locations.InternalMscCode)]
        public string InternalMSCCode { get; set; }

        /// <summary>
        /// The name of the location (its CorporateName).
        /// </summary>
        public string CorporateName1
        {
            // Has no storage of its own: reading or writing CorporateName1 reads or writes
            // CorporateName, so only CorporateName reaches the database.
            get { return CorporateName; }
            set { CorporateName = value; }
        }

        [DBColumn(com_company_locations.FiscalCode)]
        public string FiscalCode { get; set; }

        [DBColumn(com_company_locations.TaxNumber)]
        public string TaxNumber { get; set; }

        [DBColumn(com_company_locations.VAT)]
        public string VAT { get; set; }

        [DBColumn(com_company_locations.Address)]
        public string Address { get; set; }

        [DBColumn(com_company_locations.ZipCode)]
        public string ZipCode { get; set; }

        [DBColumn(com_company_locations.City)]
        public string City { get; set; }

        [DBColumn(com_company_locations.Province)]
        public string Province { get; set; }

        [DBColumn(com_company_locations.IDState)]
        public long IdState { get; set; }

        [DBColumn(com_company_locations.PhoneNumber)]
        public string PhoneNumber { get; set; }

        [DBColumn(com_company_locations.FaxNumber)]
        public string FaxNumber { get; set; }

        [DBColumn(com_company_locations.EMailLocation)]
        public string EMailLocation { get; set; }

        [DBColumn(com_company_locations.WebsiteLocation)]
        public string WebsiteLocation { get; set; }

        [DBColumn(com_company_locations.IBANCode)]
        public string IBANCode { get; set; }

        [DBColumn(com_company_locations.SwiftCode)]
        public string SwiftCode { get; set; }

        /// <summary>
        /// Stores the id of a currency row, not its code; ComPlantDocumentsEntity keeps
        /// CurrencyCode as text instead.
        /// </summary>
        [DBColumn(com_company_locations.IDCurrency)]
        public long IdCurrency { get; set; }

        /// <summary>
        /// The four opening and closing times are plain strings, and this class never parses them,
        /// so their format is whatever the writer stored.
        /// </summary>
        [DBColumn(com_company_locations.OpeningMorning)]
        public string OpeningMorning { get; set; }

        [DBColumn(com_company_locations.ClosingMorning)]
        public string ClosingMorning { get; set; }

        [DBColumn(com_company_locations.OpeningAfternoon)]
        public string OpeningAfternoon { get; set; }

        [DBColumn(com_company_locations.ClosingAfternoon)]
        public string ClosingAfternoon { get; set; }

        [DBColumn(com_company_locations.ClosingDay)]
        public string ClosingDay { get; set; }

        [DBColumn(com_company_locations.LogoLocation)]
        public string LogoLocation { get; set; }

        /// <summary>
        /// The code of the location's status (a StatusLocation row of com_applicationtable).
        /// </summary>
        [DBColumn(com_company_locations.StatusLocation)]
        public string StatusLocation { get; set; }

        /// <summary>
        /// Kilometres and hours are two separate columns; this class computes neither one from the
        /// other.
        /// </summary>
        [DBColumn(com_company_locations.DistanceHeadquarterKm)]
        public double DistanceHeadquarterKm { get; set; }

        [DBColumn(com_company_locations.DistanceHeadquarterHours)]
        public double DistanceHeadquarterHours { get; set; }

        /// <summary>
        /// The location's code in the business system.
        /// </summary>
        [DBColumn(com_company_locations.LocationERPCode)]
        public string LocationErpCode { get; set; }

        /// <summary>
        /// The two final discounts are stored side by side as doubles, and this class does not
        /// combine them; how they apply is left to the code that reads them.
        /// </summary>
        [DBColumn(com_company_locations.FinalDiscount1)]
        public double FinalDiscount1 { get; set; }

        [DBColumn(com_company_locations.FinalDiscount2)]
        public double FinalDiscount2 { get; set; }
    }
}
