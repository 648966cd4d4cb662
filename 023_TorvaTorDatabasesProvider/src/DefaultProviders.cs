using System;
using TorvaTor.Elvero.Constants;
using TorvaTor.Tools;
using TorvaTor.Utils.Crypt;

namespace TorvaTor.Databases.Provider
{
    /// <summary>
    /// The providers the program shares.
    /// </summary>
    public static class DefaultProviders
    {
        private static DataBaseProvider _localProvider;

        /// <summary>
        /// The main database set in the [DB] section of user.ini; one instance that follows the
        /// section whenever it changes (e.g. after the connection screen saved it).
        /// </summary>
        public static DataBaseProvider LocalProvider
        {
            get
            {
                if (_localProvider == null)
                {
                    _localProvider = new DataBaseProvider(ReadLocalSettings);
                }
                return _localProvider;
            }
        }

        /// <summary>
        /// A stored type that is not a DBTypes value gives NONE. The password is kept BASE64 in
        /// the ini, as the connection screen writes it.
        /// </summary>
        private static ConnectionSettings ReadLocalSettings()
        {
            var ini = SettingsProvider.User.Ini;
            int type = ini.GetValue(UserIniValues.MAIN_DB_TYPE);
            return new ConnectionSettings(
                Enum.IsDefined(typeof(DBTypes), type) ? (DBTypes)type : DBTypes.NONE,
                ini.GetValue(UserIniValues.MAIN_DB_LOCATION),
                ini.GetValue(UserIniValues.MAIN_DB_NAME),
                ini.GetValue(UserIniValues.MAIN_DB_USERNAME),
                ini.GetValue(UserIniValues.MAIN_DB_PASSWORD).Decrypt(CryptAlgorithm.BASE64),
                ini.GetValue(UserIniValues.MAIN_DB_PORT));
        }
    }
}
