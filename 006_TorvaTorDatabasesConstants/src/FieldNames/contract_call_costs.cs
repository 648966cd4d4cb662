/*
 * Names the seven fields of contract_call_costs as constants, with AllFields returning a fresh
 * list of all seven in declaration order on every access.
 */
namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    public static class contract_call_costs
    {
        /// <summary>
        /// Here ID is the plain string "ID", unlike contract_additionals_costs.ID, whose value is
        /// "IDAdditionalCost", so the two ID members name different fields.
        /// </summary>
        public const string ID = "ID";
        public const string Description = "Description";
        public const string Cost = "Cost";
        public const string CallRights = "CallRights";
        public const string CallRightCost = "CallRightCost";
        public const string MaxHourDelay = "MaxHourDelay";
        public const string IsIncluded = "IsIncluded";
        
        public static List<string> AllFields =>
            new List<string>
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
