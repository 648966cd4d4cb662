/*
 * Maps a row of com_document_type to its id and text code. A plant document points to one of these
 * rows through IdDocumentType, and the Misc constants match against the code, not the id.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Com.Entities
{
    /// <summary>
    /// A kind of plant document (Misc.DocumentType* codes).
    /// </summary>
    [DBTable(TableNames.com_document_type)]
    public class ComDocumentTypeEntity : EntityWithID
    {
        public ComDocumentTypeEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(com_document_type.DocumentTypeCode)]
        public string DocumentTypeCode { get; set; }
    }
}
