namespace TorvaTor.Elvero.Entities
{
    /// <summary>
    /// Settings of the CAD preview; each mode is stored as its integer value (0 to 2) under
    /// [TWEAKS] of user.ini.
    /// </summary>
    public static class MSCCadUtilities
    {
        public enum PreviewQualityMode
        {
            LOW = 0,
        }

        public enum PreviewFetchMode
        {
            DEFAULT = 0,
        }

        public enum PreviewHWAccelMode
        {
            AUTO = 0,
        }

        public enum PreviewVisualMode
        {
            DEFAULT = 0,
        }
    }
}
