/*
 * Order product kinds 1 to 3. The default value 0 is unnamed.
 */
namespace TorvaTor.Databases.Constants.FieldConstrains
{
    public enum OrderProductType
    {
        ProductNormal = 1,
        ProductSpecial = 2,
        Component = 3,
    }
}
