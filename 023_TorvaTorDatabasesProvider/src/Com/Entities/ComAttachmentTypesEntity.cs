using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Com.Entities
{
    /// <summary>
    /// A kind of product attachment (tbl_attachments); MSC3Code is its code in the legacy version.
    /// </summary>
    [DBTable(TableNames.tbl_attachments)]
    public class ComAttachmentTypesEntity : EntityWithID
    {
        public ComAttachmentTypesEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(tbl_attachments.MSC3Code)]
        public string MSC3Code { get; set; }
    }
}
