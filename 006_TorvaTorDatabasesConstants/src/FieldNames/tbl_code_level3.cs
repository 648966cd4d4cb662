namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table tbl_code_level3
    /// </summary>
    public static class tbl_code_level3 {
        
        /// <summary>
        /// Field CodeLevel1
        /// </summary>
        public const string CodeLevel1 = "CodeLevel1";

        /// <summary>
        /// Field CodeLevel2
        /// </summary>
		public const string CodeLevel2 = "CodeLevel2";

        /// <summary>
        /// Field CodeLevel3
        /// </summary>
        public const string CodeLevel3 = "CodeLevel3";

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
        /// Column names of tbl_code_level3. The key holds all three level codes plus language. Each
        /// read returns a new list.
        /// </summary>
        public static List<string> AllFields {
            get {
                // The three code columns come first in ascending level order, followed by the tail
                // shared with the other level tables.
                return new List<string> {
					CodeLevel1,
					CodeLevel2,
					CodeLevel3,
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
