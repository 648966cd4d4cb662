namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table mnt_ticket_type_translation
    /// </summary>
    public static class mnt_ticket_type_translation {
        
        /// <summary>
        /// Field IDTicketType
        /// </summary>
        public const string IDTicketType = "IDTicketType";

        /// <summary>
        /// Field IDLanguage
        /// </summary>
        public const string IDLanguage = "IDLanguage";

        /// <summary>
        /// Field TicketTypeDescr
        /// </summary>
		public const string TicketTypeDescr = "TicketTypeDescr";

        /// <summary>
        /// Field DateLastModify
        /// </summary>
		public const string DateLastModify = "DateLastModify";

        /// <summary>
        /// Field UserNameModify
        /// </summary>
        public const string UserNameModify = "UserNameModify";

        
        /// <summary>
        /// Column names of mnt_ticket_type_translation, keyed by ticket type and language. A fresh
        /// list is returned per read.
        /// </summary>
        public static List<string> AllFields {
            get {
                // The two key columns come first, followed by the translated text and the audit
                // pair.
                return new List<string> {
					IDTicketType,
					IDLanguage,
					TicketTypeDescr,
					DateLastModify,
					UserNameModify
				};
            }
        }
	}
}
