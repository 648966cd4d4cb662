namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table tbl_cost_additional_cost
    /// </summary>
    public static class tbl_cost_additional_cost {
        
        /// <summary>
        /// Field IDCostAdditionalCost
        /// </summary>
        public const string IDCostAdditionalCost = "IDCostAdditionalCost";

        /// <summary>
        /// Field IDSupplier
        /// </summary>
        public const string IDSupplier = "IDSupplier";

        /// <summary>
        /// Field ISPercentage
        /// </summary>
		public const string ISPercentage = "ISPercentage";

        /// <summary>
        /// Field Value
        /// </summary>
        public const string Value = "Value";

        
        /// <summary>
        /// Column names of tbl_cost_additional_cost. Each read returns a new list.
        /// </summary>
        public static List<string> AllFields {
            get {
                // ISPercentage comes right before Value, keeping the flag next to the number it
                // qualifies.
                return new List<string> {
					IDCostAdditionalCost,
					IDSupplier,
					ISPercentage,
					Value
				};
            }
        }
	}
}
