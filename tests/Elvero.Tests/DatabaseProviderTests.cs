/*
 * Runs the database provider against both a SQLite file and a PostgreSQL database through the same
 * theories. The tests check that entities save and read back, that a second save updates instead
 * of inserting, that a connection test creates the database only when asked, and that the default
 * local provider follows the [DB] section of user.ini. TestDatabase gives every test its own
 * database: New chooses where, Create runs the connection test with creation on, Provider opens a
 * new DataBaseProvider on it, and Dispose drops the PostgreSQL one. PostgreSQLServer takes the
 * server settings from environment variables and throws when one is missing.
 */
using System;
using System.Data;
using System.IO;
using Npgsql;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldConstrains;
using TorvaTor.Databases.Constants.Flags;
using TorvaTor.Databases.Provider;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Elvero.Constants;
using TorvaTor.Tools;
using TorvaTor.Utils.Crypt;
using Xunit;

namespace Elvero.Tests
{
    public class DatabaseProviderTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test gets its own
        /// NewFolder call and its own folder value.
        /// </summary>
        private readonly string _folder = TestEnvironment.NewFolder();

        [Theory]
        [InlineData(DBTypes.LOCAL)]
        [InlineData(DBTypes.NETWORK)]
        public void ContactUserGroupAndLinkAreWrittenAndReadBack(DBTypes type)
        {
            using (var db = TestDatabase.New(type, _folder))
            {
                // Create has to succeed first, because it runs the connection test with creation
                // on, and that is what makes the database and its tables.
                Assert.True(db.Create());
                var provider = db.Provider();
                Assert.True(provider.CanConnect);

                var contact = new ComContactsEntity(provider) { NameContact = "Anna Rossi" };
                Assert.Equal(Persisting.OK, contact.Save());
                // Save fills in the new row key, so an ID above zero shows that the insert reached
                // the database.
                Assert.True(contact.ID > 0);
                // The user refers to the contact by its ID, which is why the contact is saved
                // before the user is created.
                var user = provider.Users.CreateNew("AROSSI", "secret", contact.ID);
                Assert.NotNull(user);
                // The group ID is set by hand to 3, and the group and its links are queried by
                // that same number below.
                Assert.Equal(Persisting.OK, new ComGroupsEntity(provider) { ID = 3, ModuleType = ModuleTypes.Design, ReadPermission = ReadPermissions.ReadGroupMembersData, WritePermission = WritePermissions.EditOwnData, ViewThumbnail = true }.Save());
                Assert.Equal(Persisting.OK, new ComUserGroupLinkEntity(provider) { IdUser = user.ID, IdGroup = 3 }.Save());

                // A second provider reads straight from the database, so nothing the first
                // provider already holds can make the reads pass.
                var reread = db.Provider();
                var readContact = reread.Contacts.GetRowById(contact.ID);
                Assert.Equal("Anna Rossi", readContact.NameContact);
                // The contact gets a 32-character hash code on save; the user gets one of its own,
                // checked below to differ from it.
                Assert.Equal(32, readContact.HashCode.Length);
                var readUser = reread.Users.GetRowByLoginName("AROSSI");
                Assert.Equal(user.ID, readUser.ID);
                Assert.Equal(contact.ID, readUser.IdContact);
                Assert.Equal("secret", readUser.PwdUser);
                Assert.True(readUser.IsEnabled);
                Assert.NotEqual(readContact.HashCode, readUser.HashCode);
                // GetAllGroupPermissions gives one entry per module type of the group; only Design
                // was saved for group 3, so exactly one comes back.
                var group = Assert.Single(reread.Groups.GetAllGroupPermissions(3));
                Assert.Equal(ModuleTypes.Design, group.ModuleType);
                Assert.Equal(ReadPermissions.ReadGroupMembersData, group.ReadPermission);
                Assert.Equal(WritePermissions.EditOwnData, group.WritePermission);
                Assert.True(group.ViewThumbnail);
                Assert.Equal(3, Assert.Single(reread.UserGroups.GetAllEntitiesForAUser(user.ID)).IdGroup);
                Assert.Equal(user.ID, Assert.Single(reread.UserGroups.GetAllEntitiesForAGroup(3)).IdUser);
            }
        }

