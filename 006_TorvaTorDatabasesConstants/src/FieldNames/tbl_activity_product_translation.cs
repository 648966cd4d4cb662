namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table tbl_activity_product_translation
    /// </summary>
    public static class tbl_activity_product_translation {
        
        /// <summary>
        /// Field IDActivityProduct
        /// </summary>
        public const string IDActivityProduct = "IDActivityProduct";

        /// <summary>
        /// Field IDLanguage
        /// </summary>
        public const string IDLanguage = "IDLanguage";

        /// <summary>
        /// Field ActivityProductDescr
        /// </summary>
		public const string ActivityProductDescr = "ActivityProductDescr";

        /// <summary>
        /// Field DateLastModify
        /// </summary>
		public const string DateLastModify = "DateLastModify";

        /// <summary>
        /// Field UserNameModify
        /// </summary>
        public const string UserNameModify = "UserNameModify";

        
        /// <summary>
        /// Column names of tbl_activity_product_translation, keyed by activity product and
        /// language. A fresh list is returned per read.
        /// </summary>
        public static List<string> AllFields {
            get {
                // The keys come before the translated description, and the audit columns come
                // last.
                return new List<string> {
					IDActivityProduct,
					IDLanguage,
					ActivityProductDescr,
					DateLastModify,
					UserNameModify
				};
            }
        }
	}
}
