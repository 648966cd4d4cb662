/*
 * Declares five field-name strings for com_languages_translation as constants and exposes them as
 * a list through AllFields.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_languages_translation
    {
        public const string IDLanguageRoot = "IDLanguageRoot";

        public const string IDLanguageApplication = "IDLanguageApplication";

        /// <summary>
        /// LanguageDescr is the same string as com_languages.LanguageDescr.
        /// </summary>
        public const string LanguageDescr = "LanguageDescr";

        public const string DateLastModify = "DateLastModify";

        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// Copies a five-element array into a new list on every read, keeping declaration order.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return
                    new List<string>(new[]
                        {
                            IDLanguageRoot, IDLanguageApplication, LanguageDescr, DateLastModify,
                            UserNameModify
                        });
            }
        }
    }
}
