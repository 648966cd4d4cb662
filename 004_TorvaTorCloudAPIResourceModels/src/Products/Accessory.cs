using System;

namespace TorvaTor.Cloud.API.ResourceModels.Products
{
    /// <summary>
    /// Links an accessory product to a place, an order, a required flag and an optional quantity.
    /// Clone is shallow, so Product, Location and Group stay shared.
    /// </summary>
    public class Accessory : ICloneable
    {
        public int Id { get; set; }
        public Product Product { get; set; }
        public Location Location { get; set; }
        public int Order { get; set; }
        public bool Required { get; set; }
        public bool Basement { get; set; }
        public int? Quantity { get; set; }
        public string AccessoryGroupName { get; set; }
        public AccessoryGroup Group { get; set; }

        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
