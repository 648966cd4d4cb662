/*
 * Maps a row of com_groups that holds one group's read level, write level, thumbnail flag and
 * description for one module. The ModuleTypes, ReadPermissions and WritePermissions enums are
 * stored straight in their columns. DateLastModify uses DBDateTime rather than System.DateTime.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldConstrains;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Com.Entities
{
    /// <summary>
    /// The rights of a group (ID) in one module: one row per group and module.
    /// </summary>
    [DBTable(TableNames.com_groups)]
    public class ComGroupsEntity : EntityWithID
    {
        public ComGroupsEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(com_groups.ModuleType)]
        public ModuleTypes ModuleType { get; set; }

        [DBColumn(com_groups.ReadLevel)]
        public ReadPermissions ReadPermission { get; set; }

        [DBColumn(com_groups.WriteLevel)]
        public WritePermissions WritePermission { get; set; }

        [DBColumn(com_groups.ViewThumbnail)]
        public bool ViewThumbnail { get; set; }

        [DBColumn(com_groups.GroupDescription)]
        public string Description { get; set; }

        [DBColumn(com_groups.DateLastModify)]
        public DBDateTime DateLastModify { get; set; }
    }
}
