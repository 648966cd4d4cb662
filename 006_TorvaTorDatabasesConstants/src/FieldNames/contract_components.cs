/*
 * Names the fields of contract_components as string constants and lists all 32 of them in
 * AllFields. Each value equals its member name, so the list reads the same as member names or as
 * field strings. AllFields rebuilds its list on every read and orders entries differently from the
 * declarations, pulling the price and currency fields up to follow ProductCode.
 */
namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    public static class contract_components
    {
        public const string IDComponent = "IDComponent";
        public const string SupplierCode = "SupplierCode";
        public const string ProductCode = "ProductCode";
        public const string Producer = "Producer";
        public const string Supplier = "Supplier";
        public const string ExplainCode = "ExplainCode";
        public const string RealCode = "RealCode";
        public const string Model = "Model";
        public const string ProductImage = "ProductImage";
        public const string Width = "Width";
        public const string Depth = "Depth";
        public const string Height = "Height";
        public const string Weight = "Weight";
        public const string Volume = "Volume";
        public const string UM = "UM";
        /// <summary>
        /// Each price has its own currency field beside it: CostCurrency goes with CostPrice and
        /// ListPriceCurrency with ListPrice, while Price has no currency field of its own here.
        /// offer_products names its cost currency "CostPriceCurrency" instead of "CostCurrency".
        /// </summary>
        public const string CostCurrency = "CostCurrency";
        public const string CostPrice = "CostPrice";
        public const string ListPriceCurrency = "ListPriceCurrency";
        public const string ListPrice = "ListPrice";
        public const string Price = "Price";
        /// <summary>
        /// contract_components.Manufacture has the value "Manufacture", while
        /// offer_products.Manufacture has "Manifacture", so the same member name maps to different
        /// strings in the two classes.
        /// </summary>
        public const string Manufacture = "Manufacture";
        public const string ShortDescription = "ShortDescription";
        public const string LongDescription = "LongDescription";
        public const string PackageWidth = "PackageWidth";
        public const string PackageDepth = "PackageDepth";
        public const string PackageHeight = "PackageHeight";
        public const string PackageWeight = "PackageWeight";
        public const string PackageVolume = "PackageVolume";
        public const string ComponentType = "ComponentType";
        public const string OutProduction = "OutProduction";
        public const string OutPricelist = "OutPricelist";
        public const string No_Printable = "No_Printable";

        /// <summary>
        /// Code that depends on a field's position must follow this order, not the order of the
        /// declarations above. For example, ListPriceCurrency is fourth here but eighteenth among
        /// the declarations, and Supplier is ninth here but fifth above.
        /// </summary>
        public static List<string> AllFields => new List<string>
        {
            IDComponent,
            SupplierCode,
            ProductCode,
            ListPriceCurrency,
            ListPrice,
            CostCurrency,
            CostPrice,
            Price,
            Supplier,
            ShortDescription,
            LongDescription,
            Producer,
            ExplainCode,
            RealCode,
            Model,
            ProductImage,
            Width,
            Depth,
            Height,
            Weight,
            Volume,
            UM,
            Manufacture,
            PackageWidth,
            PackageDepth,
            PackageHeight,
            PackageWeight,
            PackageVolume,
            ComponentType,
            OutProduction,
            OutPricelist,
            No_Printable
        };
    }
}
