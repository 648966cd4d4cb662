/*
 * Maps a row of com_languages_translation, which has no ID column, so only the pair of language
 * ids tells rows apart. LanguageDescription is the root language's name written in the application
 * language. For example, root Italian with application English would hold the English word for
 * Italian.
 */
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.FieldNames;

namespace TorvaTor.Databases.Provider.Com.Entities
{
    /// <summary>
    /// The name of a language (root) in another language (application).
    /// </summary>
    [DBTable(TableNames.com_languages_translation)]
    public class ComLanguagesTranslationsEntity : DBEntity
    {
        public ComLanguagesTranslationsEntity(DataBaseProvider provider) : base(provider)
        {
        }

        [DBColumn(com_languages_translation.IDLanguageRoot)]
        public long IdLanguageRoot { get; set; }

        [DBColumn(com_languages_translation.IDLanguageApplication)]
        public long IdLanguageApplication { get; set; }

        [DBColumn(com_languages_translation.LanguageDescr)]
        public string LanguageDescription { get; set; }
    }
}
