namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table tbl_product_activities
    /// </summary>
    public static class tbl_product_activities {
        
        /// <summary>
        /// Field IDProduct
        /// </summary>
        public const string IDProduct = "IDProduct";

        /// <summary>
        /// Field IDActivityProduct
        /// </summary>
        public const string IDActivityProduct = "IDActivityProduct";

        /// <summary>
        /// Field ToInsertByDefault
        /// </summary>
        public const string ToInsertByDefault = "ToInsertByDefault"; 

        
        /// <summary>
        /// Column names of tbl_product_activities, linking a product to an activity product. A
        /// fresh list is returned per read.
        /// </summary>
        public static List<string> AllFields {
            get {
                // Both keys come first, followed by the ToInsertByDefault flag.
                return new List<string> {
					IDProduct,
					IDActivityProduct,
					ToInsertByDefault
				};
            }
        }
	}
}
