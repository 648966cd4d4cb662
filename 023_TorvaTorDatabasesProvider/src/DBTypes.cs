namespace TorvaTor.Databases.Provider
{
    /// <summary>
    /// Kind of database. The values are those the connection screen stores as its combo index
    /// under MainDBType of user.ini: 0 is the local SQLite file (TorvaTor.Elvero.Entities.DBType.SQLite),
    /// 1 a PostgreSQL server; NONE stands for any other stored value.
    /// </summary>
    public enum DBTypes
    {
        LOCAL = 0,
        NETWORK = 1,
        NONE = 2,
    }
}
