/*
 * Analysis kinds. Offer is 0, so it is also the enum's default value.
 */
namespace TorvaTor.Databases.Constants.FieldConstrains
{
    public enum AnalysisType
    {
        Offer = 0,
        Suppliers = 1,
    }
}
