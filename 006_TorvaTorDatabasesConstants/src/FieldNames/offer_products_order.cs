/*
 * Names the four fields of offer_products_order; AllFields returns them in declaration order as a
 * new list on each read, and IDProduct has the same value as offer_products.IDProduct.
 */
namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    public static class offer_products_order
    {
        public const string IDProduct = "IDProduct";
        public const string OrderNumber = "OrderNumber";
        public const string Quantity = "Quantity";
        public const string IsInWareHouse = "IsInWareHouse";

        public static List<string> AllFields =>
            new List<string>
                {
                    IDProduct, OrderNumber, Quantity, IsInWareHouse
                };
    }
}
