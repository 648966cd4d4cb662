namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table tbl_code_boolean_connections
    /// </summary>
    public static class tbl_code_boolean_connections {
        
        /// <summary>
        /// Field IDProduct
        /// </summary>
        public const string IDProduct = "IDProduct";

        /// <summary>
        /// Field ConnectionType
        /// </summary>
        public const string ConnectionType = "ConnectionType";

        /// <summary>
        /// Field ConnectionDescription
        /// </summary>
		public const string ConnectionDescription = "ConnectionDescription";

        /// <summary>
        /// Field ConnectionNote
        /// </summary>
		public const string ConnectionNote = "ConnectionNote";

        /// <summary>
        /// Field DateLastModify
        /// </summary>
		public const string DateLastModify = "DateLastModify";

        /// <summary>
        /// Field UserNameModify
        /// </summary>
        public const string UserNameModify = "UserNameModify";

        
        /// <summary>
        /// Column names of tbl_code_boolean_connections. Each read returns a new list.
        /// </summary>
        public static List<string> AllFields {
            get {
                // The product key and connection type come first, followed by the texts and then
                // the audit columns.
                return new List<string> {
					IDProduct,
					ConnectionType,
					ConnectionDescription,
					ConnectionNote,
					DateLastModify,
					UserNameModify
				};
            }
        }
	}
}
