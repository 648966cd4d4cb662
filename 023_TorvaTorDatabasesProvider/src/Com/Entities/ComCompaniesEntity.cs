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
        /// The code the synchronisation matches companies by; the table has no column for it.
        /// </summary>
        public string CompanyInternalMscCode { get; set; }
    }
}
