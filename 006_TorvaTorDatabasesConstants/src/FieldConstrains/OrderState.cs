/*
 * Order states 0 to 6 without gaps. InProcessing is 0, so it is the default value.
 */
namespace TorvaTor.Databases.Constants.FieldConstrains
{
    public enum OrderState
    {
        InProcessing = 0,
        Submitted = 1,
        Delivery = 2,
        Closed = 3,
        Canceled = 4,
        DeliveredPartial = 5,
        Temp = 6,
    }
}
