using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.Flags;
using TorvaTor.Databases.Provider.Com.Entities;
using TorvaTor.Elvero.Constants;
using TorvaTor.Tools;

namespace TorvaTor.Databases.Provider.Com.CProviders
{
    public class ComUsersProvider : TableProvider<ComUsersEntity>
    {
        internal ComUsersProvider(DataBaseProvider provider) : base(provider, TableNames.com_users)
        {
        }

        /// <summary>
        /// The user whose login is the UserName of user.ini, or null.
        /// </summary>
        public ComUsersEntity GetCurrentUserEntity()
        {
            string loginName = SettingsProvider.User.Ini.GetValue(UserIniValues.USERNAME);
            return string.IsNullOrEmpty(loginName) ? null : GetRowByLoginName(loginName);
        }

        public ComUsersEntity GetRowById(long idUser)
        {
            return First(u => u.ID == idUser);
        }

        public ComUsersEntity GetRowByHashCode(string hashCode)
        {
            return First(u => u.HashCode == hashCode);
        }

        public ComUsersEntity GetRowByLoginName(string loginName)
        {
            return First(u => u.LoginName == loginName);
        }

        /// <summary>
        /// Saves a new, enabled user; null when it cannot be saved.
        /// </summary>
        public ComUsersEntity CreateNew(string loginName, string password, long idContact)
        {
            var user = new ComUsersEntity(Provider) { LoginName = loginName, PwdUser = password, IdContact = idContact, IsEnabled = true };
            return user.Save() == Persisting.OK ? user : null;
        }

        /// <summary>
        /// Saves a new user as given (as the synchronisation copies one); null when it cannot be
        /// saved.
        /// </summary>
        public ComUsersEntity CreateNew(string loginName, string password, long idContact, bool isEnabled, int accessLevel)
        {
            var user = new ComUsersEntity(Provider) { LoginName = loginName, PwdUser = password, IdContact = idContact, IsEnabled = isEnabled, AccessLevel = accessLevel };
            return user.Save() == Persisting.OK ? user : null;
        }
    }
}
