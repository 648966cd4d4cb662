namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table mnt_ticket_type_category
    /// </summary>
    public static class mnt_ticket_type_category {
        
        /// <summary>
        /// Field IDCategory
        /// </summary>
        public const string IDCategory = "IDCategory";

        /// <summary>
        /// Field IDTicketType
        /// </summary>
        public const string IDTicketType = "IDTicketType";

        /// <summary>
        /// Field DateLastModify
        /// </summary>
		public const string DateLastModify = "DateLastModify";

        /// <summary>
        /// Field UserNameModify
        /// </summary>
        public const string UserNameModify = "UserNameModify";

        
        /// <summary>
        /// Column names of mnt_ticket_type_category, linking a category to a ticket type. A fresh
        /// list is returned per read.
        /// </summary>
        public static List<string> AllFields {
            get {
                // The category key comes first, then the ticket type, then the audit columns.
                return new List<string> {
					IDCategory,
					IDTicketType,
					DateLastModify,
					UserNameModify
				};
            }
        }
	}
}
