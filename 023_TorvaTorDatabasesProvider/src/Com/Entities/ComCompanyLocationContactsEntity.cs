/*
 * Maps a row of com_company_location_contacts that links one contact id to one company location
 * id. It has no ID column, so the two ids are what tell rows apart here. Two flags mark the
 * location's default contact and its legal representative.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Com.Entities
{
    /// <summary>
    /// A contact belongs to a company location.
    /// </summary>
    [DBTable(TableNames.com_company_location_contacts)]
    internal class ComCompanyLocationContactsEntity : DBEntity
    {
        public ComCompanyLocationContactsEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(com_company_location_contacts.IDCompanyLocation)]
        public long IdCompanyLocation { get; set; }

        [DBColumn(com_company_location_contacts.IDContact)]
        public long IdContact { get; set; }

        [DBColumn(com_company_location_contacts.ISDefault)]
        public bool ISDefault { get; set; }

        [DBColumn(com_company_location_contacts.ISLegalRepresentative)]
        public bool IsLegalRepresentative { get; set; }
    }
}
