/*
 * Field keys for hot soft water, code "HSW". Every key except the code matches
 * CSWConnectionFields, so ConnectionCode is the only value that tells the two kinds apart.
 */
namespace TorvaTor.Databases.Constants.ConnectionFieldsUtility
{
    public static class HSWConnectionFields
    {
        public static readonly string ConnectionCode = "HSW";
        public static readonly string Diameter = "ConnS1";
        public static readonly string Flow = "ConnR5";
        public static readonly string Temperature = "ConnR2";
        public static readonly string Pressure = "ConnR3";
        public static readonly string Heavy = "ConnR4";
        public static readonly string PosX = "PosX";
        public static readonly string PosY = "PosY";
        public static readonly string PosZ = "PosZ";
        public static readonly string Note = "ConnectionNote";
        public static readonly string ConnectorSide = "ConnS5";
    }
}
