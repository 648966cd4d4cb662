/*
 * Declares four field-name strings for com_zones as constants and returns them from AllFields.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_zones
    {
        public const string IDStateZone = "IDStateZone";
        public const string StateZoneDescr = "StateZoneDescr";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                // Copies a four-element array into a new list on every read, keeping declaration
                // order.
                return new List<string>(new[] { IDStateZone, StateZoneDescr, DateLastModify, UserNameModify });
            }
        }
    }
}
