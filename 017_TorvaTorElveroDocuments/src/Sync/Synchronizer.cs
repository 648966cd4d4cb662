/*
 * Runs a two-way synchronization between a local and a remote ProjectManager, each pairing a
 * database provider with a folder store of projects, plans, revisions and documents. A caller
 * drives it in phases. Initialize resets every queue and tests both connections. The Sync* methods
 * reconcile groups, users, user ownages and group links, replacing groups, ownages and group links
 * on the local side with the remote set. FetchAllProjects, DiffProjectLists, PrepareOrphans and
 * PrepareConflicts compare the two project trees and fill per-direction queues of database rows
 * and of source folders and files; TransferDatabaseData and TransferUncompressedFiles then write
 * those queues to the other side, matching rows across databases by codes, hashes and login names
 * through DatabaseIdTranslator instances, with the newer DateLastModify or write time deciding the
 * direction in most comparisons. Progress goes out through two events: one names a phase with its
 * step count, the other reports each step.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using TorvaTor.Elvero.Documents;
using TorvaTor.Elvero.Documents.Exceptions;
using TorvaTor.Elvero.ContentManagement;

using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Provider;
using TorvaTor.Databases.Provider.Com.Entities;

using TorvaTor.Tools;
using TorvaTor.Utils;
using TorvaTor.Resources;

using System.IO;
using System.Data;
using TorvaTor.Databases.Constants.FieldConstrains;

namespace TorvaTor.Elvero.Documents.Sync
{
    /// <summary>
    /// Holds all state for one synchronization run in its fields. Initialize must run first because
    /// it allocates every queue and translator, and the phase flags make the later methods throw
    /// SynchronizerException when they are called before their prerequisite. The Prepare* and
    /// Parse* methods fill the queues and the copy methods consume them. Several queues are emptied
    /// or set to null as they are consumed, so one instance serves one pass per Initialize.
    /// </summary>
    public class Synchronizer : IDisposable
    {
        #region MEMBERS
        //The providers
        private readonly ProjectManager _local;
        private readonly ProjectManager _remote;

        //The phase statuses
        private Boolean _phaseInitialized = false;
        /// <summary>
        /// Phase gates checked before later steps run. _phaseInitialized is set only when
        /// Initialize passes its connection tests, _phaseProjectDiffed by DiffProjectLists, and
        /// _phaseProjectHashed by HashConflicts, which SkipIdenticalConflicts requires.
        /// </summary>
        private Boolean _phaseProjectHashed = false;
        private Boolean _phaseProjectDiffed = false;

        //Which projects has to be copied
        private List<String> _localToRemote;
        /// <summary>
        /// Project codes produced by DiffProjectLists. _localToRemote holds codes present only
        /// locally, _remoteToLocal those present only remotely, and _projectConfictingCodes those
        /// present on both sides. All three are cut down to the caller's filter list when one is
        /// given.
        /// </summary>
        private List<String> _remoteToLocal;
        /// <summary>
        /// SkipIdenticalConflicts removes codes from this list, so later phases see only the
        /// projects that still differ.
        /// </summary>
        private List<String> _projectConfictingCodes;

        //All the recursive items
        private List<String> _projectEntitiesLocalToRemoteRecursive;
        /// <summary>
        /// Project codes whose whole database subtree (project row, every plan row and every
        /// document row) must be copied. ProjectsParseDatabaseRecursiveQueue expands them into the
        /// entity dictionaries below and then sets both lists to null.
        /// </summary>
        private List<String> _projectEntitiesRemoteToLocalRecursive;
        /// <summary>
        /// Plans whose database subtree must be copied, keyed by project code concatenated with
        /// plan code and holding the (project, plan) pair. PlansParseDatabaseRecursiveQueue expands
        /// and then nulls them, and the concatenated key is what ContainsKey tests use to avoid
        /// queuing a plan twice.
        /// </summary>
        private Dictionary<String, Tuple<String, String>> _planEntitiesLocalToRemoteRecursive;
        private Dictionary<String, Tuple<String, String>> _planEntitiesRemoteToLocalRecursive;

        //DB entities local-remote
        private Dictionary<String, ComProjectsEntity> _projectEntitiesRemoteToLocal;
        /// <summary>
        /// Project rows chosen to be written to the other side, keyed by project code.
        /// PrepareConflicts adds the newer row of a conflicting pair, the recursive parse adds rows
        /// of one-sided projects, and ProjectsCopyDatabaseData writes them.
        /// </summary>
        private Dictionary<String, ComProjectsEntity> _projectEntitiesLocalToRemote;
        /// <summary>
        /// Plan rows to copy, keyed by (project code, plan code). ProjectsCopyDatabaseData removes
        /// the plans of each project it saves, so PlansProcessDatabaseDataQueue only sees plans
        /// whose project was not itself copied.
        /// </summary>
        private Dictionary<Tuple<String, String>, ComProjectPlantEntity> _planEntitiesLocalToRemote;
        private Dictionary<Tuple<String, String>, ComProjectPlantEntity> _planEntitiesRemoteToLocal;
        //PrjCode, PlCode, DocRev, DocFileName
        private Dictionary<Tuple<String, String, Int32, String>, ComPlantDocumentsEntity> _documentEntitiesLocalToRemote;
        /// <summary>
        /// Document rows to copy, keyed by (project code, plan code, revision, document file name),
        /// where the revision is the position used by PrepareConflicts or the revision key of the
        /// plan. PlansCopyDatabaseData removes the documents of each plan it saves.
        /// </summary>
        private Dictionary<Tuple<String, String, Int32, String>, ComPlantDocumentsEntity> _documentEntitiesRemoteToLocal;

        //Directory entries local-remote
        private Dictionary<String, String> _projectFoldersLocalToRemoteRecursive;
        /// <summary>
        /// Project folders to copy whole, keyed by source folder path with the project code as
        /// value. Later checks call ContainsValue with the project code so that a plan, revision or
        /// file folder already covered by this copy is not queued again.
        /// </summary>
        private Dictionary<String, String> _projectFoldersRemoteToLocalRecursive;
        /// <summary>
        /// Plan folders to copy whole, keyed by source path with (project code, plan code) as
        /// value. Before a revision folder is queued, these are tested with ContainsValue in the
        /// same way.
        /// </summary>
        private Dictionary<String, Tuple<String, String>> _planFoldersLocalToRemoteRecursive;
        private Dictionary<String, Tuple<String, String>> _planFoldersRemoteToLocalRecursive;
        //New data copying Dictionary new/pk,old/pk,rev/-1_to_top,doc[fi]
        private Dictionary<String, Tuple<String, String, Int32>> _revisionFoldersLocalToRemote;
        /// <summary>
        /// Revision folders to copy, keyed by source path. The value is (project, plan, revision),
        /// where revision -1 stands for the top revision kept directly in the plan folder; any
        /// other number maps to the .revs subfolder of that number in RevisionsCopyFolders.
        /// </summary>
        private Dictionary<String, Tuple<String, String, Int32>> _revisionFoldersRemoteToLocal;
        /// <summary>
        /// Single files to copy, keyed by full source path. The value adds the file name that
        /// DocumentsCopyFiles appends to the revision folder, with the same -1 rule for the top
        /// revision. A second Add for the same path throws, so most adds in PrepareConflicts are
        /// guarded by ContainsKey or sit inside try blocks.
        /// </summary>
        private Dictionary<String, Tuple<String, String, Int32, String>> _documentFilesLocalToRemote;
        private Dictionary<String, Tuple<String, String, Int32, String>> _documentFilesRemoteToLocal;
        //Contact association to plan (PlCode,PlCode),(hashCode,calculationNotes)
        private Dictionary<Tuple<String, String>, Dictionary<String, String>> _planContactsLocalToRemote;
        /// <summary>
        /// For each plan (project code, plan code), a map from contact hash code to the notes
        /// stored with that contact on the plan. CreateIdTranslations fills it from the source
        /// database; PlansCopyDatabaseData re-attaches the contacts by hash and removes the entry.
        /// </summary>
        private Dictionary<Tuple<String, String>, Dictionary<String, String>> _planContactsRemoteToLocal;
        /// <summary>
        /// Child-to-father document links to restore after copying. The key is the child's
        /// (project, plan, revision, file name, source modify date) and the value is the father's
        /// (project, plan, revision, file name). DocumentAssociateFatherDocuments resolves both in
        /// the destination and writes the new FatherID.
        /// </summary>
        private List<KeyValuePair<Tuple<String, String, Int32, String, DateTime>, Tuple<String, String, Int32, String>>> _doducmentParentsLocalToRemote;
        private List<KeyValuePair<Tuple<String, String, Int32, String, DateTime>, Tuple<String, String, Int32, String>>> _doducmentParentsRemoteToLocal;

        //For translating IDs
        private DatabaseIdTranslator _companies;        //stores mscode
        /// <summary>
        /// Each translator ties a row ID on one side to a key that is the same on both databases.
        /// Update(key, id, direction) records the ID for one side, and GetIdTranslation(id,
        /// direction) gives back the key string, which callers then look up in the other database.
        /// </summary>
        private DatabaseIdTranslator _currencies;	      //stores mscode
        private DatabaseIdTranslator _contacts;	        //stores hash
        private DatabaseIdTranslator _languages;	      //stores mscode
        private DatabaseIdTranslator _users;	          //stores login
        private DatabaseIdTranslator _locations;	      //stores mscode
        /// <summary>
        /// Location translators per company, keyed by the company's internal msc code, so
        /// PlansCopyDatabaseData can translate a plan's location ID within its own company. Both
        /// directions write into the same per-company translator.
        /// </summary>
        private Dictionary<String, DatabaseIdTranslator> _companyLocation; //Stores for each _companies.mscode the respective row IDs in _locations

        //Debug flag
        private Boolean _debug = false;
        /// <summary>
        /// Writes to the error log only while _debug is set. PrepareConflicts reassigns the flag
        /// for every plan it visits, so messages appear for a single plan code only.
        /// </summary>
        private void DebugWarning(String message)
        {
            if(_debug){ Logger.Error(message, ""); }
            
        }

        //External references
        private List<String> _projectCodesToSynchronize;
        #endregion

        #region PROPERTIES
        /// <summary>
        /// True after a successful Initialize. It turns false again at the start of every
        /// Initialize call, including one that then fails.
        /// </summary>
        public Boolean IsInitialized { get { return _phaseInitialized; } }
        #endregion

        #region EVENTS
        /// <summary>
        /// Raised when a phase starts. Its arguments carry a caption and the number of progress
        /// steps that will follow.
        /// </summary>
        public delegate void SynchronizationPhaseChangeEvent(Object sender, SynchronizationPhaseChangeEventArgs args);
        /// <summary>
        /// The public events wrap private backing events so Dispose can walk their invocation lists
        /// and detach every subscriber.
        /// </summary>
        private event SynchronizationPhaseChangeEvent _onSynchronizationPhaseChange;
        public event SynchronizationPhaseChangeEvent OnSynchronizationPhaseChange
        {
            add
            {
                _onSynchronizationPhaseChange += value;
            }
            remove
            {
                _onSynchronizationPhaseChange -= value;
            }
        }

        /// <summary>
        /// Raised for each step within a phase, with a caption and a running index. Nested copy
        /// steps pass -1 (or the index handed down to them) instead of counting on their own.
        /// </summary>
        public delegate void SynchronizationPhaseProgressEvent(Object sender, SynchronizationPhaseProgressEventArgs args);
        private event SynchronizationPhaseProgressEvent _onSynchronizationPhaseProgress;
        public event SynchronizationPhaseProgressEvent OnSynchronizationPhaseProgress
        {
            add
            {
                _onSynchronizationPhaseProgress += value;
            }
            remove
            {
                _onSynchronizationPhaseProgress -= value;
            }
        }
        #endregion

        #region CONSTRUCTORS
        /// <summary>
        /// Stores the two managers without contacting them. A null argument is logged and leaves
        /// both fields null; no exception is raised, so the failure only shows when Initialize
        /// returns false.
        /// </summary>
        public Synchronizer(ProjectManager local, ProjectManager remote)
        {
            if (local == null || remote == null)
            {
                Logger.Error("Storage providers are not ready for synchronization.", "Synchronizer, Constructor");
                return;
            }

            _local = local;
            _remote = remote;
        }

        /// <summary>
        /// The finalizer reuses Dispose, which only detaches event handlers.
        /// </summary>
        ~Synchronizer() { this.Dispose(); }

        /// <summary>
        /// Only detaches every subscriber from both events. The managers passed to the constructor
        /// are neither disposed nor closed here.
        /// </summary>
        public void Dispose()
        {
            // GetInvocationList returns an array snapshot, so removing handlers while looping over
            // it does not disturb the loop.
            if (_onSynchronizationPhaseChange != null)
                foreach (SynchronizationPhaseChangeEvent f in _onSynchronizationPhaseChange.GetInvocationList())
                    _onSynchronizationPhaseChange -= f;

            if (_onSynchronizationPhaseProgress != null)
                foreach (SynchronizationPhaseProgressEvent f in _onSynchronizationPhaseProgress.GetInvocationList())
                    _onSynchronizationPhaseProgress -= f;
        }
        #endregion

        #region PHASE 1 INITIALIZE
        /// <summary>
        /// Starts a run. It allocates every queue and translator fresh, discarding state from a
        /// previous run, then tests both connections and creates each side's base directory
        /// structure. It returns false on a null manager, a failed test, or an exception from a
        /// test. The queues are allocated before any check, so they exist even when it returns
        /// false.
        /// </summary>
        public Boolean Initialize()
        {
            //init directory lists
            _phaseInitialized = false;

            //Members needed for translating IDS
            _companies = new DatabaseIdTranslator();        //stores mscode
            // Translators are rebuilt on every Initialize, so IDs recorded in an earlier run are
            // never reused.
            _currencies = new DatabaseIdTranslator();	      //stores mscode
            _contacts = new DatabaseIdTranslator();	        //stores hash
            _languages = new DatabaseIdTranslator();	      //stores mscode
            _users = new DatabaseIdTranslator();	          //stores login
            _locations = new DatabaseIdTranslator();	      //stores mscode
            // The per-company location map starts empty; CreateIdTranslations adds one translator
            // per company msc code.
            _companyLocation = new Dictionary<String, DatabaseIdTranslator>(); //Stores for each _companies.mscode the respective row IDs in _locations

            //Data needed for recursive operation
            _projectEntitiesLocalToRemoteRecursive = new List<String>();
            // Every queue must exist before the Prepare* methods run, since those methods call
            // Add, ContainsKey and ContainsValue on them without null checks.
            _projectEntitiesRemoteToLocalRecursive = new List<String>();
            _projectEntitiesLocalToRemote = new Dictionary<String, ComProjectsEntity>();
            _projectEntitiesRemoteToLocal = new Dictionary<String, ComProjectsEntity>();
            _planEntitiesLocalToRemoteRecursive = new Dictionary<String, Tuple<String, String>>();
            _planEntitiesRemoteToLocalRecursive = new Dictionary<String, Tuple<String, String>>();
            _projectFoldersLocalToRemoteRecursive = new Dictionary<String, String>();
            _projectFoldersRemoteToLocalRecursive = new Dictionary<String, String>();
            _planFoldersLocalToRemoteRecursive = new Dictionary<String, Tuple<String, String>>();
            _planFoldersRemoteToLocalRecursive = new Dictionary<String, Tuple<String, String>>();
            _revisionFoldersLocalToRemote = new Dictionary<string, Tuple<string, string, int>>();
            _revisionFoldersRemoteToLocal = new Dictionary<string, Tuple<string, string, int>>();
            _documentFilesLocalToRemote = new Dictionary<string, Tuple<string, string, int, string>>();
            _documentFilesRemoteToLocal = new Dictionary<string, Tuple<string, string, int, string>>();

            // Plan, document and father-link queues start empty; PrepareConflicts, the recursive
            // parse and CreateIdTranslations fill them.
            _planEntitiesLocalToRemote = new Dictionary<Tuple<string, string>, ComProjectPlantEntity>();
            _planEntitiesRemoteToLocal = new Dictionary<Tuple<string, string>, ComProjectPlantEntity>();
            _documentEntitiesLocalToRemote = new Dictionary<Tuple<string, string, int, string>, ComPlantDocumentsEntity>();
            _documentEntitiesRemoteToLocal = new Dictionary<Tuple<string, string, int, string>, ComPlantDocumentsEntity>();
            _doducmentParentsLocalToRemote = new List<KeyValuePair<Tuple<string, string, int, string, DateTime>, Tuple<string, string, int, string>>>();
            _doducmentParentsRemoteToLocal = new List<KeyValuePair<Tuple<string, string, int, string, DateTime>, Tuple<string, string, int, string>>>();

            _planContactsLocalToRemote = new Dictionary<Tuple<string, string>, Dictionary<string, string>>();
            _planContactsRemoteToLocal = new Dictionary<Tuple<string, string>, Dictionary<string, string>>();

            //Check validity of provided inputs
            if (_local == null || _remote == null)
            {
                Logger.Error("Project manager are not ready for synchronization.", "Synchronizer, Initialize");
                return false;
            }

            //Check validity of database providers
            try
            {
                // The phase change announces two steps, the local and the remote test; the remote
                // test then reports as step index 1.
                if (_onSynchronizationPhaseChange != null)
                    _onSynchronizationPhaseChange(this, new SynchronizationPhaseChangeEventArgs("Testing local database connection", 2, ""));
                // A false result returns before the remote test runs, so an unreachable local
                // database is the only error reported.
                if (_local.TestDatabaseConnection() == false)
                {
                    Logger.Error("Local database provider cannot connect to database.", "Synchronizer, Initialize");
                    return false;
                }

                // The remote test runs only after the local one has succeeded.
                if (_onSynchronizationPhaseProgress != null)
                    _onSynchronizationPhaseProgress(this, new SynchronizationPhaseProgressEventArgs("Testing remote database connection", 1, ""));
                if (_remote.TestDatabaseConnection() == false)
                {
                    Logger.Error("Remote database provider cannot connect to database.", "Synchronizer, Initialize");
                    return false;
                }
            }
            catch (Exception Ex)
            {
                // An exception from either test is handled like a failed test: it is logged and
                // Initialize returns false.
                Logger.Error("Database providers cannot connect to database. " + Ex.Message, "Synchronizer, Initialize");
                return false;
            }

            //Create base directory structure if it does not exist
            _local.StorageProvider.DirectoryCreateStructure(_local.StorageProvider.BasePath);
            _remote.StorageProvider.DirectoryCreateStructure(_remote.StorageProvider.BasePath);

            // The flag is set last, so any early return leaves it false, and FetchAllProjects,
            // DiffProjectLists and CreateIdTranslations then throw.
            _phaseInitialized = true;
            return true;
        }
        #endregion

        #region PHASE 2 SYNC USERS
        /// <summary>
        /// Replaces every local group with the remote set. Groups have no usable key across
        /// databases, so each remote row is identified by description plus module type. Local group
        /// IDs are allocated per description: remote rows 'Admin' with module 1 and 'Admin' with
        /// module 2 get the same new local ID. When the local database is disconnected nothing is
        /// changed. When only the remote one is disconnected, the local groups are still deleted
        /// and none are recreated.
        /// </summary>
        public void SyncGroups()
        {
            Dictionary<string, ComGroupsEntity> remoteGroups = new Dictionary<string, ComGroupsEntity>();
            
            //Get all remote groups and create a dictionary
            if (this._remote.IsConnectedToDatabase)
            {
                // DataTableToCollection converts the table through the provider's row converter; a
                // null result means no groups are read.
                Collection<ComGroupsEntity> remoteRows = StructuresUtils.DataTableToCollection<ComGroupsEntity>(this._remote.DatabaseProvider.Groups.GetAllRows(), this._remote.DatabaseProvider.Groups.DataRowToEntity);
                if (remoteRows != null)
                    foreach (ComGroupsEntity compGr in remoteRows)
                    {
                        //ASSERT: the groups table does not contain the primary key, therefore the dic key is generated from _description_ and _module_!
                        string groupHash = compGr.Description + compGr.ModuleType.ToString();
                        // The first row for a given description and module wins, and later
                        // duplicates are dropped.
                        if (!remoteGroups.ContainsKey(groupHash))
                            remoteGroups.Add(groupHash, compGr);
                    }
            }

            //Transfer remote users.groups to local 
            if (this._local.IsConnectedToDatabase)
            {
                // Local groups are deleted before reinsertion, so the remote set wins in full,
                // including groups removed remotely.
                this._local.DatabaseProvider.Groups.DeleteAllRows();
                
                Dictionary<string, long> GroupIDPairs = new Dictionary<string, long>();
                foreach (string groupDescription in remoteGroups.Keys)
                {
                    //Get available ID!
                    long newGroupID;

                    // GroupIDPairs keeps one ID per description, so all modules of the same group
                    // share it.
                    if (!GroupIDPairs.ContainsKey(remoteGroups[groupDescription].Description))
                    {
                        newGroupID = this._local.DatabaseProvider.Groups.GetNextAvailableGroupID();
                        GroupIDPairs.Add(remoteGroups[groupDescription].Description, newGroupID);
                    }
                    else newGroupID = GroupIDPairs[remoteGroups[groupDescription].Description];

                    // The new row takes the remote write, read and thumbnail permissions
                    // unchanged.
                    ComGroupsEntity newLocalEntity = this._local.DatabaseProvider.Groups.CreateNew(
                                                                        newGroupID,
                                                                        remoteGroups[groupDescription].Description,
                                                                        remoteGroups[groupDescription].ModuleType,
                                                                        remoteGroups[groupDescription].WritePermission,
                                                                        remoteGroups[groupDescription].ReadPermission,
                                                                        remoteGroups[groupDescription].ViewThumbnail);

                    if (newLocalEntity != null)
                    {
                        // The modify date is forced to the remote value only after a successful
                        // save, so both databases hold the same date for the group.
                        if (newLocalEntity.Save() == Flags.Persisting.Success)
                        {
                            this._local.DatabaseProvider.Groups.SetLastModifyDate(newLocalEntity, (DateTime)remoteGroups[groupDescription].DateLastModify);
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Checks that the current local user exists remotely with the same identity. It returns
        /// false when there is no local user, when the remote database is disconnected, or when no
        /// remote user matches. It returns true without further checks when remote content
        /// management is disabled. Otherwise it is true only when the user hash codes match and
        /// both linked contacts exist with equal hash codes. usrLocal is set whenever a local user
        /// is found, even when the result is false.
        /// </summary>
        public Boolean UserIsValidAndCanSync(out ComUsersEntity usrLocal)
        {
            ComUsersEntity usrRemote = null;
            usrLocal = null;
            
            ComContactsEntity contactLocal = null;
            ComContactsEntity contactRemote = null;
            
            if (this._local.IsConnectedToDatabase)
            {
                //Retrieve current user from local DB
                usrLocal = this._local.DatabaseProvider.Users.GetCurrentUserEntity();

                // The local contact is loaded now because the final comparison needs its hash
                // code.
                if (usrLocal != null)
                {
                    contactLocal = this._local.DatabaseProvider.Contacts.GetRowById(usrLocal.IdContact);
                }
            }
            
            //If no user found, return false
            if (usrLocal == null) return false;
            
            if (this._remote.IsConnectedToDatabase)
            {
                //Refresh remote permissions
                ContextManager.RemotePermissions.Update();

                // The remote permissions are refreshed just before this test. With content
                // management off, the method returns true at once and skips the user comparison.
                if (ContextManager.RemotePermissions.IsContentManagmenEnabled)
                {
                    //Retrieve the same user from remote DB
                    usrRemote = this._remote.DatabaseProvider.Users.GetRowByHashCode(usrLocal.HashCode);

                    // The remote user was looked up by hash code rather than login name, so a
                    // login renamed on one side still matches. Its contact is loaded here for the
                    // hash comparison below.
                    if (usrRemote != null)
                    {
                        contactRemote = this._remote.DatabaseProvider.Contacts.GetRowById(usrRemote.IdContact);
                    }
                }
                else
                {
                    //In case content manegment is disabled, return true!
                    return true;
                }
            }
            
            //If no user found, return false
            if (usrRemote == null) return false;

            //Compare remote and local user data
            if (((usrRemote.HashCode.Equals(usrLocal.HashCode)) && 
                (contactRemote != null) && (contactLocal != null) && 
                (contactRemote.HashCode.Equals(contactLocal.HashCode))))
            {
                return true;
            }

            //In all other cases, return false
            return false;
        }

        /// <summary>
        /// Two-way user sync keyed by login name. The contacts of all users on both sides are first
        /// registered in _contacts, which must already exist, so Initialize has to run before this.
        /// Users present on one side only are copied to the other. Users present on both sides are
        /// copied only when their hash, modify date or enabled flag differ, in the direction of the
        /// newer modify date.
        /// </summary>
        public void SyncUsers()
        {
            Dictionary<string, ComUsersEntity> usersLocal = new Dictionary<string, ComUsersEntity>();
            Dictionary<string, ComUsersEntity> usersRemote = new Dictionary<string, ComUsersEntity>();
            
            ComContactsEntity contact;

            //Get all local users and create a dictionary
            if (this._local.IsConnectedToDatabase)
            {
                Collection<ComUsersEntity> localRows = StructuresUtils.DataTableToCollection<ComUsersEntity>(this._local.DatabaseProvider.Users.GetAllRows(), this._local.DatabaseProvider.Users.DataRowToEntity);
                
                if (localRows != null)
                    foreach (ComUsersEntity localItem in localRows)
                    {
                        if (localItem != null)
                        {
                            // Registers each user's contact hash under its local ID, so the
                            // contact can be found by hash on the remote side when the user is
                            // copied.
                            contact = this._local.DatabaseProvider.Contacts.GetRowById(localItem.IdContact);
                            if (contact != null)
                                this._contacts.Update(contact.HashCode, contact.ID, SynchroDirection.LocalToRemote);

                            // Dictionary.Add throws on a repeated login name, which stops the
                            // whole method.
                            usersLocal.Add(localItem.LoginName, localItem);
                        }
                    }
            }

            //Get all remote users and create a dictionary
            if (this._remote.IsConnectedToDatabase)
            {
                // Remote users register their contact IDs under the remote direction, so one
                // translator maps contact IDs both ways.
                Collection<ComUsersEntity> remoteRows = StructuresUtils.DataTableToCollection<ComUsersEntity>(this._remote.DatabaseProvider.Users.GetAllRows(), this._remote.DatabaseProvider.Users.DataRowToEntity);

                if (remoteRows != null)
                    foreach (ComUsersEntity remoteItem in remoteRows)
                    {
                        if (remoteItem != null)
                        {
                            contact = this._remote.DatabaseProvider.Contacts.GetRowById(remoteItem.IdContact);
                            if (contact != null)
                                this._contacts.Update(contact.HashCode, contact.ID, SynchroDirection.RemoteToLocal);
                            
                            usersRemote.Add(remoteItem.LoginName, remoteItem);
                        }
                    }
            }

            //Users common to both sources
            List<string> commonKeys = new List<string>(usersRemote.Keys.Intersect(usersLocal.Keys));

            //Local-only users are copied to remote
            Dictionary<string, ComUsersEntity> usersLocalToBeCopied = usersLocal
                .Where(key => !commonKeys.Contains(key.Key))
                .ToDictionary(key => key.Key, key => usersLocal[key.Key]);

            //Remote-only users are copied to local
            Dictionary<string, ComUsersEntity> usersRemoteToBeCopied = usersRemote
                .Where(key => !commonKeys.Contains(key.Key))
                .ToDictionary(key => key.Key, key => usersRemote[key.Key]);

            //Add common users to be copied dic
            foreach (string key in commonKeys)
            {
                //If there is any difference between local and remote user
                if (usersLocal[key].HashCode.Equals(usersRemote[key].HashCode) == false ||
                    usersLocal[key].DateLastModify.SystemValue != usersRemote[key].DateLastModify.SystemValue ||
                    usersLocal[key].IsEnabled != usersRemote[key].IsEnabled) 
                {
                    //If local user is newer than remote
                    if (usersLocal[key].DateLastModify.SystemValue > usersRemote[key].DateLastModify.SystemValue)
                    {
                        // Local wins when its modify date is later, for example local 10:00
                        // against remote 09:00. Any other difference falls to the else branch and
                        // copies remote to local, including equal dates with a changed hash or
                        // enabled flag.
                        usersLocalToBeCopied.Add(key, usersLocal[key]);
                    }
                    //If remote user is newer than local
                    else
                    {
                        usersRemoteToBeCopied.Add(key, usersRemote[key]);
                    }
                }
            }

            //Copy to local
            if (usersRemoteToBeCopied.Count > 0 && this._local.IsConnectedToDatabase)
            {
                //Loop through all usersRemoteToBeCopied, create an correct copy to local
                foreach (string remotekey in usersRemoteToBeCopied.Keys)
                {
                    // Null entries are skipped. For each remaining user, the contact ID is
                    // translated to the contact's hash, and the destination contact is found by
                    // that hash.
                    if (usersRemoteToBeCopied[remotekey] != null)
                    {
                        // Turns the remote contact ID into the hash registered earlier in this
                        // method. The local contact with that hash supplies the new IdContact, or
                        // -1 when none exists.
                        string idContactStr = this._contacts.GetIdTranslation(usersRemoteToBeCopied[remotekey].IdContact, SynchroDirection.RemoteToLocal);
                        // A local user with the same login is updated in place; otherwise a new
                        // row is created.
                        ComUsersEntity existingLocalEntity = this._local.DatabaseProvider.Users.GetRowByLoginName(usersRemoteToBeCopied[remotekey].LoginName);
                        ComContactsEntity contactEntity = this._local.DatabaseProvider.Contacts.GetRowByHashCode(idContactStr);

                        //Check if a user with similar username is Existing in local db
                        if (existingLocalEntity != null)
                        {
                            //If exist, then update entity
                            existingLocalEntity.LoginName = usersRemoteToBeCopied[remotekey].LoginName;
                            // Login, password, contact, enabled flag and access level are
                            // overwritten from the remote row. The hash is set separately below so
                            // that it also applies to newly created rows.
                            existingLocalEntity.PwdUser = usersRemoteToBeCopied[remotekey].PwdUser;
                            existingLocalEntity.IdContact = contactEntity == null ? -1 : contactEntity.ID;
                            existingLocalEntity.IsEnabled = usersRemoteToBeCopied[remotekey].IsEnabled;
                            existingLocalEntity.AccessLevel = usersRemoteToBeCopied[remotekey].AccessLevel;

                        }
                        else
                        {
                            // A new local row gets the remote login, password, translated contact,
                            // enabled flag and access level.
                            existingLocalEntity = this._local.DatabaseProvider.Users.CreateNew(
                                                                                             usersRemoteToBeCopied[remotekey].LoginName,
                                                                                             usersRemoteToBeCopied[remotekey].PwdUser,
                                                                                             contactEntity == null ? -1 : contactEntity.ID,
                                                                                             usersRemoteToBeCopied[remotekey].IsEnabled,
                                                                                             usersRemoteToBeCopied[remotekey].AccessLevel);
                        }

                        //Then insert the target restored HashCode
                        if (existingLocalEntity != null)
                        {
                            // Copying the hash keeps the user's identity equal on both sides,
                            // which is what UserIsValidAndCanSync compares.
                            existingLocalEntity.HashCode = usersRemoteToBeCopied[remotekey].HashCode;

                            //Commit changes
                            if (existingLocalEntity.Save() == Flags.Persisting.Success)
                            {
                                //Force set date of entity to the one of remote entity
                                this._local.DatabaseProvider.Users.SetLastModifyDate(existingLocalEntity, (DateTime)usersRemoteToBeCopied[remotekey].DateLastModify);
                            }
                        }
                    }
                }
            }

            //Copy to remote
            if (usersLocalToBeCopied.Count > 0 && this._remote.IsConnectedToDatabase)
            {
                //Loop through all usersLocalToBeCopied, create an correct copy to remote
                foreach (string localKey in usersLocalToBeCopied.Keys)
                {
                    if (usersLocalToBeCopied[localKey] != null)
                    {
                        // Mirror of the remote-to-local block: the local contact ID becomes a
                        // hash, and the remote contact is found by it, with -1 when absent.
                        string idContactStr = this._contacts.GetIdTranslation(usersLocalToBeCopied[localKey].IdContact, SynchroDirection.LocalToRemote);

                        // The remote user is matched by login name, as in the local copy.
                        ComUsersEntity existingRemoteEntity = this._remote.DatabaseProvider.Users.GetRowByLoginName(usersLocalToBeCopied[localKey].LoginName);
                        ComContactsEntity contactEntity = this._remote.DatabaseProvider.Contacts.GetRowByHashCode(idContactStr);

                        //Check if a user with similar username is Existing in remote db
                        if (existingRemoteEntity != null)
                        {
                            //If exist, then update entity
                            existingRemoteEntity.LoginName = usersLocalToBeCopied[localKey].LoginName;
                            existingRemoteEntity.PwdUser = usersLocalToBeCopied[localKey].PwdUser;
                            existingRemoteEntity.IdContact = contactEntity == null ? -1 : contactEntity.ID;
                            existingRemoteEntity.IsEnabled = usersLocalToBeCopied[localKey].IsEnabled;
                            existingRemoteEntity.AccessLevel = usersLocalToBeCopied[localKey].AccessLevel;
                        }
                        else
                        {
                            existingRemoteEntity = this._remote.DatabaseProvider.Users.CreateNew(
                                                                                            usersLocalToBeCopied[localKey].LoginName,
                                                                                            usersLocalToBeCopied[localKey].PwdUser,
                                                                                            contactEntity == null ? -1 : contactEntity.ID,
                                                                                            usersLocalToBeCopied[localKey].IsEnabled,
                                                                                            usersLocalToBeCopied[localKey].AccessLevel);
                        }

                        //Then insert the target restored HashCode
                        if (existingRemoteEntity != null)
                        {
                            // The same hash copy and date forcing as in the local copy, so the
                            // next run sees this pair as equal and copies nothing.
                            existingRemoteEntity.HashCode = usersLocalToBeCopied[localKey].HashCode;

                            //Commit changes
                            if (existingRemoteEntity.Save() == Flags.Persisting.Success)
                            {
                                //Force set date of entity to the one of local entity
                                this._remote.DatabaseProvider.Users.SetLastModifyDate(existingRemoteEntity, (DateTime)usersLocalToBeCopied[localKey].DateLastModify);
                            }

                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Replaces all local ownage rows with the remote ones. Each remote ownage is resolved to
        /// codes: a Document to project code, plant code, revision and file name; a Plant to a
        /// project code, because its IdItem is read as a project ID; a SinglePlant to project and
        /// plant codes. The local side then rebuilds each row by looking up those codes, skips any
        /// whose project, plant, document or user login is missing locally, and forces the remote
        /// modify date on the new row.
        /// </summary>
        public void SyncUserFunctions()
        {
            //string itemKey, ItemType, compUserEntity, prjCode (if available),revision(if available)
            Dictionary<String, Tuple<UsersOwnageItemType, ComUsersEntity, Tuple<string, string, Int32, String, DateTime>>> _ownersCollection =
                new Dictionary<String, Tuple<UsersOwnageItemType, ComUsersEntity, Tuple<string, string, Int32, String, DateTime>>>();

            //Get all remote data and create a dictionary
            if (this._remote.IsConnectedToDatabase && this._remote.DatabaseProvider.UserOwnage != null)
            {
                // Any exception while reading the remote side is logged, and the method returns
                // before the local rows are deleted, so a failed read leaves the local ownages
                // intact.
                try
                {
                    //For each user ownage inside remote db
                    foreach (ComUsersOwnageEntity compUserOwnageRemote in StructuresUtils.DataTableToCollection<ComUsersOwnageEntity>(this._remote.DatabaseProvider.UserOwnage.GetAllRows(),
                                                                                                                                        this._remote.DatabaseProvider.UserOwnage.DataRowToEntity))
                    {
                        //Get the remote user taht has that id
                        ComUsersEntity compUserRemote = this._remote.DatabaseProvider.Users.GetRowById(compUserOwnageRemote.IdUser);

                        if (compUserRemote != null)
                        {
                            string itemKey = compUserOwnageRemote.ItemType.ToString() + compUserOwnageRemote.IdItem.ToString() + compUserOwnageRemote.IdUser.ToString();
                            
                            // Item types not listed in the switch add nothing, so their ownages
                            // are not recreated locally.
                            switch (compUserOwnageRemote.ItemType)
                            {
                                //retrieve document
                                case UsersOwnageItemType.Document:
                                    
                                    //Retrive document, project and plant
                                    ComPlantDocumentsEntity docEntityRemote = this._remote.DatabaseProvider.Projects.GetDocumentById(compUserOwnageRemote.IdItem);

                                    // An ownage whose document, plant or project is gone remotely
                                    // is dropped. Here continue moves to the next ownage rather
                                    // than leaving the switch.
                                    if (docEntityRemote == null)
                                        continue;
                                    
                                    ComProjectPlantEntity plantEntityRemote = this._remote.DatabaseProvider.Projects.GetPlantById(docEntityRemote.IdPlant);
                                    
                                    if (plantEntityRemote == null)
                                        continue;
                                    
                                    ComProjectsEntity projectEntityRemote = this._remote.DatabaseProvider.Projects.GetRowById(docEntityRemote.IdProject);
                                    
                                    if (projectEntityRemote == null)
                                        continue;

                                    //No identical items
                                    _ownersCollection.Add(itemKey, new Tuple<UsersOwnageItemType, ComUsersEntity, Tuple<string, string, Int32, String, DateTime>>
                                                                                                (compUserOwnageRemote.ItemType,
                                                                                                compUserRemote,
                                                                                                new Tuple<string, string, Int32, String, DateTime>
                                                                                                (projectEntityRemote.ProjectCode,//Prj Code
                                                                                                plantEntityRemote.PlantCode,//Plant Code
                                                                                                docEntityRemote.DocumentRevision,
                                                                                                docEntityRemote.DocumentFileName,
                                                                                                (DateTime)compUserOwnageRemote.DateLastModify)));
                                    break;
                                case UsersOwnageItemType.Plant: 

                                    //Retrive Prj
                                    ComProjectsEntity projectEntity = this._remote.DatabaseProvider.Projects.GetRowById(compUserOwnageRemote.IdItem);

                                    // For this type the item ID is read as a project ID, so only
                                    // the project code is kept.
                                    if (projectEntity != null)
                                    {
                                        //No identical items
                                        _ownersCollection.Add(itemKey, new Tuple<UsersOwnageItemType, ComUsersEntity, Tuple<string, string, Int32, String, DateTime>>
                                                                                                    (compUserOwnageRemote.ItemType,
                                                                                                    compUserRemote,
                                                                                                    new Tuple<string, string, Int32, String, DateTime>
                                                                                                    (projectEntity.ProjectCode,//Prj Code
                                                                                                    null,//Plant Code
                                                                                                    -1,
                                                                                                    null,
                                                                                                    (DateTime)compUserOwnageRemote.DateLastModify)));
                                    }

                                    break;
                                case UsersOwnageItemType.SinglePlant:

                                    //Retrive Prj and plant
                                    ComProjectPlantEntity plantEntity = this._remote.DatabaseProvider.Projects.GetPlantById(compUserOwnageRemote.IdItem);
                                    
                                    // SinglePlant resolves the plant first and then its project,
                                    // keeping both codes.
                                    if (plantEntity != null)
                                    {
                                        projectEntity = this._remote.DatabaseProvider.Projects.GetRowById(plantEntity.IdProject);
                                        
                                        if (projectEntity != null)
                                        {
                                            //No identical items
                                            _ownersCollection.Add(itemKey, new Tuple<UsersOwnageItemType, ComUsersEntity, Tuple<string, string, Int32, String, DateTime>>
                                                                                                        (compUserOwnageRemote.ItemType,
                                                                                                        compUserRemote,
                                                                                                        new Tuple<string, string, Int32, String, DateTime>
                                                                                                        (projectEntity.ProjectCode,//Prj Code
                                                                                                        plantEntity.PlantCode,//Plant Code
                                                                                                        -1,
                                                                                                        null,
                                                                                                        (DateTime)compUserOwnageRemote.DateLastModify)));
                                        }
                                    }

                                    break;
                            }
                        }
                    }
                }
                catch (Exception Ex) { Logger.Error(Ex); return; }
            }

            //Replace the local ownages with the remote ones
            if (this._local.IsConnectedToDatabase && this._local.DatabaseProvider.UserOwnage != null)
            {
                // The delete runs inside the try. An exception anywhere after it ends the loop
                // without a log entry, and the rows already recreated stay.
                try
                {
                    //Delete all local ownages
                    this._local.DatabaseProvider.UserOwnage.DeleteAllRows();

                    //Foreach remote data
                    foreach (string ownerNameKey in _ownersCollection.Keys)
                    {
                        //value_{'Document/Plant/SinglePlant', prjCode,planCode,revision,fileName,datelastModify}

                        ComUsersOwnageEntity currentRowOwner = null;

                        //Local user
                        ComUsersEntity usersLocal = this._local.DatabaseProvider.Users.GetRowByLoginName(_ownersCollection[ownerNameKey].Item2.LoginName);

                        //Assert local user is not null
                        if (usersLocal != null)
                        {
                            //Switch on ownage type
                            switch (_ownersCollection[ownerNameKey].Item1)
                            {
                                // Users are matched by login name and items by their codes, so
                                // local row IDs may differ freely from the remote ones.
                                case UsersOwnageItemType.Document:

                                    // Ownages whose project, plant or document is not yet in the
                                    // local database are skipped by the continue statements.
                                    ComProjectsEntity projectEntityLocal = this._local.DatabaseProvider.Projects.GetRowByCode(_ownersCollection[ownerNameKey].Item3.Item1);
                                    
                                    if (projectEntityLocal == null)
                                        continue;
                                    
                                    ComProjectPlantEntity plantEntityLocal = this._local.DatabaseProvider.Projects.GetPlantByCode(_ownersCollection[ownerNameKey].Item3.Item1,
                                                                                                                                _ownersCollection[ownerNameKey].Item3.Item2);
                                    
                                    if (plantEntityLocal == null)
                                        continue;
                                    
                                    // GetDocument takes the file name before the revision, the
                                    // reverse of the tuple order (Item4, then Item3).
                                    ComPlantDocumentsEntity docEntityLocal = this._local.DatabaseProvider.Projects.GetDocument(plantEntityLocal.ID,
                                                                                                                               _ownersCollection[ownerNameKey].Item3.Item4,
                                                                                                                               _ownersCollection[ownerNameKey].Item3.Item3);
                                    
                                    if (docEntityLocal == null)
                                        continue;

                                    currentRowOwner = this._local.DatabaseProvider.UserOwnage.CreateNew(
                                                                                                        docEntityLocal.ID,
                                                                                                        usersLocal.ID,
                                                                                                        UsersOwnageItemType.Document);



                                    break;
                                case UsersOwnageItemType.Plant:

                                    projectEntityLocal = this._local.DatabaseProvider.Projects.GetRowByCode(_ownersCollection[ownerNameKey].Item3.Item1);

                                    if (projectEntityLocal == null)
                                        continue;

                                    // A Plant ownage is recreated against the local project ID,
                                    // matching the project ID the remote side stored.
                                    currentRowOwner = this._local.DatabaseProvider.UserOwnage.CreateNew(
                                                                                                        projectEntityLocal.ID,
                                                                                                        usersLocal.ID,
                                                                                                        UsersOwnageItemType.Plant);

                                    break;
                                case UsersOwnageItemType.SinglePlant:

                                    projectEntityLocal = this._local.DatabaseProvider.Projects.GetRowByCode(_ownersCollection[ownerNameKey].Item3.Item1);

                                    if (projectEntityLocal == null)
                                        continue;

                                    plantEntityLocal = this._local.DatabaseProvider.Projects.GetPlantByCode(_ownersCollection[ownerNameKey].Item3.Item1,
                                                                                                            _ownersCollection[ownerNameKey].Item3.Item2);

                                    if (plantEntityLocal == null)
                                        continue;

                                    currentRowOwner = this._local.DatabaseProvider.UserOwnage.CreateNew(
                                                                                                        plantEntityLocal.ID,
                                                                                                        usersLocal.ID,
                                                                                                        UsersOwnageItemType.SinglePlant);

                                    break;
                            }

                            //If a local owninage row was found
                            if (currentRowOwner != null)
                            {
                                //Force set date
                                this._local.DatabaseProvider.UserOwnage.SetLastModifyDate(currentRowOwner, _ownersCollection[ownerNameKey].Item3.Item5);
                            }
                        }
                    }
                }
                catch { }
            }

        }

        /// <summary>
        /// Replaces every local user-group link with the remote set. Remote links are keyed by
        /// login name plus group description. Locally, each group is found by description and each
        /// user by login, and links for logins missing locally are skipped. All local links are
        /// deleted first, even when the remote side is disconnected and nothing is added back.
        /// </summary>
        public void SyncUserGroups()
        {
            Dictionary<String, Tuple<String, String>> remoteOwnedGroups = new Dictionary<String, Tuple<String, String>>();

            //Get all remote user-group links and create a dictionary
            if (this._remote.IsConnectedToDatabase)
            {
                foreach (ComUserGroupLinkEntity compUGLr in StructuresUtils.DataTableToCollection<ComUserGroupLinkEntity>(this._remote.DatabaseProvider.UserGroups.GetAllRows(), this._remote.DatabaseProvider.UserGroups.DataRowToEntity))
                {
                    // Groups are matched by description because group IDs differ between
                    // databases. SyncGroups recreates the local groups under the same
                    // descriptions, so it has to run before this method for the lookups below to
                    // succeed.
                    string groupDescription = this._remote.DatabaseProvider.Groups.GetDescriptionForAGroup(compUGLr.IdGroup);

                    //Get the remote user by id
                    var usersRemote = this._remote.DatabaseProvider.Users.GetRowById(compUGLr.IdUser);

                    // Links whose user ID no longer resolves are ignored. A repeated
                    // login-plus-description key makes Add throw.
                    if (usersRemote != null)
                    {
                        //Add the remote user linked to the remote group
                        remoteOwnedGroups.Add(usersRemote.LoginName + groupDescription,
                                                new Tuple<string, string>(usersRemote.LoginName, groupDescription));
                    }
                }
            }

            //Copy to local
            if (this._local.IsConnectedToDatabase)
            {
                //Remove all local ownerships for all groups
                foreach (ComUserGroupLinkEntity compUGLl in StructuresUtils.DataTableToCollection<ComUserGroupLinkEntity>(this._local.DatabaseProvider.UserGroups.GetAllRows(), this._local.DatabaseProvider.UserGroups.DataRowToEntity))
                {
                    //Remove the ownage
                    this._local.DatabaseProvider.UserGroups.DeleteRow(compUGLl);
                }

                //Insert all remote group users in local!
                foreach (string localKey in remoteOwnedGroups.Keys)
                {
                    // The group ID comes from the description stored with the link, so the links
                    // follow the groups that SyncGroups rebuilt.
                    long targetGroupID = this._local.DatabaseProvider.Groups.GetGroupIdByDescription(remoteOwnedGroups[localKey].Item2);
                    var userLocal = this._local.DatabaseProvider.Users.GetRowByLoginName(remoteOwnedGroups[localKey].Item1);

                    if (userLocal != null)
                    {
                        //An empty entity is returned if a groupid and user id are not found already added!
                        this._local.DatabaseProvider.UserGroups.CreateNew(userLocal.ID, targetGroupID);
                    }
                }
            }
        }
        #endregion

        #region PHASE 3 FETCH PROJECT LISTS
        /// <summary>
        /// Loads each connected side's project tree into its Projects collection, which
        /// DiffProjectLists reads next. Errors while loading are logged and swallowed, so the
        /// method returns true whenever the synchronizer is initialized, even if a side failed to
        /// load. A disconnected side is skipped.
        /// </summary>
        public Boolean FetchAllProjects()
        {
            if (_phaseInitialized)
            {
                if (_onSynchronizationPhaseChange != null)
                    _onSynchronizationPhaseChange(this, new SynchronizationPhaseChangeEventArgs("Fetching projects from the local source", 2, ""));
                if (_local.IsConnectedToDatabase)
                {
                    try { _local.GetAllProjects(); }
                    catch (Exception Ex) { Logger.Error(Ex); }
                }
                if (_onSynchronizationPhaseProgress != null)
                    _onSynchronizationPhaseProgress(this, new SynchronizationPhaseProgressEventArgs("Fetching projects from the remote source", 1, ""));
                if (_remote.IsConnectedToDatabase)
                {
                    try { _remote.GetAllProjects(); }
                    catch (Exception Ex) { Logger.Error(Ex); }
                }

                return true;
            }
            else
                throw new SynchronizerException("Synchonizer is not initialized");
        }
        #endregion

        #region PHASE 4 DIFF PROJECT LISTS
        /// <summary>
        /// Splits the project codes into conflicts (present on both sides), local-only and
        /// remote-only sets. For example, local {A, B, C}, remote {B, C, D} and filter {A, B} give
        /// conflicts {B}, local-only {A} and remote-only {}, because D is filtered out. A null
        /// filter keeps every code. The diffed flag is cleared first and set only at the end, so a
        /// missing Projects collection makes the later phases throw.
        /// </summary>
        public void DiffProjectLists(List<String> projectCodesToSynchronize)
        {
            _phaseProjectDiffed = false;

            _projectCodesToSynchronize = projectCodesToSynchronize;

            if (_phaseInitialized)
            {
                if (_local.Projects == null || _remote.Projects == null)
                {
                    Logger.Error("Failed to diff projects, one of two sources is invalid.", "DiffProjectLists, Syncronizer");
                    return;
                }
                // Except runs against the full conflict list before any filtering, so a code can
                // never appear in two of the lists.
                _projectConfictingCodes = new List<String>(_remote.Projects.Keys.Intersect(_local.Projects.Keys));
                _localToRemote = new List<String>(_local.Projects.Keys.Except(_projectConfictingCodes));
                _remoteToLocal = new List<String>(_remote.Projects.Keys.Except(_projectConfictingCodes));

                // Filtering happens after the split, so a code outside the filter is dropped
                // rather than moved to another list.
                if (_projectCodesToSynchronize != null)
                {
                    _projectConfictingCodes = _projectConfictingCodes.Intersect(_projectCodesToSynchronize).ToList();
                    _localToRemote = _localToRemote.Intersect(_projectCodesToSynchronize).ToList();
                    _remoteToLocal = _remoteToLocal.Intersect(_projectCodesToSynchronize).ToList();
                }

                _phaseProjectDiffed = true;
            }
            else
                throw new SynchronizerException("Synchonizer is not initialized");
        }
        #endregion

        #region PHASE 5 CREATE ID TRANSLATIONS
        /// <summary>
        /// Fills the translators from both connected databases, local first. Each call records IDs
        /// only for its own direction, so a translation is complete only when both sides are
        /// connected.
        /// </summary>
        public void CreateIdTranslation()
        {
            if (this._local.IsConnectedToDatabase)
                CreateIdTranslations(this._local.DatabaseProvider, SynchroDirection.LocalToRemote);
            if (this._remote.IsConnectedToDatabase)
                CreateIdTranslations(this._remote.DatabaseProvider, SynchroDirection.RemoteToLocal);
        }

        /// <summary>
        /// Reads one database and records keys for the IDs its rows use. Companies and their
        /// locations are read for every company. Currencies, languages, customer contacts and owner
        /// users are read only for projects queued in this direction. Locations and contacts are
        /// read for queued plans, together with annotated contacts and their notes for
        /// PlansCopyDatabaseData. Customers, owners and father links are read for queued documents.
        /// The queues must be built first; TransferDatabaseData calls this after both recursive
        /// parses.
        /// </summary>
        internal void CreateIdTranslations(DataBaseProvider dbProvider, SynchroDirection direction)
        {
            if (_phaseInitialized)
            {
                //Create companies translator
                Dictionary<string, string> contactNotesPairs;
                ComContactsEntity contactDestination;
                ComCurrenciesEntity currencyDestination;
                ComLanguagesEntity languageDestination;
                ComContactsEntity contactOwner;
                ComUsersEntity userOwner;
                ComCompanyLocationsEntity companyLocationSource;
                Collection<ComContactsEntity> relatedContacts;
                Collection<ComPlantContactsEntity> associatedContacts;
                ComPlantDocumentsEntity DestinationDocument;
                int attempts;

                // The direction picks the queue built from this same database, so the IDs read
                // here belong to dbProvider.
                var sourceProjects = (direction == SynchroDirection.LocalToRemote) ? _projectEntitiesLocalToRemote : _projectEntitiesRemoteToLocal;
                var directionName = GetDirectionName(direction);

                // Companies are read in full on every call, independent of what the queues hold.
                var dbCompanies = dbProvider.Companies.GetAllRows();

                for (int rowIndex = 0; rowIndex < dbCompanies.Rows.Count; rowIndex++)
                {
                    ComCompaniesEntity companyEntity = dbProvider.Companies.DataRowToEntity(dbCompanies.Rows[rowIndex]);

                    // Companies without an internal msc code cannot be matched across databases
                    // and are skipped, together with their locations.
                    if (companyEntity != null && companyEntity.CompanyInternalMscCode != null)
                    {
                        //Invoke method of _companies to update the translator (key mscode)
                        this._companies.Update(companyEntity.CompanyInternalMscCode, companyEntity.ID, direction);

                        //Create translator for all company locations
                        bool nestedDicExists = false;
                        // Reuses the translator created for this company by the other direction's
                        // call, so the local and remote location IDs of one company end up in one
                        // translator keyed by each location's internal msc code.
                        DatabaseIdTranslator locationDic = null;

                        //If there is already a dictionary in _companyLocation corresponding to the current company, then use that, else create a new one.
                        foreach (KeyValuePair<string, DatabaseIdTranslator> item in _companyLocation)
                        {
                            if (item.Key == companyEntity.CompanyInternalMscCode)
                            {
                                locationDic = item.Value;
                                nestedDicExists = true;
                                break;
                            }
                        }

                        if (!nestedDicExists)
                        {
                            locationDic = new DatabaseIdTranslator();
                        }

                        // Every location of the company is registered, not only the ones used by
                        // queued plans.
                        Collection<ComCompanyLocationsEntity> companyLocation = dbProvider.Companies.GetAllLocationsEntityForACompany(companyEntity.ID);
                        //Foreach company id, retrieve all locations
                        for (int rowIndex2 = 0; rowIndex2 < companyLocation.Count; rowIndex2++)
                        {
                            ComCompanyLocationsEntity row = companyLocation.ElementAt(rowIndex2);

                            //For each retrieved location create an Id translation row List<Tuple<string, long>>
                            locationDic.Update(row.InternalMSCCode, row.ID, direction);
                        }

                        //If there was no existing dictionary for the current company, add the current nested dictionary
                        if (!nestedDicExists)
                        {
                            _companyLocation.Add(companyEntity.CompanyInternalMscCode, locationDic);
                        }

                    }
                }

                //Check to see if dictionary does exist and has at least one item
                if (sourceProjects != null && sourceProjects.Count > 0)
                {
                    if (_onSynchronizationPhaseChange != null)
                        _onSynchronizationPhaseChange(this, new SynchronizationPhaseChangeEventArgs("Translating project-relative database IDs (" + directionName + ")", sourceProjects.Count, ""));

                    // attempts serves only as the running progress index. An exception for one
                    // project is swallowed, and the next project is still processed.
                    attempts = 0;
                    foreach (String projectCode in sourceProjects.Keys)
                    {
                        try
                        {
                            if (_onSynchronizationPhaseProgress != null)
                                _onSynchronizationPhaseProgress(this, new SynchronizationPhaseProgressEventArgs("[DB " + directionName + "] Translating project data: " + projectCode, attempts++, ""));

                            // Each ID is resolved in this database and recorded under its key:
                            // currency and language by code, contact by hash, user by login.
                            currencyDestination = dbProvider.Currencies.GetRowById(sourceProjects[projectCode].IdCurrency);
                            languageDestination = dbProvider.Languages.GetRowById(sourceProjects[projectCode].IdLanguage);
                            contactOwner = dbProvider.Contacts.GetRowById(sourceProjects[projectCode].IdCustomer);
                            userOwner = dbProvider.Users.GetRowById(sourceProjects[projectCode].IdUserOwner);

                            // A null lookup is skipped, so a project pointing to a currency,
                            // language, contact or user that no longer exists gets no translation
                            // for it.
                            if (currencyDestination != null) this._currencies.Update(currencyDestination.CodeCurrency, currencyDestination.ID, direction);
                            if (languageDestination != null) this._languages.Update(languageDestination.CodeLanguage, languageDestination.ID, direction);
                            if (contactOwner != null) this._contacts.Update(contactOwner.HashCode, contactOwner.ID, direction);
                            if (userOwner != null) this._users.Update(userOwner.LoginName, userOwner.ID, direction);
                        }
                        catch { }
                    }
                }

                // attachedConatcts is the same dictionary PlansCopyDatabaseData reads for this
                // direction.
                var sourcePlants = (direction == SynchroDirection.LocalToRemote) ? _planEntitiesLocalToRemote : _planEntitiesRemoteToLocal;
                var attachedConatcts = (direction == SynchroDirection.LocalToRemote) ? _planContactsLocalToRemote : _planContactsRemoteToLocal;

                if (sourcePlants != null && sourcePlants.Count > 0)
                {
                    if (_onSynchronizationPhaseChange != null)
                        _onSynchronizationPhaseChange(this, new SynchronizationPhaseChangeEventArgs("Translating plan-relative database IDs (" + directionName + ")", sourcePlants.Count, ""));

                    attempts = 0;
                    foreach (Tuple<String, String> key in sourcePlants.Keys)
                    {
                        try
                        {
                            if (_onSynchronizationPhaseProgress != null)
                                _onSynchronizationPhaseProgress(this, new SynchronizationPhaseProgressEventArgs(
                                    string.Format("[DB {0}] Translating plan data: {1} - {2}", directionName, key.Item1, key.Item2)
                                    , attempts++, ""));

                            // Plant locations go into _locations keyed by hash code, which is
                            // separate from the per-company translators used when plans are
                            // copied.
                            companyLocationSource = dbProvider.Companies.GetLocationById(sourcePlants[key].IdCompanyLocation);
                            relatedContacts = dbProvider.Projects.GetAllContactsForAPlant(sourcePlants[key].ID);
                            associatedContacts = dbProvider.Projects.GetAllAnnotatedContactsForAPlant(sourcePlants[key].ID);

                            if (companyLocationSource != null) this._locations.Update(companyLocationSource.HashCode, companyLocationSource.ID, direction);
                            if (relatedContacts != null) foreach (ComContactsEntity contact in relatedContacts) if (contact != null) this._contacts.Update(contact.HashCode, contact.ID, direction);
                            // Contact notes are gathered into a hash-to-notes map and stored only
                            // when at least one exists. A repeated contact hash on one plant makes
                            // Add throw, and the catch then drops that plant's contacts.
                            if (associatedContacts != null && associatedContacts.Count > 0)
                            {
                                contactNotesPairs = new Dictionary<string, string>();
                                foreach (ComPlantContactsEntity associatedContact in associatedContacts)
                                {
                                    contactDestination = dbProvider.Contacts.GetRowById(associatedContact.IdContact);
                                    contactNotesPairs.Add(contactDestination.HashCode, associatedContact.ProjectContactNotes);
                                }

                                if (attachedConatcts != null && contactNotesPairs.Count > 0)
                                    attachedConatcts.Add(key, contactNotesPairs);
                            }
                        }
                        catch { }
                    }
                }

                var sourceDocuments = (direction == SynchroDirection.LocalToRemote) ? _documentEntitiesLocalToRemote : _documentEntitiesRemoteToLocal;
                var docFatherChild = (direction == SynchroDirection.LocalToRemote) ? _doducmentParentsLocalToRemote : _doducmentParentsRemoteToLocal;
                
                if (sourceDocuments != null && sourceDocuments.Count > 0)
                {
                    if (_onSynchronizationPhaseChange != null)
                        _onSynchronizationPhaseChange(this, new SynchronizationPhaseChangeEventArgs("Translating document-relative database IDs (" + directionName + ")", sourceDocuments.Count, ""));

                    attempts = 0;
                    foreach (Tuple<String, String, Int32, String> docKey in sourceDocuments.Keys)
                    {
                        try
                        {
                            if (_onSynchronizationPhaseProgress != null)
                                _onSynchronizationPhaseProgress(this, new SynchronizationPhaseProgressEventArgs(
                                    string.Format("[DB {0}] Translating document data: {1}\\{2}\\{3} (rev {4})", directionName, docKey.Item1, docKey.Item2, docKey.Item3, docKey.Item4)
                                    , attempts++, ""));
                            // Null document entities can come from the conflict queues; they are
                            // skipped here and in DocumentsCopyDatabaseData.
                            if (sourceDocuments[docKey] == null)
                                continue;

                            // Document owners and customers go into the same contact and user
                            // translators as project owners.
                            contactOwner = dbProvider.Contacts.GetRowById(sourceDocuments[docKey].IdCustomer);
                            userOwner = dbProvider.Users.GetRowById(sourceDocuments[docKey].IdUserOwner);

                            if (contactOwner != null) this._contacts.Update(contactOwner.HashCode, contactOwner.ID, direction);
                            if (userOwner != null) this._users.Update(userOwner.LoginName, userOwner.ID, direction);

                            //Empty entity means top revision
                            DestinationDocument = dbProvider.Projects.GetDocumentById(sourceDocuments[docKey].FatherID);

                            // The father is stored by its codes (same project and plan, plus its
                            // revision and file name) because its row ID will differ in the
                            // destination. The child's source modify date is kept as well, so it
                            // can be restored after the link is written.
                            if (DestinationDocument != null)
                            {
                                docFatherChild.Add(
                                    new KeyValuePair<Tuple<string, string, int, string, DateTime>, Tuple<string, string, int, string>>(
                                        new Tuple<string, string, int, string, DateTime>(docKey.Item1, docKey.Item2, docKey.Item3, docKey.Item4, (DateTime)sourceDocuments[docKey].DateLastModify),
                                        new Tuple<string, string, int, string>(docKey.Item1, docKey.Item2, DestinationDocument.DocumentRevision, DestinationDocument.DocumentFileName)));
                            }
                        }
                        catch { }
                    }
                }
            }
            else
                throw new SynchronizerException("Synchonizer is not initialized");
        }
        #endregion

        #region PHASE 6 PROCESS ORPHANS
        /// <summary>
        /// Queues projects that exist on one side only. IssueType None queues both the database
        /// subtree and the folder; HasNoFolder queues only the database subtree; NotInDatabase
        /// queues only the folder; any other issue type leaves the project out. Projects missing
        /// from the source collection are logged and skipped.
        /// </summary>
        public void PrepareOrphans()
        {
            if (_phaseProjectDiffed)
            {
                ProjectInfo proj;
                int progressBarIndex;
                if (_localToRemote != null && _localToRemote.Count > 0)
                {
                    if (_onSynchronizationPhaseChange != null)
                        _onSynchronizationPhaseChange(this, new SynchronizationPhaseChangeEventArgs("Processing orphans", _localToRemote.Count, SynchroDirection.LocalToRemote, ""));
                    progressBarIndex = 0;
                    foreach (String projKey in _localToRemote)
                    {
                        if (_onSynchronizationPhaseProgress != null)
                            _onSynchronizationPhaseProgress(this, new SynchronizationPhaseProgressEventArgs("Project: " + projKey, progressBarIndex++, ""));

                        proj = _local.Projects[projKey];
                        if (proj == null)
                        {
                            Logger.Warning(string.Format("The following project has not been processed, because it was null: {0} from {1}", projKey, _local.StorageProvider.BasePath), "Synchronizer, ProcessOrphans");
                            continue;
                        }

                        if (proj.IssueType == ProjectProvider.DocumentRelatedIssue.None || proj.IssueType == ProjectProvider.DocumentRelatedIssue.NotInDatabase || proj.IssueType == ProjectProvider.DocumentRelatedIssue.HasNoFolder)
                        {
                            // The project code goes to the recursive entity list, which
                            // ProjectsParseDatabaseRecursiveQueue later expands into plans and
                            // documents.
                            if (proj.IssueType == ProjectProvider.DocumentRelatedIssue.None || proj.IssueType == ProjectProvider.DocumentRelatedIssue.HasNoFolder)
                                _projectEntitiesLocalToRemoteRecursive.Add(projKey);
                            // The folder is keyed by its full source path so ProjectsCopyFolders
                            // can copy it whole under the project code.
                            if (proj.IssueType == ProjectProvider.DocumentRelatedIssue.None || proj.IssueType == ProjectProvider.DocumentRelatedIssue.NotInDatabase)
                                _projectFoldersLocalToRemoteRecursive.Add(proj.FullPath, projKey);
                        }
                    }
                }
                // The same classification for remote-only projects, filling the remote-to-local
                // queues.
                if (_remoteToLocal != null && _remoteToLocal.Count > 0)
                {
                    if (_onSynchronizationPhaseChange != null)
                        _onSynchronizationPhaseChange(this, new SynchronizationPhaseChangeEventArgs("Processing orphans", _remoteToLocal.Count, SynchroDirection.LocalToRemote, ""));
                    progressBarIndex = 0;
                    foreach (String projKey in _remoteToLocal)
                    {
                        if (_onSynchronizationPhaseProgress != null)
                            _onSynchronizationPhaseProgress(this, new SynchronizationPhaseProgressEventArgs("Project: " + projKey, progressBarIndex++, ""));
                        proj = _remote.Projects[projKey];
                        if (proj == null)
                        {
                            Logger.Warning(string.Format("The following project has not been processed, because it was null: {0} from {1}", projKey, _remote.StorageProvider.BasePath), "Synchronizer, ProcessOrphans");
                            continue;
                        }
                        if (proj.IssueType == ProjectProvider.DocumentRelatedIssue.None || proj.IssueType == ProjectProvider.DocumentRelatedIssue.NotInDatabase || proj.IssueType == ProjectProvider.DocumentRelatedIssue.HasNoFolder)
                        {
                            if (proj.IssueType == ProjectProvider.DocumentRelatedIssue.None || proj.IssueType == ProjectProvider.DocumentRelatedIssue.HasNoFolder)
                                _projectEntitiesRemoteToLocalRecursive.Add(projKey);
                            if (proj.IssueType == ProjectProvider.DocumentRelatedIssue.None || proj.IssueType == ProjectProvider.DocumentRelatedIssue.NotInDatabase)
                                _projectFoldersRemoteToLocalRecursive.Add(proj.FullPath, projKey);
                        }
                    }
                }
            }
            else
                throw new SynchronizerException("Synchonizer is not initialized");
        }
        #endregion

        #region PHASE 7 PROCESS CONFLICTS AND BUILD LISTS
        /// <summary>
        /// Decides, for each project present on both sides, which rows, folders and files go in
        /// which direction. Database rows are compared by DateLastModify and the newer one wins.
        /// Plans found on one side only are queued whole. For each common plan, revisions are
        /// matched by position, and files inside matched revisions are compared by size, write time
        /// and SHA-256 hash. Revisions present on one side only are queued as folders, and document
        /// rows are compared per file. Errors are caught at several nested levels, so a failure
        /// skips only its own block.
        /// </summary>
        public void PrepareConflicts()
        {
            if (_phaseProjectDiffed)
            {
                // Nothing to do when there are no conflicts, including after
                // SkipIdenticalConflicts has removed them all.
                if (_projectConfictingCodes == null || _projectConfictingCodes.Count == 0)
                    return;

                List<String> commonPlans;
                List<String> localOnlyPlans;
                List<String> remoteOnlyPlans;
                List<String> commonKeys;
                List<String> keysLocalItemsToCopy;
                List<String> keysRemoteItemsToCopy;

                ProjectInfo prjLocal = null;
                ProjectInfo prjRemote = null;
                PlanInfo plLocal = null;
                PlanInfo plRemote = null;
                Int32 progressBarIndex = 0;
                if (_onSynchronizationPhaseChange != null)
                    _onSynchronizationPhaseChange(this, new SynchronizationPhaseChangeEventArgs("Resolving conflicts", _projectConfictingCodes.Count, ""));
                foreach (String projKey in _projectConfictingCodes)
                {
                    if (_onSynchronizationPhaseProgress != null)
                        _onSynchronizationPhaseProgress(this, new SynchronizationPhaseProgressEventArgs("Conflicted pair of projects: " + projKey, progressBarIndex++, ""));

                    prjLocal = _local.Projects[projKey];
                    prjRemote = _remote.Projects[projKey];
                    // A code in the conflict list whose ProjectInfo is null on either side is
                    // skipped without a log entry.
                    if (prjLocal != null && prjRemote != null)
                    {
                        //p1: Process project database entities
                        if (prjLocal.DatabaseEntityUnsafe != null && prjRemote.DatabaseEntityUnsafe != null && prjRemote.DatabaseEntityUnsafe.DateLastModify.SystemValue != prjLocal.DatabaseEntityUnsafe.DateLastModify.SystemValue)
                        {
                            // Equal dates queue nothing. Otherwise the later row goes across:
                            // remote 12:00 against local 11:00 queues the remote row for the local
                            // database.
                            if (prjRemote.DatabaseEntityUnsafe.DateLastModify.SystemValue > prjLocal.DatabaseEntityUnsafe.DateLastModify.SystemValue)
                            {
                                _projectEntitiesRemoteToLocal.Add(projKey, prjRemote.DatabaseEntityUnsafe);
                            }
                            else
                            {
                                _projectEntitiesLocalToRemote.Add(projKey, prjLocal.DatabaseEntityUnsafe);
                            }
                        }

                        //p2: Process plan folders  
                        commonPlans = null;
                        localOnlyPlans = null;
                        remoteOnlyPlans = null;
                        // When one side has no plan collection, the whole project folder is queued
                        // from the other side, and all its plans count as one-sided.
                        if (prjRemote.Plans == null && prjLocal.Plans != null)
                        {
                            localOnlyPlans = new List<string>(prjLocal.Plans.Keys);
                            // The key is the source folder path and the value is the project code,
                            // the form ProjectsCopyFolders expects.
                            _projectFoldersLocalToRemoteRecursive.Add(prjLocal.FullPath, projKey);
                        }
                        else if (prjLocal.Plans == null && prjRemote.Plans != null)
                        {
                            remoteOnlyPlans = new List<string>(prjRemote.Plans.Keys);
                            _projectFoldersRemoteToLocalRecursive.Add(prjRemote.FullPath, projKey);
                        }
                        else if (prjRemote.Plans != null && prjLocal.Plans != null)
                        {
                            commonPlans = new List<string>(prjRemote.Plans.Keys.Intersect(prjLocal.Plans.Keys));
                            localOnlyPlans = new List<string>(prjLocal.Plans.Keys.Except(commonPlans));
                            remoteOnlyPlans = new List<string>(prjRemote.Plans.Keys.Except(commonPlans));
                        }
                        else
                        {
                            Logger.Warning("In both sources the following project has no projects (skipping its dependencies): " + projKey, "PrepareConflicts, Syncronizer");
                        }

                        if (localOnlyPlans != null)
                        {
                            foreach (String plKey in localOnlyPlans)
                            {
                                // A one-sided plan's folder is queued only when the project folder
                                // is not already queued in the same direction, since the project
                                // copy includes its plans.
                                if (prjLocal.Plans[plKey].FullPath != null && !_projectFoldersLocalToRemoteRecursive.ContainsValue(projKey))
                                    _planFoldersLocalToRemoteRecursive.Add(prjLocal.Plans[plKey].FullPath, new Tuple<String, String>(projKey, plKey));

                                // The plan's database rows are queued through the recursive plan
                                // list, keyed by project code followed by plan code.
                                if (prjLocal.Plans[plKey].DatabaseEntityUnsafe != null)
                                    _planEntitiesLocalToRemoteRecursive.Add(projKey + plKey, new Tuple<String, String>(projKey, plKey));

                            }
                        }
                        // Remote-only plans get the same handling as local-only plans, in the
                        // other direction.
                        if (remoteOnlyPlans != null)
                        {
                            foreach (String plKey in remoteOnlyPlans)
                            {
                                if (prjRemote.Plans[plKey].FullPath != null && !_projectFoldersRemoteToLocalRecursive.ContainsValue(projKey))
                                    _planFoldersRemoteToLocalRecursive.Add(prjRemote.Plans[plKey].FullPath, new Tuple<String, String>(projKey, plKey));

                                if (prjRemote.Plans[plKey].DatabaseEntityUnsafe != null)
                                    _planEntitiesRemoteToLocalRecursive.Add(projKey + plKey, new Tuple<String, String>(projKey, plKey));
                            }
                        }
                        // The plan-level work runs only when both projects have database rows.
                        // Otherwise the else branch at the end queues the project's rows from the
                        // side that has them.
                        if (prjLocal.IssueType != ProjectProvider.DocumentRelatedIssue.NotInDatabase && prjRemote.IssueType != ProjectProvider.DocumentRelatedIssue.NotInDatabase)
                        {
                            //p3-projFolder : first add the destination folder for the entire project (if needed)
                            if (prjLocal.IssueType == ProjectProvider.DocumentRelatedIssue.HasNoFolder && prjRemote.IssueType != ProjectProvider.DocumentRelatedIssue.HasNoFolder)
                            {
                                // A project folder missing on one side is queued from the other.
                                // ContainsKey avoids a second Add when the plan step above has
                                // already queued the same path.
                                if (!_projectFoldersRemoteToLocalRecursive.ContainsKey(prjRemote.FullPath)) { _projectFoldersRemoteToLocalRecursive.Add(prjRemote.FullPath, projKey); }
                            }
                            else if (prjLocal.IssueType != ProjectProvider.DocumentRelatedIssue.HasNoFolder && prjRemote.IssueType == ProjectProvider.DocumentRelatedIssue.HasNoFolder)
                            {
                                if (!_projectFoldersLocalToRemoteRecursive.ContainsKey(prjLocal.FullPath)) { _projectFoldersLocalToRemoteRecursive.Add(prjLocal.FullPath, projKey); }
                            }

                            //p4: Process syncronization of individual plant
                            if (commonPlans != null)
                            {
                                foreach (String plKey in commonPlans)
                                {
                                    // Turns debug logging on for the single plan code matched here
                                    // and off for every other plan, since the flag is reassigned
                                    // on each pass.
                                    _debug = plKey.Equals("Konyha");

                                    #region TRY01
                                    try
                                    {
                                        // projPlanTuple is compared with ContainsValue against the
                                        // plan folder queues. Tuple equality is by value, so a
                                        // fresh instance matches one that is already queued.
                                        Tuple<String, String> projPlanTuple = new Tuple<String, String>(projKey, plKey);
                                        plLocal = prjLocal.Plans[plKey];
                                        plRemote = prjRemote.Plans[plKey];

                                        //p3: Process plan database entities
                                        if (plLocal.DatabaseEntityUnsafe != null && plRemote.DatabaseEntityUnsafe != null && plRemote.DatabaseEntityUnsafe.DateLastModify.SystemValue != plLocal.DatabaseEntityUnsafe.DateLastModify.SystemValue)
                                        {
                                            DebugWarning("DateLastModify differs between plRemote and plLocal");
                                            // A later remote date queues the remote plan row, an
                                            // earlier one queues the local row, and equal dates
                                            // queue nothing.
                                            if (plRemote.DatabaseEntityUnsafe.DateLastModify.SystemValue > plLocal.DatabaseEntityUnsafe.DateLastModify.SystemValue)
                                            {
                                                _planEntitiesRemoteToLocal.Add(new Tuple<String, String>(projKey, plRemote.Code), plRemote.DatabaseEntityUnsafe);
                                            }
                                            else
                                            {
                                                _planEntitiesLocalToRemote.Add(new Tuple<String, String>(projKey, plLocal.Code), plLocal.DatabaseEntityUnsafe);
                                            }
                                        }
                                        else if (plLocal.DatabaseEntityUnsafe == null)
                                        {
                                            // When one side lacks a plan row, the other side's row
                                            // is queued. If both are null, a null entity is queued
                                            // here, and PlansCopyDatabaseData returns early for
                                            // it.
                                            _planEntitiesRemoteToLocal.Add(new Tuple<String, String>(projKey, plRemote.Code), plRemote.DatabaseEntityUnsafe);
                                        }
                                        else if (plRemote.DatabaseEntityUnsafe == null)
                                        {
                                            _planEntitiesLocalToRemote.Add(new Tuple<String, String>(projKey, plLocal.Code), plLocal.DatabaseEntityUnsafe);
                                        }

                                        //p4: Process plan folders

                                        #region TRY02
                                        try
                                        {
                                            //p5-planFolder : ONLY IF both items exist in DB (therefore their has been added to a folder previously)
                                            if (plLocal.IssueType != ProjectProvider.DocumentRelatedIssue.NotInDatabase && plRemote.IssueType != ProjectProvider.DocumentRelatedIssue.NotInDatabase)
                                            {
                                                #region TRY03
                                                try
                                                {
                                                    //0: both exist && both not in db
                                                    if (plLocal.IssueType == ProjectProvider.DocumentRelatedIssue.NotInDatabase && plRemote.IssueType != ProjectProvider.DocumentRelatedIssue.NotInDatabase)
                                                    {
                                                        DebugWarning("plLocal not in database, take it from remote");
                                                        String key = projKey + plKey;
                                                        if (!_planEntitiesRemoteToLocalRecursive.ContainsKey(key)) { _planEntitiesRemoteToLocalRecursive.Add(key, new Tuple<String, String>(projKey, plKey)); }
                                                    }
                                                    else if (plLocal.IssueType != ProjectProvider.DocumentRelatedIssue.NotInDatabase && plRemote.IssueType == ProjectProvider.DocumentRelatedIssue.NotInDatabase)
                                                    {
                                                        DebugWarning("plRemote not in database, take it from local");
                                                        String key = projKey + plKey;
                                                        if (!_planEntitiesLocalToRemoteRecursive.ContainsKey(key)) { _planEntitiesLocalToRemoteRecursive.Add(key, new Tuple<String, String>(projKey, plKey)); }
                                                    }
                                                }
                                                catch (Exception ex) 
                                                { 
                                                    Logger.Error(ex);
                                                    Logger.Error("Inside first subroutine for planCode: " + plKey + ", projectCode: " + projKey, "");
                                                }
                                                #endregion

                                                #region TRY04
                                                try
                                                {
                                                    //1: revision count 
                                                    Int32 localDocumentRevTop = -1;
                                                    Int32 remoteDocumentRevTop = -1;
                                                    // Top revision numbers default to 0 when a plan has
                                                    // no TopRevision, while the counts stay -1 when a
                                                    // plan has no revision collection at all.
                                                    Int32 localDocumentRevTopNumber = (plLocal.TopRevision == null) ? 0 : plLocal.TopRevision.Number;
                                                    Int32 remoteDocumentRevTopNumber = (plRemote.TopRevision == null) ? 0 : plRemote.TopRevision.Number;
                                                    // The counts come from the collections' Count, not
                                                    // from revision numbers.
                                                    if (plLocal.Revisions != null) { localDocumentRevTop = plLocal.Revisions.Count; }
                                                    if (plRemote.Revisions != null) { remoteDocumentRevTop = plRemote.Revisions.Count; }

                                                    Int32 revMax, revMin;
                                                    // revMin is the number of revisions both sides share
                                                    // by position, and revMax is the larger count. With
                                                    // 3 local and 5 remote revisions, revMin is 3 and
                                                    // revMax is 5. With no local collection revMin is
                                                    // -1, and the shared-revision loops run zero times.
                                                    if (localDocumentRevTop == remoteDocumentRevTop)
                                                    { revMax = localDocumentRevTop; revMin = localDocumentRevTop; }
                                                    else
                                                    {
                                                        revMax = (localDocumentRevTop > remoteDocumentRevTop) ? localDocumentRevTop : remoteDocumentRevTop;
                                                        revMin = (localDocumentRevTop < remoteDocumentRevTop) ? localDocumentRevTop : remoteDocumentRevTop;
                                                    }

                                                    DebugWarning(string.Format("revMax: {0} revMin: {1} revLocalMax: {2} revRemoteMax: {3} revLocalTop: {4} revRemoteTop: {5}",
                                                        revMax, revMin, localDocumentRevTop, remoteDocumentRevTop, localDocumentRevTopNumber, remoteDocumentRevTopNumber));

                                                    RevisionInfo localRevision, remoteRevision;
                                                    DocumentInfo docLocal, docRemote;

                                                    #region TRY05
                                                    try
                                                    {
                                                        // Revisions are read by index from 0 to revMin-1, so
                                                        // both Revisions collections are expected to use
                                                        // consecutive keys starting at 0.
                                                        for (Int32 revIndex = 0; revIndex < revMin; revIndex++)
                                                        {
                                                            localRevision = plLocal.Revisions[revIndex];
                                                            remoteRevision = plRemote.Revisions[revIndex];

                                                            // When both revision folders exist, their contents
                                                            // are compared. When one is missing, the else branch
                                                            // queues the whole revision from the side that has
                                                            // it.
                                                            if (localRevision.FullPath != null && remoteRevision.FullPath != null)
                                                            {
                                                                //p6: if the revision is top OR the sealing dates match, compare the files one by one
                                                                if (!(((localRevision.Number != localDocumentRevTopNumber) || (remoteRevision.Number != remoteDocumentRevTopNumber)) &&
                                                                    (localRevision.SealedOn.GetValueOrDefault().ToUniversalTime() != remoteRevision.SealedOn.GetValueOrDefault().ToUniversalTime())))
                                                                {
                                                                    #region TRY06
                                                                    // Reached when both revisions are the top one of
                                                                    // their plan, or when their sealing dates match in
                                                                    // UTC; the files are then compared one by one. Any
                                                                    // other pair of revisions is compared as whole
                                                                    // folders in the else branch.
                                                                    try
                                                                    {
                                                                        //7: calculate common files, remote only and local only files
                                                                        DebugWarning("Comparing documents");
                                                                        // Documents are matched by their key in
                                                                        // AllDocumentsForSync. Common keys are compared, and
                                                                        // keys found on one side only are queued from that
                                                                        // side.
                                                                        commonKeys = new List<string>(remoteRevision.AllDocumentsForSync.Keys.Intersect(localRevision.AllDocumentsForSync.Keys));
                                                                        keysLocalItemsToCopy = new List<string>(localRevision.AllDocumentsForSync.Keys.Except(commonKeys));
                                                                        keysRemoteItemsToCopy = new List<string>(remoteRevision.AllDocumentsForSync.Keys.Except(commonKeys));

                                                                        //8p: If count of file > 0
                                                                        if (commonKeys.Count > 0)
                                                                        {
                                                                            //9p: For each documents: for each file
                                                                            foreach (String commonFile in commonKeys)
                                                                            {
                                                                                docLocal = localRevision.AllDocumentsForSync[commonFile];
                                                                                docRemote = remoteRevision.AllDocumentsForSync[commonFile];

                                                                                //P10: if size and datewrite are different, calculate hash
                                                                                if (!((docRemote.Size == docLocal.Size) && (docRemote.LastWriteTime.GetValueOrDefault().ToUniversalTime() == docLocal.LastWriteTime.GetValueOrDefault().ToUniversalTime())))
                                                                                {
                                                                                    // The hash is computed only when the size or the UTC
                                                                                    // write time differs, so unchanged files are not
                                                                                    // read. Equal hashes queue nothing even when the
                                                                                    // dates differ.
                                                                                    String remoteHash = FileTools.FileGetHash(docRemote.FullPath, HashTypes.SHA256);
                                                                                    String localHash = FileTools.FileGetHash(docLocal.FullPath, HashTypes.SHA256);
                                                                                    //p11: if hash comparison fails (add to conflict)
                                                                                    if (!remoteHash.Equals(localHash))
                                                                                    {
                                                                                        #region TRY07
                                                                                        // The file with the later UTC write time is queued
                                                                                        // from its side, and equal times go local to remote.
                                                                                        // The revision is stored as -1 when the index equals
                                                                                        // the destination side's top number, so the copy
                                                                                        // lands in the plan folder instead of .revs; for
                                                                                        // example, index 2 with destination top number 2
                                                                                        // becomes -1.
                                                                                        try
                                                                                        {
                                                                                            //12p: if date  is greater, copy inside date equal or more recen, add to proper structure
                                                                                            if (docRemote.LastWriteTime.GetValueOrDefault().ToUniversalTime() > docLocal.LastWriteTime.GetValueOrDefault().ToUniversalTime())
                                                                                            { _documentFilesRemoteToLocal.Add(docRemote.FullPath, new Tuple<String, String, Int32, String>(projKey, plKey, (revIndex == localDocumentRevTopNumber) ? -1 : revIndex, commonFile)); }
                                                                                            else
                                                                                            { _documentFilesLocalToRemote.Add(docLocal.FullPath, new Tuple<String, String, Int32, String>(projKey, plKey, (revIndex == remoteDocumentRevTopNumber) ? -1 : revIndex, commonFile)); }
                                                                                        }
                                                                                        catch (Exception ex) 
                                                                                        { 
                                                                                            Logger.Error(ex);
                                                                                            Logger.Error("Inside adding documents subroutine for planCode: " + plKey + ", projectCode: " + projKey, "");
                                                                                        }
                                                                                        #endregion
                                                                                    }
                                                                                }
                                                                            }
                                                                        }

                                                                        //13p: IF remote only items are greater than 0, then add them to the copy queue
                                                                        if (keysRemoteItemsToCopy.Count > 0)
                                                                        {
                                                                            // Remote-only documents of this revision go to the
                                                                            // local queue, with the -1 rule checked against the
                                                                            // local top number.
                                                                            foreach (String remoteOnlyFile in keysRemoteItemsToCopy)
                                                                            {
                                                                                docRemote = remoteRevision.AllDocumentsForSync[remoteOnlyFile];
                                                                                _documentFilesRemoteToLocal.Add(docRemote.FullPath, new Tuple<String, String, Int32, String>(projKey, plKey, (revIndex == localDocumentRevTopNumber) ? -1 : revIndex, remoteOnlyFile));
                                                                            }
                                                                        }

                                                                        //14p: IF local only items are greater than 0, then add them to the copy queue
                                                                        if (keysLocalItemsToCopy.Count > 0)
                                                                        {
                                                                            // Local-only documents go to the remote queue, with
                                                                            // the -1 rule checked against the remote top number.
                                                                            foreach (String localOnlyfile in keysLocalItemsToCopy)
                                                                            {
                                                                                docLocal = localRevision.AllDocumentsForSync[localOnlyfile];
                                                                                _documentFilesLocalToRemote.Add(docLocal.FullPath, new Tuple<String, String, Int32, String>(projKey, plKey, (revIndex == remoteDocumentRevTopNumber) ? -1 : revIndex, localOnlyfile));
                                                                            }
                                                                        }

                                                                        //15p: calculate common files, remote only and local only files in hidden folder
                                                                        commonKeys = new List<string>(remoteRevision.ChildHiddenFiles.Keys.Intersect(localRevision.ChildHiddenFiles.Keys));
                                                                        keysLocalItemsToCopy = new List<string>(localRevision.ChildHiddenFiles.Keys.Except(commonKeys));
                                                                        keysRemoteItemsToCopy = new List<string>(remoteRevision.ChildHiddenFiles.Keys.Except(commonKeys));

                                                                        //16p: If count of hidden folder file > 0
                                                                        if (commonKeys.Count > 0)
                                                                        {
                                                                            //17p: For each documents: for each file
                                                                            foreach (String commonFile in commonKeys)
                                                                            {
                                                                                // Hidden files of the revision are compared too, but
                                                                                // here both hashes are computed first, and size and
                                                                                // write time are checked only after the hashes
                                                                                // differ. A differing hash with equal size and time
                                                                                // queues nothing.
                                                                                FileInfo localFile = localRevision.ChildHiddenFiles[commonFile];
                                                                                FileInfo remoteFile = remoteRevision.ChildHiddenFiles[commonFile];

                                                                                String remoteHash = FileTools.FileGetHash(remoteFile.FullName, HashTypes.SHA256);
                                                                                String localHash = FileTools.FileGetHash(localFile.FullName, HashTypes.SHA256);

                                                                                //p19: if hash comparison fails (add to conflict)
                                                                                if (!remoteHash.Equals(localHash))
                                                                                {
                                                                                    //P18: skip if size and datewrite are equal
                                                                                    if (!((remoteFile.Length == localFile.Length) && (remoteFile.LastWriteTime.ToUniversalTime() == localFile.LastWriteTime.ToUniversalTime())))
                                                                                    {
                                                                                        //20p: if date  is greater, copy inside date equal or more recen, add to proper structure
                                                                                        if (remoteFile.LastWriteTime.ToUniversalTime() > localFile.LastWriteTime.ToUniversalTime())
                                                                                        { _documentFilesRemoteToLocal.Add(remoteFile.FullName, new Tuple<String, String, Int32, String>(projKey, plKey, (revIndex == localDocumentRevTopNumber) ? -1 : revIndex, commonFile)); }
                                                                                        else
                                                                                        { _documentFilesLocalToRemote.Add(localFile.FullName, new Tuple<String, String, Int32, String>(projKey, plKey, (revIndex == remoteDocumentRevTopNumber) ? -1 : revIndex, commonFile)); }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }

                                                                        //21p: IF remote only items are greater than 0, then add them to the copy queue
                                                                        if (keysRemoteItemsToCopy.Count > 0)
                                                                        {
                                                                            // One-sided hidden files are queued like one-sided
                                                                            // documents, keyed by their full path.
                                                                            foreach (String remoteOnlyFile in keysRemoteItemsToCopy)
                                                                            {
                                                                                FileInfo remoteFile = remoteRevision.ChildHiddenFiles[remoteOnlyFile];
                                                                                _documentFilesRemoteToLocal.Add(remoteFile.FullName, new Tuple<String, String, Int32, String>(projKey, plKey, (revIndex == localDocumentRevTopNumber) ? -1 : revIndex, remoteOnlyFile));
                                                                            }
                                                                        }

                                                                        //22p: IF local only items are greater than 0, then add them to the copy queue
                                                                        if (keysLocalItemsToCopy.Count > 0)
                                                                        {
                                                                            foreach (String localOnlyfile in keysLocalItemsToCopy)
                                                                            {
                                                                                FileInfo localFile = localRevision.ChildHiddenFiles[localOnlyfile];
                                                                                _documentFilesLocalToRemote.Add(localFile.FullName, new Tuple<String, String, Int32, String>(projKey, plKey, (revIndex == remoteDocumentRevTopNumber) ? -1 : revIndex, localOnlyfile));
                                                                            }
                                                                        }
                                                                    }
                                                                    catch (Exception ex) 
                                                                    {
                                                                        Logger.Error(ex);
                                                                        Logger.Error("Inside compare and copy files subroutine for planCode: " + plKey + ", projectCode: " + projKey, "");
                                                                    }
                                                                    #endregion
                                                                    
                                                                }
                                                                //23p: otherwise compare the whole revision folders
                                                                else
                                                                {
                                                                    #region TRY09
                                                                    try
                                                                    {
                                                                        // The two revision folders are hashed as a whole,
                                                                        // and equal hashes queue nothing for the pair.
                                                                        String localFolderHash = FileTools.FolderGetHash(localRevision.FullPath, HashTypes.SHA256);
                                                                        String remoteFolderHash = FileTools.FolderGetHash(remoteRevision.FullPath, HashTypes.SHA256);
                                                                        if (!localFolderHash.Equals(remoteFolderHash))  
                                                                        {
                                                                            List<System.IO.FileInfo> localFiles = FileTools.GetFilesFromFolder(localRevision.FullPath);
                                                                            List<System.IO.FileInfo> remoteFiles = FileTools.GetFilesFromFolder(remoteRevision.FullPath);

                                                                            // When one folder has files and the other has none,
                                                                            // every file is queued from the side that has them.
                                                                            // ContainsKey guards against a path already queued
                                                                            // by an earlier step.
                                                                            if (localFiles.Count > 0 && remoteFiles.Count == 0)
                                                                            {
                                                                                for (int i = 0; i < localFiles.Count; i++)
                                                                                {
                                                                                    if (!this._documentFilesLocalToRemote.ContainsKey(localFiles[i].FullName))
                                                                                    {
                                                                                        this._documentFilesLocalToRemote.Add(
                                                                                            localFiles[i].FullName,
                                                                                            new Tuple<String, String, Int32, String>(projKey, plKey, (revIndex == remoteDocumentRevTopNumber) ? -1 : revIndex, localFiles[i].Name));
                                                                                    }
                                                                                }
                                                                            }
                                                                            if (remoteFiles.Count > 0 && localFiles.Count == 0)
                                                                            {
                                                                                for (int i = 0; i < remoteFiles.Count; i++)
                                                                                {
                                                                                    if (!this._documentFilesRemoteToLocal.ContainsKey(remoteFiles[i].FullName))
                                                                                    {
                                                                                        this._documentFilesRemoteToLocal.Add(
                                                                                            remoteFiles[i].FullName,
                                                                                            new Tuple<String, String, Int32, String>(projKey, plKey, (revIndex == remoteDocumentRevTopNumber) ? -1 : revIndex, remoteFiles[i].Name));
                                                                                    }
                                                                                }
                                                                            }
                                                                            // When both folders have files, each local file is
                                                                            // matched by name in the remote folder. A later
                                                                            // local write time queues local to remote;
                                                                            // otherwise, including equal times, the remote file
                                                                            // goes remote to local. A local file with no remote
                                                                            // namesake is queued local to remote.
                                                                            if (localFiles.Count > 0 && remoteFiles.Count > 0)
                                                                            {
                                                                                for (int i = 0; i < localFiles.Count; i++)
                                                                                {
                                                                                    // The remote namesake is looked up by joining the
                                                                                    // local file name onto the remote revision folder.
                                                                                    FileInfo localFile = FileTools.GetFileInfo(localFiles[i].FullName);
                                                                                    if (File.Exists(FileTools.PathsCombine(remoteRevision.FullPath, localFiles[i].Name)))
                                                                                    {
                                                                                        FileInfo remoteFile = FileTools.GetFileInfo(FileTools.PathsCombine(remoteRevision.FullPath, localFiles[i].Name));

                                                                                        if (localFile.LastWriteTime > remoteFile.LastWriteTime)
                                                                                        {
                                                                                            if (!this._documentFilesLocalToRemote.ContainsKey(localFile.FullName))
                                                                                            {
                                                                                                this._documentFilesLocalToRemote.Add(
                                                                                                    localFile.FullName,
                                                                                                    new Tuple<String, String, Int32, String>(projKey, plKey, (revIndex == remoteDocumentRevTopNumber) ? -1 : revIndex, localFile.Name));
                                                                                            }
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if (!this._documentFilesRemoteToLocal.ContainsKey(remoteFile.FullName))
                                                                                            {
                                                                                                this._documentFilesRemoteToLocal.Add(
                                                                                                    remoteFile.FullName,
                                                                                                    new Tuple<String, String, Int32, String>(projKey, plKey, (revIndex == remoteDocumentRevTopNumber) ? -1 : revIndex, remoteFile.Name));
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (!this._documentFilesLocalToRemote.ContainsKey(localFiles[i].FullName))
                                                                                        {
                                                                                            this._documentFilesLocalToRemote.Add(
                                                                                                localFiles[i].FullName,
                                                                                                new Tuple<String, String, Int32, String>(projKey, plKey, (revIndex == remoteDocumentRevTopNumber) ? -1 : revIndex, localFiles[i].Name));
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                            
                                                                        }
                                                                    }
                                                                    catch (Exception ex) 
                                                                    {
                                                                        Logger.Error(ex);
                                                                        Logger.Error("Inside resolving conflicts subroutine for planCode: " + plKey + ", projectCode: " + projKey, "");
                                                                    }
                                                                    #endregion
                                                                }

                                                            }
                                                            else
                                                            {
                                                                //One of the revision folders is missing: copy the entire revision
                                                                DebugWarning("rl.FullPath OR rr.FullPath is null");
                                                                // The whole revision is queued from the side that
                                                                // still has its folder, unless the project or plan
                                                                // folder is already queued in that direction and
                                                                // will bring it along.
                                                                try
                                                                {
                                                                    if (!_projectFoldersLocalToRemoteRecursive.ContainsValue(projKey) && !_planFoldersLocalToRemoteRecursive.ContainsValue(projPlanTuple)
                                                                        && localRevision.FullPath != null && remoteRevision.FullPath == null)
                                                                    {
                                                                        DebugWarning("Copy revision from local");
                                                                        // The revision value uses the source's top number:
                                                                        // the source's top revision maps to -1 and lands in
                                                                        // the destination plan folder.
                                                                        _revisionFoldersLocalToRemote.Add(localRevision.FullPath, new Tuple<String, String, Int32>(projKey, plKey, (revIndex == localDocumentRevTopNumber) ? -1 : revIndex));
                                                                    }
                                                                    else if (!_projectFoldersRemoteToLocalRecursive.ContainsValue(projKey) && !_planFoldersRemoteToLocalRecursive.ContainsValue(projPlanTuple)
                                                                        && localRevision.FullPath == null && remoteRevision.FullPath != null)
                                                                    {
                                                                        DebugWarning("Copy revision from remote");
                                                                        // The same rule, using the remote top number, for a
                                                                        // revision present only remotely.
                                                                        _revisionFoldersRemoteToLocal.Add(remoteRevision.FullPath, new Tuple<String, String, Int32>(projKey, plKey, (revIndex == remoteDocumentRevTopNumber) ? -1 : revIndex));
                                                                    }
                                                                }
                                                                catch (Exception ex_copyRevision)
                                                                {
                                                                    Logger.Error(ex_copyRevision);
                                                                    Logger.Error("Inside copy entire revision subroutine for planCode: " + plKey + ", projectCode: " + projKey, "");
                                                                }
                                                            }

                                                        }
                                                        //24p: revisions in conflict

                                                        #region TRY08
                                                        try
                                                        {
                                                            DebugWarning("Processing broken revisions");
                                                            //25p: revRemote != revLocal, then copy all remaining from the greater one towards the lower one
                                                            if ((revMin != revMax) && (localDocumentRevTop != remoteDocumentRevTop) && (revMin > -1))
                                                            {
                                                                // Runs only when the counts differ and neither side
                                                                // lacks its collection; the side with more revisions
                                                                // queues its extra revision folders. With 5 local
                                                                // and 3 remote revisions, the loop below visits
                                                                // index 3 only, because it stops before revMax - 1.
                                                                if (localDocumentRevTop == revMax) //if the local greater than the remote then local to remote
                                                                {
                                                                    DebugWarning("revLocalMax is == revMax");
                                                                    for (Int32 revIndex = revMin; revIndex < revMax - 1; revIndex++)
                                                                    {
                                                                        localRevision = plLocal.Revisions[revIndex];
                                                                        // A folder is queued only when no project or plan
                                                                        // folder copy covers it and its path is not queued
                                                                        // already.
                                                                        if (!_projectFoldersLocalToRemoteRecursive.ContainsValue(projKey) && !_planFoldersLocalToRemoteRecursive.ContainsValue(projPlanTuple)
                                                                            && !String.IsNullOrWhiteSpace(localRevision.FullPath)
                                                                            && !_revisionFoldersLocalToRemote.ContainsKey(localRevision.FullPath))
                                                                        { _revisionFoldersLocalToRemote.Add(localRevision.FullPath, new Tuple<String, String, Int32>(projKey, plKey, (revIndex == localDocumentRevTopNumber) ? -1 : revIndex)); }
                                                                    }
                                                                }
                                                                else //otherwise remote ot local
                                                                {
                                                                    DebugWarning("revLocalMAx is not == revMax");
                                                                    for (Int32 revIndex = revMin; revIndex < revMax - 1; revIndex++)
                                                                    {
                                                                        remoteRevision = plRemote.Revisions[revIndex];
                                                                        if (!_projectFoldersRemoteToLocalRecursive.ContainsValue(projKey) && !_planFoldersRemoteToLocalRecursive.ContainsValue(projPlanTuple)
                                                                            && !String.IsNullOrWhiteSpace(remoteRevision.FullPath)
                                                                            && !_revisionFoldersRemoteToLocal.ContainsKey(remoteRevision.FullPath))
                                                                        {
                                                                            DebugWarning("Copying entire revision from remote to local");
                                                                            _revisionFoldersRemoteToLocal.Add(remoteRevision.FullPath, new Tuple<String, String, Int32>(projKey, plKey, (revIndex == remoteDocumentRevTopNumber) ? -1 : revIndex));
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        catch (Exception ex) 
                                                        { 
                                                            Logger.Error(ex);
                                                            Logger.Error("Inside process broken revs subroutine for planCode: " + plKey + ", projectCode: " + projKey, "");
                                                        }
                                                        #endregion
                                                    }
                                                    catch (Exception ex) 
                                                    { 
                                                        Logger.Error(ex);
                                                        Logger.Error("Inside first nested subroutine for planCode: " + plKey + ", projectCode: " + projKey, "");
                                                    }
                                                    #endregion

                                                    //10: for each common revision, copy all remaining files to the opposite one
                                                    #region TRY10
                                                    try
                                                    {
                                                        // A second pass over the shared revisions, now for
                                                        // document database rows. The later DateLastModify
                                                        // wins, a row found on one side only goes to the
                                                        // other, and a file with no row on either side is
                                                        // only logged. Keys use the revision index, the same
                                                        // position used as the revision key elsewhere.
                                                        for (Int32 revIndex = 0; revIndex < revMin; revIndex++)
                                                        {
                                                            localRevision = plLocal.Revisions[revIndex];
                                                            remoteRevision = plRemote.Revisions[revIndex];

                                                            //26p: create the list of _documentEntitiesRemoteToLocal,  _documentEntitiesLocalToRemote database entities
                                                            commonKeys = new List<string>(remoteRevision.AllDocumentsForSync.Keys.Intersect(localRevision.AllDocumentsForSync.Keys));
                                                            keysLocalItemsToCopy = new List<string>(localRevision.AllDocumentsForSync.Keys.Except(commonKeys));
                                                            keysRemoteItemsToCopy = new List<string>(remoteRevision.AllDocumentsForSync.Keys.Except(commonKeys));
                                                            if (commonKeys.Count > 0)
                                                            {
                                                                foreach (String commonFile in commonKeys)
                                                                {
                                                                    docLocal = localRevision.AllDocumentsForSync[commonFile];
                                                                    docRemote = remoteRevision.AllDocumentsForSync[commonFile];

                                                                    ComPlantDocumentsEntity entLocal = (docLocal != null) ? docLocal.DatabaseEntityUnsafe : null;
                                                                    ComPlantDocumentsEntity entRemote = (docRemote != null) ? docRemote.DatabaseEntityUnsafe : null;

                                                                    if (entLocal == null || entRemote == null)
                                                                    {
                                                                        if (entLocal == null && entRemote == null)
                                                                            Logger.Warning(string.Format("Both documents have no database entity: {0}\\{1}\\{2} doc {3}", projKey, plKey,
                                                                                (revIndex == remoteDocumentRevTop || revIndex == localDocumentRevTopNumber) ? "top" : revIndex.ToString(), commonFile), "PrepareConflicts, Syncronizer");
                                                                        else if (entLocal != null && entRemote == null)
                                                                            _documentEntitiesLocalToRemote.Add(new Tuple<String, String, Int32, String>(projKey, plKey, revIndex, commonFile), entLocal);
                                                                        else if (entLocal == null && entRemote != null)
                                                                            _documentEntitiesRemoteToLocal.Add(new Tuple<String, String, Int32, String>(projKey, plKey, revIndex, commonFile), entRemote);
                                                                    }
                                                                    else
                                                                    {
                                                                        // Equal dates queue nothing for the document row.
                                                                        if (entRemote.DateLastModify.SystemValue != entLocal.DateLastModify.SystemValue)
                                                                        {
                                                                            if (entRemote.DateLastModify.SystemValue > entLocal.DateLastModify.SystemValue)
                                                                            {
                                                                                _documentEntitiesRemoteToLocal.Add(new Tuple<String, String, Int32, String>(projKey, plKey, revIndex, commonFile), entRemote);
                                                                            }
                                                                            else
                                                                            {
                                                                                _documentEntitiesLocalToRemote.Add(new Tuple<String, String, Int32, String>(projKey, plKey, revIndex, commonFile), entLocal);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            // One-sided documents queue their entity even when
                                                            // it is null; DocumentsCopyDatabaseData skips null
                                                            // entities.
                                                            if (keysRemoteItemsToCopy.Count > 0)
                                                            {
                                                                foreach (String remoteOnlyFile in keysRemoteItemsToCopy)
                                                                {
                                                                    docRemote = remoteRevision.AllDocumentsForSync[remoteOnlyFile];
                                                                    _documentEntitiesRemoteToLocal.Add(new Tuple<String, String, Int32, String>(projKey, plKey, revIndex, remoteOnlyFile), docRemote.DatabaseEntityUnsafe);
                                                                }
                                                            }
                                                            if (keysLocalItemsToCopy.Count > 0)
                                                            {
                                                                foreach (String localOnlyfile in keysLocalItemsToCopy)
                                                                {
                                                                    docLocal = localRevision.AllDocumentsForSync[localOnlyfile];
                                                                    _documentEntitiesLocalToRemote.Add(new Tuple<String, String, Int32, String>(projKey, plKey, revIndex, localOnlyfile), docLocal.DatabaseEntityUnsafe);
                                                                }
                                                            }
                                                        }
                                                    }
                                                    catch (Exception ex) 
                                                    { 
                                                        Logger.Error(ex);
                                                        Logger.Error("Inside second nested subroutine for planCode: " + plKey + ", projectCode: " + projKey, "");
                                                    }
                                                    #endregion

                                                    //IF -1: then copy remaining layers
                                                    #region TRY11
                                                    try
                                                    {
                                                        // Revisions beyond the shared ones, from revMin to
                                                        // revMax-1, are queued as folders unless a project
                                                        // or plan copy covers them, and their document rows
                                                        // are queued too. With 3 local and 5 remote
                                                        // revisions, remote indexes 3 and 4 are queued.
                                                        if (remoteDocumentRevTop != localDocumentRevTop)
                                                        {
                                                            if (localDocumentRevTop == revMax)
                                                            {
                                                                for (Int32 revIndex = revMin; revIndex < revMax; revIndex++)
                                                                {
                                                                    localRevision = plLocal.Revisions[revIndex];
                                                                    if (!_projectFoldersLocalToRemoteRecursive.ContainsValue(projKey) && !_planFoldersLocalToRemoteRecursive.ContainsValue(projPlanTuple)
                                                                        && localRevision.FullPath != null && !_revisionFoldersLocalToRemote.ContainsKey(localRevision.FullPath))
                                                                    { _revisionFoldersLocalToRemote.Add(localRevision.FullPath, new Tuple<String, String, Int32>(projKey, plKey, (revIndex == localDocumentRevTopNumber) ? -1 : revIndex)); }

                                                                    //Add also all files
                                                                    if (localRevision.AllDocumentsForSync != null)
                                                                    {
                                                                        foreach (String keyDoc in localRevision.AllDocumentsForSync.Keys)
                                                                        {
                                                                            DocumentInfo document = localRevision.AllDocumentsForSync[keyDoc];
                                                                            if (document.DatabaseEntityUnsafe != null)
                                                                            {
                                                                                _documentEntitiesLocalToRemote.Add(new Tuple<String, String, Int32, String>(projKey, plKey, revIndex, keyDoc), document.DatabaseEntityUnsafe);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            else if (remoteDocumentRevTop == revMax)
                                                            {
                                                                DebugWarning("revremoteMax == revMax");
                                                                for (Int32 revIndex = revMin; revIndex < revMax; revIndex++)
                                                                {
                                                                    remoteRevision = plRemote.Revisions[revIndex];
                                                                    if (!_projectFoldersRemoteToLocalRecursive.ContainsValue(projKey) && !_planFoldersRemoteToLocalRecursive.ContainsValue(projPlanTuple)
                                                                        && remoteRevision.FullPath != null && !_revisionFoldersRemoteToLocal.ContainsKey(remoteRevision.FullPath))
                                                                    {
                                                                        DebugWarning("Copying broken revision from remote to local");
                                                                        _revisionFoldersRemoteToLocal.Add(remoteRevision.FullPath, new Tuple<String, String, Int32>(projKey, plKey, (revIndex == remoteDocumentRevTopNumber) ? -1 : revIndex));
                                                                    }

                                                                    //Add also all files
                                                                    if (remoteRevision.AllDocumentsForSync != null)
                                                                    {
                                                                        foreach (String keyDoc in remoteRevision.AllDocumentsForSync.Keys)
                                                                        {
                                                                            DocumentInfo document = remoteRevision.AllDocumentsForSync[keyDoc];
                                                                            if (document.DatabaseEntityUnsafe != null)
                                                                            {
                                                                                _documentEntitiesRemoteToLocal.Add(new Tuple<String, String, Int32, String>(projKey, plKey, revIndex, keyDoc), document.DatabaseEntityUnsafe);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    catch (Exception ex) 
                                                    { 
                                                        Logger.Error(ex);
                                                        Logger.Error("Inside third nested subroutine for planCode: " + plKey + ", projectCode: " + projKey, "");
                                                    }
                                                    #endregion
                                                }
                                                catch (Exception ex) 
                                                { 
                                                    Logger.Error(ex);
                                                    Logger.Error("Inside second subroutine for planCode: " + plKey + ", projectCode: " + projKey, "");
                                                }
                                                #endregion
                                            }
                                            else
                                            {
                                                // Reached when at least one plan has no database
                                                // row. The row of the side that has one is queued
                                                // for a recursive copy together with its documents.
                                                if (plLocal.IssueType == ProjectProvider.DocumentRelatedIssue.NotInDatabase && plRemote.IssueType != ProjectProvider.DocumentRelatedIssue.NotInDatabase)
                                                {
                                                    // ContainsKey keeps the plan from being queued twice
                                                    // under the concatenated code key.
                                                    if (!_planEntitiesRemoteToLocalRecursive.ContainsKey(projKey + plKey)) { _planEntitiesRemoteToLocalRecursive.Add(projKey + plKey, projPlanTuple); }
                                                }
                                                else if (plLocal.IssueType != ProjectProvider.DocumentRelatedIssue.NotInDatabase && plRemote.IssueType == ProjectProvider.DocumentRelatedIssue.NotInDatabase)
                                                {
                                                    if (!_planEntitiesLocalToRemoteRecursive.ContainsKey(projKey + plKey)) { _planEntitiesLocalToRemoteRecursive.Add(projKey + plKey, projPlanTuple); }
                                                }

                                                //27p: check to see if an empty FOLDER path is in the folder queue (the revisions are emepty)
                                                if (plLocal.IssueType == ProjectProvider.DocumentRelatedIssue.HasNoFolder && plRemote.IssueType != ProjectProvider.DocumentRelatedIssue.HasNoFolder)
                                                {
                                                    // At least one of the plans has no database row, and
                                                    // the folders are reconciled here. The folder
                                                    // is taken from the side that has one, unless the
                                                    // project folder or this plan folder is already
                                                    // queued in that direction.
                                                    if (!_projectFoldersRemoteToLocalRecursive.ContainsValue(projKey) && !_planFoldersRemoteToLocalRecursive.ContainsValue(projPlanTuple))
                                                    { _planFoldersRemoteToLocalRecursive.Add(plRemote.FullPath, projPlanTuple); }
                                                }
                                                else if (plLocal.IssueType != ProjectProvider.DocumentRelatedIssue.HasNoFolder && plRemote.IssueType == ProjectProvider.DocumentRelatedIssue.HasNoFolder)
                                                {
                                                    // Mirror of the branch above, for a plan folder
                                                    // missing on the remote side.
                                                    if (!_projectFoldersLocalToRemoteRecursive.ContainsValue(projKey) && !_planFoldersLocalToRemoteRecursive.ContainsValue(projPlanTuple))
                                                    { _planFoldersLocalToRemoteRecursive.Add(plLocal.FullPath, projPlanTuple); }
                                                }
                                            }
                                        }
                                        catch (Exception ex) 
                                        { 
                                            Logger.Error(ex);
                                            Logger.Error("After first initialization for planCode: " + plKey + ", projectCode: " + projKey, "");
                                        }
                                        #endregion
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.Error(ex);
                                        Logger.Error("Before first initialization for planCode: " + plKey + "projectCode: " + projKey, "");
                                    }
                                    #endregion
                                }
                            }
                        }
                        else
                        {

                            // When one project has no database row, its whole database subtree is
                            // queued from the side that has one; Contains prevents adding the code
                            // twice.
                            if (prjLocal.IssueType == ProjectProvider.DocumentRelatedIssue.NotInDatabase && prjRemote.IssueType != ProjectProvider.DocumentRelatedIssue.NotInDatabase)
                            {
                                if (!_projectEntitiesRemoteToLocalRecursive.Contains(projKey))
                                    _projectEntitiesRemoteToLocalRecursive.Add(projKey);
                            }
                            else if (prjLocal.IssueType != ProjectProvider.DocumentRelatedIssue.NotInDatabase && prjRemote.IssueType == ProjectProvider.DocumentRelatedIssue.NotInDatabase)
                            {
                                if (!_projectEntitiesLocalToRemoteRecursive.Contains(projKey))
                                    _projectEntitiesLocalToRemoteRecursive.Add(projKey);
                            }
                        }
                    }
                }
            }
            else
                throw new SynchronizerException("Synchonizer is not initialized");
        }
        #endregion

        #region PHASE 8 TRANSFER DATABASE DATA
        /// <summary>
        /// Runs the database part of the transfer. The recursive lists are expanded first so the
        /// entity queues are complete; CreateIdTranslation then reads both databases for the IDs
        /// those queues refer to; only after that are rows written, local to remote first. The
        /// parse steps set the recursive lists to null, so Initialize must run again before another
        /// call.
        /// </summary>
        public void TransferDatabaseData()
        {
            /*STEP 10: CREATE ALL PROPER LISTS */
            ProjectsParseDatabaseRecursiveQueue();
            PlansParseDatabaseRecursiveQueue();
            CreateIdTranslation();

            // Local rows reach the remote database before remote rows come back, and both
            // directions use translations built before either write.
            TransferDatabaseData(SynchroDirection.LocalToRemote);
            TransferDatabaseData(SynchroDirection.RemoteToLocal);

        }
        #endregion

        #region PHASE 9 TRANSFER UNCOMPRESSED FILES
        /// <summary>
        /// Copies the queued folders and files through the storage providers, from the largest unit
        /// to the smallest: projects, then plans, then revisions, then single files, each local to
        /// remote before remote to local. The queues are read, not emptied. Entries already covered
        /// by a larger copy were left out by PrepareConflicts.
        /// </summary>
        public void TransferUncompressedFiles()
        {
            /*STEP 10: PROCEED WITH OPERATING SYSTEM COPIES  */
            //STEP 1: PROJECT
            ProjectsCopyFolders(SynchroDirection.LocalToRemote);
            ProjectsCopyFolders(SynchroDirection.RemoteToLocal);
            //STEP 2: PLAN
            PlansCopyFolders(SynchroDirection.LocalToRemote);
            PlansCopyFolders(SynchroDirection.RemoteToLocal);
            //STEP 3: REVISIONS
            RevisionsCopyFolders(SynchroDirection.LocalToRemote);
            RevisionsCopyFolders(SynchroDirection.RemoteToLocal);
            //STEP 4: DOCUMENTS
            DocumentsCopyFiles(SynchroDirection.LocalToRemote);
            DocumentsCopyFiles(SynchroDirection.RemoteToLocal);
        }
        #endregion

        #region PHASE 10 FINALIZE AND REPORT
        /// <summary>
        /// Ends a run. It releases the remote database provider's lock when connected and raises a
        /// last phase change with zero steps; nothing else is written.
        /// </summary>
        public void FinalizeAndCreateReport()
        {
            if (this._remote.IsConnectedToDatabase)
                this._remote.DatabaseProvider.ReleaseLock();

            if (_onSynchronizationPhaseChange != null) _onSynchronizationPhaseChange(this, new SynchronizationPhaseChangeEventArgs("Project synchronization finished.", 0, ""));
        }
        #endregion

        #region DEBUG PHASE 4 HASH CONFLICT PROJECTS
        /// <summary>
        /// Recomputes the file and document checksums of each conflicting project on both sides and
        /// stores them in each database, so SkipIdenticalConflicts can compare them. A project is
        /// written back into Projects only when both hash calls succeed. After each loop,
        /// documents, plants and projects are pushed to the database in that order. A disconnected
        /// side is logged and skipped, and the hashed flag is still set at the end.
        /// </summary>
        public void HashConflicts()
        {
            _phaseProjectHashed = false;

            if (_phaseProjectDiffed)
            {
                if (_projectConfictingCodes == null || _projectConfictingCodes.Count == 0)
                {
                    Logger.Warning("There are no conflicts to hash, this step will be skipped.", "HashConflicts, Syncronizer");
                    return;
                }
                Int32 progressBarIndex = 0;
                //Rehash and save to SQL
                if (_local.IsConnectedToDatabase)
                {
                    if (_onSynchronizationPhaseChange != null)
                        _onSynchronizationPhaseChange(this, new SynchronizationPhaseChangeEventArgs("Hashing local projects", _projectConfictingCodes.Count, ""));
                    progressBarIndex = 0;
                    ProjectInfo prj;
                    foreach (String projKey in _projectConfictingCodes)
                    {
                        if (_onSynchronizationPhaseProgress != null)
                            _onSynchronizationPhaseProgress(this, new SynchronizationPhaseProgressEventArgs("Project: " + projKey, progressBarIndex++, ""));
                        prj = _local.Projects[projKey];
                        if (prj == null)
                        {
                            Logger.Warning(string.Format("The following project has not been processed, because it was null: {0} from {1}", projKey, _local.StorageProvider.BasePath), "Synchronizer, HashConflicts");
                            continue;
                        }
                        // The ProjectInfo is passed by ref and may be replaced by the hash calls,
                        // so the returned instance is stored back under the same code.
                        if (_local.HashFiles(ref prj) == true && _local.HashDocuments(ref prj) == true)
                            _local.Projects[projKey] = prj;
                    }
                    _local.DatabaseProvider.Projects.UpdateDocumentsWithDB();
                    _local.DatabaseProvider.Projects.UpdatePlantsWithDB();
                    _local.DatabaseProvider.Projects.UpdateWithDB();
                }
                else
                {
                    Logger.Error(string.Format("Failed to connect to the remote DB ({0})", _local.DatabaseProvider.RealDBProvider.FilePath), "Syncronizer, HashConflicts");
                }

                System.Threading.Thread.Sleep(500);

                if (_remote.IsConnectedToDatabase)
                {
                    if (_onSynchronizationPhaseChange != null)
                        _onSynchronizationPhaseChange(this, new SynchronizationPhaseChangeEventArgs("Hashing remote projects", _projectConfictingCodes.Count, ""));
                    progressBarIndex = 0;
                    foreach (String projKey in _projectConfictingCodes)
                    {
                        ProjectInfo prj;
                        if (_onSynchronizationPhaseProgress != null)
                            _onSynchronizationPhaseProgress(this, new SynchronizationPhaseProgressEventArgs("Project: " + projKey, progressBarIndex++, ""));
                        prj = _remote.Projects[projKey];
                        if (prj == null)
                        {
                            Logger.Warning(string.Format("The following project has not been processed, because it was null: {0} from {1}", projKey, _local.StorageProvider.BasePath), "Synchronizer, HashConflicts");
                            continue;
                        }
                        if (_remote.HashFiles(ref prj) == true && _remote.HashDocuments(ref prj) == true)
                            _remote.Projects[projKey] = prj;
                    }
                    _remote.DatabaseProvider.Projects.UpdateDocumentsWithDB();
                    _remote.DatabaseProvider.Projects.UpdatePlantsWithDB();
                    _remote.DatabaseProvider.Projects.UpdateWithDB();
                }
                else
                {
                    Logger.Error(string.Format("Failed to connect to the remote DB ({0})", _remote.DatabaseProvider.RealDBProvider.FilePath), "Syncronizer, HashConflicts");
                }

                _phaseProjectHashed = true;

            }
            else
                throw new SynchronizerException("Synchonizer is not initialized correctly: projects haven't been diffed.");
        }
        #endregion

        #region DEBUG PHASE 5 SKIP IDENTICAL CONFLICTS
        /// <summary>
        /// Removes from the conflict list every project whose document checksum, file checksum and
        /// database modify date are non-empty and equal on both sides. HashConflicts must have run
        /// first; otherwise the method logs a warning and leaves the list unchanged. It iterates
        /// over a copy of the list so that entries can be removed from the original.
        /// </summary>
        public void SkipIdenticalConflicts()
        {

            if (_phaseProjectDiffed)
            {
                if (!_phaseProjectHashed)
                {
                    Logger.Warning("There are no conflicts to process, this step will be skipped.", "SkipIdenticalConflicts, Syncronizer");
                    return;
                }

                String projKey;
                List<String> keys = new List<string>(_projectConfictingCodes);
                ProjectInfo prjLocal = null;
                ProjectInfo prjRemote = null;

                if (_onSynchronizationPhaseChange != null)
                    _onSynchronizationPhaseChange(this, new SynchronizationPhaseChangeEventArgs("Skip identical projects", keys.Count, ""));
                for (int index = 0; index < keys.Count; index++)
                {
                    projKey = keys[index];

                    if (_onSynchronizationPhaseProgress != null)
                        _onSynchronizationPhaseProgress(this, new SynchronizationPhaseProgressEventArgs("Comparing projects from both sources: " + projKey, index, ""));
                    prjLocal = _local.Projects[projKey];
                    prjRemote = _remote.Projects[projKey];

                    if (prjLocal == null || prjRemote == null) continue;

                    // A pair whose rows differ in both IsDeleted and IsSync stays a conflict
                    // without any checksum comparison. If only one of the flags differs, the
                    // checksum test below still decides.
                    if (prjLocal.DatabaseEntityUnsafe != null && prjRemote.DatabaseEntityUnsafe != null &&
                        prjLocal.DatabaseEntityUnsafe.IsDeleted != prjRemote.DatabaseEntityUnsafe.IsDeleted &&
                        prjLocal.DatabaseEntityUnsafe.IsSync != prjRemote.DatabaseEntityUnsafe.IsSync) continue;

                    // Blank checksums never count as identical, so a project that could not be
                    // hashed stays in the list.
                    if (!String.IsNullOrWhiteSpace(prjLocal.DocumentChecksum) &&
                        prjLocal.DocumentChecksum.Equals(prjRemote.DocumentChecksum) &&
                        !String.IsNullOrWhiteSpace(prjLocal.FileChecksum) &&
                        prjLocal.FileChecksum.Equals(prjRemote.FileChecksum) &&
                        prjLocal.DatabaseEntityUnsafe != null && prjRemote.DatabaseEntityUnsafe != null &&
                        prjLocal.DatabaseEntityUnsafe.DateLastModify.SystemValue == prjRemote.DatabaseEntityUnsafe.DateLastModify.SystemValue)
                    {
                        Logger.Warning(string.Format("The following project has been excluded from synchronization, because it aprears to be identical in both sources: {0} ", projKey), "Synchronizer, SkipIdenticalConflicts");
                        _projectConfictingCodes.Remove(projKey);
                    }
                }
            }
            else
                throw new SynchronizerException("Synchonizer is not initialized");
        }
        #endregion

        #region PHASE 99 ADDITIONAL METHODS
        /// <summary>
        /// Writes one direction's queues into the destination database in parent-to-child order:
        /// projects (with their queued plans and documents), then leftover plans, then leftover
        /// documents, then father links. Each step needs the destination parent row created by the
        /// step before, which it finds again by project or plant code. When the destination is
        /// disconnected, nothing is written and an error is logged.
        /// </summary>
        internal void TransferDatabaseData(SynchroDirection direction)
        {
            /*STEP 1: DATABASE LAYER:*/
            //If remote or local connected, copy db data and set ids
            ProjectManager DestinationForDatabaseData = (direction == SynchroDirection.LocalToRemote) ? _remote : _local;
            if (DestinationForDatabaseData.IsConnectedToDatabase)
            {
                //3f: for each key in _projectEntities, get all plants ids and add them to _planIds
                //for each local key in _projectEntities, insert subsequently all their plants
                //STEP 2 INSERT PROJECTS     
                ProjectsCopyDatabaseData(DestinationForDatabaseData.DatabaseProvider, direction);
                //STEP 3
                PlansProcessDatabaseDataQueue(DestinationForDatabaseData.DatabaseProvider, direction);
                //STEP 4
                DocumentsProcessDatabaseDataQueue(DestinationForDatabaseData.DatabaseProvider, direction);
                //STEP 5
                DocumentAssociateFatherDocuments(DestinationForDatabaseData.DatabaseProvider, direction);
            }
            else
            {
                Logger.Error(string.Format("Failed to connect to the remote DB ({0})", _remote.DatabaseProvider.RealDBProvider.FilePath), "Syncronizer, TransferDatabaseData");
            }
        }

        /// <summary>
        /// Sets FatherID on copied documents. Child and father are both looked up in the
        /// destination by plant code, file name and revision, so this must run after the documents
        /// are copied. Links whose plant or either document is missing are skipped. The child's
        /// date is then set back to the source modify date saved in CreateIdTranslations.
        /// </summary>
        private void DocumentAssociateFatherDocuments(DataBaseProvider dbProvider, SynchroDirection direction)
        {
            List<KeyValuePair<Tuple<String, String, Int32, String, DateTime>, Tuple<String, String, Int32, String>>> docFatherChild =
                (direction == SynchroDirection.LocalToRemote) ? _doducmentParentsLocalToRemote : _doducmentParentsRemoteToLocal;

            if (docFatherChild == null || docFatherChild.Count == 0)
                return;

            ComProjectPlantEntity destinationPlant;
            ComPlantDocumentsEntity destinationChild;
            ComPlantDocumentsEntity destinationFather;

            foreach (var docPair in docFatherChild)
            {
                // Keys hold project and plant codes, so the plant is looked up by code in the
                // destination.
                destinationPlant = dbProvider.Projects.GetPlantByCode(docPair.Key.Item1, docPair.Key.Item2);
                if (destinationPlant != null)
                {
                    //Get child
                    destinationChild = dbProvider.Projects.GetDocument(destinationPlant.ID, docPair.Key.Item4, docPair.Key.Item3);
                    destinationFather = dbProvider.Projects.GetDocument(destinationPlant.ID, docPair.Value.Item4, docPair.Value.Item3);

                    if (destinationChild != null && destinationFather != null)
                    {
                        destinationChild.FatherID = destinationFather.ID;
                        destinationChild.Save();
                        dbProvider.Projects.SetLastModifyDate(destinationChild, docPair.Key.Item5);
                    }
                }
            }
        }

        /// <summary>
        /// Copies plan rows that were not copied together with their project. Each plan needs its
        /// project to exist in the destination already; a plan whose project code is not found
        /// there is skipped.
        /// </summary>
        internal void PlansProcessDatabaseDataQueue(DataBaseProvider dbProvider, SynchroDirection direction)
        {
            ComProjectsEntity destinationProject = null;                         //Inside foreach assert !=null
            var sourcePlans = (direction == SynchroDirection.LocalToRemote) ? _planEntitiesLocalToRemote : _planEntitiesRemoteToLocal;
            if (sourcePlans == null || sourcePlans.Count == 0)
                return;

            string progressBarDestinationTextForStatus = (direction == SynchroDirection.LocalToRemote) ? "local to remote" : "remote to local";
            if (_onSynchronizationPhaseChange != null)
                _onSynchronizationPhaseChange(this, new SynchronizationPhaseChangeEventArgs("Processing database data for plans (" + progressBarDestinationTextForStatus + " queue)", sourcePlans.Count, ""));
            Int32 progressBarIndex = 0;
            // Only entries still in the queue reach here, because ProjectsCopyDatabaseData has
            // already removed the plans of the projects it saved.
            foreach (Tuple<String, String> plKey in sourcePlans.Keys)
            {
                destinationProject = dbProvider.Projects.GetRowByCode(plKey.Item1);
                if (destinationProject != null)
                    PlansCopyDatabaseData(dbProvider, direction, destinationProject, sourcePlans[plKey], progressBarIndex++);
            }
        }

        /// <summary>
        /// Copies the document rows left after the plan copies removed theirs. A document whose
        /// project or plan is missing in the destination is skipped.
        /// </summary>
        internal void DocumentsProcessDatabaseDataQueue(DataBaseProvider dbProvider, SynchroDirection direction)
        {
            var sourceDocuments = (direction == SynchroDirection.LocalToRemote) ? _documentEntitiesLocalToRemote : _documentEntitiesRemoteToLocal;
            if (sourceDocuments == null || sourceDocuments.Count == 0)
                return;

            ComProjectsEntity destinationProject = null;                         //Inside foreach assert !=null
            ComProjectPlantEntity destinationPlant = null;                       //Inside foreach assert !=null
            string progressBarDestinationTextForStatus = (direction == SynchroDirection.LocalToRemote) ? "local to remote" : "remote to local";
            if (_onSynchronizationPhaseChange != null)
                _onSynchronizationPhaseChange(this, new SynchronizationPhaseChangeEventArgs("Processing database data for documents (" + progressBarDestinationTextForStatus + " queue)", sourceDocuments.Count, ""));
            Int32 progressBarIndex = 0;
            foreach (Tuple<String, String, Int32, String> docKey in sourceDocuments.Keys)
            {
                // Both parents are looked up by code in the destination, and the document is
                // copied only when both exist.
                destinationProject = dbProvider.Projects.GetRowByCode(docKey.Item1);
                destinationPlant = dbProvider.Projects.GetPlantByCode(docKey.Item1, docKey.Item2);

                if (destinationProject != null && destinationPlant != null)
                    DocumentsCopyDatabaseData(dbProvider, direction, destinationProject, destinationPlant, sourceDocuments[docKey], progressBarIndex++);
            }
        }

        /// <summary>
        /// Expands each project code in the recursive lists into its project row, every plan row
        /// and every document row of every revision, read from the source side's ProjectInfo.
        /// Entries already queued by PrepareConflicts are kept, since every add is guarded by
        /// ContainsKey. Both recursive lists are set to null at the end.
        /// </summary>
        internal void ProjectsParseDatabaseRecursiveQueue()
        {
            ProjectInfo project = null;
            PlanInfo plan = null;
            Int32 progressBarIndex = 0;

            /* DB LOCAL TO REMOTE */
            if (_onSynchronizationPhaseChange != null)
                _onSynchronizationPhaseChange(this, new SynchronizationPhaseChangeEventArgs("Parse (local to remote) project queue (recursive)", _projectEntitiesLocalToRemoteRecursive.Count, ""));
            foreach (String prjKey in _projectEntitiesLocalToRemoteRecursive)
            {
                if (_onSynchronizationPhaseProgress != null)
                    _onSynchronizationPhaseProgress(this, new SynchronizationPhaseProgressEventArgs("[DB] Parsing project data: " + prjKey, progressBarIndex++, ""));
                project = _local.Projects[prjKey];
                if (project.DatabaseEntityUnsafe != null && !_projectEntitiesLocalToRemote.ContainsKey(prjKey))
                    _projectEntitiesLocalToRemote.Add(prjKey, project.DatabaseEntityUnsafe);

                // Every plan of the project is expanded, whether or not it was part of a conflict.
                if (project.Plans != null)
                {
                    foreach (String plKey in project.Plans.Keys)
                    {
                        plan = project.Plans[plKey];
                        _planFetchEntitiesQueue(plan, ref _planEntitiesLocalToRemote, ref _documentEntitiesLocalToRemote);
                    }
                }
            }

            /* DB REMOTE TO LOCAL */
            progressBarIndex = 0;
            if (_onSynchronizationPhaseChange != null)
                _onSynchronizationPhaseChange(this, new SynchronizationPhaseChangeEventArgs("Parse (remote to local) project queue (recursive)", _projectEntitiesRemoteToLocalRecursive.Count, ""));
            foreach (String prjKey in _projectEntitiesRemoteToLocalRecursive)
            {
                if (_onSynchronizationPhaseProgress != null)
                    _onSynchronizationPhaseProgress(this, new SynchronizationPhaseProgressEventArgs("[DB] Parsing project data: " + prjKey, progressBarIndex++, ""));
                project = _remote.Projects[prjKey];
                if (project.DatabaseEntityUnsafe != null && !_projectEntitiesRemoteToLocal.ContainsKey(prjKey))
                    _projectEntitiesRemoteToLocal.Add(prjKey, project.DatabaseEntityUnsafe);

                if (project.Plans != null)
                {
                    foreach (String plKey in project.Plans.Keys)
                    {
                        plan = project.Plans[plKey];
                        _planFetchEntitiesQueue(plan, ref _planEntitiesRemoteToLocal, ref _documentEntitiesRemoteToLocal);
                    }
                }
            }

            _projectEntitiesRemoteToLocalRecursive = null;
            _projectEntitiesLocalToRemoteRecursive = null;
        }

        /// <summary>
        /// The same expansion for plans queued for a recursive copy. Each plan is found through the
        /// source Projects collection by project and plan code, and its row and documents are
        /// queued. Both plan lists are set to null afterwards.
        /// </summary>
        internal void PlansParseDatabaseRecursiveQueue()
        {
            Int32 progressBarIndex = 0;
            /* DB LOCAL TO REMOTE */
            if (_onSynchronizationPhaseChange != null)
                _onSynchronizationPhaseChange(this, new SynchronizationPhaseChangeEventArgs("Parse (local to remote) plan DB queue (recursive)", _planEntitiesLocalToRemoteRecursive.Count, ""));
            foreach (String prjKey in _planEntitiesLocalToRemoteRecursive.Keys)
            {
                if (_onSynchronizationPhaseProgress != null)
                    _onSynchronizationPhaseProgress(this, new SynchronizationPhaseProgressEventArgs(string.Format("[DB] Parsing plan data: {0} - {1}", _planEntitiesLocalToRemoteRecursive[prjKey].Item1, _planEntitiesLocalToRemoteRecursive[prjKey].Item2), progressBarIndex++, ""));
                // The plan is reached through the source Projects collection, so its project code
                // must still be present there.
                _planFetchEntitiesQueue(_local.Projects[_planEntitiesLocalToRemoteRecursive[prjKey].Item1].Plans[_planEntitiesLocalToRemoteRecursive[prjKey].Item2], ref _planEntitiesLocalToRemote, ref _documentEntitiesLocalToRemote);
            }


            /* DB REMOTE TO LOCAL */
            if (_onSynchronizationPhaseChange != null)
                _onSynchronizationPhaseChange(this, new SynchronizationPhaseChangeEventArgs("Parse (local to remote) plan DB queue (recursive)", _planEntitiesRemoteToLocalRecursive.Count, ""));
            progressBarIndex = 0;
            foreach (String prjKey in _planEntitiesRemoteToLocalRecursive.Keys)
            {
                if (_onSynchronizationPhaseProgress != null)
                    _onSynchronizationPhaseProgress(this, new SynchronizationPhaseProgressEventArgs(string.Format("[DB] Parsing plan data: {0} - {1}", _planEntitiesRemoteToLocalRecursive[prjKey].Item1, _planEntitiesRemoteToLocalRecursive[prjKey].Item2), progressBarIndex++, ""));
                _planFetchEntitiesQueue(_remote.Projects[_planEntitiesRemoteToLocalRecursive[prjKey].Item1].Plans[_planEntitiesRemoteToLocalRecursive[prjKey].Item2], ref _planEntitiesRemoteToLocal, ref _documentEntitiesRemoteToLocal);
            }

            _planEntitiesLocalToRemoteRecursive = null;
            _planEntitiesRemoteToLocalRecursive = null;
        }

        /// <summary>
        /// Queues a plan row under (project code, plan code) and each document row under (project
        /// code, plan code, revision key, document key). Existing entries are left in place, so a
        /// row chosen earlier by the date comparison is not replaced. Null rows are not queued.
        /// </summary>
        private void _planFetchEntitiesQueue(PlanInfo pl, ref Dictionary<Tuple<String, String>, ComProjectPlantEntity> planEntities, ref Dictionary<Tuple<String, String, Int32, String>, ComPlantDocumentsEntity> docEntities)
        {
            //Santify check!
            Tuple<String, String> planKey = new Tuple<String, String>(pl.ProjectCode, pl.Code);
            if (pl.DatabaseEntityUnsafe != null && !planEntities.ContainsKey(planKey))
                planEntities.Add(planKey, pl.DatabaseEntityUnsafe);

            if (pl.Revisions != null)
            {
                RevisionInfo rev;
                DocumentInfo doc;
                Tuple<String, String, Int32, String> documentKey;

                foreach (Int32 revKey in pl.Revisions.Keys)
                {
                    rev = pl.Revisions[revKey];
                    if (rev.AllDocumentsForSync != null)
                    {
                        foreach (String docKey in rev.AllDocumentsForSync.Keys)
                        {
                            doc = rev.AllDocumentsForSync[docKey];
                            // The revision part of the key is the revision's dictionary key, the
                            // same value PrepareConflicts uses as revIndex when the keys run from
                            // 0.
                            documentKey = new Tuple<String, String, Int32, String>(pl.ProjectCode, pl.Code, revKey, docKey);
                            if (doc.DatabaseEntityUnsafe != null && !docEntities.ContainsKey(documentKey))
                            {
                                docEntities.Add(documentKey, doc.DatabaseEntityUnsafe);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Writes each queued project row into the destination. An existing row with the same code
        /// is updated. Otherwise a new row is created, with IDs resolved through their keys:
        /// company by msc code, currency and language by code, customer contact by hash, and owner
        /// by login. An unresolved company becomes -1, and the other lookups are passed on as they
        /// are, possibly null. After a successful save, the project's queued plans are copied and
        /// removed from the plan queue, and the modify date is forced to the source value.
        /// </summary>
        internal void ProjectsCopyDatabaseData(DataBaseProvider dbProvider, SynchroDirection direction)
        {
            var sourceProjects = (direction == SynchroDirection.LocalToRemote) ? _projectEntitiesLocalToRemote : _projectEntitiesRemoteToLocal;
            if (sourceProjects == null || sourceProjects.Count == 0)
                return;

            var sourcePlants = (direction == SynchroDirection.LocalToRemote) ? _planEntitiesLocalToRemote : _planEntitiesRemoteToLocal;

            int progressBarIndex = 0;
            var progressBarDestinationTextForStatus = (direction == SynchroDirection.LocalToRemote) ? "local to remote" : "remote to local";
            if (_onSynchronizationPhaseChange != null)
                _onSynchronizationPhaseChange(this, new SynchronizationPhaseChangeEventArgs(
                    "Copying database data for project with dependencies: " + progressBarDestinationTextForStatus, 
                    sourceProjects.Count, ""));
            
            foreach (String projCode in sourceProjects.Keys)
            {
                if (_onSynchronizationPhaseProgress != null)
                    _onSynchronizationPhaseProgress(this, new SynchronizationPhaseProgressEventArgs(
                        string.Format("[DB {0}] Current project: {1}", progressBarDestinationTextForStatus, projCode), 
                        progressBarIndex++, ""));

                //Create insert command for current project
                ComProjectsEntity projEntitySource = sourceProjects[projCode];

                if (projEntitySource == null)                
                    continue;
                
                // The project code is the key shared across databases, so a destination row with
                // that code is reused instead of duplicated.
                ComProjectsEntity destinationProjEntity = dbProvider.Projects.GetRowByCode(projCode);
                if (destinationProjEntity == null)
                {
                    // GetIdTranslation turns the source foreign key into the key recorded for it
                    // by CreateIdTranslations, which is then looked up in the destination.
                    ComCompaniesEntity companyDestination = dbProvider.Companies.GetRowByCompanyInternalMscCode(_companies.GetIdTranslation(projEntitySource.IdCompany, direction));
                    ComCurrenciesEntity currencyDestination = dbProvider.Currencies.GetCurrencyByCode(_currencies.GetIdTranslation(projEntitySource.IdCurrency, direction));
                    ComLanguagesEntity languageDestination = dbProvider.Languages.GetRowByCode(_languages.GetIdTranslation(projEntitySource.IdLanguage, direction));
                    ComContactsEntity contactToBeRelatedDestination = dbProvider.Contacts.GetRowByHashCode(_contacts.GetIdTranslation(projEntitySource.IdCustomer, direction));
                    ComUsersEntity userOwnerDestination = dbProvider.Users.GetRowByLoginName(_users.GetIdTranslation(projEntitySource.IdUserOwner, direction));

                    destinationProjEntity = dbProvider.Projects.CreateNew(projEntitySource.ProjectCode,
                                                                                 (companyDestination == null) ? -1 : companyDestination.ID,
                                                                                 projEntitySource.Title,
                                                                                 projEntitySource.Description,
                                                                                 (DateTime)projEntitySource.DateCreation,
                                                                                 (DateTime)projEntitySource.DateStart,
                                                                                 (DateTime)projEntitySource.DateActualStart,
                                                                                 (DateTime)projEntitySource.DateEnd,
                                                                                 (DateTime)projEntitySource.DateActualEnd,
                                                                                 userOwnerDestination,
                                                                                 contactToBeRelatedDestination,
                                                                                 currencyDestination,
                                                                                 languageDestination,
                                                                                 projEntitySource.IsDeleted,
                                                                                 true, false,
                                                                                 projEntitySource.ProgressState,
                                                                                 projEntitySource.TotalAmount,
                                                                                 projEntitySource.ProjectNotes,
                                                                                 projEntitySource.CommercialManager,
                                                                                 projEntitySource.Designer,
                                                                                 projEntitySource.DocumentChecksum,
                                                                                 projEntitySource.FileChecksum,
                                                                                 projEntitySource.State);
                }
                else
                {
                    // On update only the company is translated again. The owner, customer,
                    // currency and language of the existing destination row stay as they were;
                    // IsSync is set to true and IsLocationCreation to false.
                    ComCompaniesEntity companyDestination = dbProvider.Companies.GetRowByCompanyInternalMscCode(_companies.GetIdTranslation(projEntitySource.IdCompany, direction));

                    destinationProjEntity.ForceSetIdCompany((companyDestination == null) ? -1 : companyDestination.ID);
                    destinationProjEntity.DateActualEnd = projEntitySource.DateActualEnd;
                    destinationProjEntity.DateActualStart = projEntitySource.DateActualStart;
                    destinationProjEntity.DateCreation = projEntitySource.DateCreation;
                    destinationProjEntity.DateEnd = projEntitySource.DateEnd;
                    destinationProjEntity.DateStart = projEntitySource.DateStart;
                    destinationProjEntity.Description = projEntitySource.Description;
                    destinationProjEntity.DocumentChecksum = projEntitySource.DocumentChecksum;
                    destinationProjEntity.FileChecksum = projEntitySource.FileChecksum;
                    destinationProjEntity.IsDeleted = projEntitySource.IsDeleted;
                    destinationProjEntity.IsLocationCreation = false;
                    destinationProjEntity.IsSync = true;
                    destinationProjEntity.LastAccessedTime = projEntitySource.LastAccessedTime;
                    destinationProjEntity.ProgressState = projEntitySource.ProgressState;
                    destinationProjEntity.ProjectNotes = projEntitySource.ProjectNotes;
                    destinationProjEntity.State = projEntitySource.State;
                    destinationProjEntity.Title = projEntitySource.Title;
                    destinationProjEntity.CommercialManager = projEntitySource.CommercialManager;
                    destinationProjEntity.Designer = projEntitySource.Designer;
                    destinationProjEntity.TotalAmount = projEntitySource.TotalAmount;
                }

                //Save

                if (destinationProjEntity != null && destinationProjEntity.Save() == Flags.Persisting.Success)
                {
                    Logger.Info(string.Format("The following project has been successfully commited into the database {0}, sync direction: {1}", projCode, direction.ToString()), "Synchronizer, ProjectsCopyDatabaseData");
                    // The matching plan keys are copied into a list before the loop, because
                    // entries are removed from sourcePlants inside it and enumerating the live
                    // query during removal would throw.
                    var plantKeyInSource = from e in sourcePlants.Keys where e.Item1.Equals(projCode) select e;
                    if (plantKeyInSource != null) foreach (Tuple<String, String> plKeyInSource in new List<Tuple<String, String>>(plantKeyInSource))
                        {
                            // -1 as the progress index marks these nested plan steps as uncounted.
                            PlansCopyDatabaseData(dbProvider, direction, destinationProjEntity, sourcePlants[plKeyInSource], -1);
                            sourcePlants.Remove(plKeyInSource);
                        }

                    // The date is forced to the source date as stored (already UTC), so the next
                    // comparison finds both rows equal.
                    dbProvider.Projects.SetLastModifyDate(destinationProjEntity, projEntitySource.DateLastModify.SystemValue);
                }
                else
                {
                    // A failed save skips the plan copies, so those plans stay queued.
                    // PlansProcessDatabaseDataQueue later tries them again if a destination
                    // project with that code exists.
                    Logger.Warning(string.Format("Failed to commit the following project into the database {0}, sync direction: {1}", projCode, direction.ToString()), "Synchronizer, ProjectsCopyDatabaseData");
                }

            }
        }

        /// <summary>
        /// Writes one plan row under the given destination project, then its queued documents and
        /// plan contacts. The plant is matched by destination project ID and plant code; an
        /// existing row is updated and a missing one created. The location ID is translated through
        /// the company's location translator: going LocalToRemote, a source location 7 stored with
        /// the pair (7, 42) gives 42. No matching pair gives -1.
        /// </summary>
        internal void PlansCopyDatabaseData(DataBaseProvider dbProvider, SynchroDirection direction, ComProjectsEntity prjDestinationEnt, ComProjectPlantEntity plSourceEnt, Int32 eventProgress)
        {
            var sourceDocuments = (direction == SynchroDirection.LocalToRemote) ? _documentEntitiesLocalToRemote : _documentEntitiesRemoteToLocal;
            var attachedContacts = (direction == SynchroDirection.LocalToRemote) ? _planContactsLocalToRemote : _planContactsRemoteToLocal;

            //Make sure plant entity is not null
            if (plSourceEnt == null)
                return;

            //ASSERT: exists already?
            ComProjectPlantEntity plDestinationEnt = dbProvider.Projects.GetPlantByCode(prjDestinationEnt.ID, plSourceEnt.PlantCode);

            //Retrieve the corresponding local location by retrieving the company of the project.
            ComCompaniesEntity companyOfProject = dbProvider.Companies.GetRowById(prjDestinationEnt.IdCompany);
            // 0 stays when the destination project's company is not found or has no location
            // translator; -1 is used when the translator holds no pair for the source location.
            long _companyLocationId = 0;
            if (companyOfProject != null)
            {
                foreach (KeyValuePair<String, DatabaseIdTranslator> item in _companyLocation)
                {
                    if (item.Key == companyOfProject.CompanyInternalMscCode)
                    {
						// Going local to remote, the source ID is matched against each pair's
						// first item and the second item is returned; going remote to local, the
						// roles are swapped.
						var available = (direction == SynchroDirection.LocalToRemote) ? item.Value.BaseCollection.Values.Where(item0 => item0.Item1 == plSourceEnt.IdCompanyLocation).ToList() : item.Value.BaseCollection.Values.Where(item0 => item0.Item2 == plSourceEnt.IdCompanyLocation).ToList();
						_companyLocationId = (available.Any()) ? ((direction == SynchroDirection.LocalToRemote) ? available.First().Item2 : available.First().Item1) : -1;
                        break;
                    }
                }
            }

            if (plDestinationEnt == null)
            {
				plDestinationEnt = dbProvider.Projects.CreateNewPlant(
					prjDestinationEnt.ID, 
					_companyLocationId,
					plSourceEnt.PlantCode, 
					plSourceEnt.PlantTitle,
					plSourceEnt.PlantNotes, 
					plSourceEnt.CreationDate, 
					plSourceEnt.DocumentChecksum, 
					plSourceEnt.FileChecksum, 
					plSourceEnt.GasUM, 
					Convert.ToInt32(plSourceEnt.LenghtUM),
					Convert.ToInt32(plSourceEnt.WeightUM),
					Convert.ToInt32(plSourceEnt.VolumeUM),
					plSourceEnt.PosFormulaPrefix,
					plSourceEnt.PosFormulaSubfix,
					plSourceEnt.PosFormulaAccSeparator,
					plSourceEnt.PosFormulaFatProgrLenght,
					plSourceEnt.PosFormulaAccProgrLenght,
					plSourceEnt.PosFormulaAltProgrAlpha,
					plSourceEnt.PosFormulaFatProgrAlpha,
					plSourceEnt.PosFormulaAccProgrAlpha,
					plSourceEnt.PosFormulaFirstAlternativeRowWithAlternativeCode,					
					plSourceEnt.GasType,
					plSourceEnt.ElectricityVolts,
					plSourceEnt.ElectricityFrequency, 
					plSourceEnt.IsDeleted, 
					plSourceEnt.State,
					plSourceEnt.ExtimatedTotalValue,
					plSourceEnt.RealTotalValue,
					(DateTime)plSourceEnt.LastAccessedTime);
            }
            else
            {
                //Update data
                plDestinationEnt.IdCompanyLocation = _companyLocationId;
                // On update the row keeps its project link, plant code, length, weight and volume
                // units and deletion flag; the fields listed here come from the source.
                plDestinationEnt.CreationDate = plSourceEnt.CreationDate;
                plDestinationEnt.DocumentChecksum = plSourceEnt.DocumentChecksum;
                plDestinationEnt.ElectricityFrequency = plSourceEnt.ElectricityFrequency;
                plDestinationEnt.ElectricityVolts = plSourceEnt.ElectricityVolts;
                plDestinationEnt.ExtimatedTotalValue = plSourceEnt.ExtimatedTotalValue;
                plDestinationEnt.FileChecksum = plSourceEnt.FileChecksum;
                plDestinationEnt.GasType = plSourceEnt.GasType;
                plDestinationEnt.GasUM = plSourceEnt.GasUM;
                plDestinationEnt.LastAccessedTime = plSourceEnt.LastAccessedTime;
                plDestinationEnt.PlantNotes = plSourceEnt.PlantNotes;
                plDestinationEnt.PlantTitle = plSourceEnt.PlantTitle;
                plDestinationEnt.PosFormulaAccProgrAlpha = plSourceEnt.PosFormulaAccProgrAlpha;
                plDestinationEnt.PosFormulaAccProgrLenght = plSourceEnt.PosFormulaAccProgrLenght;
                plDestinationEnt.PosFormulaAccSeparator = plSourceEnt.PosFormulaAccSeparator;
                plDestinationEnt.PosFormulaAltProgrAlpha = plSourceEnt.PosFormulaAltProgrAlpha;
                plDestinationEnt.PosFormulaFatProgrAlpha = plSourceEnt.PosFormulaFatProgrAlpha;
                plDestinationEnt.PosFormulaFatProgrLenght = plSourceEnt.PosFormulaFatProgrLenght;
                plDestinationEnt.PosFormulaFirstAlternativeRowWithAlternativeCode = plSourceEnt.PosFormulaFirstAlternativeRowWithAlternativeCode;
                plDestinationEnt.PosFormulaPrefix = plSourceEnt.PosFormulaPrefix;
                plDestinationEnt.PosFormulaSubfix = plSourceEnt.PosFormulaSubfix;
                plDestinationEnt.RealTotalValue = plSourceEnt.RealTotalValue;
                plDestinationEnt.State = plSourceEnt.State;
            }

            // OfferCurrencyCode is copied inside its own try, so a failure there is ignored and
            // the plan is still saved.
            try
            {
                plDestinationEnt.OfferCurrencyCode = plSourceEnt.OfferCurrencyCode;
            }
            catch { }
            
            //Save
            if (plDestinationEnt != null && plDestinationEnt.Save() == Flags.Persisting.Success)
            {
                Logger.Info(string.Format("The following plan has been successfully commited into the database {0}-{1}, sync direction: {2}", prjDestinationEnt.ProjectCode, plDestinationEnt.PlantCode, direction.ToString()), "Synchronizer, PlansCopyDatabaseData");

                //Get plants
                if (_onSynchronizationPhaseProgress != null)
                    _onSynchronizationPhaseProgress(this, new SynchronizationPhaseProgressEventArgs(string.Format("[DB {0}] Copying data for the following plan: {1} - {2}", GetDirectionName(direction), prjDestinationEnt.ProjectCode, plDestinationEnt.PlantCode), -1, ""));

                // Documents queued for this project and plant code are copied under the saved row
                // and removed from the queue, so DocumentsProcessDatabaseDataQueue does not copy
                // them again. The query is turned into a list first because of the removal.
                var docKeyInSource = from e in sourceDocuments.Keys where e.Item1.Equals(prjDestinationEnt.ProjectCode) && e.Item2.Equals(plSourceEnt.PlantCode) select e;
                foreach (Tuple<String, String, Int32, String> docKey in new List<Tuple<String, String, Int32, String>>(docKeyInSource))
                {
                    DocumentsCopyDatabaseData(dbProvider, direction, prjDestinationEnt, plDestinationEnt, sourceDocuments[docKey], eventProgress);
                    sourceDocuments.Remove(docKey);
                }

                //Contacts
                Tuple<String, String> plantKey = new Tuple<String, String>(prjDestinationEnt.ProjectCode, plDestinationEnt.PlantCode);
                // Plan contacts are attached by hash, and a contact whose hash is not in the
                // destination is skipped. The entry is removed once it has been used.
                if (attachedContacts.ContainsKey(plantKey))
                {
                    if (_onSynchronizationPhaseProgress != null)
                        _onSynchronizationPhaseProgress(this, new SynchronizationPhaseProgressEventArgs(string.Format("[DB {0}] Assotiating contact to the following plan: {1} - {2}", GetDirectionName(direction), plantKey.Item1, plantKey.Item2), -1, ""));

                    ComContactsEntity cont;
                    foreach (KeyValuePair<String, String> contKv in attachedContacts[plantKey])
                    {
                        cont = dbProvider.Contacts.GetRowByHashCode(contKv.Key);
                        if (cont != null)
                        {
                            dbProvider.Projects.AssociateContactToAPlant(plDestinationEnt.ID,
                                                                         cont.ID,
                                                                         contKv.Value);
                        }
                    }

                    attachedContacts.Remove(plantKey);
                }
                //Set date
                dbProvider.Projects.SetLastModifyDate(plDestinationEnt, (DateTime)plSourceEnt.DateLastModify);
            }
            else
            {
                // After a failed save, the plan's queued documents and contacts stay in their
                // queues.
                Logger.Warning(string.Format("Failed to commit the following plan into the database {0}-{1}, sync direction: {2}", prjDestinationEnt.ProjectCode, plSourceEnt.PlantCode, direction.ToString()), "Synchronizer, PlansCopyDatabaseData");
            }
        }

        /// <summary>
        /// Writes one document row under the given destination plant, matched by plant ID, file
        /// name and revision. A new row gets translated owner and customer IDs, or -1 when they are
        /// not found. An existing row keeps its owner and customer and has FatherID reset. Optional
        /// fields are copied inside a try so a failure there does not stop the save, and after a
        /// successful save the modify date is forced to the source value.
        /// </summary>
        internal void DocumentsCopyDatabaseData(DataBaseProvider dbProvider, SynchroDirection direction, ComProjectsEntity prjDestinationEnt, ComProjectPlantEntity plDestinationEnt, ComPlantDocumentsEntity docSourceEnt, Int32 eventProgress)
        {
            //Make sure document entity is not null
            if (docSourceEnt == null)
                return;

            //Get document
            ComPlantDocumentsEntity docDestinationEnt = dbProvider.Projects.GetDocument(plDestinationEnt.ID, docSourceEnt.DocumentFileName, docSourceEnt.DocumentRevision);
            dbProvider.Projects.GetAllDocumentsForAPlant(plDestinationEnt.ID, false);

            // Owner and customer go through the user and contact translators, but they are used
            // only when the row is created.
            ComContactsEntity customerDestination = dbProvider.Contacts.GetRowByHashCode(_contacts.GetIdTranslation(docSourceEnt.IdCustomer, direction));
            ComUsersEntity userOwnerDestination = dbProvider.Users.GetRowByLoginName(_users.GetIdTranslation(docSourceEnt.IdUserOwner, direction));

            if (docDestinationEnt == null)
            {
                docDestinationEnt = dbProvider.Projects.CreateNewDocumentForAPlant(
                plDestinationEnt.IdProject,
                plDestinationEnt.ID,
                (userOwnerDestination == null) ? -1 : userOwnerDestination.ID,
                docSourceEnt.DocumentFileName,
                docSourceEnt.DocumentTitle,
                docSourceEnt.DocumentRevision,
                docSourceEnt.IsDeleted,
                docSourceEnt.Template,
                (customerDestination == null) ? -1 : customerDestination.ID,
                docSourceEnt.IdDocumentType,
                docSourceEnt.DateCreation,
                docSourceEnt.Checksum,
                -1,
                docSourceEnt.Notes,
                docSourceEnt.RevisionNotes,
                docSourceEnt.RevisionOperator,
                -1);
            }
            else
            {
                //ASSERT: the father id of this document will be wrong, because it'll refer to the wrong column. We'll set mfror it later
                docDestinationEnt.Checksum = docSourceEnt.Checksum;
                // Updates overwrite the document's content fields but keep its owner, customer,
                // plant and file name.
                docDestinationEnt.DateCreation = docSourceEnt.DateCreation;
                docDestinationEnt.DocumentRevision = docSourceEnt.DocumentRevision;
                docDestinationEnt.DocumentState = docSourceEnt.DocumentState;
                docDestinationEnt.DocumentTitle = docSourceEnt.DocumentTitle;
                docDestinationEnt.ExtimatedTotalValue = docSourceEnt.ExtimatedTotalValue;
                docDestinationEnt.FatherID = -1;
                docDestinationEnt.IsDeleted = docSourceEnt.IsDeleted;
                docDestinationEnt.LastAccessedTime = docSourceEnt.LastAccessedTime;
                docDestinationEnt.RealTotalValue = docSourceEnt.RealTotalValue;
                docDestinationEnt.Template = docSourceEnt.Template;
            }

            //If error is throw
            try
            {
                docDestinationEnt.CurrencyCode = docSourceEnt.CurrencyCode;
                docDestinationEnt.RevisionNotes = docSourceEnt.RevisionNotes;
                docDestinationEnt.RevisionOperator = docSourceEnt.RevisionOperator;
                docDestinationEnt.DateStartValidity = docSourceEnt.DateStartValidity;
                docDestinationEnt.DateEndValidity = docSourceEnt.DateEndValidity;
                // A new row starts as a head revision; an archived one keeps its state.
                docDestinationEnt.DocumentState = docSourceEnt.DocumentState;
            }
            catch { }

            
            if (docDestinationEnt != null && docDestinationEnt.Save() == Flags.Persisting.Success)
            {
                if (_onSynchronizationPhaseProgress != null)
                    _onSynchronizationPhaseProgress(this, new SynchronizationPhaseProgressEventArgs(string.Format("[DB {0}] Copying data the following document: {1}\\{2}\\{3} (doc {4})", GetDirectionName(direction), prjDestinationEnt.ProjectCode, plDestinationEnt.PlantCode, docDestinationEnt.DocumentRevision, docDestinationEnt.DocumentFileName), eventProgress, ""));
                //Set date
                dbProvider.Projects.SetLastModifyDate(docDestinationEnt, (DateTime)docSourceEnt.DateLastModify);
                Logger.Info(string.Format("The following document has been successfully commited into the database '{0}' located in {1}-{2}, sync direction: {3}", docSourceEnt.DocumentFileName, prjDestinationEnt.ProjectCode, plDestinationEnt.PlantCode, direction.ToString()), "Synchronizer, DocumentsCopyDatabaseData");
            }
            else
            {
                Logger.Warning(string.Format("Failed to commit the following document into the database '{0}' located in {1}-{2}, sync direction: {3}", docSourceEnt.DocumentFileName, prjDestinationEnt.ProjectCode, plDestinationEnt.PlantCode, direction.ToString()), "Synchronizer, DocumentsCopyDatabaseData");
            }


        }

        /// <summary>
        /// Copies each queued project folder into the destination store under the project code. For
        /// a remote-to-local copy with the remote content filter on, the banned file names of every
        /// plan of that project are merged into one list, matching the project code
        /// case-insensitively, and the copy goes through _folderCopyRecursively. Otherwise the
        /// storage provider copies the folder.
        /// </summary>
        internal void ProjectsCopyFolders(SynchroDirection direction)
        {
            //DIRECTORY _projectFoldersLocalToRemote
            var sourceProjFolders = (direction == SynchroDirection.LocalToRemote) ? _projectFoldersLocalToRemoteRecursive : _projectFoldersRemoteToLocalRecursive;
            if (sourceProjFolders == null || sourceProjFolders.Count == 0)
                return;

            int progressCounter = 0;
            ProjectManager destinationProject = (direction == SynchroDirection.LocalToRemote) ? _remote : _local;
            string directionStr = GetDirectionName(direction);

            if (_onSynchronizationPhaseChange != null)
                _onSynchronizationPhaseChange(this, new SynchronizationPhaseChangeEventArgs(
                    string.Format("Copying project folders recursively {0}", directionStr), sourceProjFolders.Count, ""));

            foreach (String sourceItem in sourceProjFolders.Keys)
            {
                if (_onSynchronizationPhaseProgress != null)
                    _onSynchronizationPhaseProgress(this, new SynchronizationPhaseProgressEventArgs(
                        string.Format("[FS {0}] Copying project folder: {1}", directionStr, sourceProjFolders[sourceItem]), progressCounter++, ""));

                string projCode = sourceProjFolders[sourceItem];

                // The banned-name filter applies only when copying from remote to local.
                bool bannedFileCheck = (direction == SynchroDirection.RemoteToLocal
                    && _remote.IsContentFilderEnabled
                    && _remote.DocumentBannedNames != null);

                List<Tuple<string, string>> bannedProjPlansKeys = null;

                if (bannedFileCheck)
                {
                    // Only plans of this project count. When none of them has a banned list, the
                    // plain copy below is used.
                    bannedProjPlansKeys = _remote.DocumentBannedNames.Keys.Where(
                         x => x.Item1.Equals(projCode, StringComparison.InvariantCultureIgnoreCase)).ToList();
                    bannedFileCheck = bannedProjPlansKeys.Any();
                }

                if (bannedFileCheck)
                {
                    DirectoryInfo sourceProjAsDI = new DirectoryInfo(sourceItem);
                    string remoteDestinationProjPath = destinationProject.StorageProvider.GetCombinedPath(projCode);
                    // false keeps the project's own top-level files unfiltered. The recursive
                    // calls for subfolders use the default true, so the merged list applies inside
                    // the plan folders.
                    _folderCopyRecursively(sourceProjAsDI
                        , remoteDestinationProjPath
                        , bannedProjPlansKeys.SelectMany(k => _remote.DocumentBannedNames[k]).Distinct().ToList()
                        , false);
                }
                else
                {
                    // Without a filter, the storage provider copies the folder to the path
                    // combined from the project code.
                    destinationProject.StorageProvider.FolderCopyToFolder(sourceItem, destinationProject.StorageProvider.GetCombinedPath(projCode), true, false, true);
                }

            }
        }

        /// <summary>
        /// Copies each queued plan folder to the project and plan folder under the destination base
        /// path. The banned-name filter applies only to remote-to-local copies with the filter on,
        /// and it is found by the exact (project, plan) key, so case must match here, unlike the
        /// project-level lookup.
        /// </summary>
        internal void PlansCopyFolders(SynchroDirection direction)
        {
            //DIRECTORY _planFoldersLocalToRemote
            var sourcePlanFolders = (direction == SynchroDirection.LocalToRemote) ? _planFoldersLocalToRemoteRecursive : _planFoldersRemoteToLocalRecursive;
            if (sourcePlanFolders == null || sourcePlanFolders.Count == 0)
                return;

            int progressCounter = 0;
            string directionStr = GetDirectionName(direction);
            ProjectManager destinationProject = (direction == SynchroDirection.LocalToRemote) ? _remote : _local;
            

            //Write status report
            if (_onSynchronizationPhaseChange != null)
                _onSynchronizationPhaseChange(this, new SynchronizationPhaseChangeEventArgs(
                    string.Format("Copying plan folders recursively {0}", directionStr), sourcePlanFolders.Count, ""));

            foreach (String sourceItem in sourcePlanFolders.Keys)
            {
                if (_onSynchronizationPhaseProgress != null)
                    _onSynchronizationPhaseProgress(this, new SynchronizationPhaseProgressEventArgs(
                        string.Format("[FS {0}] Copying project folder: {1} - {2}", directionStr, sourcePlanFolders[sourceItem].Item1, sourcePlanFolders[sourceItem].Item2), progressCounter++, ""));

                //Make sure destination exist
                string projKey = sourcePlanFolders[sourceItem].Item1;
                string planKey = sourcePlanFolders[sourceItem].Item2;
                Tuple<string, string> bannedProjPlansKey = new Tuple<string, string>(projKey, planKey);
                string destinationPlanFolder = FileTools.PathsCombine(destinationProject.StorageProvider.BasePath, sourcePlanFolders[sourceItem].Item1, sourcePlanFolders[sourceItem].Item2);

                bool bannedFileCheck = (direction == SynchroDirection.RemoteToLocal
                    && _remote.IsContentFilderEnabled
                    && _remote.DocumentBannedNames != null);

                if (bannedFileCheck)
                {
                    bannedFileCheck = _remote.DocumentBannedNames.Keys.Where(
                            x => x.Equals(bannedProjPlansKey)).ToList().Any();
                }

                if (bannedFileCheck)
                {
                    DirectoryInfo sourcePlanAsDI = new DirectoryInfo(sourceItem);
                    _folderCopyRecursively(sourcePlanAsDI
                        , destinationPlanFolder
                        , _remote.DocumentBannedNames[bannedProjPlansKey]);
                }
                else
                {
                    destinationProject.StorageProvider.FolderCopyToFolder(sourceItem, destinationProject.StorageProvider.GetCombinedPaths(destinationProject.StorageProvider.BasePath, projKey, planKey), true, false, true);
                }

            }
        }

        /// <summary>
        /// Copies each queued revision folder. Revision -1 goes into the plan folder itself and any
        /// other number into .revs under the plan, so (P1, A, 2) lands in P1\A\.revs\2 under the
        /// base path. Banned names filter the copy as they do for plans.
        /// </summary>
        internal void RevisionsCopyFolders(SynchroDirection direction)
        {
            //DIRECTORY _revisionFoldersLocalToRemote
            var sourceRevFolders = (direction == SynchroDirection.LocalToRemote) ? _revisionFoldersLocalToRemote : _revisionFoldersRemoteToLocal;
            if (sourceRevFolders == null || sourceRevFolders.Count == 0)
                return;


            Int32 progressCounter = 0;
            string realDestination;
            string directionStr = GetDirectionName(direction);
            ProjectManager destinationProject = (direction == SynchroDirection.LocalToRemote) ? _remote : _local;
            

            //Write status report
            if (_onSynchronizationPhaseChange != null)
                _onSynchronizationPhaseChange(this, new SynchronizationPhaseChangeEventArgs(
                    string.Format("Copying revision folders recursively ({0})", directionStr), sourceRevFolders.Count, ""));

            foreach (String sourceItem in sourceRevFolders.Keys)
            {
                if (_onSynchronizationPhaseProgress != null)
                    _onSynchronizationPhaseProgress(this, new SynchronizationPhaseProgressEventArgs(
                        string.Format("[FS {0}] Copying revision {1}\\{2} rev {3}", directionStr, sourceRevFolders[sourceItem].Item1, sourceRevFolders[sourceItem].Item2, (sourceRevFolders[sourceItem].Item3 == -1) ? "top" : sourceRevFolders[sourceItem].Item3.ToString()), progressCounter++, ""));
                realDestination = (sourceRevFolders[sourceItem].Item3 != -1) ?
                    destinationProject.StorageProvider.GetCombinedPaths(destinationProject.StorageProvider.BasePath, sourceRevFolders[sourceItem].Item1, sourceRevFolders[sourceItem].Item2, ".revs", sourceRevFolders[sourceItem].Item3.ToString()) : destinationProject.StorageProvider.GetCombinedPaths(destinationProject.StorageProvider.BasePath, sourceRevFolders[sourceItem].Item1, sourceRevFolders[sourceItem].Item2);

                string projKey = sourceRevFolders[sourceItem].Item1;
                string planKey = sourceRevFolders[sourceItem].Item2;
                Tuple<string, string> bannedProjPlansKey = new Tuple<string, string>(projKey, planKey);

                bool bannedFileCheck = (direction == SynchroDirection.RemoteToLocal
                    && _remote.IsContentFilderEnabled
                    && _remote.DocumentBannedNames != null);
                
                if (bannedFileCheck)
                {
                    bannedFileCheck = _remote.DocumentBannedNames.Keys.Where(
                            x => x.Equals(bannedProjPlansKey)).ToList().Any();
                }

                if(bannedFileCheck)
                {
                    DirectoryInfo sourceRevisionAsDI = new DirectoryInfo(sourceItem);
                    _folderCopyRecursively(sourceRevisionAsDI
                        , realDestination
                        , _remote.DocumentBannedNames[bannedProjPlansKey]);
                }
                else
                {
                    destinationProject.StorageProvider.FolderCopyToFolder(sourceItem, realDestination, true, false, true);
                }
            }
        }

        /// <summary>
        /// Copies a folder recursively (with all its subcontents) to a specified folder
        /// </summary>
        /// <param name="source">Which folder to be copied?</param>
        /// <param name="destinationDirectory">Where it should be copied to? (if missing it creates one)</param>
        /// <param name="bannedFileNames">Which files shouldn't be copied? (eg when the password denies it)</param>
        private void _folderCopyRecursively(DirectoryInfo source, string destinationDirectory, List<string> bannedFileNames, bool bannedFilesApplyToTopLevel = true)
        {
            //Create structure if not present
            FileTools.DirectoryCreateStructure(destinationDirectory);

            //Start with the files, the subdirectories are copied last
            List<FileInfo> subFiles = new List<FileInfo>(source.GetFiles());
            // Filters the files of this level when the flag is set and the list has entries; names
            // are matched case-insensitively.
            if (bannedFileNames != null & bannedFilesApplyToTopLevel && bannedFileNames.Any())
            {
                subFiles = subFiles
                    .Where(f => !Inflector.Contains(bannedFileNames, f.Name, StringComparison.InvariantCultureIgnoreCase))
                    .ToList();
            }

            //Copy files
            FileInfo fiDest;
            // Each file is copied with overwrite, and its creation, write and access times are set
            // from the source's UTC values converted to local time, so later write-time
            // comparisons see the source's times. A failing file is skipped silently and the
            // remaining files are still copied.
            foreach (FileInfo fi in subFiles)
            {
                try
                {
                    fiDest = fi.CopyTo(Path.Combine(destinationDirectory, fi.Name), true);
                    if (fiDest != null)
                    {
                        fiDest.CreationTime = fi.CreationTimeUtc.ToLocalTime();
                        fiDest.LastWriteTime = fi.LastWriteTimeUtc.ToLocalTime();
                        fiDest.LastAccessTime = fi.LastAccessTimeUtc.ToLocalTime();
                    }

                }
                catch (Exception) { }
            }

            //Then directroeis
            foreach (DirectoryInfo diSourceSubDir in source.GetDirectories())
            {
                // Subfolders are copied after the files, and always with the filter applied at
                // their own top level.
                var nextDestSubDir = new DirectoryInfo(Path.Combine(destinationDirectory, diSourceSubDir.Name));
                _folderCopyRecursively(diSourceSubDir, nextDestSubDir.FullName, bannedFileNames);
            }

            //Set destination copy dates
            DirectoryInfo destDirInfo = new DirectoryInfo(destinationDirectory);
            // Folder timestamps are set last, after the file copies that change the destination
            // folder's write time; failures here are ignored.
            if (destDirInfo != null)
            {
                try
                {
                    destDirInfo.CreationTime = source.CreationTimeUtc.ToLocalTime();
                    destDirInfo.LastWriteTime = source.LastWriteTimeUtc.ToLocalTime();
                    destDirInfo.LastAccessTime = source.LastAccessTimeUtc.ToLocalTime();
                }
                catch { }
            }
        }

        /// <summary>
        /// Copies single queued files into the destination revision folder under their file name,
        /// using the same -1 rule as RevisionsCopyFolders. With the remote content filter on and a
        /// banned list for the (project, plan) pair, a remote-to-local file whose name is in that
        /// list is skipped. List.Contains is used here, so the name must match exactly.
        /// </summary>
        internal void DocumentsCopyFiles(SynchroDirection direction)
        {
            var sourceDocFiles = (direction == SynchroDirection.LocalToRemote) ? _documentFilesLocalToRemote : _documentFilesRemoteToLocal;
            if (sourceDocFiles == null || sourceDocFiles.Count == 0)
                return;


            Int32 progressCounter = 0;
            string realDestination;
            string directionStr = GetDirectionName(direction);
            ProjectManager destinationProject = (direction == SynchroDirection.LocalToRemote) ? _remote : _local;

            if (_onSynchronizationPhaseChange != null)
                _onSynchronizationPhaseChange(this, new SynchronizationPhaseChangeEventArgs(
                    string.Format("Copying document files ({0})", directionStr), sourceDocFiles.Count, ""));

            foreach (String sourceItem in sourceDocFiles.Keys)
            {
                if (_onSynchronizationPhaseProgress != null)
                    _onSynchronizationPhaseProgress(this, new SynchronizationPhaseProgressEventArgs(
                        string.Format("[FS {0}] Copying revision {1}\\{2} rev {3}: {4}", directionStr, sourceDocFiles[sourceItem].Item1, sourceDocFiles[sourceItem].Item2, (sourceDocFiles[sourceItem].Item3 == -1) ? "top" : sourceDocFiles[sourceItem].Item3.ToString(), sourceDocFiles[sourceItem].Item4), progressCounter++, ""));
                realDestination = (sourceDocFiles[sourceItem].Item3 != -1) ?
                    destinationProject.StorageProvider.GetCombinedPaths(destinationProject.StorageProvider.BasePath, sourceDocFiles[sourceItem].Item1, sourceDocFiles[sourceItem].Item2, ".revs", sourceDocFiles[sourceItem].Item3.ToString()) : destinationProject.StorageProvider.GetCombinedPaths(destinationProject.StorageProvider.BasePath, sourceDocFiles[sourceItem].Item1, sourceDocFiles[sourceItem].Item2);
                // The file name is appended to the folder so the target is a file path, for
                // example P1\A\report.pdf for the top revision.
                realDestination = destinationProject.StorageProvider.GetCombinedPaths(realDestination, sourceDocFiles[sourceItem].Item4);

                string projKey = sourceDocFiles[sourceItem].Item1;
                string planKey = sourceDocFiles[sourceItem].Item2;
                Tuple<string, string> bannedProjPlansKey = new Tuple<string, string>(projKey, planKey);

                bool bannedFileCheck = (direction == SynchroDirection.RemoteToLocal
                        && _remote.IsContentFilderEnabled
                        && _remote.DocumentBannedNames != null);

                if (bannedFileCheck)
                {
                    bannedFileCheck = _remote.DocumentBannedNames.Keys.Where(
                            x => x.Equals(bannedProjPlansKey)).ToList().Any();
                }

                if (bannedFileCheck)
                {
                    if (!_remote.DocumentBannedNames[bannedProjPlansKey].Contains(sourceDocFiles[sourceItem].Item4))
                    {
                        destinationProject.StorageProvider.FileCopyToFile(sourceItem, realDestination, true, false, true);
                    }
                }
                else
                {
                    destinationProject.StorageProvider.FileCopyToFile(sourceItem, realDestination, true, false, true);
                }
            }
        }

        private string GetDirectionName(SynchroDirection direction)
        {
            return (direction == SynchroDirection.LocalToRemote) ? "local to remote" : "remote to local";
        }
        #endregion
    }
}
