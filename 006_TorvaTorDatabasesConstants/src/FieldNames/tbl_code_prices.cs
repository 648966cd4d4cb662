namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table tbl_code_prices
    /// </summary>
    public static class tbl_code_prices {
        
        /// <summary>
        /// Field IDPriceList
        /// </summary>
        public const string IDPriceList = "IDPriceList";

        /// <summary>
        /// Field IDProduct
        /// </summary>
        public const string IDProduct = "IDProduct";

        /// <summary>
        /// Field ProductPrice
        /// </summary>
		public const string ProductPrice = "ProductPrice";

        /// <summary>
        /// Field ProductPromotionalPrice
        /// </summary>
		public const string ProductPromotionalPrice = "ProductPromotionalPrice";

        /// <summary>
        /// Field ValidityPromotion
        /// </summary>
		public const string ValidityPromotion = "ValidityPromotion";

        /// <summary>
        /// Field DateLastModify
        /// </summary>
		public const string DateLastModify = "DateLastModify";

        /// <summary>
        /// Field UserNameModify
        /// </summary>
		public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// Field IsUserEntry
        /// </summary>
		public const string IsUserEntry = "IsUserEntry";

        /// <summary>
        /// Field IsComponent
        /// </summary>
        public const string IsComponent = "IsComponent";

        
        /// <summary>
        /// Column names of tbl_code_prices, keyed by price list and product. Each read returns a
        /// new list.
        /// </summary>
        public static List<string> AllFields {
            get {
                // The order follows the declarations. The promotional price and its validity sit
                // between the base price and the audit columns.
                return new List<string> {
					IDPriceList,
					IDProduct,
					ProductPrice,
					ProductPromotionalPrice,
					ValidityPromotion,
					DateLastModify,
					UserNameModify,
					IsUserEntry,
					IsComponent
				};
            }
        }
	}
}
