/*
 * Names the five fields of offer_products_invoice and returns them in declaration order through
 * AllFields, as a new list on each read.
 */
namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    public static class offer_products_invoice
    {
        /// <summary>
        /// Shares its value with offer_products.IDProduct.
        /// </summary>
        public const string IDProduct = "IDProduct";
        public const string InvoiceNumber = "InvoiceNumber";
        public const string IdentifyYear = "IdentifyYear";
        public const string InvoiceType = "InvoiceType";
        public const string Quantity = "Quantity";

        public static List<string> AllFields =>
            new List<string>
                {
                    IDProduct, InvoiceNumber, IdentifyYear, InvoiceType, Quantity
                };
    }
}
