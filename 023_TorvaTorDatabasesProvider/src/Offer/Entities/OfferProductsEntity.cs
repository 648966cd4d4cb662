/*
 * Binds rows of the offer file's products table, with each property tied to its column by DBColumn
 * and the provider passed to the base constructor. OfferSchema registers the table with the
 * identity flag on and takes the column types from these properties: doubles give Double, bools
 * give Boolean, longs, ints and enums give Integer, and strings stay untyped.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldConstrains;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Offer.Entities
{
    /// <summary>
    /// A row of the offer: a product, an accessory, a note, a title and so on.
    /// </summary>
    [DBTable(TableNames.offer_products, InOfferFile = true)]
    public class OfferProductsEntity : EntityWithID
    {
        public OfferProductsEntity(DataBaseProvider provider) : base(provider)
        {
        }

        /// <summary>
        /// RowNumber is a long with an Integer column, whereas RowOrder below is a string and gets
        /// no schema type.
        /// </summary>
        [DBColumn(offer_products.RowNumber)]
        public long RowNumber { get; set; }

        [DBColumn(offer_products.RowOrder)]
        public string RowOrder { get; set; }

        /// <summary>
        /// RowType and ProductType are enums, and TypeOf maps both to Integer columns.
        /// </summary>
        [DBColumn(offer_products.RowType)]
        public OfferRowType RowType { get; set; }

        [DBColumn(offer_products.ProductType)]
        public OfferProductType ProductType { get; set; }

        [DBColumn(offer_products.Zone)]
        public string Zone { get; set; }

        /// <summary>
        /// An int beside the string Zone, typed Integer.
        /// </summary>
        [DBColumn(offer_products.ZoneProgressive)]
        public int ZoneProgressive { get; set; }

        [DBColumn(offer_products.Pos)]
        public string Pos { get; set; }

        [DBColumn(offer_products.Code)]
        public string Code { get; set; }

        [DBColumn(offer_products.Model)]
        public string Model { get; set; }

        [DBColumn(offer_products.Supplier)]
        public string Supplier { get; set; }

        [DBColumn(offer_products.Producer)]
        public string Producer { get; set; }

        [DBColumn(offer_products.ShortDescription)]
        public string ShortDescription { get; set; }

        [DBColumn(offer_products.LongDescription)]
        public string LongDescription { get; set; }

        /// <summary>
        /// Width, Depth, Height, Weight and Volume are doubles, each with a Double column; the
        /// Package set below repeats the same five measures.
        /// </summary>
        [DBColumn(offer_products.Width)]
        public double Width { get; set; }

        [DBColumn(offer_products.Depth)]
        public double Depth { get; set; }

        [DBColumn(offer_products.Height)]
        public double Height { get; set; }

        [DBColumn(offer_products.Weight)]
        public double Weight { get; set; }

        [DBColumn(offer_products.Volume)]
        public double Volume { get; set; }

        /// <summary>
        /// Quantity is a double, so its Double column can hold fractional quantities.
        /// </summary>
        [DBColumn(offer_products.Quantity)]
        public double Quantity { get; set; }

        /// <summary>
        /// MarginValue and MarginPerc are two separate doubles.
        /// </summary>
        [DBColumn(offer_products.MarginValue)]
        public double MarginValue { get; set; }

        [DBColumn(offer_products.MarginPerc)]
        public double MarginPerc { get; set; }

        [DBColumn(offer_products.Image)]
        public string Image { get; set; }

        /// <summary>
        /// Discount1 to Discount5 are five doubles with Double columns.
        /// </summary>
        [DBColumn(offer_products.Discount1)]
        public double Discount1 { get; set; }

        [DBColumn(offer_products.Discount2)]
        public double Discount2 { get; set; }

        [DBColumn(offer_products.Discount3)]
        public double Discount3 { get; set; }

        [DBColumn(offer_products.Discount4)]
        public double Discount4 { get; set; }

        [DBColumn(offer_products.Discount5)]
        public double Discount5 { get; set; }

        /// <summary>
        /// Property Um is bound to column UM.
        /// </summary>
        [DBColumn(offer_products.UM)]
        public string Um { get; set; }

        [DBColumn(offer_products.Manufacture)]
        public string Manufacture { get; set; }

        [DBColumn(offer_products.PackageWidth)]
        public double PackageWidth { get; set; }

        [DBColumn(offer_products.PackageDepth)]
        public double PackageDepth { get; set; }

        [DBColumn(offer_products.PackageHeight)]
        public double PackageHeight { get; set; }

        [DBColumn(offer_products.PackageWeight)]
        public double PackageWeight { get; set; }

        [DBColumn(offer_products.PackageVolume)]
        public double PackageVolume { get; set; }

        /// <summary>
        /// TotalPrice is a double, typed Double.
        /// </summary>
        [DBColumn(offer_products.TotalPrice)]
        public double TotalPrice { get; set; }

        [DBColumn(offer_products.Notes)]
        public string Notes { get; set; }

        /// <summary>
        /// ForcePageBreak is a bool with a Boolean column.
        /// </summary>
        [DBColumn(offer_products.ForcePageBreak)]
        public bool ForcePageBreak { get; set; }

        [DBColumn(offer_products.DWG)]
        public string DWG { get; set; }

        /// <summary>
        /// AccessoryType and DistAng are enums, each typed Integer in the offer schema.
        /// </summary>
        [DBColumn(offer_products.AccessoryType)]
        public AccessoryType AccessoryType { get; set; }

        [DBColumn(offer_products.DistAng)]
        public DistAng DistAng { get; set; }

        [DBColumn(offer_products.ManualChangeDescription)]
        public bool ManualChangeDescription { get; set; }

        /// <summary>
        /// Property FatherId is a long bound to column FatherID and typed Integer.
        /// </summary>
        [DBColumn(offer_products.FatherID)]
        public long FatherId { get; set; }

        /// <summary>
        /// Property NoPrintable is bound to column No_Printable.
        /// </summary>
        [DBColumn(offer_products.No_Printable)]
        public bool NoPrintable { get; set; }

        /// <summary>
        /// SellKFactor, AddServCost and AddServSell are doubles with Double columns.
        /// </summary>
        [DBColumn(offer_products.SellKFactor)]
        public double SellKFactor { get; set; }

        [DBColumn(offer_products.AddServCost)]
        public double AddServCost { get; set; }

        [DBColumn(offer_products.AddServSell)]
        public double AddServSell { get; set; }

        /// <summary>
        /// DiscountModify, CostPriceModify, ListPriceModify and UnitPriceModify are four bools with
        /// Boolean columns.
        /// </summary>
        [DBColumn(offer_products.DiscountModify)]
        public bool DiscountModify { get; set; }

        [DBColumn(offer_products.CostPriceModify)]
        public bool CostPriceModify { get; set; }

        [DBColumn(offer_products.ListPriceModify)]
        public bool ListPriceModify { get; set; }

        [DBColumn(offer_products.UnitPriceModify)]
        public bool UnitPriceModify { get; set; }

        /// <summary>
        /// Service1 to Service5 are five doubles, each with a Double column.
        /// </summary>
        [DBColumn(offer_products.Service1)]
        public double Service1 { get; set; }

        [DBColumn(offer_products.Service2)]
        public double Service2 { get; set; }

        [DBColumn(offer_products.Service3)]
        public double Service3 { get; set; }

        [DBColumn(offer_products.Service4)]
        public double Service4 { get; set; }

        [DBColumn(offer_products.Service5)]
        public double Service5 { get; set; }

        /// <summary>
        /// The startup, discounted and increased prices are doubles. StartupSellPrice and
        /// IncreasedSellPrice are bound to the columns StartupSalePrice and IncreasedSalePrice.
        /// </summary>
        [DBColumn(offer_products.StartupCostPrice)]
        public double StartupCostPrice { get; set; }

        [DBColumn(offer_products.DiscountedCostPrice)]
        public double DiscountedCostPrice { get; set; }

        [DBColumn(offer_products.IncreasedCostPrice)]
        public double IncreasedCostPrice { get; set; }

        [DBColumn(offer_products.StartupSalePrice)]
        public double StartupSellPrice { get; set; }

        [DBColumn(offer_products.IncreasedSalePrice)]
        public double IncreasedSellPrice { get; set; }

        /// <summary>
        /// Currency, ListPriceCurrency and CostPriceCurrency are strings, so OfferSchema gives them
        /// no type.
        /// </summary>
        [DBColumn(offer_products.Currency)]
        public string Currency { get; set; }

        [DBColumn(offer_products.ListPrice)]
        public double ListPrice { get; set; }

        /// <summary>
        /// IsAlternative is a bool with a Boolean column.
        /// </summary>
        [DBColumn(offer_products.IsAlternative)]
        public bool IsAlternative { get; set; }

        [DBColumn(offer_products.ListPriceCurrency)]
        public string ListPriceCurrency { get; set; }

        [DBColumn(offer_products.CostPriceCurrency)]
        public string CostPriceCurrency { get; set; }
    }
}
