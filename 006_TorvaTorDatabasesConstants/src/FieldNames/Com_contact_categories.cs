/*
 * Names the four columns of the contact category table, IDContact, IDCategory and the
 * last-modified date and user, and returns them through AllFields as a new list in that order on
 * each read.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_contact_categories
    {
        public const string IDContact = "IDContact";
        public const string IDCategory = "IDCategory";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>(
                    new string[] { IDContact, IDCategory, DateLastModify, UserNameModify }
                    );
            }
        }
    }
}
