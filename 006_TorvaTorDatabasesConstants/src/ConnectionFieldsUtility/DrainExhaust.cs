/*
 * Field keys for drain exhaust, code "SF". Apart from the position, note and connector-side keys
 * every class here carries, it names only a diameter, on ConnS1.
 */
namespace TorvaTor.Databases.Constants.ConnectionFieldsUtility
{
    public static class DrainExhaust
    {
        public static readonly string ConnectionCode = "SF";
        public static readonly string Diameter = "ConnS1";
        public static readonly string PosX = "PosX";
        public static readonly string PosY = "PosY";
        public static readonly string PosZ = "PosZ";
        public static readonly string Note = "ConnectionNote";
        public static readonly string ConnectorSide = "ConnS5";
    }
}
