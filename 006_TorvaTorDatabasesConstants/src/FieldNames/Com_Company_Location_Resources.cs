/*
 * Names the four columns of the company location resource table and returns them through AllFields
 * as a new list on each call, ordered as declared.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_company_location_resources
    {
        public const string IDCompanyLocation = "IDCompanyLocation";
        public const string IDResource = "IDResource";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>(
                    new string[] { IDCompanyLocation, IDResource, DateLastModify, UserNameModify }
                    );
            }
        }
    }
}
