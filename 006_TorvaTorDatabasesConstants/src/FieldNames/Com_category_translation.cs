/*
 * Names the five columns of the category translation table, IDCategory, IDLanguage, CategoryDescr
 * and the last-modified date and user, and returns them in that order as a new list whenever
 * AllFields is read.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_category_translation
    {
        public const string IDCategory = "IDCategory";
        public const string IDLanguage = "IDLanguage";
        public const string CategoryDescr = "CategoryDescr";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>(
                    new string[] { IDCategory, IDLanguage, CategoryDescr, DateLastModify, 
                        UserNameModify }
                    );
            }
        }
    }
}
