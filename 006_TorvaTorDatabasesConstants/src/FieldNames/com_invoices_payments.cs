/*
 * Declares ten field-name strings for com_invoices_payments as constants and returns them, in
 * declaration order, from AllFields.
 */
using System.Collections.Generic;


namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_invoices_payments
    {
        /// <summary>
        /// Same string as com_invoices.IDInvoice, so both classes refer to that field by one
        /// identical name.
        /// </summary>
        public const string IDInvoice = "IDInvoice";

        public const string IDRowPayment = "IDRowPayment";

        public const string StatePayment = "StatePayment";

        public const string ExpectPaymentDate = "ExpectPaymentDate";

        public const string PaymentDate = "PaymentDate";

        public const string Price = "Price";

        /// <summary>
        /// Price and Percentage are separate names; the list keeps Price at index 5 and Percentage
        /// at index 6.
        /// </summary>
        public const string Percentage = "Percentage";

        public const string PaymentMethod = "PaymentMethod";

        public const string DateLastModify = "DateLastModify";

        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// Each read yields a fresh list, so edits by a caller do not carry over to the next read.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return
                    new List<string>
                        {
                            IDInvoice,
                            IDRowPayment,
                            StatePayment,
                            ExpectPaymentDate,
                            PaymentDate,
                            Price,
                            Percentage,
                            PaymentMethod,
                            DateLastModify,
                            UserNameModify
                        };
            }
        }
    }
}
