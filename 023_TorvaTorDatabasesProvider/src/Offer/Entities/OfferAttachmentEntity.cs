/*
 * Binds rows of the offer file's attachment table. It derives from DBEntity rather than
 * EntityWithID, OfferSchema registers the table with the identity flag off, and TypeOf gives both
 * long ids Integer columns.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Offer.Entities
{
    /// <summary>
    /// A file attached to an offer row.
    /// </summary>
    [DBTable(TableNames.offer_attachments, InOfferFile = true)]
    internal class OfferAttachmentEntity : DBEntity
    {
        public OfferAttachmentEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(offer_attachments.IDProduct)]
        public long IdProduct { get; set; }

        [DBColumn(offer_attachments.IDTypeAttachment)]
        public long IdTypeAttachment { get; set; }

        [DBColumn(offer_attachments.FileNameAttachment)]
        public string FileName { get; set; }
    }
}
