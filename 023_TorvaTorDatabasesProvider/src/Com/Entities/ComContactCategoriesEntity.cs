/*
 * Maps a row of com_contact_categories that pairs a contact id with a category id, and it has no
 * ID column. A contact in several categories has one row per category, and ComCategoriesEntity
 * holds the codes of those categories.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Com.Entities
{
    /// <summary>
    /// A contact belongs to a category.
    /// </summary>
    [DBTable(TableNames.com_contact_categories)]
    internal class ComContactCategoriesEntity : DBEntity
    {
        public ComContactCategoriesEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(com_contact_categories.IDContact)]
        public long IdContact { get; set; }

        [DBColumn(com_contact_categories.IDCategory)]
        public long IdCategory { get; set; }
    }
}
