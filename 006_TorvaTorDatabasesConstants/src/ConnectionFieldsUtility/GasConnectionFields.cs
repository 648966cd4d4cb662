/*
 * Field keys for gas, code "G": power ConnR1, the shared pressure layout (nominal R2, minimum R3,
 * maximum R4, loss R5) and consumption ConnR6. Diameter, type, mechanical connection type and flue
 * type take ConnS1 to ConnS4. Counting ConnectorSide's ConnS5, that fills every S key from ConnS1
 * to ConnS5.
 */
namespace TorvaTor.Databases.Constants.ConnectionFieldsUtility
{
    public static class GasConnectionFields
    {
        public static readonly string ConnectionCode = "G";
        public static readonly string Power = "ConnR1";
        public static readonly string Diameter = "ConnS1";
        public static readonly string NominalPressure = "ConnR2";
        public static readonly string MinPressure = "ConnR3";
        public static readonly string MaxPressure = "ConnR4";
        public static readonly string Loss = "ConnR5";
        public static readonly string Consumption = "ConnR6";
        public static readonly string MechanicalConnectionType = "ConnS3";
        public static readonly string FlueType = "ConnS4";
        public static readonly string Type = "ConnS2";
        public static readonly string PosX = "PosX";
        public static readonly string PosY = "PosY";
        public static readonly string PosZ = "PosZ";
        public static readonly string Note = "ConnectionNote";
        public static readonly string ConnectorSide = "ConnS5";
    }
}
