using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Com.Entities
{
    [DBTable(TableNames.com_companies)]
    public class ComCompaniesEntity : EntityWithID
    {
        public ComCompaniesEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(com_companies.CorporateName1)]
        public string CorporateName1 { get; set; }

        [DBColumn(com_companies.HashCode)]
        public string HashCode { get; set; }

        [DBColumn(com_companies.IDDefaulLocation)]
        public long IDDefaultLocation { get; set; }

        /// <summary>
        /// The company's main location, or null.
        /// </summary>
        public ComCompanyLocationsEntity DefaultLocation
        {
            get { return Provider.Companies.GetLocationById(IDDefaultLocation); }
        }

        /// <summary>
        /// The code of the company in the business system: that of its main location.
        /// </summary>
        public string CompanyErpCode
        {
            get
            {
                var location = DefaultLocation;
                return location == null ? null : location.LocationErpCode;
            }
        }

        /// <summary>
        /// The company's code, which the synchronisation matches companies by.
        /// </summary>
        [DBColumn(dict_customers_discounts.CustomerInternalMscCode)]
        public string CompanyInternalMscCode { get; set; }
    }
}
