namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table mnt_ticket_type
    /// </summary>
    public static class mnt_ticket_type {
        
        /// <summary>
        /// Field IDTicketType
        /// </summary>
        public const string IDTicketType = "IDTicketType";

        /// <summary>
        /// Field TicketTypeCode
        /// </summary>
        public const string TicketTypeCode = "TicketTypeCode";

        /// <summary>
        /// Field TicketTypeDescr
        /// </summary>
		public const string TicketTypeDescr = "TicketTypeDescr";

        /// <summary>
        /// Field TicketTypeForeColor
        /// </summary>
		public const string TicketTypeForeColor = "TicketTypeForeColor";

        /// <summary>
        /// Field TicketTypeImage
        /// </summary>
		public const string TicketTypeImage = "TicketTypeImage";

        /// <summary>
        /// Field DateLastModify
        /// </summary>
		public const string DateLastModify = "DateLastModify";

        /// <summary>
        /// Field UserNameModify
        /// </summary>
        public const string UserNameModify = "UserNameModify";

        
        /// <summary>
        /// Column names of mnt_ticket_type. A new list is returned per read, so changes made by one
        /// caller never reach another.
        /// </summary>
        public static List<string> AllFields {
            get {
                // TicketTypeCode is placed last here although it is declared second. Positional
                // consumers depend on this sequence, not on the declarations.
                return new List<string> {
					IDTicketType,
					TicketTypeDescr,
					TicketTypeForeColor,
					TicketTypeImage,
					DateLastModify,
					UserNameModify,
					TicketTypeCode
				};
            }
        }
	}
}
