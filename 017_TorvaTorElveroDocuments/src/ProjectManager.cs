/*
 * Builds an in-memory view of the projects by pairing database rows with folders under the storage
 * base path. GetAllProjects clears and refills the project map and the banned-name map; for each
 * project FetchPlans reads plans from rows and folders, FetchRevisions finds the head and archived
 * revisions, and FetchRevision sorts each file into documents, attachments, hidden files,
 * thumbnails or banned names. The lookup methods only see what the last GetAllProjects stored. The
 * hashing methods compute checksums on the rows through KeepingModifyDates, which puts the rows'
 * modify dates back afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TorvaTor.Databases.Constants.FieldConstrains;
using TorvaTor.Databases.Provider;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Documents;
using TorvaTor.Documents.Storage;
using TorvaTor.Elvero.ContentManagement;
using TorvaTor.Tools;
using TorvaTor.Utils;

namespace TorvaTor.Elvero.Documents
{
    /// <summary>
    /// The projects of one database and one projects folder: each project, plan and document pairs
    /// a row with a folder or file (base\project\plan\file), and archived revisions lie in the
    /// plan's .revs\N folders. GetAllProjects reads them all again.
    /// </summary>
    public class ProjectManager
    {
        /// <summary>
        /// Only the numeric subfolders of this folder count as archived revisions; FetchRevisions
        /// ignores names that are not integers or are negative.
        /// </summary>
        private const string RevisionsFolder = ".revs";
        /// <summary>
        /// A file ending in this, in any case, is filed as a thumbnail before the
        /// document-extension check, so a thumbnail is never also a document or attachment.
        /// </summary>
        private const string ThumbnailSuffix = "_thumb.pdf";

        private readonly ProjectManagerSettings _settings;
        /// <summary>
        /// Keyed by project code and filled only by GetAllProjects.
        /// </summary>
        private readonly Dictionary<string, ProjectInfo> _projects = new Dictionary<string, ProjectInfo>();
        /// <summary>
        /// Appended to only by FetchRevision and cleared by GetAllProjects, so it holds the names
        /// from the last full read.
        /// </summary>
        private readonly Dictionary<Tuple<string, string>, List<string>> _documentBannedNames = new Dictionary<Tuple<string, string>, List<string>>();

        public ProjectManager(StorageProvider storageProvider, UserPermissionProvider permissionProvider, ProjectManagerSettings settings)
        {
            if (storageProvider == null) throw new ArgumentNullException("storageProvider");
            if (permissionProvider == null) throw new ArgumentNullException("permissionProvider");
            StorageProvider = storageProvider;
            PermissionProvider = permissionProvider;
            _settings = settings;

            // The rights of the current user are read once here unless they were already.
            if (PermissionProvider.CurrentUserPerModuleAccessLevels == null)
            {
                // GetCurrentUserAccessLevelForDocumentType indexes these levels directly, so they
                // are loaded before anything can ask.
                PermissionProvider.Update();
            }
            // The handler ignores its arguments and calls GetAllProjects with its defaults, so a
            // reload started this way follows only the settings for broken and deleted items and
            // drops any first/count paging.
            ProjectProvider.ProjectEventDispatcher.Register(StorageProvider.BasePath, (sender, args) => GetAllProjects());
        }

        public StorageProvider StorageProvider { get; private set; }

        public UserPermissionProvider PermissionProvider { get; private set; }

        public DataBaseProvider DatabaseProvider
        {
            // Database access goes through the permission provider, so rights and projects come
            // from the same database.
            get { return PermissionProvider.DatabaseProvider; }
        }

        /// <summary>
        /// The projects by code, as the last GetAllProjects found them, in the settings' order.
        /// </summary>
        public Dictionary<string, ProjectInfo> Projects
        {
            get { return _projects; }
        }

        public bool IsConnectedToDatabase
        {
            // Asked afresh each time; when false, GetAllProjects, FetchPlans and FetchRevision
            // skip their database reads.
            get { return DatabaseProvider.CanConnect; }
        }

        public bool TestDatabaseConnection()
        {
            return DatabaseProvider.CanConnect;
        }

        /// <summary>
        /// Backup and temporary files are left out of the listings (settings), and their names are
        /// kept in DocumentBannedNames.
        /// </summary>
        public bool IsContentFilderEnabled
        {
            // When true, FetchRevision puts hidden backup and .tmp files in the banned names
            // instead of the revision's hidden files.
            get { return _settings.FetchBaksAndTmps == ProjectManagerSettings.FetchBaksAndTmpsOption.Disabled; }
        }

        /// <summary>
        /// (project code, plan code) to the names of the files left out by the content filter.
        /// </summary>
        public Dictionary<Tuple<string, string>, List<string>> DocumentBannedNames
        {
            get { return _documentBannedNames; }
        }

        /// <summary>
        /// Reads every project again from the database and the projects folder. Items with an
        /// issue and deleted rows are listed only as the settings or the arguments say; first and
        /// count (-1: from the first, all) take a part of the sorted list.
        /// </summary>
        public void GetAllProjects(bool includeBroken = false, bool includeDeleted = false, int first = -1, int count = -1)
        {
            // Nothing from the previous read is kept; both stores are rebuilt from scratch.
            _projects.Clear();
            _documentBannedNames.Clear();
            bool showBroken = includeBroken || _settings.VisibilityOfBrokenItems == ProjectManagerSettings.ProjectVisibilityOfBrokenItems.All;
            bool showDeleted = includeDeleted || _settings.FilterDeletedItems == ProjectManagerSettings.ProjectFilterDeletedItems.FetctAll;

            var rows = new Dictionary<string, ComProjectsEntity>();
            // The table is read only while connected; otherwise null is handed on, and the folders
            // alone make the projects.
            var table = IsConnectedToDatabase ? DatabaseProvider.Projects.GetAllRows() : null;
            foreach (var entity in StructuresUtils.DataTableToCollection<ComProjectsEntity>(table, DatabaseProvider.Projects.DataRowToEntity))
            {
                // Rows without a code are skipped, and deleted rows are kept only when
                // showDeleted; a later row with the same code replaces an earlier one.
                if (!string.IsNullOrEmpty(entity.ProjectCode) && (showDeleted || !entity.IsDeleted))
                {
                    rows[entity.ProjectCode] = entity;
                }
            }
            var folders = Directory.Exists(StorageProvider.BasePath)
                ? StorageProvider.FolderGetFoldersList(StorageProvider.BasePath, FileRetrievementMode.TopLevel).ToDictionary(d => d.Name)
                : new Dictionary<string, DirectoryInfo>();

            var projects = new List<ProjectInfo>();
            // Codes are matched with the default, case-sensitive string comparer: a row "P01" and
            // a folder "p01" give two projects, one built from the row alone.
            foreach (var code in rows.Keys.Union(folders.Keys))
            {
                ProjectInfo project;
                DirectoryInfo folder;
                ComProjectsEntity entity;
                rows.TryGetValue(code, out entity);
                if (folders.TryGetValue(code, out folder))
                {
                    // The row may be null here, for a folder that has no row.
                    project = new ProjectInfo(this, folder, entity, WritePermission.Static);
                }
                else
                {
                    // A code that has only a row is built from the code alone and marked
                    // HasNoFolder.
                    project = new ProjectInfo(this, code, ProjectProvider.DocumentRelatedIssue.HasNoFolder);
                }
                // A project with any issue, whether set here or by the folder constructor, is
                // dropped before its plans are read unless broken items are shown.
                if (project.IssueType != ProjectProvider.DocumentRelatedIssue.None && !showBroken)
                {
                    continue;
                }
                FetchPlans(project, showBroken, showDeleted);
                projects.Add(project);
            }

            // ByCode sorts ascending, ignoring case; any other mode puts the most recently written
            // project first.
            IEnumerable<ProjectInfo> sorted = _settings.SortMode == ProjectManagerSettings.ProjectSortMode.ByCode
                ? projects.OrderBy(p => p.Code, StringComparer.OrdinalIgnoreCase)
                : projects.OrderByDescending(p => p.LastWriteTime);
            // A first of 0 or -1 skips nothing, and a count of -1 takes all; for example first 10
            // and count 5 keep the 11th to the 15th project, and count 0 keeps none.
            if (first > 0)
            {
                sorted = sorted.Skip(first);
            }
            if (count >= 0)
            {
                sorted = sorted.Take(count);
            }
            foreach (var project in sorted)
            {
                // Filled in sorted order; the paging above decides which projects are stored at
                // all.
                _projects[project.Code] = project;
            }
        }

        /// <summary>
        /// Lists a document made elsewhere (e.g. pasted) in the top revision of its plan.
        /// </summary>
        public void AddDocumentToQueue(DocumentInfo document)
        {
            // A null document gives no plan, so the method returns without changing anything when
            // the document, its plan, the top revision or the name is missing.
            var plan = document == null ? null : GetPlanByCodes(document.ProjectCode, document.PlanCode);
            if (plan == null || plan.TopRevision == null || string.IsNullOrEmpty(document.Name))
            {
                return;
            }
            var revision = plan.TopRevision;
            // Any attachment with the same name is removed first, then the entry is added or
            // replaced by name in the list its extension selects.
            revision.ChildAttachments.Remove(document.Name);
            if (HasDocumentExtension(document))
            {
                revision.ChildDocuments[document.Name] = document;
            }
            else
            {
                revision.ChildAttachments[document.Name] = document;
            }
        }

        public PlanInfo GetPlanByCodes(string projectCode, string planCode)
        {
            ProjectInfo project;
            if (projectCode == null || !_projects.TryGetValue(projectCode, out project) || project == null)
            {
                return null;
            }
            return project.GetPlanByCode(planCode);
        }

        public DocumentInfo GetDocumentByCodesFromTopRevision(string projectCode, string planCode, string fileName)
        {
            var plan = GetPlanByCodes(projectCode, planCode);
            if (plan == null || plan.TopRevision == null || fileName == null)
            {
                return null;
            }
            DocumentInfo document;
            return plan.TopRevision.AllDocumentsForSync.TryGetValue(fileName, out document) ? document : null;
        }

        /// <summary>
        /// The current user's rights in the module of the document type: offers, drawings and
        /// service contracts have a module each, the rest belongs to the projects.
        /// </summary>
        public AccessLevel GetCurrentUserAccessLevelForDocumentType(DocumentTools.DocumentType documentType)
        {
            ModuleTypes module;
            switch (documentType)
            {
                case DocumentTools.DocumentType.MasterChefOffer:
                    module = ModuleTypes.Offer;
                    break;
                case DocumentTools.DocumentType.MasterChefDrawing:
                case DocumentTools.DocumentType.MasterChefOldSketch:
                    module = ModuleTypes.Drawing;
                    break;
                case DocumentTools.DocumentType.MaintenanceFile:
                    module = ModuleTypes.ServiceContract;
                    break;
                default:
                    module = ModuleTypes.ProjectsLocal;
                    break;
            }
            // Relies on the levels that the constructor made sure were loaded.
            return PermissionProvider.CurrentUserPerModuleAccessLevels[module];
        }

        /// <summary>
        /// Whether the document is of a type the database keeps a row for (offers, drawings,
        /// orders, service contracts, Revit projects).
        /// </summary>
        public bool HasDocumentExtension(DocumentInfo document)
        {
            return document != null && !string.IsNullOrEmpty(document.Extension)
                && DocumentTools.DocumentWorkTypes.Contains(document.Extension, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Stores the SHA-256 of all the files of the project and of each plan (every revision).
        /// </summary>
        public bool HashFiles(ref ProjectInfo project)
        {
            // Returns false without hashing when there is no project or its folder is missing.
            if (project == null || !Directory.Exists(project.FullPath))
            {
                return false;
            }
            // A ref parameter cannot be used inside a lambda, so the project is copied to a local
            // first.
            var hashed = project;
            KeepingModifyDates(project, () =>
            {
                // The project's hash comes first, then each plan that has a folder; plans without
                // a folder keep the hash they had.
                hashed.SetFileHash(FileTools.FolderGetHash(hashed.FullPath, HashTypes.SHA256));
                foreach (var plan in hashed.Plans.Values.Where(p => Directory.Exists(p.FullPath)))
                {
                    plan.SetFileHash(FileTools.FolderGetHash(plan.FullPath, HashTypes.SHA256));
                }
            });
            return true;
        }

        /// <summary>
        /// Stores the SHA-256 of the documents (names and contents) of each plan's revisions, and of
        /// all plans together on the project.
        /// </summary>
        public bool HashDocuments(ref ProjectInfo project)
        {
            // No folder check is needed here: the hash is built from the documents already listed.
            if (project == null || project.Plans == null)
            {
                return false;
            }
            // Copied to a local because the lambda cannot capture the ref parameter.
            var hashed = project;
            KeepingModifyDates(project, () => HashDocuments(hashed));
            return true;
        }

        private static void HashDocuments(ProjectInfo project)
        {
            var projectText = new System.Text.StringBuilder();
            // Plans by code, revisions by number and documents by name, all in a fixed order, so
            // the hash does not depend on dictionary order; revision 2 with document "A.dwg" and
            // checksum "x" adds the line "2/A.dwg:x".
            foreach (var plan in project.Plans.Values.OrderBy(p => p.Code, StringComparer.Ordinal))
            {
                var planText = new System.Text.StringBuilder();
                foreach (var revision in plan.Revisions.OrderBy(r => r.Key))
                {
                    foreach (var document in revision.Value.ChildDocuments.OrderBy(d => d.Key, StringComparer.Ordinal))
                    {
                        planText.Append(revision.Key).Append('/').Append(document.Key).Append(':').Append(document.Value.DocumentChecksum).Append('\n');
                    }
                }
                // Each plan hashes its own lines; the project text then holds one "code:planHash"
                // line per plan, so a change to any plan's documents changes the project hash.
                string planHash = planText.ToString().ComputeHash(HashTypes.SHA256);
                plan.SetDocumentHash(planHash);
                projectText.Append(plan.Code).Append(':').Append(planHash).Append('\n');
            }
            project.SetDocumentHash(projectText.ToString().ComputeHash(HashTypes.SHA256));
        }

        /// <summary>
        /// Runs a hashing, which saves the checksums in the rows of the project and its plans, and
        /// gives those rows back their modify dates: a checksum is no change, and the
        /// synchronisation compares the dates.
        /// </summary>
        private void KeepingModifyDates(ProjectInfo project, Action hash)
        {
            // Dates are taken before hashing because saving the checksums writes the rows; plans
            // without a row are not recorded.
            var projectDate = project.DatabaseEntityUnsafe == null ? (DBDateTime?)null : project.DatabaseEntityUnsafe.DateLastModify;
            // Null plans count as none; the dates are keyed by the PlanInfo instance.
            var planDates = (project.Plans ?? new Dictionary<string, PlanInfo>()).Values.Where(p => p.DatabaseEntityUnsafe != null)
                .ToDictionary(p => p, p => p.DatabaseEntityUnsafe.DateLastModify);
            hash();
            var row = project.DatabaseEntityUnsafe;
            // A date is put back only when one was recorded and the row still exists, both on the
            // entity and in the database.
            if (projectDate.HasValue && row != null)
            {
                row.DateLastModify = projectDate.Value;
                DatabaseProvider.Projects.SetLastModifyDate(row, (DateTime)projectDate.Value);
            }
            // Plans whose row is gone after hashing are skipped.
            foreach (var plan in planDates.Where(p => p.Key.DatabaseEntityUnsafe != null))
            {
                plan.Key.DatabaseEntityUnsafe.DateLastModify = plan.Value;
                DatabaseProvider.Projects.SetLastModifyDate(plan.Key.DatabaseEntityUnsafe, (DateTime)plan.Value);
            }
        }

        /// <summary>
        /// The plans of the project: its rows, and the folders in its folder that have none.
        /// </summary>
        private void FetchPlans(ProjectInfo project, bool showBroken, bool showDeleted)
        {
            // Returns before Plans is assigned, so no plans are read in this mode.
            if (_settings.PlanFetch == ProjectManagerSettings.PlanFetchMode.DoNotFetch)
            {
                return;
            }
            project.Plans = new Dictionary<string, PlanInfo>();
            if (project.DatabaseEntityUnsafe != null && IsConnectedToDatabase)
            {
                // Fills Plans from the database, only when the project has a row and the database
                // is reachable.
                project._getAllPlans();
            }
            // The folder is read when the project has no issue or its folder exists anyway;
            // folders whose name is already a key keep the row-based plan, and the others are
            // added as NotInDatabase.
            if (project.IssueType == ProjectProvider.DocumentRelatedIssue.None || Directory.Exists(project.FullPath))
            {
                FetchProjectDocuments(project);
                foreach (var folder in StorageProvider.FolderGetFoldersList(project.FullPath, FileRetrievementMode.TopLevel))
                {
                    if (!project.Plans.ContainsKey(folder.Name))
                    {
                        project.Plans.Add(folder.Name, new PlanInfo(this, project.Code, folder.Name, ProjectProvider.DocumentRelatedIssue.NotInDatabase));
                    }
                }
            }

            // The keys are copied because plans are removed from the dictionary inside the loop.
            foreach (var code in project.Plans.Keys.ToList())
            {
                var plan = project.Plans[code];
                var entity = plan.DatabaseEntityUnsafe;
                // Plans with an issue are dropped unless broken items are shown, and plans with a
                // deleted row unless deleted items are shown; only the plans left get their
                // revisions.
                if ((plan.IssueType != ProjectProvider.DocumentRelatedIssue.None && !showBroken) || (entity != null && entity.IsDeleted && !showDeleted))
                {
                    project.Plans.Remove(code);
                    continue;
                }
                FetchRevisions(plan, showBroken);
            }
        }

        /// <summary>
        /// The files in the project's own folder (not in a plan).
        /// </summary>
        private void FetchProjectDocuments(ProjectInfo project)
        {
            project.ResetChildDocuments();
            project.ResetChildAttachments();
            foreach (var file in StorageProvider.FolderGetFilesList(project.FullPath, "*", FileRetrievementMode.TopLevel))
            {
                // Hidden files in the project folder are skipped outright; unlike plan folders,
                // they go to no banned list.
                if (IsHidden(file))
                {
                    continue;
                }
                var document = new DocumentInfo(this, file.FullName, project);
                (HasDocumentExtension(document) ? project.GetChildDocuments() : project.GetChildAttachments()).Add(document);
            }
        }

        /// <summary>
        /// The head revision (the files in the plan's folder) and the archived ones (.revs\N). The
        /// head's number is one more than the highest archived number, 0 without any.
        /// </summary>
        private void FetchRevisions(PlanInfo plan, bool showBroken)
        {
            var revisions = new Dictionary<int, RevisionInfo>();
            // A plan without a folder gets an empty revision map and so has no top revision.
            if (plan.FullPath == null || !Directory.Exists(plan.FullPath))
            {
                plan.Revisions = revisions;
                return;
            }
            var archived = new SortedDictionary<int, string>();
            string revisionsPath = StorageProvider.GetCombinedPaths(plan.FullPath, RevisionsFolder);
            if (Directory.Exists(revisionsPath))
            {
                foreach (var folder in StorageProvider.FolderGetFoldersList(revisionsPath, FileRetrievementMode.TopLevel))
                {
                    int number;
                    // "01" and "1" both parse to 1, and whichever is listed later replaces the
                    // other.
                    if (int.TryParse(folder.Name, out number) && number >= 0)
                    {
                        archived[number] = folder.FullName;
                    }
                }
            }
            // Archived 0, 1 and 3 make the head revision 4; gaps are kept as they are.
            int head = archived.Count == 0 ? 0 : archived.Keys.Max() + 1;
            // The head goes in first: a revision's documents find their plan's top revision while
            // they are read.
            plan.Revisions = revisions;
            // The head has no sealing date, while archived revisions take their folder's last
            // write time in UTC.
            revisions[head] = FetchRevision(plan, head, plan.FullPath, null, showBroken);
            if (_settings.RevisionFetch == ProjectManagerSettings.RevisionFetchMode.FetchAll)
            {
                foreach (var revision in archived)
                {
                    revisions[revision.Key] = FetchRevision(plan, revision.Key, revision.Value, new DirectoryInfo(revision.Value).LastWriteTimeUtc, showBroken);
                }
            }
            // Under any mode other than FetchAll or OnlyTop, archived revisions are not read and
            // the flag stays false.
            plan.NonTopRevisionFetchIsPending = archived.Count > 0 && _settings.RevisionFetch == ProjectManagerSettings.RevisionFetchMode.OnlyTop;
        }

        private RevisionInfo FetchRevision(PlanInfo plan, int number, string path, DateTime? sealedOn, bool showBroken)
        {
            var documents = new Dictionary<string, DocumentInfo>();
            var attachments = new Dictionary<string, DocumentInfo>();
            var hidden = new Dictionary<string, FileInfo>();
            var thumbnails = new Dictionary<string, DocumentInfo>();
            var banned = new List<string>();

            foreach (var file in StorageProvider.FolderGetFilesList(path, "*", FileRetrievementMode.TopLevel))
            {
                // Hidden files never become a DocumentInfo: with the filter on, backups and .tmp
                // files are banned, and the rest are kept by name.
                if (IsHidden(file))
                {
                    if (IsContentFilderEnabled && IsBakOrTmp(file))
                        banned.Add(file.Name);
                    else
                        hidden[file.Name] = file;
                    continue;
                }
                var document = new DocumentInfo(this, file.FullName, plan, number);
                if (file.Name.EndsWith(ThumbnailSuffix, StringComparison.OrdinalIgnoreCase))
                {
                    thumbnails[file.Name] = document;
                }
                else if (HasDocumentExtension(document))
                {
                    // A file of a document type with no row is marked NotInDatabase and left out
                    // unless broken items are shown.
                    if (document.DatabaseEntityUnsafe == null)
                    {
                        document.IssueType = ProjectProvider.DocumentRelatedIssue.NotInDatabase;
                        if (!showBroken)
                            continue;
                    }
                    documents[file.Name] = document;
                }
                else
                {
                    attachments[file.Name] = document;
                }
            }

            // Rows of this revision whose file is missing.
            var plant = plan.DatabaseEntityUnsafe;
            // Adds a placeholder marked HasNoFolder for each row of this revision number whose
            // file name is listed neither as a document nor as an attachment.
            if (showBroken && plant != null && IsConnectedToDatabase)
            {
                foreach (var row in DatabaseProvider.Projects.GetAllDocumentsForAPlant(plant.ID, true)
                    .Where(d => d.DocumentRevision == number && !documents.ContainsKey(d.DocumentFileName) && !attachments.ContainsKey(d.DocumentFileName)))
                {
                    documents[row.DocumentFileName] = new DocumentInfo(this, row, plan.Code, plan.ProjectCode, WritePermission.Undefined, ProjectProvider.DocumentRelatedIssue.HasNoFolder);
                }
            }

            if (banned.Count > 0)
            {
                var key = Tuple.Create(plan.ProjectCode, plan.Code);
                List<string> names;
                if (!_documentBannedNames.TryGetValue(key, out names))
                {
                    _documentBannedNames[key] = names = new List<string>();
                }
                // Names already listed, for example from another revision of the same plan, are
                // not added twice.
                names.AddRange(banned.Where(n => !names.Contains(n)));
            }
            return new RevisionInfo(plan, number, path, sealedOn, documents, attachments, hidden, thumbnails);
        }

        private static bool IsHidden(FileInfo file)
        {
            // Compares the file's extension, dot included, in any case against the hidden types.
            return DocumentTools.DocumentsHiddenTypes.Contains(file.Extension, StringComparer.OrdinalIgnoreCase);
        }

        private static bool IsBakOrTmp(FileInfo file)
        {
            // Backup extensions come from the BackupFiles type, with ".tmp" added.
            return DocumentTools.DocumentType.BackupFiles.ToExtension().Contains(file.Extension, StringComparer.OrdinalIgnoreCase)
                || string.Equals(file.Extension, ".tmp", StringComparison.OrdinalIgnoreCase);
        }
    }
}
