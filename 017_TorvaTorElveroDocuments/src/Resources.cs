namespace TorvaTor.Elvero.Documents
{
    /// <summary>
    /// The strings this folder names as Resources.X and Resources.Properties.Resources.X: from the
    /// namespace TorvaTor.Elvero.Documents, "Resources" would find the namespace
    /// TorvaTor.Elvero.Resources first, so this class takes the name and forwards to its strings.
    /// </summary>
    internal static class Resources
    {
        internal static string DWGVIEW_ERROR_FILE_MIGHT_BE_CORRUPTED
        {
            get { return global::TorvaTor.Elvero.Resources.Properties.Resources.DWGVIEW_ERROR_FILE_MIGHT_BE_CORRUPTED; }
        }

        internal static string DWGVIEW_ERROR_FAILED_TO_READ_FILE
        {
            get { return global::TorvaTor.Elvero.Resources.Properties.Resources.DWGVIEW_ERROR_FAILED_TO_READ_FILE; }
        }

        internal static class Properties
        {
            internal static class Resources
            {
                internal static string OFFER_NO_WRITE_ACCESS_PROCEED_ANYWAY
                {
                    get { return global::TorvaTor.Elvero.Resources.Properties.Resources.OFFER_NO_WRITE_ACCESS_PROCEED_ANYWAY; }
                }

                internal static string GENERIC_WARNING
                {
                    get { return global::TorvaTor.Elvero.Resources.Properties.Resources.GENERIC_WARNING; }
                }
            }
        }
    }
}
