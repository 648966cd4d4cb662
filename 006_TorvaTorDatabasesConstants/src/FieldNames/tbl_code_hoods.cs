namespace TorvaTor.Databases.Constants.FieldNames {
	using System.Collections.Generic;

    /// <summary>
    /// Fields of the table tbl_code_hoods
    /// </summary>
    public static class tbl_code_hoods {
        
        /// <summary>
        /// Field IDHood
        /// </summary>
        public const string IDHood = "IDHood";

        /// <summary>
        /// Field Series
        /// </summary>
        public const string Series = "Series";

        /// <summary>
        /// Field Image
        /// </summary>
		public const string Image = "Image";

        /// <summary>
        /// Field Model
        /// </summary>
		public const string Model = "Model";

        /// <summary>
        /// Field WrinkleHeight
        /// </summary>
		public const string WrinkleHeight = "WrinkleHeight";

        /// <summary>
        /// Field WrinkleWidth
        /// </summary>
		public const string WrinkleWidth = "WrinkleWidth";

        /// <summary>
        /// Field BaseWrinkleWidth
        /// </summary>
		public const string BaseWrinkleWidth = "BaseWrinkleWidth";

        /// <summary>
        /// Field HoleNumber
        /// </summary>
		public const string HoleNumber = "HoleNumber";

        /// <summary>
        /// Field HoleWidth
        /// </summary>
		public const string HoleWidth = "HoleWidth";

        /// <summary>
        /// Field HoleHeight
        /// </summary>
		public const string HoleHeight = "HoleHeight";

        /// <summary>
        /// Field HoleWidthOut2
        /// </summary>
        public const string HoleWidthOut2 = "HoleWidthOut2";

        /// <summary>
        /// Field HoleHeightOut2
        /// </summary>
        public const string HoleHeightOut2 = "HoleHeightOut2";

        /// <summary>
        /// Field HoleWidthIn1
        /// </summary>
        public const string HoleWidthIn1 = "HoleWidthIn1";

        /// <summary>
        /// Field HoleHeightIn1
        /// </summary>
        public const string HoleHeightIn1 = "HoleHeightIn1";

        /// <summary>
        /// Field HoleWidthIn2
        /// </summary>
        public const string HoleWidthIn2 = "HoleWidthIn2";

        /// <summary>
        /// Field HoleHeightIn2
        /// </summary>
        public const string HoleHeightIn2 = "HoleHeightIn2";

        /// <summary>
        /// Field SpaceBetweenHoles
        /// </summary>
		public const string SpaceBetweenHoles = "SpaceBetweenHoles";

        /// <summary>
        /// Field DistanceFromHoleToWall
        /// </summary>
		public const string DistanceFromHoleToWall = "DistanceFromHoleToWall";

        /// <summary>
        /// Field ExtrLoss
        /// </summary>
		public const string ExtrLoss = "ExtrLoss";

        /// <summary>
        /// Field ImmLoss
        /// </summary>
		public const string ImmLoss = "ImmLoss";

        /// <summary>
        /// Field LightDistanceX
        /// </summary>
		public const string LightDistanceX = "LightDistanceX";

        /// <summary>
        /// Field LightDistanceY
        /// </summary>
		public const string LightDistanceY = "LightDistanceY";

        /// <summary>
        /// Field WaterInDistanceX
        /// </summary>
		public const string WaterInDistanceX = "WaterInDistanceX";

        /// <summary>
        /// Field WaterInDistanceY
        /// </summary>
		public const string WaterInDistanceY = "WaterInDistanceY";

        /// <summary>
        /// Field WaterOutDistanceX
        /// </summary>
		public const string WaterOutDistanceX = "WaterOutDistanceX";


        /// <summary>
        /// Field WaterOutDistanceY
        /// </summary>
        public const string WaterOutDistanceY = "WaterOutDistanceY";

        /// <summary>
        /// Field IsMirrored
        /// </summary>
		public const string IsMirrored = "IsMirrored";

        /// <summary>
        /// Field BFFrontDistance
        /// </summary>
		public const string BFFrontDistance = "BFFrontDistance";

        /// <summary>
        /// Field BFSideFrontDistance
        /// </summary>
		public const string BFSideFrontDistance = "BFSideFrontDistance";

        /// <summary>
        /// Field BFSideMidDistance
        /// </summary>
		public const string BFSideMidDistance = "BFSideMidDistance";

        /// <summary>
        /// Field BFSideRearDistance
        /// </summary>
		public const string BFSideRearDistance = "BFSideRearDistance";

        /// <summary>
        /// Field BFRearDistance
        /// </summary>
        public const string BFRearDistance = "BFRearDistance";

        /// <summary>
        /// Field HoodType
        /// </summary>
        public const string HoodType = "HoodType";

        /// <summary>
        /// Field BFSequence
        /// </summary>
		public const string BFSequence = "BFSequence";

        /// <summary>
        /// Field HoodPump
        /// </summary>
		public const string HoodPump = "HoodPump";

        /// <summary>
        /// Field HoodCustomMade
        /// </summary>
		public const string HoodCustomMade = "HoodCustomMade";

        /// <summary>
        /// Field MaxDepth
        /// </summary>
		public const string MaxDepth = "MaxDepth";

        /// <summary>
        /// Field MaxWidth
        /// </summary>
        public const string MaxWidth = "MaxWidth";
        
        /// <summary>
        /// Field HoleShape
        /// </summary>
        public const string HoleShape = "HoleShape";


        /// <summary>
        /// Column names of tbl_code_hoods. A new list of 39 names is built on every read.
        /// </summary>
        public static List<string> AllFields {
            get {
                // The order departs from the declarations. MaxWidth precedes MaxDepth, and the
                // In/Out hole sizes are moved to the end with each height before its width.
                // Positional binding must follow this sequence.
                return new List<string> {
					IDHood,
					Series,
					Image,
					Model,
					WrinkleHeight,
					WrinkleWidth,
					BaseWrinkleWidth,
					HoleNumber,
					HoleWidth,
					HoleHeight,
					SpaceBetweenHoles,
					DistanceFromHoleToWall,
					ExtrLoss,
					ImmLoss,
					LightDistanceX,
					LightDistanceY,
					WaterInDistanceX,
					WaterInDistanceY,
					WaterOutDistanceX,
					WaterOutDistanceY,
					IsMirrored,
					BFFrontDistance,
					BFSideFrontDistance,
					BFSideMidDistance,
					BFSideRearDistance,
					BFRearDistance,
					HoodType,
					BFSequence,
					HoodPump,
					HoodCustomMade,
					MaxWidth,
					MaxDepth,
					HoleShape,
					HoleHeightIn1,
					HoleWidthIn1,
					HoleHeightIn2,
					HoleWidthIn2,
					HoleHeightOut2,
					HoleWidthOut2
				};
            }
        }
	}
}
