using System;
using System.Collections.Generic;

namespace TorvaTor.Cloud.API.ResourceModels.Products
{
    /// <summary>
    /// Named group of products. MemberwiseClone copies the reference to the Products list, so
    /// adding to the clone's list also changes the original's.
    /// </summary>
    public class AccessoryGroup : ICloneable
    {
        public AccessoryGroup() => Products = new List<Product>();
        public string Name { get; set; }
        public string Description { get; set; }
        public List<Product> Products { get; set; }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
