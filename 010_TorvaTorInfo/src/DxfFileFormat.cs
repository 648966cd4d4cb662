namespace TorvaTor.Info
{
    /// <summary>
    /// Drawing file versions, named as the version code at the start of a DWG/DXF file and
    /// numbered in release order, so a newer format compares greater; Unknown is the lowest.
    /// </summary>
    public enum DxfFileFormat
    {
        Unknown = 0,
        AC1006,
        AC1009,
        AC1012,
        AC1014,
        AC1015,
        AC1018,
        AC1021,
        AC1024,
        AC1027,
    }
}
