using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldConstrains;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Com.Entities
{
    /// <summary>
    /// A user owns an item (project, plant, document): the user's rights on it can be overridden.
    /// </summary>
    [DBTable(TableNames.com_users_ownage)]
    public class ComUsersOwnageEntity : DBEntity
    {
        public ComUsersOwnageEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(com_users_ownage.IDVisibleItem)]
        public long IdItem { get; set; }

        [DBColumn(com_users_ownage.IDUser)]
        public long IdUser { get; set; }

        [DBColumn(com_users_ownage.ItemType)]
        public UsersOwnageItemType ItemType { get; set; }

        [DBColumn(com_users_ownage.DateLastModify)]
        public DBDateTime DateLastModify { get; set; }
    }
}