        [Theory]
        [InlineData(DBTypes.LOCAL)]
        [InlineData(DBTypes.NETWORK)]
        public void SavingAgainUpdatesTheRowAndOnlyUpdateWithDBSeesOtherWriters(DBTypes type)
        {
            using (var db = TestDatabase.New(type, _folder))
            {
                Assert.True(db.Create());
                var provider = db.Provider();
                // The user name stored in user.ini is what a save stamps into UserNameModify, as
                // the assert on the re-read row shows.
                SettingsProvider.User.Ini.SetValue(UserIniValues.USERNAME, "EDITOR");
                var contact = new ComContactsEntity(provider) { NameContact = "First" };
                contact.Save();
                Assert.Single(provider.Contacts.GetAllRows().Rows);

                // Loading by ID and saving again updates the same row: the count stays at one and
                // the hash code made at insert is kept.
                var loaded = provider.Contacts.GetRowById(contact.ID);
                loaded.NameContact = "Second";
                Assert.Equal(Persisting.OK, loaded.Save());
                var rows = provider.Contacts.GetAllRows();
                Assert.Single(rows.Rows);
                Assert.Equal("Second", provider.Contacts.GetRowById(contact.ID).NameContact);
                Assert.Equal(contact.HashCode, provider.Contacts.GetRowById(contact.ID).HashCode);
                Assert.Equal("EDITOR", rows.Rows[0]["UserNameModify"]);
                Assert.IsType<DateTime>(rows.Rows[0]["DateLastModify"]);

                // Rows with a key of several columns: the same key updates, a second link is one row.
                var group = new ComGroupsEntity(provider) { ID = 1, ModuleType = ModuleTypes.Jobs, ReadPermission = ReadPermissions.NoRead, WritePermission = WritePermissions.NoWrite };
                group.Save();
                group.WritePermission = WritePermissions.EditEverything;
                group.Save();
                new ComGroupsEntity(provider) { ID = 1, ModuleType = ModuleTypes.Reports }.Save();
                // Two saves of group 1 with Jobs and one with Reports give two rows, and the Jobs
                // row carries the permission of its second save.
                Assert.Equal(2, provider.Groups.GetAllGroupPermissions(1).Count);
                Assert.Contains(provider.Groups.GetAllGroupPermissions(1), g => g.ModuleType == ModuleTypes.Jobs && g.WritePermission == WritePermissions.EditEverything);
                new ComUserGroupLinkEntity(provider) { IdUser = 5, IdGroup = 1 }.Save();
                // Saving an identical user-group link again still reports OK but leaves a single
                // row.
                Assert.Equal(Persisting.OK, new ComUserGroupLinkEntity(provider) { IdUser = 5, IdGroup = 1 }.Save());
                Assert.Single(provider.UserGroups.GetAllEntitiesForAUser(5));

                // Another writer's row shows only after UpdateWithDB.
                new ComContactsEntity(db.Provider()) { NameContact = "Elsewhere" }.Save();
                // This provider answers from what it loaded earlier, so the contact saved through
                // the fresh provider is not found yet.
                Assert.Null(provider.Contacts.GetEntityByName("Elsewhere"));
                provider.Contacts.UpdateWithDB();
                Assert.NotNull(provider.Contacts.GetEntityByName("Elsewhere"));
            }
        }

