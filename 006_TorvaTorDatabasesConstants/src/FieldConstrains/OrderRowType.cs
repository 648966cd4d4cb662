/*
 * Order row kinds 1 to 3. The default value 0 is unnamed.
 */
namespace TorvaTor.Databases.Constants.FieldConstrains
{
    public enum OrderRowType
    {
        Product = 1,
        Component = 2,
        Note = 3,
    }
}
