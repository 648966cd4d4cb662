namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    /// <summary>
    /// Column names of the value lists, which are grouped by subcategory and language.
    /// </summary>
    public static class dict_values
    {
        #region Fields

        /// <summary>
        /// SubCategoryCode field of the entity
        /// </summary>
        public const string SubCategoryCode = "SubCategoryCode";

        /// <summary>
        /// LanguageCode field of the entity
        /// </summary>
        public const string LanguageCode = "Language_Code";

        /// <summary>
        /// IDValue field of the entity
        /// </summary>
        public const string IDValue = "IDValue";

        /// <summary>
        /// Value field of the entity
        /// </summary>
        public const string Value = "Value";

        /// <summary>
        /// Order field of the entity
        /// </summary>
        public const string Order = "Order";
        #endregion

        #region Properties

        public static List<string> AllFields
        {
            get
            {
                return new List<string>
                {
                    SubCategoryCode,
                    LanguageCode,
                    IDValue,
                    Value,
                    Order,
                };
            }
        }
        #endregion
    }
}
