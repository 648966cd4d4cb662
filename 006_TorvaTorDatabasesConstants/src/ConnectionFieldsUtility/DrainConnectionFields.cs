/*
 * Field keys for drain, code "D". Its diameter uses ConnR1, while every other class here with a
 * Diameter uses ConnS1. Its discharge temperature is on ConnS1, and the odor-trap flag is on
 * ConnB1.
 */
namespace TorvaTor.Databases.Constants.ConnectionFieldsUtility
{
    public static class DrainConnectionFields
    {
        public static readonly string ConnectionCode = "D";
        public static readonly string Diameter = "ConnR1";
        public static readonly string DirectWasteFlow = "ConnR2";
        public static readonly string WasteWaterDischargeTemperature = "ConnS1";
        public static readonly string OdorTrapIncluded = "ConnB1";
        public static readonly string PosX = "PosX";
        public static readonly string PosY = "PosY";
        public static readonly string PosZ = "PosZ";
        public static readonly string Note = "ConnectionNote";
        public static readonly string ConnectorSide = "ConnS5";
    }
}
