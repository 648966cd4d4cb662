/*
 * Exercises project, plan, revision and document handling against a real temporary database and
 * folder tree, checking both the files on disk and the rows after each step. The constructor
 * creates a local database in a new folder, points the user ini's main-database keys at it, saves
 * a customer, a user and a company location, makes that user current and initializes the static
 * ProjectProvider over a Projects folder with a Backup folder beside it. Tests build projects and
 * plans through the ProjectInfo and PlanInfo constructors, write files into plan folders, then
 * relist through GetAllProjects so what they check is rebuilt from disk and rows. Dispose marks
 * the provider uninitialized and removes the ini keys, because the provider, settings and current
 * user are process-wide.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using TorvaTor.Databases.Constants.FieldConstrains;
using TorvaTor.Databases.Provider;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Elvero.Constants;
using TorvaTor.Elvero.ContentManagement;
using TorvaTor.Elvero.Documents;
using TorvaTor.Gui;
using TorvaTor.Gui.Controls;
using TorvaTor.Info;
using TorvaTor.Tools;
using Xunit;

namespace Elvero.Tests
{
    /// <summary>
    /// Projects, plans, revisions and documents through the program's ProjectProvider, on a
    /// temporary SQLite database (the local database of user.ini) and a temporary projects folder.
    /// </summary>
    public class DocumentsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance of this class for every test, so every test gets its own
        /// folder from TestEnvironment.NewFolder, holding its database, its Projects tree and its
        /// Backup tree.
        /// </summary>
        private readonly string _folder = TestEnvironment.NewFolder();
        private readonly TestDatabase _db;
        private readonly DataBaseProvider _provider;
        private readonly ComContactsEntity _customer;
        private readonly ComUsersEntity _anna;
        private readonly long _idLocation;

        public DocumentsTests()
        {
            // A LOCAL database lives inside the test folder; Create must succeed or nothing that
            // follows has rows to work on.
            _db = TestDatabase.New(DBTypes.LOCAL, _folder);
            Assert.True(_db.Create());
            // The type and location written here are removed again in Dispose, so the shared user
            // ini does not keep this test's database location.
            var ini = SettingsProvider.User.Ini;
            ini.SetValue(UserIniValues.MAIN_DB_TYPE, (int)DBTypes.LOCAL);
            ini.SetValue(UserIniValues.MAIN_DB_LOCATION, _db.Location);
            _provider = DefaultProviders.LocalProvider;

            // The customer is saved first because its ID is needed by the user, by every project
            // NewProject makes and by every document NewDocument makes.
            _customer = new ComContactsEntity(_provider) { NameContact = "Hotel Aurora" };
            _customer.Save();
            _anna = _provider.Users.CreateNew("ANNA", "secret", _customer.ID);
            var company = new ComCompaniesEntity(_provider) { CorporateName1 = "Kitchens Ltd" };
            company.Save();
            // The location's CorporateName and HashCode come back on a listed plan as CompanyName
            // and CompanyUID.
            var location = new ComCompanyLocationsEntity(_provider) { IdCompany = company.ID, CorporateName = "Kitchens Ltd, Milan", HashCode = "KITCH-MI" };
            location.Save();
            _idLocation = location.ID;

            // As the program's start does once the user is known.
            ContextManager.LocalPermissions.CurrentUser = _anna;
            // ProjectProvider is static, so the flag is cleared before Initialize, letting it run
            // again over this test's Projects folder.
            ProjectProvider.IsInitialized = false;
            Assert.True(ProjectProvider.Initialize(null, Path.Combine(_folder, "Projects")));
            // Deleting with a backup copies files under this folder, by project and plan code, as
            // the delete test checks.
            ProjectProvider.ProjectBackupPath = Path.Combine(_folder, "Backup");
        }

        public void Dispose()
        {
            // Clearing the flag here and in the constructor keeps one test's provider state from
            // being taken for initialized in the next.
            ProjectProvider.IsInitialized = false;
            var ini = SettingsProvider.User.Ini;
            ini.RemoveKeyAndValue(UserIniValues.MAIN_DB_TYPE.Section, UserIniValues.MAIN_DB_TYPE.Key);
            ini.RemoveKeyAndValue(UserIniValues.MAIN_DB_LOCATION.Section, UserIniValues.MAIN_DB_LOCATION.Key);
            ini.RemoveKeyAndValue(UserIniValues.USERNAME.Section, UserIniValues.USERNAME.Key);
        }

        /// <summary>
        /// The ProjectManager that ProjectProvider holds after Initialize; its Projects dictionary
        /// is what GetAllProjects refills.
        /// </summary>
        private static ProjectManager Manager
        {
            get { return ProjectProvider.ProjectManager; }
        }

        /// <summary>
        /// Constructing a ProjectInfo makes both its row and its folder under Projects: tests
        /// delete FullPath afterwards to get a row with no folder.
        /// </summary>
        private ProjectInfo NewProject(string code)
        {
            return new ProjectInfo(Manager, code, _customer, -1, DateTime.Today.AddDays(30), "Kitchen of " + code);
        }

        /// <summary>
        /// A document as the program makes one: the file written in the plan's folder, then its row.
        /// </summary>
        private DocumentInfo NewDocument(ProjectInfo project, PlanInfo plan, string fileName, string content)
        {
            // The file is written before the DocumentInfo is constructed, so the row is made for a
            // file already in the plan folder.
            File.WriteAllText(Path.Combine(plan.FullPath, fileName), content);
            return new DocumentInfo(Manager, project.Id, plan.Id, _customer.ID, -1, fileName, 0, "Title of " + fileName);
        }

        /// <summary>
        /// GetAllProjects rebuilds the manager's projects from disk and rows, so the plan returned
        /// is a fresh one with current documents and revisions, not an object built earlier in the
        /// test.
        /// </summary>
        private PlanInfo Listed(string projectCode, string planCode)
        {
            ProjectProvider.GetAllProjects();
            return Manager.GetPlanByCodes(projectCode, planCode);
        }

        [Fact]
        public void AProjectAPlanAndTheirDocumentsAreCreatedAndListed()
        {
            var project = NewProject("P001");
            var plan = new PlanInfo(Manager, project, "A", "Ground floor", _idLocation);
            // Only the drawing gets a row; the PDF and README below are files with no row and are
            // listed as Attachments, not Documents.
            NewDocument(project, plan, "kitchen.dwg", "AC1027 drawing");
            File.WriteAllText(Path.Combine(plan.FullPath, "brochure.pdf"), "%PDF");
            File.WriteAllText(Path.Combine(plan.FullPath, "README"), "notes");

            Assert.True(Directory.Exists(Path.Combine(_folder, "Projects", "P001", "A")));
            var projects = ProjectProvider.GetAllProjects();
            var listed = Assert.Single(projects.Values);
            Assert.Equal("P001", listed.Code);
            Assert.Equal("Kitchen of P001", listed.Title);
            Assert.Equal("Hotel Aurora", listed.ContactName);
            Assert.Equal(ProjectProvider.DocumentRelatedIssue.None, listed.IssueType);
            var listedPlan = listed.GetPlanByCode("A");
            Assert.Equal("Ground floor", listedPlan.Title);
            Assert.Equal("Kitchens Ltd, Milan", listedPlan.CompanyName);
            Assert.Equal("KITCH-MI", listedPlan.CompanyUID);
            // A new plan starts at revision 0, and so do its documents.
            Assert.Equal(0, listedPlan.TopRevision.Number);
            var document = Assert.Single(listedPlan.Documents).Value;
            Assert.Equal("kitchen.dwg", document.Name);
            Assert.Equal("Title of kitchen.dwg", document.Title);
            Assert.Equal(_anna.ID, document.UserOwnerId);
            Assert.Equal(0, document.RevisionNumber);
            // Ordinal ordering is applied because the dictionary's own order is not asserted; it
            // puts README before brochure.pdf, as uppercase letters sort before lowercase.
            Assert.Equal(new[] { "README", "brochure.pdf" }, listedPlan.Attachments.Keys.OrderBy(k => k, StringComparer.Ordinal));
            // A file with no row takes its file name as its title; README has no extension, so
            // title and name are the same.
            Assert.Equal("README", listedPlan.Attachments["README"].Title);

            // A folder newer than the row gives its time, in UTC as the row's.
            Directory.SetLastWriteTimeUtc(project.FullPath, DateTime.UtcNow.AddDays(1));
            // Moving the folder time a day ahead makes it later than the row's, so the listed time
            // comes from the folder and must still be UTC.
            Assert.Equal(DateTimeKind.Utc, ProjectProvider.GetAllProjects()["P001"].LastWriteTime.Value.Kind);

            // The owner of the project and of the document passes to another user.
            var marco = _provider.Users.CreateNew("MARCO", "secret", _customer.ID);
            // Setting UserOwnerId on the listed objects writes through to the rows, as the two
            // reads from the provider below show.
            listed.UserOwnerId = marco.ID;
            document.UserOwnerId = marco.ID;
            Assert.Equal(marco.ID, _provider.Projects.GetRowByCode("P001").IdUserOwner);
            Assert.Equal(marco.ID, _provider.Projects.GetDocument(listedPlan.Id, "kitchen.dwg", 0).IdUserOwner);

            // A document made without a row has no name to look one up by.
            Assert.Null(new DocumentInfo(Manager, null, "A", "P001").Name);
        }

        [Fact]
        public void FoldersAndRowsWithoutTheirOtherHalfAreListedOnlyWithTheBrokenItems()
        {
            // Three shapes are set up: P001 with row and folder, LOOSE as a folder with a plan
            // folder and no row, and GONE as a row whose folder was deleted.
            NewProject("P001");
            Directory.CreateDirectory(Path.Combine(_folder, "Projects", "LOOSE", "B"));
            var onlyRow = NewProject("GONE");
            Directory.Delete(onlyRow.FullPath);

            // Without an argument only projects that have both row and folder are listed.
            Manager.GetAllProjects();
            Assert.Equal(new[] { "P001" }, Manager.Projects.Keys);

            // With true the broken projects are listed too, each marked by IssueType:
            // NotInDatabase for a folder without a row, HasNoFolder for a row without a folder;
            // the plan folder under LOOSE is marked as well.
            Manager.GetAllProjects(true);
            Assert.Equal(new[] { "GONE", "LOOSE", "P001" }, Manager.Projects.Keys.OrderBy(k => k));
            Assert.Equal(ProjectProvider.DocumentRelatedIssue.NotInDatabase, Manager.Projects["LOOSE"].IssueType);
            Assert.Equal(ProjectProvider.DocumentRelatedIssue.NotInDatabase, Manager.Projects["LOOSE"].GetPlanByCode("B").IssueType);
            Assert.Equal(ProjectProvider.DocumentRelatedIssue.HasNoFolder, Manager.Projects["GONE"].IssueType);

            // A plan whose folder went since it was listed is found without it on a refresh.
            var plan = new PlanInfo(Manager, Manager.Projects["P001"], "A", "Ground floor", _idLocation);
            Directory.Delete(plan.FullPath);
            // Refresh still reports success when the folder is gone; the plan stays, marked
            // HasNoFolder.
            Assert.True(plan.Refresh());
            Assert.Equal(ProjectProvider.DocumentRelatedIssue.HasNoFolder, plan.IssueType);
        }

        [Fact]
        public void ADocumentIsRenamedOnDiskAndInTheDatabase()
        {
            var project = NewProject("P001");
            var plan = new PlanInfo(Manager, project, "A", "Ground floor", _idLocation);
            NewDocument(project, plan, "kitchen.dwg", "drawing");
            NewDocument(project, plan, "bar.dwg", "other drawing");
            var document = Listed("P001", "A").Documents["kitchen.dwg"];

            // Renaming onto the name of another document in the same plan fails and leaves both
            // files; the content checks below show bar.dwg was not overwritten.
            Assert.False(document.Rename("bar.dwg"));
            Assert.True(document.Rename("kitchen-v2.dwg"));

            // A successful rename moves the file and the row's name together: the row is no longer
            // found under the old name at revision 0.
            Assert.False(File.Exists(Path.Combine(plan.FullPath, "kitchen.dwg")));
            Assert.Equal("drawing", File.ReadAllText(Path.Combine(plan.FullPath, "kitchen-v2.dwg")));
            Assert.Equal("other drawing", File.ReadAllText(Path.Combine(plan.FullPath, "bar.dwg")));
            Assert.Null(_provider.Projects.GetDocument(plan.Id, "kitchen.dwg", 0));
            Assert.NotNull(_provider.Projects.GetDocument(plan.Id, "kitchen-v2.dwg", 0));
            var renamed = Listed("P001", "A").Documents["kitchen-v2.dwg"];
            // The renamed document, relisted, has file and row matching, so no issue is flagged.
            Assert.Equal(ProjectProvider.DocumentRelatedIssue.None, renamed.IssueType);
        }

        [Fact]
        public void DocumentsPlansAndProjectsAreDeletedFromDiskAndDatabase()
        {
            var project = NewProject("P001");
            var plan = new PlanInfo(Manager, project, "A", "Ground floor", _idLocation);
            NewDocument(project, plan, "kitchen.dwg", "drawing");
            NewDocument(project, plan, "sink.dwg", "drawing");
            var listed = Listed("P001", "A");

            // Delete with true backs the file up first: a single file whose name starts with
            // kitchen- lands in Backup/P001/A; the rest of that name is not checked.
            Assert.True(listed.Documents["kitchen.dwg"].Delete(true));
            Assert.False(File.Exists(Path.Combine(plan.FullPath, "kitchen.dwg")));
            Assert.Null(_provider.Projects.GetDocument(plan.Id, "kitchen.dwg", 0));
            Assert.Single(Directory.GetFiles(Path.Combine(_folder, "Backup", "P001", "A"), "kitchen-*"));
            Assert.Equal(new[] { "sink.dwg" }, Listed("P001", "A").Documents.Keys);

            // The plan's ID is kept before deleting, since the plan's row is gone afterwards.
            long idPlant = plan.Id;
            // A plan deleted with no argument takes its folder, its row and the rows of its
            // documents.
            Assert.True(Manager.Projects["P001"].Plans["A"].Delete());
            Assert.False(Directory.Exists(plan.FullPath));
            Assert.Null(_provider.Projects.GetPlantById(idPlant));
            Assert.Empty(_provider.Projects.GetAllDocumentsForAPlant(idPlant, true));

            // A plan and a project whose folders went are deleted with their rows, backup or not.
            var gone = new PlanInfo(Manager, project, "B", "First floor", _idLocation);
            // This plan has a row but no folder; deleting it must still remove the row.
            Directory.Delete(gone.FullPath);
            Assert.True(gone.Delete(true));
            Assert.Null(_provider.Projects.GetPlantByCode("P001", "B"));
            Directory.Delete(NewProject("GONE").FullPath);
            // GONE has no folder, so it is only in Projects after a listing that includes broken
            // items.
            Manager.GetAllProjects(true);
            Assert.True(Manager.Projects["GONE"].Delete(true));
            Assert.Null(_provider.Projects.GetRowByCode("GONE"));

            // Deleting the last project leaves the listing empty.
            Assert.True(Manager.Projects["P001"].Delete());
            Assert.False(Directory.Exists(project.FullPath));
            Assert.Null(_provider.Projects.GetRowByCode("P001"));
            Assert.Empty(ProjectProvider.GetAllProjects());
        }

        [Fact]
        public void ANewRevisionArchivesTheHeadUnderThePlansRevs()
        {
            var project = NewProject("P001");
            var plan = new PlanInfo(Manager, project, "A", "Ground floor", _idLocation);
            NewDocument(project, plan, "kitchen.dwg", "first issue");
            File.WriteAllText(Path.Combine(plan.FullPath, "notes.txt"), "notes");
            var listed = Listed("P001", "A");

            // Revising the top revision copies every file of the plan folder, rows or not, into
            // .revs/0, marks the revision-0 rows Ended and adds head rows numbered 1 carrying the
            // notes and operator given here.
            Assert.True(listed.TopRevision.Revision(Manager.StorageProvider, "ANNA", "sent to the customer"));

            // The archive folder is named after the number of the revision being closed, 0 for the
            // first revision.
            string archive = Path.Combine(plan.FullPath, ".revs", "0");
            Assert.Equal("first issue", File.ReadAllText(Path.Combine(archive, "kitchen.dwg")));
            Assert.Equal("notes", File.ReadAllText(Path.Combine(archive, "notes.txt")));
            var head = _provider.Projects.GetDocument(plan.Id, "kitchen.dwg", 1);
            Assert.True(head.isHeadRevision);
            Assert.Equal("sent to the customer", head.RevisionNotes);
            Assert.Equal("ANNA", head.RevisionOperator);
            Assert.Equal(PlantDocumentState.Ended, _provider.Projects.GetDocument(plan.Id, "kitchen.dwg", 0).DocumentState);

            var relisted = Listed("P001", "A");
            Assert.Equal(1, relisted.TopRevision.Number);
            Assert.Equal(1, relisted.Documents["kitchen.dwg"].RevisionNumber);
            // New content is written into the head file at revision 1; the second revision
            // archives it under .revs/1, and the archived document keeps the notes given when
            // revision 1 was made.
            File.WriteAllText(Path.Combine(plan.FullPath, "kitchen.dwg"), "second issue");
            Assert.True(relisted.TopRevision.Revision(Manager.StorageProvider, "ANNA", "revised"));

            relisted = Listed("P001", "A");
            // Revisions 0 and 1 are archives and 2 is the head.
            Assert.Equal(new[] { 0, 1, 2 }, relisted.Revisions.Keys.OrderBy(k => k));
            Assert.Equal(2, relisted.Documents["kitchen.dwg"].RevisionNumber);
            var archived = relisted.Revisions[1].ChildDocuments["kitchen.dwg"];
            Assert.Equal(1, archived.RevisionNumber);
            Assert.Equal("second issue", File.ReadAllText(archived.FullPath));
            Assert.Equal("sent to the customer", archived.RevisionNotes);
            Assert.Equal(ProjectProvider.DocumentRelatedIssue.None, archived.IssueType);
        }

        [Fact]
        public void ARevisionThatFailsOnADocumentStepsBackOnlyTheDocumentsItRevised()
        {
            var project = NewProject("P001");
            var plan = new PlanInfo(Manager, project, "A", "Ground floor", _idLocation);
            foreach (var name in new[] { "bar.dwg", "kitchen.dwg", "sink.dwg" })
                NewDocument(project, plan, name, "drawing");
            // After this first revision all three documents have rows at 0 and head rows at 1.
            Assert.True(Listed("P001", "A").TopRevision.Revision(Manager.StorageProvider, "ANNA", "first issue"));

            // The row of the second document in the revision's order goes, so the next revision
            // fails on it after the first document, before the third.
            var top = Listed("P001", "A").TopRevision;
            // ChildDocuments gives the order the revision walks, so names[0] is revised first,
            // names[1] second and names[2] last.
            var names = top.ChildDocuments.Keys.ToList();
            // Removing the head row of the middle document makes the next revision fail on it,
            // after names[0] and before names[2].
            _provider.Projects.ForceDeleteDocument(_provider.Projects.GetDocument(plan.Id, names[1], 1));

            // The failed revision removes its archive folder and steps back names[0], which it had
            // revised: that document is head at 1 again with no row at 2, while names[2] was never
            // reached and keeps rows 0 and 1.
            Assert.False(top.Revision(Manager.StorageProvider, "ANNA", "second issue"));

            Assert.False(Directory.Exists(Path.Combine(plan.FullPath, ".revs", "1")));
            Assert.True(_provider.Projects.GetDocument(plan.Id, names[0], 1).isHeadRevision);
            Assert.Null(_provider.Projects.GetDocument(plan.Id, names[0], 2));
            Assert.True(_provider.Projects.GetDocument(plan.Id, names[2], 1).isHeadRevision);
            Assert.NotNull(_provider.Projects.GetDocument(plan.Id, names[2], 0));
        }

        [Fact]
        public void TheFileStorageMovesAFileIntoAFolderAndCopiesAFolderWithoutTheNamesToSkip()
        {
            // A file storage rooted at the test folder; the paths passed below are full paths.
            var storage = new TorvaTor.Documents.Storage.StorageProviderFilesystem(_folder);
            string source = Path.Combine(_folder, "source");
            Directory.CreateDirectory(Path.Combine(source, "sub"));
            File.WriteAllText(Path.Combine(source, "kitchen.dwg"), "drawing");
            File.WriteAllText(Path.Combine(source, "Thumbs.db"), "cache");
            File.WriteAllText(Path.Combine(source, "sub", "Thumbs.db"), "cache");

            string copy = Path.Combine(_folder, "copy");
            // The names to skip apply in subfolders too: sub/Thumbs.db is not copied either.
            Assert.True(storage.FolderCopyToFolder(source, copy, true, false, true, false, new List<string> { "Thumbs.db" }));
            Assert.Equal("drawing", File.ReadAllText(Path.Combine(copy, "kitchen.dwg")));
            Assert.False(File.Exists(Path.Combine(copy, "Thumbs.db")));
            Assert.False(File.Exists(Path.Combine(copy, "sub", "Thumbs.db")));

            string moved = Path.Combine(_folder, "moved");
            Directory.CreateDirectory(moved);
            // The file keeps its name inside the existing target folder and is gone from the
            // source.
            Assert.True(storage.FileMoveToFolder(Path.Combine(source, "kitchen.dwg"), moved, true));
            Assert.Equal("drawing", File.ReadAllText(Path.Combine(moved, "kitchen.dwg")));
            Assert.False(File.Exists(Path.Combine(source, "kitchen.dwg")));
        }

        [Fact]
        public void ADocumentIsCopiedIntoAnotherPlan()
        {
            var project = NewProject("P001");
            var planA = new PlanInfo(Manager, project, "A", "Ground floor", _idLocation);
            // Plan B is only constructed here; the object checked below is the one the next
            // listing builds.
            new PlanInfo(Manager, project, "B", "First floor", _idLocation);
            NewDocument(project, planA, "kitchen.dwg", "drawing");
            var listedA = Listed("P001", "A");
            var planB = Manager.GetPlanByCodes("P001", "B");

            // Copying goes through ProjectProvider's static state in two steps:
            // SaveDocumentAsCopied keeps the document, HasSomeDocumentCopied reports it, and
            // PasteDocumentIntoPlan writes file and row into the target plan.
            ProjectProvider.SaveDocumentAsCopied(listedA.Documents["kitchen.dwg"]);
            Assert.True(ProjectProvider.HasSomeDocumentCopied);
            ProjectProvider.PasteDocumentIntoPlan(planB);

            Assert.Equal("drawing", File.ReadAllText(Path.Combine(planB.FullPath, "kitchen.dwg")));
            var copy = _provider.Projects.GetDocument(planB.Id, "kitchen.dwg", 0);
            Assert.Equal("Title of kitchen.dwg", copy.DocumentTitle);
            Assert.Equal(_customer.ID, copy.IdCustomer);
            // The target plan object gets the pasted document in its Documents without a
            // relisting.
            Assert.True(planB.Documents.ContainsKey("kitchen.dwg"));
            // The source document's row stays; a paste copies rather than moves.
            Assert.NotNull(_provider.Projects.GetDocument(planA.Id, "kitchen.dwg", 0));
        }

        [Fact]
        public void ADocumentIsExportedWithItsRevisionInTheName()
        {
            var project = NewProject("P001");
            var plan = new PlanInfo(Manager, project, "A", "Ground floor", _idLocation);
            NewDocument(project, plan, "kitchen.dwg", "drawing");
            var document = Listed("P001", "A").Documents["kitchen.dwg"];
            string exportFolder = TestEnvironment.NewFolder();

            // The dialog's proposed file name is captured as ExportWithDialog answers the dialog.
            string chosen = null;
            ExportWithDialog(document, exportFolder, name => chosen = name);

            // The proposed name is the document name with a dash and a two-digit revision before
            // the extension: revision 0 of kitchen.dwg gives kitchen-00.dwg.
            Assert.Equal("kitchen-00.dwg", chosen);
            Assert.Equal("drawing", File.ReadAllText(Path.Combine(exportFolder, "kitchen-00.dwg")));
        }

        [Fact]
        public void WritePermissionFollowsTheOwnerAndTheGroupsOfTheCurrentUser()
        {
            var bruno = _provider.Users.CreateNew("BRUNO", "secret", _customer.ID);
            var carla = _provider.Users.CreateNew("CARLA", "secret", _customer.ID);
            // Group 1 may edit only its members' own data in the drawing and local projects
            // modules; group 2 may edit group members' data, in the drawing module only.
            _provider.Groups.CreateNew(1, "Designers", ModuleTypes.Drawing, WritePermissions.EditOwnData, ReadPermissions.ReadEverything, true);
            _provider.Groups.CreateNew(1, "Designers", ModuleTypes.ProjectsLocal, WritePermissions.EditOwnData, ReadPermissions.ReadEverything, true);
            _provider.Groups.CreateNew(2, "Leaders", ModuleTypes.Drawing, WritePermissions.EditGroupMembersData, ReadPermissions.ReadEverything, true);
            // The first user and the second user are in group 1, the third only in group 2.
            _provider.UserGroups.CreateNew(_anna.ID, 1);
            _provider.UserGroups.CreateNew(bruno.ID, 1);
            _provider.UserGroups.CreateNew(carla.ID, 2);
            var project = NewProject("P001");
            var plan = new PlanInfo(Manager, project, "A", "Ground floor", _idLocation);
            NewDocument(project, plan, "kitchen.dwg", "drawing");

            ContextManager.LocalPermissions.CurrentUser = _anna;
            // The write permissions below are only checked while content management is enabled.
            Assert.True(Manager.PermissionProvider.IsContentManagmenEnabled);
            var listed = Listed("P001", "A");
            // The owner may write both the document and its project.
            Assert.Equal(WritePermission.Allowed, listed.Documents["kitchen.dwg"].WritePermission);
            Assert.Equal(WritePermission.Allowed, Manager.Projects["P001"].WritePermission);

            ContextManager.LocalPermissions.CurrentUser = bruno;
            listed = Listed("P001", "A");
            // The second user shares a group with the owner, but that group only lets members edit
            // their own data, so document and project are both denied.
            Assert.Equal(WritePermission.Denied, listed.Documents["kitchen.dwg"].WritePermission);
            Assert.Equal(WritePermission.Denied, Manager.Projects["P001"].WritePermission);

            // Group members' data: Carla may not write Anna's drawing, as they share no group, until
            // she joins Anna's group.
            ContextManager.LocalPermissions.CurrentUser = carla;
            Assert.Equal(WritePermission.Denied, Listed("P001", "A").Documents["kitchen.dwg"].WritePermission);
            _provider.UserGroups.CreateNew(carla.ID, 1);
            ContextManager.LocalPermissions.CurrentUser = carla;
            Assert.Equal(WritePermission.Allowed, Listed("P001", "A").Documents["kitchen.dwg"].WritePermission);
        }

        [Fact]
        public void ADrawingsVersionIsReadFromItsHeader()
        {
            string drawing = Path.Combine(_folder, "kitchen.dwg");
            // The file begins with the ASCII version string followed by further header bytes, as a
            // drawing's header does.
            File.WriteAllBytes(drawing, Encoding.ASCII.GetBytes("AC1027").Concat(new byte[] { 0, 0, 0, 0, 0, 0x0f, 1, 0 }).ToArray());
            DxfFileFormat version;
            Assert.True(DrawingConverter.TryGetDrawingVersion(drawing, out version));
            Assert.Equal(DxfFileFormat.AC1027, version);

            File.WriteAllText(drawing, "PK zip file");
            // A file that does not begin with a known version string gives false.
            Assert.False(DrawingConverter.TryGetDrawingVersion(drawing, out version));
        }

        [Fact]
        public void DocumentOpenerPicksTheOpenerForEachDocumentType()
        {
            // On this system ProjectProvider picks the Unix opener.
            Assert.IsType<DocumentOpenerUnix>(ProjectProvider.DocumentOpener);
            var opener = new RecordingOpener();
            // The private static opener field is swapped by reflection for a recording opener, and
            // put back in the finally block.
            var field = typeof(ProjectProvider).GetField("_documentOpener", BindingFlags.Static | BindingFlags.NonPublic);
            var previous = field.GetValue(null);
            field.SetValue(null, opener);
            // This system has no CAD editor: the scan other tests made of a registry is set aside.
            var editors = typeof(TorvaTor.Info.Software.CAD.CadEditorManager).GetField("cadEditorsList", BindingFlags.Static | BindingFlags.NonPublic);
            var scanned = editors.GetValue(null);
            editors.SetValue(null, new Dictionary<string, TorvaTor.Info.Software.CAD.CadEditorInfo>());
            // A shown form with a tab control is handed to FormManager; this is where an offer's
            // tab opens.
            var main = new Form { ClientSize = new Size(800, 500) };
            var tabs = new TabControlMsc { Dock = DockStyle.Fill, ConfirmOnClose = false };
            main.Controls.Add(tabs);
            main.Show();
            FormManager.Initialize(ref tabs);
            // OfferOpener is set to return a bare subform, so opening an offer builds this screen
            // instead of the real one.
            DocumentOpener.OfferOpener = offer => new OfferScreen();
            try
            {
                var project = NewProject("P001");
                var plan = new PlanInfo(Manager, project, "A", "Ground floor", _idLocation);
                NewDocument(project, plan, "kitchen.dwg", "AC1027");
                NewDocument(project, plan, "hall.rvt", "revit");
                NewDocument(project, plan, "kitchen.moff", "offer");
                File.WriteAllText(Path.Combine(plan.FullPath, "brochure.pdf"), "%PDF");
                File.WriteAllText(Path.Combine(plan.FullPath, "photo.png"), "png");
                var listed = Listed("P001", "A");

                // A PDF, an image and the plan's folder each go to xdg-open with the path quoted,
                // as the recorded list shows.
                Assert.Equal(ProjectProvider.DocumentOpeningResult.OK, ProjectProvider.OpenDocument(listed.Attachments["brochure.pdf"]));
                Assert.Equal(ProjectProvider.DocumentOpeningResult.OK, ProjectProvider.OpenDocument(listed.Attachments["photo.png"]));
                Assert.True(ProjectProvider.OpenFolder(listed));
                Assert.Equal(new[]
                {
                    "xdg-open \"" + Path.Combine(plan.FullPath, "brochure.pdf") + "\"",
                    "xdg-open \"" + Path.Combine(plan.FullPath, "photo.png") + "\"",
                    "xdg-open \"" + plan.FullPath + "\"",
                }, opener.Started);

                // No CAD editor can be found here: drawings and Revit projects start nothing.
                Assert.Equal(ProjectProvider.DocumentOpeningResult.Failed, ProjectProvider.OpenDocument(listed.Documents["kitchen.dwg"]));
                Assert.Equal(ProjectProvider.DocumentOpeningResult.Failed, ProjectProvider.OpenDocument(listed.Documents["hall.rvt"]));
                // The count is still three: the failed opens started nothing.
                Assert.Equal(3, opener.Started.Count);
                // Called directly, CadOpenFile builds the editor path, the quoted file, then /p
                // and the quoted profile name; the null argument adds nothing to the command.
                Assert.True(opener.CadOpenFile("/opt/cad/bricscad", "/p/kitchen.dwg", null, "Elvero Classic"));
                Assert.Equal("/opt/cad/bricscad \"/p/kitchen.dwg\" /p \"Elvero Classic\"", opener.Started.Last());

                // An offer opens in the program's own tab, and takes its lock.
                var offer = listed.Documents["kitchen.moff"];
                Assert.Equal(ProjectProvider.DocumentOpeningResult.OK, ProjectProvider.OpenDocument(offer));
                Assert.True(ProjectProvider.CheckIfDocumentIsAlreadyOpened(offer));
                // The tab text is the word Offer, the file name without extension, the project and
                // plan codes and the revision.
                Assert.Equal("Offer kitchen (P001 - A) rev. 0", tabs.TabPages.Cast<TabPage>().Last().Text.Trim());
                // Opening the offer writes a lock file beside it with the .mofl extension, and the
                // document reports a lock of its own.
                Assert.True(File.Exists(Path.Combine(plan.FullPath, "kitchen.mofl")));
                Assert.Equal(TorvaTor.Documents.DocumentTools.LockType.SelfLock, offer.Lock.Type);
            }
            finally
            {
                // The static hooks are restored even on failure, so later tests see the real
                // opener and the scanned editor list.
                DocumentOpener.OfferOpener = null;
                field.SetValue(null, previous);
                editors.SetValue(null, scanned);
                main.Dispose();
            }
        }

        [Fact]
        public void ADocumentOfAnotherTypeOpensThroughXdgOpen()
        {
            var project = NewProject("P001");
            var plan = new PlanInfo(Manager, project, "A", "Ground floor", _idLocation);
            File.WriteAllText(Path.Combine(plan.FullPath, "notes.txt"), "notes");
            var notes = Listed("P001", "A").Attachments["notes.txt"];
            string bin = TestEnvironment.NewFolder();
            // Here the real opener runs: a script named xdg-open, placed first on PATH, records
            // the arguments it is started with.
            string started = RecordingProgram(Path.Combine(bin, "xdg-open"));
            string path = Environment.GetEnvironmentVariable("PATH");
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            try
            {
                ProjectProvider.OpenDocument(notes);
            }
            finally
            {
                // PATH is restored right after the call; the script was already started with the
                // changed PATH.
                Environment.SetEnvironmentVariable("PATH", path);
            }

            // The script joins its arguments with spaces, so a single path argument comes back as
            // the bare full path with no quotes.
            Assert.Equal(notes.FullPath, WaitForRecord(started));
        }

        /// <summary>
        /// Writes a program that writes down the arguments it is started with; returns their file.
        /// </summary>
        internal static string RecordingProgram(string path)
        {
            string record = path + ".args";
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // The script writes to a .part file and then renames it, so the record only appears
            // whole: WaitForRecord checks only that it exists and never reads it half written.
            File.WriteAllText(path, "#!/bin/sh\necho \"$*\" > \"" + record + ".part\" && mv \"" + record + ".part\" \"" + record + "\"\n");
            // chmod must finish before the script can be started, hence the wait.
            Process.Start("chmod", "+x \"" + path + "\"").WaitForExit();
            return record;
        }

        internal static string WaitForRecord(string record)
        {
            // Polls every 100 ms up to 100 times, about ten seconds; if the record never appears,
            // ReadAllText throws and the test fails. The newline echo adds is trimmed.
            for (int i = 0; i < 100 && !File.Exists(record); i++)
                System.Threading.Thread.Sleep(100);
            return File.ReadAllText(record).TrimEnd('\n');
        }

        private class OfferScreen : MscSubform
        {
            public OfferScreen()
            {
                initializeForm();
            }
        }

        /// <summary>
        /// The Unix opener, writing down what it would start instead of starting it.
        /// </summary>
        private class RecordingOpener : DocumentOpenerUnix
        {
            public readonly List<string> Started = new List<string>();

            /// <summary>
            /// Records the file name and arguments joined by a space and reports success, so
            /// nothing is started.
            /// </summary>
            protected override bool Start(ProcessStartInfo startInfo)
            {
                Started.Add(startInfo.FileName + " " + startInfo.Arguments);
                return true;
            }
        }

        /// <summary>
        /// Runs ExportDocument and answers its save dialog with the folder and the proposed name.
        /// The folder the export then opens is looked up with no program to open it on the PATH.
        /// </summary>
        private static void ExportWithDialog(DocumentInfo document, string folder, Action<string> tellProposedName)
        {
            // A WinForms timer ticks on the UI thread, and ticks keep coming while the modal save
            // dialog runs its message loop, which lets the handler find and fill that dialog.
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, args) =>
            {
                // Until a form titled Save As is open, the tick does nothing and the timer keeps
                // going.
                var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Text == "Save As");
                if (dialog == null)
                {
                    return;
                }
                timer.Stop();
                // The file name box is the control whose type is exactly ComboBox, not a subclass,
                // with the DropDown style.
                var fileNameBox = dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                tellProposedName(fileNameBox.Text);
                // The proposed name is replaced by a full path, so the export lands in the given
                // folder under the proposed name.
                fileNameBox.Text = Path.Combine(folder, fileNameBox.Text);
                dialog.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
            };
            string path = Environment.GetEnvironmentVariable("PATH");
            // An empty new folder as the whole PATH leaves no program to open the export folder
            // after saving; the old PATH is restored in the finally block.
            Environment.SetEnvironmentVariable("PATH", TestEnvironment.NewFolder());
            try
            {
                timer.Start();
                ProjectProvider.ExportDocument(document);
            }
            finally
            {
                // The timer is disposed even if the dialog never appeared or the export threw.
                timer.Dispose();
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }
    }
}
