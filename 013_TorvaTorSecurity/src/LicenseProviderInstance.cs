/*
 * Decides whether the running package is licensed. It uses its own monitor, set to Normal mode
 * with evaluation licenses turned off, instead of the shared one in LicenseProvider. When the
 * caller asks for it, a hardware usage record can stand in for a license.
 */
using TorvaTor.App;
using TorvaTor.Security.License;

namespace TorvaTor.Security
{
    /// <summary>
    /// Class LicenseProviderInstance.
    /// </summary>
    public class LicenseProviderInstance
    {
        private readonly LicenseMonitor _licenseMonitor;

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseProviderInstance"/> class.
        /// </summary>
        public LicenseProviderInstance()
            : base()
        {
            _licenseMonitor = new LicenseMonitor(LicenseProvider.Mode.Normal, LicenseProvider.PollingFrequency.Frequent, LicenseProvider.Merge.Unknown, LicenseProvider.EvalLicenses.Diabled);
        }

        public bool IsLicenseFound(out LicenseInfo license, bool allowHardwareKeyInfoFallBack = false)
        {
            license = null;
            var package = Configuration.Packages.Current;
            FeatureInfo.Feautures feature = package.ToFeature();
            if (App.Constants.Packages.Invalid.Contains(package))
                return false;
            if (App.Constants.Packages.Server.Contains(package))
            {
                // Server packages skip the monitor: they get a trial license built on the shared
                // monitor's default trial reader, holding one perpetual feature.
                license = new LicenseInfoTrial(feature.GetId(), (License.Readers.Software.SoftwareLicenseReader)LicenseProvider.Monitor.DefaultTrialReader);
                license.Features = new System.Collections.Generic.List<FeatureInfo> { new FeatureInfo(license.Parent, FeatureInfo.Releases.ELVERO, feature, FeatureInfo.ExpirationType.Perpetual) };
                return true;
            }
            // The monitor is started on every call, and a licensed answer still yields false if no
            // license object came back.
            if (null != _licenseMonitor && _licenseMonitor.Start() && LicenseMonitor.IsFeatureLicensed(feature, out license))
            {
                return license != null;
            }
            System.DateTime lastUsageInfo;
            // This fallback can return true while license stays null, so a true result here does
            // not come with a license object.
            return allowHardwareKeyInfoFallBack && License.Readers.Hardware.HardwareLicenseReader.GetLastUsage(feature, out lastUsageInfo);
        }
    }
}
