/*
 * Returns the value stored under the key, or the caller's default when the key is absent, using
 * one TryGetValue lookup.
 */
using System.Collections.Generic;

namespace TorvaTor.Elvero.Documents
{
    internal static class DictionaryExtension
    {
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary,
            TKey key, TValue defaultValue)
        {
            TValue value;
            return dictionary.TryGetValue(key, out value) ? value : defaultValue;
        }
    }
}
