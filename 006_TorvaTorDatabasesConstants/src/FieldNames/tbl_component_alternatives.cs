namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table tbl_component_alternatives
    /// </summary>
    public static class tbl_component_alternatives {

        /// <summary>
        /// Field IDComponentRoot
        /// </summary>
        public const string IDComponentRoot = "ComponentRoot";

        /// <summary>
        /// Field IDComponentChild
        /// </summary>
        public const string IDComponentChild = "ComponentChild";
        
        /// <summary>
        /// Column names of tbl_component_alternatives. The constant values are "ComponentRoot" and
        /// "ComponentChild", not the member names, and the value is what reaches the database.
        /// </summary>
        public static List<string> AllFields {
            get {
                // Root precedes child. This is the table's only pair of columns.
                return new List<string> {
					IDComponentRoot,
					IDComponentChild
				};
            }
        }
	}
}
