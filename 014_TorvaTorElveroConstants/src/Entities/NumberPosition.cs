namespace TorvaTor.Elvero.Entities
{
    /// <summary>
    /// Where an offer number is placed; stored as its integer value in user.ini.
    /// </summary>
    public enum NumberPosition
    {
        Global = 0,
    }
}
