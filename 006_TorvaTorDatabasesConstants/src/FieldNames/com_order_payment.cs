/*
 * Declares field-name strings for com_order_payment as constants and returns a list of them from
 * AllFields.
 */
using System.Collections.Generic;


namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_order_payment
    {
        public const string IDPayment = "IDPayment";

        /// <summary>
        /// Same string as com_orders.IDOrder.
        /// </summary>
        public const string IDOrder = "IDOrder";

        public const string DatePayment = "DatePayment";

        public const string PaymentValue = "PaymentValue";

        public const string FlagDeleted = "FlagDeleted";

        public const string DateLastModify = "DateLastModify";

        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// Builds a new list on every read, holding the names in the order written below, so
        /// callers can alter it without affecting later reads.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return
                    new List<string>
                        {
                            IDPayment, IDOrder, DatePayment, PaymentValue, DateLastModify, UserNameModify
                        };
            }
        }
    }
}
