/*
 * Order sending channels. EMail is 0, so it is the default value.
 */
namespace TorvaTor.Databases.Constants.FieldConstrains
{
    public enum OrderType
    {
        EMail = 0,
        Fax = 1,
    }
}
