namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table tbl_components
    /// </summary>
    public static class tbl_components {
        
        /// <summary>
        /// Field IDComponent
        /// </summary>
        public const string IDComponent = "IDComponent";

        /// <summary>
        /// Field IDSupplier
        /// </summary>
        public const string IDSupplier = "IDSupplier";

        /// <summary>
        /// Field IsUser
        /// </summary>
		public const string IsUser = "IsUser";

        /// <summary>
        /// Field ProductCode
        /// </summary>
		public const string ProductCode = "ProductCode";

        /// <summary>
        /// Field Producer
        /// </summary>
		public const string Producer = "Producer";

        /// <summary>
        /// Field Supplier
        /// </summary>
		public const string Supplier = "Supplier";

        /// <summary>
        /// Field ExplainCode
        /// </summary>
		public const string ExplainCode = "ExplainCode";

        /// <summary>
        /// Field RealCode
        /// </summary>
		public const string RealCode = "RealCode";

        /// <summary>
        /// Field Model
        /// </summary>
		public const string Model = "Model";

        /// <summary>
        /// Field ProductImage
        /// </summary>
		public const string ProductImage = "ProductImage";

        /// <summary>
        /// Field Width
        /// </summary>
		public const string Width = "Width";

        /// <summary>
        /// Field Depth
        /// </summary>
		public const string Depth = "Depth";

        /// <summary>
        /// Field Height
        /// </summary>
		public const string Height = "Height";

        /// <summary>
        /// Field Weight
        /// </summary>
		public const string Weight = "Weight";

        /// <summary>
        /// Field Volume
        /// </summary>
		public const string Volume = "Volume";

        /// <summary>
        /// Field UM
        /// </summary>
		public const string UM = "UM";

        /// <summary>
        /// Field Manufacture
        /// </summary>
		public const string Manufacture = "Manufacture";

        /// <summary>
        /// Field PackageWidth
        /// </summary>
		public const string PackageWidth = "PackageWidth";

        /// <summary>
        /// Field PackageDepth
        /// </summary>
		public const string PackageDepth = "PackageDepth";

        /// <summary>
        /// Field PackageHeight
        /// </summary>
		public const string PackageHeight = "PackageHeight";

        /// <summary>
        /// Field PackageWeight
        /// </summary>
		public const string PackageWeight = "PackageWeight";

        /// <summary>
        /// Field PackageVolume
        /// </summary>
		public const string PackageVolume = "PackageVolume";

        /// <summary>
        /// Field ComponentType
        /// </summary>
		public const string ComponentType = "ComponentType";

        /// <summary>
        /// Field OutProduction
        /// </summary>
		public const string OutProduction = "OutProduction";

        /// <summary>
        /// Field OutPricelist
        /// </summary>
		public const string OutPricelist = "OutPricelist";

        /// <summary>
        /// Field No_Printable
        /// </summary>
		public const string No_Printable = "No_Printable";

        /// <summary>
        /// Field Deleted
        /// </summary>
		public const string Deleted = "Deleted";

        /// <summary>
        /// Field DateLastModify
        /// </summary>
		public const string DateLastModify = "DateLastModify";

        /// <summary>
        /// Field UserNameModify
        /// </summary>
        public const string UserNameModify = "UserNameModify"; 

        
        /// <summary>
        /// Column names of tbl_components. A new list is built on every read.
        /// </summary>
        public static List<string> AllFields {
            get {
                // Supplier precedes Producer here, the reverse of the declarations. Code that
                // binds by position must use this sequence.
                return new List<string> {
					IDComponent,
					IDSupplier,
					IsUser,
					ProductCode,
					Supplier,
					Producer,
					ExplainCode,
					RealCode,
					Model,
					ProductImage,
					Width,
					Depth,
					Height,
					Weight,
					Volume,
					UM,
					Manufacture,
					PackageWidth,
					PackageDepth,
					PackageHeight,
					PackageWeight,
					PackageVolume,
					ComponentType,
					OutProduction,
					OutPricelist,
					No_Printable,
					Deleted,
					DateLastModify,
					UserNameModify
				};
            }
        }
	}
}
