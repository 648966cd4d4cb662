/*
 * Declares seven field-name strings for com_languages as constants and lists them in declaration
 * order through AllFields.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_languages
    {
        public const string IDLanguage = "IDLanguage";

        public const string LanguageCode = "LanguageCode";

        public const string LanguageDescr = "LanguageDescr";

        public const string PlateLanguage = "PlateLanguage";

        /// <summary>
        /// The member is ISVisible but its string is IsVisible; callers receive the string, with
        /// that casing.
        /// </summary>
        public const string ISVisible = "IsVisible";

        public const string DateLastModify = "DateLastModify";

        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// Returns a new seven-entry list on each read, so a caller's changes stay local.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return
                    new List<string>
                        {
                            IDLanguage,
                            LanguageCode,
                            LanguageDescr,
                            PlateLanguage,
                            ISVisible,
                            DateLastModify,
                            UserNameModify
                        };
            }
        }
    }
}
