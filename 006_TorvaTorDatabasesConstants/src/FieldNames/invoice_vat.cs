/*
 * Names the columns of a VAT code record: id, code, description, value and last-modification
 * stamp. AllFields returns all six names in declaration order as a new list on each read.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class invoice_vat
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
                return new List<string>(new string[] { IDVat, VatCode, VatDescr, VatValue, DateLastModify, UserNameModify });
            }
        }
    }
}
