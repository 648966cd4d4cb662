namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table tbl_code_level1
    /// </summary>
    public static class tbl_code_level1 {
        
        /// <summary>
        /// Field CodeLevel1
        /// </summary>
        public const string CodeLevel1 = "CodeLevel1";

        /// <summary>
        /// Field IDLanguage
        /// </summary>
        public const string IDLanguage = "IDLanguage";

        /// <summary>
        /// Field LevelDescr
        /// </summary>
		public const string LevelDescr = "LevelDescr";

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
        /// Field ImageFile
        /// </summary>
		public const string ImageFile = "ImageFile";

        /// <summary>
        /// Field LongDescription
        /// </summary>
		public const string LongDescription = "LongDescription";

        /// <summary>
        /// Field HyperLink
        /// </summary>
        public const string HyperLink = "HyperLink";

        
        /// <summary>
        /// Column names of tbl_code_level1, keyed by level code and language. Each read returns a
        /// new list.
        /// </summary>
        public static List<string> AllFields {
            get {
                // The image, long description and hyperlink columns come before the audit pair,
                // with IsUserEntry last, whatever order the declarations use.
                return new List<string> {
					CodeLevel1,
					IDLanguage,
					LevelDescr,
					ImageFile,
					LongDescription,
					HyperLink,
					DateLastModify,
					UserNameModify,
					IsUserEntry
				};
            }
        }
	}
}
