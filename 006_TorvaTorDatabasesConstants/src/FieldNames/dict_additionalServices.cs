/*
 * Names the five columns of an additional-service dictionary row, and AllFields returns them in
 * declaration order as a new list on each read.
 */
namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    public static class dict_additionalServices
    {
        /// <summary>
        /// The stored name is singular, "IDAdditionalService", while the constant name ends in
        /// Services.
        /// </summary>
        public const string IDAdditionalServices = "IDAdditionalService";
        public const string Formula = "Formula";
        public const string Increase = "Increase";
        public const string CurrencyCode = "CurrencyCode";
        public const string SubCategoryCode = "SubCategoryCode";

        public static List<string> AllFields
        {
            get
            {
                return new List<string>
                {
                    IDAdditionalServices,
                    Formula, 
                    Increase, 
                    CurrencyCode,
                    SubCategoryCode
                 };
            }
        }
    }
}
