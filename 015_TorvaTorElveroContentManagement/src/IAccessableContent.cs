using TorvaTor.Databases.Constants;

namespace TorvaTor.Elvero.ContentManagement
{
    /// <summary>
    /// Content identified by an id and its user-ownership item type.
    /// </summary>
    public interface IAccessableContent
    {
        long Id { get; }

        FieldConstrains.UsersOwnageItemType UsersOwnageItemType { get; }
    }
}
