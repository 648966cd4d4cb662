using System.Collections.Concurrent;
using TorvaTor.Security.License;

namespace TorvaTor.Security
{
    /// <summary>
    /// The licences currently present, by unique id. The monitor's polling thread plugs and unplugs
    /// them while other threads read, so the store is a concurrent one.
    /// </summary>
    internal class LicenseInfoHub
    {
        internal ConcurrentDictionary<string, LicenseInfo> Licenses { get; } = new ConcurrentDictionary<string, LicenseInfo>();

        /// <summary>
        /// The licence last used to grant a feature.
        /// </summary>
        internal string PreferedLicenseId { get; private set; }

        internal event LicenseMonitor.LicenseStateChangedHandler OnLicenseTypeChanged;
        internal event LicenseMonitor.LicenseStateChangedHandler OnLicenseConnected;
        internal event LicenseMonitor.LicenseStateChangedHandler OnLicenseDisconnected;

        /// <summary>
        /// Adds the licence, or replaces the one with the same id.
        /// </summary>
        internal void Plug(LicenseInfo license)
        {
            Licenses[license.UniqueId] = license;
            var args = new LicenseChangeEventArgs(license);
            OnLicenseConnected?.Invoke(this, args);
            OnLicenseTypeChanged?.Invoke(this, args);
        }

        internal void Unplug(string uniqueId)
        {
            LicenseInfo license;
            if (!Licenses.TryRemove(uniqueId, out license))
                return;
            var args = new LicenseChangeEventArgs(license);
            OnLicenseDisconnected?.Invoke(this, args);
            OnLicenseTypeChanged?.Invoke(this, args);
        }

        internal void SetPreferedLicense(string uniqueId)
        {
            PreferedLicenseId = uniqueId;
        }
    }
}
