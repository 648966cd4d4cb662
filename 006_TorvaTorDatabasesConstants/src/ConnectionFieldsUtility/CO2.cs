/*
 * Field keys for connection kind "CO2": volume under ConnR1, pressure under ConnR4 and size under
 * ConnS1. The class shares its name with the ConnectionTypes.CO2 constant, but the two live in
 * different types.
 */
namespace TorvaTor.Databases.Constants.ConnectionFieldsUtility
{
    public static class CO2
    {
        public static readonly string ConnectionCode = "CO2";
        public static readonly string CO2Volume = "ConnR1";
        public static readonly string CO2Pressure = "ConnR4";
        public static readonly string CO2Size = "ConnS1";
        public static readonly string ConnectorSide = "ConnS5";
        public static readonly string PosX = "PosX";
        public static readonly string PosY = "PosY";
        public static readonly string PosZ = "PosZ";
        public static readonly string Note = "ConnectionNote";
    }
}
