namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table tbl_additional_texts
    /// </summary>
    public static class tbl_additional_texts {

        /// <summary>
        /// Field TextCode
        /// </summary>
        public const string TextCode = "TextCode";

        /// <summary>
        /// Field IDSupplier
        /// </summary>
		public const string IDSupplier = "IDSupplier";

        /// <summary>
        /// Field IDLanguage
        /// </summary>
		public const string IDLanguage = "IDLanguage";

        /// <summary>
        /// Field Description
        /// </summary>
		public const string Description = "Description";

        /// <summary>
        /// Field Category
        /// </summary>
        public const string Category = "Category";

        /// <summary>
        /// Field DateLastModify
        /// </summary>
		public const string DateLastModify = "DateLastModify";

        /// <summary>
        /// Field UserNameModify
        /// </summary>
        public const string UserNameModify = "UserNameModify"; 


        /// <summary>
        /// Column names of tbl_additional_texts. A fresh list is returned per read.
        /// </summary>
        public static List<string> AllFields {
            get {
                // Category is placed before Description here, although it is declared after it.
                // Index-based consumers use this order.
                return new List<string> {
					TextCode,
					IDSupplier,
					IDLanguage,
					Category,
					Description,
					DateLastModify,
					UserNameModify
				};
            }
        }
	}
}
