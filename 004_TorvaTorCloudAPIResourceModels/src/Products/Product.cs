/*
 * Central product record for a supplier: codes, dimensions, logistics and certification values as
 * ParameterValue objects, translated descriptions, a level, prices, connections, accessories,
 * attachments and parameters. Clone produces a shallow copy.
 */
using System;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

using TorvaTor.Cloud.API.ResourceModels.Parameters;
using TorvaTor.Cloud.API.ResourceModels.Pricelists;
using TorvaTor.Cloud.API.ResourceModels.Suppliers;
using TorvaTor.Cloud.API.ResourceModels.Translations;

namespace TorvaTor.Cloud.API.ResourceModels.Products
{
    public class Product : ICloneable
    {
        /// <summary>
        /// Five lists are created empty here. Parameters is not, so it starts null and callers must
        /// check it before use.
        /// </summary>
        public Product()
        {
            Prices = new List<Price>();
            Translations = new List<ProductTranslation>();
            Attachments = new List<Attachment>();
            Connections = new List<Connection>();
            Attachments = new List<Attachment>();
            Accessories = new List<Accessory>();
        }

        public long Id { get; set; }
        public string Code { get; set; }
        public string Model { get; set; }
        public Supplier Supplier { get; set; }
        public string Producer { get; set; }
        public string Image { get; set; }
        public string UOM { get; set; }
        /// <summary>
        /// Nullable enums with StringEnumConverter are written by name, and null stays null in
        /// JSON.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public ProductType? Type { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public ProductAccessoryType? AccessoryType { get; set; }
        public DateTime? LastModifiedOn { get; set; }

        /// <summary>
        /// Each dimension is a ParameterValue, so it carries its own unit and value type next to
        /// the text.
        /// </summary>
        public ParameterValue Height { get; set; }
        public ParameterValue Width { get; set; }
        public ParameterValue Depth { get; set; }
        public ParameterValue Weight { get; set; }
        public Translation ShortDescription { get; set; }
        public Translation Description { get; set; }
        public ParameterValue PricedBy { get; set; }
        public ParameterValue PackedBy { get; set; }
        public ParameterValue PriceQuantityBreak { get; set; }
        public ParameterValue FobCity { get; set; }
        public ParameterValue FobZipCode { get; set; }
        public ParameterValue GtinEach { get; set; }
        public ParameterValue GtinInner { get; set; }
        public ParameterValue GtinOuter { get; set; }
        public ParameterValue FreightClass { get; set; }
        public ParameterValue UL { get; set; }
        public ParameterValue CE { get; set; }
        public ParameterValue EnergyStar { get; set; }
        public List<Attachment> Attachments { get; set; }
        public Level Level { get; set; }
        public List<Price> Prices { get; set; }
        public List<Connection> Connections { get; set; }
        public List<Accessory> Accessories { get; set; }
        public bool HiddenFromSchedule { get; set; }
        public List<ProductTranslation> Translations { get; set; }
        public List<ProductParameter> Parameters { get; set; }

        /// <summary>
        /// MemberwiseClone shares every list and nested object with the source. Unlike
        /// Authorization.Clone, no list is copied, so changing Prices on the clone also changes the
        /// original.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
