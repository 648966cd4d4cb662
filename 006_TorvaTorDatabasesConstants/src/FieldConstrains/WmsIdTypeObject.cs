/*
 * Object kinds with NotSet as 0, so a value left unassigned reads as NotSet.
 */
namespace TorvaTor.Databases.Constants.FieldConstrains
{
    public enum WmsIdTypeObject
    {
        NotSet = 0,
        OrderHead = 1,
        PlanHead = 2,
    }
}
