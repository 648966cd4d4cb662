/*
 * DocumentInfo joins one document file on disk (a Document built from a path) with its row in the
 * project database (ComPlantDocumentsEntity). Most properties answer from the file when one is
 * held and fall back to the row otherwise. The constructors find the file from a row, find the row
 * from a file path and a plan or project, or create a new row for a new file. Setters for name,
 * notes, title and owner change the row and save it at once. Delete, Rename, Revision and
 * DecrementRevision change both the file and the row, return success as a bool and log the outcome
 * under the current user's login name.
 */
namespace TorvaTor.Elvero.Documents
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text.RegularExpressions;
    using Databases.Constants;
    using Databases.Provider;
    using Databases.Provider.Com.Entities;
    using TorvaTor.Documents;
    using static TorvaTor.Documents.DocumentTools;
    using Info;
    using Elvero.Constants;
    using Elvero.ContentManagement;
    using Tools;
    using Utils;
    /// <summary>
    /// The project code, manager, cached entity and issue type used throughout are not declared
    /// here, so they come from ProjectElementInfo. _parentManager supplies the database, storage
    /// and permission providers that every lookup goes through.
    /// </summary>
    public class DocumentInfo : ProjectElementInfo, IDisposable, IAccessableContent
    {
        /// <summary>
        /// Matches any character followed by "revs", a slash or backslash, and a digit, so a parent
        /// folder such as "P1\A\.revs\3" counts as a revision folder. RevisionNumber parses the
        /// whole folder name rather than the captured digit.
        /// </summary>
        private static readonly Regex _revisionPathRegExp = new Regex(@".revs[\\/]([0-9])", RegexOptions.IgnoreCase);
        /// <summary>
        /// Stays null when a constructor failed, or was given a plan but no file path. Each getter
        /// checks it before falling back to the database row.
        /// </summary>
        private readonly Document _document;
        private readonly string _planCode;
        /// <summary>
        /// Undefined makes WritePermission work the value out from the user's access level. Any
        /// other value is returned as it is.
        /// </summary>
        private readonly WritePermission _writePermission;
        /// <summary>
        /// The company and contact fields keep the last value read from the database or passed to a
        /// setter. That value is returned whenever the database lookup finds nothing.
        /// </summary>
        private string _companyName;
        private string _companyCode;
        private string _contactName;
        private string _contactCode;
        private string _title;
        private string _notes;
        /// <summary>
        /// Null until CreateLock runs, so Lock returns null before that.
        /// </summary>
        private LockInfo _lockFile;
        /// <summary>
        /// Filled only as the out parameter of TryGetDocumentTemplate, each time TemplateIsRequired
        /// is read.
        /// </summary>
        private DocumentType _templateDocumentType;

        #region Properties
        /// <summary>
        ///     Gets a value indicating whether this instance exists.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance exists; otherwise, <c>false</c>.
        /// </value>
        public bool Exists => _document != null && _document.Exists;

        /// <summary>
        ///     Gets the size.
        /// </summary>
        /// <value>
        ///     The size.
        /// </value>
        public long Size => _document?.Size ?? -1;

        /// <summary>
        /// Comes from the file object when one is held, otherwise from the row's file name, and is
        /// null when neither exists.
        /// </summary>
        public string Name
        {
            get
            {
                if ((_document != null))
                {
                    return _document.Name;
                }
                return DatabaseEntity == null ? null : DatabaseEntity.DocumentFileName;
            }
            internal set
            {
                // Builds the target path by replacing the current name inside the full path, so
                // "C:\P\A\Plan.pdf" renamed to "Draw.pdf" becomes "C:\P\A\Draw.pdf". If the move
                // reports failure, the row is left untouched.
                if (!_document.MoveTo(_document.FullName.Replace(Name, value)))
                {
                    return;
                }

                // Reading DatabaseEntity refreshes the cached row first, so the new name is set on
                // that fresh object. DatabaseEntityUnsafe then saves the same object.
                DatabaseEntity.DocumentFileName = value;
                DatabaseEntityUnsafe.Save();
            }
        }

        /// <summary>
        /// Returns the database recorded note for the last revision.
        /// </summary>
        public string RevisionNotes => (DatabaseEntitySafe == null) ? string.Empty : DatabaseEntity.RevisionNotes;

        /// <summary>
        /// Returns the database recorded operator name for the last revision.
        /// </summary>
        public string RevisionOperator => (DatabaseEntitySafe == null) ? string.Empty : DatabaseEntity.RevisionOperator;

        /// <summary>
        ///     Gets the code.
        /// </summary>
        /// <value>
        ///     The code.
        /// </value>
        public override string Code { get { return Name; } }

        /// <summary>
        /// Semantic helper property, it returns the name of the project to which the document belongs.
        /// </summary>
        public override string ProjectCode { get { return _projectCode; } }

        /// <summary>
        /// Gets if the document type has a requirement.
        /// </summary>
        public bool TemplateIsRequired => DocumentTools.TryGetDocumentTemplate(DocumentType, out _templateDocumentType);

        /// <summary>
        /// Get the full path of the template of the document, which is used to generate our revisions
        /// </summary>
        public string TemplateFullPath
        {
            // Each read queries the database again through DatabaseEntity. Returns an empty
            // string, not null, when no row is found.
            get { return DatabaseEntity == null ? string.Empty : DatabaseEntity.Template; }
        }

        /// <summary>
        /// Every occurrence of the extension is removed, so "Plan.pdf" gives "Plan"; a name without
        /// one stays whole.
        /// </summary>
        public string ShortName => string.IsNullOrEmpty(Extension) ? Name : Name.Replace(Extension, string.Empty);

        /// <summary>
        /// The file's own path wins. Without a file, the path is rebuilt as the project folder,
        /// then the plan code, then the row's file name, which is the head-revision layout the
        /// first constructor uses.
        /// </summary>
        public override string FullPath
        {
            get
            {
                if (_document != null)
                {
                    return _document.FullName;
                }
                if (DatabaseEntity == null)
                {
                    return null;
                }

                var planDirPath = _parentManager.StorageProvider.GetCombinedPath(_projectCode);
                return _parentManager.StorageProvider.GetCombinedPaths(planDirPath, _planCode,
                    DatabaseEntity.DocumentFileName);
            }
        }

        /// <summary>
        /// Null without a file object; Rename falls back to an empty folder in that case.
        /// </summary>
        public string ParentFolder => _document == null ? null : FileTools.FileGetParentPath(_document.FullName);

        /// <summary>
        /// With no cached row, tries to find one by project code and Name and caches it, so later
        /// reads skip the search. Returns -1 when the database cannot connect, the project is
        /// unknown, or the lookup throws InvalidOperationException.
        /// </summary>
        public long Id
        {
            get
            {
                if (DatabaseEntity != null)
                {
                    return DatabaseEntity.ID;
                }
                if (_parentManager.DatabaseProvider.CanConnect)
                {
                    // The -1 start value is overwritten at once; only a positive project id leads
                    // to the document search.
                    var projectId = -1L;
                    projectId = _parentManager.DatabaseProvider.Projects.GetProjectIdFromCode(ProjectCode);
                    if (projectId > 0)
                    {
                        try
                        {
                            DatabaseEntity = _parentManager.DatabaseProvider.Projects.GetDocumentByName(projectId, Name);
                        }
                        catch (InvalidOperationException)
                        {
                            DatabaseEntity = null;
                        }
                    }
                    if (DatabaseEntity != null)
                    {
                        return DatabaseEntity.ID;
                    }
                }
                return -1;
            }
        }

        /// <summary>
        /// When a file object is held, the file is hashed with SHA-1 on every read. Otherwise the
        /// checksum stored in the row is used, or an empty string without a row. Both hash fields
        /// receive the same value.
        /// </summary>
        public string DocumentChecksum
        {
            get
            {
                if (_document != null)
                {
                    _hashOfDocuments = FileTools.FileGetHash(_document.FullName, HashTypes.Sha1);
                }
                else if (DatabaseEntity != null)
                {
                    _hashOfDocuments = DatabaseEntity.Checksum;
                }
                else
                {
                    _hashOfDocuments = string.Empty;
                }

                _hashOfFiles = _hashOfDocuments;
                return _hashOfDocuments;
            }
        }

        /// <summary>
        /// Goes through DocumentChecksum, so it also rehashes the file on every read.
        /// </summary>
        public string FileChecksum => DocumentChecksum;

        /// <summary>
        /// Uses the file's access time when available, then the row's last-modify date. The row
        /// value is cast to DateTime.
        /// </summary>
        public override DateTime? LastAccessTime
        {
            get
            {
                if (_document != null)
                {
                    if (_document.LastAccessTime != null) return _document.LastAccessTime;
                }
                return DatabaseEntity != null ? new DateTime?((DateTime)DatabaseEntity.DateLastModify) : null;
            }
        }

        /// <summary>
        /// Unlike the other time properties, the row's creation date wins over the file's creation
        /// time.
        /// </summary>
        public override DateTime? CreationTime
        {
            get
            {
                if (DatabaseEntity != null)
                {
                    return new DateTime?((DateTime)DatabaseEntity.DateCreation);
                }
                if (_document != null)
                {
                    if (_document.CreationTime != null) return _document.CreationTime;
                }
                return null;
            }
        }

        /// <summary>
        /// Same order as LastAccessTime: the file's write time first, then the row's last-modify
        /// date.
        /// </summary>
        public override DateTime? LastWriteTime
        {
            get
            {
                if (_document != null)
                {
                    if (_document.LastWriteTime != null) return _document.LastWriteTime;
                }
                return DatabaseEntity != null ? new DateTime?((DateTime)DatabaseEntity.DateLastModify) : null;
            }
        }

        /// <summary>
        /// Keeps the leading dot, as Path.GetExtension does. "Plan.pdf" gives ".pdf", and a name
        /// without a dot gives an empty string.
        /// </summary>
        public string Extension
        {
            get
            {
                if (_document != null)
                {
                    return _document.Extension;
                }
                return DatabaseEntity != null ? System.IO.Path.GetExtension(DatabaseEntity.DocumentFileName) : null;
            }
        }

        public ProjectProvider.DocumentRelatedIssue DocumentIssue
        {
            get { return _issueType; }
        }

        /// <summary>
        /// A known type on the file wins. Otherwise the row's type id is compared, in order, with
        /// the provider's ids for offer, drawing, order and sketch, and each comparison asks the
        /// provider again. Any other id gives Unknown.
        /// </summary>
        public DocumentType DocumentType
        {
            get
            {
                if (_document != null && _document.DocumentType != DocumentType.Unknown)
                    return _document.DocumentType;

                if (DatabaseEntity != null)
                {
                    if (DatabaseEntityUnsafe.IdDocumentType == _parentManager.DatabaseProvider.DocumentType.GetIdOfOfferType())
                        return DocumentType.Offer;

                    if (DatabaseEntityUnsafe.IdDocumentType == _parentManager.DatabaseProvider.DocumentType.GetIdOfDrawingType())
                        return DocumentType.Drawing;

                    if (DatabaseEntityUnsafe.IdDocumentType == _parentManager.DatabaseProvider.DocumentType.GetIdOfOrderType())
                        return DocumentType.Order;

                    if (DatabaseEntityUnsafe.IdDocumentType == _parentManager.DatabaseProvider.DocumentType.GetIdOfSketchType())
                        return DocumentType.Sketch;
                }


                return DocumentType.Unknown;
            }
        }

        public LockInfo Lock => _lockFile;

        /// <summary>
        /// The lookup keeps the extension's leading dot, as the lock table's keys do, so ".moff"
        /// is lockable. A null or blank extension looks up the empty string.
        /// </summary>
        public bool IsLockable => DocumentLockExtensions.ContainsKey(string.IsNullOrWhiteSpace(Extension) ? string.Empty : Extension);

        /// <summary>
        /// Null for documents built from a project rather than a plan.
        /// </summary>
        public string PlanCode => _planCode;

        /// <summary>
        /// Every read reloads the notes from the row. Without a row it returns an empty string,
        /// even after a set.
        /// </summary>
        public override string Notes
        {
            get
            {
                _notes = DatabaseEntity != null ? DatabaseEntity.Notes : string.Empty;
                return _notes;
            }
            // The value is cached and, when a row exists, saved to the database at once.
            internal set
            {
                _notes = value;
                if (DatabaseEntity != null)
                {
                    DatabaseEntity.Notes = _notes;
                    DatabaseEntityUnsafe.Save();
                }
            }
        }

        /// <summary>
        /// The row's title is used only when the row belongs to a plant, meaning IdPlant is
        /// positive; otherwise the file name without its extension is used.
        /// </summary>
        public override string Title
        {
            get
            {
                _title = DatabaseEntity != null && DatabaseEntity.IdPlant > 0
                    ? DatabaseEntity.DocumentTitle
                    : ShortName;
                return _title;
            }
            internal set
            {
                _title = value;
                if (DatabaseEntity != null)
                {
                    DatabaseEntity.DocumentTitle = _title;
                    DatabaseEntityUnsafe.Save();
                }
            }
        }

        /// <summary>
        /// Follows row, then plant, then company location, then corporate name, reading the
        /// database each time. Any missing link leaves the cached value, so a name passed to the
        /// setter survives. Blank values passed to the setter are ignored.
        /// </summary>
        public override string CompanyName
        {
            get
            {
                if (DatabaseEntity != null && DatabaseEntity.ID > 0)
                {
                    var plant = _parentManager.DatabaseProvider.Projects.GetPlantById(DatabaseEntity.IdPlant);

                    // Try to get the company used and the document in relation
                    if (plant != null && plant.IdCompanyLocation > 0)
                    {
                        var location = _parentManager.DatabaseProvider.Companies.GetLocationById(plant.IdCompanyLocation);

                        if (location != null)
                            _companyName = location.CorporateName;
                    }
                }
                return _companyName;
            }
            internal set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    _companyName = value;
                }
            }
        }

        /// <summary>
        /// Same chain as CompanyName, but it is gated on IdPlant instead of the row ID and returns
        /// the location's hash code. It has no setter, so without the chain it stays null.
        /// </summary>
        public override string CompanyUID
        {
            get
            {
                if (DatabaseEntity != null && DatabaseEntity.IdPlant > 0)
                {
                    var plant = _parentManager.DatabaseProvider.Projects.GetPlantById(DatabaseEntity.IdPlant);

                    // Try to get the company used and the document in relation
                    if (plant != null && plant.IdCompanyLocation > 0)
                    {
                        var location = _parentManager.DatabaseProvider.Companies.GetLocationById(plant.IdCompanyLocation);

                        if (location != null)
                            _companyCode = location.HashCode;
                    }
                }

                return _companyCode;
            }
        }

        /// <summary>
        /// Follows the row's customer id to the contact row; a blank value passed to the setter is
        /// ignored.
        /// </summary>
        public string ContactName
        {
            get
            {
                if (DatabaseEntity != null && DatabaseEntity.IdCustomer > 0)
                {
                    var customer = _parentManager.DatabaseProvider.Contacts.GetRowById(DatabaseEntity.IdCustomer);
                    if (customer != null)
                        _contactName = customer.NameContact;
                }
                return _contactName;
            }
            internal set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    _contactName = value;
                }
            }
        }

        /// <summary>
        /// Same lookup as ContactName, returning the contact's hash code.
        /// </summary>
        public override string ContactUID
        {
            get
            {
                if (DatabaseEntity != null && DatabaseEntity.IdCustomer > 0)
                {
                    var customer = _parentManager.DatabaseProvider.Contacts.GetRowById(DatabaseEntity.IdCustomer);
                    if (customer != null)
                        _contactCode = customer.HashCode;
                }
                return _contactCode;
            }
        }

        /// <summary>
        ///     Returns the rev number using the path to determine the revision number. Returns 0 if no revision number could be
        ///     determined.
        /// </summary>
        public int RevisionNumber
        {
            // For a file in "...\A\.revs\3\Plan.pdf", the parent folder matches the pattern and
            // "3" parses to 3. A folder name that is not a number parses to 0. A file directly in
            // the plan folder takes the plan's TopRevision number. Any other location, or no file
            // object, gives 0.
            get
            {
                var revnr = 0;
                if (_document != null)
                {
                    // Get the parent and analyse it
                    var parentPath = FileTools.FileGetParentPath(_document.FullName);

                    if (_revisionPathRegExp.Match(parentPath).Success)
                    {
                        int.TryParse(FileTools.GetNameOfDirectory(parentPath), out revnr);
                        return revnr;
                    }

                    // Check if it is in the main custom document dir, as a TopRevision
                    var planDirPath = _parentManager.StorageProvider.GetCombinedPaths(_parentManager.StorageProvider.BasePath, ProjectCode, PlanCode);
                    // A plain string equality, so the parent path must match the combined plan
                    // path exactly, including case and separators.
                    if ((!string.IsNullOrWhiteSpace(planDirPath)) && (parentPath.Equals(planDirPath)))
                    {
                        var planit = _parentManager.GetPlanByCodes(ProjectCode, PlanCode);
                        if (planit?.TopRevision != null)
                            revnr = planit.TopRevision.Number;
                    }
                }

                return revnr;
            }
        }

        /// <summary>
        /// The getter queries the database again through DatabaseEntitySafe. The setter only
        /// replaces the cached object.
        /// </summary>
        public ComPlantDocumentsEntity DatabaseEntity
        {
            get
            {
                return (ComPlantDocumentsEntity)DatabaseEntitySafe;
            }
            set
            {
                DatabaseEntityUnsafe = value;
            }
        }

        /// <summary>
        /// Each read queries the database again. If an entity is cached, the query uses its plant,
        /// file name and revision; otherwise, when a file object is held, it uses the plan codes,
        /// Name and RevisionNumber (without one, Name reads this entity). The result replaces the
        /// cache. If Projects is null, the cached entity is returned unchanged. The setter only
        /// replaces the cache.
        /// </summary>
        internal override EntityWithID DatabaseEntitySafe
        {
            get
            {
                if (_parentManager.DatabaseProvider.Projects != null)
                {
                    if (DatabaseEntityUnsafe != null)
                    {
                        // A null result clears the cache, so the next read falls back to searching
                        // by plan codes and the file name.
                        _dbEntity = _parentManager.DatabaseProvider.Projects.GetDocument(DatabaseEntityUnsafe.IdPlant, DatabaseEntityUnsafe.DocumentFileName,
                                                                                      DatabaseEntityUnsafe.DocumentRevision);
                    }
                    else if (_document != null)
                    {
                        var plant = _parentManager.DatabaseProvider.Projects.GetPlantByCode(ProjectCode, PlanCode);
                        if (plant != null)
                        {
                            _dbEntity = _parentManager.DatabaseProvider.Projects.GetDocument(plant.ID, Name, RevisionNumber);
                        }
                    }
                }
                return _dbEntity;
            }
            set { _dbEntity = value; }
        }

        /// <summary>
        /// Returns the cached object with no query, so members that use it see whatever the last
        /// read or assignment left there.
        /// </summary>
        internal ComPlantDocumentsEntity DatabaseEntityUnsafe
        {
            get
            {
                return (ComPlantDocumentsEntity)_dbEntity;
            }
            set
            {
                _dbEntity = value;
            }
        }

        public override Databases.Constants.FieldConstrains.UsersOwnageItemType UsersOwnageItemType
        {
            get
            {
                return Databases.Constants.FieldConstrains.UsersOwnageItemType.Document;
            }
        }

        /// <summary>
        /// Example: with EditOwnData, a row owned by another user, and no override for the current
        /// user, the result is Denied. With EditGroupMembersData and a group-mate owner, it is
        /// Allowed. An owner id of -1 always allows.
        /// </summary>
        public override WritePermission WritePermission
        {
            get
            {
                if (_writePermission != WritePermission.Undefined)
                {
                    return _writePermission;
                }
                // Reading DocumentType can itself ask the database for the type ids.
                var level = ProjectManager.GetCurrentUserAccessLevelForDocumentType(DocumentType);

                switch (level.Write)
                {
                    case Databases.Constants.FieldConstrains.WritePermissions.NoWrite:
                        return WritePermission.Denied;

                    case Databases.Constants.FieldConstrains.WritePermissions.EditEverything:
                        return WritePermission.Allowed;

                    case Databases.Constants.FieldConstrains.WritePermissions.EditOwnData:
                    case Databases.Constants.FieldConstrains.WritePermissions.EditGroupMembersData:
                    {
                        var curUser = _parentManager.PermissionProvider.CurrentUser;
                        // The ownership checks use the cached row without requerying it, and are
                        // skipped when there is no cached row or no current user.
                        if (_dbEntity != null && curUser != null)
                        {
                            if ((DatabaseEntityUnsafe.IdUserOwner == -1) || (DatabaseEntityUnsafe.IdUserOwner == curUser.ID))
                            {
                                return WritePermission.Allowed;
                            }
                            if (_parentManager.PermissionProvider.IsCurrentUserAccessCouldBeOverriddenForContentItem(this))
                            {
                                return WritePermission.Allowed;
                            }
                        }

                        // EditOwnData stops here. Only EditGroupMembersData goes on to the
                        // group-mate check.
                        if (Databases.Constants.FieldConstrains.WritePermissions.EditOwnData == level.Write)
                        {
                            return WritePermission.Denied;
                        }

                        if (_dbEntity != null && curUser != null)
                        {
                            if ((DatabaseEntityUnsafe.IdUserOwner == -1) || (_parentManager.PermissionProvider.CurrentUserAndUserAreGroupMates(DatabaseEntityUnsafe.IdUserOwner)))
                            {
                                return WritePermission.Allowed;
                            }
                        }

                        return WritePermission.Denied;
                    }
                        
                    default:
                        // Reached only while the stored value is Undefined, so Undefined is
                        // returned for any other write level.
                        return _writePermission;
                }
            }
        }

        /// <summary>
        /// Returns -1 without a row.
        /// </summary>
        public override long UserOwnerId
        {
            get
            {
                return DatabaseEntity == null ? -1 : DatabaseEntity.IdUserOwner;
            }
            set
            {
                // Rejects zero and negative ids. A valid id is saved only when a row exists and
                // the id differs, otherwise nothing happens.
                if (value <= 0)
                    throw new ArgumentException("New ID value is invalid, must be a greater than 0");

                if (DatabaseEntity != null && DatabaseEntity.IdUserOwner != value)
                {
                    DatabaseEntity.IdUserOwner = value;
                    DatabaseEntityUnsafe.Save();
                }
            }
        }

        #endregion

        #region constructors

        public DocumentInfo(ProjectManager parentManager, ComPlantDocumentsEntity documentEntity, string planCode,
            string projectCode, WritePermission writeAccess = WritePermission.Undefined, ProjectProvider.DocumentRelatedIssue issueType = ProjectProvider.DocumentRelatedIssue.None)
        {
            _writePermission = writeAccess;
            _parentManager = parentManager;
            // Without an entity the issue type is set to HasNoFolder, whatever issueType was
            // passed.
            if (documentEntity == null)
            {
                try
                {
                    string originalFile = "";
                    _projectCode = projectCode;
                    _planCode = planCode;

                    // Store the entity
                    DatabaseEntity = documentEntity;

                    _issueType = ProjectProvider.DocumentRelatedIssue.HasNoFolder;

                    try
                    {
                        originalFile = _parentManager.DatabaseProvider.Offer(documentEntity.ID).OriginalFileFullPath;
                    }
                    catch (Exception)
                    {
                    }

                    _document = new Document(new System.IO.FileInfo(originalFile));
                }
                catch (Exception e)
                {
                    // Errors are logged, not rethrown, so the object can exist with no file
                    // object.
                    Logger.Error(e, "DocumentInfo, DocumentInfo(document, planCode, projectCode)");
                }
            }
            else
            {
                try
                {
                    _projectCode = projectCode;
                    _planCode = planCode;

                    // Store the entity
                    DatabaseEntity = documentEntity;

                    _issueType = issueType;

                    // Select the right path (offer, or normal file)
                    var planDirPath = _parentManager.StorageProvider.GetCombinedPath(projectCode);

                    // A negative plant id places the file under the offers folder read from the
                    // user ini settings, with "\TempOffer\" appended.
                    if (documentEntity.IdPlant < 0)
                    {
                        planDirPath = TorvaTor.Tools.SettingsProvider.Software.Ini.GetValue(UserIniValues.TEMP_OFFERS_PATH) + "\\TempOffer\\";
                    }

                    planDirPath = documentEntity.isHeadRevision
                                      ? _parentManager.StorageProvider.GetCombinedPaths(planDirPath, planCode, documentEntity.DocumentFileName)
                                      : _parentManager.StorageProvider.GetCombinedPaths(planDirPath, planCode, ".revs", documentEntity.DocumentRevision.ToString(CultureInfo.InvariantCulture),
                                                                                        documentEntity.DocumentFileName);

                    _document = new Document(new System.IO.FileInfo(planDirPath));
                }
                catch (Exception e)
                {
                    Logger.Error(e, "DocumentInfo, DocumentInfo(document, planCode, projectCode)");
                }
            }
        }

        /// <summary>
        /// Needs a plan or a file path, otherwise throws ArgumentNullException. A row is looked up
        /// only when the plan, its project and the file all exist, and the revision argument
        /// selects which revision's row.
        /// </summary>
        public DocumentInfo(ProjectManager projectManager, string filePath, PlanInfo plan, int revision, ProjectProvider.DocumentRelatedIssue issueType = ProjectProvider.DocumentRelatedIssue.None)
        {
            _parentManager = projectManager;

            if ((plan != null) || (!string.IsNullOrEmpty(filePath)))
            {
                try
                {
                    if (!string.IsNullOrEmpty(filePath))
                    {
                        _document = new Document(new System.IO.FileInfo(filePath));
                    }
                    if (plan != null)
                    {
                        _projectCode = plan.ProjectCode;
                        _planCode = plan.Code;
                    }
                    _issueType = issueType;

                    if (plan != null)
                    {
                        var project = _parentManager.DatabaseProvider.Projects.GetRowByCode(plan.ProjectCode);
                        if ((project != null) && (project.ID > 0))
                        {
                            try
                            {
                                var plant = _parentManager.DatabaseProvider.Projects.GetPlantByCode(plan.ProjectCode, plan.Code);

                                // A missing plant or file object leaves the entity null instead of
                                // querying.
                                DatabaseEntity = plant == null || _document == null ? null : _parentManager.DatabaseProvider.Projects.GetDocument(plant.ID, _document.Name, revision);
                            }
                            catch (InvalidOperationException)
                            {
                                DatabaseEntity = null;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Later failures are logged, and the object keeps whatever fields were set
                    // before the error.
                    Logger.Error(e, "DocumentInfo, DocumentInfo(filePath, plan)");
                }
            }
            else
            {
                throw new ArgumentNullException();
            }
        }

        /// <summary>
        /// Needs both a project and a file path. The plan code stays null, and the row is searched
        /// by file name within the whole project, with no revision.
        /// </summary>
        public DocumentInfo(ProjectManager projectManager, string filePath, ProjectInfo project, ProjectProvider.DocumentRelatedIssue issueType = ProjectProvider.DocumentRelatedIssue.None)
        {
            _parentManager = projectManager;

            if ((project != null) && (!string.IsNullOrEmpty(filePath)))
            {
                try
                {
                    _document = new Document(new System.IO.FileInfo(filePath));
                    _projectCode = project.Code;
                    _planCode = null;
                    _issueType = issueType;
                    var id = _parentManager.DatabaseProvider.Projects.GetProjectIdFromCode(project.Code);
                    if (id > 0)
                    {
                        try
                        {
                            DatabaseEntity = _parentManager.DatabaseProvider.Projects.GetDocumentByName(id, _document.Name);
                        }
                        catch (InvalidOperationException)
                        {
                            DatabaseEntity = null;
                        }
                    }
                }
                catch (Exception e)
                {
                    Logger.Error(e, "DocumentInfo, DocumentInfo(filePath, plan)");
                }
            }
            else
            {
                throw new ArgumentNullException();
            }
        }

        /// <summary>
        /// Create a document, linked to a plan and to a project
        /// </summary>
        public DocumentInfo(ProjectManager projectManager, long projectId, long planId, long customerId, long companyId
            , string fileName, int revision = -1, string title = "", string templatePath = "", IEnumerable<DocumentInfo> parents = null, IEnumerable<DocumentInfo> children = null)
        {
            _parentManager = projectManager;

            // Project, plan and customer ids must be at least 1, the file name non-blank and the
            // revision 0 or more. The revision defaults to -1, so callers must pass one
            // explicitly, or the constructor throws ArgumentNullException.
            if (!((projectId < 1) || (planId < 1) || (customerId < 1) || (string.IsNullOrWhiteSpace(fileName)) || (revision < 0)))
            {
                try
                {
                    var plantit = _parentManager.DatabaseProvider.Projects.GetPlantById(planId);
                    var company = _parentManager.DatabaseProvider.Companies.GetRowById(companyId);
                    var customer = _parentManager.DatabaseProvider.Contacts.GetRowById(customerId);

                    _projectCode = _parentManager.DatabaseProvider.Projects.GetProjectCodeFromId(projectId);
                    _planCode = plantit.PlantCode;
                    _issueType = ProjectProvider.DocumentRelatedIssue.None;

                    // The new file's path is the storage base path, then the project code, plan
                    // code and file name.
                    var filePath = projectManager.StorageProvider.GetCombinedPaths(projectManager.StorageProvider.BasePath, _projectCode, _planCode, fileName);
                    _document = new Document(new System.IO.FileInfo(filePath));


                    if (_document != null)
                    {
                        if (parents != null)
                        {
                            // Parents and children are linked through their file objects before
                            // the row is created.
                            foreach (var parent in parents)
                            {
                                _document.AddParent(parent._document);
                            }
                        }
                        if (children != null)
                        {
                            foreach (var child in children)
                            {
                                _document.AddChild(child._document);
                            }
                        }
                    }

                    // The row records the current user as owner, the file's document type and the
                    // current UTC time. If any step throws, the error is only logged and
                    // DatabaseEntity stays unset.
                    DatabaseEntity =
                        _parentManager.DatabaseProvider.Projects.CreateNewDocumentForAPlant(projectId, planId,
                            _parentManager.DatabaseProvider.Users.GetCurrentUserEntity().ID, _document.Name, title,
                            revision, false, templatePath, customerId, (long)_document.DocumentType, (DBDateTime)DateTime.UtcNow, "");
                }
                catch (Exception e)
                {
                    Logger.Error(e, "DocumentInfo, DocumentInfo(projectId, planId, customerId, fileName, revision, [title], [templatePath])");
                }
            }
            else
            {
                throw new ArgumentNullException();
            }
        }

        ~DocumentInfo()
        {
            Dispose();
        }
        #endregion

        #region icontent methods
        /// <summary>
        /// Any previous lock info is replaced. Returns whether the lock exists right after it is
        /// created.
        /// </summary>
        public bool CreateLock()
        {
            _lockFile = new LockInfo(this);
            return _lockFile.Exists;
        }

        public void Dispose()
        {
        }
        #endregion

        #region content methods
        /// <summary>
        /// The row is deleted first for documents with a document extension. If that fails, the
        /// file is neither backed up nor deleted. A failed backup does not stop the deletion.
        /// </summary>
        public bool Delete(bool makeBackup = false)
        {
            // Falls back to "Unknown" when the database cannot connect or there is no current
            // user.
            var label = _parentManager.DatabaseProvider.CanConnect && _parentManager.DatabaseProvider.Users.GetCurrentUserEntity() != null ? _parentManager.DatabaseProvider.Users.GetCurrentUserEntity().LoginName : "Unknown";
            var oldDocumentPath = FullPath;

            if (ProjectManager.HasDocumentExtension(this))
            {
                if (DatabaseEntity == null || DatabaseEntity.Delete() != Flags.Persisting.Success)
                {
                    Logger.Info("Elvero user <" + label + "> failed to delete the following document:" + oldDocumentPath, "DocumentInfo, Delete");
                    return false;
                }
            }

            if (makeBackup) // For version control etc...
            {
                // The backup name is the short name, the current ticks and the extension with its
                // dot, for example "Plan-<ticks>-.pdf", under BackupPath\project\plan.
                var backupPath = _parentManager.StorageProvider.GetCombinedPaths(_parentManager.StorageProvider.BackupPath, ProjectCode, PlanCode, $"{ShortName}-{DateTime.Now.Ticks}-{Extension}");
                if (_parentManager.StorageProvider.FileCopyToFile(oldDocumentPath, backupPath, true, false, false))
                {
                    Logger.Info(string.Format("The following file has been backuped (from {0} to {1})", oldDocumentPath, backupPath), "DocumentInfo, Delete");
                }
            }

            // Try to do the delete operation
            if (!System.IO.File.Exists(oldDocumentPath) || (_document != null && _document.Delete()))
            {
                // A missing file counts as deleted. For offers, the matching "<name>_thumb.pdf" in
                // the top revision is deleted too, through its own Delete.
                if (DocumentType == DocumentType.Offer)
                {
                    var offerThumnailDocument = _parentManager.GetDocumentByCodesFromTopRevision(_projectCode, _planCode, $"{ShortName}_thumb.pdf");
                    if (offerThumnailDocument != null)
                    {
                        offerThumnailDocument.Delete();
                    }
                }
                Logger.Info("Elvero user <" + label + "> has successfully deleted the following document:" + oldDocumentPath, "DocumentInfo, Delete");
                return true;
            }

            return false;
        }

        /// <summary>
        /// Needs a non-blank name and a database connection. Without either, only an error is
        /// logged and false is returned.
        /// </summary>
        public bool Rename(string newFileName)
        {
            if (!string.IsNullOrWhiteSpace(newFileName) && _parentManager.DatabaseProvider.CanConnect)
            {
                var label = _parentManager.DatabaseProvider.Users.GetCurrentUserEntity() != null ? _parentManager.DatabaseProvider.Users.GetCurrentUserEntity().LoginName : "Unknown";

                #region work on the layer of the document

                // The file takes the new name in its folder and the row with it (Name); an
                // existing file of that name is left alone.
                var newFilePath = System.IO.Path.Combine(ParentFolder ?? string.Empty, newFileName);
                // The rename needs both a row and a file object. A DocumentException raised by the
                // rename is swallowed and falls through to the warning below.
                if ((DatabaseEntity != null) && (_document != null) && !System.IO.File.Exists(newFilePath))
                {
                    try
                    {
                        Name = newFileName;
                        Logger.Info("Elvero user <" + label + "> has successfully renamed the following document:" + _document.FullName + " to " + newFileName, "DocumentInfo, Rename");

                        return true;
                    }
                    catch (DocumentException)
                    {
                    }

                }
                Logger.Warning("Elvero user <" + label + "> failed to rename the following document:" + FullPath, "DocumentInfo, Rename");
                return false;

                #endregion

            }

            Logger.Error("Failed to rename the following file: " + FullPath, "");
            return false;
        }

        /// <summary>
        /// Example: with the row at revision 3, the archived row for revision 2 is force-deleted,
        /// then this row is set to 2 and saved. Returns false with no row, no connection, or a
        /// failed delete.
        /// </summary>
        public bool DecrementRevision()
        {
            if ((DatabaseEntity != null) && (_parentManager.DatabaseProvider.CanConnect))
            {
                var newRev = (DatabaseEntity.DocumentRevision - 1);
                var existingDoc = _parentManager.DatabaseProvider.Projects.GetDocument(DatabaseEntity.IdPlant, DatabaseEntity.DocumentFileName,
                                                                                    newRev);

                if (_parentManager.DatabaseProvider.Projects.ForceDeleteDocument(existingDoc) == Flags.Persisting.Success)
                {
                    DatabaseEntity.DocumentRevision = newRev;
                    return DatabaseEntityUnsafe.Save() == Flags.Persisting.Success;
                }
            }
            return false;
        }

        /// <summary>
        /// Example: with the row at revision 4, it becomes 5 and takes the new note and operator.
        /// The file is then copied to newFileName, and a row for revision 4 is found or rebuilt
        /// with the old note and operator and marked Ended.
        /// </summary>
        public bool Revision(string operatorName, string note, string newFileName, string oldFileName)
        {
            if ((!string.IsNullOrWhiteSpace(newFileName)) && _parentManager.DatabaseProvider.CanConnect)
            {
                var label = _parentManager.DatabaseProvider.Users.GetCurrentUserEntity() != null ? _parentManager.DatabaseProvider.Users.GetCurrentUserEntity().LoginName : "Unknown";
                var document = DatabaseEntity;

                #region work on the layer of the document

                if (document != null)
                {
                    var copyDoc = false;
                    // The old note, operator and revision are captured before they are
                    // overwritten, so the archived row can keep them.
                    var oldNote = document.RevisionNotes;
                    var oldOp = document.RevisionOperator;
                    var oldRevision = document.DocumentRevision;
                    document.DocumentRevision++;
                    if (!copyDoc)
                    {
                        document.RevisionNotes = note;
                        document.RevisionOperator = operatorName;
                    }
                    // Nothing further happens unless the incremented row saves successfully.
                    if (document.Save() == Flags.Persisting.Success)
                    {
                        //Copy the file if needed
                        if (!copyDoc && (_document != null))
                        {
                            _document.CopyTo(newFileName);
                        }

						#region old unfreeze offer code
						try
                        {
						 if (document.isHeadRevision)
                            {
								// An offer is recognised by its type id or by a file name ending
								// in the first offer extension. Its data is frozen, saved and
								// disconnected, and any exception is ignored.
								if ((document.IdDocumentType == _parentManager.DatabaseProvider.DocumentType.GetIdOfOfferType())
                                    || (document.DocumentFileName.EndsWith(TorvaTor.Documents.DocumentTools.ToExtension(TorvaTor.Documents.DocumentTools.DocumentType.Offer)[0])))
                                {

                                    _parentManager.DatabaseProvider.Offer(document.ID).SetFreezeAll(true);
									_parentManager.DatabaseProvider.Offer(document.ID).SaveOffer(true);
									_parentManager.DatabaseProvider.Offer(document.ID).Disconnect(true);
                                }
                            }
                        }
                        catch
                        {
                            //do nothing, it is a fail safe
                        }
						#endregion
						
                        if (!copyDoc)
                        {
                            #region build/save the new revision

                            // Create a new timestamped entity (new one, this is important)
                            var existingDoc = _parentManager.DatabaseProvider.Projects.GetDocument(document.IdPlant,
                                document.DocumentFileName,
                                oldRevision);
                            if (existingDoc == null)
                            {
                                existingDoc =
                                    _parentManager.DatabaseProvider.Projects.CreateNewDocumentForAPlant(document.IdProject, document.IdPlant,
                                        document.IdUserOwner,
                                        document.DocumentFileName, document.DocumentTitle, oldRevision,
                                        document.IsDeleted,
                                        document.Template, document.IdCustomer, document.IdDocumentType,
                                        document.DateCreation, document.Checksum, document.FatherID, string.Empty, oldNote, oldOp);
                            }

                            // The current row gets a fresh creation date; the result of this save
                            // is not checked.
                            document.DateCreation = new DBDateTime(DateTime.UtcNow);
                            document.Save();

                           

                            #endregion

                            #region copy old document in new revision

                            if (existingDoc != null)
                            {
                                // Ended marks the archived revision. If saving it fails, the
                                // method returns false even though the current row was already
                                // incremented and saved.
                                existingDoc.DocumentState = Databases.Constants.FieldConstrains.PlantDocumentState.Ended;

                                if (existingDoc.Save() != Flags.Persisting.Success)
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                return false;
                            }

                            #endregion
                        }

                        #region report the success

                        Logger.Info("Elvero user <" + label + "> has successfully deleted the following document:" + _document.FullName, "DocumentInfo, Delete");
                        return true;

                        #endregion
                    }
                }
                else
                {
                    // Without a row, the method copies oldFileName to newFileName and returns the
                    // result of that copy.
                    if (!string.IsNullOrWhiteSpace(oldFileName))
                    {
                        return FileTools.FileCopyToFile(oldFileName, newFileName, true, false, false);
                    }
                    Logger.Warning("Elvero user <" + label + "> failed to delete the following document:" + FullPath, "DocumentInfo, Delete");
                }

                #endregion

            }
            else
            {
                // Reached when newFileName is blank or the database cannot connect.
                Logger.Error("Failed to rename the following file: " + FullPath, "");
            }
            return false;

        }
        #endregion
    }
}
