/*
 * Field keys for compressed air, code "CA": consumption ConnR1, nominal pressure R2, minimum R3,
 * maximum R4, loss R5, diameter ConnS1 and air quality ConnS2. Each pressure key string is the
 * same as in the gas, steam and CLO classes.
 */
namespace TorvaTor.Databases.Constants.ConnectionFieldsUtility
{
    public static class CompAirConnectionFields
    {
        public static readonly string ConnectionCode = "CA";
        public static readonly string Consumption = "ConnR1";
        public static readonly string Diameter = "ConnS1";
        public static readonly string NominalPressure = "ConnR2";
        public static readonly string MinPressure = "ConnR3";
        public static readonly string MaxPressure = "ConnR4";
        public static readonly string Loss = "ConnR5";
        public static readonly string CompressedAirQuality = "ConnS2";
        public static readonly string PosX = "PosX";
        public static readonly string PosY = "PosY";
        public static readonly string PosZ = "PosZ";
        public static readonly string Note = "ConnectionNote";
        public static readonly string ConnectorSide = "ConnS5";
    }
}
