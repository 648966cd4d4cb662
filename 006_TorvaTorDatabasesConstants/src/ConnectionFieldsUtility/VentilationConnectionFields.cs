/*
 * Field keys for ventilation, code "V": consumption ConnR1 and flow ConnR2, the same two keys
 * CondensConnectionFields uses, plus the shared keys.
 */
namespace TorvaTor.Databases.Constants.ConnectionFieldsUtility
{
    public static class VentilationConnectionFields
    {
        public static readonly string ConnectionCode = "V";
        public static readonly string Consumption = "ConnR1";
        public static readonly string Flow = "ConnR2";
        public static readonly string PosX = "PosX";
        public static readonly string PosY = "PosY";
        public static readonly string PosZ = "PosZ";
        public static readonly string Note = "ConnectionNote";
        public static readonly string ConnectorSide = "ConnS5";
    }
}
