/*
 * Physical quantity kinds for parameters, written to JSON as names; Unknown is zero, so an unset
 * field defaults to it, and the other values step by ten.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorvaTor.Cloud.API.ResourceModels.Parameters
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ParameterType
    {
        Unknown             = 0,
        /// <summary>
        /// Numbering starts at 20, leaving 10 unassigned.
        /// </summary>
        Length              = 20,
        Weight              = 30,
        Volume              = 40,
        ElectricPotential   = 50,
        Temperature         = 60,
        Power               = 70,
        Pressure            = 80,
        Frequency           = 90,
        ElectricPower       = 100,
        ElectricCurrent     = 110,
        ElectricPhase       = 120,
        Diameter            = 130,
        GasPower            = 140,
        SteamConsumption    = 150,
    }
}
