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
    }
}
