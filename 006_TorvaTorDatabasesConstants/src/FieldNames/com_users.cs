/*
 * Declares nine field-name strings for com_users as constants and returns them in declaration
 * order from AllFields.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_users
    {
        public const string IDUser = "IDUser";

        /// <summary>
        /// LoginName, PwdUser and HashCode are plain name strings; these constants hold only the
        /// field names, not any values stored under them.
        /// </summary>
        public const string LoginName = "LoginName";

        public const string PwdUser = "PwdUser";

        /// <summary>
        /// IDContact is the same string as com_plant_contacts.IDContact.
        /// </summary>
        public const string IDContact = "IDContact";

        public const string FlagEnabled = "FlagEnabled";

        public const string HashCode = "HashCode";

        public const string AccessLevel = "AccessLevel";

        public const string DateLastModify = "DateLastModify";

        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// Each read builds a new nine-entry list, so callers may remove entries without changing
        /// later reads.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return
                    new List<string>
                        {
                            IDUser,
                            LoginName,
                            PwdUser,
                            IDContact,
                            FlagEnabled,
                            HashCode,
                            AccessLevel,
                            DateLastModify,
                            UserNameModify
                        };
            }
        }
    }
}
