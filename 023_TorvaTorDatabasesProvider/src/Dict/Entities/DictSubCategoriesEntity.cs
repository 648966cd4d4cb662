/*
 * Maps one language row of a dictionary subcategory; ID comes from EntityWithID, and EntityMap
 * binds it to the table's first key column.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldConstrains;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Dict.Entities
{
    /// <summary>
    /// A subcategory of a dictionary category in one language; its translations share the
    /// SubCategoryCode.
    /// </summary>
    [DBTable(TableNames.dict_subcategories)]
    public class DictSubCategoriesEntity : EntityWithID
    {
        public DictSubCategoriesEntity(DataBaseProvider provider) : base(provider)
        {
        }

        /// <summary>
        /// An enum column: EntityMap stores it as its Int64 value and turns the number back into
        /// DictCategories on read.
        /// </summary>
        [DBColumn(dict_subcategories.CategoryCode)]
        public DictCategories CategoryCode { get; set; }

        [DBColumn(dict_subcategories.SubCategoryCode)]
        public string SubCategoryCode { get; set; }

        [DBColumn(dict_subcategories.LanguageCode)]
        public string LanguageCode { get; set; }

        [DBColumn(dict_subcategories.Description)]
        public string Description { get; set; }
    }
}
