using System.Collections.Generic;
using Newtonsoft.Json;
using TorvaTor.Security.License.Readers;

namespace TorvaTor.Security.License
{
    /// <summary>
    /// One licence found by a reader: its id, the reader that found it and the features it grants.
    /// </summary>
    public abstract class LicenseInfo
    {
        internal LicenseInfo(string uniqueId, LicenseReader reader)
        {
            UniqueId = uniqueId;
            Parent = reader;
            Features = new List<FeatureInfo>();
        }

        public string UniqueId { get; }

        [JsonIgnore]
        public LicenseReader Parent { get; }

        public List<FeatureInfo> Features { get; set; }

        public abstract LicenseReader.MediaType Type { get; }

        public abstract LicenseReader.Vendor Vendor { get; }
    }
}
