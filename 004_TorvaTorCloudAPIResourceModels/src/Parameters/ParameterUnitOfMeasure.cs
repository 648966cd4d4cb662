/*
 * Unit symbols serve as the member names, and in needs the @ prefix because it is a C# keyword.
 * With no converter attribute here, Json.NET's default writes these as their numbers.
 */
using System.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorvaTor.Cloud.API.ResourceModels.Parameters
{
    public enum ParameterUnitOfMeasure
    {
        mm              = 10,
        cm              = 20,
        @in             = 30,
        ft              = 40,
        m3              = 50,
        ft3             = 60,
        kg              = 70,
        lb              = 80,
        V               = 90,
        A               = 100,
        W               = 110,
        kW              = 120,
        Pa              = 130,
        kPa             = 140,
        MPa             = 150,
        Hz              = 160,
        BTU             = 170,
        J               = 180,
        bar             = 190,
        psi             = 200,
        /// <summary>
        /// Names that cannot hold symbols carry a Description with the display form, so C shows as
        /// °C.
        /// </summary>
        [Description("°C")]
        C               = 210,
        [Description("°F")]
        F               = 220,
        [Description("kg/h")]
        kgh             = 230

    }
}
