/*
 * Field keys for condensation, code "C": consumption ConnR1, flow ConnR2 and diameter ConnS1, plus
 * the shared keys. Its flow is on ConnR2, whereas the water classes keep flow on ConnR5.
 */
namespace TorvaTor.Databases.Constants.ConnectionFieldsUtility
{
    public static class CondensConnectionFields
    {
        public static readonly string ConnectionCode = "C";
        public static readonly string Consumption = "ConnR1";
        public static readonly string Diameter = "ConnS1";
        public static readonly string Flow = "ConnR2";
        public static readonly string PosX = "PosX";
        public static readonly string PosY = "PosY";
        public static readonly string PosZ = "PosZ";
        public static readonly string Note = "ConnectionNote";
        public static readonly string ConnectorSide = "ConnS5";
    }
}
