using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Com.Entities
{
    /// <summary>
    /// A category of contacts (supplier, customer, user, technician: Misc.ContactCategory*).
    /// </summary>
    [DBTable(TableNames.com_categories)]
    public class ComCategoriesEntity : EntityWithID
    {
        public ComCategoriesEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(com_categories.CategoryCode)]
        public string CategoryCode { get; set; }
    }
}
