/*
 * Maps one row of the catalogue table shared by all suppliers onto a typed object. The DBTable
 * attribute names the table, and each property's DBColumn attribute names its field through the
 * constants in TableNames and tbl_products. The constructor only hands the provider to the
 * EntityWithID base. The class has no logic of its own: every member is an auto-property bound to
 * one column.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldConstrains;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Brands.Entities
{
    /// <summary>
    /// A product of a supplier's catalogue (tbl_products, shared by all suppliers).
    /// </summary>
    [DBTable(TableNames.tbl_products)]
    public class TblSupplierProductsEntity : EntityWithID
    {
        public TblSupplierProductsEntity(DataBaseProvider provider) : base(provider)
        {
        }

        /// <summary>
        /// Because tbl_products is shared by all suppliers, this column is what tells one
        /// supplier's products from another's, so reading a single catalogue depends on it.
        /// </summary>
        [DBColumn(tbl_products.IDSupplier)]
        public long IdSupplier { get; set; }

        [DBColumn(tbl_products.IsUser)]
        public bool IsUser { get; set; }

        /// <summary>
        /// The property name and the column constant differ here (CodeProduct against ProductCode),
        /// as they do for Image, the Pack* sizes, the Max* sizes, DefaultQuantity, SwShelf and
        /// NoPrintable. The attribute, not the property name, decides the column, so renaming a
        /// property keeps the mapping while changing a constant moves it.
        /// </summary>
        [DBColumn(tbl_products.ProductCode)]
        public string CodeProduct { get; set; }

        [DBColumn(tbl_products.Model)]
        public string Model { get; set; }

        [DBColumn(tbl_products.ExplainCode)]
        public string ExplainCode { get; set; }

        [DBColumn(tbl_products.RealCode)]
        public string RealCode { get; set; }

        [DBColumn(tbl_products.Level1)]
        public string CodeLevel1 { get; set; }

        [DBColumn(tbl_products.Level2)]
        public string CodeLevel2 { get; set; }

        [DBColumn(tbl_products.Level3)]
        public string CodeLevel3 { get; set; }

        [DBColumn(tbl_products.Level4)]
        public string CodeLevel4 { get; set; }

        [DBColumn(tbl_products.ProductDWG)]
        public string ProductDWG { get; set; }

        [DBColumn(tbl_products.ProductImage)]
        public string Image { get; set; }

        /// <summary>
        /// Four groups of sizes follow: the product itself, its package, the Max* limits and the
        /// RealDWG* sizes. Each is a separate column, and nothing here keeps them consistent with
        /// one another.
        /// </summary>
        [DBColumn(tbl_products.Width)]
        public double Width { get; set; }

        [DBColumn(tbl_products.Depth)]
        public double Depth { get; set; }

        [DBColumn(tbl_products.Height)]
        public double Height { get; set; }

        [DBColumn(tbl_products.Weight)]
        public double Weight { get; set; }

        [DBColumn(tbl_products.Volume)]
        public double Volume { get; set; }

        [DBColumn(tbl_products.PackageWidth)]
        public double PackWidth { get; set; }

        [DBColumn(tbl_products.PackageDepth)]
        public double PackDepth { get; set; }

        [DBColumn(tbl_products.PackageHeight)]
        public double PackHeight { get; set; }

        [DBColumn(tbl_products.PackageWeight)]
        public double PackWeight { get; set; }

        [DBColumn(tbl_products.PackageVolume)]
        public double PackVolume { get; set; }

        [DBColumn(tbl_products.MAXWidth)]
        public double MaxWidth { get; set; }

        [DBColumn(tbl_products.MAXDepth)]
        public double MaxDepth { get; set; }

        [DBColumn(tbl_products.MAXHeight)]
        public double MaxHeight { get; set; }

        [DBColumn(tbl_products.RealDWGWidth)]
        public double RealDWGWidth { get; set; }

        [DBColumn(tbl_products.RealDWGDepth)]
        public double RealDWGDepth { get; set; }

        [DBColumn(tbl_products.RealDWGHeight)]
        public double RealDWGHeight { get; set; }

        [DBColumn(tbl_products.ProductSKU)]
        public string ProductSKU { get; set; }

        [DBColumn(tbl_products.FreightClass)]
        public string FreightClass { get; set; }

        [DBColumn(tbl_products.UM)]
        public string UM { get; set; }

        [DBColumn(tbl_products.Manufacture)]
        public string Manufacture { get; set; }

        [DBColumn(tbl_products.DefaultQty)]
        public double DefaultQuantity { get; set; }

        /// <summary>
        /// These are the two enum-typed columns, so changing the members or values of AccessoryType
        /// or DistAng changes what the stored values mean.
        /// </summary>
        [DBColumn(tbl_products.AccessoryType)]
        public AccessoryType AccessoryType { get; set; }

        [DBColumn(tbl_products.DistAng)]
        public DistAng DistAng { get; set; }

        [DBColumn(tbl_products.SwLibrary)]
        public bool SwLibrary { get; set; }

        [DBColumn(tbl_products.SwFloorGrate)]
        public bool SwFloorGrate { get; set; }

        [DBColumn(tbl_products.SwShelfs)]
        public bool SwShelf { get; set; }

        [DBColumn(tbl_products.SwHoods)]
        public bool SwHoods { get; set; }

        [DBColumn(tbl_products.OutProduction)]
        public bool OutProduction { get; set; }

        [DBColumn(tbl_products.OutPricelist)]
        public bool OutPricelist { get; set; }

        [DBColumn(tbl_products.No_Printable)]
        public bool NoPrintable { get; set; }

        [DBColumn(tbl_products.InternalUse)]
        public bool InternalUse { get; set; }

        [DBColumn(tbl_products.Tags)]
        public string Tags { get; set; }

        [DBColumn(tbl_products.InternalTags)]
        public string InternalTags { get; set; }

        /// <summary>
        /// Deleted and ToCheck are plain flags; nothing in this class filters rows on them.
        /// </summary>
        [DBColumn(tbl_products.Deleted)]
        public bool Deleted { get; set; }

        [DBColumn(tbl_products.ToCheck)]
        public bool ToCheck { get; set; }

        /// <summary>
        /// Supplier and Producer are free text beside the numeric IdSupplier, and the entity does
        /// not tie them together.
        /// </summary>
        [DBColumn(tbl_products.Supplier)]
        public string Supplier { get; set; }

        [DBColumn(tbl_products.Producer)]
        public string Producer { get; set; }

        [DBColumn(tbl_products.RevitItem)]
        public string RevitItem { get; set; }

        [DBColumn(tbl_products.ModelFormulaFileName)]
        public string ModelFormulaFileName { get; set; }
    }
}
