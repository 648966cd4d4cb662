/*
 * Declares four field-name strings for com_payment_methods as constants and lists them in
 * declaration order through AllFields.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_payment_methods
    {
        public const string IDPaymentMethod = "IDPaymentMethod";

        /// <summary>
        /// Same string as PaymentMethodDescription in com_payment_methods_translation.
        /// </summary>
        public const string PaymentMethodDescription = "PaymentMethodDescription";

        public const string DateLastModify = "DateLastModify";

        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// A new four-entry list is built on each read, so a caller's edits do not persist.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return
                    new List<string>
                        {
                            IDPaymentMethod,
                            PaymentMethodDescription,
                            DateLastModify,
                            UserNameModify
                        };
            }
        }
    }
}