        [Theory]
        [InlineData(DBTypes.LOCAL)]
        [InlineData(DBTypes.NETWORK)]
        public void ContactsJoinTheUserCategoryOnceAndOwnageIsFoundByItsWholeKey(DBTypes type)
        {
            using (var db = TestDatabase.New(type, _folder))
            {
                Assert.True(db.Create());
                var provider = db.Provider();
                var contact = new ComContactsEntity(provider) { NameContact = "Marco Bianchi" };
                contact.Save();

                // GetUserCategory returns the category whose code is Misc.ContactCategoryUser.
                var userCategory = provider.Categories.GetUserCategory();
                Assert.Equal(Misc.ContactCategoryUser, userCategory.CategoryCode);
                // The category is added three times: to the contact found by name, to the saved
                // entity with the category fetched again, and as null. The single row read back
                // below shows that a repeated link and a null category add nothing.
                provider.Contacts.AddAssociatedCategoryToContact(provider.Contacts.GetEntityByName("Marco Bianchi"), userCategory);
                provider.Contacts.AddAssociatedCategoryToContact(contact, provider.Categories.GetUserCategory());
                provider.Contacts.AddAssociatedCategoryToContact(contact, null);
                // The link table is read with raw SQL through RealDBProvider, outside the entity
                // layer, so the row count is the true one.
                var links = provider.RealDBProvider.Select("SELECT * FROM \"com_contact_categories\"");
                var link = (DataRow)Assert.Single(links.Rows);
                Assert.Equal(contact.ID, Convert.ToInt64(link["IDContact"]));
                Assert.Equal(userCategory.ID, Convert.ToInt64(link["IDCategory"]));

                Assert.Equal(Persisting.OK, new ComUsersOwnageEntity(provider) { IdItem = 42, IdUser = 7, ItemType = UsersOwnageItemType.Document }.Save());
                // GetRowByKey matches item, user and item type together; changing any one of the
                // three, as the next three calls do, gives null.
                var ownage = provider.UserOwnage.GetRowByKey(42, 7, UsersOwnageItemType.Document);
                Assert.Equal(42, ownage.IdItem);
                Assert.Null(provider.UserOwnage.GetRowByKey(42, 7, UsersOwnageItemType.Project));
                Assert.Null(provider.UserOwnage.GetRowByKey(42, 8, UsersOwnageItemType.Document));
                Assert.Null(provider.UserOwnage.GetRowByKey(43, 7, UsersOwnageItemType.Document));
            }
        }

        [Theory]
        [InlineData(DBTypes.LOCAL)]
        [InlineData(DBTypes.NETWORK)]
        public void TestConnectionMakesTheDatabaseAndItsTablesOnlyWhenAsked(DBTypes type)
        {
            using (var db = TestDatabase.New(type, _folder))
            {
                // Without creation the test fails on a database that does not exist yet, and for
                // SQLite it leaves no file behind.
                Assert.False(db.Test(false));
                Assert.False(type == DBTypes.LOCAL && File.Exists(db.Location));

                // With creation the first call builds the database; later calls, with creation on
                // or off, succeed on the one that now exists.
                Assert.True(db.Test(true));
                Assert.True(db.Test(false));
                Assert.True(db.Test(true));
                var provider = db.Provider();
                Assert.Empty(provider.Users.GetAllRows().Rows);
                // A fresh database has no users but four categories, so the creation step fills
                // the categories table.
                Assert.Equal(4, provider.Categories.GetAllRows().Rows.Count);
            }
        }

        [Fact]
        public void TestConnectionRefusesWrongSettings()
        {
            using (var db = TestDatabase.New(DBTypes.NETWORK, _folder))
            {
                Assert.True(db.Create());
                // Against a created database, each call changes one setting, a wrong password,
                // port 1, or the NONE type, and each returns false.
                Assert.False(Utilities.TestConnection(DBTypes.NETWORK, db.Location, db.Port, db.Name, db.User, db.Password + "x", false));
                Assert.False(Utilities.TestConnection(DBTypes.NETWORK, db.Location, "1", db.Name, db.User, db.Password, false));
                Assert.False(Utilities.TestConnection(DBTypes.NONE, db.Location, db.Port, db.Name, db.User, db.Password, true));
            }
            // For SQLite, a blank path and a path that names a folder both fail, even with
            // creation on.
            Assert.False(Utilities.TestConnection(DBTypes.LOCAL, " ", "", "", "", "", true));
            Assert.False(Utilities.TestConnection(DBTypes.LOCAL, _folder, "", "", "", "", true));
        }

