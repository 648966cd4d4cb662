using TorvaTor.Security.License;
using TorvaTor.Security.License.Readers.Hardware;
using TorvaTor.Security.License.Readers.Software;
using System;

namespace TorvaTor.Security.License.Readers
{
    /// <summary>
    /// Provides the logic to uniquely identify and read informations from the license provider.
    /// </summary>
    public abstract class LicenseReader
    {
        /// <summary>
        /// The owning monitor. It is set once in the constructor.
        /// </summary>
        internal          LicenseMonitor Parent;
        /// <summary>
        /// Starts as null until a derived reader sets it.
        /// </summary>
        protected         string         keyCurrentId;

        /// <summary>
        /// Gets the list of the possible media types for the license provider.
        /// </summary>
        public enum MediaType
        {
            /// <summary>
            /// The type of the uniquely identifier for a license provider could not be identified.
            /// </summary>
            Unknown = -1,

            /// <summary>
            /// The uniquely identifier for a license provider is a software one.
            /// </summary>
            Software = 0,

            /// <summary>
            /// The uniquely identifier for a license provider is an hardware one.
            /// </summary>
            Hardware = 1
        }

        /// <summary>
        /// Gets the list of the possible vendors for the license provider.
        /// </summary>
        public enum Vendor
        {
            /// <summary>
            /// The vendor of the uniquely identifier for a license provider could not be identified.
            /// </summary>
            Unknown = 0,

            /// <summary>
            /// The vendor of the uniquely identifier is by SafeNet Inc. Hardware Protection Keys.
            /// </summary>
            Sentinel = 1,

            /// <summary>
            /// The vendor of the uniquely identifier is by Digital Guardian s.r.l.
            /// </summary>
            SmartKey = 2,

            /// <summary>
            /// The vendor of the uniquely identifier is by Elvero®.
            /// </summary>
            Trial = 3
        }


        /// <summary>
        /// Gets the list of possible verbosity levels of the blocking license message
        /// </summary>
        public enum VerbosityLevel
        {
            /// <summary>
            /// Blocking license will be silent and will not send any display message.
            /// </summary>
            Silent = 0,

            /// <summary>
            /// Blocking license will be light and will send only a minimum information to be displayed on the screen.
            /// </summary>
            Medium = 1,

            /// <summary>
            /// Blocking license will be verbose and will send each information to be displayed on the screen.
            /// </summary>
            High = 2
        }

        /// <summary>
        /// Gets the mechanism used to uniquely identify a license provider.
        /// </summary>
        internal abstract MediaType Type { get; }

        /// <summary>
        /// Gets the key brand of the provided driver.
        /// </summary>
        internal abstract Vendor DeviceVendor { get; }

        #region methods

        /// <summary>
        /// Checks if the validity of the generated key, simply trying to decrypt expiration values stored into the key
        /// and check their integrity.
        /// </summary>
        internal abstract bool ValidateKey();

        /// <summary>
        /// Probes to make sure the provider is attached. 
        /// </summary>
        /// <returns><c>true</c> if the request to probe the driver has been successfully done; otherwise, <c>false</c>.</returns>
        /// <remarks>In particular methods, this method will open the session queue with the driver.</remarks>
        internal abstract bool Probe();

        /// <summary>
        /// Retrieves a list of license licenses from the license store.
        /// </summary>
        /// <returns><c>true</c> if the reading operation succeded; otherwise, <c>false</c>.</returns>
        internal abstract bool TryGetLicenseInfo(out LicenseInfo licenseInfo);

        /// <summary>
        /// Set the last usage date for the specified feature (e.g. MSC, ElveroTrade etc.).
        /// </summary>
        /// <param name="feature">The scope of the key to be overwritten.</param>
        /// <param name="now">The timestamp to be stored into the database.</param>
        /// <returns><c>true</c> if the request to save the <see cref="DateTime"/> object has been successfully done; otherwise, <c>false</c>.</returns>
        internal abstract bool SetLastUsageDate(FeatureInfo.Feautures feature, DateTime now);

        /// <summary>
        /// Gets the last usage date for the specified feature (e.g. MSC, ElveroTrade etc.).
        /// </summary>
        /// <param name="feature">The scope of the key to be overwritten.</param>
        /// <param name="lastUsageDate">The retrieved object for the specified feature.</param>
        /// <returns><c>true</c> if the request to load the <see cref="DateTime"/> object has been successfully done; otherwise, <c>false</c>.</returns>
        internal abstract bool GetLastUsageDate(FeatureInfo.Feautures feature, out DateTime lastUsageDate);

        /// <summary>
        /// Set the first usage date for the specified feature (e.g. MSC, ElveroTrade etc.).
        /// </summary>
        /// <param name="featureInfo">The scope of the key to be overwritten.</param>
        /// <param name="clearExisting"><c>true</c> to clear the existing entries before saving; otherwise, <c>false</c>.</param>
        /// <returns><c>true</c> if the request to save the <see cref="DateTime"/> object has been successfully done; otherwise, <c>false</c>.</returns>
        internal abstract bool SetFirstUsageDate(FeatureInfo featureInfo, bool clearExisting);

        /// <summary>
        /// Gets the first usage date for the specified feature (e.g. MSC, ElveroTrade etc.).
        /// </summary>
        /// <param name="feature">The scope of the key to be overwritten.</param>
        /// <param name="featureInfo">The retrieved object for the specified feature.</param>
        /// <returns><c>true</c> if the request to load the timer has been successfully done; otherwise, <c>false</c>.</returns>
        internal abstract bool GetFirstUsageDate(FeatureInfo.Feautures feature, out FeatureInfo featureInfo);

        /// <summary>
        /// Saves the new license key to be extracted to the blocking key.
        /// </summary>
        /// <param name="featureInfo">The new key containing extension to the license expiration period.</param>
        /// <param name="clearExisting"><c>true</c> to quickly clear the existing licenses; otherwise, <c>false</c>.</param>
        /// <returns><c>true</c> if the request to load the timer has been successfully done; otherwise, <c>false</c>.</returns>
        public abstract bool Save(FeatureInfo featureInfo, bool clearExisting = false);

        /// <summary>
        /// Removes the specified feature id from the unblocking key.
        /// </summary>
        /// <param name="featureInfo">The dummy key with only the feature key instantiated.</param>
        /// <returns><c>true</c> if the request to remove the specified feature has been successfully done; otherwise, <c>false</c>.</returns>
        public abstract bool Remove(FeatureInfo featureInfo);

        #endregion

        #region constructors

        /// <summary>
        /// Only code in this assembly can derive readers, because the constructor is internal.
        /// </summary>
        internal LicenseReader(LicenseMonitor parent, LicenseReader fallbackReader)
        {
            // May be null when there is no reader to fall back on.
            FallbackReader = fallbackReader;
            Parent = parent;
            keyCurrentId = null;
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets the reader to fallback if some informations could not be extracted.
        /// </summary>
        internal LicenseReader FallbackReader { get; private set; }

        #endregion
    }
}
