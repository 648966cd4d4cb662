/*
 * Returns a new list of the three supported bullet characters on each call, so a caller can change
 * its copy without affecting others.
 */
using System.Collections.Generic;

namespace TorvaTor.Elvero.Constants
{
    public static class SupportedBullets
    {
        public static List<string> GetAllBullets()
        {
            return new List<string> { "•", "-", ">" };
        }
    }
}
