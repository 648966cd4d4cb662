using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Com.Entities
{
    [DBTable(TableNames.com_languages)]
    public class ComLanguagesEntity : EntityWithID
    {
        public ComLanguagesEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(com_languages.LanguageCode)]
        public string CodeLanguage { get; set; }

        [DBColumn(com_languages.LanguageDescr)]
        public string LanguageDefaultDescription { get; set; }

        /// <summary>
        /// The four-letter code of the language in the legacy version's file names and columns.
        /// </summary>
        [DBColumn(com_languages.PlateLanguage)]
        public string PlateLanguage { get; set; }

        [DBColumn(com_languages.ISVisible)]
        public bool IsVisible { get; set; }

        /// <summary>
        /// A language a user added (its code has the user prefix), not one of the program.
        /// </summary>
        public bool IsUserLanguage
        {
            get { return CodeLanguage != null && CodeLanguage.StartsWith(Misc.UserLanguageCodePrefix, System.StringComparison.Ordinal); }
        }
    }
}
