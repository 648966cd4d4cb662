/*
 * A price amount tied to the pricelist it belongs to.
 */
namespace TorvaTor.Cloud.API.ResourceModels.Pricelists
{
    public class Price
    {
        public double Value { get; set; }
        public Pricelist Pricelist { get; set; }
    }
}
