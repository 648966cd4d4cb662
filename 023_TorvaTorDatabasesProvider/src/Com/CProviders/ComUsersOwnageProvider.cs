using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldConstrains;
using TorvaTor.Databases.Constants.Flags;
using TorvaTor.Databases.Provider.Com.Entities;

namespace TorvaTor.Databases.Provider.Com.CProviders
{
    public class ComUsersOwnageProvider : TableProvider<ComUsersOwnageEntity>
    {
        internal ComUsersOwnageProvider(DataBaseProvider provider) : base(provider, TableNames.com_users_ownage)
        {
        }

        /// <summary>
        /// The ownage of the item by the user, or null.
        /// </summary>
        public ComUsersOwnageEntity GetRowByKey(long idItem, long idUser, UsersOwnageItemType itemType)
        {
            return First(o => o.IdItem == idItem && o.IdUser == idUser && o.ItemType == itemType);
        }

        /// <summary>
        /// Saves the ownage; null when it cannot be saved.
        /// </summary>
        public ComUsersOwnageEntity CreateNew(long idItem, long idUser, UsersOwnageItemType itemType)
        {
            var ownage = new ComUsersOwnageEntity(Provider) { IdItem = idItem, IdUser = idUser, ItemType = itemType };
            return ownage.Save() == Persisting.OK ? ownage : null;
        }
    }
}
