/*
 * Field keys for cold soft water, code "CSW". Flow is ConnR5 even though it is declared first,
 * since declaration order has no effect on the values. HSWConnectionFields uses the identical key
 * layout.
 */
namespace TorvaTor.Databases.Constants.ConnectionFieldsUtility
{
    public static class CSWConnectionFields
    {
        public static readonly string ConnectionCode = "CSW";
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
