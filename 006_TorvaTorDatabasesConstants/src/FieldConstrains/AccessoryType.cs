namespace TorvaTor.Databases.Constants.FieldConstrains
{
    /// <summary>
    /// The numeric values are stored in the database. Do not renumber existing members.
    /// </summary>
    public enum AccessoryType
    {
        Father = 1,
        Fixed = 2,
        Shiftable = 3,
        Shif_Rot = 4,
        Invisible = 5,
        shift_XY = 6,
        fixedAccAtEndFather = 7,
    }
}
