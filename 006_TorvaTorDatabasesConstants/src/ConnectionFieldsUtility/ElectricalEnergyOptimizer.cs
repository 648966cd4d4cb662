/*
 * Field keys for the electrical energy optimizer, code "EO". It names only the position, note and
 * connector-side keys and has no values of its own.
 */
namespace TorvaTor.Databases.Constants.ConnectionFieldsUtility
{
    public static class ElectricalEnergyOptimizer
    {
        public static readonly string ConnectionCode = "EO";
        public static readonly string ConnectorSide = "ConnS5";
        public static readonly string PosX = "PosX";
        public static readonly string PosY = "PosY";
        public static readonly string PosZ = "PosZ";
        public static readonly string Note = "ConnectionNote";
    }
}
