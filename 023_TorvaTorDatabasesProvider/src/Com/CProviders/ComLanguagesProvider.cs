using System;
using System.Globalization;
using System.Linq;
using TorvaTor.Databases.Constants;
using TorvaTor.Databases.Constants.Flags;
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

        /// <summary>
        /// The language with this name (case ignored), or null.
        /// </summary>
        public ComLanguagesEntity GetRowByDescription(string description)
        {
            return First(l => string.Equals(l.LanguageDefaultDescription, description, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The language with this legacy four-letter code (case ignored), or null.
        /// </summary>
        public ComLanguagesEntity GetLanguageByPlate(string plate)
        {
            return First(l => string.Equals(l.PlateLanguage, plate, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// The language of the user interface's culture, else English, else the first one; null
        /// without languages.
        /// </summary>
        public ComLanguagesEntity GetDefaultLanguage()
        {
            return GetRowByCode(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName) ?? GetRowByCode("en") ?? First(l => true);
        }

        /// <summary>
        /// Saves a new user language (its code and legacy plate are the user prefix, '-' and the
        /// next free number, e.g. U-01); null when it cannot be saved.
        /// </summary>
        public ComLanguagesEntity CreateNew(string description, bool isHidden)
        {
            string prefix = Misc.UserLanguageCodePrefix + "-";
            int last = Entities.Select(l => l.CodeLanguage ?? string.Empty)
                .Where(c => c.StartsWith(prefix, StringComparison.Ordinal))
                .Select(c => c.Substring(prefix.Length).ToInt())
                .DefaultIfEmpty(0).Max();
            string code = prefix + (last + 1).ToString("00", CultureInfo.InvariantCulture);
            var language = new ComLanguagesEntity(Provider) { CodeLanguage = code, PlateLanguage = code, LanguageDefaultDescription = description, IsVisible = !isHidden };
            return language.Save() == Persisting.OK ? language : null;
        }

        /// <summary>
        /// Saves the name of a language in an application language (replacing one there was);
        /// null when it cannot be saved.
        /// </summary>
        public ComLanguagesTranslationsEntity SetNewLanguageDescription(long idLanguage, long idApplicationLanguage, string description)
        {
            var translation = new ComLanguagesTranslationsEntity(Provider)
            {
                IdLanguageRoot = idLanguage, IdLanguageApplication = idApplicationLanguage, LanguageDescription = description
            };
            return translation.Save() == Persisting.OK ? translation : null;
        }
    }
}
