/*
 * Product kinds; only Invisible exists, sharing the value 5 with ProductAccessoryType.Invisible.
 */
namespace TorvaTor.Cloud.API.ResourceModels.Products
{
    public enum ProductType
    {
        Invisible = 5,
    }
}
