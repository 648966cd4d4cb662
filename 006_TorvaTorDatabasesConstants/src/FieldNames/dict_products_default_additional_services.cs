/*
 * Names the columns of a product's default additional services: a supplier code, a product code
 * and a DWG, then five service columns and a flag. AllFields lists all nine in declaration order.
 */
namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    public static class dict_products_default_additional_services
    {
        public const string SupplierCode = "SupplierCode";
        public const string ProductCode = "ProductCode";
        public const string ProductDWG = "ProductDWG";

        /// <summary>
        /// Service1 to Service5 use the same strings as order_products.Service1 to Service5, so the
        /// same column names appear in both tables.
        /// </summary>
        public const string Service1 = "Service1";
        public const string Service2 = "Service2";
        public const string Service3 = "Service3";
        public const string Service4 = "Service4";
        public const string Service5 = "Service5";
        public const string ShowActivitiesOnFather = "ShowActivitiesOnFather";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>
                {
                    SupplierCode,
                    ProductCode,
                    ProductDWG,
                    Service1,
                    Service2,
                    Service3,
                    Service4,
                    Service5,
                    ShowActivitiesOnFather,
                };
            }
        }
    }
}
