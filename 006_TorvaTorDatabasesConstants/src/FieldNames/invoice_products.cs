/*
 * Defines the column names of an invoice product row: identification and row ordering, catalogue
 * text, product and package dimensions, quantity, five discount slots, prices, VAT and references
 * to an imported object. AllFields returns a new list of all 42 names in declaration order, from
 * IDProduct to RifDateObject.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class invoice_products
    {
        /// <summary>
        /// This has the same text as IDProduct in order_connection and order_product_received, so a
        /// list merged from those classes repeats "IDProduct".
        /// </summary>
        public const string IDProduct = "IDProduct";
        public const string RowOrder = "RowOrder";
        public const string RowNumber = "RowNumber";
        public const string RowType = "RowType";
        public const string ProductType = "ProductType";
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
        public const string Image = "Image";
        /// <summary>
        /// The five discount names are separate constants. A sixth slot would need a new constant
        /// and a matching entry in AllFields, because that list is typed out by hand.
        /// </summary>
        public const string Discount1 = "Discount1";
        public const string Discount2 = "Discount2";
        public const string Discount3 = "Discount3";
        public const string Discount4 = "Discount4";
        public const string Discount5 = "Discount5";
        public const string UM = "UM";
        public const string Manifacture = "Manifacture";
        public const string PackageWidth = "PackageWidth";
        public const string PackageDepth = "PackageDepth";
        public const string PackageHeight = "PackageHeight";
        public const string PackageWeight = "PackageWeight";
        public const string PackageVolume = "PackageVolume";
        public const string Notes = "Notes";
        public const string IncreasedSalePrice = "IncreasedSalePrice";
        public const string DiscountedSalePrice = "DiscountedSalePrice";
        /// <summary>
        /// This has the same text as invoice_general_data.TotalPrice, so a combined column list
        /// holds it twice.
        /// </summary>
        public const string TotalPrice = "TotalPrice";
        public const string Currency = "Currency";
        /// <summary>
        /// VatCode and VatValue have the same text as the constants of the same name in
        /// invoice_vat.
        /// </summary>
        public const string VatCode = "VatCode";
        public const string VatPer = "VatPer";
        public const string VatValue = "VatValue";
        public const string ObjectTypeImport = "ObjectTypeImport";
        public const string RifCodeObject = "RifCodeObject";
        public const string RifCodeObjectHide = "RifCodeObjectHide";
        public const string RifDateObject = "RifDateObject";

        /// <summary>
        /// Each read allocates a fresh 42-entry list, so callers may change their copy without
        /// touching the constants or other callers.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return new List<string>(new string[]
                {
                    IDProduct, RowOrder, RowNumber, RowType, ProductType, Code, Model, Supplier, Producer, ShortDescription, LongDescription,
                    Width, Depth, Height, Weight, Volume, Quantity, Image, Discount1, Discount2, Discount3, Discount4, Discount5, UM, Manifacture,
                    PackageWidth, PackageDepth, PackageHeight, PackageWeight, PackageVolume, Notes, IncreasedSalePrice, DiscountedSalePrice,
                    TotalPrice, Currency, VatCode, VatPer, VatValue, ObjectTypeImport, RifCodeObject, RifCodeObjectHide, RifDateObject
                });
            }
        }
    }
}
