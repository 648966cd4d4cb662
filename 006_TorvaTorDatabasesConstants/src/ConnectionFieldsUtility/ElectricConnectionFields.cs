/*
 * Field keys for electric connections, code "E", the largest set in this folder. It uses ten
 * numbered values ConnR1 to ConnR10, the keys ConnS1 to ConnS4 next to the shared ConnS5 connector
 * side, and five flags ConnB1 to ConnB5, with no gaps in any group.
 */
namespace TorvaTor.Databases.Constants.ConnectionFieldsUtility
{
    public static class ElectricConnectionFields
    {
        public static readonly string ConnectionCode = "E";
        public static readonly string Power = "ConnR1";
        public static readonly string Volts = "ConnR2";
        public static readonly string Ampere = "ConnR3";
        public static readonly string Frequency = "ConnR4";
        public static readonly string MinCktAmpacity = "ConnR5";
        public static readonly string MaxOvercurrentProtection = "ConnR6";
        public static readonly string NumberofPoles = "ConnR7";
        public static readonly string ApparentPower = "ConnR8";
        public static readonly string StartUpCurrent = "ConnR9";
        /// <summary>
        /// An ordinal string sort places "ConnR10" between "ConnR1" and "ConnR2", so a list ordered
        /// by key does not follow the numeric order of the slots.
        /// </summary>
        public static readonly string OperationalCurrent = "ConnR10";
        public static readonly string Phase = "ConnS1";
        public static readonly string ConnPlug = "ConnS2";
        public static readonly string DigitalInterface = "ConnS3";
        /// <summary>
        /// ConnS4 is the last free S key before ConnectorSide's ConnS5, so a new text value for
        /// this kind has no unused S key left in the range ConnS1 to ConnS5.
        /// </summary>
        public static readonly string ElectricConnectionType = "ConnS4";
        public static readonly string ConnConduit = "ConnB1";
        public static readonly string MainSwitchIntegrated = "ConnB2";
        public static readonly string PotentialEqualisation = "ConnB3";
        public static readonly string VoltFreeConn = "ConnB4";
        public static readonly string NoLoadPowerDraw = "ConnB5";
        public static readonly string PosX = "PosX";
        public static readonly string PosY = "PosY";
        public static readonly string PosZ = "PosZ";
        public static readonly string Note = "ConnectionNote";
        public static readonly string ConnectorSide = "ConnS5";
    }
}
