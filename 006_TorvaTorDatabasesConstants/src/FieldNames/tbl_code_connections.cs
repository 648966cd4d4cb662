namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table tbl_code_connections
    /// </summary>
    public static class tbl_code_connections {
        
        /// <summary>
        /// Field IDConnection
        /// </summary>
        public const string IDConnection = "IDConnection";

        /// <summary>
        /// Field IDProduct
        /// </summary>
        public const string IDProduct = "IDProduct";

        /// <summary>
        /// Field ConnectionType
        /// </summary>
		public const string ConnectionType = "ConnectionType";

        /// <summary>
        /// Field ConnR1
        /// </summary>
		public const string ConnR1 = "ConnR1";

        /// <summary>
        /// Field ConnR2
        /// </summary>
		public const string ConnR2 = "ConnR2";

        /// <summary>
        /// Field ConnR3
        /// </summary>
		public const string ConnR3 = "ConnR3";

        /// <summary>
        /// Field ConnR4
        /// </summary>
		public const string ConnR4 = "ConnR4";

        /// <summary>
        /// Field ConnR5
        /// </summary>
		public const string ConnR5 = "ConnR5";

        /// <summary>
        /// Field ConnR6
        /// </summary>
		public const string ConnR6 = "ConnR6";

        /// <summary>
        /// Field ConnR7
        /// </summary>
		public const string ConnR7 = "ConnR7";

        /// <summary>
        /// Field ConnR8
        /// </summary>
		public const string ConnR8 = "ConnR8";

        /// <summary>
        /// Field ConnR9
        /// </summary>
		public const string ConnR9 = "ConnR9";


        /// <summary>
        /// Field ConnR10
        /// </summary>
        public const string ConnR10 = "ConnR10";

        /// <summary>
        /// Field ConnS1
        /// </summary>
		public const string ConnS1 = "ConnS1";

        /// <summary>
        /// Field ConnS2
        /// </summary>
		public const string ConnS2 = "ConnS2";

        /// <summary>
        /// Field ConnS3
        /// </summary>
		public const string ConnS3 = "ConnS3";

        /// <summary>
        /// Field ConnS4
        /// </summary>
		public const string ConnS4 = "ConnS4";

        /// <summary>
        /// Field ConnS5
        /// </summary>
		public const string ConnS5 = "ConnS5";

        /// <summary>
        /// Field ConnS6
        /// </summary>
        public const string ConnS6 = "ConnS6";

        /// <summary>
        /// Field ConnB1
        /// </summary>
		public const string ConnB1 = "ConnB1";

        /// <summary>
        /// Field ConnB2
        /// </summary>
		public const string ConnB2 = "ConnB2";

        /// <summary>
        /// Field ConnB3
        /// </summary>
		public const string ConnB3 = "ConnB3";

        /// <summary>
        /// Field ConnB4
        /// </summary>
		public const string ConnB4 = "ConnB4";

        /// <summary>
        /// Field ConnB5
        /// </summary>
		public const string ConnB5 = "ConnB5";

        /// <summary>
        /// Field ConnB6
        /// </summary>
		public const string ConnB6 = "ConnB6";

        /// <summary>
        /// Field PosX
        /// </summary>
		public const string PosX = "PosX";

        /// <summary>
        /// Field PosY
        /// </summary>
		public const string PosY = "PosY";

        /// <summary>
        /// Field PosZ
        /// </summary>
		public const string PosZ = "PosZ";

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
        /// Field Family
        /// </summary>
		public const string Family = "Family";

        /// <summary>
        /// Field AreCoordinatesHidden
        /// </summary>
        public const string AreCoordinatesHidden = "AreCoordinatesHidden";

        
        /// <summary>
        /// Column names of tbl_code_connections. A fresh list is built per read.
        /// </summary>
        public static List<string> AllFields {
            get {
                // The R and S groups appear in ascending order, followed by the position columns
                // and then the trailing flags. Index-based binding must follow exactly the entries
                // present in this list.
                return new List<string> {
					IDConnection,
					IDProduct,
					ConnectionType,
					ConnR1,
					ConnR2,
					ConnR3,
					ConnR4,
					ConnR5,
					ConnR6,
					ConnS1,
					ConnS2,
					ConnS3,
					ConnS4,
					ConnS5,
					ConnS6,
					PosX,
					PosY,
					PosZ,
					ConnectionNote,
					DateLastModify,
					UserNameModify,
					Family,
					AreCoordinatesHidden
				};
            }
        }
	}
}
