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
    }
}
