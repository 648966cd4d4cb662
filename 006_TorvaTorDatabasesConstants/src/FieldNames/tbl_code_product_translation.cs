namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table tbl_code_product_translation
    /// </summary>
    public static class tbl_code_product_translation {
        
        /// <summary>
        /// Field IDProduct
        /// </summary>
        public const string IDProduct = "IDProduct";

        /// <summary>
        /// Field IDLanguage
        /// </summary>
		public const string IDLanguage = "IDLanguage";

        /// <summary>
        /// Field ShortDescription
        /// </summary>
		public const string ShortDescription = "ShortDescription";

        /// <summary>
        /// Field LongDescription
        /// </summary>
		public const string LongDescription = "LongDescription";

        /// <summary>
        /// Field DateLastModify
        /// </summary>
		public const string DateLastModify = "DateLastModify";

        /// <summary>
        /// Field UserNameModify
        /// </summary>
		public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// Field IsUserEntry
        /// </summary>
		public const string IsUserEntry = "IsUserEntry";

        /// <summary>
        /// Field IsComponent
        /// </summary>
        public const string IsComponent = "IsComponent";

        
        /// <summary>
        /// Column names of tbl_code_product_translation, keyed by product and language. Each read
        /// returns a fresh list.
        /// </summary>
        public static List<string> AllFields {
            get {
                // The short and long descriptions follow the keys, then the audit pair and the two
                // flags.
                return new List<string> {
					IDProduct,
					IDLanguage,
					ShortDescription,
					LongDescription,
					DateLastModify,
					UserNameModify,
					IsUserEntry,
					IsComponent
				};
            }
        }
	}
}
