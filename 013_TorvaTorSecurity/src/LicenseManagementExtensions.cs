/*
 * Splits a day count into TrialPeriods values. A count that equals a defined value comes back as
 * that single value. Otherwise, positive values are added greedily, largest first, until their sum
 * equals the count.
 */
using TorvaTor.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorvaTor.Security
{
    /// <summary>
    /// Class LicenseManagementExtensions.
    /// </summary>
    public static class LicenseManagementExtensions
    {
        /// <summary>Converts a number of days to the best combination of trial periods.</summary>
        /// <param name="days">The days.</param>
        /// <returns>TrialPeriods[].</returns>
        public static TrialPeriods[] ToBestTrialPeriod(this int days)
        {
            if (Enum.IsDefined(typeof(TrialPeriods), days))
                return new[] { (TrialPeriods)days };

            var periods = new List<TrialPeriods>();
            var totalPeriodsDays = 0;
            // Non-positive values are dropped, and the rest are tried largest first, so each pass
            // takes as much as fits. With values of 30 and 7, 44 days takes 30 and 7 in the first
            // pass and a second 7 in the next.
            var orderedPeriods = Enum.GetValues(typeof(TrialPeriods)).OfType<TrialPeriods>()
                .Where(p => (int)p > 0).OrderByDescending(p => (int)p).ToList();
            // With zero days and no value of 0 defined, the empty sum already matches, so an empty
            // array is returned.
            while (days != periods.Sum(p => (int)p))
            {
                // The running total is recomputed at the start of each pass, so a pass only adds
                // periods that still fit under the count.
                totalPeriodsDays = periods.Sum(p => (int)p);
                if (days > 365)
                {
                    periods.Add(TrialPeriods.Days365);
                    continue;
                }
                foreach (var period in orderedPeriods)
                {
                    if (totalPeriodsDays + (int)period > days) continue;
                    periods.Add(period);
                    totalPeriodsDays = periods.Sum(p => (int)p);
                }
            }
            return periods.ToArray();
        }
    }
}
