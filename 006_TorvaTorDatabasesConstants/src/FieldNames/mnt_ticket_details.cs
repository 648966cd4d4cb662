namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table mnt_ticket_details
    /// </summary>
    public static class mnt_ticket_details {
        
        /// <summary>
        /// Field IDTicket
        /// </summary>
        public const string IDTicket = "IDTicket";

        /// <summary>
        /// Field ActivityCode
        /// </summary>
		public const string ActivityCode = "ActivityCode";

        /// <summary>
        /// Field ActivityPrice
        /// </summary>
		public const string ActivityPrice = "ActivityPrice";

        /// <summary>
        /// Field ActivityCost
        /// </summary>
		public const string ActivityCost = "ActivityCost";

        /// <summary>
        /// Field IDProblemType
        /// </summary>
		public const string IDProblemType = "IDProblemType";

        /// <summary>
        /// Field TechnicanNotes
        /// </summary>
		public const string TechnicanNotes = "TechnicanNotes";

        /// <summary>
        /// Field SerialNumber
        /// </summary>
		public const string SerialNumber = "SerialNumber";

        /// <summary>
        /// Field TimeExpired
        /// </summary>
		public const string TimeExpired = "TimeExpired";

        /// <summary>
        /// Field StateDetail
        /// </summary>
		public const string StateDetail = "StateDetail";

        /// <summary>
        /// Field DateLastModify
        /// </summary>
		public const string DateLastModify = "DateLastModify";

        /// <summary>
        /// Field UserNameModify
        /// </summary>
		public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// Field Zone
        /// </summary>
        public const string Zone = "Zone";

        /// <summary>
        /// Field Pos
        /// </summary>
		public const string Pos = "Pos";

        /// <summary>
        /// Field ProductSupplier
        /// </summary>
		public const string ProductSupplier = "ProductSupplier";

        /// <summary>
        /// Field ProductProducer
        /// </summary>
		public const string ProductProducer = "ProductProducer";

        /// <summary>
        /// Field ProductCode
        /// </summary>
		public const string ProductCode = "ProductCode";

        /// <summary>
        /// Field ProductModel
        /// </summary>
        public const string ProductModel = "ProductModel";


        /// <summary>
        /// Column names of mnt_ticket_details. Each read returns a separate new list, so callers
        /// can change it freely without touching shared state.
        /// </summary>
        public static List<string> AllFields { get {
                // Values are mixed-case, so PostgreSQL matches them only when quoted. Unquoted
                // identifiers fold to lower case and would not find "IDTicket". Keep each entry
                // equal to the stored column name.
                return new List<string> {
					IDTicket,
					ActivityCode,
					ActivityPrice,
					ActivityCost,
					IDProblemType,
					TechnicanNotes,
					SerialNumber,
					TimeExpired,
					StateDetail,
					DateLastModify,
					UserNameModify,
					Zone,
					Pos,
					ProductSupplier,
					ProductProducer,
					ProductCode,
					ProductModel
				};
            }
        }
	}
}
