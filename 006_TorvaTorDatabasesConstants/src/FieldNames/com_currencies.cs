/*
 * Names the seven columns of the currency table, among them ChangeValue and ISDefault, and returns
 * them through AllFields as a new list in declaration order each time, so callers may modify the
 * result without affecting anyone else.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_currencies
    {
        public const string IDCurrency = "IDCurrency";
        public const string CurrencyCode = "CurrencyCode";
        public const string CurrencyDescr = "CurrencyDescr";
        public const string ChangeValue = "ChangeValue";
        public const string ISDefault = "ISDefault";
        public const string DateLastModify = "DateLastModify";
        public const string UserNameModify = "UserNameModify";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>(
                    new string[] { IDCurrency, CurrencyCode, CurrencyDescr, ChangeValue, ISDefault,
                        DateLastModify, UserNameModify }
                    );
            }
        }


    }
}
