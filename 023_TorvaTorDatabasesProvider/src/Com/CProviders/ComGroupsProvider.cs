using System.Collections.ObjectModel;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Provider.Com.Entities;

namespace TorvaTor.Databases.Provider.Com.CProviders
{
    public class ComGroupsProvider : TableProvider<ComGroupsEntity>
    {
        internal ComGroupsProvider(DataBaseProvider provider) : base(provider, TableNames.com_groups)
        {
        }

        /// <summary>
        /// The rows of the group, one per module.
        /// </summary>
        public Collection<ComGroupsEntity> GetAllGroupPermissions(long idGroup)
        {
            return Where(g => g.ID == idGroup);
        }
    }
}
