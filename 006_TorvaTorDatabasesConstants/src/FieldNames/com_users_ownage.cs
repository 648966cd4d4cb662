/*
 * Declares five field-name strings for com_users_ownage and returns them from AllFields in
 * declaration order.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_users_ownage
    {
        public const string IDVisibleItem = "IDVisibleItem";

        public const string ItemType = "ItemType";

        /// <summary>
        /// IDUser is the same string as in com_users.
        /// </summary>
        public const string IDUser = "IDUser";

        public const string DateLastModify = "DateLastModify";

        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                // A new list is copied from a five-element array on every read.
                return new List<string>(new[] { IDVisibleItem, ItemType, IDUser, DateLastModify, UserNameModify });
            }
        }
    }
}
