/*
 * Field keys for cold water, code "CW". It has the soft-water layout (diameter ConnS1, temperature
 * R2, pressure R3, heavy R4, flow R5) and adds a maximum pressure on ConnR1 and consumption on
 * ConnR6. HotWaterConnectionFields uses the same keys.
 */
namespace TorvaTor.Databases.Constants.ConnectionFieldsUtility
{
    public static class ColdWaterConnectionFields
    {
        public static readonly string ConnectionCode = "CW";
        public static readonly string ColdWaterMaximumPressure = "ConnR1";
        public static readonly string ColdWaterConsumption = "ConnR6";
        public static readonly string Diameter = "ConnS1";
        public static readonly string Flow = "ConnR5";
        public static readonly string Temperature = "ConnR2";
        public static readonly string Pressure = "ConnR3";
        public static readonly string Heavy = "ConnR4";
        public static readonly string PosX = "PosX";
        public static readonly string PosY = "PosY";
        public static readonly string PosZ = "PosZ";
        public static readonly string Note = "ConnectionNote";
        public static readonly string ConnectorSide = "ConnS5";
    }
}
