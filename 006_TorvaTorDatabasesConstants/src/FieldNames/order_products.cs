/*
 * Names the 77 columns of an order product row as constants. They cover identity and row position,
 * zone and description, dimensions and package dimensions, quantities and margins, discounts,
 * services, the staged cost and sale prices, currencies and document references. AllFields lists
 * every constant once, in declaration order, as a new list on each read.
 */
namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    public static class order_products
    {
         /// <summary>
         /// IDProduct and FatherID use the same strings as the contract_products columns. So do
         /// Zone, Pos, Model, Supplier, Producer, the five dimensions, Quantity, Image, DWG,
         /// RowType, RowNumber, ProductType, LongDescription, PositionNumberFreezed and
         /// IsAlternative.
         /// </summary>
         public const string IDProduct = "IDProduct";
        public const string RowOrder = "RowOrder";
        public const string RowNumber = "RowNumber";
        public const string RowType = "RowType";
        public const string ProductType = "ProductType";
        public const string Zone = "Zone";
        public const string ZoneProgressive = "ZoneProgressive";
        public const string Pos = "Pos";
        /// <summary>
        /// The product code column here is "Code" and the short text is "ShortDescription", where
        /// contract_products uses "ProductCode" and "ProductDescription".
        /// </summary>
        public const string Code = "Code";
        public const string Model = "Model";
        public const string Supplier = "Supplier";
        public const string Producer = "Producer";
        public const string ShortDescription = "ShortDescription";
        public const string LongDescription = "LongDescription";
        public const string Width = "Width";
        public const string Depth = "Depth";
        public const string Height = "Height";
        public const string Weight = "Weight";
        public const string Volume = "Volume";
        public const string Quantity = "Quantity";
        public const string QuantityReceived = "QuantityReceived";
        public const string MarginValue = "MarginValue";
        public const string MarginPerc = "MarginPerc";
        public const string Image = "Image";
        /// <summary>
        /// Discount1 to Discount5 share their strings with dict_customers_discounts.Discount1 to
        /// Discount5.
        /// </summary>
        public const string Discount1 = "Discount1";
        public const string Discount2 = "Discount2";
        public const string Discount3 = "Discount3";
        public const string Discount4 = "Discount4";
        public const string Discount5 = "Discount5";
        public const string UM = "UM";
        /// <summary>
        /// The stored string is "Manifacture", spelled differently from the constant name, so
        /// queries should be built from the constant and not from its name.
        /// </summary>
        public const string Manufacture = "Manifacture";
        /// <summary>
        /// The package dimensions repeat Width, Depth, Height, Weight and Volume with a Package
        /// prefix and are separate columns.
        /// </summary>
        public const string PackageWidth = "PackageWidth";
        public const string PackageDepth = "PackageDepth";
        public const string PackageHeight = "PackageHeight";
        public const string PackageWeight = "PackageWeight";
        public const string PackageVolume = "PackageVolume";
        public const string TotalPrice = "TotalPrice";
        public const string Notes = "Notes";
        public const string ForcePageBreak = "ForcePageBreak";
        public const string DWG = "DWG";
        public const string AccessoryType = "AccessoryType";
        public const string DistAng = "DistAng";
        public const string ManualChangeDescription = "ManualChangeDescription";
        public const string FatherID = "FatherID";
        /// <summary>
        /// Stored with the underscore as "No_Printable", while contract_products.No_Printable is
        /// stored as "NoPrintable".
        /// </summary>
        public const string No_Printable = "No_Printable";
        /// <summary>
        /// Same string as dict_suppliers.SellKFactor.
        /// </summary>
        public const string SellKFactor = "SellKFactor";
        public const string AddServCost = "AddServCost";
        public const string AddServSell = "AddServSell";
        public const string DiscountModify = "DiscountModify";
        public const string CostPriceModify = "CostPriceModify";
        public const string ListPriceModify = "ListPriceModify";
        public const string UnitPriceModify = "UnitPriceModify";
        /// <summary>
        /// Service1 to Service5 share their strings with
        /// dict_products_default_additional_services.Service1 to Service5.
        /// </summary>
        public const string Service1 = "Service1";
        public const string Service2 = "Service2";
        public const string Service3 = "Service3";
        public const string Service4 = "Service4";
        public const string Service5 = "Service5";
        /// <summary>
        /// The cost price columns are declared in the order startup, discounted, increased, and the
        /// sale price columns in the order startup, increased, discounted. AllFields keeps both
        /// orders, so positional code must not assume the two groups line up.
        /// </summary>
        public const string StartupCostPrice = "StartupCostPrice";
        public const string DiscountedCostPrice = "DiscountedCostPrice";
        public const string IncreasedCostPrice = "IncreasedCostPrice";
        public const string StartupSalePrice = "StartupSalePrice";
        public const string IncreasedSalePrice = "IncreasedSalePrice";
        public const string DiscountedSalePrice = "DiscountedSalePrice";
        public const string Currency = "Currency";
        public const string ListPrice = "ListPrice";
        public const string PositionNumberFreezed = "PositionNumberFreezed";
        public const string IsAlternative = "IsAlternative";
        public const string TagColorIndex = "TagColorIndex";
        public const string AddPriceToParent = "AddPriceToParent";
        public const string ExplainCode = "ExplainCode";
        /// <summary>
        /// ListPriceCurrency and CostPriceCurrency are columns separate from Currency.
        /// </summary>
        public const string ListPriceCurrency = "ListPriceCurrency";
        public const string CostPriceCurrency = "CostPriceCurrency";
        public const string Country = "Country";
        public const string ProjectCode = "ProjectCode";
        public const string PlanCode = "PlanCode";
        public const string DocumentName = "DocumentName";
        public const string DocumentRevision = "DocumentRevision";
        #region Properties


        /// <summary>
        /// With 77 entries in declaration order, an index into this list equals the constant's
        /// position above: IDProduct is 0 and DocumentRevision is 76.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return new List<string>
                {
                IDProduct,
        RowOrder,
        RowNumber,
        RowType,
        ProductType,
        Zone,
        ZoneProgressive,
        Pos,
        Code,
        Model,
        Supplier,
        Producer,
        ShortDescription,
        LongDescription,
        Width,
        Depth,
        Height,
        Weight,
        Volume,
        Quantity,
        QuantityReceived,
        MarginValue,
        MarginPerc,
        Image,
        Discount1,
        Discount2,
        Discount3,
        Discount4,
        Discount5,
        UM,
        Manufacture,
        PackageWidth,
        PackageDepth,
        PackageHeight,
        PackageWeight,
        PackageVolume,
        TotalPrice,
        Notes,
        ForcePageBreak,
        DWG,
        AccessoryType,
        DistAng,
        ManualChangeDescription,
        FatherID,
        No_Printable,
        SellKFactor,
        AddServCost,
        AddServSell,
        DiscountModify,
        CostPriceModify,
        ListPriceModify,
        UnitPriceModify,
        Service1,
        Service2,
        Service3,
        Service4,
        Service5,
        StartupCostPrice,
        DiscountedCostPrice,
        IncreasedCostPrice,
        StartupSalePrice,
        IncreasedSalePrice,
        DiscountedSalePrice,
        Currency,
        ListPrice,
        PositionNumberFreezed,
        IsAlternative,
        TagColorIndex,
        AddPriceToParent,
        ExplainCode,
        ListPriceCurrency,
        CostPriceCurrency,
        Country,
        ProjectCode, 
        PlanCode, 
        DocumentName, 
        DocumentRevision 
                };
            }
        }
        #endregion
    }
}
