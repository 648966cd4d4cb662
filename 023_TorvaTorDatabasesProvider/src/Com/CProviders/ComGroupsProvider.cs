using System.Collections.ObjectModel;
using System.Linq;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldConstrains;
using TorvaTor.Databases.Constants.Flags;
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

        /// <summary>
        /// One more than the highest group number (1 for none).
        /// </summary>
        public long GetNextAvailableGroupID()
        {
            var groups = Where(g => true);
            return groups.Count == 0 ? 1 : groups.Max(g => g.ID) + 1;
        }

        /// <summary>
        /// Saves the group's rights in the module; null when they cannot be saved.
        /// </summary>
        public ComGroupsEntity CreateNew(long idGroup, string description, ModuleTypes moduleType, WritePermissions writePermission, ReadPermissions readPermission, bool viewThumbnail)
        {
            var group = new ComGroupsEntity(Provider) { ID = idGroup, Description = description, ModuleType = moduleType, WritePermission = writePermission, ReadPermission = readPermission, ViewThumbnail = viewThumbnail };
            return group.Save() == Persisting.OK ? group : null;
        }

        public string GetDescriptionForAGroup(long idGroup)
        {
            var group = First(g => g.ID == idGroup);
            return group == null ? null : group.Description;
        }

        /// <summary>
        /// -1 when no group has the description.
        /// </summary>
        public long GetGroupIdByDescription(string description)
        {
            var group = First(g => g.Description == description);
            return group == null ? -1 : group.ID;
        }
    }
}
