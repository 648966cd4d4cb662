/*
 * Names the five columns of the function table; AllFields returns them as a new list on each call,
 * with FunctionDescr ahead of FunctionCode just as declared, so positional mappings see the
 * description first.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_functions
    {
        public const string IDFunction = "IDFunction";
        public const string FunctionDescr = "FunctionDescr";
        public const string FunctionCode = "FunctionCode";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>(
                    new string[] { IDFunction, FunctionDescr, FunctionCode, DateLastModify, UserNameModify }
                    );
            }
        }

    }
}
