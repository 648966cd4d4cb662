namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    /// <summary>
    /// Column names of the zones dictionary. Here the language column is LanguageCode, with no
    /// underscore.
    /// </summary>
    public static class dict_zones
    {
        #region Fields

        /// <summary>
        /// Code of the entity
        /// </summary>
        public const string Code = "Code";

        /// <summary>
        /// Language of the entity
        /// </summary>
        public const string LanguageCode = "LanguageCode";

        /// <summary>
        /// Description of the entity
        /// </summary>
        public const string Description = "Description";

        #endregion

        #region Properties

        /// <summary>
        /// Returns a new list on each call: code, language, then description.
        /// </summary>
        public static List<string> AllFields
        {
            get
            {
                return new List<string>
                {
                    Code,
                    LanguageCode,
                    Description,
                };
            }
        }
        #endregion
    }
}
