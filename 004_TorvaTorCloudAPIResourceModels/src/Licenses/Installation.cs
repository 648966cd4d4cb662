/*
 * Records one software installation: serial number, hardware details, operating system, product
 * name and the contact user. The Required attributes mark the fields that validation demands.
 */
using TorvaTor.Cloud.API.ResourceModels.Users;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel.DataAnnotations;

namespace TorvaTor.Cloud.API.ResourceModels.Licenses
{
    public class Installation
    {
        public long Id { get; set; }
        [Required]
        public string SerialNumber { get; set; }
        [Required]
        public string HardwareInfo { get; set; }
        public string CpuInfo { get; set; }
        public int RamInMb { get; set; }
        public OperatingSystem OperatingSystem { get; set; }
        [Required]
        public string Product { get; set; }
        /// <summary>
        /// A long can never be null, so Required accepts any value here, 0 included.
        /// </summary>
        [Required]
        public long ContactId { get; set; }
        public User Contact { get; set; }
        public string Notes { get; set; }
    }

}
