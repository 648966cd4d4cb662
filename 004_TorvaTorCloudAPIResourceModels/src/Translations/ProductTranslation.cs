/*
 * Product description and short description text in one language.
 */
namespace TorvaTor.Cloud.API.ResourceModels.Translations
{
    public class ProductTranslation
    {
        public string Description { get; set; }
        public string ShortDescription { get; set; }

        public Language Language { get; set; }
    }
}
