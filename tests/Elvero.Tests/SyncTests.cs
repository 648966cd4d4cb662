/*
 * Tests the two-way synchronization between two SQLite databases and two project folders inside
 * one temporary folder. The constructor writes both database locations and the remote projects
 * path into the ini files, stores the same contact and user on each side with matching hash codes,
 * and adds the company KITCH at a different position on each side, so records must be matched by
 * codes and hash codes rather than by row ids. Each test builds projects, plans, documents and
 * files on one or both sides, runs Synchronization.Run through the Synchronize helper or directly,
 * and checks rows and files on both sides. Dispose removes the ini entries and resets the project
 * provider and remote permissions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TorvaTor.Databases.Constants.FieldConstrains;
using TorvaTor.Databases.Provider;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Elvero.Constants;
using TorvaTor.Elvero.ContentManagement;
using TorvaTor.Elvero.Documents;
using TorvaTor.Tools;
using TorvaTor.Utils;
using TorvaTor.Utils.Crypt;
using Xunit;

namespace Elvero.Tests
{
    /// <summary>
    /// The Synchronize command of the main window between a local side (a SQLite database and a
    /// projects folder, as user.ini's [DB] and ProjectProvider have them) and a remote side (a
    /// second SQLite database as the sync database of user.ini's [SYNC_SETTINGS], and the projects
    /// folder of global.ini's [SYNC_SETTINGS]).
    /// </summary>
    public class SyncTests : IDisposable
    {
        /// <summary>
        /// Holds both database files and the Local and Remote projects folders of one test.
        /// </summary>
        private readonly string _folder = TestEnvironment.NewFolder();
        private readonly DataBaseProvider _local;
        private readonly DataBaseProvider _remote;
        /// <summary>
        /// Project manager for the remote projects folder, taken once the local provider is set up.
        /// </summary>
        private readonly ProjectManager _remoteManager;
        private readonly ComContactsEntity _localContact;
        private readonly ComContactsEntity _remoteContact;
        private readonly ComUsersEntity _localAnna;
        private readonly ComUsersEntity _remoteAnna;
        /// <summary>
        /// Every user handed to the user-id dialog callback, in order, so tests can check whether
        /// and for whom it appeared.
        /// </summary>
        private readonly List<ComUsersEntity> _shownUsers = new List<ComUsersEntity>();
        /// <summary>
        /// Minutes added to now for the next head written by Revise; starts at 1 and grows on each
        /// call, so every head is later than the one before.
        /// </summary>
        private int _revisions = 1;

        public SyncTests()
        {
            var localDb = TestDatabase.New(DBTypes.LOCAL, _folder);
            // A second local SQLite file plays the remote side.
            var remoteDb = TestDatabase.New(DBTypes.LOCAL, _folder);
            Assert.True(localDb.Create());
            Assert.True(remoteDb.Create());
            var ini = SettingsProvider.User.Ini;
            ini.SetValue(UserIniValues.MAIN_DB_TYPE, (int)DBTypes.LOCAL);
            ini.SetValue(UserIniValues.MAIN_DB_LOCATION, localDb.Location);
            ini.SetValue(UserIniValues.SYNC_DB_TYPE, (int)DBTypes.LOCAL);
            ini.SetValue(UserIniValues.SYNC_DB_LOCATION, remoteDb.Location);
            // The sync password is kept encrypted in the ini, so it is written through
            // CryptProvider.
            ini.SetValue(UserIniValues.SYNC_DB_PASSWORD, CryptProvider.Encrypt("unused", CryptAlgorithm.Rijndael));
            SettingsProvider.Software.Ini.SetValue(SoftwareIniValues.SYNC_REMOTE_PROJECTS_PATH, Path.Combine(_folder, "Remote"));
            // Needed after changing the sync entries, or RemotePermissions would keep the database
            // it had loaded before.
            ContextManager.ForceRemotePermissionsReload();
            _local = DefaultProviders.LocalProvider;
            // Comes from the reloaded permissions, so it opens the file at SYNC_DB_LOCATION.
            _remote = ContextManager.RemotePermissions.DatabaseProvider;

            // The same person on both sides: the user and its contact carry the same sync ids.
            _localContact = new ComContactsEntity(_local) { NameContact = "Anna Rossi" };
            _localContact.Save();
            // Copying the local HashCode onto the remote contact makes both the same record for
            // the sync.
            _remoteContact = new ComContactsEntity(_remote) { NameContact = "Anna Rossi", HashCode = _localContact.HashCode };
            _remoteContact.Save();
            _localAnna = _local.Users.CreateNew("ANNA", "secret", _localContact.ID);
            // Built as an entity instead of through CreateNew so its HashCode can be set to the
            // local user's.
            _remoteAnna = new ComUsersEntity(_remote) { LoginName = "ANNA", PwdUser = "secret", IdContact = _remoteContact.ID, IsEnabled = true, HashCode = _localAnna.HashCode };
            _remoteAnna.Save();

            // One company without code before KITCH here and two on the remote side, so KITCH is
            // the second company locally and the third remotely.
            NewCompany(_local, 1);
            NewCompany(_remote, 2);

            // The local user is made current, as after a login; the sync checks this user against
            // the remote side.
            ContextManager.LocalPermissions.CurrentUser = _localAnna;
            // Cleared so Initialize runs again with this test's Local folder.
            ProjectProvider.IsInitialized = false;
            Assert.True(ProjectProvider.Initialize(null, Path.Combine(_folder, "Local")));
            // Taken after the remote path was written above, so it works in the Remote folder.
            _remoteManager = Synchronization.RemoteProjectManager();
        }

        public void Dispose()
        {
            // Cleared so the next test's Initialize starts over.
            ProjectProvider.IsInitialized = false;
            var ini = SettingsProvider.User.Ini;
            // Removes every user.ini entry the constructor or a test writes, including the project
            // filter one test sets.
            foreach (var value in new[] { UserIniValues.MAIN_DB_LOCATION, UserIniValues.SYNC_DB_LOCATION, UserIniValues.SYNC_DB_PASSWORD, UserIniValues.USERNAME, UserIniValues.SYNC_PROJECTS_TO_SYNCHRONIZE })
                ini.RemoveKeyAndValue(value.Section, value.Key);
            ini.RemoveKeyAndValue(UserIniValues.MAIN_DB_TYPE.Section, UserIniValues.MAIN_DB_TYPE.Key);
            ini.RemoveKeyAndValue(UserIniValues.SYNC_DB_TYPE.Section, UserIniValues.SYNC_DB_TYPE.Key);
            SettingsProvider.Software.Ini.RemoveKeyAndValue(SoftwareIniValues.SYNC_REMOTE_PROJECTS_PATH.Section, SoftwareIniValues.SYNC_REMOTE_PROJECTS_PATH.Key);
            // Reloaded after the removals so the permissions no longer refer to this test's remote
            // database.
            ContextManager.ForceRemotePermissionsReload();
        }

        private static ProjectManager LocalManager
        {
            // Read from ProjectProvider on each use, so it follows whatever manager the provider
            // currently holds.
            get { return ProjectProvider.ProjectManager; }
        }

        /// <summary>
        /// Runs the main window's Synchronize command; the user-id dialog answers with the answer
        /// given.
        /// </summary>
        private bool Synchronize(DialogResult userIdsAnswer = DialogResult.Cancel)
        {
            string outcome;
            // Every user the dialog is shown for is recorded; the default Cancel answer ends the
            // run when the sync ids differ, and the outcome text is not checked.
            return Synchronization.Run(null, user =>
            {
                _shownUsers.Add(user);
                return userIdsAnswer;
            }, out outcome);
        }

        /// <summary>
        /// A project with one plan, as the program makes them on that side, for the company KITCH
        /// and its location KITCH-MI.
        /// </summary>
        private static PlanInfo NewPlan(ProjectManager manager, ComContactsEntity customer, string projectCode, string planCode)
        {
            var provider = manager.DatabaseProvider;
            // KITCH exists on both sides, from NewCompany, so the lookup succeeds on either side.
            var company = provider.Companies.GetRowByCompanyInternalMscCode("KITCH");
            // Due 30 days from today; the title is built from the project code so the copies can
            // be compared after a sync.
            var project = new ProjectInfo(manager, projectCode, customer, company.ID, DateTime.Today.AddDays(30), "Kitchen of " + projectCode);
            // Single holds because each NewCompany pass gives its company exactly one location,
            // and KITCH's is KITCH-MI.
            return new PlanInfo(manager, project, planCode, "Plan " + planCode, provider.Companies.GetAllLocationsEntityForACompany(company.ID).Single().ID);
        }

        /// <summary>
        /// The company KITCH with its location KITCH-MI, after a number of companies without a
        /// code, so that the row ids differ between the sides.
        /// </summary>
        private static void NewCompany(DataBaseProvider provider, int before)
        {
            // Runs before + 1 times and only the last pass gets the codes; before = 2 makes two
            // companies without code, then KITCH.
            for (int i = 0; i <= before; i++)
            {
                var company = new ComCompaniesEntity(provider) { CorporateName1 = "Kitchens Ltd", CompanyInternalMscCode = i == before ? "KITCH" : null };
                company.Save();
                // Every company gets a location of its own; only KITCH's carries the code
                // KITCH-MI.
                new ComCompanyLocationsEntity(provider) { IdCompany = company.ID, CorporateName = "Kitchens Ltd, Milan", InternalMSCCode = i == before ? "KITCH-MI" : null }.Save();
            }
        }

        /// <summary>
        /// A document: its file in the plan's folder, then its row.
        /// </summary>
        private static void NewDocument(ProjectManager manager, ComContactsEntity customer, PlanInfo plan, string fileName, string content)
        {
            // The file is written first, so it already lies in the plan folder when its row is
            // made.
            File.WriteAllText(Path.Combine(plan.FullPath, fileName), content);
            var projectId = manager.DatabaseProvider.Projects.GetProjectIdFromCode(plan.ProjectCode);
            // Constructing the DocumentInfo is what stores the row; the object itself is not kept.
            new DocumentInfo(manager, projectId, plan.Id, customer.ID, -1, fileName, 0, "Title of " + fileName);
        }

        private static ComPlantDocumentsEntity DocumentRow(DataBaseProvider provider, string project, string plan, string fileName)
        {
            var plant = provider.Projects.GetPlantByCode(project, plan);
            // Returns null instead of throwing when the plan does not exist on that side.
            return plant == null ? null : provider.Projects.GetDocument(plant.ID, fileName, 0);
        }

        private IEnumerable<string> RemoteRevisionRows()
        {
            // Each row becomes "revision state", for example "1 Open", sorted as text so it can be
            // compared with a fixed array.
            return _remote.Projects.GetAllDocumentsForAPlant(_remote.Projects.GetPlantByCode("P001", "A").ID, true)
                .Select(r => r.DocumentRevision + " " + r.DocumentState).OrderBy(r => r);
        }

        /// <summary>
        /// Archives the head of P001/A locally and writes the new head, a minute later than
        /// anything before (the modify dates count whole seconds).
        /// </summary>
        private void Revise(string content)
        {
            // Called for its effect of loading the projects before the plan is looked up; the
            // result is not used.
            LocalManager.GetAllProjects();
            var plan = LocalManager.GetPlanByCodes("P001", "A");
            // Archives the current head as issued; the assert stops the test if archiving fails.
            Assert.True(plan.TopRevision.Revision(LocalManager.StorageProvider, "ANNA", "issued"));
            File.WriteAllText(Path.Combine(plan.FullPath, "kitchen.dwg"), content);
            // The first call adds 1 minute, the next 2, and so on.
            var later = DateTime.UtcNow.AddMinutes(_revisions++);
            // The file and every row of the plan get the same time, so file and rows agree on
            // which side is newer.
            File.SetLastWriteTimeUtc(Path.Combine(plan.FullPath, "kitchen.dwg"), later);
            foreach (var row in _local.Projects.GetAllDocumentsForAPlant(plan.Id, true))
                _local.Projects.SetLastModifyDate(row, later);
        }

        [Fact]
        public void EachSideGetsTheProjectsRowsAndFilesOfTheOther()
        {
            // Local side: P001 with a document, a file without a row and a contact note; remote
            // side: P002 with one document.
            var localPlan = NewPlan(LocalManager, _localContact, "P001", "A");
            NewDocument(LocalManager, _localContact, localPlan, "kitchen.dwg", "local drawing");
            File.WriteAllText(Path.Combine(localPlan.FullPath, "notes.txt"), "local notes");
            // The note has to travel with the plan; it is checked on the remote side below.
            _local.Projects.AssociateContactToAPlant(localPlan.Id, _localContact.ID, "site manager");
            var remotePlan = NewPlan(_remoteManager, _remoteContact, "P002", "B");
            NewDocument(_remoteManager, _remoteContact, remotePlan, "bar.dwg", "remote drawing");

            // Away from UTC: the dates the rows are saved with are UTC already.
            string zone = Environment.GetEnvironmentVariable("TZ");
            // A zone away from UTC, so any extra conversion of the stored dates would show as
            // unequal modify dates below.
            Environment.SetEnvironmentVariable("TZ", "America/New_York");
            // TimeZoneInfo keeps the local zone cached; clearing it makes the changed TZ take
            // effect.
            TimeZoneInfo.ClearCachedData();
            try
            {
                Assert.True(Synchronize());
            }
            finally
            {
                // Restored even when the sync fails; a null value from an unset TZ removes the
                // variable again.
                Environment.SetEnvironmentVariable("TZ", zone);
                TimeZoneInfo.ClearCachedData();
            }

            // The copies keep the modify dates of their sources, so the next run finds them equal.
            Assert.Equal(_local.Projects.GetRowByCode("P001").DateLastModify.SystemValue, _remote.Projects.GetRowByCode("P001").DateLastModify.SystemValue);
            Assert.Equal(_local.Projects.GetRowByCode("P002").DateLastModify.SystemValue, _remote.Projects.GetRowByCode("P002").DateLastModify.SystemValue);
            // Exactly one annotated contact on the remote plan, pointing at the remote contact's
            // id rather than the local one.
            var contact = Assert.Single(_remote.Projects.GetAllAnnotatedContactsForAPlant(_remote.Projects.GetPlantByCode("P001", "A").ID));
            Assert.Equal(_remoteContact.ID, contact.IdContact);
            Assert.Equal("site manager", contact.ProjectContactNotes);
            // Each side is checked against its own database and its own projects folder under the
            // test folder.
            foreach (var side in new[] { Tuple.Create(_local, "Local"), Tuple.Create(_remote, "Remote") })
            {
                var company = side.Item1.Companies.GetRowByCompanyInternalMscCode("KITCH");
                // Each side's projects point at that side's own KITCH row, whose ids differ, so
                // the company was matched by its code.
                Assert.Equal(company.ID, side.Item1.Projects.GetRowByCode("P001").IdCompany);
                Assert.Equal(company.ID, side.Item1.Projects.GetRowByCode("P002").IdCompany);
                Assert.Equal("KITCH-MI", side.Item1.Companies.GetLocationById(side.Item1.Projects.GetPlantByCode("P001", "A").IdCompanyLocation).InternalMSCCode);
                Assert.Equal("KITCH-MI", side.Item1.Companies.GetLocationById(side.Item1.Projects.GetPlantByCode("P002", "B").IdCompanyLocation).InternalMSCCode);
                Assert.Equal("Kitchen of P001", side.Item1.Projects.GetRowByCode("P001").Title);
                Assert.Equal("Kitchen of P002", side.Item1.Projects.GetRowByCode("P002").Title);
                Assert.Equal("Title of kitchen.dwg", DocumentRow(side.Item1, "P001", "A", "kitchen.dwg").DocumentTitle);
                Assert.Equal("Title of bar.dwg", DocumentRow(side.Item1, "P002", "B", "bar.dwg").DocumentTitle);
                Assert.Equal("local drawing", File.ReadAllText(Path.Combine(_folder, side.Item2, "P001", "A", "kitchen.dwg")));
                // notes.txt has no document row, yet it is copied too.
                Assert.Equal("local notes", File.ReadAllText(Path.Combine(_folder, side.Item2, "P001", "A", "notes.txt")));
                Assert.Equal("remote drawing", File.ReadAllText(Path.Combine(_folder, side.Item2, "P002", "B", "bar.dwg")));
            }
        }

        [Fact]
        public void TheNewerRowOrFileWinsAndIdenticalFilesAreLeftAlone()
        {
            var plan = NewPlan(LocalManager, _localContact, "P001", "A");
            NewDocument(LocalManager, _localContact, plan, "kitchen.dwg", "drawing v1");
            File.WriteAllText(Path.Combine(plan.FullPath, "offer.pdf"), "offer v1");
            File.WriteAllText(Path.Combine(plan.FullPath, "notes.txt"), "same notes");
            // A first sync makes both sides equal before the edits below.
            Assert.True(Synchronize());
            string local = Path.Combine(_folder, "Local", "P001", "A");
            string remote = Path.Combine(_folder, "Remote", "P001", "A");
            // Five minutes ahead, far beyond the whole-second resolution of the modify dates.
            var later = DateTime.UtcNow.AddMinutes(5);

            // Local: a newer drawing and a newer project row. Remote: a newer offer file and a
            // newer document row. The notes are the same on both sides, the local copy touched.
            File.WriteAllText(Path.Combine(local, "kitchen.dwg"), "drawing v2, local");
            File.SetLastWriteTimeUtc(Path.Combine(local, "kitchen.dwg"), later);
            File.WriteAllText(Path.Combine(remote, "offer.pdf"), "offer v2, remote");
            File.SetLastWriteTimeUtc(Path.Combine(remote, "offer.pdf"), later);
            File.SetLastWriteTimeUtc(Path.Combine(local, "notes.txt"), later);
            // Kept to prove below that the remote notes file was not rewritten.
            var remoteNotesTime = File.GetLastWriteTimeUtc(Path.Combine(remote, "notes.txt"));
            var project = _local.Projects.GetRowByCode("P001");
            project.Title = "Kitchen of P001, local edit";
            project.Save();
            // Set after Save, so the row compared carries the later time whatever Save stored.
            _local.Projects.SetLastModifyDate(project, later);
            var document = DocumentRow(_remote, "P001", "A", "kitchen.dwg");
            document.DocumentTitle = "Drawing, remote edit";
            document.Save();
            // The remote document row gets the same later time, so its title must win on both
            // sides.
            _remote.Projects.SetLastModifyDate(document, later);

            Assert.True(Synchronize());

            // Rows and files each follow whichever side is newer, one by one: project row and
            // drawing from local, document row and offer from remote.
            foreach (var side in new[] { Tuple.Create(_local, local), Tuple.Create(_remote, remote) })
            {
                Assert.Equal("Kitchen of P001, local edit", side.Item1.Projects.GetRowByCode("P001").Title);
                Assert.Equal("Drawing, remote edit", DocumentRow(side.Item1, "P001", "A", "kitchen.dwg").DocumentTitle);
                Assert.Equal("drawing v2, local", File.ReadAllText(Path.Combine(side.Item2, "kitchen.dwg")));
                Assert.Equal("offer v2, remote", File.ReadAllText(Path.Combine(side.Item2, "offer.pdf")));
            }
            // Same content on both sides: the remote notes keep their time despite the newer local
            // copy.
            Assert.Equal(remoteNotesTime, File.GetLastWriteTimeUtc(Path.Combine(remote, "notes.txt")));
            // The local notes keep the touched time, to within a second.
            Assert.Equal(later, File.GetLastWriteTimeUtc(Path.Combine(local, "notes.txt")), TimeSpan.FromSeconds(1));
        }

        [Fact]
        public void ACustomerOnOneSideOnlyLeavesTheCopyWithoutCustomer()
        {
            // Bruno is on the local side only (with a user of his own); P002 comes from the remote
            // side without a customer, as the copies of a third installation's projects do.
            var bruno = new ComContactsEntity(_local) { NameContact = "Bruno Bianchi" };
            bruno.Save();
            // The second contact also gets a user, which is copied to the remote side and checked
            // below.
            _local.Users.CreateNew("BRUNO", "secret", bruno.ID);
            NewPlan(LocalManager, bruno, "P001", "A");
            NewPlan(LocalManager, _localContact, "P003", "A");
            // A null customer: this remote project has none.
            NewPlan(_remoteManager, null, "P002", "B");

            Assert.True(Synchronize());

            // -1 stands for no customer: the local contact has no match on the remote side.
            Assert.Equal(-1, _remote.Projects.GetRowByCode("P001").IdCustomer);
            // The copied user loses its contact link the same way.
            Assert.Equal(-1, _remote.Users.GetRowByLoginName("BRUNO").IdContact);
            Assert.Equal(-1, _local.Projects.GetRowByCode("P002").IdCustomer);
            // This customer exists on both sides with the same hash code, so it maps to the remote
            // contact's id.
            Assert.Equal(_remoteContact.ID, _remote.Projects.GetRowByCode("P003").IdCustomer);
        }

        [Fact]
        public void GroupsAndTheirMembersComeFromTheRemoteSideOnly()
        {
            // A remote group granting edit rights, with the remote user as its member.
            var designers = _remote.Groups.CreateNew(_remote.Groups.GetNextAvailableGroupID(), "Designers", ModuleTypes.ProjectsLocal, WritePermissions.EditEverything, ReadPermissions.ReadEverything, true);
            _remote.UserGroups.CreateNew(_remoteAnna.ID, designers.ID);
            // A local-only group with the local user, which the sync must not keep.
            var localOnly = _local.Groups.CreateNew(_local.Groups.GetNextAvailableGroupID(), "Local only", ModuleTypes.ProjectsLocal, WritePermissions.NoWrite, ReadPermissions.ReadEverything, false);
            _local.UserGroups.CreateNew(_localAnna.ID, localOnly.ID);

            Assert.True(Synchronize());

            // Only the remote group is left in the local table; the local-only group is gone.
            var localGroup = Assert.Single(StructuresUtils.DataTableToCollection(_local.Groups.GetAllRows(), _local.Groups.DataRowToEntity));
            Assert.Equal("Designers", localGroup.Description);
            Assert.Equal(WritePermissions.EditEverything, localGroup.WritePermission);
            // The membership is rebuilt with the local user's id and the local id of the copied
            // group.
            var link = Assert.Single(StructuresUtils.DataTableToCollection(_local.UserGroups.GetAllRows(), _local.UserGroups.DataRowToEntity));
            Assert.Equal(_localAnna.ID, link.IdUser);
            Assert.Equal(localGroup.ID, link.IdGroup);
            // The remote side is unchanged: no local group or membership went there.
            Assert.Equal("Designers", Assert.Single(StructuresUtils.DataTableToCollection(_remote.Groups.GetAllRows(), _remote.Groups.DataRowToEntity)).Description);
            Assert.Equal(designers.ID, Assert.Single(StructuresUtils.DataTableToCollection(_remote.UserGroups.GetAllRows(), _remote.UserGroups.DataRowToEntity)).IdGroup);
        }

        [Fact]
        public void AUserWhoseSyncIdsDifferIsRefusedUntilTheyAreMadeTheSame()
        {
            // With groups on the sync side, the current user must be the same person there.
            var designers = _remote.Groups.CreateNew(1, "Designers", ModuleTypes.ProjectsLocal, WritePermissions.EditEverything, ReadPermissions.ReadEverything, true);
            _remote.UserGroups.CreateNew(_remoteAnna.ID, designers.ID);
            // A new hash code on the remote user breaks its match with the local user.
            _remoteAnna.HashCode = Guid.NewGuid().ToString("N");
            _remoteAnna.Save();
            NewPlan(LocalManager, _localContact, "P001", "A");

            // Cancel in the dialog ends the run with false.
            Assert.False(Synchronize(DialogResult.Cancel));
            // The dialog was shown once, for the local user.
            Assert.Equal(_localAnna.HashCode, Assert.Single(_shownUsers).HashCode);
            // Nothing was copied before the refusal.
            Assert.Null(_remote.Projects.GetRowByCode("P001"));

            // Retry after the user typed the sync id of the other side into the dialog, which saves it.
            string outcome;
            Assert.True(Synchronization.Run(null, user =>
            {
                _shownUsers.Add(user);
                // Saving the remote hash code on the local user makes the ids match for the retry.
                user.HashCode = _remoteAnna.HashCode;
                user.Save();
                // Retry makes the run check the ids again instead of stopping.
                return DialogResult.Retry;
            }, out outcome));
            // One call from the first run and one from this run, so no further dialog came after
            // the retry.
            Assert.Equal(2, _shownUsers.Count);
            Assert.NotNull(_remote.Projects.GetRowByCode("P001"));
        }

        [Fact]
        public void ArchivedRevisionsReachTheOtherSideWithTheirRows()
        {
            // Revision 0 is archived before the project first reaches the remote side, revision 1
            // after; the head is revision 2.
            var plan = NewPlan(LocalManager, _localContact, "P001", "A");
            NewDocument(LocalManager, _localContact, plan, "kitchen.dwg", "drawing v0");
            // Archives revision 0 and writes revision 1 as the head.
            Revise("drawing v1");
            Assert.True(Synchronize());
            // After the first sync the remote side has the archived 0 and the open head 1.
            Assert.Equal(new[] { "0 Ended", "1 Open" }, RemoteRevisionRows());
            // Archives revision 1 after the project has already reached the remote side; the next
            // sync must still carry it over.
            Revise("drawing v2");

            Assert.True(Synchronize());

            string remote = Path.Combine(_folder, "Remote", "P001", "A");
            // Archived files lie under .revs and the revision number inside the plan folder.
            Assert.Equal("drawing v0", File.ReadAllText(Path.Combine(remote, ".revs", "0", "kitchen.dwg")));
            Assert.Equal("drawing v1", File.ReadAllText(Path.Combine(remote, ".revs", "1", "kitchen.dwg")));
            Assert.Equal("drawing v2", File.ReadAllText(Path.Combine(remote, "kitchen.dwg")));
            // Revision 1 is now ended on the remote side as well, and 2 is the open head.
            Assert.Equal(new[] { "0 Ended", "1 Ended", "2 Open" }, RemoteRevisionRows());
        }

        [Fact]
        public void OnlyTheProjectsNamedInTheSyncSettingsAreSynchronized()
        {
            NewPlan(LocalManager, _localContact, "P001", "A");
            NewPlan(LocalManager, _localContact, "P003", "A");
            NewPlan(_remoteManager, _remoteContact, "P002", "B");
            // Codes are separated by semicolons, here with a space after each; the filter holds
            // for projects in either direction.
            SettingsProvider.User.Ini.SetValue(UserIniValues.SYNC_PROJECTS_TO_SYNCHRONIZE, "P001; P002");

            Assert.True(Synchronize());

            Assert.NotNull(_remote.Projects.GetRowByCode("P001"));
            Assert.True(Directory.Exists(Path.Combine(_folder, "Remote", "P001", "A")));
            // P003 is not named: neither its row nor its folder reaches the remote side.
            Assert.Null(_remote.Projects.GetRowByCode("P003"));
            Assert.False(Directory.Exists(Path.Combine(_folder, "Remote", "P003")));
            // P002 is named, so it comes over from the remote side.
            Assert.NotNull(_local.Projects.GetRowByCode("P002"));
        }

        [Fact]
        public void NothingIsCopiedWithoutTheSyncDatabaseOrItsProjectsFolder()
        {
            NewPlan(LocalManager, _localContact, "P001", "A");
            var ini = SettingsProvider.User.Ini;
            // With no sync database at that path the run fails before any folder is copied.
            ini.SetValue(UserIniValues.SYNC_DB_LOCATION, Path.Combine(_folder, "missing.db3"));
            ContextManager.ForceRemotePermissionsReload();
            Assert.False(Synchronize());
            Assert.False(Directory.Exists(Path.Combine(_folder, "Remote", "P001")));

            // Without a projects folder for the sync side nothing runs, not even against "/".
            ini.SetValue(UserIniValues.SYNC_DB_LOCATION, _remote.RealDBProvider.FilePath);
            ContextManager.ForceRemotePermissionsReload();
            // An empty path leaves the sync side without a projects folder.
            SettingsProvider.Software.Ini.SetValue(SoftwareIniValues.SYNC_REMOTE_PROJECTS_PATH, "");
            Assert.False(Synchronize());
            Assert.Null(_remote.Projects.GetRowByCode("P001"));
            // Neither run got as far as the user dialog.
            Assert.Empty(_shownUsers);
        }
    }
}
