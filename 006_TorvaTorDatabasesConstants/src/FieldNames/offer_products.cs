/*
 * Defines the field name strings of offer_products as a wide row of product data. It covers
 * position and grouping, identity codes, sizes and package sizes, quantity and margins, five
 * discounts and five services, cost and sale prices at startup, discounted and increased stages,
 * currencies, energy efficiency data and TPA_ price fields. AllFields returns a new list on each
 * read and keeps the declared order among the entries it holds. Manufacture's value is
 * "Manifacture", and the TPA_ members are upper case while their values are mixed case.
 */
namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    public static class offer_products
    {
        /// <summary>
        /// IDProduct shares its value with the IDProduct constants in offer_products_invoice,
        /// offer_products_order and the connection and attachment classes, so one string names the
        /// product field in all of them.
        /// </summary>
        public const string IDProduct = "IDProduct";
        /// <summary>
        /// RowOrder, RowNumber and RowType are three separate fields and lead AllFields right after
        /// IDProduct.
        /// </summary>
        public const string RowOrder = "RowOrder";
        public const string RowNumber = "RowNumber";
        public const string RowType = "RowType";
        public const string ProductType = "ProductType";
        public const string Zone = "Zone";
        public const string ZoneProgressive = "ZoneProgressive";
        public const string Pos = "Pos";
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
        public const string MarginValue = "MarginValue";
        public const string MarginPerc = "MarginPerc";
        public const string Image = "Image";
        /// <summary>
        /// Discount1 to Discount5 and Service1 to Service5 build their values as prefix plus
        /// number: "Discount" + 2 gives "Discount2".
        /// </summary>
        public const string Discount1 = "Discount1";
        public const string Discount2 = "Discount2";
        public const string Discount3 = "Discount3";
        public const string Discount4 = "Discount4";
        public const string Discount5 = "Discount5";
        public const string UM = "UM";
        public const string LangCode = "LangCode";
        /// <summary>
        /// The value is "Manifacture", while contract_components.Manufacture has "Manufacture", so
        /// the same member name maps to different strings in the two classes.
        /// </summary>
        public const string Manufacture = "Manifacture";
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
        public const string No_Printable = "No_Printable";
        /// <summary>
        /// SellKFactor has the same value as offer_offer_supplier.SellKFactor.
        /// </summary>
        public const string SellKFactor = "SellKFactor";
        public const string AddServCost = "AddServCost";
        public const string AddServSell = "AddServSell";
        /// <summary>
        /// DiscountModify, CostPriceModify, ListPriceModify and UnitPriceModify are four separate
        /// fields, declared and listed together.
        /// </summary>
        public const string DiscountModify = "DiscountModify";
        public const string CostPriceModify = "CostPriceModify";
        public const string ListPriceModify = "ListPriceModify";
        public const string UnitPriceModify = "UnitPriceModify";
        public const string Service1 = "Service1";
        public const string Service2 = "Service2";
        public const string Service3 = "Service3";
        public const string Service4 = "Service4";
        public const string Service5 = "Service5";
        /// <summary>
        /// The six price fields pair a cost and a sale price for each of three stages: Startup,
        /// Discounted and Increased. The cost fields are declared Startup, Discounted, Increased,
        /// but the sale fields are declared Startup, Increased, Discounted, and AllFields keeps
        /// that order.
        /// </summary>
        public const string StartupCostPrice = "StartupCostPrice";
        public const string DiscountedCostPrice = "DiscountedCostPrice";
        public const string IncreasedCostPrice = "IncreasedCostPrice";
        public const string StartupSalePrice = "StartupSalePrice";
        public const string IncreasedSalePrice = "IncreasedSalePrice";
        public const string DiscountedSalePrice = "DiscountedSalePrice";
        /// <summary>
        /// Currency, ListPriceCurrency and CostPriceCurrency are three distinct currency fields;
        /// contract_components names its cost currency "CostCurrency", not "CostPriceCurrency".
        /// </summary>
        public const string Currency = "Currency";
        public const string ListPrice = "ListPrice";
        public const string PositionNumberFreezed = "PositionNumberFreezed";
        public const string IsAlternative = "IsAlternative";
        public const string TagColorIndex = "TagColorIndex";
        public const string AddPriceToParent = "AddPriceToParent";
        public const string ExplainCode = "ExplainCode";
        public const string ListPriceCurrency = "ListPriceCurrency";
        public const string CostPriceCurrency = "CostPriceCurrency";
        public const string Country = "Country";
        public const string StockNumber = "StockNumber";
        /// <summary>
        /// The energy efficiency and net usable volume fields come with unit fields
        /// (NetUsableVolumeUM, AnnualEnergyConsumptionUM), ConnectedAcc variants and two
        /// IsAccessoryFamilyGroup flags.
        /// </summary>
        public const string EnergyEfficiencyRating = "EnergyEfficiencyRating";
        public const string EnergyEfficiencyClimateClass = "EnergyEfficiencyClimateClass";
        public const string EnergyEfficiencyConnectedAcc = "EnergyEfficiencyConnectedAcc";
        public const string NetUsableVolumeConnectedAcc = "NetUsableVolumeConnectedAcc";
        public const string NetUsableVolume = "NetUsableVolume";
        public const string NetUsableVolumeUM = "NetUsableVolumeUM";
        public const string NetUsableVolumeConnectedAccID = "NetUsableVolumeConnectedAccID";
        public const string EnergyEfficiencyRatingConnectedAccID = "EnergyEfficiencyRatingConnectedAccID";
        public const string AnnualEnergyConsumption = "AnnualEnergyConsumption";
        public const string AnnualEnergyConsumptionUM = "AnnualEnergyConsumptionUM";
        public const string IsAccessoryFamilyGroup = "IsAccessoryFamilyGroup";
        public const string IsAccessoryFamilyGroupNUV = "IsAccessoryFamilyGroupNUV";
        public const string DefaultEnergyEfficiencyRating = "DefaultEnergyEfficiencyRating";

        /// <summary>
        /// Each TPA_ value is the matching plain field name with "TPA_" in front, for example
        /// "TPA_" + "StartupCostPrice" gives "TPA_StartupCostPrice". A string built from the
        /// upper-case member name, "TPA_STARTUP_COST_PRICE", would not equal the value.
        /// </summary>
        public const string TPA_STARTUP_COST_PRICE = "TPA_StartupCostPrice";
        public const string TPA_STARTUP_SALE_PRICE = "TPA_StartupSalePrice";

        public const string TPA_DISCOUNTED_COST_PRICE = "TPA_DiscountedCostPrice";
        public const string TPA_DISCOUNTED_SALE_PRICE = "TPA_DiscountedSalePrice";

        public const string TPA_INCREASED_COST_PRICE = "TPA_IncreasedCostPrice";
        public const string TPA_INCREASED_SALE_PRICE = "TPA_IncreasedSalePrice";
        
        /// <summary>
        /// TPA_TOTAL_PRICE and TPA_LIST_PRICE follow the same rule, prefixing TotalPrice and
        /// ListPrice.
        /// </summary>
        public const string TPA_TOTAL_PRICE = "TPA_TotalPrice";
        public const string TPA_LIST_PRICE = "TPA_ListPrice";


        /// <summary>
        /// AllFields ends with the eight TPA_ names, with cost before sale within each stage, so
        /// these are the last positions for any positional mapping.
        /// </summary>
        public static List<string> AllFields
            => new List<string>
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
                       StockNumber,
                       TPA_STARTUP_COST_PRICE,
                       TPA_STARTUP_SALE_PRICE,
                       TPA_DISCOUNTED_COST_PRICE,
                       TPA_DISCOUNTED_SALE_PRICE,
                       TPA_INCREASED_COST_PRICE,
                       TPA_INCREASED_SALE_PRICE,
                       TPA_TOTAL_PRICE,
                       TPA_LIST_PRICE
                   };
    }
}