        [Fact]
        public void LocalProviderFollowsTheDBSectionOfUserIni()
        {
            // SettingsProvider.User.Ini is shared by all tests; the finally block removes the type
            // and location keys written here.
            var ini = SettingsProvider.User.Ini;
            using (var a = TestDatabase.New(DBTypes.LOCAL, _folder))
            using (var b = TestDatabase.New(DBTypes.LOCAL, _folder))
            using (var pg = TestDatabase.New(DBTypes.NETWORK, _folder))
            {
                Assert.True(a.Create() && b.Create() && pg.Create());
                try
                {
                    ini.SetValue(UserIniValues.MAIN_DB_TYPE, (int)DBTypes.LOCAL);
                    ini.SetValue(UserIniValues.MAIN_DB_LOCATION, a.Location);
                    // The same LocalProvider instance is used for the rest of the test; the
                    // asserts show that it rereads the [DB] settings when it is used.
                    var local = DefaultProviders.LocalProvider;
                    Assert.True(local.CanConnect);
                    new ComContactsEntity(local) { NameContact = "In A" }.Save();
                    Assert.NotNull(local.Contacts.GetEntityByName("In A"));

                    ini.SetValue(UserIniValues.MAIN_DB_LOCATION, b.Location);
                    // After the location moves to b, the property still returns the same object,
                    // but its reads now go to b, where the contact was never saved.
                    Assert.Same(local, DefaultProviders.LocalProvider);
                    Assert.Null(local.Contacts.GetEntityByName("In A"));

                    var missing = Path.Combine(_folder, "missing.db3");
                    ini.SetValue(UserIniValues.MAIN_DB_LOCATION, missing);
                    // A missing SQLite file makes CanConnect false, and checking it does not
                    // create the file.
                    Assert.False(local.CanConnect);
                    Assert.False(File.Exists(missing));

                    // The network settings as the connection screen stores them: the password BASE64.
                    ini.SetValue(UserIniValues.MAIN_DB_TYPE, (int)DBTypes.NETWORK);
                    ini.SetValue(UserIniValues.MAIN_DB_LOCATION, pg.Location);
                    ini.SetValue(UserIniValues.MAIN_DB_PORT, pg.Port);
                    ini.SetValue(UserIniValues.MAIN_DB_NAME, pg.Name);
                    ini.SetValue(UserIniValues.MAIN_DB_USERNAME, pg.User);
                    ini.SetValue(UserIniValues.MAIN_DB_PASSWORD, CryptProvider.Encrypt(pg.Password, CryptAlgorithm.BASE64));
                    // With the type switched to NETWORK, the same provider reaches the new
                    // PostgreSQL database, whose contacts table is empty.
                    Assert.True(local.CanConnect);
                    Assert.Empty(local.Contacts.GetAllRows().Rows);

                    // With 9 stored as the type, CanConnect is false.
                    ini.SetValue(UserIniValues.MAIN_DB_TYPE, 9);
                    Assert.False(local.CanConnect);
                }
                finally
                {
                    ini.RemoveKeyAndValue(UserIniValues.MAIN_DB_TYPE.Section, UserIniValues.MAIN_DB_TYPE.Key);
                    ini.RemoveKeyAndValue(UserIniValues.MAIN_DB_LOCATION.Section, UserIniValues.MAIN_DB_LOCATION.Key);
                }
            }
        }

