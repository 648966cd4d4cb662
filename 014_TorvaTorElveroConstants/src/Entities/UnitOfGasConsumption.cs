namespace TorvaTor.Elvero.Entities
{
    /// <summary>
    /// Unit in which gas consumption is shown; stored as its integer value in user.ini.
    /// </summary>
    public enum UnitOfGasConsumption
    {
        KWPerHour = 0,
    }
}
