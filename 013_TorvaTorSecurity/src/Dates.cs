using System;

namespace TorvaTor.Security
{
    internal static class Dates
    {
        /// <summary>
        /// first minus second, in days.
        /// </summary>
        internal static double DiffDays(DateTime first, DateTime second)
        {
            return (first - second).TotalDays;
        }
    }
}
