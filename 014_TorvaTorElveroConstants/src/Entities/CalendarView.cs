namespace TorvaTor.Elvero.Entities
{
    /// <summary>
    /// Calendar layout; stored as its integer value under [CALENDAR] ViewType of user.ini.
    /// </summary>
    public enum CalendarView
    {
        LargeWeeks = 0,
    }
}
