/*
 * Field keys for indirect waste, code "ID": flow ConnR1, size ConnS1 and connection type ConnS3,
 * with ConnS2 left unnamed. Its certification flag is on ConnB1, the same key Drain uses for its
 * odor trap.
 */
namespace TorvaTor.Databases.Constants.ConnectionFieldsUtility
{
    public static class IndirectWaste
    {
        public static readonly string ConnectionCode = "ID";
        public static readonly string IndirectWasteFlow = "ConnR1";
        public static readonly string IndirectWasteSize = "ConnS1";
        public static readonly string IndirectWasteConnectionType = "ConnS3";
        public static readonly string NationalWaterRegulationCertification = "ConnB1";
        public static readonly string ConnectorSide = "ConnS5";
        public static readonly string PosX = "PosX";
        public static readonly string PosY = "PosY";
        public static readonly string PosZ = "PosZ";
        public static readonly string Note = "ConnectionNote";
    }
}
