namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table tbl_activity_product_link
    /// </summary>
    public static class tbl_activity_product_link {
        
        /// <summary>
        /// Field IDActivityProductRoot
        /// </summary>
        public const string IDActivityProductRoot = "IDActivityProductRoot";

        /// <summary>
        /// Field IDActivityProductChild
        /// </summary>
        public const string IDActivityProductChild = "IDActivityProductChild";

        /// <summary>
        /// Field DateLastModify
        /// </summary>
		public const string DateLastModify = "DateLastModify";

        /// <summary>
        /// Field UserNameModify
        /// </summary>
        public const string UserNameModify = "UserNameModify";

        
        /// <summary>
        /// Column names of tbl_activity_product_link, relating a root activity product to a child.
        /// Each read returns a new list.
        /// </summary>
        public static List<string> AllFields {
            get {
                // Root precedes child. Reversing them would swap parent and child in any
                // positional insert.
                return new List<string> {
					IDActivityProductRoot,
					IDActivityProductChild,
					DateLastModify,
					UserNameModify
				};
            }
        }
	}
}
