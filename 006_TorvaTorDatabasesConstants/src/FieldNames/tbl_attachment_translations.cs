namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table tbl_attachment_translations
    /// </summary>
    public static class tbl_attachment_translations {
        
        /// <summary>
        /// Field IDAttachment
        /// </summary>
        public const string IDAttachment = "IDAttachment";

        /// <summary>
        /// Field IDLanguage
        /// </summary>
        public const string IDLanguage = "IDLanguage";

        /// <summary>
        /// Field AttachmentDescr
        /// </summary>
		public const string AttachmentDescr = "AttachmentDescr";

        /// <summary>
        /// Field DateLastModify
        /// </summary>
		public const string DateLastModify = "DateLastModify";

        /// <summary>
        /// Field UserNameModify
        /// </summary>
        public const string UserNameModify = "UserNameModify";

        
        /// <summary>
        /// Column names of tbl_attachment_translations, keyed by attachment and language. A fresh
        /// list is returned per read.
        /// </summary>
        public static List<string> AllFields {
            get {
                // Both keys come first, then the description, then the audit pair.
                return new List<string> {
					IDAttachment,
					IDLanguage,
					AttachmentDescr,
					DateLastModify,
					UserNameModify
				};
            }
        }
	}
}
