using System.Collections.ObjectModel;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Provider.Com.Entities;

namespace TorvaTor.Databases.Provider.Com.CProviders
{
    /// <summary>
    /// The companies and their locations.
    /// </summary>
    public class ComCompaniesProvider : TableProvider<ComCompaniesEntity>
    {
        internal ComCompaniesProvider(DataBaseProvider provider) : base(provider, TableNames.com_companies)
        {
        }

        public ComCompaniesEntity GetRowById(long idCompany)
        {
            return First(c => c.ID == idCompany);
        }

        public ComCompaniesEntity GetRowByCompanyInternalMscCode(string code)
        {
            return First(c => c.CompanyInternalMscCode == code);
        }

        public ComCompaniesEntity GetCompanyByCorporateName(string corporateName)
        {
            return First(c => c.CorporateName1 == corporateName);
        }

        public ComCompanyLocationsEntity GetLocationById(long idLocation)
        {
            return Provider.CompanyLocations.First(l => l.ID == idLocation);
        }

        public Collection<ComCompanyLocationsEntity> GetAllLocationsEntityForACompany(long idCompany)
        {
            return Provider.CompanyLocations.Where(l => l.IdCompany == idCompany);
        }
    }

    internal class ComCompanyLocationsProvider : TableProvider<ComCompanyLocationsEntity>
    {
        internal ComCompanyLocationsProvider(DataBaseProvider provider) : base(provider, TableNames.com_company_locations)
        {
        }
    }
}
