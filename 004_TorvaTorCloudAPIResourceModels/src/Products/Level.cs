/*
 * A node in a supplier's level tree, found through a nullable ParentId, with an order value, a
 * name and per-language translations. Translations starts as an empty list.
 */
using System.Collections.Generic;

using TorvaTor.Cloud.API.ResourceModels.Suppliers;
using TorvaTor.Cloud.API.ResourceModels.Translations;

namespace TorvaTor.Cloud.API.ResourceModels.Products
{
    public class Level
    {
        public Level()
        {
            Translations = new List<LevelTranslation>();
        }

        public long Id { get; set; }
        public long? ParentId { get; set; }
        public Translation Name { get; set; }
        public Supplier Supplier { get; set; }
        public int Order { get; set; }
        public List<LevelTranslation> Translations { get; set; }
    }
}
