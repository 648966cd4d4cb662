/*
 * Describes a license read by a hardware reader; it reports a Hardware media type and whatever
 * vendor the constructor was given.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TorvaTor.Security.License.Readers.Hardware
{
    public class LicenseInfoHardware: LicenseInfo
    {
        #region members

        /// <summary>
        /// Set at construction; Vendor returns it unchanged, so Unknown passes straight through.
        /// </summary>
        private readonly LicenseReader.Vendor _model;

        #endregion

        #region constructors

        internal LicenseInfoHardware(string uniqueId, HardwareLicenseReader reader, LicenseReader.Vendor model) :
            base(uniqueId, reader)
        {
            _model = model;
        }

        #endregion

        #region properties

        public override LicenseReader.MediaType Type => LicenseReader.MediaType.Hardware;

        public override LicenseReader.Vendor Vendor => _model;

        #endregion
    }

}
