/*
 * Names the five fields of contract_components_links as constants and returns them through
 * AllFields in declaration order, building a new list on every read.
 */
namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    public static class contract_components_links
    {
        public const string IDItem = "IDItem";
        /// <summary>
        /// The value matches contract_components.IDComponent, so one field string names the
        /// component in both classes.
        /// </summary>
        public const string IDComponent = "IDComponent";
        public const string Quantity = "Quantity";
        public const string StartValidity = "StartValidity";
        public const string EndValidity = "EndValidity";
        public static List<string> AllFields => new List<string>{
                                                    IDItem,
                                                    IDComponent,
                                                    Quantity,
                                                    StartValidity,
                                                    EndValidity
                                                };
    }
}
