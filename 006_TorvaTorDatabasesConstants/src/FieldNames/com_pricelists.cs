using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    /// <summary>
    /// Column names of the com_pricelists table.
    /// </summary>
    public static class com_pricelists
    {
        public const string IDPriceList = "IDPriceList";

        public const string SupplierCode = "SupplierCode";

        public const string IDCurrency = "IDCurrency";

        public const string ISUser = "ISUser";

        public const string DontSynchronize = "DontSynchronize";

        public const string ValidityDateFrom = "ValidityDateFrom";

        public const string ValidityDateTo = "ValidityDateTo";

        public const string PriceListDescr = "PriceListDescr";

        public const string DateLastModify = "DateLastModify";

        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// A new list is built on each call. PriceListDescr comes before the two validity dates,
        /// unlike in the declarations, so positional consumers must use this order.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return
                    new List<string>
                        { IDPriceList, SupplierCode, IDCurrency, ISUser, DontSynchronize, PriceListDescr,
                        ValidityDateFrom, ValidityDateTo,
                            DateLastModify, UserNameModify };
            }
        }
    }
}
