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

        [DBColumn(com_company_locations.IDCompany)]
        public long IdCompany { get; set; }

        [DBColumn(com_company_locations.CorporateName)]
        public string CorporateName { get; set; }

        [DBColumn(com_company_locations.HashCode)]
        public string HashCode { get; set; }

        [DBColumn(com_company_locations.InternalMscCode)]
        public string InternalMSCCode { get; set; }
    }
}
