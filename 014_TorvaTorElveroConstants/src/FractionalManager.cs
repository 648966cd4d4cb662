using System;
using System.Collections.Generic;
using System.Linq;

namespace TorvaTor.Elvero.Constants
{
    /// <summary>
    /// Turns millimetres into inch fractions and caches each result, keyed by the inch value
    /// rounded to two decimals.
    /// </summary>
    public class FractionalManager
    {
        private Dictionary<double, string> _fractionalRegistry = new Dictionary<double, string>();

        public string FractionFromMillimeters(double mmValue)
        {
            // For example 38.1 mm gives 1.5 inches; values that round to the same hundredth share
            // one cached entry.
            var scaledMmValue = Math.Round(mmValue / 25.4, 2);

            if (_fractionalRegistry.Keys.Contains(scaledMmValue))
            {
                return _fractionalRegistry[scaledMmValue];
            }
            else
            {
                // The remainder stays in millimetres, so the fraction table is matched against
                // millimetres, not inches. It is taken past the whole inches that are shown, so a
                // value the rounding carries to the next inch (25.3 mm) gives a remainder near 0.
                var remainder = mmValue - (int)scaledMmValue * 25.4;

                return CalculateFraction(scaledMmValue, remainder);
            }
        }

        /// <summary>
        /// Adds to the cache, so a call with a value that is already cached throws on the duplicate
        /// key.
        /// </summary>
        private string CalculateFraction(double scaledMmValue, double remainder)
        {
            string value;
            if (scaledMmValue != 0)
            {
                // Casting to int truncates toward zero, keeping only the whole inches in front of
                // the fraction.
                var scaledValue = (int)scaledMmValue;

                // Picks the table entry closest to the remainder; on a tie the later entry wins.
                var fractionalRemainder = FractionalStructure.FractionalTable.Aggregate((t1, t2) =>
                {
                    if (Math.Abs(t1.Item1 - remainder) < Math.Abs(t2.Item1 - remainder))
                    {
                        return t1;
                    }
                    else
                    {
                        return t2;
                    }
                }).Item2;
                value = scaledValue + " " + fractionalRemainder + "\"";
            }
            else
            {
                // Any value that rounds to 0.00 inches is shown as 0" with no fraction.
                value = "0\"";
            }

            _fractionalRegistry.Add(scaledMmValue, value);

            return value;
        }

        /// <summary>
        /// Reverse lookup over the cache only, in millimetres: text not produced earlier gives 0.
        /// </summary>
        public double GetMetricValue(String fraction)
        {
            return _fractionalRegistry.FirstOrDefault(x => x.Value.Equals(fraction)).Key * 25.4;
        }

        /// <summary>
        /// Falls back to computing when the value is not cached; the catch repeats the computation
        /// if the lookup throws.
        /// </summary>
        public string GetFraction(double value, double remainder)
        {
            try
            {
                string fraction;
                _fractionalRegistry.TryGetValue(value, out fraction);
                return fraction != null ? fraction : CalculateFraction(value, remainder);
            }
            catch (Exception)
            {
                return CalculateFraction(value, remainder);
            }
        }
    }
}
