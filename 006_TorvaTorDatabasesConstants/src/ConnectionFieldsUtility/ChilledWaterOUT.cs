/*
 * Field keys for chilled water return, code "CHWO". Besides the shared keys it names only its
 * size, on ConnS1, the same key ChilledWaterIN uses for supply size.
 */
namespace TorvaTor.Databases.Constants.ConnectionFieldsUtility
{
    public static class ChilledWaterOUT
    {
        public static readonly string ConnectionCode = "CHWO";
        public static readonly string ChilledWaterReturnSize = "ConnS1";
        public static readonly string ConnectorSide = "ConnS5";
        public static readonly string PosX = "PosX";
        public static readonly string PosY = "PosY";
        public static readonly string PosZ = "PosZ";
        public static readonly string Note = "ConnectionNote";
    }
}
