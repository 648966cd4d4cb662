using System;

namespace TorvaTor.Gui.Controls
{
    /// <summary>
    /// Conversion from base units to display units, the inverse of ucScaleValue.BaseValue.
    /// </summary>
    public static class ScaleFunction
    {
        /// <summary>
        /// The value in display units (value / scaleFactor) when needsConversion is set, else the
        /// value itself; at most two decimals, in the current culture.
        /// </summary>
        public static string ConvertValue(double value, double scaleFactor, bool needsConversion)
        {
            if (needsConversion && scaleFactor != 0)
            {
                value = value / scaleFactor;
            }
            return Math.Round(value, 2).ToString();
        }
    }
}
