namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    /// <summary>
    /// Column names of the subcategories dictionary. The code columns use underscores:
    /// Category_Code and SubCategory_Code.
    /// </summary>
    public static class dict_subcategories
    {
        #region Fields

        /// <summary>
        /// ID of the entity
        /// </summary>
        public const string IDSubCategory = "IDSubCategory";

        /// <summary>
        /// Category of the entity
        /// </summary>
        public const string CategoryCode = "Category_Code";

        /// <summary>
        /// Code sub category
        /// </summary>
        public const string SubCategoryCode = "SubCategory_Code";

        /// <summary>
        /// Language of the entity
        /// </summary>
        public const string LanguageCode = "Language_Code";

        /// <summary>
        /// Description of the entity
        /// </summary>
        public const string Description = "Description";
        #endregion

        #region Properties

        /// <summary>
        /// Returns a new list on each call. The ID comes first, followed by the codes, the language
        /// and the description.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return new List<string>
                {
                    IDSubCategory,
                    CategoryCode,
                    SubCategoryCode,
                    LanguageCode,
                    Description
                };
            }
        }
        #endregion
    }
}
