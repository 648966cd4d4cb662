/*
 * Declares five field-name strings for com_state_translation as constants and returns them from
 * AllFields in declaration order.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_state_translation
    {
        /// <summary>
        /// IDState and StateDescr are the same strings as in com_states.
        /// </summary>
        public const string IDState = "IDState";

        public const string IDLanguage = "IDLanguage";

        public const string StateDescr = "StateDescr";

        public const string DateLastModify = "DateLastModify";

        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// Each read creates a new list, so a caller's edits never reach later reads.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return
                    new List<string>
                        {
                            IDState,
                            IDLanguage,
                            StateDescr,
                            DateLastModify,
                            UserNameModify
                        };
            }
        }
    }
}
