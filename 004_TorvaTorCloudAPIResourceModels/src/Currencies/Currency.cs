/*
 * Currency given by a code and a display symbol.
 */
namespace TorvaTor.Cloud.API.ResourceModels.Currencies
{
    public class Currency
    {
        public string Code { get; set; }
        public string Symbol { get; set; }
    }
}
