/*
 * Names the columns of the company record as constants and gathers all seven into AllFields, a new
 * list built on each read, for code that needs the full column set.
 */
using System;
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_companies
    {
        public const string IDCompany = "IDCompany";
        public const string CorporateName1 = "CorporateName1";
        public const string ISCompanyMnt = "ISCompanyMnt";
        public const string HashCode = "HashCode";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";
        /// <summary>
        /// The constant keeps its name as spelled while its value is IDDefaultLocation, so reading
        /// a row by this constant reaches the IDDefaultLocation column.
        /// </summary>
        public const string IDDefaulLocation = "IDDefaultLocation";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>(
                    new string[] { IDCompany, CorporateName1, ISCompanyMnt, 
                        HashCode, DateLastModify, UserNameModify, IDDefaulLocation }
                    );
            }
        }

    }
}
