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

        // The modules whose default permissions the content management (015) gives.
        Clients = 6,
        Design = 7,
        Jobs = 8,
        Library = 9,
        Products = 10,
        Reports = 11,
        // The module whose rights decide the write permission on projects (017).
        ProjectsLocal = 12,
    }
}