        [Fact]
        public void WithoutTablesOrDatabaseSavesFailAndReadsGiveNothing()
        {
            // A zero-byte file opens as a SQLite database with no tables: CanConnect is true, yet
            // saves fail and reads give null.
            var empty = Path.Combine(_folder, "empty.db3");
            File.WriteAllBytes(empty, new byte[0]);
            var provider = new DataBaseProvider(DBTypes.LOCAL, empty, "", "", "", "");
            Assert.True(provider.CanConnect);
            Assert.Equal(Persisting.Failed, new ComContactsEntity(provider) { NameContact = "Lost" }.Save());
            Assert.Null(provider.Contacts.GetAllRows());
            Assert.Null(provider.Contacts.GetEntityByName("Lost"));

            // With type NONE nothing connects, yet UpdateWithDB returns without throwing, reads
            // give null and saves give Failed.
            var none = new DataBaseProvider(DBTypes.NONE, "", "", "", "", "");
            Assert.False(none.CanConnect);
            none.Users.UpdateWithDB();
            Assert.Null(none.Users.GetAllRows());
            Assert.Equal(Persisting.Failed, new ComUsersEntity(none) { LoginName = "X" }.Save());
        }
    }

    /// <summary>
    /// A database of its own for a test: a SQLite file in the test folder, or a PostgreSQL
    /// database on the server the environment names, dropped at the end.
    /// </summary>
    internal sealed class TestDatabase : IDisposable
    {
        private TestDatabase(DBTypes type, string location, string port, string name, string user, string password)
        {
            Type = type;
            Location = location;
            Port = port;
            Name = name;
            User = user;
            Password = password;
        }

        public DBTypes Type { get; }
        public string Location { get; }
        public string Port { get; }
        public string Name { get; }
        public string User { get; }
        public string Password { get; }

        /// <summary>
        /// A SQLite database is a file named mcdata.db3 in a subfolder named by a new GUID, with
        /// port, name, user and password left empty. A PostgreSQL one is a database named elvero_
        /// plus the GUID's 32 hex digits on the server from the environment.
        /// </summary>
        public static TestDatabase New(DBTypes type, string folder)
        {
            string id = Guid.NewGuid().ToString("N");
            return type == DBTypes.LOCAL
                ? new TestDatabase(type, Path.Combine(folder, id, "mcdata.db3"), "", "", "", "")
                : new TestDatabase(type, PostgreSQLServer.Host, PostgreSQLServer.Port, "elvero_" + id, PostgreSQLServer.User, PostgreSQLServer.Password);
        }

        /// <summary>
        /// Passes every stored setting to Utilities.TestConnection; with createIfNotExists false it
        /// only checks an existing database.
        /// </summary>
        public bool Test(bool createIfNotExists)
        {
            return Utilities.TestConnection(Type, Location, Port, Name, User, Password, createIfNotExists);
        }

        public bool Create()
        {
            return Test(true);
        }

        /// <summary>
        /// DataBaseProvider takes name, user and password before the port, unlike TestConnection,
        /// which takes the port right after the location.
        /// </summary>
        public DataBaseProvider Provider()
        {
            return new DataBaseProvider(Type, Location, Name, User, Password, Port);
        }

        /// <summary>
        /// Only PostgreSQL databases are dropped; SQLite files stay in the test folder.
        /// </summary>
        public void Dispose()
        {
            if (Type == DBTypes.NETWORK)
            {
                PostgreSQLServer.Drop(Name);
            }
        }
    }

    /// <summary>
    /// The PostgreSQL server of the tests: .ci/run starts one and exports where it is.
    /// </summary>
    internal static class PostgreSQLServer
    {
        /// <summary>
        /// Each property reads its variable on every access, so a missing variable throws only when
        /// a network test reaches the server.
        /// </summary>
        public static string Host { get { return Variable("ELVERO_TEST_PG_HOST"); } }
        public static string Port { get { return Variable("ELVERO_TEST_PG_PORT"); } }
        public static string User { get { return Variable("ELVERO_TEST_PG_USER"); } }
        public static string Password { get { return Variable("ELVERO_TEST_PG_PASSWORD"); } }
        public static string Database { get { return Variable("ELVERO_TEST_PG_DB"); } }

        /// <summary>
        /// The connection goes to the database named by ELVERO_TEST_PG_DB, because PostgreSQL
        /// cannot drop the database a session is connected to.
        /// </summary>
        public static void Drop(string name)
        {
            // Pooled connections left by the test's providers would keep sessions open on the
            // database; clearing the pools and WITH (FORCE) let the drop go through.
            NpgsqlConnection.ClearAllPools();
            // int.Parse throws if the port variable is not a number.
            var builder = new NpgsqlConnectionStringBuilder { Host = Host, Port = int.Parse(Port), Username = User, Password = Password, Database = Database };
            using (var connection = new NpgsqlConnection(builder.ConnectionString))
            using (var command = connection.CreateCommand())
            {
                connection.Open();
                command.CommandText = "DROP DATABASE IF EXISTS \"" + name + "\" WITH (FORCE)";
                command.ExecuteNonQuery();
            }
        }

        private static string Variable(string name)
        {
            string value = Environment.GetEnvironmentVariable(name);
            // An empty value is treated the same as an unset one, and the message names every
            // variable the tests need.
            if (string.IsNullOrEmpty(value))
            {
                throw new InvalidOperationException(name + " is not set. The PostgreSQL tests need a server: set ELVERO_TEST_PG_HOST, ELVERO_TEST_PG_PORT, ELVERO_TEST_PG_USER, ELVERO_TEST_PG_PASSWORD and ELVERO_TEST_PG_DB (a role with LOGIN and CREATEDB, and a database it can connect to), as .ci/run does.");
            }
            return value;
        }
    }
}
