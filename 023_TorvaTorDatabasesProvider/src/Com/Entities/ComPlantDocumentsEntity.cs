/*
 * Maps a row of com_plant_documents: one revision of a document of a plant, with its owner,
 * customer, type, template, money totals, validity dates and notes. Whether a row is the current
 * revision is read from DocumentState alone: isHeadRevision is true for every state except Ended.
 * Delete does not remove the row through the table itself. It hands the entity to
 * Provider.Projects.ForceDeleteDocument and returns that method's Persisting result.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldConstrains;
using TorvaTor.Databases.Constants.FieldNames;
using TorvaTor.Databases.Constants.Flags;

namespace TorvaTor.Databases.Provider.Com.Entities
{
    /// <summary>
    /// One revision of a document of a plant: the head revision lies in the plant's folder, older
    /// ones (state Ended) in its .revs folder.
    /// </summary>
    [DBTable(TableNames.com_plant_documents)]
    public class ComPlantDocumentsEntity : EntityWithID
    {
        public ComPlantDocumentsEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(com_plant_documents.IDPlant)]
        public long IdPlant { get; set; }

        [DBColumn(com_plant_documents.IDProject)]
        public long IdProject { get; set; }

        [DBColumn(com_plant_documents.IDUserOwner)]
        public long IdUserOwner { get; set; }

        [DBColumn(com_plant_documents.DocumentTitle)]
        public string DocumentTitle { get; set; }

        [DBColumn(com_plant_documents.DocumentFileName)]
        public string DocumentFileName { get; set; }

        /// <summary>
        /// Each revision is its own row, so a document revised twice has three rows, and the two
        /// older ones are in state Ended.
        /// </summary>
        [DBColumn(com_plant_documents.DocumentRevision)]
        public int DocumentRevision { get; set; }

        [DBColumn(com_plant_documents.Template)]
        public string Template { get; set; }

        [DBColumn(com_plant_documents.IDCustomer)]
        public long IdCustomer { get; set; }

        [DBColumn(com_plant_documents.IDDocumentType)]
        public long IdDocumentType { get; set; }

        [DBColumn(com_plant_documents.DateCreation)]
        public DBDateTime DateCreation { get; set; }

        /// <summary>
        /// The document this one was made from, or -1.
        /// </summary>
        [DBColumn(com_plant_documents.FatherID)]
        public long FatherID { get; set; }

        /// <summary>
        /// Stored as text; this class neither computes nor checks it.
        /// </summary>
        [DBColumn(com_plant_documents.Checksum)]
        public string Checksum { get; set; }

        [DBColumn(com_plant_documents.DocumentState)]
        public PlantDocumentState DocumentState { get; set; }

        /// <summary>
        /// The estimated total and the real total are kept apart, and neither is derived from the
        /// other here.
        /// </summary>
        [DBColumn(com_plant_documents.ExtimatedTotalValue)]
        public double ExtimatedTotalValue { get; set; }

        [DBColumn(com_plant_documents.RealTotalValue)]
        public double RealTotalValue { get; set; }

        [DBColumn(com_plant_documents.LastAccessedTime)]
        public DBDateTime LastAccessedTime { get; set; }

        /// <summary>
        /// This soft-delete flag sits beside DocumentState, but isHeadRevision ignores it, so a
        /// deleted row whose state is not Ended still counts as a head revision.
        /// </summary>
        [DBColumn(com_plant_documents.IsDeleted)]
        public bool IsDeleted { get; set; }

        [DBColumn(com_plant_documents.Notes)]
        public string Notes { get; set; }

        [DBColumn(com_plant_documents.RevisionNotes)]
        public string RevisionNotes { get; set; }

        [DBColumn(com_plant_documents.RevisionOperator)]
        public string RevisionOperator { get; set; }

        /// <summary>
        /// The currency is stored as a code string, not as an id of a ComCurrenciesEntity row.
        /// </summary>
        [DBColumn(com_plant_documents.CurrencyCode)]
        public string CurrencyCode { get; set; }

        [DBColumn(com_plant_documents.IDTicket)]
        public long IdTicket { get; set; }

        [DBColumn(com_plant_documents.DateStartValidity)]
        public DBDateTime DateStartValidity { get; set; }

        [DBColumn(com_plant_documents.DateEndValidity)]
        public DBDateTime DateEndValidity { get; set; }

        [DBColumn(com_plant_documents.DateLastModify)]
        public DBDateTime DateLastModify { get; set; }

        /// <summary>
        /// False for an archived revision.
        /// </summary>
        public bool isHeadRevision
        {
            // Any PlantDocumentState value other than Ended counts as head, including values that
            // do not mean current.
            get { return DocumentState != PlantDocumentState.Ended; }
        }

        /// <summary>
        /// Removes the row.
        /// </summary>
        public Persisting Delete()
        {
            // Uses the database provider the entity was built with. The Persisting value from
            // ForceDeleteDocument is passed back unchanged, so callers check it the same way as
            // Save results.
            return Provider.Projects.ForceDeleteDocument(this);
        }
    }
}
