using System.Collections.Generic;
using TorvaTor.Security.License;

namespace TorvaTor.Security.Constants
{
    /// <summary>
    /// The SmartKey labels with the features each grants, and the vendor's password and secret
    /// (Base64). The vendor's own values are not in the repository: no label is known, so no key
    /// is ever matched.
    /// </summary>
    internal static class SmartKeyValues
    {
        internal static readonly IDictionary<string, IEnumerable<FeatureInfo.Feautures>> SMARTKEY_FAETURE_MAP = new Dictionary<string, IEnumerable<FeatureInfo.Feautures>>();

        internal const string SMARTKEY_VENDOR_PASSWORD = "";
        internal const string SMARTKEY_VENDOR_SECRET = "";
    }
}
