/*
 * Document kinds 1 to 3. The default value 0 names no document.
 */
namespace TorvaTor.Databases.Constants.FieldConstrains
{
    public enum DocumentType
    {
        Offer = 1,
        ServiceContract = 2,
        Order = 3,
    }
}
