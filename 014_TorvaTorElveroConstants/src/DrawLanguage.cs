/*
 * Converts between language tags, the Values enum, its display descriptions and integer indexes.
 * The dictionaries map culture-style tags to enum members, to display names or to four-character
 * codes. GetValueDescription and GetValue turn a member into text and back again.
 * GetIndexForLanguage and GetAllDescriptions both rely on the explicit enum numbers matching list
 * positions. Lookups that find no match fall back to International_English instead of failing. The
 * dictionary indexers are the exception: they throw for an unknown key.
 */
using System;
using System.Collections.Generic;

namespace TorvaTor.Elvero.Constants
{
    public class DrawLanguage
    {
        /// <summary>
        /// Only seven tags are keys. The default string comparer is ordinal and case-sensitive, so
        /// "EN" or "en-US" is not found. The indexer throws for such keys, so callers needing a
        /// fallback should use TryGetValue.
        /// </summary>
        public static readonly Dictionary<string, Values> LegacyCadLanguages = new Dictionary<string, Values>
        {
            { "en-GB", Values.Great_Britain },
            { "en", Values.International_English },
            { "it", Values.Italia },
            { "fr", Values.France },
            { "de", Values.Germany },
            { "es", Values.Espana },
            { "ru", Values.Russian },
        };

        /// <summary>
        /// Uses the same seven keys as LegacyCadLanguages, giving a display name for each tag. A
        /// tag added to one dictionary has to be added to the other, or lookups between them will
        /// miss.
        /// </summary>
        public static readonly Dictionary<string, string> LegacyCadLang = new Dictionary<string, string>
        {
            { "en-GB", "GB" },
            { "en", "English" },
            { "it", "Italiano" },
            { "fr", "Français" },
            { "de", "Deutsch" },
            { "es", "Espańol" },
            { "ru", "Russian" }
        };

        /// <summary>
        /// Each value is four characters: a short code padded on the right with underscores. Keys
        /// mix casing ("pt-br", "bs-BA") and are compared case-sensitively, so a caller's tag must
        /// match exactly. Regional tags such as "es-mx" are separate entries from "es", and there
        /// is no fallback from a regional tag to its base language.
        /// </summary>
        public static readonly Dictionary<string, string> LegacyPdmLanguages = new Dictionary<string, string>
        {
            { "en", "GB__" },
            { "fr", "F___" },
            { "it", "I___" },
            { "ar-ae", "SA__" },
            { "de", "D___" },
            { "be", "BLR_" },
            { "bg", "BG__" },
            { "zh", "RC__" },
            { "ko", "ROK_" },
            { "hr", "HR__" },
            { "da", "DK__" },
            { "he", "EBR_" },
            { "et", "EST_" },
            { "fi", "FIN_" },
            { "ja", "J___" },
            { "el", "GR__" },
            { "in", "IND_" },
            { "is", "IS__" },
            { "lv", "LV__" },
            { "nl", "NL__" },
            { "pl", "PL__" },
            { "ro", "RO__" },
            { "ru", "RUS_" },
            { "sk", "SLK_" },
            { "sl", "SLO_" },
            { "sv", "S___" },
            { "th", "T___" },
            { "tr", "TR__" },
            { "hu", "H___" },
            { "mk", "MK__" },
            { "ca", "CAT_" },
            { "es", "ES__" },
            { "bs-BA", "BSN_" },
            { "cs", "CZ__" },
            { "ka", "GE__" },
            { "ro-MO", "MND_" },
            { "no", "N___" },
            { "pt-br", "BR__" },
            { "pt", "P___" },
            { "sr", "SRB_" },
            { "uk", "UA__" },
            { "es-mx", "MEX_" },
            { "fr-be", "BEF_" },
            { "nl-be", "BED_" },
            { "qu", "PER_" },
            { "az", "AZE_" }
        };

        /// <summary>
        /// The numbers are explicit and must stay in step with GetIndexForLanguage's return values
        /// and with the order of GetAllDescriptions. Renumbering a member changes what those
        /// integers mean.
        /// </summary>
        public enum Values
        {
            Italia = 0,
            International_English = 1,
            Espana = 2,
            France = 3,
            Germany = 4,
            Great_Britain = 5,
            Sweden = 6,
            Netherland = 7,
            Belgium_francais = 8,
            Belgium_dutch = 9,
            Portugal = 10,
            Czech_Rep = 11,
            Danimark = 12,
            Greek = 13,
            Croatia = 14,
            Turkie = 15,
            Russian = 16,
            Peru = 17,
            Israel = 18,
            Norway = 19,
            Finland = 20,
            Hungarian = 21
        }

