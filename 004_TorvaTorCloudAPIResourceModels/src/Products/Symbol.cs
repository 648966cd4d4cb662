/*
 * A named symbol of a product, held both by object and by ProductId. Type and View have no
 * converter attribute, so they are written as numbers.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TorvaTor.Cloud.API.ResourceModels.Products
{
    public class Symbol
    {
        public long Id { get; set; }
        public Product Product { get; set; }
        public long ProductId { get; set; }
        public SymbolType Type { get; set; }
        public string Name { get; set; }
        public SymbolView View { get; set; }
    }
}
