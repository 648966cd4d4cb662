/*
 * Declares the eight field-name strings of com_groups as constants and returns them together, in
 * declaration order, from AllFields.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_groups
    {
        public const string IDGroup = "IDGroup";

        public const string GroupDescription = "GroupDescription";

        public const string ModuleType = "ModuleType";

        public const string WriteLevel = "WriteLevel";

        public const string ReadLevel = "ReadLevel";

        public const string ViewThumbnail = "ViewThumbnail";

        /// <summary>
        /// DateLastModify and UserNameModify carry the same strings as their namesakes in the other
        /// classes of this namespace, so a name compared against either class matches both.
        /// </summary>
        public const string DateLastModify = "DateLastModify";

        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// A new list is built on every read, so sorting or removing entries in one caller leaves
        /// later reads unchanged.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return
                    new List<string>
                        {
                            IDGroup,
                            GroupDescription,
                            ModuleType,
                            WriteLevel,
                            ReadLevel,
                            ViewThumbnail,
                            DateLastModify,
                            UserNameModify
                        };
            }
        }
    }
}
