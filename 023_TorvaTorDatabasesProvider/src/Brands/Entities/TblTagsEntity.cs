using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Brands.Entities
{
    /// <summary>
    /// A product tag; TagCode is its number in the legacy catalogues.
    /// </summary>
    [DBTable(TableNames.tbl_tags)]
    public class TblTagsEntity : EntityWithID
    {
        public TblTagsEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(tbl_tags.TagCode)]
        public long TagCode { get; set; }
    }
}
