/*
 * Declares eight field-name strings for com_user_function as constants and returns them in
 * declaration order from AllFields.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_user_function
    {
        /// <summary>
        /// IDUser matches the string in com_users, com_user_group_link and com_users_ownage.
        /// </summary>
        public const string IDUser = "IDUser";

        public const string IDFunction = "IDFunction";

        /// <summary>
        /// ObjectNew, ObjectSave, ObjectDelete and ObjectPrint are four separate names, at indices
        /// 2 through 5 of AllFields.
        /// </summary>
        public const string ObjectNew = "ObjectNew";

        public const string ObjectSave = "ObjectSave";

        public const string ObjectDelete = "ObjectDelete";

        public const string ObjectPrint = "ObjectPrint";

        public const string DateLastModify = "DateLastModify";

        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// A new list is built on every read, so a caller's changes stay local.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return
                    new List<string>
                        {
                            IDUser,
                            IDFunction,
                            ObjectNew,
                            ObjectSave,
                            ObjectDelete,
                            ObjectPrint,
                            DateLastModify,
                            UserNameModify
                        };
            }
        }
    }
}
