/*
 * Declares two field-name strings for com_user_group_link, with no DateLastModify or
 * UserNameModify, and returns both from AllFields.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_user_group_link
    {
        public const string IDUser = "IDUser";

        public const string IDGroup = "IDGroup";

        /// <summary>
        /// Builds a new two-entry list on each read.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return
                    new List<string>(new[] { IDUser, IDGroup });
            }
        }
    }
}
