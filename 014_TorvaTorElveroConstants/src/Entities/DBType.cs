namespace TorvaTor.Elvero.Entities
{
    /// <summary>
    /// Kind of database; stored as its integer value under MainDBType of user.ini, the same key the
    /// connection screen writes its combo index to, where 0 is the local SQLite file.
    /// </summary>
    public enum DBType
    {
        SQLite = 0,
    }
}
