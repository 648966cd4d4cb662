namespace TorvaTor.Databases.Constants.FieldConstrains
{
    /// <summary>
    /// The underlying type is long, so cast to long and not to int when storing.
    /// </summary>
    public enum ModuleTypes : long
    {
        Project = 0,
        Offer = 1,
        Drawing = 2,
        Libraries = 3,
        UserManagement = 4,
        ServiceContract = 5,
    }
}
