/*
 * Single is 1 and Group is 2. The default value 0 names neither.
 */
namespace TorvaTor.Databases.Constants.FieldConstrains
{
    public enum WmsIdTypeGroupProduct
    {
        Single = 1,
        Group = 2,
    }
}
