/*
 * Level name text in one language.
 */
using TorvaTor.Cloud.API.ResourceModels.Translations;

namespace TorvaTor.Cloud.API.ResourceModels.Products
{
    public class LevelTranslation
    {
        public string Name { get; set; }

        public Language Language { get; set; }
    }
}
