/*
 * Exposes a token that is produced on every read by passing a fixed string through
 * LicenseRelatedExtensions.GetConvertedToken.
 */
using TorvaTor.Security;

namespace TorvaTor.Web
{
    internal static class SecretKeys
    {
        public static string ENCRYPTION_WEB_API
        {
            get
            {
                return LicenseRelatedExtensions.GetConvertedToken("YOUR_ENCRYPTED_WEB_API_TOKEN");
            }
        }
    }
}
