/*
 * Lists length units, with millimeters at zero as the default.
 */
namespace TorvaTor.Elvero.Constants
{
    public enum UnitMeasure
    {
        millimeters,
        centimeters,
        meters,
        inches
    }
}
