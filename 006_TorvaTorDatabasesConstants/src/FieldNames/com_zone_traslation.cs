/*
 * Declares five field-name strings for com_zone_traslation and returns them in declaration order
 * from AllFields.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_zone_traslation
    {
        /// <summary>
        /// IDStateZone and StateZoneDescr are the same strings as in com_zones.
        /// </summary>
        public const string IDStateZone = "IDStateZone";
        public const string IDLanguage = "IDLanguage";
        public const string StateZoneDescr = "StateZoneDescr";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                // Each read builds a fresh list that callers may alter.
                return
                    new List<string>
                            {
                                IDStateZone, IDLanguage, StateZoneDescr, DateLastModify, UserNameModify
                            };
            }
        }
    }
}
