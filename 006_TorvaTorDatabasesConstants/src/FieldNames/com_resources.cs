/*
 * Declares five field-name strings for com_resources as constants and lists them through
 * AllFields.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_resources
    {
        public const string IDResource = "IDResource";

        /// <summary>
        /// The stored string is ResoruceCode, matching the member name letter for letter.
        /// </summary>
        public const string ResoruceCode = "ResoruceCode";

        public const string ResourceDescr = "ResourceDescr";

        public const string DateLastModify = "DateLastModify";

        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// Returns a fresh list on each read, in declaration order.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return new List<string>(new[] { IDResource, ResoruceCode, ResourceDescr, DateLastModify, UserNameModify });
            }
        }
    }
}
