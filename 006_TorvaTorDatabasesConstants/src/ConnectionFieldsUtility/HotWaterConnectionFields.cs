/*
 * Field keys for hot water, code "HW". Apart from the code and the HotWater prefix on two names,
 * the layout equals ColdWaterConnectionFields: maximum pressure ConnR1, temperature R2, pressure
 * R3, heavy R4, flow R5, consumption R6 and diameter ConnS1.
 */
namespace TorvaTor.Databases.Constants.ConnectionFieldsUtility
{
    public static class HotWaterConnectionFields
    {
        public static readonly string ConnectionCode = "HW";
        public static readonly string HotWaterMaximumPressure = "ConnR1";
        public static readonly string HotWaterConsumption = "ConnR6";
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
