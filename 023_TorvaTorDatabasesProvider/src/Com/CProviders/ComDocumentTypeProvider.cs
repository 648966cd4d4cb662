/*
 * Maps the four fixed kinds of plant document to their row IDs. Each public getter passes its Misc
 * code to one private lookup.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Provider.Com.Entities;

namespace TorvaTor.Databases.Provider.Com.CProviders
{
    /// <summary>
    /// The kinds of plant documents, found by their Misc.DocumentType* codes; each id is -1 when the
    /// table lacks the row.
    /// </summary>
    public class ComDocumentTypeProvider : TableProvider<ComDocumentTypeEntity>
    {
        internal ComDocumentTypeProvider(DataBaseProvider provider) : base(provider, TableNames.com_document_type)
        {
        }

        public ComDocumentTypeEntity GetRowById(long idDocumentType)
        {
            return First(t => t.ID == idDocumentType);
        }

        public long GetIdOfOfferType()
        {
            return GetIdOfType(Misc.DocumentTypeOfferCode);
        }

        public long GetIdOfDrawingType()
        {
            return GetIdOfType(Misc.DocumentTypeDWGCode);
        }

        public long GetIdOfOrderType()
        {
            return GetIdOfType(Misc.DocumentTypeOrderCode);
        }

        public long GetIdOfSketchType()
        {
            return GetIdOfType(Misc.DocumentTypeSketchCode);
        }

        private long GetIdOfType(string code)
        {
            // Compares codes exactly and takes the first matching row.
            var type = First(t => t.DocumentTypeCode == code);
            // The -1 sentinel lets callers test the result without handling a null.
            return type == null ? -1 : type.ID;
        }
    }
}
