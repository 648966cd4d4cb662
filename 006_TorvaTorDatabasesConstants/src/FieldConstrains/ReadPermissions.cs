namespace TorvaTor.Databases.Constants.FieldConstrains
{
    /// <summary>
    /// The values are ordered from None up to ReadAll.
    /// </summary>
    public enum ReadPermissions
    {
        None = 0,
        ReadSelf = 1,
        ReadGroup = 2,
        ReadAll = 3,

        // The content-management names (015), ordered from NoRead up to ReadEverything. Their
        // values are distinct from the ones above, since 015 enumerates the members.
        NoRead = 4,
        ReadOwnData = 5,
        ReadGroupMembersData = 6,
        ReadEverything = 7,
    }
}
