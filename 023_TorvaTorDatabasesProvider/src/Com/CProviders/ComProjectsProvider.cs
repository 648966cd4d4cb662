/*
 * Manages projects and the plants, plant documents and plant-contact links below them. Projects
 * live in this provider's own table; plants, documents and links are reached through
 * Provider.Plants, Provider.Documents and Provider.PlantContacts. Deleting goes from the top down:
 * DeleteRow calls DeletePlant for each plant, and DeletePlant removes every document revision and
 * every contact link before the plant row itself. The first failed step stops the chain and
 * returns its status, so rows removed before it stay removed. Creation overloads fill in an entity
 * and hand it to Saved; a missing owner, customer, currency or language is stored as -1.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldConstrains;
using TorvaTor.Databases.Constants.Flags;
using TorvaTor.Databases.Provider.Com.Entities;

namespace TorvaTor.Databases.Provider.Com.CProviders
{
    /// <summary>
    /// The projects, and through them their plants (plans), the plants' documents and contacts.
    /// Codes are compared as written.
    /// </summary>
    public class ComProjectsProvider : TableProvider<ComProjectsEntity>
    {
        internal ComProjectsProvider(DataBaseProvider provider) : base(provider, TableNames.com_projects)
        {
        }

        #region Projects

        public ComProjectsEntity GetRowByCode(string projectCode)
        {
            // Exact comparison; if several projects share a code, the first row found is returned.
            return First(p => p.ProjectCode == projectCode);
        }

        public ComProjectsEntity GetRowById(long idProject)
        {
            return First(p => p.ID == idProject);
        }

        /// <summary>
        /// -1 when no project has the code.
        /// </summary>
        public long GetProjectIdFromCode(string projectCode)
        {
            var project = GetRowByCode(projectCode);
            // -1 is the same marker the creation overloads store for missing references.
            return project == null ? -1 : project.ID;
        }

        public string GetProjectCodeFromId(long idProject)
        {
            var project = GetRowById(idProject);
            // Null when no project has this ID.
            return project == null ? null : project.ProjectCode;
        }

        /// <summary>
        /// Saves a new project, owned by the current user and created now; null when it cannot be
        /// saved.
        /// </summary>
        public ComProjectsEntity CreateNew(string projectCode, long idCompany, string title, DateTime dateEnd, long idCustomer)
        {
            // When there is no current user, the owner is stored as -1. Currency and language are
            // always -1 on this path.
            var owner = Provider.Users.GetCurrentUserEntity();
            // One UTC instant is used for the creation, start and last-access times, so all three
            // are equal. dateEnd is wrapped as given, with no conversion.
            var now = DateTime.UtcNow;
            return Saved(new ComProjectsEntity(Provider)
            {
                ProjectCode = projectCode, IdCompany = idCompany, Title = title, IdCustomer = idCustomer,
                IdUserOwner = owner == null ? -1 : owner.ID, IdCurrency = -1, IdLanguage = -1,
                DateCreation = new DBDateTime(now), DateStart = new DBDateTime(now), DateEnd = new DBDateTime(dateEnd),
                LastAccessedTime = new DBDateTime(now)
            });
        }

        /// <summary>
        /// Saves a new project with every value given (as the synchronisation copies one); null
        /// when it cannot be saved.
        /// </summary>
        public ComProjectsEntity CreateNew(string projectCode, long idCompany, string title, string description, DateTime dateCreation,
            DateTime dateStart, DateTime dateActualStart, DateTime dateEnd, DateTime dateActualEnd, ComUsersEntity owner,
            ComContactsEntity customer, ComCurrenciesEntity currency, ComLanguagesEntity language, bool isDeleted, bool isSync,
            bool isLocationCreation, int progressState, double totalAmount, string notes, string commercialManager, string designer,
            string documentChecksum, string fileChecksum, int state)
        {
            // A null owner, customer, currency or language becomes -1. All dates are wrapped as
            // passed, so their kind (UTC or local) is the caller's.
            return Saved(new ComProjectsEntity(Provider)
            {
                ProjectCode = projectCode, IdCompany = idCompany, Title = title, Description = description,
                DateCreation = new DBDateTime(dateCreation), DateStart = new DBDateTime(dateStart),
                DateActualStart = new DBDateTime(dateActualStart), DateEnd = new DBDateTime(dateEnd),
                DateActualEnd = new DBDateTime(dateActualEnd), IdUserOwner = owner == null ? -1 : owner.ID,
                IdCustomer = customer == null ? -1 : customer.ID, IdCurrency = currency == null ? -1 : currency.ID,
                IdLanguage = language == null ? -1 : language.ID, IsDeleted = isDeleted, IsSync = isSync,
                IsLocationCreation = isLocationCreation, ProgressState = progressState, TotalAmount = totalAmount,
                ProjectNotes = notes, CommercialManager = commercialManager, Designer = designer,
                DocumentChecksum = documentChecksum, FileChecksum = fileChecksum, State = state
            });
        }

        public ComProjectsEntity CreateNew(string projectCode, long idCompany, string title, string description, DateTime dateCreation,
            DateTime dateStart, DateTime dateActualStart, DateTime dateEnd, DateTime dateActualEnd, ComUsersEntity owner,
            ComContactsEntity customer, ComCurrenciesEntity currency, ComLanguagesEntity language, bool isDeleted, bool isSync,
            bool isLocationCreation, int progressState, double totalAmount, string notes, string commercialManager, string designer,
            string documentChecksum, string fileChecksum, PlantDocumentState state)
        {
            // Casts the enum to its int value and forwards it, so both overloads store the same
            // State.
            return CreateNew(projectCode, idCompany, title, description, dateCreation, dateStart, dateActualStart, dateEnd, dateActualEnd,
                owner, customer, currency, language, isDeleted, isSync, isLocationCreation, progressState, totalAmount, notes,
                commercialManager, designer, documentChecksum, fileChecksum, (int)state);
        }

        /// <summary>
        /// Removes the project with its plants and their documents: Deleted, or what failed.
        /// </summary>
        public Persisting DeleteRow(ComProjectsEntity project)
        {
            if (project == null)
            {
                // NullThis means there was no project to remove.
                return Persisting.NullThis;
            }
            // Plants are deleted first. At the first failure the status is returned, and the
            // plants deleted so far stay deleted while the project row remains.
            foreach (var plant in GetAllPlantsForAProject(project.ID))
            {
                var result = DeletePlant(plant);
                if (result != Persisting.OK)
                {
                    return result;
                }
            }
            var removed = Remove(project);
            // A successful removal is reported as Deleted, unlike DeletePlant, which passes OK
            // through; any other status from Remove is returned unchanged.
            return removed == Persisting.OK ? Persisting.Deleted : removed;
        }

        public void SetLastModifyDate(ComProjectPlantEntity plant, DateTime date)
        {
            // Delegates to the plant table provider, which owns the date logic.
            Provider.Plants.SetLastModifyDate(plant, date);
        }

        public void SetLastModifyDate(ComPlantDocumentsEntity document, DateTime date)
        {
            Provider.Documents.SetLastModifyDate(document, date);
        }

        public void UpdatePlantsWithDB()
        {
            // Both Update methods delegate a reload of the plant or document table to its own
            // provider.
            Provider.Plants.UpdateWithDB();
        }

        public void UpdateDocumentsWithDB()
        {
            Provider.Documents.UpdateWithDB();
        }

        #endregion

        #region Plants

        public Collection<ComProjectPlantEntity> GetAllPlantsForAProject(long idProject)
        {
            // Filters only by project ID, so plants flagged IsDeleted are included too.
            return Provider.Plants.Where(p => p.IdProject == idProject);
        }

        public ComProjectPlantEntity GetPlantByCode(string projectCode, string plantCode)
        {
            // Resolves the project code to its ID first; an unknown code gives null without
            // searching plants.
            var project = GetRowByCode(projectCode);
            return project == null ? null : GetPlantByCode(project.ID, plantCode);
        }

        public ComProjectPlantEntity GetPlantByCode(long idProject, string plantCode)
        {
            // Plant codes are looked up within one project, so the same code can exist in other
            // projects.
            return Provider.Plants.First(p => p.IdProject == idProject && p.PlantCode == plantCode);
        }

        public ComProjectPlantEntity GetPlantById(long idPlant)
        {
            return Provider.Plants.First(p => p.ID == idPlant);
        }

        /// <summary>
        /// Saves a new plant of the project, created now; null when it cannot be saved.
        /// </summary>
        public ComProjectPlantEntity CreateNewPlant(long idProject, long idCompanyLocation, string plantCode, string plantTitle)
        {
            // One timestamp serves as both creation and last-access time, so the two are equal on
            // a new plant.
            var now = new DBDateTime(DateTime.UtcNow);
            return Saved(new ComProjectPlantEntity(Provider)
            {
                IdProject = idProject, IdCompanyLocation = idCompanyLocation, PlantCode = plantCode, PlantTitle = plantTitle,
                CreationDate = now, LastAccessedTime = now
            });
        }

        /// <summary>
        /// Saves a new plant of the project with its notes and creation date, or gives the
        /// project's plant with the code when there is one already (the legacy projects list a
        /// plant once for each revision of its document); null when it cannot be saved.
        /// </summary>
        public ComProjectPlantEntity CreateNewPlant(long idProject, long idCompanyLocation, string plantCode, string plantTitle,
            string plantNotes, DateTime creationDate, string documentChecksum, string fileChecksum)
        {
            // When the project already has a plant with this code, that plant is returned
            // unchanged and all other arguments are ignored. Example: three revisions listing
            // plant "P1" create one plant.
            return GetPlantByCode(idProject, plantCode) ?? Saved(new ComProjectPlantEntity(Provider)
            {
                IdProject = idProject, IdCompanyLocation = idCompanyLocation, PlantCode = plantCode, PlantTitle = plantTitle,
                PlantNotes = plantNotes, CreationDate = new DBDateTime(creationDate), DocumentChecksum = documentChecksum,
                FileChecksum = fileChecksum, LastAccessedTime = new DBDateTime(DateTime.UtcNow)
            });
        }

        /// <summary>
        /// Saves a new plant with every value given (as the synchronisation copies one); null when
        /// it cannot be saved.
        /// </summary>
        public ComProjectPlantEntity CreateNewPlant(long idProject, long idCompanyLocation, string plantCode, string plantTitle,
            string plantNotes, DBDateTime creationDate, string documentChecksum, string fileChecksum, int gasUM, int lenghtUM,
            int weightUM, int volumeUM, string posFormulaPrefix, string posFormulaSubfix, string posFormulaAccSeparator,
            int posFormulaFatProgrLenght, int posFormulaAccProgrLenght, bool posFormulaAltProgrAlpha, bool posFormulaFatProgrAlpha,
            bool posFormulaAccProgrAlpha, bool posFormulaFirstAlternativeRowWithAlternativeCode, int gasType, int electricityVolts,
            int electricityFrequency, bool isDeleted, int state, double extimatedTotalValue, double realTotalValue, DateTime lastAccessedTime)
        {
            // creationDate is stored as given, already a DBDateTime, while lastAccessedTime is
            // wrapped here.
            return Saved(new ComProjectPlantEntity(Provider)
            {
                IdProject = idProject, IdCompanyLocation = idCompanyLocation, PlantCode = plantCode, PlantTitle = plantTitle,
                PlantNotes = plantNotes, CreationDate = creationDate, DocumentChecksum = documentChecksum, FileChecksum = fileChecksum,
                GasUM = gasUM, LenghtUM = lenghtUM, WeightUM = weightUM, VolumeUM = volumeUM, PosFormulaPrefix = posFormulaPrefix,
                PosFormulaSubfix = posFormulaSubfix, PosFormulaAccSeparator = posFormulaAccSeparator,
                PosFormulaFatProgrLenght = posFormulaFatProgrLenght, PosFormulaAccProgrLenght = posFormulaAccProgrLenght,
                PosFormulaAltProgrAlpha = posFormulaAltProgrAlpha, PosFormulaFatProgrAlpha = posFormulaFatProgrAlpha,
                PosFormulaAccProgrAlpha = posFormulaAccProgrAlpha,
                PosFormulaFirstAlternativeRowWithAlternativeCode = posFormulaFirstAlternativeRowWithAlternativeCode,
                GasType = gasType, ElectricityVolts = electricityVolts, ElectricityFrequency = electricityFrequency,
                IsDeleted = isDeleted, State = state, ExtimatedTotalValue = extimatedTotalValue, RealTotalValue = realTotalValue,
                LastAccessedTime = new DBDateTime(lastAccessedTime)
            });
        }

        /// <summary>
        /// Removes the plant with its documents and contact links: OK, or what failed.
        /// </summary>
        public Persisting DeletePlant(ComProjectPlantEntity plant)
        {
            if (plant == null)
            {
                // NullThis means there was no plant to remove.
                return Persisting.NullThis;
            }
            // Passing true includes archived revisions, so every document row of the plant is
            // removed, not just the head ones. The first failed removal ends the delete.
            foreach (var document in GetAllDocumentsForAPlant(plant.ID, true))
            {
                var result = ForceDeleteDocument(document);
                if (result != Persisting.OK)
                {
                    return result;
                }
            }
            // Each contact link is removed in turn. Only the removal of the plant row below
            // decides the returned status.
            foreach (var link in GetAllAnnotatedContactsForAPlant(plant.ID))
            {
                Provider.PlantContacts.Remove(link);
            }
            // Returns Remove's own status, which is OK on success, not Deleted.
            return Provider.Plants.Remove(plant);
        }

        public Collection<ComContactsEntity> GetAllContactsForAPlant(long idPlant)
        {
            // Keeps the order of the links and skips links whose contact row is missing.
            return new Collection<ComContactsEntity>(GetAllAnnotatedContactsForAPlant(idPlant)
                .Select(link => Provider.Contacts.GetRowById(link.IdContact)).Where(c => c != null).ToList());
        }

        public Collection<ComPlantContactsEntity> GetAllAnnotatedContactsForAPlant(long idPlant)
        {
            // Returns the link rows themselves, with their notes, rather than the contacts.
            return Provider.PlantContacts.Where(link => link.IdPlant == idPlant);
        }

        public void AssociateContactToAPlant(long idPlant, long idContact, string notes)
        {
            // The result of Save is not returned, so callers cannot tell whether the link was
            // stored.
            new ComPlantContactsEntity(Provider) { IdPlant = idPlant, IdContact = idContact, ProjectContactNotes = notes }.Save();
        }

        #endregion

        #region Documents

        /// <summary>
        /// The plant's document rows, with or without the archived revisions.
        /// </summary>
        public Collection<ComPlantDocumentsEntity> GetAllDocumentsForAPlant(long idPlant, bool withOlderRevisions)
        {
            // With withOlderRevisions false, only rows flagged as head revision are returned, one
            // per file as the flag is kept.
            return Provider.Documents.Where(d => d.IdPlant == idPlant && (withOlderRevisions || d.isHeadRevision));
        }

        /// <summary>
        /// The row of the file's revision in the plant, or null.
        /// </summary>
        public ComPlantDocumentsEntity GetDocument(long idPlant, string fileName, int revision)
        {
            // File name and revision number must both match exactly.
            return Provider.Documents.First(d => d.IdPlant == idPlant && d.DocumentFileName == fileName && d.DocumentRevision == revision);
        }

        public ComPlantDocumentsEntity GetDocumentById(long idDocument)
        {
            return Provider.Documents.First(d => d.ID == idDocument);
        }

        /// <summary>
        /// The head revision of the file in the project, or null; InvalidOperationException when
        /// several plants of the project hold a file of that name.
        /// </summary>
        public ComPlantDocumentsEntity GetDocumentByName(long idProject, string fileName)
        {
            // Only head rows are counted, so one file with revisions 0 to 3 in a single plant
            // still gives one row.
            return Provider.Documents.Where(d => d.IdProject == idProject && d.DocumentFileName == fileName && d.isHeadRevision).SingleOrDefault();
        }

        /// <summary>
        /// Saves a new document row; null when it cannot be saved.
        /// </summary>
        public ComPlantDocumentsEntity CreateNewDocumentForAPlant(long idProject, long idPlant, long idUserOwner, string fileName,
            string title, int revision, bool isDeleted, string template, long idCustomer, long idDocumentType, DBDateTime dateCreation,
            string checksum, long fatherId = -1, long idTicket = -1)
        {
            // The notes, revision notes and operator are empty. fatherId and idTicket default to
            // -1 when omitted.
            return CreateNewDocumentForAPlant(idProject, idPlant, idUserOwner, fileName, title, revision, isDeleted, template,
                idCustomer, idDocumentType, dateCreation, checksum, fatherId, string.Empty, string.Empty, string.Empty, idTicket);
        }

        public ComPlantDocumentsEntity CreateNewDocumentForAPlant(long idProject, long idPlant, long idUserOwner, string fileName,
            string title, int revision, bool isDeleted, string template, long idCustomer, long idDocumentType, DBDateTime dateCreation,
            string checksum, long fatherId, string notes, string revisionNotes, string revisionOperator, long idTicket = -1)
        {
            // LastAccessedTime starts equal to the creation date.
            return Saved(new ComPlantDocumentsEntity(Provider)
            {
                IdProject = idProject, IdPlant = idPlant, IdUserOwner = idUserOwner, DocumentFileName = fileName,
                DocumentTitle = title, DocumentRevision = revision, IsDeleted = isDeleted, Template = template,
                IdCustomer = idCustomer, IdDocumentType = idDocumentType, DateCreation = dateCreation, Checksum = checksum,
                FatherID = fatherId, Notes = notes, RevisionNotes = revisionNotes, RevisionOperator = revisionOperator,
                IdTicket = idTicket, LastAccessedTime = dateCreation
            });
        }

        /// <summary>
        /// Removes the document row: OK, NullThis without a row, Failed when the database refuses.
        /// </summary>
        public Persisting ForceDeleteDocument(ComPlantDocumentsEntity document)
        {
            // Removes only this row; other revisions of the file and the plant stay untouched.
            return Provider.Documents.Remove(document);
        }

        public void SetLastAccessedTimeToNowForADocument(long idDocument)
        {
            // An unknown ID is ignored without any message.
            var document = GetDocumentById(idDocument);
            if (document != null)
            {
                // The access time is stored in UTC, like the other times set to now in this
                // provider.
                document.LastAccessedTime = new DBDateTime(DateTime.UtcNow);
                document.Save();
            }
        }

        #endregion
    }

    /// <summary>
    /// Plain table access to the plant table, used through Provider.Plants above.
    /// </summary>
    internal class ComProjectPlantProvider : TableProvider<ComProjectPlantEntity>
    {
        internal ComProjectPlantProvider(DataBaseProvider provider) : base(provider, TableNames.com_project_plant)
        {
        }
    }

    /// <summary>
    /// Plain table access to the document table, used through Provider.Documents above.
    /// </summary>
    internal class ComPlantDocumentsProvider : TableProvider<ComPlantDocumentsEntity>
    {
        internal ComPlantDocumentsProvider(DataBaseProvider provider) : base(provider, TableNames.com_plant_documents)
        {
        }
    }

    /// <summary>
    /// Plain table access to the plant-contact links, used through Provider.PlantContacts above.
    /// </summary>
    internal class ComPlantContactsProvider : TableProvider<ComPlantContactsEntity>
    {
        internal ComPlantContactsProvider(DataBaseProvider provider) : base(provider, TableNames.com_plant_contacts)
        {
        }
    }
}
