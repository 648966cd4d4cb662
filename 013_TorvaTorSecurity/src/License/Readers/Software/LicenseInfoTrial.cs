using System;
using Newtonsoft.Json;

namespace TorvaTor.Security.License.Readers.Software
{
    /// <summary>
    /// A license that comes from a software trial, not from a device.
    /// </summary>
    public class LicenseInfoTrial : LicenseInfo
    {
        /// <summary>
        /// When no reader is passed, the monitor's default trial reader is used.
        /// </summary>
        internal LicenseInfoTrial(string uniqueId, SoftwareLicenseReader reader) :
            base(uniqueId, reader ?? LicenseProvider.Monitor.DefaultTrialReader)
        {
        }

        /// <summary>
        /// Gets the total days of the current trial evaluation period.
        /// </summary>
        /// <value>Indicates the days of the evaluation period.</value>
        public int DaysOfEvalPeriodTotal { get; internal set; }

        /// <summary>
        /// Gets the remaining days of the evaluation period for the current trial.
        /// </summary>
        /// <value>Indicates the days remained in the evaluation period.</value>
        public int DaysOfEvalPeriodRemaining { get; internal set; }

        #region properties

        public override LicenseReader.MediaType Type => LicenseReader.MediaType.Software;

        /// <summary>
        /// Trial licenses always report the Trial vendor, whatever reader produced them.
        /// </summary>
        public override LicenseReader.Vendor Vendor => LicenseReader.Vendor.Trial;

        #endregion
    }

}
