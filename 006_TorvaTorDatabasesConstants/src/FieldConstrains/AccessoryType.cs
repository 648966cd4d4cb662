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
        // The names of 016: an offer row whose stored type is none of the above (Active), and the
        // accessory kinds of a legacy catalogue product (its codes 1 to 6, in this order).
        Active = 0,
        WallbackToAssign = 8,
        FloorGrateToAssign = 9,
        ShelfToAssign = 10,
        HoodsToAssign = 11,
        WallbackOnly = 12,
        JustHide = 13,
    }
}
