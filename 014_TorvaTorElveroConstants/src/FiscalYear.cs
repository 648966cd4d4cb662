/*
 * Numbers the fiscal-year markers from one, so the default zero matches no member.
 */
namespace TorvaTor.Elvero.Constants
{
    public enum FiscalYear
    {
        StartFiscalYear = 1,
        EndFiscalYear = 2,
        IdentifyFiscalYear = 3
    }
}
