/*
 * Holds the column names of the com_categories record as string constants and offers them together
 * through AllFields, so queries and mappings can refer to columns without repeating literal names.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_categories
    {
        public const string IDCategory = "IDCategory";
        public const string CategoryCode = "CategoryCode";
        public const string CategoryDescr = "CategoryDescr";
        public const string CategoryForeColor = "CategoryForeColor";
        public const string CategoryImage = "CategoryImage";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// Builds a fresh list on every get, in declaration order, so a caller that adds or removes
        /// items leaves other callers' lists untouched.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return new List<string>(
                    new string[] { IDCategory, CategoryCode, CategoryDescr, CategoryForeColor, 
                        CategoryImage, DateLastModify, UserNameModify }
                    );
            }
        }

    }
}
