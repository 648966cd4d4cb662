namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table tbl_code_connectionslocal
    /// </summary>
    public static class tbl_code_connectionslocal {
        
        /// <summary>
        /// Field IdLocal
        /// </summary>
        public const string IdLocal = "idLocal";

        /// <summary>
        /// Field IdConnection
        /// </summary>
        public const string IdConnection = "idConnection";

        /// <summary>
        /// Field IdStandard
        /// </summary>
		public const string IdStandard = "idStandard";

        /// <summary>
        /// Field IdParameter
        /// </summary>
		public const string IdParameter = "idParameter";

        /// <summary>
        /// Field IdUM
        /// </summary>
		public const string IdUM = "idUM";

        /// <summary>
        /// Field Value
        /// </summary>
        public const string Value = "value";

        
        /// <summary>
        /// Column names of tbl_code_connectionslocal. Unlike the other tables, these values are
        /// written with a lower-case first letter, such as "idLocal". In PostgreSQL, quoting is
        /// case-sensitive, so the exact spelling in each constant's value is what must match the
        /// column.
        /// </summary>
        public static List<string> AllFields {
            get {
                // This follows the declaration order, from the local key through the stored value.
                // A fresh list is returned on each read.
                return new List<string> {
					IdLocal,
					IdConnection,
					IdStandard,
					IdParameter,
					IdUM,
					Value
				};
            }
        }
	}
}
