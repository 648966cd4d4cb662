using System.Collections.Generic;

namespace TorvaTor.Security.License.Readers.Software
{
    /// <summary>
    /// Provides the logic to uniquely identify and read informations from a software license store.
    /// </summary>
    internal abstract class SoftwareLicenseReader: LicenseReader
    {
        #region members

        /// <summary>
        /// Created empty for every software reader. Derived readers fill and use it.
        /// </summary>
        protected Dictionary<string, string> keyCache;

        #endregion

        #region constructors

        /// <summary>
        /// The fallback reader is passed on to LicenseReader, where it is held in FallbackReader.
        /// </summary>
        protected SoftwareLicenseReader(LicenseMonitor parent, LicenseReader fallbackReader) : 
            base(parent, fallbackReader)
        {
            keyCache = new Dictionary<string, string>();
        }

        #endregion


        #region properties

        /// <summary>
        /// Sealed, so every software reader reports Software and no derived reader can change that.
        /// </summary>
        internal sealed override MediaType Type => MediaType.Software;

        #endregion

    }
}
