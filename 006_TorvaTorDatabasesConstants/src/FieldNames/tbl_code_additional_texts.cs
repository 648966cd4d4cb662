namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table tbl_code_additional_texts
    /// </summary>
    public static class tbl_code_additional_texts {
        
        /// <summary>
        /// Field IDProduct
        /// </summary>
        public const string IDProduct = "IDProduct";

        /// <summary>
        /// Field TextCode
        /// </summary>
        public const string TextCode = "TextCode";

        /// <summary>
        /// Field IDLanguage
        /// </summary>
		public const string IDLanguage = "IDLanguage";

        /// <summary>
        /// Field IsForLongDescription
        /// </summary>
		public const string IsForLongDescription = "IsForLongDescription";

        /// <summary>
        /// Field TextOrder
        /// </summary>
		public const string TextOrder = "TextOrder";

        /// <summary>
        /// Field Description
        /// </summary>
		public const string Description = "Description";

        /// <summary>
        /// Field DateLastModify
        /// </summary>
		public const string DateLastModify = "DateLastModify";

        /// <summary>
        /// Field UserNameModify
        /// </summary>
        public const string UserNameModify = "UserNameModify"; 

        
        /// <summary>
        /// Column names of tbl_code_additional_texts. Each read returns a new list.
        /// </summary>
        public static List<string> AllFields {
            get {
                // This follows the declaration order. TextOrder sits before Description, and the
                // audit pair is last.
                return new List<string> {
					IDProduct,
					TextCode,
					IDLanguage,
					IsForLongDescription,
					TextOrder,
					Description,
					DateLastModify,
					UserNameModify
				};
            }
        }
	}
}
