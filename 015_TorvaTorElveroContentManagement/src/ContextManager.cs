/*
 * Lazily builds and caches two permission providers shared across the process. One wraps the
 * default local database provider. The other wraps a remote database whose type, location, name,
 * credentials and port are read from the user's ini settings, with the stored password decrypted.
 * The remote database provider is reached through the remote permissions, so reading it first
 * builds them. ForceRemotePermissionsReload clears only the remote cache.
 */
using System;
using System.Data;
using TorvaTor.Utils.Crypt;
using TorvaTor.Databases.Provider;
using TorvaTor.Tools;
using TorvaTor.Elvero.Constants;

namespace TorvaTor.Elvero.ContentManagement
{
    public static class ContextManager
    {
        public static UserPermissionProvider _localPermissions;
        public static UserPermissionProvider _remotePermissions;

        public static DataBaseProvider RemoteDBProvider
        {
            get
            {
                // Reading this builds RemotePermissions from settings if they are not cached yet.
                return RemotePermissions.DatabaseProvider;
            }
        }

        public static DataBaseProvider LocalDBProvider
        {
            get
            {
                return DefaultProviders.LocalProvider;
            }
        }

        public static UserPermissionProvider RemotePermissions
        {
            get
            {
                if (_remotePermissions == null)
                {
                    // A stored number that matches no DBTypes member falls back to DBTypes.NONE
                    // instead of being cast to an undefined value.
                    int dbType = SettingsProvider.User.Ini.GetValue(UserIniValues.SYNC_DB_TYPE);
                    _remotePermissions = new UserPermissionProvider(new DataBaseProvider(
                        Enum.IsDefined(typeof (DBTypes), dbType) ? (DBTypes) dbType : DBTypes.NONE,
                        SettingsProvider.User.Ini.GetValue(UserIniValues.SYNC_DB_LOCATION),
                        SettingsProvider.User.Ini.GetValue(UserIniValues.SYNC_DB_NAME),
                        SettingsProvider.User.Ini.GetValue(UserIniValues.SYNC_DB_USERNAME),
                        (SettingsProvider.User.Ini.GetValue(UserIniValues.SYNC_DB_PASSWORD)).Decrypt(),
                        SettingsProvider.User.Ini.GetValue(UserIniValues.SYNC_DB_PORT)));
                }

                return _remotePermissions;
            }
        }

        public static void ForceRemotePermissionsReload()
        {
            // The next RemotePermissions read rebuilds the provider from the current settings.
            // Callers still holding the old instance keep using it.
            _remotePermissions = null;
        }

        public static UserPermissionProvider LocalPermissions
        {
            get
            {
                if (_localPermissions == null)
                {
                    _localPermissions = new UserPermissionProvider(DefaultProviders.LocalProvider);
                }
                return _localPermissions;
            }
        }
    }
}
