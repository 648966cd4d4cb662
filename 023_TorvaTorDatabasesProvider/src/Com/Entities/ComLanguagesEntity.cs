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
    }
}
