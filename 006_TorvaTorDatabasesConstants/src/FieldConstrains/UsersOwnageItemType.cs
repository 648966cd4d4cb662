namespace TorvaTor.Databases.Constants.FieldConstrains
{
    /// <summary>
    /// The underlying type is long, as in ModuleTypes.
    /// </summary>
    public enum UsersOwnageItemType : long
    {
        Project = 0,
        Plant = 1,
        Document = 2,
    }
}
