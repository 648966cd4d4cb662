namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table mnt_ticket_type_link
    /// </summary>
    public static class mnt_ticket_type_link {
        
        /// <summary>
        /// Field IDTicketTypeRoot
        /// </summary>
        public const string IDTicketTypeRoot = "IDTicketTypeRoot";

        /// <summary>
        /// Field IDTicketTypeChild
        /// </summary>
        public const string IDTicketTypeChild = "IDTicketTypeChild";

        /// <summary>
        /// Field DateLastModify
        /// </summary>
		public const string DateLastModify = "DateLastModify";

        /// <summary>
        /// Field UserNameModify
        /// </summary>
        public const string UserNameModify = "UserNameModify";

        
        /// <summary>
        /// Column names of mnt_ticket_type_link, which pairs a root type with a child type. Each
        /// read returns a fresh list.
        /// </summary>
        public static List<string> AllFields {
            get {
                // Root precedes child. Swapping the two entries changes which value lands in which
                // column for any positional insert.
                return new List<string> {
					IDTicketTypeRoot,
					IDTicketTypeChild,
					DateLastModify,
					UserNameModify
				};
            }
        }
	}
}
