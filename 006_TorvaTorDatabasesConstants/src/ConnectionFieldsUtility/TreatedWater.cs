/*
 * Field keys for treated water, code "TW": flow ConnR1, recommended temperature ConnR2, minimum
 * pressure ConnR3 and maximum pressure ConnR5. Its consumption is on ConnS4, not on a ConnR key as
 * in the cold and hot water classes.
 */
namespace TorvaTor.Databases.Constants.ConnectionFieldsUtility
{
    public static class TreatedWater
    {
        public static readonly string ConnectionCode = "TW";
        public static readonly string TreatedWaterFlow = "ConnR1";
        public static readonly string TreatedWaterRecommendedTemperature = "ConnR2";
        public static readonly string TreatedWaterMinimumPressure = "ConnR3";
        public static readonly string TreatedWaterMaximumPressure = "ConnR5";
        public static readonly string TreatedWaterConsumption = "ConnS4";
        public static readonly string ConnectorSide = "ConnS5";
        public static readonly string PosX = "PosX";
        public static readonly string PosY = "PosY";
        public static readonly string PosZ = "PosZ";
        public static readonly string Note = "ConnectionNote";
    }
}
