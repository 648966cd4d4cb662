/*
 * Payment states with fixed numbers; Total is zero and therefore the default.
 */
namespace TorvaTor.Elvero.Constants
{
    public enum PaymentState
    {
        Total = 0,
        Partial = 1,
        NoPay = 2
    }
}
