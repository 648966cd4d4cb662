/*
 * Supplier product line identifiers; MSC5 uses a far larger number than its neighbors.
 */
namespace TorvaTor.Cloud.API.ResourceModels.Suppliers
{
    public enum ProductLine
    {
        MSC3_2k                 = 397,
        MSC4                    = 398,
        MSC5                    = 221677,
        ElveroSuite            = 399
    }
}
