/*
 * Declares five field-name strings for com_resource_translation and returns them in declaration
 * order from AllFields.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_resource_translation
    {
        /// <summary>
        /// IDResource and ResourceDescr are the same strings as in com_resources.
        /// </summary>
        public const string IDResource = "IDResource";

        public const string IDLanguage = "IDLanguage";

        public const string ResourceDescr = "ResourceDescr";

        public const string DateLastModify = "DateLastModify";

        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// A new list is built from a five-element array on each read.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return
                    new List<string>(new[] { IDResource, IDLanguage, ResourceDescr, DateLastModify, UserNameModify });
            }
        }
    }
}
