/*
 * Holds the causal codes as string constants from "27" to "32", so callers compare and store these
 * text codes instead of repeating the literals.
 */
namespace TorvaTor.Elvero.Constants
{
    public static class CausalCode
    {
        public const string CHANGE_WAREHOSUSE = "27";
        public const string SPLIT_SERIAL_NUMBER = "28";
        public const string UNION_SERIAL_NUMBER = "29";
        public const string CREATE_SERIAL_NUMBER = "30";
        public const string CARGO_MANUAL = "31";
        public const string DISCHARGE_MANUAL = "32";
    }
}
