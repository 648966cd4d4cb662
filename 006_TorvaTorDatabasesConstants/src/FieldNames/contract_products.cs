/*
 * Maps each column of a contract product row to the exact string stored for it, so callers refer
 * to columns through constants instead of literals. AllFields gathers all 33 constants into one
 * list that a caller can take as the full column set.
 */
namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    public static class contract_products
    {
        public const string IDProduct = "IDProduct";
        public const string SerialNumberProduct = "SerialNumberProduct";
        public const string ProductCode = "ProductCode";
        public const string ProductDescription = "ProductDescription";
        public const string Zone = "Zone";
        public const string Pos = "Pos";
        public const string Model = "Model";
        public const string Supplier = "Supplier";
        public const string Producer = "Producer";
        public const string Width = "Width";
        public const string Depth = "Depth";
        public const string Height = "Height";
        public const string Weight = "Weight";
        public const string Volume = "Volume";
        public const string Quantity = "Quantity";
        public const string Image = "Image";
        public const string DWG = "DWG";
        /// <summary>
        /// The stored name is "NoPrintable", without the underscore in the constant name, while
        /// order_products.No_Printable keeps the underscore in its string, so the two tables cannot
        /// share one literal for this column.
        /// </summary>
        public const string No_Printable = "NoPrintable";
        public const string Note = "Note";
        public const string RowType = "RowType";
        public const string ProductType = "ProductType";
        public const string RowNumber = "RowNumber";
        /// <summary>
        /// FatherID and ActivityFatherID are separate columns with separate strings; both appear in
        /// AllFields, with ActivityFatherID placed last.
        /// </summary>
        public const string FatherID = "FatherID";
        public const string ActivityFatherID = "ActivityFatherID";
        public const string WarrantyExpirationData = "WarrantyExpirationData";
        public const string PNCProduct = "PNCProduct";
        public const string LongDescription = "LongDescription";
        public const string ManuallyChangedReduction = "ManuallyChangedReduction";
        public const string Reduction = "Reduction";
        public const string TotalHours = "TotalHours";
        public const string PositionNumberFreezed = "PositionNumberFreezed";
        public const string IsAlternative = "IsAlternative";
        public const string ShowOnFather = "ShowOnFather";

        /// <summary>
        /// A new list is built on each read, so a caller may add or remove entries without changing
        /// what the next caller gets, at the price of one allocation per read.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                // The order here is not the declaration order: RowType and RowNumber follow Image,
                // DWG comes after them, and ActivityFatherID comes last. Any code that pairs
                // columns by position must follow this list, not the constants above. Each of the
                // 33 constants appears exactly once.
                return new List<string>
                {
                    contract_products.IDProduct, 
                    contract_products.SerialNumberProduct, 
                    contract_products.ProductCode, 
                    contract_products.ProductDescription, 
                    contract_products.Zone, 
                    contract_products.Pos, 
                    contract_products.Model, 
                    contract_products.Supplier, 
                    contract_products.Producer, 
                    contract_products.Width, 
                    contract_products.Depth, 
                    contract_products.Height, 
                    contract_products.Weight, 
                    contract_products.Volume, 
                    contract_products.Quantity,
                    contract_products.Image,
                    contract_products.RowType,
                    contract_products.RowNumber,
                    contract_products.DWG,
                    contract_products.FatherID,
                    contract_products.WarrantyExpirationData,
                    contract_products.PNCProduct,
                    contract_products.No_Printable,
                    contract_products.Note,
                    contract_products.LongDescription,
                    contract_products.ManuallyChangedReduction,
                    contract_products.Reduction,
                    contract_products.TotalHours,
                    contract_products.ProductType,
                    contract_products.IsAlternative,
                    contract_products.PositionNumberFreezed,
                    contract_products.ShowOnFather,
                    contract_products.ActivityFatherID
                };
            }
        }
    }
}
