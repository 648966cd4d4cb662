namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table mnt_ticket_detail_components
    /// </summary>
    public static class mnt_ticket_detail_components {
        
        /// <summary>
        /// Field IDTicket
        /// </summary>
        public const string IDTicket = "IDTicket";

        /// <summary>
        /// Field ActivityCode
        /// </summary>
		public const string ActivityCode = "ActivityCode";

        /// <summary>
        /// Field SerialNumber
        /// </summary>
		public const string SerialNumber = "SerialNumber";

        /// <summary>
        /// Field ComponentSupplier
        /// </summary>
		public const string ComponentSupplier = "ComponentSupplier";

        /// <summary>
        /// Field ComponentProducer
        /// </summary>
		public const string ComponentProducer = "ComponentProducer";

        /// <summary>
        /// Field ComponentCode
        /// </summary>
		public const string ComponentCode = "ComponentCode";

        /// <summary>
        /// Field ComponentQuantity
        /// </summary>
		public const string ComponentQuantity = "ComponentQuantity";

        /// <summary>
        /// Field QuantityUsed
        /// </summary>
		public const string QuantityUsed = "QuantityUsed";

        /// <summary>
        /// Field TotalPrice
        /// </summary>
		public const string TotalPrice = "TotalPrice";

        /// <summary>
        /// Field TotalCost
        /// </summary>
		public const string TotalCost = "TotalCost";

        /// <summary>
        /// Field CurrencyCost
        /// </summary>
		public const string CurrencyCost = "CurrencyCost";

        /// <summary>
        /// Field DateLastModify
        /// </summary>
		public const string DateLastModify = "DateLastModify";

        /// <summary>
        /// Field UserNameModify
        /// </summary>
        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// Column names of mnt_ticket_detail_components, built fresh on every read. The getter
        /// allocates a new list each time, so a caller may add or remove entries without affecting
        /// any other caller. Cache the result locally when it is used in a loop.
        /// </summary>
        public static List<string> AllFields { get {
                // The sequence here differs from the declaration order above: SerialNumber comes
                // before ActivityCode. Code that pairs these names with values by position must
                // follow this list.
                return new List<string> {
					IDTicket,
					SerialNumber,
					ActivityCode,
					ComponentSupplier,
					ComponentProducer,
					ComponentCode,
					ComponentQuantity,
					QuantityUsed,
					TotalPrice,
					TotalCost,
					DateLastModify,
					UserNameModify
				};
            }
        }
	}
}
