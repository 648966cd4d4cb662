/*
 * Field keys for chilled water supply, code "CHWI", the inbound half of a pair with
 * ChilledWaterOUT. Flow, temperature, minimum pressure and maximum pressure take ConnR1, ConnR2,
 * ConnR3 and ConnR5, which leaves ConnR4 unnamed. Size and quality take ConnS1 and ConnS2.
 */
namespace TorvaTor.Databases.Constants.ConnectionFieldsUtility
{
    public static class ChilledWaterIN
    {
        public static readonly string ConnectionCode = "CHWI";
        public static readonly string ChilledWaterFlow = "ConnR1";
        public static readonly string ChilledWaterTemperature = "ConnR2";
        public static readonly string ChilledWaterMinimumPressure = "ConnR3";
        public static readonly string ChilledWaterMaximumPressure = "ConnR5";
        public static readonly string ChilledWaterSupplySize = "ConnS1";
        public static readonly string ChilledWaterQuality = "ConnS2";
        public static readonly string ConnectorSide = "ConnS5";
        public static readonly string PosX = "PosX";
        public static readonly string PosY = "PosY";
        public static readonly string PosZ = "PosZ";
        public static readonly string Note = "ConnectionNote";
    }
}
