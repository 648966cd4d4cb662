namespace TorvaTor.Security.Constants
{
    /// <summary>
    /// The Sentinel dongle's search scope and the vendor's key and code. The vendor's own values
    /// are not in the repository: these placeholders match no dongle.
    /// </summary>
    internal static class SentinelValues
    {
        internal const string SENTINEL_VENDOR_KEY = "VENDOR_KEY_PLACEHOLDER";
        internal const string SENTINEL_VENDOR_CODE = "VENDOR_CODE_PLACEHOLDER";

        internal enum Scope
        {
            Local
        }

        /// <summary>
        /// The scope as the dongle API's XML.
        /// </summary>
        internal static string ToXml(this Scope scope)
        {
            return "<haspscope><license_manager hostname=\"localhost\" /></haspscope>";
        }
    }
}
