/*
 * Declares four field-name strings for com_zone_state as constants and returns them from
 * AllFields.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_zone_state
    {
        public const string IDStateZone = "IDStateZone";
        public const string IDState = "IDState";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                // Builds a new list on each read, in declaration order; IDStateZone matches
                // com_zones.
                return new List<string>(new[] { IDStateZone, IDState, DateLastModify, UserNameModify });
            }
        }
    }
}
