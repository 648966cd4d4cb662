/*
 * Declares five field-name strings for com_payment_methods_translation and returns them as a new
 * list from AllFields.
 */
using System.Collections.Generic;

namespace TorvaTor.Databases.Constants.FieldNames
{
    public static class com_payment_methods_translation
    {
        /// <summary>
        /// Same string as com_payment_methods.IDPaymentMethod, and IDLanguage below matches
        /// com_languages.IDLanguage.
        /// </summary>
        public const string IDPaymentMethod = "IDPaymentMethod";

        public const string IDLanguage = "IDLanguage";

        public const string PaymentMethodDescription = "PaymentMethodDescription";

        public const string DateLastModify = "DateLastModify";

        public const string UserNameModify = "UserNameModify";

        /// <summary>
        /// The array and the list both keep declaration order, and the list is rebuilt on every
        /// read.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return
                    new List<string>(new[] { IDPaymentMethod, IDLanguage, PaymentMethodDescription, DateLastModify, UserNameModify });
            }
        }
    }
}
