/*
 * Names the six columns of the VAT table, including VatValue, and returns them through AllFields
 * as a fresh list in declaration order on every read, so callers can edit the result without
 * affecting other callers.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_vat
    {
        public const string IDVat = "IDVat";
        public const string VatCode = "VatCode";
        public const string VatDescr = "VatDescr";
        public const string VatValue = "VatValue";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>(
                    new string[] { IDVat, VatCode, VatDescr, VatValue, DateLastModify, UserNameModify }
                    );
            }
        }
    }
}
