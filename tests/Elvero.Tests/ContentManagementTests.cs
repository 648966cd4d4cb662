/*
 * Checks ContextManager's sync database and UserPermissionProvider's access rules against real
 * test databases in a fresh folder per test. The permission tests write contacts, users, group
 * rows, user-to-group links and ownage rows through the entity classes. They then read them back
 * through a separate UserPermissionProvider, which merges a user's groups into one access level
 * per module. With no connection or no group link, every module is fully open; the last test
 * covers the fixed description lists and per-module defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorvaTor.Databases.Constants.FieldConstrains;
using TorvaTor.Databases.Provider;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Elvero.Constants;
using TorvaTor.Elvero.ContentManagement;
using TorvaTor.Tools;
using TorvaTor.Utils.Crypt;
using Xunit;

namespace Elvero.Tests
{
    public class ContentManagementTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder for its
        /// databases.
        /// </summary>
        private readonly string _folder = TestEnvironment.NewFolder();

        [Fact]
        public void ContextManagerGivesTheSyncDatabase()
        {
            var ini = SettingsProvider.User.Ini;
            using (var remote = TestDatabase.New(DBTypes.NETWORK, _folder))
            {
                Assert.True(remote.Create());
                try
                {
                    // The sync settings, with the password encrypted as ContextManager decrypts it.
                    ini.SetValue(UserIniValues.SYNC_DB_TYPE, (int)DBTypes.NETWORK);
                    ini.SetValue(UserIniValues.SYNC_DB_LOCATION, remote.Location);
                    ini.SetValue(UserIniValues.SYNC_DB_PORT, remote.Port);
                    ini.SetValue(UserIniValues.SYNC_DB_NAME, remote.Name);
                    ini.SetValue(UserIniValues.SYNC_DB_USERNAME, remote.User);
                    ini.SetValue(UserIniValues.SYNC_DB_PASSWORD, CryptProvider.Encrypt(remote.Password, CryptAlgorithm.Rijndael));
                    // The remote permissions are cached, so they are reloaded after the settings
                    // change; the provider they hold must be the one RemoteDBProvider returns.
                    ContextManager.ForceRemotePermissionsReload();
                    var permissions = ContextManager.RemotePermissions;
                    Assert.Same(permissions.DatabaseProvider, ContextManager.RemoteDBProvider);
                    Assert.True(ContextManager.RemoteDBProvider.CanConnect);
                    Assert.Empty(ContextManager.RemoteDBProvider.Users.GetAllRows().Rows);

                    // Changing only the type leaves the cached permissions in place until the next
                    // forced reload, after which the new provider cannot connect.
                    ini.SetValue(UserIniValues.SYNC_DB_TYPE, 7);
                    Assert.Same(permissions, ContextManager.RemotePermissions);
                    ContextManager.ForceRemotePermissionsReload();
                    Assert.NotSame(permissions, ContextManager.RemotePermissions);
                    Assert.False(ContextManager.RemoteDBProvider.CanConnect);
                }
                finally
                {
                    // Reloads the permissions and removes the sync type key written above; the
                    // other sync keys stay in the user ini.
                    ContextManager.ForceRemotePermissionsReload();
                    ini.RemoveKeyAndValue(UserIniValues.SYNC_DB_TYPE.Section, UserIniValues.SYNC_DB_TYPE.Key);
                }
            }
        }

        [Fact]
        public void AUserHasTheHighestRightsOfItsGroupsPerModule()
        {
            using (var db = TestDatabase.New(DBTypes.LOCAL, _folder))
            {
                Assert.True(db.Create());
                var writer = db.Provider();
                var anna = NewUser(writer, "ANNA");
                var bruno = NewUser(writer, "BRUNO");
                var carla = NewUser(writer, "CARLA");
                // Groups are stored as one row per group and module, so group 1 has a Design row
                // and a Clients row under the same ID.
                Group(writer, 1, ModuleTypes.Design, ReadPermissions.ReadEverything, WritePermissions.NoWrite, false);
                Group(writer, 1, ModuleTypes.Clients, ReadPermissions.ReadOwnData, WritePermissions.EditOwnData, false);
                Group(writer, 2, ModuleTypes.Design, ReadPermissions.NoRead, WritePermissions.EditGroupMembersData, true);
                // anna is in both groups, bruno only in group 2 and carla in none; an ownage row
                // below gives anna document 42.
                Link(writer, anna, 1);
                Link(writer, anna, 2);
                Link(writer, bruno, 2);
                new ComUsersOwnageEntity(writer) { IdItem = 42, IdUser = anna.ID, ItemType = UsersOwnageItemType.Document }.Save();

                var permissions = new UserPermissionProvider(db.Provider());
                long changedTo = 0;
                UserPermissionProvider.CurrentUserChangedHandler handler = (s, e) => changedTo = e.UserId;
                permissions.CurrentUserChanged += handler;
                try
                {
                    permissions.CurrentUser = permissions.DatabaseProvider.Users.GetRowByLoginName("ANNA");
                }
                finally
                {
                    permissions.CurrentUserChanged -= handler;
                }
                Assert.Equal(anna.ID, changedTo);
                // Setting the current user also stores its login name in the user ini.
                Assert.Equal("ANNA", SettingsProvider.User.Ini.GetValue(UserIniValues.USERNAME));
                Assert.True(permissions.IsContentManagmenEnabled);

                var levels = permissions.CurrentUserPerModuleAccessLevels;
                Assert.Equal(Enum.GetValues(typeof(ModuleTypes)).Length, levels.Count);
                // Each field takes the highest value among the user's groups: read comes from
                // group 1, write and thumbnail from group 2. For Design that gives ReadEverything
                // with EditGroupMembersData and true.
                Assert.True(levels[ModuleTypes.Design].Equals(new AccessLevel(ReadPermissions.ReadEverything, WritePermissions.EditGroupMembersData, true)));
                // Clients comes only from group 1, since group 2 has no Clients row.
                Assert.True(levels[ModuleTypes.Clients].Equals(new AccessLevel(ReadPermissions.ReadOwnData, WritePermissions.EditOwnData, false)));
                // A module that none of the user's groups lists gets no read, no write and no
                // thumbnail.
                Assert.True(levels[ModuleTypes.Jobs].Equals(new AccessLevel(ReadPermissions.NoRead, WritePermissions.NoWrite, false)));
                // carla belongs to no group, so every module is closed to her.
                Assert.All(permissions.GetUserPerModuleAccessLevelById(carla.ID), l => Assert.True(l.Value.Equals(new AccessLevel(ReadPermissions.NoRead, WritePermissions.NoWrite, false))));
                // A group with no row for a module reads as closed for that module.
                Assert.True(permissions.GetModuleAccessLevelPerGroup(2).Single(l => l.Key == ModuleTypes.Clients).Value.Equals(new AccessLevel(ReadPermissions.NoRead, WritePermissions.NoWrite, false)));

                Assert.True(permissions.CurrentUserAndUserAreGroupMates(bruno.ID));
                Assert.False(permissions.CurrentUserAndUserAreGroupMates(carla.ID));
                Assert.True(permissions.UsersAreGroupMates(bruno.ID, anna.ID));
                Assert.False(permissions.UsersAreGroupMates(bruno.ID, carla.ID));
                // User ID 0 is refused with ArgumentException.
                Assert.Throws<ArgumentException>(() => permissions.UsersAreGroupMates(0, anna.ID));

                // Overriding follows the ownage row: only its owner, for its item type, qualifies;
                // the same item as a Plant, or for bruno, does not.
                Assert.True(permissions.IsCurrentUserAccessCouldBeOverriddenForContentType(42, UsersOwnageItemType.Document));
                Assert.False(permissions.IsCurrentUserAccessCouldBeOverriddenForContentType(42, UsersOwnageItemType.Plant));
                Assert.False(permissions.IsUserAccessCanBeOverriddenForContentType(bruno.ID, 42, UsersOwnageItemType.Document));
            }
        }

        [Fact]
        public void WithoutGroupLinksOrConnectionEveryModuleIsOpen()
        {
            // The level every module gets when there are no group links or no connection.
            var full = new AccessLevel(ReadPermissions.ReadEverything, WritePermissions.EditEverything, true);
            using (var db = TestDatabase.New(DBTypes.LOCAL, _folder))
            {
                Assert.True(db.Create());
                var provider = db.Provider();
                Group(provider, 1, ModuleTypes.Design, ReadPermissions.NoRead, WritePermissions.NoWrite, false);
                var permissions = new UserPermissionProvider(provider);
                // Group rows alone don't enable content management; it takes a user linked to a
                // group.
                Assert.False(permissions.IsContentManagmenEnabled);
                permissions.Update();
                Assert.All(permissions.CurrentUserPerModuleAccessLevels.Values, l => Assert.True(l.Equals(full)));

                // Adding a link is enough for the next read of IsContentManagmenEnabled to return
                // true, without another Update.
                Link(provider, NewUser(provider, "DARIO"), 1);
                Assert.True(permissions.IsContentManagmenEnabled);
            }

            // A NONE provider with empty settings: there is no current user, every module is open
            // and nothing can be overridden.
            var offline = new UserPermissionProvider(new DataBaseProvider(DBTypes.NONE, "", "", "", "", ""));
            offline.Update();
            Assert.Null(offline.CurrentUser);
            Assert.Equal(Enum.GetValues(typeof(ModuleTypes)).Length, offline.CurrentUserPerModuleAccessLevels.Count);
            Assert.All(offline.CurrentUserPerModuleAccessLevels.Values, l => Assert.True(l.Equals(full)));
            Assert.False(offline.IsCurrentUserAccessCouldBeOverriddenForContentType(1, UsersOwnageItemType.Project));
        }

        [Fact]
        public void PermissionTextsAndDefaultsCoverTheContentManagementLevels()
        {
            var permissions = new UserPermissionProvider(new DataBaseProvider(DBTypes.NONE, "", "", "", "", ""));
            // The description lists run from the weakest level to the strongest.
            Assert.Equal(new[] { WritePermissions.NoWrite, WritePermissions.EditOwnData, WritePermissions.EditGroupMembersData, WritePermissions.EditEverything },
                permissions.WritePermissionsDescriptionsList.Select(p => p.Key).ToArray());
            Assert.Equal(new[] { ReadPermissions.NoRead, ReadPermissions.ReadOwnData, ReadPermissions.ReadGroupMembersData, ReadPermissions.ReadEverything },
                permissions.ReadPermissionsDescriptionsList.Select(p => p.Key).ToArray());
            Assert.Equal("Can edit everything", permissions.WritePermissionsDescriptions[WritePermissions.EditEverything]);
            Assert.Equal(4, permissions.ReadPermissionsDescriptions.Count);

            // Per-module defaults exist only for some modules; Project has none and throws
            // NotImplementedException.
            Assert.Equal(WritePermissions.EditEverything, permissions.GetDefaultWritePermissionForAModule(ModuleTypes.Reports));
            Assert.Equal(ReadPermissions.ReadEverything, permissions.GetDefaultReadPermissionForAModule(ModuleTypes.Clients));
            Assert.Throws<NotImplementedException>(() => permissions.GetDefaultWritePermissionForAModule(ModuleTypes.Project));
        }

        private static ComUsersEntity NewUser(DataBaseProvider provider, string login)
        {
            // Each user needs a contact: the contact's name is the login in lower case, and its ID
            // is linked to the new user, which gets a fixed password.
            var contact = new ComContactsEntity(provider) { NameContact = login.ToLowerInvariant() };
            contact.Save();
            return provider.Users.CreateNew(login, "pwd", contact.ID);
        }

        private static void Group(DataBaseProvider provider, long id, ModuleTypes module, ReadPermissions read, WritePermissions write, bool thumbnail)
        {
            // Saves one row of a group's rights for one module; calling it again with the same ID
            // adds another module to that group.
            new ComGroupsEntity(provider) { ID = id, ModuleType = module, ReadPermission = read, WritePermission = write, ViewThumbnail = thumbnail }.Save();
        }

        private static void Link(DataBaseProvider provider, ComUsersEntity user, long idGroup)
        {
            new ComUserGroupLinkEntity(provider) { IdUser = user.ID, IdGroup = idGroup }.Save();
        }
    }
}
