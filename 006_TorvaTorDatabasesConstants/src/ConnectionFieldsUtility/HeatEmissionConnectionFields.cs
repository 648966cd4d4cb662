/*
 * Field keys for heat emission, code "HE". SensHE, LatentHE and SteamHE take ConnR1, ConnR2 and
 * ConnR3, and the class has no size or flag keys.
 */
namespace TorvaTor.Databases.Constants.ConnectionFieldsUtility
{
    public static class HeatEmissionConnectionFields
    {
        public static readonly string ConnectionCode = "HE";
        public static readonly string SensHE = "ConnR1";
        public static readonly string LatentHE = "ConnR2";
        public static readonly string SteamHE = "ConnR3";
        public static readonly string PosX = "PosX";
        public static readonly string PosY = "PosY";
        public static readonly string PosZ = "PosZ";
        public static readonly string Note = "ConnectionNote";
        public static readonly string ConnectorSide = "ConnS5";
    }
}
