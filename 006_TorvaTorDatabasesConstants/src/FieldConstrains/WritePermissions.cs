namespace TorvaTor.Databases.Constants.FieldConstrains
{
    /// <summary>
    /// The values are ordered from None up to WriteAll, matching ReadPermissions.
    /// </summary>
    public enum WritePermissions
    {
        None = 0,
        WriteSelf = 1,
        WriteGroup = 2,
        WriteAll = 3,

        // The content-management names (015), ordered from NoWrite up to EditEverything, with
        // values of their own, as in ReadPermissions.
        NoWrite = 4,
        EditOwnData = 5,
        EditGroupMembersData = 6,
        EditEverything = 7,
    }
}
