/*
 * Names the two columns of a defaults row and returns both from AllFields as a new list on each
 * read.
 */
namespace TorvaTor.Databases.Constants.FieldNames
{
    using System.Collections.Generic;

    public static class dict_defaults
    {
        public const string UserCode = "UserCode";
        /// <summary>
        /// Stored with an underscore, as "ID_Value".
        /// </summary>
        public const string IDValue = "ID_Value";

        #region Properties

        public static List<string> AllFields
        {
            get
            {
                return new List<string>
                {
                    UserCode, 
                    IDValue
                 };
            }
        }
        #endregion
    }
}
