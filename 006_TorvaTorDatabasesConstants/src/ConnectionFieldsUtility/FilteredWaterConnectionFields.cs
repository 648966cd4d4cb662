/*
 * Flow, minimum pressure and maximum pressure use ConnR1, ConnR3 and ConnR5, the same keys
 * ChilledWaterIN and TreatedWater give those quantities. ConnR2 and ConnR4 are unnamed, and size
 * and quality take ConnS1 and ConnS2.
 */
namespace TorvaTor.Databases.Constants.ConnectionFieldsUtility
{
    /// <summary>
    /// Field codes for the "FW" connection kind.
    /// </summary>
    public static class FilteredWaterConnectionFields
    {
        public static readonly string ConnectionCode = "FW";
        public static readonly string FilteredWaterFlow = "ConnR1";
        public static readonly string FilteredWaterMinimumPressure = "ConnR3";
        public static readonly string FilteredWaterMaximumPressure = "ConnR5";
        public static readonly string FilteredWaterSupplySize = "ConnS1";
        public static readonly string FilteredWaterQuality = "ConnS2";
        public static readonly string ConnectorSide = "ConnS5";
        public static readonly string PosX = "PosX";
        public static readonly string PosY = "PosY";
        public static readonly string PosZ = "PosZ";
        public static readonly string Note = "ConnectionNote";
    }
}