        /// <summary>
        /// Returns the display text GetValue matches against. The text does not always repeat the
        /// member name: Hungarian gives "Hungary".
        /// </summary>
        public static string GetValueDescription(Values value)
        {
            switch (value)
            {
                case Values.Italia:
                    return "Italia";
                case Values.International_English:
                    return "International English";
                case Values.Espana:
                    return "Espana";
                case Values.France:
                    return "France";
                case Values.Germany:
                    return "Germany";
                case Values.Great_Britain:
                    return "Great Britain";
                case Values.Sweden:
                    return "Sweden";
                case Values.Netherland:
                    return "Netherland";
                case Values.Belgium_francais:
                    return "Belgium - francais";
                case Values.Belgium_dutch:
                    return "Belgium - dutch";
                case Values.Portugal:
                    return "Portugal";
                case Values.Czech_Rep:
                    return "Czech Rep.";
                case Values.Danimark:
                    return "Danimark";
                case Values.Greek:
                    return "Greek";
                case Values.Croatia:
                    return "Croatia";
                case Values.Turkie:
                    return "Turkie";
                case Values.Russian:
                    return "Russian";
                case Values.Peru:
                    return "Peru";
                case Values.Israel:
                    return "Israel";
                case Values.Norway:
                    return "Norway";
                case Values.Finland:
                    return "Finland";
                case Values.Hungarian:
                    return "Hungary";
                // Reached only by an integer cast outside 0–21, such as (Values)99, which is
                // described as International English.
                default:
                    return "International English";
            }
        }

        /// <summary>
        /// Matches the input exactly against each description with ordinal, case-sensitive
        /// equality. For example, "Great Britain" gives Great_Britain. "great britain", null or an
        /// empty string match nothing and fall through to International_English. The descriptions
        /// are all distinct, so the order of the checks does not change the result.
        /// </summary>
        public static Values GetValue(String description)
        {
            if (description == GetValueDescription(Values.Italia)) return Values.Italia;

            if (description == GetValueDescription(Values.International_English)) return Values.International_English;

            if (description == GetValueDescription(Values.Espana)) return Values.Espana;

            if (description == GetValueDescription(Values.France)) return Values.France;

            if (description == GetValueDescription(Values.Germany)) return Values.Germany;

            if (description == GetValueDescription(Values.Great_Britain)) return Values.Great_Britain;

            if (description == GetValueDescription(Values.Sweden)) return Values.Sweden;

            if (description == GetValueDescription(Values.Netherland)) return Values.Netherland;

            if (description == GetValueDescription(Values.Belgium_francais)) return Values.Belgium_francais;

            if (description == GetValueDescription(Values.Belgium_dutch)) return Values.Belgium_dutch;

            if (description == GetValueDescription(Values.Portugal)) return Values.Portugal;

            if (description == GetValueDescription(Values.Czech_Rep)) return Values.Czech_Rep;

            if (description == GetValueDescription(Values.Danimark)) return Values.Danimark;

            if (description == GetValueDescription(Values.Greek)) return Values.Greek;

            if (description == GetValueDescription(Values.Croatia)) return Values.Croatia;

            if (description == GetValueDescription(Values.Turkie)) return Values.Turkie;

            if (description == GetValueDescription(Values.Russian)) return Values.Russian;

            if (description == GetValueDescription(Values.Peru)) return Values.Peru;

            if (description == GetValueDescription(Values.Israel)) return Values.Israel;

            if (description == GetValueDescription(Values.Norway)) return Values.Norway;

            if (description == GetValueDescription(Values.Finland)) return Values.Finland;

            // The text to match is "Hungary", the description returned for this member, not its
            // name.
            if (description == GetValueDescription(Values.Hungarian)) return Values.Hungarian;

            // Any text that is not one of the 22 descriptions ends here.
            return Values.International_English;
        }

        /// <summary>
        /// Returns an int, not a Values member, but each result equals a member's explicit number.
        /// For example, "05" gives 4 (Germany) and "15" gives 18 (Israel). Any other code,
        /// including null, gives 1 (International_English), so callers cannot tell an unknown code
        /// from that language.
        /// </summary>
        public static int GetIndexForLanguage(string msc4LanguageCode)
        {
            switch (msc4LanguageCode)
            {
                case "03":
                    return 0;
                case "02":
                    return 3;
                case "06":
                    return 2;
                case "05":
                    return 4;
                case "15":
                    return 18;
                case "39":
                    return 21;
                case "31":
                    return 16;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Builds a new list on every call, in enum order. Position i therefore holds the
        /// description of (Values)i, so an index from this list or from GetIndexForLanguage can be
        /// cast straight to Values. Adding a member means appending it here at its number.
        /// </summary>
        public static List<string> GetAllDescriptions()
        {
            return new List<string>()
            {
                GetValueDescription(Values.Italia),
                GetValueDescription(Values.International_English),
                GetValueDescription(Values.Espana),
                GetValueDescription(Values.France),
                GetValueDescription(Values.Germany),
                GetValueDescription(Values.Great_Britain),
                GetValueDescription(Values.Sweden),
                GetValueDescription(Values.Netherland),
                GetValueDescription(Values.Belgium_francais),
                GetValueDescription(Values.Belgium_dutch),
                GetValueDescription(Values.Portugal),
                GetValueDescription(Values.Czech_Rep),
                GetValueDescription(Values.Danimark),
                GetValueDescription(Values.Greek),
                GetValueDescription(Values.Croatia),
                GetValueDescription(Values.Turkie),
                GetValueDescription(Values.Russian),
                GetValueDescription(Values.Peru),
                GetValueDescription(Values.Israel),
                GetValueDescription(Values.Norway),
                GetValueDescription(Values.Finland),
                GetValueDescription(Values.Hungarian)
            };
        }
    }
}
