namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table tbl_code_attachments
    /// </summary>
    public static class tbl_code_attachments {
        
        /// <summary>
        /// Field IDProduct
        /// </summary>
        public const string IDProduct = "IDProduct";

        /// <summary>
        /// Field IDAttachmentCategory
        /// </summary>
        public const string IDAttachmentCategory = "IDAttachmentCategory";

        /// <summary>
        /// Field IDLanguage
        /// </summary>
		public const string IDLanguage = "IDLanguage";

        /// <summary>
        /// Field URL
        /// </summary>
		public const string URL = "URL";

        /// <summary>
        /// Field DateLastUpdate
        /// </summary>
		public const string DateLastUpdate = "DateLastUpdate";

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
        /// Column names of tbl_code_attachments. Each read returns a separate list.
        /// </summary>
        public static List<string> AllFields {
            get {
                // Both DateLastUpdate and DateLastModify are listed, so they are two distinct
                // columns. IsUserEntry is the final entry.
                return new List<string> {
					IDProduct,
					IDAttachmentCategory,
					IDLanguage,
					URL,
					DateLastUpdate,
					DateLastModify,
					UserNameModify,
					IsUserEntry
				};
            }
        }
	}
}
