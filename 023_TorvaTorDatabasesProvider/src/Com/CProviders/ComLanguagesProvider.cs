using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Provider.Com.Entities;

namespace TorvaTor.Databases.Provider.Com.CProviders
{
    public class ComLanguagesProvider : TableProvider<ComLanguagesEntity>
    {
        internal ComLanguagesProvider(DataBaseProvider provider) : base(provider, TableNames.com_languages)
        {
        }

        public ComLanguagesEntity GetRowById(long idLanguage)
        {
            return First(l => l.ID == idLanguage);
        }

        public ComLanguagesEntity GetRowByCode(string code)
        {
            return First(l => l.CodeLanguage == code);
        }
    }
}
