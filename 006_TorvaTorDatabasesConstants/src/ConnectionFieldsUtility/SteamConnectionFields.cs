/*
 * Field keys for steam, code "S": power ConnR1, the shared pressure layout from nominal R2 to loss
 * R5, supply volume ConnR7 with ConnR6 unnamed, diameter ConnS1 and steam type ConnS2. Gas puts
 * its consumption on ConnR6, the key steam leaves empty.
 */
namespace TorvaTor.Databases.Constants.ConnectionFieldsUtility
{
    public static class SteamConnectionFields
    {
        public static readonly string ConnectionCode = "S";
        public static readonly string Power = "ConnR1";
        public static readonly string Diameter = "ConnS1";
        public static readonly string NominalPressure = "ConnR2";
        public static readonly string MinPressure = "ConnR3";
        public static readonly string MaxPressure = "ConnR4";
        public static readonly string Loss = "ConnR5";
        public static readonly string SteamSupplyVolume = "ConnR7";
        public static readonly string SteamType = "ConnS2";
        public static readonly string PosX = "PosX";
        public static readonly string PosY = "PosY";
        public static readonly string PosZ = "PosZ";
        public static readonly string Note = "ConnectionNote";
        public static readonly string ConnectorSide = "ConnS5";
    }
}
