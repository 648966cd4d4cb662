/*
 * Component code kinds numbered 1 to 6. The default value 0 has no name.
 */
namespace TorvaTor.Databases.Constants.FieldConstrains
{
    public enum ComponentCodeType
    {
        Personal = 1,
        Compatible = 2,
        Real = 3,
        Official = 4,
        Consumable = 5,
        Tools = 6,
    }
}
