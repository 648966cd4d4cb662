namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table tbl_activities_products
    /// </summary>
    public static class tbl_activities_products {
        
        /// <summary>
        /// Field IDActivityProduct
        /// </summary>
        public const string IDActivityProduct = "IDActivityProduct";

        /// <summary>
        /// Field ActivityCode
        /// </summary>
        public const string ActivityCode = "ActivityCode";

        /// <summary>
        /// Field ActivityProductDescr
        /// </summary>
		public const string ActivityProductDescr = "ActivityProductDescr";

        /// <summary>
        /// Field ActivityProductInterval
        /// </summary>
		public const string ActivityProductInterval = "ActivityProductInterval";

        /// <summary>
        /// Field TimeExpired
        /// </summary>
		public const string TimeExpired = "TimeExpired";

        /// <summary>
        /// Field TypeActivity
        /// </summary>
		public const string TypeActivity = "TypeActivity";

        /// <summary>
        /// Field DateLastModify
        /// </summary>
		public const string DateLastModify = "DateLastModify";

        /// <summary>
        /// Field UserNameModify
        /// </summary>
        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// Field IDCategory
        /// </summary>
        public const string IDCategory = "IDCategory";

        
        /// <summary>
        /// Column names of tbl_activities_products. Each read creates a separate list.
        /// </summary>
        public static List<string> AllFields {
            get {
                // This follows the declaration order exactly, with IDCategory last. A new column
                // should be appended both here and in its declaration so that index-based
                // consumers stay aligned.
                return new List<string> {
					IDActivityProduct,
					ActivityCode,
					ActivityProductDescr,
					ActivityProductInterval,
					TimeExpired,
					TypeActivity,
					DateLastModify,
					UserNameModify,
					IDCategory
				};
            }
        }
	}
}
