/*
 * Holds the code of every connection kind as a compile-time constant, and each per-kind fields
 * class repeats its code in a ConnectionCode field. Because these are const, they can be used as
 * switch case labels and attribute arguments, which the static readonly ConnectionCode fields
 * cannot.
 */
namespace TorvaTor.Databases.Constants.ConnectionFieldsUtility
{
    public static class ConnectionTypes
    {
        /// <summary>
        /// All 25 codes are distinct. A const value is copied into each calling assembly at build
        /// time, so if a code changes here, those assemblies must be rebuilt.
        /// </summary>
        public const string Electric = "E";
        public const string Gas = "G";
        public const string Steam = "S";
        public const string HotWater = "HW";
        public const string ColdWater = "CW";
        public const string HotSoftWater = "HSW";
        public const string ColdSoftWater = "CSW";
        public const string Drain = "D";
        public const string CoolLiquidIn = "CLI";
        public const string CoolLiquidOut = "CLO";
        public const string CompressedAir = "CA";
        public const string Ventilation = "V";
        public const string Condensation = "C";
        public const string HeatEmission = "HE";
        public const string DrainExhaust = "SF";
        public const string Brine = "B";
        public const string ElectricalEnergyOptimizer = "EO";
        public const string IndirectWaste = "ID";
        public const string FilteredWater = "FW";
        public const string TreatedWater = "TW";
        public const string ChilledWaterIN = "CHWI";
        public const string ChilledWaterOUT = "CHWO";
        public const string CO2 = "CO2";
        public const string ExhaustAir = "EA";
        public const string MakeUpAir = "MUA";
    }
}
