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
    }
}
