namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    /// <summary>
    /// Column names of the call costs dictionary, which cover the call right and the allowed delay
    /// in hours.
    /// </summary>
    public static class dict_call_costs
    {
        #region Fields

        /// <summary>
        /// ID of the entity
        /// </summary>
        public const string ID = "ID";

        /// <summary>
        /// Description of the entity
        /// </summary>
        public const string Description = "Description";

        /// <summary>
        /// Cost of the entity
        /// </summary>
        public const string Cost = "Cost";

        /// <summary>
        /// Call rights of the entity
        /// </summary>
        public const string CallRights = "CallRights";

        /// <summary>
        /// Call right cost of the entity
        /// </summary>
        public const string CallRightCost = "CallRightCost";

        /// <summary>
        /// Max hour allowed to be late of the entity
        /// </summary>
        public const string MaxHourDelay = "MaxHourDelay";

        /// <summary>
        /// Is call included of the entity
        /// </summary>
        public const string IsIncluded = "IsIncluded";

        #endregion

        #region Properties

        /// <summary>
        /// Returns a new list on each call, in the same order as the declarations. Editing the
        /// returned list leaves later calls unchanged.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return new List<string>
                {
                    ID,
                    Description, 
                    Cost,
                    CallRights,
                    CallRightCost,
                    MaxHourDelay,
                    IsIncluded
                };
            }
        }

        #endregion
    }
}
