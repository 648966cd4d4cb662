using System;
using TorvaTor.Security.License;

namespace TorvaTor.Security
{
    /// <summary>
    /// The licence that was found, plugged or unplugged.
    /// </summary>
    public class LicenseChangeEventArgs : EventArgs
    {
        public LicenseChangeEventArgs(LicenseInfo license)
        {
            License = license;
        }

        public LicenseInfo License { get; }
    }
}
