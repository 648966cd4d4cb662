/*
 * Names the six columns of the company location contact table and returns them through AllFields
 * as a new list in declaration order on every read.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_company_location_contacts
    {
        public const string IDCompanyLocation = "IDCompanyLocation";
        public const string IDContact = "IDContact";
        public const string ISDefault = "ISDefault";
        /// <summary>
        /// The value is IsLegalRepresentative, with a lower-case s, unlike the constant's name, so
        /// lookups through this constant use that spelling.
        /// </summary>
        public const string ISLegalRepresentative = "IsLegalRepresentative";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>(
                    new string[] { IDCompanyLocation, IDContact, ISDefault, 
                        ISLegalRepresentative, DateLastModify, UserNameModify }
                    );
            }
        }
    }
}
