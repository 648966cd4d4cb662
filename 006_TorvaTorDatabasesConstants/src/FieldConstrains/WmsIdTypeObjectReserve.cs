/*
 * Reserve object kinds. NotSet is 0, the value an unassigned field holds.
 */
namespace TorvaTor.Databases.Constants.FieldConstrains
{
    public enum WmsIdTypeObjectReserve
    {
        NotSet = 0,
        Offer = 1,
        Ticket = 2,
    }
}
