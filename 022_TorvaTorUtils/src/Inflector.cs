using System;
using System.Collections.Generic;

namespace TorvaTor.Utils
{
    /// <summary>
    /// Helpers on words and lists of words.
    /// </summary>
    public static class Inflector
    {
        /// <summary>
        /// True when the list holds the value under the given comparison; false for a null list.
        /// </summary>
        public static bool Contains(IEnumerable<string> list, string value, StringComparison cmp)
        {
            return list != null && list.Contains(value, cmp);
        }
    }
}
