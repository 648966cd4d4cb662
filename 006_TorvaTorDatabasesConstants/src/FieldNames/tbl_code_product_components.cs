namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table tbl_code_product_components
    /// </summary>
    public static class tbl_code_product_components {
        
        /// <summary>
        /// Field IDProduct
        /// </summary>
        public const string IDProduct = "IDProduct";

        /// <summary>
        /// Field IDComponent
        /// </summary>
        public const string IDComponent = "IDComponent";

        /// <summary>
        /// Field ComponentQty
        /// </summary>
		public const string ComponentQty = "ComponentQty";

        /// <summary>
        /// Field DateStartValidity
        /// </summary>
		public const string DateStartValidity = "DateStartValidity";

        /// <summary>
        /// Field DateEndValidity
        /// </summary>
		public const string DateEndValidity = "DateEndValidity";

        /// <summary>
        /// Field DateLastModify
        /// </summary>
		public const string DateLastModify = "DateLastModify";

        /// <summary>
        /// Field UserNameModify
        /// </summary>
        public const string UserNameModify = "UserNameModify";

        
        /// <summary>
        /// Column names of tbl_code_product_components. These link a product to a component with a
        /// quantity and a validity range. A new list is returned per read.
        /// </summary>
        public static List<string> AllFields {
            get {
                // DateStartValidity precedes DateEndValidity. Keep this pairing when binding a
                // range by position.
                return new List<string> {
					IDProduct,
					IDComponent,
					ComponentQty,
					DateStartValidity,
					DateEndValidity,
					DateLastModify,
					UserNameModify
				};
            }
        }
	}
}
