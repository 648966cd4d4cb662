/*
 * Describes one typed setting as an INI section name, a key and a fallback value, all fixed when
 * the object is built.
 */
namespace TorvaTor.Constants
{
    public class IniValue<T>
    {
        #region Ctor
        public string Section { get; private set; }

        public string Key { get; private set; }

        public T DefaultValue { get; private set; }

        /// <summary>
        /// Arguments are stored as given, with no check for null or empty names.
        /// </summary>
        public IniValue(string section, string key, T defaultValue)
        {
            Section = section;
            Key = key;
            DefaultValue = defaultValue;
        }
        #endregion
    }
}
