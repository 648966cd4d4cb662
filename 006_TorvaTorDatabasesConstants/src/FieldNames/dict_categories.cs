namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    /// <summary>
    /// Column names of the categories dictionary, with one row per category and language.
    /// </summary>
    public static class dict_categories
    {
        #region Fields

        /// <summary>
        /// Category of the entity.
        /// </summary>
        public const string CategoryCode = "Category_Code";

        /// <summary>
        /// Language of the entity
        /// </summary>
        public const string LanguageCode = "Language_Code";

        /// <summary>
        /// Description of the entity.
        /// </summary>
        public const string Description = "Description";
        #endregion

        #region Properties

        /// <summary>
        /// Returns a new list on each call; the order is category, language, then description.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return new List<string>
                {
                    CategoryCode,
                    LanguageCode,
                    Description
                };
            }
        }
        #endregion
    }
}
