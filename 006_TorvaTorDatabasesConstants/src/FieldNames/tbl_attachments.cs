namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table tbl_attachments
    /// </summary>
    public static class tbl_attachments {
        
        /// <summary>
        /// Field IDAttachment
        /// </summary>
        public const string IDAttachment = "IDAttachment";

        /// <summary>
        /// Field AttachmentDescr
        /// </summary>
        public const string AttachmentDescr = "AttachmentDescr";

        /// <summary>
        /// Field MSC3Code
        /// </summary>
		public const string MSC3Code = "MSC3Code";

        /// <summary>
        /// Field DateLastModify
        /// </summary>
		public const string DateLastModify = "DateLastModify";

        /// <summary>
        /// Field UserNameModify
        /// </summary>
		public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// Field UserCode
        /// </summary>
        public const string UserCode = "UserCode";

        /// <summary>
        /// Field IgnoreInMSC
        /// </summary>
        public const string IgnoreInMSC = "IgnoreInMSC";

        
        /// <summary>
        /// Column names of tbl_attachments. Each read returns a new list.
        /// </summary>
        public static List<string> AllFields {
            get {
                // UserCode and IgnoreInMSC are placed before the audit columns here, although they
                // are declared after them. Positional consumers follow this sequence.
                return new List<string> {
					IDAttachment,
					AttachmentDescr,
					MSC3Code,
					UserCode,
					IgnoreInMSC,
					DateLastModify,
					UserNameModify
				};
            }
        }
	}
}
