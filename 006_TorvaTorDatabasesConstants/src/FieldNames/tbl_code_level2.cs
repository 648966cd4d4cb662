namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table tbl_code_level2
    /// </summary>
    public static class tbl_code_level2 {
        
        /// <summary>
        /// Field CodeLevel1
        /// </summary>
        public const string CodeLevel1 = "CodeLevel1";

        /// <summary>
        /// Field CodeLevel2
        /// </summary>
        public const string CodeLevel2 = "CodeLevel2";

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
        /// Column names of tbl_code_level2. Each row extends level 1 with a second code. A fresh
        /// list is returned per read.
        /// </summary>
        public static List<string> AllFields {
            get {
                // The code columns come first in hierarchy order, then the same tail as the other
                // level tables. Keeping the tails identical lets the level tables be handled
                // alike.
                return new List<string> {
					CodeLevel1,
					CodeLevel2,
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
