/*
 * Links a user code to the numeric ID of a dictionary value, mapped by DBColumn attributes; with
 * no ID property of its own, its key comes from the table schema.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Dict.Entities
{
    /// <summary>
    /// A dictionary value a user has as default.
    /// </summary>
    [DBTable(TableNames.dict_defaults)]
    public class DictDefaultsEntity : DBEntity
    {
        public DictDefaultsEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(dict_defaults.UserCode)]
        public string UserCode { get; set; }

        [DBColumn(dict_defaults.IDValue)]
        public long IDValue { get; set; }
    }
}
