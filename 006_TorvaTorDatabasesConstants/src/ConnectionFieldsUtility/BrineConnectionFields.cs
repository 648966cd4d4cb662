/*
 * Maps the brine connection kind, code "B" as in ConnectionTypes.Brine, to the field keys its
 * pressure, flow, position, note and connector side are stored under.
 */
namespace TorvaTor.Databases.Constants.ConnectionFieldsUtility
{
    public static class BrineConnectionFields
    {
        public static readonly string ConnectionCode = "B";
        public static readonly string Pressure = "ConnR1";
        public static readonly string Flow = "ConnR2";
        public static readonly string PosX = "PosX";
        public static readonly string PosY = "PosY";
        public static readonly string PosZ = "PosZ";
        public static readonly string Note = "ConnectionNote";
        public static readonly string ConnectorSide = "ConnS5";
    }
}
