/*
 * Describes an operating system by version, CPU architecture and name, with both required fields
 * written to JSON as readable strings.
 */
using System.Runtime.InteropServices;
using System.ComponentModel.DataAnnotations;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorvaTor.Cloud.API.ResourceModels.Licenses
{
    public class OperatingSystem
    {
        /// <summary>
        /// VersionConverter reads and writes the version as text such as "10.0.1".
        /// </summary>
        [Required]
        [JsonConverter(typeof(VersionConverter))]
        public System.Version Version { get; set; }
        /// <summary>
        /// The Architecture enum from InteropServices is written by member name, for example "X64".
        /// </summary>
        [Required]
        [JsonConverter(typeof(StringEnumConverter))]
        public Architecture Architecture { get; set; }

        public string Name { get; set; }

    }
}
