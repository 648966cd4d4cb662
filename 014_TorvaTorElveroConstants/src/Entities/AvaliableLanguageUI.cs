namespace TorvaTor.Elvero.Entities
{
    /// <summary>
    /// Interface language; stored as its integer value under [USERDATA] UILanguage of user.ini.
    /// </summary>
    public enum AvaliableLanguageUI
    {
        Italian = 0,
    }
}
