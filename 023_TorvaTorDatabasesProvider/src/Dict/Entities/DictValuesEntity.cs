/*
 * Maps one language row of a value of a dictionary subcategory, with its ID bound to the table's
 * first key column by EntityMap.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Dict.Entities
{
    /// <summary>
    /// A value of a dictionary subcategory in one language.
    /// </summary>
    [DBTable(TableNames.dict_values)]
    public class DictValuesEntity : EntityWithID
    {
        public DictValuesEntity(DataBaseProvider provider) : base(provider)
        {
        }

        /// <summary>
        /// Ties the value to its subcategory by code, not by ID.
        /// </summary>
        [DBColumn(dict_values.SubCategoryCode)]
        public string SubCategoryCode { get; set; }

        [DBColumn(dict_values.LanguageCode)]
        public string LanguageCode { get; set; }

        [DBColumn(dict_values.Value)]
        public string Value { get; set; }
    }
}
