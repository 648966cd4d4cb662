/*
 * Accessory placement kinds; the values are sparse, skipping 1 and 4.
 */
namespace TorvaTor.Cloud.API.ResourceModels.Products
{
    public enum ProductAccessoryType
    {
        Unknown = 0,
        Fixed = 2,
        Shiftable = 3,
        Invisible = 5,
        Rotatable = 6
    }
}
