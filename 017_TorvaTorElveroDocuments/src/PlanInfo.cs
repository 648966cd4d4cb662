/*
 * Represents one plan inside a project by pairing a database row (ComProjectPlantEntity) with a
 * folder at BasePath/projectCode/planCode. Four constructors build it from an existing row, from a
 * folder, as a partial object for a known issue, or as a new plan that may create both row and
 * folder; each records what is missing in _issueType. Refresh re-reads the row and folder and
 * recomputes the issue, FixIssues recreates a missing folder, and Delete removes the row before
 * the folder, with an optional backup. Most properties re-query the row on every read and fall
 * back to folder metadata, while document lookups go through the highest-numbered revision.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Provider;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Tools;

#endregion

namespace TorvaTor.Elvero.Documents
{
    /// <summary>
    /// A plan's issue state is HasNoFolder, NotInDatabase, both combined with a bitwise or, or 0
    /// when row and folder are both present.
    /// </summary>
    public class PlanInfo : ProjectElementInfo
    {
        // Parent project id
        private readonly long _parentProjectId = -1;

        // Revisions of the plan
        private Dictionary<int, RevisionInfo> _revisions = new Dictionary<int, RevisionInfo>();

        // Plan folder handle
        private DirectoryInfo _planDirectory;

        #region Private Variables

        /// <summary>
        /// Overwritten from the company location whenever the row and location are found; otherwise
        /// keeps the last value or the one given to the internal setter.
        /// </summary>
        private string _companyName;
        /// <summary>
        /// Set from the row's AssociatedContacts on each read of ContactName.
        /// </summary>
        private Collection<ComContactsEntity> _contacts;
        /// <summary>
        /// Holds the company location's HashCode, returned by CompanyUID.
        /// </summary>
        private string _companyCode;
        /// <summary>
        /// Semicolon-joined contact hash codes built by ContactUID.
        /// </summary>
        private string _contactCode;
        /// <summary>
        /// Overwritten on every read of Title from the row, or set to empty when there is no row.
        /// </summary>
        private string _title;
        /// <summary>
        /// Overwritten on every read of Notes from the row, or set to empty when there is no row.
        /// </summary>
        private string _notes;
        /// <summary>
        /// Filled from the constructor argument, or lazily by Code when it was never given.
        /// </summary>
        private string _planCode;
        #endregion

        #region Public Methods
        /// <summary>
        ///     Intializes PlanInfo class using existing database entry
        /// </summary>
        /// <param name="projectManager">Pointer to the project manager instance</param>
        /// <param name="planDbEntity">Database entry for the plan</param>
        public PlanInfo(ProjectManager projectManager,
            string projectCode,
            ComProjectPlantEntity planDbEntity)
        {
            // Throws only when both the code and the entity are missing.
            if (string.IsNullOrEmpty(projectCode) && planDbEntity == null)
            {
                throw new ArgumentNullException();
            }
            // _planCode and _projectCode must be assigned before DatabaseEntity is read on the
            // line that sets _parentProjectId, because that getter re-queries the row by
            // ProjectCode and Code.
            DatabaseEntity = planDbEntity;
            _parentManager = projectManager;
            _planCode = planDbEntity.PlantCode;

            _projectCode = projectCode;

            _parentProjectId = DatabaseEntity.IdProject;
            // The folder path is BasePath, then the project code, then the plant code from the
            // row.
            _planDirectory = new DirectoryInfo(_parentManager.StorageProvider.GetCombinedPaths(_parentManager.StorageProvider.BasePath, projectCode, planDbEntity.PlantCode));

            // Only the folder is checked here; 0 means no issue.
            _issueType = _planDirectory.Exists ? 0 : ProjectProvider.DocumentRelatedIssue.HasNoFolder;
            // Read last because LastWriteTime compares the folder time with the row time and needs
            // both handles.
            _lastKnownWriteTime = LastWriteTime;
        }

        /// <summary>
        ///     Intializes PlanInfo class using physical directory (existing only)
        /// </summary>
        /// <param name="projectManager">Pointer to the project manager instance</param>
        /// <param name="projectCode">Parent's project code</param>
        /// <param name="planCode">Plan code</param>
        public PlanInfo(ProjectManager projectManager, string projectCode, string planCode)
        {
            // Throws only when both codes are empty.
            if (string.IsNullOrEmpty(projectCode) && string.IsNullOrEmpty(planCode))
            {
                throw new ArgumentNullException();
            }
            // Any exception is logged and swallowed, leaving an object whose fields may be only
            // partly set.
            try
            {
                _parentManager = projectManager;
                _planCode = planCode;
                _projectCode = projectCode;
                _planDirectory = new DirectoryInfo(
                    _parentManager.StorageProvider.GetCombinedPaths(
                        _parentManager.StorageProvider.BasePath, projectCode, planCode));

                // The row is looked up by project code and plan code; when none is found,
                // _parentProjectId stays -1.
                if (null == (DatabaseEntity = projectManager.DatabaseProvider.Projects.GetPlantByCode(projectCode, planCode)))
                {
                    _issueType = ProjectProvider.DocumentRelatedIssue.NotInDatabase;
                    Logger.Error("Failed on loading the following project from the database: [" + planCode + "]", "planInfo, planInfo(projectCode, planCode)");
                }
                else
                {
                    _parentProjectId = DatabaseEntity.IdProject;
                }

                // Taken before the folder structure is created below, so it reflects the state
                // found on loading.
                _lastKnownWriteTime = LastWriteTime;

                // A failed folder creation assigns HasNoFolder, which replaces rather than joins a
                // NotInDatabase issue set above.
                if (!_parentManager.StorageProvider.DirectoryCreateStructure(_planDirectory.FullName))
                {
                    _issueType = ProjectProvider.DocumentRelatedIssue.HasNoFolder;
                    Logger.Error("Failed on loading the following project from the disk: [" + planCode + "]", "planInfo, planInfo(projectCode, planCode)");
                }

                // Success is logged only when both the row and an existing folder are present.
                if (DatabaseEntity != null && _planDirectory != null && _planDirectory.Exists)
                {
                    Logger.Info("The following project has been loaded successfully: [" + planCode + "]", "planInfo, planInfo(projectCode, planCode)");
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, "planInfo, planInfo(projectCode, planCode)");
            }
        }

        /// <summary>
        ///     Intializes an INCOMPLETE PlanInfo class. i.e. for deletion
        /// </summary>
        /// <param name="projectManager">Pointer to the project manager instance</param>
        /// <param name="planCode">Plan code</param>
        /// <param name="issue">Plan issue</param>
        public PlanInfo(ProjectManager projectManager, string projectCode, string planCode, ProjectProvider.DocumentRelatedIssue issue)
        {
            // Unlike the other constructors, only the plan code is required here; the project code
            // may be empty.
            if (string.IsNullOrEmpty(planCode))
            {
                throw new ArgumentNullException("planCode");
            }

            _planCode = planCode;
            _projectCode = projectCode;
            _parentManager = projectManager;

            var wasFatalError = false;
            // The project folder path is computed first and checked for null before the plan
            // folder is built under it.
            var projectDir = _parentManager.StorageProvider.GetCombinedPaths(_parentManager.StorageProvider.BasePath, _projectCode);

            switch (issue)
            {
                // For a plan missing from the database, the folder structure is created and
                // wasFatalError receives the creation result, so the partial-load message below
                // follows a successful creation.
                case ProjectProvider.DocumentRelatedIssue.NotInDatabase:
                    if (projectDir != null)
                    {
                        _planDirectory = new DirectoryInfo(_parentManager.StorageProvider.GetCombinedPaths(projectDir, _planCode));
                        wasFatalError = _parentManager.StorageProvider.DirectoryCreateStructure(_planDirectory.FullName);
                        _parentProjectId = -1;
                    }
                    break;
                // For a plan without a folder, only the row is looked up; _planDirectory stays
                // null, so FullPath returns null and Delete skips folder removal.
                case ProjectProvider.DocumentRelatedIssue.HasNoFolder:
                    DatabaseEntity = projectManager.DatabaseProvider.Projects.GetPlantByCode(_projectCode, _planCode);
                    wasFatalError = DatabaseEntity != null;
                    // The project id comes from the row when it was found, otherwise -1.
                    _parentProjectId = wasFatalError ? DatabaseEntity.IdProject : -1;
                    break;
            }

            _lastKnownWriteTime = LastWriteTime;

            if (wasFatalError)
            {
                Logger.Info("The following plan has been loaded partially: [" + planCode + "]", "planInfo, planInfo(directory, issue)");
            }

            // The given issue is stored as is, whatever the steps above found; a value other than
            // the two handled cases skips both the folder and the row lookup.
            _issueType = issue;
        }
        #endregion

        /// <summary>
        ///     Intializes PlanInfo as a new plan
        /// </summary>
        /// <exception cref="ArgumentNullException">Appears when both the parent project and the plan code are missing</exception>
        /// <param name="projectManager">Pointer to the project manager</param>
        /// <param name="parentProject">Parent project handle</param>
        /// <param name="planCode">Plan code. Used to create a new plan directory and as the plan code. Required</param>
        /// <param name="planTitle">Plan title. Used as the plan's headline (e.g. Titleblock title)</param>
        /// <param name="idLocation">Location id in the database</param>
        public PlanInfo(ProjectManager projectManager, ProjectInfo parentProject, string planCode, string planTitle, long idLocation = -1, string notes = "")
        {
            // Tag passed to every log call in this constructor.
            const string callerName = @" planInfo, planInfo(parentProject, planCode, planTitle)";
            // Throws only when both the parent project and the plan code are missing.
            if (parentProject == null && string.IsNullOrEmpty(planCode))
                throw new ArgumentNullException();

            _parentManager = projectManager;
            // Without a parent project the plan code doubles as the project code: parentProject
            // null and planCode "P1" give _projectCode "P1" and _parentProjectId -1.
            _projectCode = parentProject != null ? parentProject.Code : planCode;
            _parentProjectId = parentProject != null ? parentProject.Id : -1;
            _planCode = planCode;
            try
            {
                // An existing row is reused; a new one is created only when none exists, the
                // project id is known and idLocation was given, so the default -1 skips creation.
                DatabaseEntity = projectManager.DatabaseProvider.Projects.GetPlantByCode(_projectCode, _planCode);
                if (DatabaseEntity == null && _parentProjectId != -1 && idLocation != -1)
                    DatabaseEntity = projectManager.DatabaseProvider.Projects.CreateNewPlant(_parentProjectId, idLocation, _planCode, planTitle);
                // The folder goes under the parent project's FullPath, or under the path combined
                // from the project code when no parent was given.
                _planDirectory = new DirectoryInfo(
                    _parentManager.StorageProvider.GetCombinedPaths(
                        parentProject != null ? parentProject.FullPath : _parentManager.StorageProvider.GetCombinedPath(_projectCode), _planCode));

                _lastKnownWriteTime = LastWriteTime;

                // Four outcomes: row and folder logs creation; row without folder sets
                // HasNoFolder; folder without row logs a partial load; neither combines both flags
                // with a bitwise or.
                if (DatabaseEntity != null)
                    if (_parentManager.StorageProvider.DirectoryCreateStructure(_planDirectory.FullName))
                        Logger.Info("The following plan has been created successfully: [" + _planCode + "]", callerName);
                    else
                    {
                        _issueType = ProjectProvider.DocumentRelatedIssue.HasNoFolder;
                        Logger.Error("Failed to create the following project folder: [" + _planCode + "]", callerName);
                    }
                else if (_parentManager.StorageProvider.DirectoryCreateStructure(_planDirectory.FullName))
                    Logger.Info("The following plan has been loaded partially: [" + _planCode + "]", callerName);
                else
                {
                    _issueType = ProjectProvider.DocumentRelatedIssue.NotInDatabase | ProjectProvider.DocumentRelatedIssue.HasNoFolder;
                    Logger.Error("Failed to create a new plan using the following parameters: plan code - " + planCode + ", plan title - " + planTitle,
                        callerName);
                }
            }
            catch (Exception ex)
            {
                Logger.Error(ex, callerName);
            }
        }

        /// <summary>
        ///     Fixes issues in the plan
        /// </summary>
        /// <returns>Returns true when no fatal error exists</returns>
        public bool FixIssues()
        {
            // The switch matches exact values, so the combined NotInDatabase and HasNoFolder value
            // set by the new-plan constructor matches no case.
            switch (IssueType)
            {
                case ProjectProvider.DocumentRelatedIssue.HasNoFolder:
                    // The path is rebuilt from BasePath, which can differ from a folder that was
                    // placed under a parent project's FullPath.
                    _planDirectory = new DirectoryInfo(_parentManager.StorageProvider.GetCombinedPaths(_parentManager.StorageProvider.BasePath, _projectCode, _planCode));
                    if (_planDirectory != null)
                    {
                        _parentManager.StorageProvider.DirectoryCreateStructure(_planDirectory.FullName);
                    }
                    break;
                case ProjectProvider.DocumentRelatedIssue.NotInDatabase:
                    Logger.Error("Plan auto-heal functionality has to been implemented/tested yet.", "PlanInfo, FixIssues");
                    break;
            }

            // Reading DatabaseEntity re-queries the row, so success needs the row to exist now and
            // the plan folder to exist on disk.
            if (DatabaseEntity != null && _planDirectory.Exists)
            {
                Logger.Info("The following project has been successfully fixed: " + Code, "ProjectInfo, FixIssues");
                return true;
            }
            Logger.Warning("Failed to fix the following project: " + Code, "ProjectInfo, FixIssues");
            return false;
        }

        /// <summary>
        /// Stores the files checksum locally and on the row; the DatabaseEntity check re-queries
        /// and caches the row, so DatabaseEntityUnsafe then writes to that freshly loaded row
        /// before saving.
        /// </summary>
        internal void SetFileHash(string hashOfFiles)
        {
            _hashOfFiles = hashOfFiles;
            if (DatabaseEntity != null)
            {
                DatabaseEntityUnsafe.FileChecksum = hashOfFiles;
                DatabaseEntityUnsafe.Save();
            }
        }

        /// <summary>
        /// Same pattern as SetFileHash, for the documents checksum.
        /// </summary>
        internal void SetDocumentHash(string hashOfDocuments)
        {
            _hashOfDocuments = hashOfDocuments;
            if (DatabaseEntity != null)
            {
                DatabaseEntityUnsafe.DocumentChecksum = hashOfDocuments;
                DatabaseEntityUnsafe.Save();
            }
        }

        internal bool Refresh()
        {
            // Any exception returns false, possibly after the row or issue has already been
            // updated.
            try
            {
                // Step 1: refresh the database entity
                if (ProjectManager.DatabaseProvider.CanConnect)
                    DatabaseEntity = ProjectManager.DatabaseProvider.Projects.GetPlantByCode(_projectCode, _planCode);

                // 0 means the row was found; the folder check below can still replace this.
                _issueType = DatabaseEntity != null ? 0 : ProjectProvider.DocumentRelatedIssue.NotInDatabase;
                // Step 2: resynchronize the listing of local directories
                if (_parentManager != null)
                    _planDirectory = new DirectoryInfo(
                        _parentManager.StorageProvider.GetCombinedPaths(_parentManager.StorageProvider.BasePath, _projectCode, _planCode));
                // A folder missing on disk (or never set) gives HasNoFolder. A folder issue
                // overrides a database issue instead of combining with it.
                _issueType = _planDirectory == null || !_planDirectory.Exists ? ProjectProvider.DocumentRelatedIssue.HasNoFolder : _issueType;
                // True only means no exception was thrown, not that the plan has no issue.
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Removes the database row first and the folder second, so a failed folder step leaves the
        /// row already deleted.
        /// </summary>
        internal bool Delete(bool makeBackup = false)
        {
            // Only the exact NotInDatabase value skips the database step; any other issue value,
            // including the combined one, needs a connection and a successful DeletePlant.
            if (ProjectProvider.DocumentRelatedIssue.NotInDatabase == IssueType || // it does not exist in the database, nothing to remove
                (_parentManager.DatabaseProvider.CanConnect && _parentManager.DatabaseProvider.Projects.DeletePlant(DatabaseEntity) == Flags.Persisting.Success)) // plan db entry deleted successfully
            {
                // A null folder handle means the database step alone completes the deletion.
                if (_planDirectory != null) // plan directory is accessible
                {
                    // When a backup was requested and fails, the method stops before removing the
                    // folder, so the data stays on disk. A folder gone from disk has nothing to back up.
                    if (makeBackup && _planDirectory.Exists && !_parentManager.StorageProvider.FolderBackup(_planDirectory.FullName, _parentManager.StorageProvider.GetCombinedPaths(_parentManager.StorageProvider.BackupPath, _projectCode, _planCode) ) )
                    {
                        Logger.Error("Attempt to backup the following plan failed: " + _planDirectory.FullName, "PlanInfo, Delete");
                        return false;
                    }
                    // Reached also when no backup was requested or the folder no longer exists.
                    Logger.Info("The following plan has been backuped successfully: " + _planDirectory.FullName, "PlanInfo, Delete");
                    // Returns true when the folder removal succeeds or there is no folder. Every other
                    // path returns false, even after the database row has already been deleted.
                    if (_parentManager.StorageProvider.FolderRemove(_planDirectory.FullName)) // was plan directory removed? yes
                    {
                        Logger.Error("The following plan has been completely removed: [" + _planDirectory.Name + "]", "PlanInfo, Delete");
                        return true;
                    }
                    Logger.Info("The following plan has been backuped successfully: " + _planDirectory.FullName, "PlanInfo, Delete");
                }
                else // no folder: removing the row completed the deletion
                    return true;
            }
            else // when removal of a plan wasn't successful
            {
                // Nothing on disk is touched when the database row could not be deleted.
                Logger.Warning("Attempt to remove plan [" + _planCode + "] from the database failed! Please try again later.", "PlanInfo, Delete");
            }
            return false;
        }
        /// <summary>
        /// Checks the name in the top revision's documents, attachments and thumbnails; it returns
        /// false when there are no revisions or the name is null.
        /// </summary>
        public bool DocumentExists(String documentName)
        {
            // A rooted path is reduced to its file name, so "C:\data\a.pdf" is looked up as
            // "a.pdf"; relative paths are looked up unchanged.
            if (Path.IsPathRooted(documentName))
            {
                documentName = Path.GetFileName(documentName);
            }

            return (TopRevision != null && documentName != null &&
                (TopRevision.ChildDocuments.ContainsKey(documentName) ||
                TopRevision.ChildAttachments.ContainsKey(documentName) ||
                TopRevision.ChildThumbnails.ContainsKey(documentName))
                );
        }
        #region Properties
        /// <summary>
        /// Marks this element as a plan for ownership checks.
        /// </summary>
        public override FieldConstrains.UsersOwnageItemType UsersOwnageItemType { get { return FieldConstrains.UsersOwnageItemType.Plan; } }

        /// <summary>
        ///     Plan's code
        /// </summary>
        public override String Code
        {
            // Resolved once when no code was given, from the row first and then from the folder
            // name; once set it is not recomputed.
            get
            {
                if (_planCode == null)
                {
                    if (DatabaseEntity != null)
                        _planCode = DatabaseEntity.PlantCode;
                    else if (_planDirectory != null)
                        _planCode = _planDirectory.Name;
                    else
                        return null;
                }
                return _planCode;
            }
        }

        public override string ProjectCode
        {
            get
            {
                return _projectCode;
            }
        }
        /// <summary>
        /// -1 when no parent project id is known.
        /// </summary>
        public long ProjectId
        {
            get
            {
                return _parentProjectId;
            }
        }
        /// <summary>
        ///     Retrieves or sets plan's notes
        /// </summary>
        public override string Notes
        {
            get
            {
                // Each read overwrites _notes, so a value set while no row exists is replaced by
                // an empty string on the next read.
                _notes = DatabaseEntity != null ? DatabaseEntity.PlantNotes : string.Empty;
                return _notes;
            }
            internal set
            {
                // DatabaseEntity re-queries and caches the row, so Save on DatabaseEntityUnsafe
                // persists the same object that just received the notes.
                _notes = value;
                if (DatabaseEntity != null)
                {
                    DatabaseEntity.PlantNotes = _notes;
                    DatabaseEntityUnsafe.Save();
                }
            }
        }

        /// <summary>
        ///     Retrieves or sets plan's title
        /// </summary>
        public override string Title
        {
            get
            {
                // Each read overwrites _title, so a value set while no row exists reads back as an
                // empty string.
                _title = DatabaseEntity != null ? DatabaseEntity.PlantTitle : string.Empty;
                return _title;
            }
            internal set
            {
                // Same write-and-save pattern as Notes, applied to PlantTitle.
                _title = value;
                if (DatabaseEntity != null)
                {
                    DatabaseEntity.PlantTitle = _title;
                    DatabaseEntityUnsafe.Save();
                }
            }
        }

        public override string CompanyName
        {
            get
            {
                // When database instance is accessible
                if (DatabaseEntity != null)
                {
                    // The company name comes from the location the row points to; when the row or
                    // location is missing, the cached value is returned.
                    ComCompanyLocationsEntity locEntity = _parentManager.DatabaseProvider.Companies.GetLocationById(DatabaseEntity.IdCompanyLocation);
                    if (locEntity != null)
                    {
                        _companyName = locEntity.CorporateName;
                    }
                }
                return _companyName;
            }

            internal set
            {
                _companyName = value;
            }
        }
        public override string CompanyUID
        {
            get
            {
                // When database instance is accessible
                if (DatabaseEntity != null)
                {
                    // The sync id of the plan's company location.
                    ComCompanyLocationsEntity locEntity = _parentManager.DatabaseProvider.Companies.GetLocationById(DatabaseEntity.IdCompanyLocation);
                    // When the row or location is missing, the previously cached code, initially
                    // null, is returned.
                    if (locEntity != null)
                    {
                        _companyCode = locEntity.HashCode;
                    }
                }
                return _companyCode;
            }
        }

        /// <summary>
        ///     Handle to a contact entity
        /// </summary>
        public Collection<ComContactsEntity> ContactName
        {
            get
            {
                // Null when there is no row; the internal setter's value is replaced on the next
                // read.
                _contacts = DatabaseEntity != null ? DatabaseEntity.AssociatedContacts : null;
                return _contacts;
            }

            internal set
            {
                _contacts = value;
            }
        }

        public override string ContactUID
        {
            get
            {
                if (DatabaseEntity != null && DatabaseEntity.AssociatedContacts != null)
                {
                    try
                    {
                        // Joins the contacts' hash codes with semicolons, so two contacts with
                        // codes A and B give "A;B"; any exception yields an empty string.
                        _contactCode = string.Join(";", DatabaseEntity.AssociatedContacts.Select(e => e.HashCode).ToArray());
                    }
                    catch
                    {
                        _contactCode = string.Empty;
                    }
                }
                return _contactCode;
            }
        }

        /// <summary>
        ///     Retrieves last access time
        /// </summary>
        public override DateTime? LastAccessTime
        {
            get
            {
                // Prefers the row's time over the folder's.
                if (DatabaseEntity != null)
                    return DatabaseEntity.LastAccessedTime.SystemValue;
                if (_planDirectory != null)
                    return _planDirectory.LastAccessTimeUtc;
                return null;
            }
        }

        /// <summary>
        ///     Retrieves creation time
        /// </summary>
        public override DateTime? CreationTime
        {
            get
            {
                // Prefers the folder's time over the row's, the opposite order to LastAccessTime.
                if (_planDirectory != null)
                    return _planDirectory.CreationTimeUtc;
                if (DatabaseEntity != null)
                    return DatabaseEntity.CreationDate.SystemValue;
                return null;
            }
        }

        /// <summary>
        ///     Retrieves last modified time
        /// </summary>
        public sealed override DateTime? LastWriteTime
        {
            get
            {
                // With both sources, the later time wins: a folder written at 10:00 UTC and a row
                // modified at 09:00 give 10:00. Sealed, so the calls made from the constructors
                // always run this body.
                if (_planDirectory != null && DatabaseEntity != null)
                    return _planDirectory.LastWriteTimeUtc > DatabaseEntity.DateLastModify.SystemValue
                        ? (DateTime?)_planDirectory.LastWriteTimeUtc
                        : DatabaseEntity.DateLastModify.SystemValue;
                if (_planDirectory != null)
                    return _planDirectory.LastWriteTimeUtc;
                if (DatabaseEntity != null)
                    return DatabaseEntity.DateLastModify.SystemValue;
                return null;
            }
        }

        /// <summary>
        ///     Retrieves the latest revision of the plan
        /// </summary>
        public RevisionInfo TopRevision
        {
            get
            {
                // Returns the revision with the largest key; keys 1, 3 and 2 give revision 3.
                if (_revisions != null && _revisions.Count > 0)
                {
                    return _revisions[_revisions.Keys.Max()];
                }
                return null;
            }
        }

        public override string FullPath
        {
            // Null when no folder handle exists, as after the HasNoFolder path of the issue
            // constructor.
            get { return _planDirectory != null ? _planDirectory.FullName : null; }
        }

        internal override EntityWithID DatabaseEntitySafe
        {
            get
            {
                // Each read re-queries the row by ProjectCode and Code and replaces the cache,
                // including with null when the row is gone; reads the cache only when Projects is
                // null.
                if (_parentManager.DatabaseProvider.Projects != null)
                    _dbEntity = _parentManager.DatabaseProvider.Projects.GetPlantByCode(ProjectCode, Code);
                return _dbEntity;
            }
            set
            {
                _dbEntity = value;
            }
        }
        public ComProjectPlantEntity DatabaseEntity
        {
            get
            {
                // Every read goes through DatabaseEntitySafe and so queries the database; the
                // setter only updates the cache.
                return (ComProjectPlantEntity)DatabaseEntitySafe;
            }
            internal set
            {
                DatabaseEntityUnsafe = value;
            }
        }

        public override WritePermission WritePermission
        {
            // Plans are always writable.
            get { return TorvaTor.Elvero.Documents.WritePermission.Allowed; }
        }

        public override long UserOwnerId
        {
            // Plans have no owner user; assignments are ignored.
            get { return -1; }
            set { }
        }

        /// <summary>
        /// Reads and writes the cached row without querying the database.
        /// </summary>
        internal ComProjectPlantEntity DatabaseEntityUnsafe { get { return (ComProjectPlantEntity)_dbEntity; } set { _dbEntity = value; } }

        #endregion


        public Dictionary<String, DocumentInfo> GetChildDocuments()
        {
            // With no revision a new empty dictionary is returned on each call.
            return (TopRevision == null) ? new Dictionary<String, DocumentInfo>() : TopRevision.ChildDocuments;
        }
        public Dictionary<String, DocumentInfo> Documents
        {
            get
            {
                // Same result as GetChildDocuments.
                return (TopRevision == null) ? new Dictionary<String, DocumentInfo>() : TopRevision.ChildDocuments;
            }
        }
        public Dictionary<String, DocumentInfo> GetChildAttachments()
        {
            // With no revision a new empty dictionary is returned on each call.
            return (TopRevision == null) ? new Dictionary<String, DocumentInfo>() : TopRevision.ChildAttachments;
        }

        public Dictionary<String, DocumentInfo> Attachments
        {
            get
            {
                // Same result as GetChildAttachments.
                return (TopRevision == null) ? new Dictionary<String, DocumentInfo>() : TopRevision.ChildAttachments;
            }
        }

        public Dictionary<String, DocumentInfo> AllDocuments
        {
            // getter-only
            get
            {
                // Documents are copied first and attachments are added only under names not yet
                // present, so on a clash the document wins: documents {a} and attachments {a, b}
                // give a from documents and b from attachments.
                var docs = new Dictionary<String, DocumentInfo>();
                if (TopRevision != null)
                {
                    docs = new Dictionary<string, DocumentInfo>(TopRevision.ChildDocuments);
                    foreach (var docKey in TopRevision.ChildAttachments.Keys.Where(docKey => !docs.ContainsKey(docKey)))
                    {
                        docs.Add(docKey, TopRevision.ChildAttachments[docKey]);
                    }
                }
                return docs;
            }
        }

        public Dictionary<int, RevisionInfo> Revisions
        {
            get
            {
                // Returns the stored dictionary itself; the internal setter replaces it, and a
                // null value makes TopRevision return null.
                return _revisions;
            }
            internal set
            {
                _revisions = value;
            }
        }

        public bool NonTopRevisionFetchIsPending { get; internal set; }

        /// <summary>
        /// Only calls Refresh and discards its result; _revisions is left unchanged.
        /// </summary>
        internal void GetAllRevisions()
        {
            Refresh();
        }
    }
}
