/*
 * Gives the field keys for connection kind "CLO" (ConnectionTypes.CoolLiquidOut). Its pressures
 * use the same layout as gas, steam and compressed air: nominal ConnR2, minimum ConnR3, maximum
 * ConnR4 and loss ConnR5. ConnR1 has no name here.
 */
namespace TorvaTor.Databases.Constants.ConnectionFieldsUtility
{
    public static class CLOConnectionFields
    {
        public static readonly string ConnectionCode = "CLO";
        public static readonly string Diameter = "ConnS1";
        public static readonly string NominalPressure = "ConnR2";
        public static readonly string MinPressure = "ConnR3";
        public static readonly string MaxPressure = "ConnR4";
        public static readonly string Loss = "ConnR5";
        public static readonly string PosX = "PosX";
        public static readonly string PosY = "PosY";
        public static readonly string PosZ = "PosZ";
        public static readonly string Note = "ConnectionNote";
        public static readonly string ConnectorSide = "ConnS5";
    }
}
