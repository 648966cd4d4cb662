using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Tools = TorvaTor.Tools;

namespace TorvaTor.App
{
    /// <summary>
    /// Picks the interface language and watches which resource assemblies load, and in which
    /// language, so that plugins can check their language packs.
    /// </summary>
    public static class Loader
    {
        public static readonly System.Globalization.CultureInfo DEFAULT_CULTURE = System.Globalization.CultureInfo.GetCultureInfo(Constants.UI_LANGUAGE_FALLBACK);

        private static readonly Dictionary<Assembly, string> _loadedAssemblies = new Dictionary<Assembly, string>();
        private static readonly List<KeyValuePair<string, string>> _assemblyNotLoaded = new List<KeyValuePair<string, string>>();

        static Loader()
        {
            AssemblyNamesToCheckForLanguagePackIntegrity = new List<string>();
            AppDomain.CurrentDomain.AssemblyLoad += (sender, args) => OnAssemblyLoaded(args.LoadedAssembly);
            AppDomain.CurrentDomain.AssemblyResolve += (sender, args) => OnAssemblyNotFound(new AssemblyName(args.Name));
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
                OnAssemblyLoaded(assembly);
        }

        /// <summary>
        /// The language stored in user.ini when it is one of Constants.UI_LANGUAGES, else the
        /// system's interface language when listed, else the fallback.
        /// </summary>
        public static System.Globalization.CultureInfo UI_LANGUAGE_CURRENT
        {
            get
            {
                var stored = Tools.SettingsProvider.User.Ini.GetValue(Configuration.IniSections.USERDATA, Configuration.IniKeys.UI_LANGUAGE, string.Empty);
                var system = System.Globalization.CultureInfo.CurrentUICulture;
                return Constants.UI_LANGUAGES.FirstOrDefault(c => c.Name.Equals(stored, StringComparison.OrdinalIgnoreCase))
                       ?? Constants.UI_LANGUAGES.FirstOrDefault(c => c.Name.Equals(system.Name, StringComparison.OrdinalIgnoreCase))
                       ?? Constants.UI_LANGUAGES.FirstOrDefault(c => c.TwoLetterISOLanguageName == system.TwoLetterISOLanguageName)
                       ?? DEFAULT_CULTURE;
            }
        }

        /// <summary>
        /// Names (or parts of names) of the assemblies whose loading is reported through
        /// SubscribedAssemblyLoaded.
        /// </summary>
        public static List<string> AssemblyNamesToCheckForLanguagePackIntegrity { get; set; }

        /// <summary>
        /// Each loaded resource assembly with the two-letter language of its culture.
        /// </summary>
        public static Dictionary<Assembly, string> LoadedAssemblies
        {
            get { lock (_loadedAssemblies) return new Dictionary<Assembly, string>(_loadedAssemblies); }
        }

        /// <summary>
        /// Each resource assembly that could not be found, with the language it was asked in.
        /// </summary>
        public static List<KeyValuePair<string, string>> AssemblyNotLoaded
        {
            get { lock (_assemblyNotLoaded) return _assemblyNotLoaded.ToList(); }
        }

        public static event EventHandler<AssemblyNameLoadedOrResolve> SubscribedAssemblyLoaded;

        private static void OnAssemblyLoaded(Assembly assembly)
        {
            var name = assembly.GetName();
            if (name.CultureInfo == null || string.IsNullOrEmpty(name.CultureInfo.Name))
                return;
            lock (_loadedAssemblies)
                _loadedAssemblies[assembly] = name.CultureInfo.TwoLetterISOLanguageName;
            RaiseIfSubscribed(name.Name);
        }

        private static Assembly OnAssemblyNotFound(AssemblyName name)
        {
            if (name.CultureInfo != null && !string.IsNullOrEmpty(name.CultureInfo.Name))
            {
                lock (_assemblyNotLoaded)
                    _assemblyNotLoaded.Add(new KeyValuePair<string, string>(name.Name, name.CultureInfo.TwoLetterISOLanguageName));
                RaiseIfSubscribed(name.Name);
            }
            return null;
        }

        private static void RaiseIfSubscribed(string assemblyName)
        {
            if (AssemblyNamesToCheckForLanguagePackIntegrity.Any(n => assemblyName.IndexOf(n, StringComparison.OrdinalIgnoreCase) >= 0))
                SubscribedAssemblyLoaded?.Invoke(null, new AssemblyNameLoadedOrResolve(assemblyName));
        }
    }
}
