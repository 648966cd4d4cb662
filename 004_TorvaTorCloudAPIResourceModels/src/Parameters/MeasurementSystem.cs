/*
 * Measurement systems written to JSON by name; Description attributes supply display labels, so US
 * shows as "Imperial fract.".
 */
using System.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorvaTor.Cloud.API.ResourceModels.Parameters
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum MeasurementSystem
    {
        [Description("Imperial")]
        Imperial             = 10,
        [Description("Metric")]
        Metric               = 20,
        [Description("Imperial fract.")]
        US                   = 30

    }
}
