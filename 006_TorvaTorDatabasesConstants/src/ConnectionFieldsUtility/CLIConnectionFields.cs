/*
 * Lists the field keys for connection kind "CLI" (ConnectionTypes.CoolLiquidIn): pipe size,
 * refrigerant data, pressures and two flags, plus the position, note and connector-side keys that
 * every per-kind class in this folder carries.
 */
namespace TorvaTor.Databases.Constants.ConnectionFieldsUtility
{
    public static class CLIConnectionFields
    {
        public static readonly string ConnectionCode = "CLI";
        public static readonly string Diameter = "ConnS1";
        /// <summary>
        /// The numbered keys here run ConnR1 to ConnR7 with no gaps. A new value needs an unused
        /// key, because two names sharing one key cannot be told apart by code that works with
        /// these strings.
        /// </summary>
        public static readonly string RefCapacity = "ConnR1";
        public static readonly string EvapTemp = "ConnR2";
        public static readonly string Flow = "ConnR3";
        public static readonly string MinimalPressure = "ConnR4";
        public static readonly string MaximalPressure = "ConnR5";
        public static readonly string LossofPressure = "ConnR6";
        public static readonly string RefrigerantMass = "ConnR7";
        public static readonly string RefrigerantCompressorRemote = "ConnB1";
        public static readonly string RefrigerationDefrostDrain = "ConnB2";
        public static readonly string Type = "ConnS2";
        public static readonly string PosX = "PosX";
        public static readonly string PosY = "PosY";
        public static readonly string PosZ = "PosZ";
        public static readonly string Note = "ConnectionNote";
        public static readonly string ConnectorSide = "ConnS5";
    }
}
