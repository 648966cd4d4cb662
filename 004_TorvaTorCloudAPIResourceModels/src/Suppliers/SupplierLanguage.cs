/*
 * Join entry tying one supplier to one language, held by ids and by objects.
 */
using TorvaTor.Cloud.API.ResourceModels.Translations;

namespace TorvaTor.Cloud.API.ResourceModels.Suppliers
{
    public class SupplierLanguage
    {
        public long SupplierId { get; set; }
        public long LanguageId { get; set; }
        public Supplier Supplier { get; set; }
        public Language Language { get; set; }
    }
}
