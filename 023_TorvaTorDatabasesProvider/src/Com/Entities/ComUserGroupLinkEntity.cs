using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Com.Entities
{
    /// <summary>
    /// A user's membership of a group. Two links are equal when they name the same group, so the
    /// links of two users intersect on the groups they share.
    /// </summary>
    [DBTable(TableNames.com_user_group_link)]
    public class ComUserGroupLinkEntity : DBEntity
    {
        public ComUserGroupLinkEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(com_user_group_link.IDUser)]
        public long IdUser { get; set; }

        [DBColumn(com_user_group_link.IDGroup)]
        public long IdGroup { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as ComUserGroupLinkEntity;
            return other != null && other.IdGroup == IdGroup;
        }

        public override int GetHashCode()
        {
            return IdGroup.GetHashCode();
        }
    }
}
