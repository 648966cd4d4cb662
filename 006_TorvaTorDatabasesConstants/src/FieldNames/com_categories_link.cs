/*
 * Names the four columns of the category link table, a root and a child category ID plus the
 * last-modified date and user, and returns them through AllFields as a new list in that order on
 * each read.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_categories_link
    {
        public const string IDCategoryRoot = "IDCategoryRoot";
        public const string IDCategoryChild = "IDCategoryChild";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>(
                    new string[] { IDCategoryRoot, IDCategoryChild, DateLastModify, UserNameModify }
                    );
            }
        }
    }
}
