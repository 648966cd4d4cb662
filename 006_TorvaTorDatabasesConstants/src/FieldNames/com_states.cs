/*
 * Declares seven field-name strings for com_states as constants and returns them in declaration
 * order from AllFields.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_states
    {
        /// <summary>
        /// IDState also appears in com_zone_state and com_state_translation.
        /// </summary>
        public const string IDState = "IDState";

        public const string ISOStateCode = "ISOStateCode";

        public const string StateDescr = "StateDescr";

        public const string IDLanguage = "IDLanguage";

        public const string IDCurrency = "IDCurrency";

        public const string DateLastModify = "DateLastModify";

        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// Returns a new seven-entry list on each read.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return new List<string>(new[] { IDState, ISOStateCode, StateDescr, IDLanguage, IDCurrency, DateLastModify, UserNameModify });
            }
        }
    }
}
