namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table tbl_code_accessories
    /// </summary>
    public static class tbl_code_accessories {
        
        /// <summary>
        /// Field IDRelationship
        /// </summary>
        public const string IDRelationship = "IDRelationship";

        /// <summary>
        /// Field IDProductRoot
        /// </summary>
        public const string IDProductRoot = "IDProductRoot";

        /// <summary>
        /// Field IDProductChild
        /// </summary>
        public const string IDProductChild = "IDProductChild";

        /// <summary>
        /// Field AccessoryOrder
        /// </summary>
		public const string AccessoryOrder = "AccessoryOrder";

        /// <summary>
        /// Field Included
        /// </summary>
		public const string Included = "Included";

        /// <summary>
        /// Field ISRequired
        /// </summary>
		public const string ISRequired = "ISRequired";

        /// <summary>
        /// Field DefaultQty
        /// </summary>
		public const string DefaultQty = "DefaultQty";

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
        /// Field BindPriceToFather
        /// </summary>
        public const string BindPriceToFather = "BindPriceToFather";

        /// <summary>
        /// Field Angle
        /// </summary>
		public const string Angle = "Angle";

        /// <summary>
        /// Field Hide
        /// </summary>
		public const string Hide = "Hide";

        /// <summary>
        /// Field NoPrintable
        /// </summary>
		public const string NoPrintable = "NoPrintable";

        /// <summary>
        /// Field IsBasement
        /// </summary>
		public const string IsBasement = "IsBasement";

        /// <summary>
        /// Field InternalTags
        /// </summary>
		public const string InternalTags = "InternalTags";

        /// <summary>
        /// Field Design
        /// </summary>
		public const string Design = "Design";

        /// <summary>
        /// Field Side
        /// </summary>
		public const string Side = "Side";

        /// <summary>
        /// Field AreComponents
        /// </summary>
		public const string AreComponents = "AreComponents";

        /// <summary>
        /// Field GroupName
        /// </summary>
		public const string GroupName = "GroupName";

        /// <summary>
        /// Field AccFamily
        /// </summary>
        public const string AccFamily = "AccFamily";

        
        /// <summary>
        /// Column names of tbl_code_accessories. A new 23-entry list is created on every read, so
        /// callers may alter their copy.
        /// </summary>
        public static List<string> AllFields {
            get {
                // The order tracks the declarations from IDRelationship through GroupName. Values
                // bound by position must match this order, and a new column added here shifts
                // every later index.
                return new List<string> {
					IDRelationship,
					IDProductRoot,
					IDProductChild,
					AccessoryOrder,
					Included,
					ISRequired,
					DefaultQty,
					DateLastModify,
					UserNameModify,
					Family,
					PosX,
					PosY,
					PosZ,
					BindPriceToFather,
					Angle,
					Hide,
					NoPrintable,
					IsBasement,
					InternalTags,
					Design,
					Side,
					AreComponents,
					GroupName
				};
            }
        }
	}
}
